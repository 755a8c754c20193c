/*
 * Keeps the settings of the embedded purchase windows as static state and pushes colour settings
 * into shared resources. The public setters store the product's minimum Pid, the purchase service
 * address, the banner, the icon and the font. The internal setters handle colours: each turns a
 * colour string into a value with AidedBase.GetStrColor or AidedBase.GetColorBrush and passes it
 * to AidedBase.ResetResource under a key from ResourcesHelp. SetAccentcolor writes one colour to
 * several keys that finer setters also write, so whichever setter runs last wins. The properties
 * below have private setters, so these methods are the only way to change them.
 */
using System;
using System.Windows;
using IxdeNia.Helpers.Context;
using Newtonsoft.Json.Linq;
using System.Windows.Media;
using IxdeNia.Models;

namespace IxdeNia.Helpers
{
    /// <summary>
    /// embedded 对资源文件修改
    /// </summary>
    public class TSResourceResetHelper
    {
        #region 对外公布的静态方法 

        /// <summary>
        /// 设置产品的最小Pid并重新初始化数据
        /// </summary>
        /// <param name="minpid"></param> 
        public static void SetProductMinPid(int minpid)
        {
            // The flag reset runs first so the later InitData call starts from
            // GAHelpers._isFirstStrat = true, whatever earlier runs left there.
            GripDataReset();

            // The new minimum Pid is stored before InitData runs, so any read of ProductMinPid
            // during initialisation sees minpid and not the old value.
            AidedBase.ProductMinPid = minpid;

            // InitData runs on every call, even when minpid equals the current value.
            AidedBase.InitData(); 
        }

        /// <summary>
        /// 设置购买服务的基础地址，各服务的接口路径相对它
        /// </summary>
        /// <param name="address">基础地址，如 https://host/</param>
        /// <param name="isTest">是否为测试接口，价格窗口据此显示测试文字</param>
        public static void SetPurchaseServiceAddress(string address, bool isTest = false)
        {
            // The address is stored exactly as given, with no check or normalisation. Because
            // service paths are relative to it, whether it ends in a slash affects the URLs built
            // from it.
            AidedBase.ServiceBaseAddress = address;
            // isTest defaults to false, so calling with only an address also switches a previously
            // set test flag back off.
            AidedBase.ApiIsTest = isTest;
        }
         
        /// <summary>
        /// Only marks GAHelpers._isFirstStrat as true. Any exception is logged through LogProt
        /// under the "UpdateGAPriceConfig-Err" tag and not rethrown, so the caller always goes on.
        /// If LogProt is null, the exception is dropped silently.
        /// </summary>
        internal static void GripDataReset()
        {
            try
            {
                GAHelpers._isFirstStrat = true;
            }
            catch (Exception ex)
            {
                // The null-conditional call means nothing is logged when no logger has been set.
                AidedBase.LogProt?.Error("UpdateGAPriceConfig-Err", ex);
            }
        }

        /// <summary>
        /// Stored as object, so the banner can be any content the order price window accepts. It
        /// stays null until SetOrderPriceWinBanner is called.
        /// </summary>
        internal static object OrderPriceWinBanner { get; private set; }
        /// <summary>
        /// 设置弹窗头部广告内容
        /// </summary>
        /// <param name="banner">头部图片</param>
        public static void SetOrderPriceWinBanner(object banner)
        {
            // Replaces any earlier banner. Passing null clears it.
            OrderPriceWinBanner = banner;
        }

        /// <summary>
        /// Stays null until SetWinBannerIoc is called. The setter accepts null and stores it as is.
        /// </summary>
        internal static ImageSource WinBannerIoc { get; private set; }
        /// <summary>
        /// 设置头部图标
        /// </summary>
        /// <param name="banner"></param>
        public static void SetWinBannerIoc(ImageSource banner)
        {
            WinBannerIoc = banner;
        }


        /// <summary>
        /// Default family list: WPF uses the second name only when the first font is not installed.
        /// </summary>
        internal static FontFamily WinFontFamily { get; private set; } = new FontFamily("Microsoft YaHei UI, Microsoft YaHei");
        /// <summary>
        /// 设置窗体的默认字体
        /// </summary>
        /// <param name="family"></param>
        public static void SetFontFamily(FontFamily family)
        {
            // Null is accepted here. SetWinFontFamily then leaves a window's own font untouched
            // instead of clearing it.
            WinFontFamily = family;
        }
        /// <summary>
        /// 设置窗体字体
        /// </summary>
        internal static void SetWinFontFamily(Window win)
        {
            // With a null family the window keeps whatever font it already had. win itself must
            // not be null.
            if (WinFontFamily != null)
            {
                win.FontFamily = WinFontFamily;
            }
        }


