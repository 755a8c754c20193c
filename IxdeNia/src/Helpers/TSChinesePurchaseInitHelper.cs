/*
 * Sets up the Chinese purchase dialogs in a WPF host. On first use of the class, a static
 * constructor merges a text dictionary and a fixed list of style dictionaries from the IxdeNia
 * assembly into the application resources. It then reads StyleResource.json and passes each
 * non-empty colour and each radius or height of at least 1 to a TSResourceResetHelper setter. The
 * host supplies logging, analytics and registration ports through the Init methods, which store
 * them on AidedBase, and subscribes to the static events; the internal methods raise those events
 * after recording a GA click. The _isInit flag keeps the resource work from repeating, and each
 * loading stage catches and logs its own exceptions rather than passing them up.
 */
using System;
using System.Collections.Generic;
using TS.Base;
using IxdeNia.Models;
using IxdeNia.Services;
using IxdeNia.Services.Model;
using IxdeNia.Helpers.Context;
using System.Windows;

namespace IxdeNia.Helpers
{
    /// <summary>
    /// 中文购买内容初始化帮助器，可设置反馈指向网址，和刷新皮肤样式
    /// </summary>
    public class TSChinesePurchaseInitHelper
    {
        /// <summary>
        /// 反馈跳转
        /// </summary>
        public static event Action FeedBackFunc;

        /// <summary>
        /// 跳转网址
        /// </summary>
        public static event Action JumpWebBuyFunc;

        /// <summary>
        /// 隐私政策
        /// </summary>
        public static event Action PrivacyPolicyFunc;

        /// <summary>
        /// 用户协议
        /// </summary>
        public static event Action UserAgreementFunc;

        /// <summary>
        /// 用户注册成功
        /// </summary>
        public static event Action UserRegisterSuccesFunc;


        /// <summary>
        /// 是否已进行初始化
        /// </summary>
        private static bool _isInit = false;

        /// <summary>
        /// 反馈跳转
        /// </summary>
        internal static void FeedBack()
        {
            // Records the click through GAHelpers before raising the event, so the GA call is made
            // even when no handler is subscribed.
            GAHelpers.GAOnlineServiceClicks();
            // The null-conditional invoke does nothing when the host has not subscribed; handlers
            // run synchronously on the caller's thread, in subscription order.
            FeedBackFunc?.Invoke();
        }

        /// <summary>
        /// 跳转网址
        /// </summary>
        internal static void JumpWebBuy()
        {
            // Same pattern as FeedBack: the website-click GA record comes first, then the host's
            // JumpWebBuyFunc handlers, if there are any.
            GAHelpers.GAWebSiteUrlClicks();
            JumpWebBuyFunc?.Invoke();
        }

        /// <summary>
        /// 跳转隐私政策
        /// </summary>
        internal static void PrivacyPolicy()
        {
            // The privacy GA record comes first, then PrivacyPolicyFunc is raised only if the host
            // has subscribed.
            GAHelpers.GAPrivacyClicks();
            PrivacyPolicyFunc?.Invoke();
        }

        /// <summary>
        /// 用户注册成功
        /// </summary>
        internal static void UserRegisterSucces()
        {
            // Unlike the other raisers, no GA call comes before this one; it only forwards to the
            // host's handlers and does nothing if none are subscribed.
            UserRegisterSuccesFunc?.Invoke();
        }

        /// <summary>
        /// 跳转用户协议
        /// </summary>
        internal static void UserAgreement()
        {
            // The terms-and-conditions GA record comes first, then UserAgreementFunc is raised,
            // again only if it has subscribers.
            GAHelpers.GATermsConditionsClicks();
            UserAgreementFunc?.Invoke();
        }

