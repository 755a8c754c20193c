/*
 * Runs the purchase window: a background task loads the product combos, the view shows them in
 * pages of three, and the strip slides between pages by changing its left margin. The user types a
 * phone number, a verification code and an optional discount code, which are checked against
 * regular expressions. The verification code request starts a 60-second countdown, and a submit
 * sends the first checked combo to BuyProductcComboServer; each server status code picks which
 * error text and flag to show. The paging methods share _currentPage, _maxPage, _productListLength
 * and _marginNumber, and InitProduct's task fills the last three of these. DestroyResource stops
 * the countdown when the window closes, when an order succeeds, or when a code request fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using IxdeNia.Services;

namespace IxdeNia.ViewModels
{
    public class PriceAndOrderCreationViewModel : ContextBase
    {
        #region 字段
        /// <summary>
        /// Countdown timer for the verification code button. Each FetchPhoneVerifyCode call that
        /// passes the phone check creates a new one that ticks every second, and DestroyResource
        /// stops it.
        /// </summary>
        private System.Timers.Timer _timer;

        /// <summary>
        /// Replaced by each InitProduct call. The same source is passed to the loading task twice:
        /// as its state object, which the task checks, and through its token. WinClose and a
        /// successful submit cancel it.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Set to true by InitProduct so that the first OrderPageChoose call after loading sends no
        /// dots-click GA event. OrderPageChoose clears it after that first call.
        /// </summary>
        private bool _isFirstPage;

        /// <summary>
        /// Gate for OrderPageChoose. It is true after loading, and the arrow commands set it to
        /// false only while they start a slide.
        /// </summary>
        private bool _isSelectedPage;

        /// <summary>
        /// Pixel shift for one product slot. LeftPageChoose and RightPageChoose multiply it by a
        /// count of products to get the total slide distance.
        /// </summary>
        private readonly int _marginNumber;

        /// <summary>
        /// Number of loaded products, set at the end of the loading task. It sizes the slide into
        /// or out of a last page that holds fewer than three products.
        /// </summary>
        private int _productListLength;

        /// <summary>
        /// Page count of three products each, rounded up by InitProduct. For example, 7 products
        /// give 3 pages and 6 give 2.
        /// </summary>
        private int _maxPage;

        /// <summary>
        /// Current page, counted from 1. The slide tasks update it only after the animation ends,
        /// so during a slide it still names the page being left.
        /// </summary>
        private int _currentPage;

        private bool _isAcceptTerms;

        private bool _isComboCheckedType;

        /// <summary>
        /// Which overlay the view shows: Loading while the products load, Refresh when the service
        /// returns no products, Networkerror after a network failure, and None otherwise.
        /// </summary>
        private ToastType _currentModeType;

        private string _phoneErrorMes;

        private bool _isPhoneTrue;

        private bool _isVerifyCodeSuccess;

        private bool _isVerifyCodeBtn;

        /// <summary>
        /// Seconds left in the verification code countdown. The timer starts it at 60 and lowers it
        /// by one each tick, down to 0.
        /// </summary>
        private int _isVerifyCodeTime;

        private string _verifyCodeErrorMes;

        private bool _isRebateCode;

        private string _submitErrorMes;

        private bool _isSubmitError;

        private bool _isDiscountCodeError;

        private bool _isSubmitIoc;

        private bool _isWinMaskShow;

        /// <summary>
        /// Left margin of the product strip. A slide right lowers Left, making it more negative,
        /// and a slide left raises it back toward 0.
        /// </summary>
        private Thickness _currentMargin;

        /// <summary>
        /// Page index counted from 0, always set to _currentPage - 1 by the slide tasks.
        /// </summary>
        private int _currentListPage;

        private bool _listPageBtnIsEnabled;

        private bool _isLeftSwitch;

        private bool _isRightSwitch;
        #region 重构

        private bool _isEnabledVerifyCode;

        private bool _isEnabledSubmitBtn;
        #endregion
        /// <summary>销售按钮是否可用 </summary>
        private bool _isSubmitBtnIsEnabled;

        /// <summary>
        /// One entry per page number, from 1 to _maxPage, appended by the loading task.
        /// </summary>
        private ThreadSafeCollection<int> _productPageNum = new ThreadSafeCollection<int>();

        /// <summary>
        /// Products in the order the service returned them. ProdouctComboHttpData reports a
        /// product's position in this list, counted from 1.
        /// </summary>
        private ThreadSafeCollection<Combo> _getProductCombos = new ThreadSafeCollection<Combo>();

        private bool _isProductCombosDefault;

        private string _userPhoneStr;

        private string _phoneVerifyCode;

        private string _discountCode;
        #region 顶格重构
        /// <summary>
        /// 用于修改MessageWinView标题头高度
        /// </summary>
        public double _titleHeight { get { return TSResourceResetHelper.TitleHeight; } }

        /// <summary>
        /// 用于修改小程序购物窗口订单选中项的形状
        /// </summary>
        public int OrderCornerRadius { get { return 5; } }

        /// <summary>
        /// 用于修改图片的形状
        /// </summary>
        public CornerRadius ImageCornerRadius { get { return new CornerRadius(TSResourceResetHelper.WinCornerRadius.TopLeft, 0, 0, TSResourceResetHelper.WinCornerRadius.BottomRight); } }

        /// <summary>
        /// 用于修改弹出框的圆角
        /// </summary>
        public CornerRadius MaskCornerRadius { get { return TSResourceResetHelper.WinCornerRadius; } }

        /// <summary>
        /// 用于显示测试文本
        /// </summary>
        public bool IsTestShowText { get { return AidedBase.ApiIsTest; } }

        /// <summary>
        /// 用于设置是否显示底部标题到产品之间的空白部分
        /// </summary>
        public bool ImageControl { get { return TSResourceResetHelper.OrderPriceWinBanner != null; }}
        #endregion
        #endregion

        #region 构造
        /// <summary>
        /// 打开价格窗口：第一页、按钮可用、条款和选中样式取 AidedBase 保存的默认值，填回上次的手机号和优惠码，开始加载产品
        /// </summary>
        public PriceAndOrderCreationViewModel()
        {
            // One product slot of the view: the item width 180 plus its right margin 10.
            _marginNumber = 190;
            // Pages are counted from 1, matching the numbers that InitProduct puts into
            // ProductPageNum.
            _currentPage = 1;
            // The field, not the property, so opening the window sends no terms event to GA.
            _isAcceptTerms = AidedBase.AcceptTerms;
            IsComboCheckedType = AidedBase.ComboIsCheckedType;
            // The buttons start enabled. InitProduct's task also sets IsEnabledSubmitBtn once the
            // products have loaded.
            IsSubmitBtnIsEnabled = true;
            ListPageBtnIsEnabled = true;
            IsEnabledVerifyCode = true;
            // The placeholder image shows until the loading task adds products and sets this to
            // false.
            IsProductCombosDefault = true;
            // The phone number and discount code saved by the last submit are written straight to
            // the fields. This skips the setters' Trim and their change notification.
            _userPhoneStr = AidedBase.OldPhone;
            _discountCode = AidedBase.OldDiscount;
            // A carried-over discount code opens its box at once. Otherwise the box stays hidden
            // until ShowRebateCode runs.
            IsRebateCode = !string.IsNullOrEmpty(_discountCode);
            // Loading runs on a background task, so the constructor returns while CurrentModeType
            // is Loading.
            InitProduct();
        }
        #endregion

        #region 属性
        /// <summary> 是否同意条款 </summary>
        public bool IsAcceptTerms
        {
            get { return _isAcceptTerms; }
            set
            {
                // Every assignment sends a GA select or deselect event. This includes the
                // assignment SubmitBuyInformation makes after the user confirms the terms dialog.
                if (value ) { GAHelpers.GASelectPrivacy(); this._isAcceptTerms = value; } else { GAHelpers.GADeselectPrivacy(); this._isAcceptTerms = value; }

                OnPropertyChanged("IsAcceptTerms");
            }
        }

        /// <summary> 判断选中的未订阅还是保留套餐 </summary>
        public bool IsComboCheckedType
        {
            get { return _isComboCheckedType; }
            set
            {
                _isComboCheckedType = value;
                OnPropertyChanged("IsComboCheckedType");
            }
        }

        /// <summary> 当前为显示加载动画还是显示网络错误 </summary>
        public ToastType CurrentModeType
        {
            get { return _currentModeType; }
            set
            {
                _currentModeType = value;
                OnPropertyChanged("CurrentModeType");
            }
        }

        /// <summary> 当前电话号码错误原因 </summary>
        public string PhoneErrorMes
        {
            get { return _phoneErrorMes; }
            set
            {
                _phoneErrorMes = value;
                OnPropertyChanged("PhoneErrorMes");
            }
        }

        /// <summary> 当前电话号码是否正确 </summary>
        public bool IsPhoneTrue
        {
            get { return _isPhoneTrue; }
            set
            {
                _isPhoneTrue = value;
                OnPropertyChanged("IsPhoneTrue");
            }
        }

        /// <summary> 验证码是否  </summary>
        public bool IsVerifyCodeSuccess
        {
            get { return _isVerifyCodeSuccess; }
            set
            {
                _isVerifyCodeSuccess = value;
                OnPropertyChanged("IsVerifyCodeSuccess");
            }
        }

        /// <summary> 验证码按钮是否可用 </summary>
        public bool IsVerifyCodeBtn
        {
            get { return _isVerifyCodeBtn; }
            set
            {
                _isVerifyCodeBtn = value;
                OnPropertyChanged("IsVerifyCodeBtn");
            }
        }

        /// <summary> 获取验证码的时间 </summary>
        public int IsVerifyCodeTime
        {
            get { return _isVerifyCodeTime; }
            set
            {
                _isVerifyCodeTime = value;
                OnPropertyChanged("IsVerifyCodeTime");
            }
        }

        /// <summary> 验证码错误原因 </summary>
        public string VerifyCodeErrorMes
        {
            get { return _verifyCodeErrorMes; }
            set
            {
                _verifyCodeErrorMes = value;
                OnPropertyChanged("VerifyCodeErrorMes");
            }
        }

        /// <summary> 是否显示返利码 </summary>
        public bool IsRebateCode
        {
            get { return _isRebateCode; }
            set
            {
                _isRebateCode = value;
                OnPropertyChanged("IsRebateCode");
            }
        }

        /// <summary> 错误原因 </summary>
        public string SubmitErrorMes
        {
            get { return _submitErrorMes; }
            set
            {
                _submitErrorMes = value;
                OnPropertyChanged("SubmitErrorMes");
            }
        }

        /// <summary> 是否显示销售失败弹窗 </summary>
        public bool IsSubmitError
        {
            get { return _isSubmitError; }
            set
            {
                _isSubmitError = value;
                OnPropertyChanged("IsSubmitError");
            }
        }

        /// <summary>折扣码规则是否报错 </summary>
        public bool IsDiscountCodeError
        {
            get { return _isDiscountCodeError; }
            set
            {
                _isDiscountCodeError = value;
                OnPropertyChanged("IsDiscountCodeError");
            }
        }

        /// <summary>获取到销售信息后，等待getioc的时候锁定支付按钮和返回按钮 </summary>
        public bool IsSubmitIoc
        {
            get { return _isSubmitIoc; }
            set { _isSubmitIoc = value; OnPropertyChanged("IsSubmitIoc"); }
        }

        /// <summary> 显示弹窗遮罩 </summary>
        public bool IsWinMaskShow
        {
            get { return _isWinMaskShow; }
            set { _isWinMaskShow = value; OnPropertyChanged("IsWinMaskShow"); }
        }

        /// <summary> 移动产品商品栏的边距 </summary>
        public Thickness CurrentMargin
        {
            get { return _currentMargin; }
            set
            {
                _currentMargin = value;
                OnPropertyChanged("CurrentMargin");
            }
        }

        /// <summary> 当前所在的产品列表页 </summary>
        public int CurrentListPage
        {
            get { return _currentListPage; }
            set
            {
                _currentListPage = value;
                OnPropertyChanged("CurrentListPage");
            }
        }

        /// <summary> 底部按钮是否禁用</summary>
        public bool ListPageBtnIsEnabled
        {
            get { return _listPageBtnIsEnabled; }
            set
            {
                _listPageBtnIsEnabled = value;
                OnPropertyChanged("ListPageBtnIsEnabled");
            }
        }

        /// <summary> 是否显示左按钮</summary>
        public bool IsLeftSwitch
        {
            get { return _isLeftSwitch; }
            set
            {
                _isLeftSwitch = value;
                OnPropertyChanged("IsLeftSwitch");
            }
        }

        /// <summary> 是否显示右按钮</summary>
        public bool IsRightSwitch
        {
            get { return _isRightSwitch; }
            set
            {
                _isRightSwitch = value;
                OnPropertyChanged("IsRightSwitch");
            }
        }

        #region 重构

        /// <summary> 是否点击获取验证码  </summary>
        public bool IsEnabledVerifyCode
        {
            get { return _isEnabledVerifyCode; }
            set
            {
                _isEnabledVerifyCode = value;
                OnPropertyChanged("IsEnabledVerifyCode");
            }
        }

        /// <summary> 是否点击销售  </summary>
        public bool IsEnabledSubmitBtn
        {
            get { return _isEnabledSubmitBtn; }
            set
            {
                _isEnabledSubmitBtn = value;
                OnPropertyChanged("IsEnabledSubmitBtn");
            }
        }

        #endregion
        /// <summary> 销售按钮是否可用 </summary>
        public bool IsSubmitBtnIsEnabled
        {
            get { return _isSubmitBtnIsEnabled; }
            set { _isSubmitBtnIsEnabled = value; OnPropertyChanged("IsSubmitBtnIsEnabled"); }
        }

        /// <summary> 产品列表的每一页 </summary>
        public ThreadSafeCollection<int> ProductPageNum
        {
            get { return _productPageNum; }
            set
            {
                _productPageNum = value;
                OnPropertyChanged("ProductPageNum");
            }
        }

        /// <summary>  产品列表 </summary>
        public ThreadSafeCollection<Combo> GetProductCombos
        {
            get { return _getProductCombos; }
            set
            {
                _getProductCombos = value;
                OnPropertyChanged("GetProductCombos");
            }
        }

        /// <summary> 商品列表是否为空-为空时显示一张占位图  </summary>
        public bool IsProductCombosDefault
        {
            get { return _isProductCombosDefault; }
            set
            {
                _isProductCombosDefault = value;
                OnPropertyChanged("IsProductCombosDefault");
            }
        }

        /// <summary> 用户输入的手机号  </summary>
        public string UserPhoneStr
        {
            get { return _userPhoneStr; }
            set
            {
                // The setter trims the value. A null assignment therefore throws a
                // NullReferenceException before the field changes.
                _userPhoneStr = value.Trim();
                OnPropertyChanged("UserPhoneStr");
            }
        }

        /// <summary> 用户输入的验证码  </summary>
        public string PhoneVerifyCode
        {
            get { return _phoneVerifyCode; }
            set
            {
                // Same trimming as UserPhoneStr, so IsVerifyCodeRules sees the code without
                // surrounding spaces.
                _phoneVerifyCode = value.Trim();
                OnPropertyChanged("PhoneVerifyCode");
            }
        }

        /// <summary> 用户输入的优惠码  </summary>
        public string DiscountCode
        {
            get { return _discountCode; }
            set
            {
                // Same trimming, so a discount code of spaces alone becomes empty, and
                // IsDiscountCodeRules accepts an empty code.
                _discountCode = value.Trim();
                OnPropertyChanged("DiscountCode");
            }
        }
        #endregion

        #region 命令

        /// <summary>  关闭购物窗口 </summary>
        public RelayCommand<Window> WinClose
        {
            get
            {
                return new RelayCommand<Window>(p =>
                {
                    AidedBase.LogProt?.Info("开始执行小程序购物界面右上角返回按钮事件");
                    // Cancelling here means a load that has not reached its cancellation check
                    // returns without filling the list. The window is closed last, after the timer
                    // has stopped.
                    _cancellationTokenSource?.Cancel();
                    DestroyResource();
                    GAHelpers.GACloseBuyDialog(IxdeNia.Resources.Language.Resource.PING_GA_VIEW_WHERE_PURCHASE_WIN);
                    p.Close();
                });
            }
        }

        /// <summary>  显示返利码 </summary>
        public RelayCommand ShowRebateCode
        {
            get
            {
                return new RelayCommand(() =>
                {
                    AidedBase.LogProt?.Info("开始执行小程序购物界面显示返利码事件");
                    GAHelpers.GADiscountCodeClicks();
                    // This command only ever reveals the discount box; nothing here hides it
                    // again.
                    IsRebateCode = true;
                });
            }
        }

        /// <summary>  更改当前所在的产品列表页,商品列表自动滚动 </summary>
        public RelayCommand OrderPageChooseLeft
        {
            get
            {
                return new RelayCommand(() =>
                {
                    int targetPage;
                    AidedBase.LogProt?.Info("开始执行小程序购物界面更改当前所在的产品列表页,商品列表自动滚动事件");
                    GAHelpers.GAScrollLeftClicks();
                    // Already on page 1: nothing slides, and the arrows are set to left hidden and
                    // right shown.
                    if (_currentPage == 1)
                    {
                        IsLeftSwitch = false;
                        IsRightSwitch = true;
                        return;
                    }
                    else
                    {
                        // Moves exactly one page. A jump of several pages comes only through
                        // OrderPageChoose.
                        targetPage = _currentPage - 1;
                    }

                    // _isSelectedPage is cleared around the call; the slide's task sets _currentPage
                    // before CurrentListPage, so the dot change it raises later finds the page
                    // already current and starts no second slide.
                    _isSelectedPage = false;
                    LeftPageChoose(targetPage);
                    _isSelectedPage = true;
                });
            }
        }

        /// <summary>  更改当前所在的产品列表页,商品列表自动滚动 </summary>
        public RelayCommand OrderPageChooseRight
        {
            get
            {
                return new RelayCommand(() =>
                {
                    int targetPage;
                    AidedBase.LogProt?.Info("开始执行小程序购物界面更改当前所在的产品列表页,商品列表自动滚动事件");
                    GAHelpers.GAScrollRightClicks();
                    // Already on the last page: no slide, and the arrows are set to left shown and
                    // right hidden.
                    if (_currentPage == _maxPage) { IsLeftSwitch = true; IsRightSwitch = false; return; }
                    else
                    {
                        targetPage = _currentPage + 1;
                    }

                    _isSelectedPage = false;
                    // RightPageChoose only starts its task and returns, so _isSelectedPage is true
                    // again before the slide ends.
                    RightPageChoose(targetPage);
                    _isSelectedPage = true;
                });
            }
        }

        /// <summary>  更改当前所在的产品列表页,商品列表自动滚动 </summary>
        public RelayCommand<int> OrderPageChoose
        {
            get
            {
                return new RelayCommand<int>((page) =>
                {
                    AidedBase.LogProt?.Info("开始执行小程序更改当前所在的产品列表页事件");
                    // page <= 0 is ignored, and so is any change raised while the left or right
                    // buttons move the page, because _isSelectedPage is false then; that stops the
                    // dot binding from starting a second slide.
                    if (page <= 0 || _isSelectedPage == false) { return; }
                    // Only the first call after each load is skipped for the GA dots event.
                    if (_isFirstPage == false) { GAHelpers.GAScrollDotsClicks(); }
                    _isFirstPage = false;
                    // A page beyond _maxPage is ignored. A page equal to the current one falls
                    // through both branches, so nothing happens.
                    if (page > _currentPage)
                    {
                        if (page <= _maxPage) { RightPageChoose(page); }
                        return;
                    }
                    if (page < _currentPage)
                    {
                        LeftPageChoose(page);
                    }
                });
            }
        }

        /// <summary> 刷新产品列表 </summary>
        public RelayCommand RefreshProductMes
        {
            get
            {
                return new RelayCommand(() =>
                {
                    AidedBase.LogProt?.Info("开始执行小程序购物界面刷新产品列表事件");
                    #region 重构
                    // Runs the same load as the constructor, with a new cancellation source and
                    // reset paging flags.
                    InitProduct();
                    #endregion
                });
            }
        }
        #region 重构
        /// <summary>  跳转网页购买 </summary>
        public RelayCommand NetworkerrorProductGoToBug
        {
            get
            {
                return new RelayCommand(() =>
                {
                    GAHelpers.GAWebSiteUrlClicksFromToast();
                    AidedBase.LogProt?.Info("开始执行小程序购物界面跳转网页购买事件");
                    // Sends the user to web purchase from the error toast; this window stays open.
                    TSChinesePurchaseInitHelper.JumpWebBuy();
                });
            }
        }
        #endregion
        /// <summary> 文本框鼠标点击时获取焦点的绑定事件 </summary>
        public RelayCommand<TextBox> MouseLeftBut
        {
            get
            {
                return new RelayCommand<TextBox>(p =>
                {
                    // Keyboard focus is cleared before the clicked box takes it. The passed
                    // TextBox must not be null.
                    Keyboard.ClearFocus();
                    p.Focus();
                });
            }
        }

        /// <summary> 手机号文本框失去焦点的绑定事件 </summary>
        public RelayCommand PhoneBoxLostFocus
        {
            get
            {
                // The blur check keeps the empty-value rule, so leaving the box empty shows the
                // empty-phone message rather than the format one.
                return new RelayCommand(() => ISPhoneVerifyRules(UserPhoneStr));
            }
        }

        /// <summary> 验证码文本框失去焦点的绑定事件 </summary>
        public RelayCommand VerifyCodeBoxLostFocus
        {
            get
            {
                return new RelayCommand(() => IsVerifyCodeRules(PhoneVerifyCode));
            }
        }

        /// <summary> 优惠码文本框获得焦点的绑定事件 </summary>
        public RelayCommand DiscountCodeBoxGotFocus
        {
            get
            {
                // Hides the shared submit error banner, which IsDiscountCodeRules uses for its own
                // message, while the user edits the discount code.
                return new RelayCommand(() => IsSubmitError = false);
            }
        }

        /// <summary> 优惠码文本框失去焦点的绑定事件 </summary>
        public RelayCommand DiscountCodeBoxLostFocus
        {
            get
            {
                return new RelayCommand(() => IsDiscountCodeRules(DiscountCode));
            }
        }

        /// <summary> 获取验证码</summary>
        public RelayCommand FetchVerifyCode
        {
            get
            {
                return new RelayCommand(() =>
                {
                    AidedBase.LogProt?.Info("开始执行小程序购物界面获取验证码事件");
                    // The flag is set before the request runs. SubmitVerifyCodeRules later needs
                    // only the click, not a successful request. It lives on AidedBase, so it is
                    // not tied to this view model instance.
                    AidedBase.IsClickVerifyCode = true;
                    FetchPhoneVerifyCode();
                });
            }
        }

        /// <summary> 销售 </summary>
        public RelayCommand<Window> SubmitBuy
        {
            get
            {
                return new RelayCommand<Window>(p =>
                {
                    AidedBase.LogProt?.Info("开始执行小程序购物界面订阅套餐事件");
                    SubmitBuyInformation(p);
                });
            }
        }
        #endregion

        #region 方法
        /// <summary>  初始化产品列表 </summary>
        public void InitProduct()
        {
            try
            {
                DateTime time;
                // Reset for the new load, so that the first dots change after loading counts as a
                // page choice.
                _isFirstPage = true;
                _isSelectedPage = true;
                // Start time for the GA load-time event, which is sent once the products have
                // arrived.
                time = DateTime.Now;
                CurrentModeType = ToastType.Loading;
                _cancellationTokenSource = new CancellationTokenSource();
                // StartNew receives the source as its state argument and its token. A token
                // cancelled before the task starts keeps the task from running.
                Task.Factory.StartNew((cancelTokenSource) =>
                {
                    // The combos are read from the service singleton inside the task, off the UI
                    // thread.
                    var combos = IxdeNia.Services.ProductComboServer.GetInstance()._getCombos;
                    // No products: the Refresh overlay is shown and the method returns before the
                    // cancellation check. The placeholder stays, and IsEnabledSubmitBtn is not
                    // set.
                    if (combos.Count <= 0)
                    {
                        CurrentModeType = ToastType.Refresh;
                        return;
                    }
                    // Cancellation is checked only here, once the combos are in hand. A cancel
                    // after this point does not stop the task from filling the list.
                    if (cancelTokenSource != null && ((CancellationTokenSource)cancelTokenSource).IsCancellationRequested) { return; }
                    GAHelpers.GAGoodsDataLoadTime(time);
                    try
                    {
                        foreach (Combo p in combos)
                        {
                            // Only products flagged Recommend == 1 start checked; the submit later
                            // takes the first checked product, and refuses if none is flagged or
                            // picked.
                            if (p.Recommend != 1) { continue; }
                            p.IsChecked = true;
                        }

                        // Rounds up to whole pages of three. For example, 8 products: 8 % 3 = 2 >
                        // 0, so 8 / 3 + 1 = 3 pages; 9 products give exactly 3.
                        _maxPage = combos.Count % 3 > 0 ? combos.Count / 3 + 1 : combos.Count / 3;
                        // With a single page both arrows stay hidden, because IsLeftSwitch starts
                        // false.
                        IsRightSwitch = _maxPage > 1 ? true : false;
                        for (int i = 1; i <= _maxPage; i++)
                        {
                            ProductPageNum.Add(i);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error in the marking or paging step is logged, and the products are
                        // still added and shown below.
                        AidedBase.LogProt?.Error(IxdeNia.Resources.Language.Resource.EXCEPTION_SWATCH_ORDER_LOCATION_UNDERLINE, ex);
                    }
                    IsProductCombosDefault = false;
                    // Products are added after their IsChecked flags are set, so the view receives
                    // them with the recommended ones already selected.
                    GetProductCombos.AddRange(combos);
                    // Read from the collection after the add, so it counts every product now in
                    // GetProductCombos.
                    _productListLength = GetProductCombos.Count;
                    CurrentModeType = ToastType.None;
                    IsEnabledSubmitBtn = true;
                }, _cancellationTokenSource, _cancellationTokenSource.Token);
            }
            catch (Exception ex) { AidedBase.LogProt?.Error("应用程序发生未知错误！", ex); }
        }

        /// <summary> 更改当前所在的产品列表页,商品列表自动滚动 </summary>
        /// <param name="p"> 当前页</param>
        public void LeftPageChoose(int p)
        {
            try
            {
                ListPageBtnIsEnabled = false;
                // Slide distance in pixels. From the last page, it covers the products on that
                // page plus three for each further page. For example, with 7 products and 3 pages:
                // 3→2 is |7-6| + 0 = 1 slot (190), and 3→1 is 1 + |(-1)·3| = 4 slots (760). From a
                // full page, 2→1 is |(-1)·3| = 3 slots (570).
                var margin = Math.Abs(((_maxPage == _currentPage ? Math.Abs(_productListLength - ((_maxPage - 1) * 3)) + Math.Abs((p - _currentPage + 1) * 3) : (p - _currentPage) * 3) * _marginNumber));
                // Eight steps 30 ms apart give a slide of about a quarter second. Each step runs
                // on the dispatcher, because CurrentMargin drives the view.
                Task.Factory.StartNew(() =>
                {
                    for (int i = 0; i < 8; i++)
                    {
                        Thread.Sleep(30);
                        Application.Current.Dispatcher.Invoke(() =>
                       {
                           // Dividing by 8d keeps fractions, so 190 / 8 = 23.75 per step, and the
                           // eight steps add up to the full distance.
                           CurrentMargin = new Thickness(CurrentMargin.Left + margin / 8d, 0, 0, 0);
                       });
                    }
                    // The page state updates only after the last step, from the background thread.
                    _currentPage = p;
                    CurrentListPage = p - 1;
                    // A page to the right always exists after a move left.
                    IsRightSwitch = true;
                    if (p == 1)
                    {
                        // IsLeftSwitch changes only on reaching page 1; other targets leave it as
                        // it was.
                        IsLeftSwitch = false;
                    }
                    // Paging buttons are enabled again only once the slide has finished.
                    ListPageBtnIsEnabled = true;
                });

            }
            catch (Exception ex) { AidedBase.LogProt?.Error("应用程序发生未知错误！", ex); }
        }

        /// <summary> 更改当前所在的产品列表页,商品列表自动滚动 </summary>
        /// <param name="p"> 当前页 </param>
        public void RightPageChoose(int p)
        {
            try
            {
                ListPageBtnIsEnabled = false;
                // Slide distance when the target page is not full (p·3 > count): the products on
                // that page plus three per page skipped. For example, with 7 products, 1→3 is 7-6
                // + (3-1-1)·3 = 4 slots (760), and 2→3 is 1 slot (190). A full target page uses (p
                // - current)·3, so with 6 products 1→2 is 3 slots.
                var margin = (p * 3 - _productListLength > 0 ? _productListLength - ((p - 1) * 3) + (p - _currentPage - 1) * 3 : (p - _currentPage) * 3) * _marginNumber;
                Task.Factory.StartNew(() =>
                {
                    for (int i = 0; i < 8; i++)
                    {
                        Thread.Sleep(30);
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // Subtracting moves the strip left, the mirror image of
                            // LeftPageChoose.
                            CurrentMargin = new Thickness(CurrentMargin.Left - margin / 8d, 0, 0, 0);
                        });
                    }
                    // A page to the left always exists after a move right.
                    IsLeftSwitch = true;
                    _currentPage = p;
                    CurrentListPage = p - 1;
                    // IsRightSwitch changes only on reaching the last page.
                    if (p == _maxPage) { IsRightSwitch = false; }
                    ListPageBtnIsEnabled = true;
                });
            }
            catch (Exception ex) { AidedBase.LogProt?.Error("应用程序发生未知错误！", ex); }
        }

        /// <summary>验证手机号的规则 </summary>
        /// <param name="phone">手机号</param>
        /// <param name="isnull"> 是否判断为空 </param>
        /// <returns></returns>
        public bool ISPhoneVerifyRules(string phone, bool isnull = true)
        {
            // Accepts 11 digits starting with 1, after RemovePhone86 has removed a leading 86 or
            // any +86.
            var regex = new Regex(@"^(1)\d{10}$");
            // With isnull false, an empty phone skips this branch. RemovePhone86 then returns it
            // unchanged, the regex fails, and the format message is shown instead of the empty
            // one.
            if (isnull && string.IsNullOrEmpty(phone))
            {
                PhoneErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERROR_MES).ToString();
                IsPhoneTrue = false;
                return false;
            }
            // Only a match sets IsPhoneTrue to true. PhoneErrorMes keeps its old text, and the
            // view hides it through IsPhoneTrue.
            if (regex.IsMatch(RemovePhone86(phone)))
            {
                IsPhoneTrue = true;
                return true;
            }
            // Non-empty but wrong format: this gets a different resource from the empty case
            // above.
            PhoneErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_ERRER_MES).ToString();
            IsPhoneTrue = false;
            return false;
        }

        /// <summary> 验证优惠码规则 </summary>
        /// <param name="code"> 优惠码</param>
        /// <returns></returns>
        public bool IsDiscountCodeRules(string code)
        {
            //6-12个数字
            var regex = new Regex(@"^[0-9]{6,12}$");
            // The discount code is optional: null or empty passes, anything else must be 6-12
            // digits.
            if (string.IsNullOrEmpty(code) || regex.IsMatch(code))
            {
                // The discount error shares the submit error banner and flag, so a valid code also
                // hides any earlier submit error.
                IsSubmitError = false;
                IsDiscountCodeError = false;
                return true;
            }
            // For example, "12345" (5 digits) or "12a456" fail here; "123456" and "123456789012"
            // pass.
            SubmitErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_DISCOUNTCODE_ERRER_MES).ToString();
            IsSubmitError = true;
            IsDiscountCodeError = true;
            return false;
        }

        /// <summary> 验证验证码规则 </summary>
        /// <param name="verifycode">验证码</param>
        /// <param name="isnull"> 是否判断空</param>
        public bool IsVerifyCodeRules(string verifycode, bool isnull = true)
        {
            //验证码：5或者6位数字
            var regex = new Regex(@"^[0-9]{5,6}$");
            // Empty and wrong-format codes show different messages, like the phone rule.
            if (isnull && string.IsNullOrEmpty(verifycode))
            {
                VerifyCodeErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_VERIFY_EMPTY_MES).ToString();
                IsVerifyCodeSuccess = false;
                return false;
            }
            // For example, "12345" and "123456" pass, while "1234" and "1234567" fail.
            if (regex.IsMatch(verifycode))
            {
                IsVerifyCodeSuccess = true;
                return true;
            }
            AidedBase.LogProt?.Info("the verification code does not match the rules");
            VerifyCodeErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_VERIFY_ERROR_MES).ToString();
            IsVerifyCodeSuccess = false;
            return false;
        }

        /// <summary> 获取手机验证码 </summary>
        public void FetchPhoneVerifyCode()
        {
            try
            {
                // A retry clears the network error overlay before anything else.
                if (CurrentModeType == ToastType.Networkerror)
                {
                    CurrentModeType = ToastType.None;
                }
                // Cleared at the start, so an earlier code error is hidden while a new request is
                // made.
                IsVerifyCodeSuccess = true;
                GAHelpers.GAVerificationCodeClickCount();
                // An invalid phone sends the failure GA events and returns before the button is
                // disabled or the timer starts.
                if (ISPhoneVerifyRules(UserPhoneStr) == false)
                {
                    GAHelpers.GAReasonOfGetVerifCodeFailed(Resources.Language.Resource.PING_GA_NETWORK_ERROR);
                    GAHelpers.GAGetVerificationCodeFailed();
                    IsPhoneTrue = false;
                    return;
                }
                // The button is disabled while a request is pending, and the countdown shows from
                // 60.
                IsEnabledVerifyCode = false;
                IsVerifyCodeBtn = true;
                // A new timer is created on each call.
                _timer = new System.Timers.Timer();
                _timer.AutoReset = true;
                _timer.Interval = 1000;
                IsVerifyCodeTime = 60;
                // Elapsed runs on a thread pool thread once a second. At 1 the value drops to 0,
                // the countdown is hidden and the timer stops, which happens after 60 ticks.
                _timer.Elapsed += (sender, e) =>
                {
                    var secondsLeft = IsVerifyCodeTime;
                    // This guard keeps the count from going below 0 if a tick arrives after it has
                    // reached 0.
                    if (IsVerifyCodeTime >= 1)
                    {
                        IsVerifyCodeTime = secondsLeft - 1;
                    }
                    if (IsVerifyCodeTime == 0)
                    {
                        IsVerifyCodeBtn = false;
                        _timer.Enabled = false;
                        _timer?.Stop();
                    }
                };
                _timer.Enabled = true;
                _timer.Start();
                Task.Run(() =>
                {
                    // The request is made with the phone stripped of its 86 prefix, and the result
                    // is read from the instance's _getVerifyCodeSuccess flag.
                    if (PhoneVerifyCodeServer.GetInstance(RemovePhone86(UserPhoneStr))._getVerifyCodeSuccess == true)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            GAHelpers.GAGetVerificationCodeSuc();
                            IsVerifyCodeSuccess = true;
                            // On success the button is enabled again while the countdown keeps
                            // running. IsVerifyCodeBtn stays true until the timer reaches 0.
                            IsEnabledVerifyCode = true;
                        });
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                       {
                           GAHelpers.GAGetVerificationCodeFailed();
                           // On failure the countdown stops at once, and every branch below hides
                           // it and enables the button again.
                           DestroyResource();
                           // The status text is read from a static on PhoneVerifyCodeServer, not
                           // from the instance returned above.
                           if (PhoneVerifyCodeServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_SERVER_500MISSING)
                           {
                               PhoneErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERROR_MES).ToString();
                               IsPhoneTrue = false;
                               IsEnabledVerifyCode = true;
                               IsVerifyCodeBtn = false;
                               return;
                           }
                           if (PhoneVerifyCodeServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_SERVER_NETWORK_ERRRER_CODE)
                           {
                               // A network failure shows the overlay instead of a field message.
                               // This branch returns early, like the one above.
                               CurrentModeType = ToastType.Networkerror;
                               GAHelpers.GAHttpSecurityToastTimes();
                               IsPhoneTrue = false;
                               IsEnabledVerifyCode = true;
                               IsVerifyCodeBtn = false;
                               return;
                           }
                           if (PhoneVerifyCodeServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_SERVER_400MISSING)
                           {
                               VerifyCodeErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_VERIFY_ERROR_MES).ToString();
                           }
                           else if (PhoneVerifyCodeServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_SERVER_401INVALID)
                           {
                               VerifyCodeErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_401_HINTS).ToString();
                           }
                           else if (PhoneVerifyCodeServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_200)
                           {
                               VerifyCodeErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_200_MES).ToString();
                           }
                           else if (PhoneVerifyCodeServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_500)
                           {
                               VerifyCodeErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_500_MES).ToString();
                           }
                           else
                           {
                               // Any unlisted status shows the server's own message text as it
                               // stands.
                               VerifyCodeErrorMes = PhoneVerifyCodeServer._massage;
                           }
                           IsVerifyCodeSuccess = false;
                           IsEnabledVerifyCode = true;
                           IsVerifyCodeBtn = false;
                       });
                    }
                });
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error(nameof(FetchPhoneVerifyCode), ex);
            }
        }

        /// <summary>提交购买信息</summary>
        /// <param name="window"></param>
        public void SubmitBuyInformation(Window window)
        {

            try
            {
                DateTime time;
                // Guard against a second submit: the flag is false from the line below until the
                // submit fails or returns early.
                if (IsSubmitBtnIsEnabled == false)
                {
                    return;
                }
                if (CurrentModeType == ToastType.Networkerror)
                {
                    CurrentModeType = ToastType.None;
                }
                IsSubmitBtnIsEnabled = false;
                IsSubmitError = false;
                bool isPhoneTrue = true;
                // A bad phone does not return yet. The code and discount checks below still run,
                // so every field shows its error together.
                if (ISPhoneVerifyRules(UserPhoneStr) == false)
                {
                    GAHelpers.GAPaySubmitFailedReason("手机号错误");
                    isPhoneTrue = false;
                }
                bool isverifyCodeSuccess = SubmitVerifyCodeRules();
                // The discount check comes first in the condition, so it always runs and sets its
                // message. The other two results were computed beforehand.
                if (IsDiscountCodeRules(DiscountCode) == false || isverifyCodeSuccess == false || isPhoneTrue == false)
                {
                    GAHelpers.GAPaySubmitFailed();
                    IsSubmitBtnIsEnabled = true;
                    return;
                }
                // An unchecked terms box opens a dialog behind a mask. Confirming it sets
                // IsAcceptTerms through the property, which sends the GA select event, and then
                // the submit goes on.
                if (IsAcceptTerms == false)
                {
                    IsWinMaskShow = true;
                    if (TSChinesePurchaseBaseHelper.ShowMassageDialog(window, "请先阅读并同意服务条款") == false)
                    {
                        IsWinMaskShow = false;
                        IsSubmitBtnIsEnabled = true;
                        return;
                    }
                    IsWinMaskShow = false;
                    IsAcceptTerms = true;
                }
                // Start time for the GA submit-time event, measured from after the checks and the
                // terms dialog.
                time = DateTime.Now;
                Combo combo = GetProductCombos.FirstOrDefault(p => p.IsChecked == true);
                // With no product recommended and none picked there is nothing to order.
                if (combo == null)
                {
                    SubmitErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_GA_NIL_ERROR).ToString();
                    IsSubmitError = true;
                    IsSubmitBtnIsEnabled = true;
                    return;
                }
                string phoneData;
                // HttpComboGA must be built before the pay-click GA event that sends it.
                ProdouctComboHttpData(combo);
                GAHelpers.GAPayButtonClicks(AidedBase.HttpComboGA);
                phoneData = RemovePhone86(UserPhoneStr);
                // Saved before the request, so the constructor restores them on the next open even
                // if this attempt fails.
                AidedBase.OldDiscount = DiscountCode;
                AidedBase.OldPhone = UserPhoneStr;
                // Stays true after success, when the window closes. The failure path sets it back
                // to false.
                IsSubmitIoc = true;
                Task.Run(() =>
                {
                    // The request runs on a thread pool thread with the stripped phone and the
                    // trimmed code and discount values.
                    var purchase = BuyProductcComboServer.GetInstance(combo, phoneData, PhoneVerifyCode, DiscountCode, true);
                    if (purchase._isBuyComboSuccess == true)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            GAHelpers.GAPaySubmitSuc();
                            GAHelpers.GAPaySubmitTime(time);
                            // On success: the load is cancelled, the timer stopped and the window
                            // closed, and then the payment dialog opens with the static
                            // _shoppingCart and the combo's PaymentMethods.
                            _cancellationTokenSource?.Cancel();
                            DestroyResource();
                            window.Close();
                            TSChinesePurchaseBaseHelper.ShowProductComboPayDialog(BuyProductcComboServer._shoppingCart, combo.PaymentMethods);
                        });
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            GAHelpers.GAPaySubmitFailed();
                            // Failure statuses are read from BuyProductcComboServer statics. Only
                            // the branches below choose which field or banner shows the error.
                            if (BuyProductcComboServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_SERVER_NETWORK_ERRRER_CODE)
                            {
                                CurrentModeType = ToastType.Networkerror;
                                GAHelpers.GAHttpSecurityToastTimes();
                                IsSubmitError = true;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_400)
                            {
                                VerifyCodeErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_VERIFY_ERROR_MES).ToString();
                                IsVerifyCodeSuccess = false;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_200)
                            {
                                PhoneErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERROR_MES).ToString();
                                IsPhoneTrue = false;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_SERVER_500MISSING)
                            {
                                SubmitErrorMes = Application.Current.TryFindResource(IxdeNia.Resources.Language.Resource.PING_GA_NIL_ERROR).ToString();
                                IsSubmitError = true;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_SERVER_400MISSING)
                            {
                                SubmitErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_200_MES).ToString();
                                IsSubmitError = true;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_SERVER_401INVALID)
                            {
                                SubmitErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_401_HINTS).ToString();
                                IsSubmitError = true;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_500)
                            {
                                SubmitErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_500_MES).ToString();
                                IsSubmitError = true;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_401)
                            {
                                SubmitErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_GA_NETWORK_ERROR).ToString();
                                IsSubmitError = true;
                            }
                            else
                            {
                                // Any unlisted status shows the server's own message in the submit
                                // banner.
                                SubmitErrorMes = BuyProductcComboServer._massage;
                                IsSubmitError = true;
                            }
                            // Every failure branch ends here, enabling the submit again and
                            // releasing the locked buttons.
                            IsSubmitBtnIsEnabled = true;
                            IsSubmitIoc = false;
                        });
                    }
                });
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("应用程序发生未知错误！", ex);
            }
        }

        /// <summary>产品尺码点击数据打点，用于HTTP轮询数据上传</summary>
        /// <param name="combo"></param>
        private void ProdouctComboHttpData(Combo combo)
        {
            try
            {
                // Position of the chosen combo, counted from 1. For example, the third product
                // gives 3. A combo not found leaves it at the count plus 1.
                int iter = 1;
                foreach (var item in GetProductCombos)
                {
                    // Combos are matched by Id, not by reference.
                    if (item.Id == combo.Id)
                    {
                        break;
                    }
                    else
                    {
                        iter++;
                        continue;
                    }
                }
                // The value has the form position:Recommend:IsSupportRenewal followed by a text
                // telling whether a discount code was entered. For example, "2:1:…" for the second
                // product with a Recommend of 1.
                AidedBase.HttpComboGA = $"{iter}:{combo.Recommend}:{combo.IsSupportRenewal}:" + (string.IsNullOrEmpty(DiscountCode) ? "用户未输入" : "用户已输入");
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("ProdouctComboHttpData", ex);
            }
        }

        /// <summary>提交前验证验证码</summary>
        internal bool SubmitVerifyCodeRules()
        {
            // The format check runs first, so an empty or malformed code gets its own message
            // before the click rule is tested.
            if (IsVerifyCodeRules(PhoneVerifyCode) == false)
            {
                GAHelpers.GAPaySubmitFailedReason("验证码错误");
                return false;
            }
            // A well-formed code is still refused until FetchVerifyCode has been clicked at least
            // once, as recorded in AidedBase.
            if (AidedBase.IsClickVerifyCode == false)
            {
                GAHelpers.GAPaySubmitFailedReason("验证码错误");
                AidedBase.LogProt?.Info("commit the information button must click get the verification cods button first");
                VerifyCodeErrorMes = Application.Current.TryFindResource(Resources.Language.Resource.PING_PRODUCT_COMBO_PAY_YOU_NOT_TOUCH_GET_VERIFY_CODE).ToString();
                IsVerifyCodeSuccess = false;
                return false;
            }
            return true;
        }

        /// <summary> 销毁占用的资源 </summary>
        public void DestroyResource()
        {
            try
            {
                AidedBase.LogProt?.Info("开始执行小程序购物界面销毁占用的资源操作");
                // Only the countdown timer is stopped. The null check lets this run before any
                // code has been requested and more than once.
                _timer?.Stop();
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("应用程序发生未知错误！", ex);
            }
        }

        /// <summary>去掉手机前面的区号 </summary>
        /// <param name="phone"> 手机号码 </param>
        /// <returns></returns>
        internal string RemovePhone86(string phone)
        {
            string number;
            try
            {
                // A leading "86" is dropped and the rest trimmed. For example, "86 1…" becomes
                // "1…". Anything else has every "+86" removed wherever it appears.
                if (phone.Substring(0, 2) == "86")
                {
                    // Substring with start 2 and length Length - 2 keeps everything after the
                    // first two characters.
                    number = phone.Substring(2, phone.Length - 2).Trim();
                }
                else { number = phone.Replace("+86", "").Trim(); }
            }
            catch (Exception ex)
            {
                // A phone shorter than two characters makes Substring throw. The error is logged
                // and the input is returned unchanged, so an empty string stays empty.
                AidedBase.LogProt?.Error(nameof(RemovePhone86), ex);
                number = phone;
            }
            return number;
        }
        #endregion
    }
}