        /// <summary>
        /// A uniform radius of 5 on every corner until SetWinCornerRadius is called. That setter is
        /// internal, so only code in this assembly can change it.
        /// </summary>
        internal static CornerRadius WinCornerRadius { get; private set; } = new CornerRadius(5);
        /// <summary>
        /// 设置Win弹窗的圆角
        /// </summary>
        /// <param name="radius"></param>
        internal static void SetWinCornerRadius(CornerRadius radius)
        {
            WinCornerRadius = radius;
        }


        /// <summary>
        /// Same default of 5 as the window radius, but a separate value, so text boxes and windows
        /// can differ.
        /// </summary>
        internal static CornerRadius TextboBoxCornerRadius { get; private set; } = new CornerRadius(5);
        /// <summary>
        /// 设置输入框的圆角
        /// </summary>
        /// <param name="radius"></param>
        internal static void SetTextboBoxCornerRadius(CornerRadius radius)
        {
            TextboBoxCornerRadius = radius;
        }


        /// <summary>
        /// Button corner radius, 5 by default. It is independent of the window and text box radii.
        /// </summary>
        internal static CornerRadius ButtonCornerRadius { get; private set; } = new CornerRadius(5);
        /// <summary>
        /// 设置按钮的圆角
        /// </summary>
        /// <param name="radius"></param>
        internal static void SetButtonCornerRadius(CornerRadius radius)
        {
            ButtonCornerRadius = radius;
        }

        /// <summary>
        /// Title bar height, 44 by default. SetTitleHeight stores any double, including zero or
        /// negative values, without a range check.
        /// </summary>
        internal static double TitleHeight { get; private set; } = 44;
        internal static void SetTitleHeight(double height)
        {
            TitleHeight = height;
        } 
        #endregion

        #region 内部资源使用
        /// <summary>
        /// The name is written as is to the WinProductName resource. Calling with no argument
        /// writes the default shown in the signature.
        /// </summary>
        internal static void SetProProductName(string name = "Peldabex")
        {
            AidedBase.ResetResource(ResourcesHelp.WinProductName, name);
        }
         
        /// <summary>
        /// Parses the setting text before storing it. Text that does not parse leaves
        /// ComboIsCheckedType unchanged.
        /// </summary>
        internal static void SetComboCheckedStye(string value)
        {
            // bool.TryParse ignores case and surrounding white space, so "True" and " false "
            // parse. "1", "yes", an empty string and null fail, and the current value is kept.
            if (bool.TryParse(value, out bool res))
            {
                AidedBase.ComboIsCheckedType = res; 
            }
        }
        /// <summary>
        /// Same parsing as SetComboCheckedStye, applied to AcceptTerms. Unparseable text keeps the
        /// previous value.
        /// </summary>
        internal static void SetIsAcceptTerms(string value)
        {
            if (bool.TryParse(value, out bool res))
            {
                AidedBase.AcceptTerms = res;
            }
        }
         