        /// <summary>
        /// 初始化资源字典
        /// </summary>
        private static void InitLanguageResource()
        {
            // A failure here is logged, and the style loading in AppDomainInitializer still goes
            // ahead. Example failures are Application.Current being null outside a WPF
            // application, or the XAML not being found.
            try
            {
                // Pack-style relative URI with the assembly part, like the style dictionaries below,
                // so the text dictionary shipped in IxdeNia is found whatever the host is.
                var dicUri = new Uri("IxdeNia;component/TSPurchaseRes/TextLanguage/IxdeNiaChineseLanguage.xaml", UriKind.RelativeOrAbsolute);
                // Setting Source loads and parses the XAML at once, so a missing or malformed file
                // throws on this line and lands in the catch.
                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = dicUri });
            }
            catch (Exception e)
            {
                // Goes through the optional logger port; if no logger has been set on AidedBase,
                // the exception is dropped without a trace.
                AidedBase.LogProt?.Error("AppDomainInitializer", e);
            }
        }

        /// <summary>
        /// The runtime runs this once, before the first access to any static member, including
        /// InitLogger or adding an event handler. So the resources are always loaded before
        /// InitLogger's assignment takes effect, and initialization messages only reach a logger
        /// already present on AidedBase.
        /// </summary>
        static TSChinesePurchaseInitHelper()
        {
            // An exception leaving a static constructor becomes a TypeInitializationException that
            // makes the class unusable; AppDomainInitializer catches its loading errors internally
            // so they do not reach here.
            AppDomainInitializer();
        }

        /// <summary>
        /// 域加载
        /// </summary>
        private static void AppDomainInitializer()
        {
            // Only the static constructor calls this private method, so the flag is still false on
            // entry; the check keeps a repeated call from merging every dictionary a second time.
            if (_isInit)
            {
                return;
            }
            // The text dictionary is merged ahead of the style dictionaries, so if a style
            // dictionary defines the same key, the style dictionary's value is the one found.
            InitLanguageResource();
            try
            {
                //初始化资源字典
                AidedBase.LogProt?.Info("开始初始化，购买界面相关字典");

                //第一个检索路径
                List<string> uriPaths = new List<string>();
                // Each entry is a resource name inside the IxdeNia assembly that the loop below
                // turns into a component URI; adding another dictionary needs only a new entry
                // here.
                uriPaths.Add("TSLT.DialogStyleRes.DialogStyle.xaml");
                uriPaths.Add("TSLT.DialogStyleRes.DialogStyle_Minor.xaml");
                uriPaths.Add("TSLT.DialogStyleRes.DialogStyle_Pay.xaml");
                uriPaths.Add("TSLT.ButtonStylesRes.DialogButtonStyle.xaml");
                uriPaths.Add("TSLT.ButtonStylesRes.DialogButtonStyle_Pay.xaml");
                uriPaths.Add("TSLT.ButtonStylesRes.DialogButtonStyle_Minor.xaml");
                uriPaths.Add("TSLT.ComboboxStyleRes.DialogComboboxStyle.xaml");
                uriPaths.Add("TSLT.ComboboxStyleRes.Resources.xaml");
                        
                // The dictionaries are merged in list order. A failure on one entry jumps to the
                // catch, which skips the remaining entries and LoadAllDialogStyle, although
                // _isInit is still set afterwards.
                foreach (var item in uriPaths)
                {
                    // For example, the first entry becomes
                    // IxdeNia;component/TSLT.DialogStyleRes.DialogStyle.xaml, the same relative
                    // form used for the text dictionary.
                    Uri tUri = new Uri($"IxdeNia;component/{item}", UriKind.RelativeOrAbsolute);
                    // In WPF lookup, later merged dictionaries take precedence on duplicate keys,
                    // so the _Minor and _Pay variants added after DialogStyle.xaml override any
                    // key they share with it.
                    Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = tUri });
                }

                //加载购买相关样式
                LoadAllDialogStyle();

            }
            catch (Exception e)
            {
                // Covers the dictionary list and the call into LoadAllDialogStyle, although that
                // method handles its own errors.
                AidedBase.LogProt?.Error("AppDomainInitializer", e);
            }
            // Set after the try/catch, so the flag becomes true even when loading failed part way,
            // and nothing in this class runs the loading again.
            _isInit = true;
        }

        /// <summary>
        /// 初始化日志
        /// </summary>
        public static void InitLogger(ILogBase logBase)
        {
            // Replaces the shared logger that every log call in this class reads. The static
            // constructor has already run by this point, so only messages logged after this call
            // go to the new logger.
            AidedBase.LogProt = logBase;
        }

        /// <summary>
        /// 初始化GA
        /// </summary>
        /// <param name="ga"></param>
        public static void InitGABase(IGABase ga)
        {
            // Stores the analytics port on AidedBase for other code to read; a later call,
            // including one with null, replaces whatever was stored before.
            AidedBase.GABasePort = ga;
        }

        /// <summary>
        /// 设置注册终结点
        /// </summary>
        /// <param name="register"></param>
        public static void InitRegisters(IRegisters register)
        {
            // Same as the other Init methods: the registration port goes into a single static slot
            // on AidedBase, and the last call wins.
            AidedBase.RegistersPort = register;
        }


        /// <summary>
        /// 加载所有弹窗样式
        /// </summary>
        internal static void LoadAllDialogStyle()
        {
            // The whole method is guarded, so an unreadable StyleResource.json or a failing setter
            // is logged instead of thrown; an exception in the general setters below also skips
            // all four sub-loaders.
            try
            {
                AidedBase.LogProt?.Info("开始加载购买弹窗样式");
                // The null-conditional chains below treat a null result, or a missing Common or
                // EmbeddedPurchases section, as absent values rather than as an error.
                var resources = AidedBase.ReadJson<StyleResource>("StyleResource.json");
                // The product name is passed on even when it is null, unlike the style values
                // further down, which skip empty entries.
                TSResourceResetHelper.SetProProductName(resources?.Common?.product_name);
                // These assignments overwrite earlier values in BuyShowCountServer's static
                // members, writing null when the JSON lacks the name or URL.
                BuyShowCountServer.ProducterNmae = resources?.Common?.product_name;
                BuyShowCountServer.BuyCountuRL = resources?.EmbeddedPurchases?.ShowBuyUrl;
                // Keeps a local reference so the section is fetched once and null-tested in one
                // place.
                EmbeddedPurchase em = resources?.EmbeddedPurchases;
                // With no EmbeddedPurchases section, no setter is called and the merged
                // dictionaries are left as loaded. Otherwise the sub-loaders run in the order
                // Combo, Minor, Pay, Activation, each with its own try/catch, so one failing
                // section does not stop the next.
                if (em != null)
                {
                    //加载总体样式
                    if (!string.IsNullOrEmpty(em.IsAcceptTerms))
                    {
                        // Every string setting follows the same rule: null or empty means no
                        // setter call, and any other text is passed on as is, with no format check
                        // in this class.
                        TSResourceResetHelper.SetIsAcceptTerms(em.IsAcceptTerms);
                    }
                    if (!string.IsNullOrEmpty(em.ComboCheckedStye))
                    {
                        TSResourceResetHelper.SetComboCheckedStye(em.ComboCheckedStye);
                    }
                    // Numeric settings use 1 as the threshold, so 0 and negative values are
                    // skipped. For example, WinCornerRadius 8 becomes new CornerRadius(8), the
                    // same radius on all four corners.
                    if (em.WinCornerRadius >= 1)
                    {
                        TSResourceResetHelper.SetWinCornerRadius(new CornerRadius(em.WinCornerRadius));
                    }
                    if (em.TextboBoxCornerRadius >= 1)
                    {
                        TSResourceResetHelper.SetTextboBoxCornerRadius(new CornerRadius(em.TextboBoxCornerRadius));
                    }
                    if (em.ButtonCornerRadius >= 1)
                    {
                        TSResourceResetHelper.SetButtonCornerRadius(new CornerRadius(em.ButtonCornerRadius));
                    }
                    // Title height uses the same at-least-1 rule but is passed as a plain number
                    // rather than wrapped in a CornerRadius.
                    if (em.WinTopHeight >= 1)
                    {
                        TSResourceResetHelper.SetTitleHeight(em.WinTopHeight);
                    }
                    if (!string.IsNullOrEmpty(em.Accentcolor))
                    {
                        TSResourceResetHelper.SetAccentcolor(em.Accentcolor);
                    }
                    if (!string.IsNullOrEmpty(em.AccentBackcolor))
                    {
                        TSResourceResetHelper.SetAccentBackcolor(em.AccentBackcolor);
                    }
                    if (!string.IsNullOrEmpty(em.AccentcolorTwo))
                    {
                        TSResourceResetHelper.SetAccentcolorTwo(em.AccentcolorTwo);
                    }
                    if (!string.IsNullOrEmpty(em.ErrorPrompt))
                    {
                        TSResourceResetHelper.SetErrorPrompt(em.ErrorPrompt);
                    }
                    if (!string.IsNullOrEmpty(em.SuccesPrompt))
                    {
                        TSResourceResetHelper.SetSuccesPrompt(em.SuccesPrompt);
                    }
                    if (!string.IsNullOrEmpty(em.OneLevelText))
                    {
                        TSResourceResetHelper.SetOneLevelText(em.OneLevelText);
                    }
                    if (!string.IsNullOrEmpty(em.TwoLevelText))
                    {
                        TSResourceResetHelper.SetTwoLevelText(em.TwoLevelText);
                    }
                    if (!string.IsNullOrEmpty(em.PromptAndIocn))
                    {
                        TSResourceResetHelper.SetPromptAndIocn(em.PromptAndIocn);
                    }
                    if (!string.IsNullOrEmpty(em.BackgroundGreyVital))
                    {
                        TSResourceResetHelper.SetBackgroundGreyVital(em.BackgroundGreyVital);
                    }
                    if (!string.IsNullOrEmpty(em.BackgroundGrey))
                    {
                        TSResourceResetHelper.SetBackgroundGrey(em.BackgroundGrey);
                    }
                    if (!string.IsNullOrEmpty(em.WinTilteColor))
                    {
                        TSResourceResetHelper.SetWinTilteColor(em.WinTilteColor);
                    }
                    if (!string.IsNullOrEmpty(em.WinBorderBrush))
                    {
                        TSResourceResetHelper.SetWinBorderBrush(em.WinBorderBrush);
                    }
                    if (!string.IsNullOrEmpty(em.WinBackGround))
                    {
                        TSResourceResetHelper.SetWinBackGround(em.WinBackGround);
                    }
                    if (!string.IsNullOrEmpty(em.CloseBtnColor))
                    {
                        // Property and setter names differ here (CloseBtnColor feeds
                        // SetCloseColor); these call pairings are what link each JSON key to the
                        // resource it changes.
                        TSResourceResetHelper.SetCloseColor(em.CloseBtnColor);
                    }
                    if (!string.IsNullOrEmpty(em.CloseBtnFouscColor))
                    {
                        TSResourceResetHelper.SetCloseFouscColor(em.CloseBtnFouscColor);
                    }
                    if (!string.IsNullOrEmpty(em.CloseBtnDisableColor))
                    {
                        TSResourceResetHelper.SetCloseDisableColor(em.CloseBtnDisableColor);
                    }
                    //加载下拉框样式
                    LoadDialogStyleCombo(em);
                    //加载小次要样式
                    LoadDialogStyleMinor(em);
                    //加载支付窗口样式
                    LoadDialogStylePay(em);
                    //加载激活窗口样式
                    LoadDialogStyleActivation(em);
                }
            }
            catch (Exception e)
            {
                // Reached for failures in reading the JSON or in the general setters above; errors
                // inside the four sub-loaders are caught in those methods instead.
                AidedBase.LogProt?.Error("LoadAllDialogStyle:", e);
            }
        }

        /// <summary>
        /// 加载下拉框样式
        /// </summary>
        /// <param name="dialogStyle"></param>
        internal static void LoadDialogStyleCombo(EmbeddedPurchase dialogStyle)
        {
            // Relies on the caller for a non-null argument; LoadAllDialogStyle passes it only
            // after its own null test, and a null from another caller would end in the catch
            // below.
            try
            {
                // A setter that throws ends the method at that point, so properties later in this
                // list stay unapplied while earlier ones remain set.
                if (!string.IsNullOrEmpty(dialogStyle.ComboBorderColor))
                {
                    TSResourceResetHelper.SetOrderBorderColor(dialogStyle.ComboBorderColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboBorderCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderCheckedColor(dialogStyle.ComboBorderCheckedColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackColorStart))
                {
                    TSResourceResetHelper.SetOrderContentBackColorStart(dialogStyle.ComboContentBackColorStart);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackColorEnd))
                {
                    TSResourceResetHelper.SetOrderContentBackColorEnd(dialogStyle.ComboContentBackColorEnd);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackCheckedColorStart))
                {
                    TSResourceResetHelper.SetOrderContentBackCheckedColorStart(dialogStyle.ComboContentBackCheckedColorStart);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackCheckedColorEnd))
                {
                    TSResourceResetHelper.SetOrderContentBackCheckedColorEnd(dialogStyle.ComboContentBackCheckedColorEnd);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelMinRadiuColor))
                {
                    TSResourceResetHelper.SetOrderRecommendLabelMinRadiuColor(dialogStyle.ComboRecommendLabelMinRadiuColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelMinRadiuIsCheckedColor))
                {
                    TSResourceResetHelper.SetOrderRecommendLabelMinRadiuIsCheckedColor(dialogStyle.ComboRecommendLabelMinRadiuIsCheckedColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckBoxBackColor))
                {
                    TSResourceResetHelper.SetOrderCheckBoxBackColor(dialogStyle.ComboCheckBoxBackColor);
                }
                // The MaxRircle start and end colours map to the One and Two setters and the
                // MinRircle colour maps to Three; the Checked variants follow the same numbering.
                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleStartColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackColorOne(dialogStyle.ComboMaxRircleStartColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleEndColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackColorTwo(dialogStyle.ComboMaxRircleEndColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleStartCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackCheckedColorOne(dialogStyle.ComboMaxRircleStartCheckedColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleEndCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackCheckedColorTwo(dialogStyle.ComboMaxRircleEndCheckedColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboMinRircleColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackColorThree(dialogStyle.ComboMinRircleColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboMinRircleCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackCheckedColorThree(dialogStyle.ComboMinRircleCheckedColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboProjectionColor))
                {
                    TSResourceResetHelper.SetOrderProjectionColor(dialogStyle.ComboProjectionColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocColor))
                {
                    TSResourceResetHelper.SetOrderCheckedIocColor(dialogStyle.ComboCheckedIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocColorTwo))
                {
                    TSResourceResetHelper.SetOrderCheckedIocColorTwo(dialogStyle.ComboCheckedIocColorTwo);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocBackColor))
                {
                    TSResourceResetHelper.SetOrderCheckedIocBackColor(dialogStyle.ComboCheckedIocBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocBackColorTwo))
                {
                    TSResourceResetHelper.SetOrderCheckedIocBackColorTwo(dialogStyle.ComboCheckedIocBackColorTwo);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelBackColor))
                {
                    // ComboRecommendLabelBackColor feeds SetOrderRecommendLabelColor, so search by
                    // the property name, not the setter name, when tracing this one from the JSON.
                    TSResourceResetHelper.SetOrderRecommendLabelColor(dialogStyle.ComboRecommendLabelBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelTitleColor))
                {
                    TSResourceResetHelper.SetOrderRecommendLabelTitleColor(dialogStyle.ComboRecommendLabelTitleColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendTextColor))
                {
                    TSResourceResetHelper.SetOrderRecommendTextColor(dialogStyle.ComboRecommendTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendTextCheckedColor))
                {
                    TSResourceResetHelper.SetOrderRecommendTextCheckedColor(dialogStyle.ComboRecommendTextCheckedColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboNewPriceTextColor))
                {
                    TSResourceResetHelper.SetOrderNewPriceTextColor(dialogStyle.ComboNewPriceTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboNewPriceTextCheckedColor))
                {
                    TSResourceResetHelper.SetOrderNewPriceTextCheckedColor(dialogStyle.ComboNewPriceTextCheckedColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboFollowMonthTextColor))
                {
                    TSResourceResetHelper.SetOrderFollowMonthTextColor(dialogStyle.ComboFollowMonthTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboFollowMonthTextCheckedColor))
                {
                    TSResourceResetHelper.SetOrderFollowMonthTextCheckedColor(dialogStyle.ComboFollowMonthTextCheckedColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailBackColor))
                {
                    TSResourceResetHelper.SetOrderDetailBackColor(dialogStyle.ComboDetailBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailBackCheckedColor))
                {
                    TSResourceResetHelper.SetOrderDetailBackCheckedColor(dialogStyle.ComboDetailBackCheckedColor);
                }
                // The LeftRight button and icon colours go to SetOrderDetail setters, while the
                // LeftRight mask colour below goes to a setter with the Combo prefix.
                if (!string.IsNullOrEmpty(dialogStyle.ComboLeftRightBtnBackColor))
                {
                    TSResourceResetHelper.SetOrderDetailLeftRightColor(dialogStyle.ComboLeftRightBtnBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboLeftRightIocColor))
                {
                    TSResourceResetHelper.SetOrderDetailLeftRightIocColor(dialogStyle.ComboLeftRightIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboLeftRightMaskColor))
                {
                    TSResourceResetHelper.SetComboLeftRightMaskColor(dialogStyle.ComboLeftRightMaskColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailPageColor))
                {
                    TSResourceResetHelper.SetOrderDetailPageColor(dialogStyle.ComboDetailPageColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailPageCheckedColor))
                {
                    TSResourceResetHelper.SetOrderDetailPageCheckedColor(dialogStyle.ComboDetailPageCheckedColor);
                }
            }
            catch (Exception e)
            {
                // Logged under this method's tag; LoadAllDialogStyle then continues with
                // LoadDialogStyleMinor.
                AidedBase.LogProt?.Error("LoadDialogStyleCombo:", e);
            }
        }

        /// <summary>
        /// 加载次要样式
        /// </summary>
        /// <param name="dialogStyle"></param>
        internal static void LoadDialogStyleMinor(EmbeddedPurchase dialogStyle)
        {
            // The TextBox properties feed the SetComboTextBoxPhone setters and the SubmitBtn
            // properties feed the SetComboSubmitBtnText setters, so follow the setter names when
            // tracing a resource.
            try
            {
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxBackColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneBackColor(dialogStyle.TextBoxBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxBorderColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneBrushColor(dialogStyle.TextBoxBorderColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxTextColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneTextColor(dialogStyle.TextBoxTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxFouseColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneFouseColor(dialogStyle.TextBoxFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxErrorColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneErrorColor(dialogStyle.TextBoxErrorColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.BtnVerifyCodeColor))
                {
                    TSResourceResetHelper.SetComboVerifyCodeColor(dialogStyle.BtnVerifyCodeColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnTextColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextColor(dialogStyle.SubmitBtnTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnBackStartColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextBackColorStart(dialogStyle.SubmitBtnBackStartColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnBackEndColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextBackColorEnd(dialogStyle.SubmitBtnBackEndColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnFouseColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextFouseColor(dialogStyle.SubmitBtnFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnIocColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextIocColor(dialogStyle.SubmitBtnIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.WinLinkColor))
                {
                    TSResourceResetHelper.SetComboHyperlinkColor(dialogStyle.WinLinkColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.WinbottomAidedTextColor))
                {
                    TSResourceResetHelper.SetWinButtomAidedTextColor(dialogStyle.WinbottomAidedTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ToastErrorIocBackColor))
                {
                    TSResourceResetHelper.SetWinToastErrorIocBackColor(dialogStyle.ToastErrorIocBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnTextColor))
                {
                    TSResourceResetHelper.SetMassageTextLeftBtnColor(dialogStyle.MassageTextLeftBtnTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnTextColor))
                {
                    TSResourceResetHelper.SetMassageTextRightBtnColor(dialogStyle.MassageTextRightBtnTextColor);
                }
                // The left and right message buttons each take a start colour and an end colour,
                // passed through separately; how the two combine is decided inside
                // TSResourceResetHelper.
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnColorStart))
                {
                    TSResourceResetHelper.SetMassageBackLeftBtnColorStart(dialogStyle.MassageTextLeftBtnColorStart);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnColorEnd))
                {
                    TSResourceResetHelper.SetMassageBackLeftBtnColorEnd(dialogStyle.MassageTextLeftBtnColorEnd);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnColorStart))
                {
                    TSResourceResetHelper.SetMassageBackRightBtnColorStart(dialogStyle.MassageTextRightBtnColorStart);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnColorEnd))
                {
                    TSResourceResetHelper.SetMassageBackRightBtnColorEnd(dialogStyle.MassageTextRightBtnColorEnd);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnFouseColor))
                {
                    TSResourceResetHelper.SetMassageTextFouseLeftBtnColor(dialogStyle.MassageTextLeftBtnFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnFouseColor))
                {
                    TSResourceResetHelper.SetMassageBackFouseRightBtnColor(dialogStyle.MassageTextRightBtnFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageBackIsOutBuyIocnColor))
                {
                    TSResourceResetHelper.SetMassageBackIsOutBuyIocnColor(dialogStyle.MassageBackIsOutBuyIocnColor);
                }
            }
            catch (Exception e)
            {
                // After this is logged, LoadAllDialogStyle still goes on to LoadDialogStylePay.
                AidedBase.LogProt?.Error("LoadDialogStyleMinor:", e);
            }
        }

        /// <summary>
        /// 加载支付界面样式
        /// </summary>
        /// <param name="dialogStyle"></param>
        internal static void LoadDialogStylePay(EmbeddedPurchase dialogStyle)
        {
            // Eight pay-window values, each applied only when non-empty; the QR-code mask icon
            // back colour feeds SetPayComboQRcodeMaskBackIocColor, whose word order differs from
            // the property name.
            try
            {
                if (!string.IsNullOrEmpty(dialogStyle.PayComboDataBackColor))
                {
                    TSResourceResetHelper.SetPayComboDataBackColor(dialogStyle.PayComboDataBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboReturnIocColor))
                {
                    TSResourceResetHelper.SetPayComboReturnIocColor(dialogStyle.PayComboReturnIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboReturnIocFouseColor))
                {
                    TSResourceResetHelper.SetPayComboReturnIocFouseColor(dialogStyle.PayComboReturnIocFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboWinMaskColor))
                {
                    TSResourceResetHelper.SetPayComboWinMaskColor(dialogStyle.PayComboWinMaskColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeIocColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeIocColor(dialogStyle.PayComboQRcodeIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeMaskColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeMaskColor(dialogStyle.PayComboQRcodeMaskColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeMaskIocBackColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeMaskBackIocColor(dialogStyle.PayComboQRcodeMaskIocBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeMaskIocColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeMaskIocColor(dialogStyle.PayComboQRcodeMaskIocColor);
                }
            }
            catch (Exception e)
            {
                // A failure here does not prevent LoadDialogStyleActivation from running next.
                AidedBase.LogProt?.Error("LoadDialogStylePay:", e);
            }
        }

        /// <summary>
        /// 加载激活界面样式
        /// </summary>
        /// <param name="dialogStyle"></param>
        internal static void LoadDialogStyleActivation(EmbeddedPurchase dialogStyle)
        {
            // The last stage of LoadAllDialogStyle. The ActivationCopy properties map onto the
            // SetCopySucces setters, and the Order and Register properties map onto the
            // SetActivationPage setters.
            try
            {
                if (!string.IsNullOrEmpty(dialogStyle.ActivationLoadingIocColor))
                {
                    TSResourceResetHelper.SetActivationLoadingIocColor(dialogStyle.ActivationLoadingIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationLoadingTextColor))
                {
                    TSResourceResetHelper.SetActivationLoadingTextColor(dialogStyle.ActivationLoadingTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationSuccesIocColor))
                {
                    TSResourceResetHelper.SetActivationSuccesIocColor(dialogStyle.ActivationSuccesIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationSuccesTextColor))
                {
                    TSResourceResetHelper.SetActivationSuccesTextColor(dialogStyle.ActivationSuccesTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationFailedIocColor))
                {
                    TSResourceResetHelper.SetActivationFailedIocColor(dialogStyle.ActivationFailedIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationFailedTextColor))
                {
                    TSResourceResetHelper.SetActivationFailedTextColor(dialogStyle.ActivationFailedTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopySuccesIocColor))
                {
                    TSResourceResetHelper.SetCopySuccesIocColor(dialogStyle.ActivationCopySuccesIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopySucMesBackColor))
                {
                    TSResourceResetHelper.SetCopySuccesBackGroundColor(dialogStyle.ActivationCopySucMesBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopySucMessBorderInnyColor))
                {
                    TSResourceResetHelper.SetCopySuccesBorderInnyColor(dialogStyle.ActivationCopySucMessBorderInnyColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopyTextColor))
                {
                    TSResourceResetHelper.SetCopySuccesTextColor(dialogStyle.ActivationCopyTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationOrderBorderColor))
                {
                    TSResourceResetHelper.SetActivationPageOrderBorderColor(dialogStyle.ActivationOrderBorderColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationOrderBackColor))
                {
                    TSResourceResetHelper.SetActivationPageOrderBackColor(dialogStyle.ActivationOrderBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationRegisterEmailTextColor))
                {
                    TSResourceResetHelper.SetActivationPageRegisterEmailTextColor(dialogStyle.ActivationRegisterEmailTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationRegisterCodeTextColor))
                {
                    TSResourceResetHelper.SetActivationPageRegisterCodeTexColor(dialogStyle.ActivationRegisterCodeTextColor);
                }
            }
            catch (Exception e)
            {
                // Logged only; as this is the final stage, control returns to LoadAllDialogStyle,
                // whose try block then ends normally.
                AidedBase.LogProt?.Error("LoadDialogStyleActivation:", e);
            }
        }
    }
}
