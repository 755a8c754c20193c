/*
 * Static WPF helper that sets up the register module's language strings, product info, theme
 * resources and look-and-feel settings, keeping them in static state. The static constructor seeds
 * default image keys, corner radius and border brush, then calls Init. Init loads language strings
 * for the thread's culture, reads a product-info file from the status folder and merges a style
 * dictionary. It then applies colours and sizes from an optional designConfig.xaml beside the
 * entry assembly and sets browser emulation. Public Set methods let a host override these values
 * later: resource-backed ones go through ChangeResource into Application.Current.Resources, and
 * the rest are only stored in static properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Xml;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.ViewModels;
using TS.Base;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 资源字典帮助类
    /// </summary>
    public class ResourceDictionaryHelper
    {
        // 产品信息
        private static ProductInfo _productInfo = new ProductInfo();
        // 是否已初始化
        private static bool _isInit;
        /// <summary>
        /// 产品信息
        /// </summary>
        public static ProductInfo ProductInfo
        {
            get { return _productInfo; }
            private set { _productInfo = value; }
        }
        /// <summary>
        /// The static constructor, and so Init, runs before this body, so a valid info passed here
        /// replaces any ProductInfo that Init loaded from RegisterLimit.rt.
        /// </summary>
        public static void InitProductInfo(ProductInfo info)
        {
            if (info == null
                || string.IsNullOrEmpty(info.ProductName))
                throw new Exception("产品信息有误！");
            ProductInfo = info;
        }

        /// <summary>
        /// 初始化日志，
        /// </summary>
        /// <param name="logger">日志工具</param>
        /// <param name="isLogTest">是否记录测试信息</param>
        public static void InitLogger(ILogBase logger, bool isLogTest = false)
        {
            // Calling this also triggers the static constructor first, so messages that Init
            // writes through LogHelper happen before this logger is assigned.
            LogHelper.InitLogger(logger);
            LogHelper.IsLogTest = isLogTest;
        }

        /// <summary>
        /// 当前模块的CultureInfo
        /// </summary>
        public static System.Globalization.CultureInfo CurrentCulture { get; private set; }
        /// <summary>
        /// 初始化语言资源
        /// </summary>
        /// <param name="culture"></param>
        public static void InitLanguageResource(System.Globalization.CultureInfo culture)
        {
            // CultureInfo has no == overload, so this is a reference check: only the very same
            // instance is skipped, and an equal culture built anew reloads everything.
            if (culture == CurrentCulture)
                return;

            try
            {
                // Assigned before loading because both loaders read it through
                // GetCurrentLangugeFlag; it stays set even if loading throws and the catch below
                // only logs.
                CurrentCulture = culture;
                WriteLog(string.Format("初始化本地语言为{0}", culture));
                // XML strings are written first and XAML entries second, so a key present in both
                // ends up with the XAML value.
                LoadXmlLanguageResource();
                LoadXamlLanguageResource();
            }
            catch (Exception ex)
            {
                WriteLog("修改开发语言资源出错：" + ex.Message);
            }
        }

        /// <summary>
        /// 从Xml读取语言资源
        /// </summary>
        private static void LoadXmlLanguageResource()
        {
            // Without a running WPF Application there is no resource dictionary to fill, so the
            // XML step is skipped entirely.
            if (Application.Current != null)
            {
                //获取资源文件中语言类型(no,en,de,es,fr,in,it,jp,kr,strings,th,tw,vi)
                string flag = GetCurrentLangugeFlag();

                //获取程序集
                Assembly asm = Assembly.GetExecutingAssembly();

                // The flag is used twice in the embedded resource name, e.g. flag "en" gives
                // "Language.en.en.xml"; a missing resource returns null and falls back to the
                // default file.
                Stream stream = asm.GetManifestResourceStream(string.Format("Language.{0}.{0}.xml", flag));
                //找不到对应语言时使用默认语言资源
                if (stream == null)
                    stream = asm.GetManifestResourceStream("Language.default.xml");
                if (stream == null)
                    return;

                XmlReader r = null;
                try
                {
                    r = XmlReader.Create(stream);
                    //获取控件key名称及相应资源
                    while (r.Read())
                    {
                        // Only <string name="..."> elements are used: the name attribute becomes
                        // the resource key and the trimmed element text becomes the value.
                        if (XmlNodeType.Element == r.NodeType && r.Name.Equals("string"))
                        {
                            string key = r.GetAttribute("name");
                            string value = r.ReadElementString().Trim();
                            // Add-or-replace keeps repeated loads for a new culture from failing
                            // on keys that an earlier culture already added.
                            if (!Application.Current.Resources.Contains(key))
                                Application.Current.Resources.Add(key, value);
                            else
                                Application.Current.Resources[key] = value;
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // A parse error is swallowed above, so entries read before the error stay in
                    // the resources and the rest are lost; this block still releases the reader
                    // and the stream.
                    if (r != null)
                    {
                        r.Dispose();
                        r = null;
                    }
                    stream.Dispose();
                }
            }
        }
        /// <summary>
        /// 从Xaml读取语言资源
        /// </summary>
        private static void LoadXamlLanguageResource()
        {
            // The relative Source, e.g. "Language\en.xaml" for flag "en", loads a loose XAML
            // dictionary; if it cannot be found, the exception reaches InitLanguageResource and is
            // only logged.
            ResourceDictionary rd = new ResourceDictionary();
            //获取资源文件中语言类型(no,en,de,es,fr,in,it,jp,kr,strings,th,tw,vi)
            rd.Source = new Uri(@"Language\" + GetCurrentLangugeFlag() + ".xaml", UriKind.RelativeOrAbsolute);
            //遍历语言资源
            foreach (object obj in rd)
            {
                try
                {
                    // Every value is stored as its ToString text; the try around each entry means
                    // one bad entry is skipped without stopping the loop.
                    if (obj is System.Collections.DictionaryEntry)
                    {
                        System.Collections.DictionaryEntry en = (System.Collections.DictionaryEntry)obj;
                        string key = en.Key.ToString();
                        string value = en.Value.ToString();
                        //若本地语言资源库已存在该key值，则重新赋值，若不存在则添加
                        if (Application.Current.Resources.Contains(key))
                            Application.Current.Resources[key] = value;
                        else
                            Application.Current.Resources.Add(key, value);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 获取当前语言标识
        /// </summary>
        /// <returns></returns>
        internal static string GetCurrentLangugeFlag()
        {
            string res;
            // With no culture set, the result is the full name "zh-CN", whereas a zh-CN culture
            // set explicitly falls through to the two-letter "zh".
            if (null == CurrentCulture)
                return "zh-CN";
            else
            {
                System.Globalization.CultureInfo cltw = new System.Globalization.CultureInfo("zh-TW");
                System.Globalization.CultureInfo german = new System.Globalization.CultureInfo("de-DE");
                // Traditional Chinese is detected by matching the Windows three-letter language
                // name of zh-TW and mapped to "tw"; German by matching de-DE gives "de"; anything
                // else uses the ISO code, e.g. fr-FR gives "fr".
                if (cltw.ThreeLetterWindowsLanguageName == CurrentCulture.ThreeLetterWindowsLanguageName)
                    res = "tw";
                else if (german.ThreeLetterWindowsLanguageName == CurrentCulture.ThreeLetterWindowsLanguageName)
                    res = "de";
                else
                    res = CurrentCulture.TwoLetterISOLanguageName;
            }

            return res;
        }

        /// <summary>
        /// 获取当前语言名称
        /// </summary>
        /// <returns></returns>
        internal static string GetCurrentCultureName()
        {
            // Chinese cultures keep their full name so simplified and traditional stay apart, e.g.
            // zh-TW gives "zh-tw"; others collapse to two letters, e.g. en-US gives "en"; no
            // culture gives "zh-cn".
            string res = "zh-CN";
            if (null != CurrentCulture)
            {
                if (CurrentCulture.TwoLetterISOLanguageName.Equals("zh", StringComparison.InvariantCultureIgnoreCase))
                    res = CurrentCulture.Name;
                else
                    res = CurrentCulture.TwoLetterISOLanguageName;
            }

            return res.ToLower();
        }
        /// <summary>
        /// 当前操作系统语言是否是阿拉伯语系的
        /// </summary>
        internal static bool IsArabel
        {
            get
            {
                // True when the flag is "ar", e.g. for ar-SA whose ISO code is "ar"; the null
                // check makes it false before any culture is set.
                return CurrentCulture != null && GetCurrentLangugeFlag() == "ar";
            }
        }
        #region 运维设定值
        #region Initialization
        /// <summary>
        /// 初始化语言、产品信息及样式
        /// </summary>
        internal static void Init()
        {
            // The flag is only set at the end, after all steps have run, so a second call after a
            // completed Init does nothing.
            if (_isInit)
                return;

            // Uses the thread's current culture; a later InitLanguageResource call with another
            // culture reloads the strings.
            InitLanguageResource(System.Globalization.CultureInfo.CurrentCulture);

            try
            {
                //設定檔名存放目錄和名稱
                string _filename = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "status\\RegisterLimit.rt");
                //檢查產品資料設定檔是否存在，有則讀取設定檔
                if (File.Exists(_filename))
                {
                    // The file text is parsed by ConvertHelper; any read or parse error is only
                    // logged, and the default ProductInfo from the field initializer remains.
                    ProductInfo = ConvertHelper.DeserializeObject<ProductInfo>(File.ReadAllText(_filename));
                    // ProductName falls back to Product so code reading ProductName still gets a
                    // value when the file sets only Product.
                    if (string.IsNullOrEmpty(ProductInfo.ProductName))
                        ProductInfo.ProductName = ProductInfo.Product;
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteLog("初始化DotnetRT產品資訊檔位錯誤：" + e.Message);
            }

            //修改樣式
            try
            {
                string uriString = @"Style\UserInfo.xaml";
                Uri uri = new Uri(uriString, UriKind.RelativeOrAbsolute);
                // The style dictionary is appended to the merged dictionaries, not swapped in, and
                // the _isInit guard keeps this from adding it twice.
                System.Collections.ObjectModel.Collection<ResourceDictionary> mergeCollection = Application.Current.Resources.MergedDictionaries;
                ResourceDictionary updateThemeDictionary = new ResourceDictionary();
                updateThemeDictionary.Source = uri;
                mergeCollection.Add(updateThemeDictionary);
            }
            catch (Exception err)
            {
                LogHelper.WriteLog("ResourceDictionaryHelper修改控件样式出错：" + err.Message);
            }

            // Runs after the merge because values set directly on Application.Current.Resources
            // are found before merged-dictionary values with the same key, so the config colours
            // win.
            DesignColorOrFont();

            // _isInit is set only after this call returns.
            CommonRegister.Web.ExtendedWebBrowser.SetBrowserEmulation();
            _isInit = true;
        }
        #endregion

        /// <summary>
        /// 設定設計服務使用的顏色或字型
        /// </summary>
        private static void DesignColorOrFont()
        {
            // Two nested try blocks: the inner one turns any config read failure into a null
            // config, and the outer one only logs.
            double titleheightdoublevalue;
            try
            {
                RegisterData designconfig = null;
                try
                {
                    //XAML设置判断
                    var entryPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                    if (File.Exists(System.IO.Path.Combine(entryPath, "designConfig.xaml")))
                    {
                        using (FileStream configStream = new FileStream(System.IO.Path.Combine(entryPath, "designConfig.xaml"), FileMode.Open, FileAccess.Read))
                        {
                            using (StreamReader configStreamReader = new StreamReader(configStream))
                            {
                                string configContent = configStreamReader.ReadToEnd();
                                if (!string.IsNullOrEmpty(configContent))
                                {
                                    //设置色彩
                                    designconfig = ConvertHelper.DeserializeObject<RegisterData>(configContent);
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }
                // A missing, empty or unreadable file gives a fresh RegisterData, so every setting
                // below takes its fallback.
                if (designconfig == null)
                    designconfig = new RegisterData();

                try
                {

                    BrushConverter brushConvert = new BrushConverter();
                    double fontsizedoublevalue = 0;
                    // Parsing uses the current culture; text such as "16" gives 16, while null or
                    // "abc" falls back to 14 (title height falls back to 28).
                    if (!double.TryParse(designconfig.TextFontSize, out fontsizedoublevalue))
                        fontsizedoublevalue = 14;
                    if (!double.TryParse(designconfig.TitleHeightPx, out titleheightdoublevalue))
                        titleheightdoublevalue = 28;
                    // Each brush falls back to its fixed colour when the config value is blank or
                    // not a valid colour string; see GetColorBrush.
                    SetResource("FocusBorderBrush", GetColorBrush(brushConvert, designconfig.ButtonBackColor, "#366EE0"));
                    SetResource(@"TextBrush", GetColorBrush(brushConvert, designconfig.TextForeColor, "#FFFFFF"));
                    SetResource(@"TitleBackgroundBrush", GetColorBrush(brushConvert, designconfig.TitleBackColor, "#00FF00"));
                    SetResource(@"ButtonBrush", GetColorBrush(brushConvert, designconfig.BuyButtonBackColor, "#D1EEFC"));
                    SetResource(@"LinkBrush", GetColorBrush(brushConvert, designconfig.LinkForeColor, "#366EE0"));
                    SetResource("MF_TitleHeight", titleheightdoublevalue);
                    SetResource("MF_BasisFontSize", fontsizedoublevalue);
                    SetResource("CheckBoxAndAddImageColor", GetColorBrush(brushConvert, designconfig.CheckBoxAndAddImageColor, "#366EE0"));
                    // Null is passed here, so the error brush always gets the fixed colour; only
                    // SetErrorBrush can change it.
                    SetResource(@"WFErrorBrush", GetColorBrush(brushConvert, null, "#ffa500"));
                    SetIsShowDeviceLimit(designconfig.IsShowDeviceLimit);

                    // A blank IconPath keeps the "IMAGE_PATH_ICON" value assigned in the static
                    // constructor before Init ran.
                    if (!string.IsNullOrWhiteSpace(designconfig.IconPath))
                        SetIconPath(designconfig.IconPath);
                }
                catch (Exception err)
                {
                    WriteLog("设置XAML颜色样式失败：" + err.Message);
                }

            }
            catch (Exception err)
            {
                WriteLog("设置XAML颜色样式失败：" + err.Message);
            }
        }

        /// <summary>
        /// 设置应用程序资源
        /// </summary>
        /// <param name="resourceKey">资源KEY</param>
        /// <param name="resourceValue"></param>
        private static void SetResource(string resourceKey, object resourceValue)
        {
            try
            {
                // The indexer adds or replaces, and any failure is swallowed so one bad key does
                // not stop the remaining settings.
                Application.Current.Resources[resourceKey] = resourceValue;
            }
            catch { }
        }

        /// <summary>
        /// 获取颜色笔刷
        /// </summary>
        /// <param name="converter"></param>
        /// <param name="color"></param>
        /// <param name="colorDefault"></param>
        /// <returns></returns>
        private static System.Windows.Media.SolidColorBrush GetColorBrush(BrushConverter converter, string color, string colorDefault = "#000000")
        {
            // Blank input uses the default directly; text the converter rejects, e.g. "blue1",
            // throws and the catch converts the default instead.
            try
            {
                if (string.IsNullOrWhiteSpace(color))
                {
                    color = colorDefault;
                }
                return (System.Windows.Media.SolidColorBrush)converter.ConvertFromString(color);
            }
            catch
            {
                return (System.Windows.Media.SolidColorBrush)converter.ConvertFromString(colorDefault);
            }
        }


        internal static void WriteLog(string log)
        {
            // The prefix marks every message from this module in the shared log.
            LogHelper.WriteLog("【Register】" + log);
        }

        /// <summary>
        /// Defaults are assigned before Init so that DesignColorOrFont can still override IconPath
        /// from the config file.
        /// </summary>
        static ResourceDictionaryHelper()
        {
            _isInit = false;
            IconPath = "IMAGE_PATH_ICON";
            ErrorImagePath = "IMAGE_PATH_ERROR";
            SmallErrorImagePath = "IMAGE_PATH_ERROR";
            SuccessImagePath = "IMAGE_PATH_SUCCESS";
            WindowCorner = new CornerRadius(10);
            WindowBorderBrush = new SolidColorBrush(Color.FromRgb(238, 238, 238));
            IsShowDefaultViewAtLogonSuccess = true;
            Init();
        }
        /// <summary>
        /// Removes any existing entry and then assigns, with the change bracketed by
        /// BeginInit/EndInit; unlike SetResource, failures here propagate to the caller.
        /// </summary>
        static void ChangeResource(string resourceName, object resourceValue)
        {
            ResourceDictionary res = Application.Current.Resources;
            res.BeginInit();
            if (res.Contains(resourceName))
            {
                res.Remove(resourceName);
            }

            res[resourceName] = resourceValue;
            res.EndInit();
        }

        /// <summary>
        /// Filled from designconfig.IsShowDeviceLimit during Init; it remains false when no config
        /// is loaded, unless RegisterData sets it otherwise, or until SetIsShowDeviceLimit is
        /// called.
        /// </summary>
        internal static bool IsShowDeviceLimit { get; private set; }

        /// <summary>
        /// 设置序列号为空时情况
        /// 是否显示设备限制数指示灯
        /// </summary>
        public static void SetIsShowDeviceLimit(bool value)
        {
            IsShowDeviceLimit = value;
        }

        /// <summary>
        /// 设置DotnetRT项目文件夹checkbox.png图标的颜色
        /// </summary>
        public static void SetCheckBoxAndAddImageColor(Brush value)
        {
            // Same key that Init filled from CheckBoxAndAddImageColor in the config, so this
            // replaces the config colour.
            ChangeResource("CheckBoxAndAddImageColor", value);
        }

        /// <summary>
        /// 设置DotnetRT项目文件夹RegisterButtonStyle样式
        /// </summary>
        public static void SetRegisterButtonStyle(Style value)
        {
            ChangeResource("RegisterButtonStyle", value);
        }
        /// <summary>
        /// ButtonDkStyle样式
        /// </summary>
        public static void SetBuyButtonStyle(Style value)
        {
            ChangeResource("ButtonDkStyle", value);
        }

        /// <summary>
        /// Writes "ButtonBrush", the key Init filled from BuyButtonBackColor, not a separate
        /// buy-button key.
        /// </summary>
        public static void SetBuyButtonBrush(Brush value)
        {
            ChangeResource("ButtonBrush", value);
        }
        /// <summary>
        /// BorderButton样式
        /// </summary>
        public static void SetBorderButtonStyle(Style value)
        {
            ChangeResource("BorderButtonStyle", value);
        }

        /// <summary>
        /// 设置DotnetRT内置的CustomMessageBox控件
        /// 运行时信息提示窗体Style
        /// </summary>
        public static void SetMsgBoxStyle(Style value)
        {
            ChangeResource("MsgBoxStyle", value);
        }

        /// <summary>
        /// 错误笔刷
        /// </summary>
        public static void SetErrorBrush(Brush value)
        {
            // The only way to change the error brush, since Init always writes the fixed fallback.
            ChangeResource("WFErrorBrush", value);
        }
                 
        /// <summary>
        /// 输入框获取焦点时边框的笔刷
        /// </summary>
        public static void SetFocusBorderBrush(Brush value)
        {
            ChangeResource("FocusBorderBrush", value);
        }

        /// <summary>
        /// 链接笔刷
        /// </summary>
        public static void SetLinkBrush(Brush value)
        {
            ChangeResource("LinkBrush", value);
        }

        public static void SetTextBrush(Brush value)
        {
            ChangeResource("TextBrush", value);
        }

        public static void SetTitleBackgroundBrush(Brush value)
        {
            ChangeResource("TitleBackgroundBrush", value);
        }

        /// <summary>
        /// Replaces "MF_BasisFontSize", which Init set from TextFontSize or 14.
        /// </summary>
        public static void SetFontSize(double value)
        {
            ChangeResource("MF_BasisFontSize", value);
        }
        /// <summary>
        /// Replaces "MF_TitleHeight", which Init set from TitleHeightPx or 28.
        /// </summary>
        public static void SetTitleHeight(double value)
        {
            ChangeResource("MF_TitleHeight", value);
        }

        /// <summary>
        /// 图片的路径
        /// </summary>
        internal static string IconPath
        {
            get;
            private set;
        }

        /// <summary>
        /// 设置图片的路径
        /// </summary>
        public static void SetIconPath(string imagePath)
        {
            // Overrides both the constructor default and any IconPath taken from designConfig.
            IconPath = imagePath;
        }

        /// <summary>
        /// 错误图片地址
        /// </summary>
        internal static string ErrorImagePath
        {
            get;
            private set;
        }

        /// <summary>
        /// 设置错误图片地址
        /// </summary>
        public static void SetErrorImagePath(string imagePath)
        {
            ErrorImagePath = imagePath;
        }

        /// <summary>
        /// 小号错误图片地址
        /// </summary>
        internal static string SmallErrorImagePath
        {
            get;
            private set;
        }

        /// <summary>
        /// 设置小号错误图片地址
        /// </summary>
        public static void SetSmallErrorImagePath(string imagePath)
        {
            SmallErrorImagePath = imagePath;
        }

        /// <summary>
        /// 成功图片地址
        /// </summary>
        internal static string SuccessImagePath
        {
            get;
            private set;
        }

        /// <summary>
        /// 设置成功图片地址
        /// </summary>
        public static void SetSuccessImagePath(string imagePath)
        {
            SuccessImagePath = imagePath;
        }
        
        /// <summary>
        /// 窗口的圆角
        /// </summary>
        internal static CornerRadius WindowCorner
        {
            get;
            private set;
        }
        /// <summary>
        /// 设置窗口的圆角
        /// </summary>
        public static void SetWindowCorner(CornerRadius corner)
        {
            WindowCorner = corner;
        }

        /// <summary>
        /// 窗口的阴影
        /// </summary>
        internal static Effect WindowShadow
        {
            get;
            private set;
        }
        /// <summary>
        /// 设置窗口的阴影
        /// </summary>
        public static void SetWindowShadow(Effect effect)
        {
            WindowShadow = effect;
        }

        /// <summary>
        /// 窗口的边框笔刷
        /// </summary>
        internal static Brush WindowBorderBrush
        {
            get;
            private set;
        }

        /// <summary>
        /// 设置窗口的边框笔刷
        /// </summary>
        public static void SetWindowBorderBrush(Brush brush)
        {
            WindowBorderBrush = brush;
        }

        /// <summary>
        /// 登陆图标
        /// </summary>
        internal static object LogonBanner
        {
            get;
            private set;
        }

        /// <summary>
        /// 登陆错误&amp;注册页图标
        /// </summary>
        /// <param name="banner"></param>
        public static void SetLogonBanner(object banner)
        {
            LogonBanner = banner;
        }

        /// <summary>
        /// RegisterView.xaml用户未登陆时的样式
        /// </summary>
        internal static object NoLogonHeader
        {
            get;
            private set;
        }

        /// <summary>
        /// RegisterView.xaml用户未登陆时的样式
        /// </summary>
        /// <param name="obj"></param>
        public static void SetNoLogonHeader(object obj)
        {
            NoLogonHeader = obj;
        }

        /// <summary>
        /// RegisterView.xaml用户已登陆时的样式
        /// </summary>
        internal static object LogonHeader
        {
            get;
            private set;
        }

        /// <summary>
        /// RegisterView.xaml用户已登陆时的样式
        /// </summary>
        /// <param name="obj"></param>
        public static void SetLogonHeader(object obj)
        {
            LogonHeader = obj;
        }

        /// <summary>
        /// 字体
        /// </summary>
        protected static FontFamily _fontFamily;

        /// <summary>
        /// Only stored; it reaches a window when SetFontFamilyForWindow is called for it, so
        /// windows already shown keep their font.
        /// </summary>
        public static void SetFontFamily(FontFamily obj)
        {
            _fontFamily = obj;
        }

        internal static void SetFontFamilyForWindow(Window win)
        {
            // With no family set, the window keeps its own font.
            if (_fontFamily != null)
            {
                win.FontFamily = _fontFamily;
            }
        }

        /// <summary>
        /// 设置登陆成功时的显示方式及执行的方法
        /// </summary>
        public static void SetLogonSuccess(bool isShowDefaultView, Action logonSuccessAction)
        {
            // The static constructor makes the default view show on logon success; the action
            // stays null until this is called.
            IsShowDefaultViewAtLogonSuccess = isShowDefaultView;
            LogonSuccessAction = logonSuccessAction;
        }

        /// <summary>
        /// 登陆成功时是否显示默认视图
        /// </summary>
        public static bool IsShowDefaultViewAtLogonSuccess { get; protected set; }
        /// <summary>
        /// 登陆成功后执行的方法
        /// </summary>
        public static Action LogonSuccessAction { get; protected set; }
        #endregion
    }
}