        /// <summary>
        /// Spreads one accent colour over eleven resource keys. Many of these keys also have their
        /// own setter, so for example calling SetOrderProjectionColor and then SetAccentcolor
        /// leaves the accent in WinOrderProjectionColor. Call the finer setters after this one if
        /// they should take effect.
        /// </summary>
        internal static void SetAccentcolor(string color)
        {
            // The string is converted only once, and the same value is reused for every key below.
            var accent = AidedBase.GetStrColor(color);

            #region 资源替换
            // The following keys are shared with finer setters, which also convert with
            // GetStrColor. Keep the converter the same for a key in both places so every setter
            // writes the same kind of value.
            AidedBase.ResetResource(ResourcesHelp.WinAccentcolor, accent);
            // This key and the next are also written by SetOrderContentBackCheckedColorStart and
            // SetOrderContentBackCheckedColorEnd, which overwrite the accent if they run later.
            AidedBase.ResetResource(ResourcesHelp.WinContentBackCheckedColorStart, accent);
            AidedBase.ResetResource(ResourcesHelp.WinContentBackCheckedcolorEnd, accent);
            // Same key that SetOrderCheckBoxBackColor writes.
            AidedBase.ResetResource(ResourcesHelp.BorderBackColorone, accent);
            // These two border keys get ColorAddTransparency(accent) instead of the plain accent.
            // SetOrderBorderBackColorOne and SetOrderBorderBackColorTwo write the plain converted
            // colour without that step, so the result depends on which setter ran last.
            AidedBase.ResetResource(ResourcesHelp.WinBorderBackColorOne, AidedBase.ColorAddTransparency(accent));
            AidedBase.ResetResource(ResourcesHelp.WinBorderBackColorTwo, AidedBase.ColorAddTransparency(accent));
            // Shared with SetOrderProjectionColor, and the next two keys with
            // SetComboSubmitBtnTextBackColorStart and SetComboSubmitBtnTextBackColorEnd.
            AidedBase.ResetResource(ResourcesHelp.WinOrderProjectionColor, accent);
            AidedBase.ResetResource(ResourcesHelp.WinComboSubmitBtnTextBackColorStart, accent);
            AidedBase.ResetResource(ResourcesHelp.WinComboSubmitBtnTextBackColorEnd, accent);
            // This key and the next are also written by SetMassageBackRightBtnColorStart and
            // SetMassageBackRightBtnColorEnd.
            AidedBase.ResetResource(ResourcesHelp.WinMassageBackRightBtnColorStart, accent);
            AidedBase.ResetResource(ResourcesHelp.WinMassageBackRightBtnColorEnd, accent);
            #endregion
        }
        /// <summary>
        /// Writes the WinlicensecodeTextColor key, whatever the method name suggests.
        /// </summary>
        internal static void SetAccentBackcolor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinlicensecodeTextColor, AidedBase.GetStrColor(color));
        }
        internal static void SetAccentcolorTwo(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinMassageAccentcolortwo, AidedBase.GetStrColor(color));
        }
        internal static void SetErrorPrompt(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinErrorPrompt, AidedBase.GetStrColor(color));
        }
        internal static void SetSuccesPrompt(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinSuccessfulPrompt, AidedBase.GetStrColor(color));
        }
        internal static void SetOneLevelText(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOneLevel, AidedBase.GetStrColor(color));
        }
        internal static void SetTwoLevelText(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinTwoLevel, AidedBase.GetStrColor(color));
        }
        /// <summary>
        /// Writes the WinSupportSimpleChinese key with a colour converted by GetStrColor.
        /// </summary>
        internal static void SetPromptAndIocn(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinSupportSimpleChinese, AidedBase.GetStrColor(color));
        }
         
        /// <summary>
        /// The two background setters use GetStrColor, while the title, border and background brush
        /// setters from SetWinTilteColor on use GetColorBrush. Each key keeps one converter across
        /// all its setters.
        /// </summary>
        internal static void SetBackgroundGreyVital(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinBackgroundGreyVital, AidedBase.GetStrColor(color));
        }
        internal static void SetBackgroundGrey(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinBackgroundGrey, AidedBase.GetStrColor(color));
        }
        /// <summary>
        /// From here most setters convert with GetColorBrush. A key that another setter writes with
        /// GetStrColor must not be switched to this converter.
        /// </summary>
        internal static void SetWinTilteColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinTilteColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetWinBorderBrush(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinBorderBrush, AidedBase.GetColorBrush(color));
        }
        internal static void SetWinBackGround(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinBackGroundBrush, AidedBase.GetColorBrush(color)); 
        }
        internal static void SetCloseColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinCloseColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetCloseFouscColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinCloseFouscColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetCloseDisableColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinCloseDisableColor, AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// Plain and checked borders of the order window use separate keys, so each state has to be
        /// set on its own.
        /// </summary>
        internal static void SetOrderBorderColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinBorderBrushPriceWin, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderBorderCheckedColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinBorderBrushPriceWinBorderCheckedBrush, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// The content background start and end keys get separate values, so setting only one of
        /// them changes just that end.
        /// </summary>
        internal static void SetOrderContentBackColorStart(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinContentBackgroundStart, AidedBase.GetStrColor(color));
        }
        internal static void SetOrderContentBackColorEnd(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinContentBackgroundEnd, AidedBase.GetStrColor(color));
        }
        /// <summary>
        /// Also written by SetAccentcolor with the accent colour. Whichever of the two runs last
        /// sets the checked start colour.
        /// </summary>
        internal static void SetOrderContentBackCheckedColorStart(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinContentBackCheckedColorStart, AidedBase.GetStrColor(color));
        }
        internal static void SetOrderContentBackCheckedColorEnd(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinContentBackCheckedcolorEnd, AidedBase.GetStrColor(color));
        }
        internal static void SetOrderRecommendLabelMinRadiuColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinRecommendLabelMinRadiuColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderRecommendLabelMinRadiuIsCheckedColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderContentRecommendLabelMinRadiuIsCheckedColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Writes BorderBackColorone, the same key SetAccentcolor fills with the plain accent.
        /// </summary>
        internal static void SetOrderCheckBoxBackColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.BorderBackColorone, AidedBase.GetStrColor(color));
        }
        /// <summary>
        /// Writes the plain converted colour. SetAccentcolor writes this key with
        /// ColorAddTransparency applied.
        /// </summary>
        internal static void SetOrderBorderBackColorOne(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinBorderBackColorOne, AidedBase.GetStrColor(color));
        }
        internal static void SetOrderBorderBackColorTwo(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinBorderBackColorTwo, AidedBase.GetStrColor(color));
        }
        internal static void SetOrderBorderBackCheckedColorOne(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderBorderBackCheckedColorOne, AidedBase.GetStrColor(color));
        }
        internal static void SetOrderBorderBackCheckedColorTwo(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderBorderBackCheckedColorTwo, AidedBase.GetStrColor(color));
        }
        /// <summary>
        /// The third border colour and its checked form use GetColorBrush, unlike border colours
        /// one and two above, which use GetStrColor.
        /// </summary>
        internal static void SetOrderBorderBackColorThree(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderBorderBackColorThree, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderBorderBackCheckedColorThree(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderBorderBackCheckedColorThree, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Shared with SetAccentcolor. Run this after it to keep a projection colour that differs
        /// from the accent.
        /// </summary>
        internal static void SetOrderProjectionColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderProjectionColor, AidedBase.GetStrColor(color));
        }
        /// <summary>
        /// The checked icon setters from here on use GetColorBrush, with two colours each for the
        /// icon and its background.
        /// </summary>
        internal static void SetOrderCheckedIocColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderCheckedIocColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderCheckedIocColorTwo(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderCheckedIocColorTwo, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderCheckedIocBackColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderCheckedIocBackColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderCheckedIocBackColorTwo(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderCheckedIocBackColorTwo, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderRecommendLabelColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderRecommendLabelColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderRecommendLabelTitleColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderRecommendLabelTitleColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderRecommendTextColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderRecommendTextColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderRecommendTextCheckedColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderRecommendTextCheckedColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderNewPriceTextColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderNewPriceTextColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderNewPriceTextCheckedColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderNewPriceTextCheckedColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderFollowMonthTextColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderFollowMonthTextColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderFollowMonthTextCheckedColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderFollowMonthTextCheckedColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderDetailBackColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderDetailBackColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderDetailBackCheckedColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderDetailBackCheckedColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderDetailLeftRightColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderDetailLeftRightColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderDetailLeftRightIocColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderDetailLeftRightIocColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Uses GetStrColor, while the other detail and combo setters nearby use GetColorBrush.
        /// </summary>
        internal static void SetComboLeftRightMaskColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboLeftRightMaskColor, AidedBase.GetStrColor(color));
        }
        internal static void SetOrderDetailPageColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderDetailPageColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetOrderDetailPageCheckedColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinOrderDetailPageCheckedColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetComboTextBoxPhoneBackColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboTextBoxPhoneBackColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetComboTextBoxPhoneBrushColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboTextBoxPhoneBrushColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetComboTextBoxPhoneTextColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboTextBoxPhoneTextColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetComboTextBoxPhoneFouseColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboTextBoxPhoneFouseColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetComboTextBoxPhoneErrorColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboTextBoxPhoneErrorColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetComboVerifyCodeColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboVerifyCodeColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetComboSubmitBtnTextColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboSubmitBtnTextColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Both ends of the submit button background are also written by SetAccentcolor.
        /// </summary>
        internal static void SetComboSubmitBtnTextBackColorStart(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboSubmitBtnTextBackColorStart, AidedBase.GetStrColor(color));
        }
        internal static void SetComboSubmitBtnTextBackColorEnd(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboSubmitBtnTextBackColorEnd, AidedBase.GetStrColor(color));
        }
        internal static void SetComboSubmitBtnTextFouseColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboSubmitBtnTextFouseColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Converted with GetStrColor, while the text and focus colours of the same button use
        /// GetColorBrush.
        /// </summary>
        internal static void SetComboSubmitBtnTextIocColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboSubmitBtnTextIocColor, AidedBase.GetStrColor(color));
        }
        internal static void SetComboHyperlinkColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinComboHyperlinkColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetWinButtomAidedTextColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinButtomAidedTextColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Error icon background colour for toast messages, converted with GetColorBrush.
        /// </summary>
        internal static void SetWinToastErrorIocBackColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinToastErrorIocBackColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetMassageTextLeftBtnColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinMassageTextLeftBtnColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetMassageTextRightBtnColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinMassageTextRightBtnColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// The left button background setters are not touched by SetAccentcolor. The right button
        /// pair two setters below is.
        /// </summary>
        internal static void SetMassageBackLeftBtnColorStart(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinMassageBackLeftBtnColorStart, AidedBase.GetStrColor(color));
        }
        internal static void SetMassageBackLeftBtnColorEnd(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinMassageBackLeftBtnColorEnd, AidedBase.GetStrColor(color));
        }
        internal static void SetMassageBackRightBtnColorStart(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinMassageBackRightBtnColorStart, AidedBase.GetStrColor(color));
        }
        internal static void SetMassageBackRightBtnColorEnd(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinMassageBackRightBtnColorEnd, AidedBase.GetStrColor(color));
        }
        internal static void SetMassageTextFouseLeftBtnColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinMassageTextFouseLeftBtnColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetMassageBackFouseRightBtnColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinMassageBackFouseRightBtnColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetMassageBackIsOutBuyIocnColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinMassageIsOutBuyIocnColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Payment combo and QR code colours, each written to its own key with GetColorBrush.
        /// </summary>
        internal static void SetPayComboDataBackColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinPayComboDataBackColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetPayComboReturnIocColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinPayComboReturnIocColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetPayComboReturnIocFouseColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinPayComboReturnIocFouseColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetPayComboWinMaskColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinPayComboWinMaskColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetPayComboQRcodeIocColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinPayComboQRcodeIocColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetPayComboQRcodeMaskColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinPayComboQRcodeMaskColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetPayComboQRcodeMaskBackIocColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinPayComboQRcodeMaskBackIocColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetPayComboQRcodeMaskIocColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinPayComboQRcodeMaskIocColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// The activation setters set the icon and text separately for the loading, success and
        /// failure states.
        /// </summary>
        internal static void SetActivationLoadingIocColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinActivationLoadingIocColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetActivationLoadingTextColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinActivationLoadingTextColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetActivationSuccesIocColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinActivationSuccesIocColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetActivationSuccesTextColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinActivationSuccesTextColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetActivationFailedIocColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinActivationFailedIocColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetActivationFailedTextColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinActivationFailedTextColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// The copy-success setters use GetColorBrush except for the inner border, which uses
        /// GetStrColor.
        /// </summary>
        internal static void SetCopySuccesIocColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinCopySuccesIocColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetCopySuccesBackGroundColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinCopySuccesBackGroundColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Inner border of the copy-success notice, converted with GetStrColor.
        /// </summary>
        internal static void SetCopySuccesBorderInnyColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinCopySuccesBorderInnyColor, AidedBase.GetStrColor(color));
        }
        internal static void SetCopySuccesTextColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinCopySuccesTextColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// The last four setters set colours on the activation page: order border and background,
        /// and the email and code text.
        /// </summary>
        internal static void SetActivationPageOrderBorderColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinActivationPageOrderBorderColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetActivationPageOrderBackColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinActivationPageOrderBackColor, AidedBase.GetColorBrush(color));
        }
        internal static void SetActivationPageRegisterEmailTextColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinActivationPageRegisterEmailTextColor, AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Like every setter here, this passes the converted colour directly to ResetResource, so
        /// what happens with an unparseable string depends on AidedBase.GetColorBrush.
        /// </summary>
        internal static void SetActivationPageRegisterCodeTexColor(string color)
        {
            AidedBase.ResetResource(ResourcesHelp.WinActivationPageRegisterCodeTexColor, AidedBase.GetColorBrush(color));
        }
        #endregion
    }
}
