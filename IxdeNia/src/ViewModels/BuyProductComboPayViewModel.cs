/*
 * Drives a modal payment dialog for a combo purchase. It fills in the price, product name and a QR
 * image from a ShoppingCart, then polls the order status about every five seconds on a pool thread
 * while a five-minute timer marks the QR code as expired. The constructor calls InitPayPageData,
 * which starts both the polling loop and the timer; DestroyTimerResource ends both by setting
 * _isStopFlag and stopping the timer and stopwatch. A refresh fetches a new cart through
 * BuyProductcComboServer and calls InitPayPageDataRetry, which starts a fresh loop and timer.
 * Status 200 closes the window and opens the order details dialog; 400 returned twice in a row
 * shows the order-failed toast.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using IxdeNia.Services;

namespace IxdeNia.ViewModels
{
    /// <summary>
    /// 支付页面UI交互
    /// </summary>
    public class BuyProductComboPayViewModel : ContextBase
    {
        /// <summary>
        /// Closed by the polling loop when payment succeeds; the close and return commands close
        /// the window passed as their parameter instead.
        /// </summary>
        private Window _thisWin; //窗口变量
        /// <summary>
        /// Set only by DestroyTimerResource and cleared only by PollingOrderInformation; while it
        /// is false, closing or returning is reported as a payment failure.
        /// </summary>
        private bool _isStopFlag; //是否停止重拉支付信息(支付成功或者超时5min则停止)

        private Timer _flushQRCodeTimer; //定时刷新二维码(为了刷新支付页面到期时间)
        /// <summary>
        /// Compared by reference inside the polling loop, so replacing it is what tells an older
        /// loop to end.
        /// </summary>
        private Stopwatch _timeoutWatcher; //总支付时间计时器
        /// <summary>
        /// Reset each time the expiry timer is built, so the success time sent to GAPaySucTime
        /// counts from the latest QR code.
        /// </summary>
        private DateTime _dateTime; //二维码倒计时(刷新二维码判断)
        /// <summary>
        /// The polling loop makes no status query while this is empty and waits five seconds before
        /// checking again.
        /// </summary>
        private string _orderToken; //订单Token

        #region UI

        public double _titleHeight => TSResourceResetHelper.TitleHeight;
        /// <summary>
        /// Read through GetWinCornerRadius each time a binding asks, so it follows the shared
        /// TSResourceResetHelper value.
        /// </summary>
        public CornerRadius MaskCornerRadius => BuyProductComboPayViewModel.GetWinCornerRadius();
        private string _paymentMethodsText;

        public string PaymentMethodsText
        {
            get => _paymentMethodsText;
            set
            {
                _paymentMethodsText = value;
                OnPropertyChanged("PaymentMethodsText");
            }
        }

        private string _toBePaidPrice;

        public string ToBePaidPrice
        {
            get => _toBePaidPrice;
            set
            {
                _toBePaidPrice = value;
                OnPropertyChanged("ToBePaidPrice");
            }
        }

        private byte[] _imageQRCode;

        public byte[] ImageQRCode
        {
            get => _imageQRCode;
            set
            {
                _imageQRCode = value;
                OnPropertyChanged("ImageQRCode");
            }
        }

        private string _buyProductName;

        public string BuyProductName
        {
            get => _buyProductName;
            set
            {
                _buyProductName = value;
                OnPropertyChanged("BuyProductName");
            }
        }

        private bool _isWinMaskShow;

        public bool IsWinMaskShow
        {
            get => _isWinMaskShow;
            set
            {
                _isWinMaskShow = value;
                OnPropertyChanged(nameof(IsWinMaskShow));
            }
        }

        private bool _isQRCodeMaskShow;

        public bool IsQRCodeMaskShow
        {
            get => _isQRCodeMaskShow;
            set
            {
                _isQRCodeMaskShow = value;
                OnPropertyChanged("IsQRCodeMaskShow");
            }
        }

        private bool _isQRCodeFlush;

        public bool IsQRCodeFlush
        {
            get => _isQRCodeFlush;
            set
            {
                _isQRCodeFlush = value;
                OnPropertyChanged("IsQRCodeFlush");
            }
        }

        private bool _isAlipayShow;

        public bool IsAlipayShow
        {
            get => _isAlipayShow;
            set
            {
                _isAlipayShow = value;
                OnPropertyChanged("IsAlipayShow");
            }
        }

        private bool _isWechatShow;

        public bool IsWechatShow
        {
            get => _isWechatShow;
            set
            {
                _isWechatShow = value;
                OnPropertyChanged("IsWechatShow");
            }
        }

        private ToastType _currentModeType;

        /// <summary>
        /// Selects which toast the view shows, with None meaning no toast; it is set both from
        /// UI-thread commands and from pool threads in the polling loop and refresh task.
        /// </summary>
        public ToastType CurrentModeType
        {
            get => _currentModeType;
            set
            {
                _currentModeType = value;
                OnPropertyChanged("CurrentModeType");
            }
        }

        #endregion

        /// <summary>
        /// 插入购买页面数据，并且开始定时刷新二维码
        /// </summary>
        /// <param name="data">订单信息数据</param>
        /// <param name="payment">支付方式</param>
        /// <param name="window">窗口句柄</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuyProductComboPayViewModel(ShoppingCart data, List<PaymentMethod> payment, Window window)
        {
            _dateTime = DateTime.Now;
            _orderToken = "";
            // Default text, kept when GetPaymentMethodsText finds no single payment method.
            _paymentMethodsText = Application.Current.TryFindResource("PayMethod").ToString();
            _thisWin = window;
            // Starts polling and the expiry timer, so the dialog is live as soon as it is
            // constructed.
            InitPayPageData(data, payment);
        }

        /// <summary>
        /// 关闭模态页面
        /// </summary>
        public RelayCommand<Window> WinClose
        {
	        [MethodImpl(MethodImplOptions.NoInlining)]
	        get => new RelayCommand<Window>((p) =>
	        {
		        // Still false means no success, timeout or order failure has stopped polling yet,
		        // so only then is the close counted as a failed payment.
		        if (!_isStopFlag)
		        {
			        GAHelpers.GAPayFailedReason("点击关闭按钮关闭");
		        }
		        // Setting the stop flag makes the polling loop end at its next check, and stopping
		        // the timer keeps it from firing after the window is gone.
		        DestroyTimerResource();
		        GAHelpers.GACloseBuyDialog("Combo商品购买页面");
		        p.Close();
	        });
        }

        /// <summary>
        /// 意见反馈
        /// </summary>
        public RelayCommand WinFeedBack
        {
	        [MethodImpl(MethodImplOptions.NoInlining)]
	        get => new RelayCommand(() => { TSChinesePurchaseInitHelper.FeedBack(); });
        }

        /// <summary>
        /// 二维码刷新按钮，用户手动点击刷新二维码
        /// </summary>
        public RelayCommand QRCodeFlushBtn
        {
	        [MethodImpl(MethodImplOptions.NoInlining)]
	        get => new RelayCommand(() =>
	        {
		        GAHelpers.GARefreshQRCode();
		        // Takes the same path as RefreshPayMes, apart from the analytics event sent first.
		        QRCodeFlushRetry();
	        });
        }

        /// <summary>
        /// 关闭错误弹窗
        /// </summary>
        public RelayCommand CloseToast
        {
	        [MethodImpl(MethodImplOptions.NoInlining)]
	        get => new RelayCommand(() => { CurrentModeType = ToastType.None; });
        }

        /// <summary>
        /// 订单信息刷新按钮
        /// </summary>
        public RelayCommand RefreshPayMes
        {
	        [MethodImpl(MethodImplOptions.NoInlining)]
	        get => new RelayCommand(() =>
	        {
		        if (AidedBase.LogProt != null) AidedBase.LogProt.Info("订单出错，手动刷新重拉支付信息(流程需要，切入线程重拉直到成功拉取为止)");
		        QRCodeFlushRetry();
	        });
        }

        /// <summary>
        /// 返回套餐列表
        /// </summary>
        public RelayCommand<Window> ReturnComboView
        {
	        [MethodImpl(MethodImplOptions.NoInlining)]
	        get => new RelayCommand<Window>((p) =>
	        {
		        try
		        {
			        if (AidedBase.LogProt != null) AidedBase.LogProt.Info("点击返回将要做到组合购买页面页面");
			        // The mask stays over the window while the confirmation dialog is open and is
			        // hidden again only on the cancel path.
			        IsWinMaskShow = true;
			        if (!TSChinesePurchaseBaseHelper.ShowMassageDialog(p, "确定要返回套餐列表吗？"))
			        {
				        GAHelpers.GAReturnButtonClicks("购买页面返回取消");
				        IsWinMaskShow = false;
				        return;
			        }

			        // Same failure rule as WinClose: only an active payment counts as abandoned.
			        if (!_isStopFlag)
			        {
				        GAHelpers.GAPayFailedReason("点击关闭按钮关闭");
			        }

			        GAHelpers.GAReturnButtonClicks("购买页面返回");
			        DestroyTimerResource();
			        p.Close();
			        // Cleared to an empty dictionary before the purchase list is reopened.
			        AidedBase.OldParamenter = new Dictionary<string, string>();
			        TSChinesePurchaseBaseHelper.ShowPurchaseDialog();
		        }
		        catch (Exception e)
		        {
			        // Exceptions are only logged, so the window may already be closed when this
			        // runs.
			        AidedBase.LogProt?.Error("从套餐页面跳转过来点击关闭触发报错", e);
		        }
	        });
        }

        /// <summary>
        /// 初始化购买页面数据
        /// </summary>
        /// <param name="data">订单数据信息</param>
        /// <param name="payment">支付方式</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitPayPageData(ShoppingCart data, List<PaymentMethod> payment)
        {
            try
            {
                if (AidedBase.LogProt != null) AidedBase.LogProt.Info(string.Format("接收到支付页面需要的数据，创建时间{0}", _thisWin));
                // Cleared first so that, if building the page throws before Token is assigned, no
                // token from an earlier cart is left in place.
                _orderToken = "";
                ToBePaidPrice = data.Amount;
                BuyProductName = data.GoodsName;
                // Gives an empty array when the body is empty or is not valid Base64.
                ImageQRCode = CreateQRCodeBtye(data.Body); //构建二维码图片
                _orderToken = data.Token;

                GetPaymentMethodsText(payment); //构建支付文案以及支付方式单独还是混合
                // The flags are only ever set to true, so both icons show when both types are
                // present.
                foreach (PaymentMethod p in payment)
                {
                    if (p.Type == 2) IsAlipayShow = true; //支付宝
                    if (p.Type == 1) IsWechatShow = true; //微信
                }

                if (AidedBase.LogProt != null) AidedBase.LogProt.Info("数据接收完成，开始请求订单信息，每隔5秒钟刷新一次");
                // Runs after the token is set, so the first loop iteration queries after its
                // initial five-second wait.
                PollingOrderInformation();
                QRCodeOverdueThread(); //开始构建视图计时定时器
                if (AidedBase.LogProt != null) AidedBase.LogProt.Info("流程走完。");
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("初始化购买页面因为某种原因发生报错", e);
            }
        }


        /// <summary>
        /// 重新拉取订单后重构页面数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitPayPageDataRetry(ShoppingCart data)
        {
            try
            {
                ToBePaidPrice = data.Amount;
                BuyProductName = data.GoodsName;
                // The payment text and method flags from the first initialisation are kept; only
                // the cart fields and token are rebuilt.
                ImageQRCode = CreateQRCodeBtye(data.Body); //构建二维码图片
                _orderToken = data.Token;
                // Creates a new stopwatch, which makes any earlier polling loop exit.
                PollingOrderInformation();
                // Builds a new Timer; the previous one has already been stopped by
                // DestroyTimerResource in QRCodeFlushRetry.
                QRCodeOverdueThread(); //开始构建视图计时定时器
                if (AidedBase.LogProt != null) AidedBase.LogProt.Info("Combo订单数据拉取完成，重构页面数据。");
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("订单数据手动重拉失败", e);
            }
        }

        /// <summary>
        /// 构建二维码图片
        /// </summary>
        /// <param name="body"></param>
        /// <returns>图片byte[]</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] CreateQRCodeBtye(string body)
        {
            byte[] bytes;
            try
            {
                if (string.IsNullOrEmpty(body))
                {
                    // A null or empty body gives an empty image rather than an exception.
                    return new byte[0];
                }

                // Everything after the first comma (the end of a "data:image/png;base64," prefix) is
                // decoded as Base64. Without a comma, IndexOf gives -1, so the whole body is decoded.
                int beginPos = body.IndexOf(",") + 1;
                bytes = Convert.FromBase64String(body.Substring(beginPos, body.Length - beginPos));
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("二维码常量uri字符串出错啦", e);
                // A decoding failure also gives an empty image.
                bytes = new byte[0];
            }

            return bytes;
        }

        /// <summary>
        /// 倒计时定时器
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QRCodeOverdueThread()
        {
            try
            {
                _dateTime = DateTime.Now;
                _flushQRCodeTimer = new Timer();
                _flushQRCodeTimer.Elapsed += QRCodeOverdueLoad;
                // 300000 ms is five minutes.
                _flushQRCodeTimer.Interval = 300000;
                // Although AutoReset is true, the handler calls DestroyTimerResource, which stops
                // this timer, so it fires once for each QR code built.
                _flushQRCodeTimer.AutoReset = true;
                _flushQRCodeTimer.Enabled = true;
                _flushQRCodeTimer.Start();
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("构建二维码倒计时出错啦", e);
            }
        }

        /// <summary>
        /// 二维码过期，显示遮罩并停止计时
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QRCodeOverdueLoad(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread here, since no
            // SynchronizingObject is set.
            AidedBase.LogProt?.Info("二维码已过期，显示刷新遮罩");
            GAHelpers.GAPaymentTimeOut();
            // Only fills an empty toast slot, so an error toast already showing is not replaced.
            if (CurrentModeType == ToastType.None)
            {
                CurrentModeType = ToastType.PayDelayFeedBack;
            }

            IsQRCodeMaskShow = true;
            // This also stops the polling loop, so no payment is detected until a refresh starts a
            // new loop.
            DestroyTimerResource();
        }

        /// <summary>
        /// 手动刷新定时器
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void QRCodeFlushRetry()
        {
            try
            {
                CurrentModeType = ToastType.None;
                // Taken before the server call and passed to GAReloadQRCodeTime.
                var time = DateTime.Now;
                IsQRCodeFlush = true;
                Task.Run(() =>
                {
                    // Called with a new empty Combo and empty strings; success is read from
                    // _isBuyComboSuccess and the new cart from the static
                    // BuyProductcComboServer._shoppingCart.
                    if (BuyProductcComboServer.GetInstance(new Combo(), "", "", "", false)._isBuyComboSuccess)
                    {
                        // The task runs on a pool thread, so the page rebuild is marshalled to the
                        // UI thread.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            GAHelpers.GAReloadQRCodeTime(time);
                            // Stops the old timer and flags the old loop before the retry starts
                            // replacements.
                            DestroyTimerResource();
                            InitPayPageDataRetry(BuyProductcComboServer._shoppingCart);
                            IsQRCodeMaskShow = false;
                            IsQRCodeFlush = false;
                        });
                    }
                    else
                    {
                        // The failure path sets these properties directly from the pool thread.
                        CurrentModeType = ToastType.Refresh;
                        IsQRCodeFlush = false;
                    }
                });
            }
            catch (Exception e)
            {
                // Only covers starting the task; an exception inside the task is not caught here.
                AidedBase.LogProt?.Error("点击单次按钮手动刷新发生报错", e);
            }
        }

        /// <summary>
        /// 拉取订单详细信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PollingOrderInformation()
        {
            try
            {
                if (AidedBase.LogProt != null) AidedBase.LogProt.Info("页面开始拉取订单信息，订单有效时间30分钟");
                // The flag is reset before a new loop starts; each loop keeps its own stopwatch, so
                // after a retry the earlier loop sees that a newer one replaced it and ends.
                _isStopFlag = false;
                // The loop captures this local copy, so it can tell when a retry has replaced
                // _timeoutWatcher.
                var watcher = _timeoutWatcher = new Stopwatch();
                _timeoutWatcher.Start();
                // The polling loop runs on a pool thread; it ends when _isStopFlag is set, when a
                // newer loop has started, or when the stopwatch limit is passed.
                Task.Factory.StartNew(() =>
                {
                    while (true)
                    {
                        // Minutes is the minutes part of Elapsed, so this limit is reached at six
                        // whole minutes; the five-minute timer normally stops the loop first
                        // through _isStopFlag.
                        if (watcher.Elapsed.Minutes > 5 || _isStopFlag || watcher != _timeoutWatcher)
                        {
                            break;
                        }

                        if (string.IsNullOrEmpty(_orderToken))
                        {
                            AidedBase.LogProt?.Info("订单Token为空，等待订单信息");
                            System.Threading.Thread.Sleep(5000);
                            continue;
                        }

                        // Waits before each query, so statuses are asked for about every five
                        // seconds, apart from the immediate second query after a 400.
                        System.Threading.Thread.Sleep(5000);
                        // Checked again after the wait because a close, timeout or retry may have
                        // happened during it.
                        if (_isStopFlag || watcher != _timeoutWatcher)
                        {
                            return;
                        }

                        // Only "-1", "400" and "200" are acted on; any other status just leads to
                        // another round.
                        string wait = PayYesOrderDetailSever.GetInstance(_orderToken).StatusCode;
                        if (_isStopFlag || watcher != _timeoutWatcher)
                        {
                            return;
                        }

                        // Shows a network error and polls again; the next round still waits five
                        // seconds first.
                        if (wait == "-1")
                        {
                            CurrentModeType = ToastType.InternetError;
                            continue;
                        }

                        // Any other status clears only a network-error toast, leaving other toasts
                        // in place.
                        if (CurrentModeType == ToastType.InternetError)
                        {
                            CurrentModeType = ToastType.None;
                        }

                        // A first 400 is queried once more straight away, without waiting.
                        if (wait == "400")
                        {
                            if (_isStopFlag || watcher != _timeoutWatcher)
                            {
                                return;
                            }

                            wait = PayYesOrderDetailSever.GetInstance(_orderToken).StatusCode;
                            if (_isStopFlag || watcher != _timeoutWatcher)
                            {
                                return;
                            }
                        }

                        // Two 400s in a row show the failed toast and set the stop flag, so the
                        // loop breaks at its next top check.
                        if (wait == "400")
                        {
                            CurrentModeType = ToastType.OrderFailedFeedBack;
                            DestroyTimerResource();
                        }

                        // A 200 without OrderInformation is treated like any other status and
                        // polling goes on.
                        if (wait == "200" && PayYesOrderDetailSever.OrderInformation != null)
                        {
                            AidedBase.LogProt?.Info("支付成功，订单号：" + PayYesOrderDetailSever.OrderInformation?.CustomOid);
                            GAHelpers.GAPaymentSuccessful();
                            GAHelpers.GAPayGoodsInfo(AidedBase.HttpComboGA);
                            // PlatformType 1 is reported as WeChat and every other value as
                            // Alipay.
                            GAHelpers.GAPaymentMethodOfSuc(PayYesOrderDetailSever.OrderInformation?.PlatformType == 1 ? "微信" : "支付宝");
                            GAHelpers.GAPaySucTime(_dateTime);
                            // Sets the stop flag before the window closes, so this loop ends after
                            // the dispatcher call returns.
                            DestroyTimerResource();
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                _thisWin?.Close();
                                TSChinesePurchaseBaseHelper.ShowPayOrderInformationDialog(PayYesOrderDetailSever.OrderInformation);
                            });
                        }
                    }
                });
            }
            catch (Exception e)
            {
                // Only covers starting the task; exceptions thrown inside the loop are not caught
                // here.
                AidedBase.LogProt?.Info("订单啦托发呆" + e.Message);
            }
        }

        /// <summary>
        /// 销毁定时器
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DestroyTimerResource()
        {
            try
            {
                if (AidedBase.LogProt != null) AidedBase.LogProt.Info(nameof(DestroyTimerResource));
                // The polling loop and the close and return commands read this flag; it stays true
                // until PollingOrderInformation starts a new loop.
                _isStopFlag = true;
                // Null-conditional because this can run before the timer or stopwatch has been
                // created.
                _flushQRCodeTimer?.Stop();
                _timeoutWatcher?.Stop();
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("销毁计时器出错啦", e);
            }
        }

        /// <summary>
        /// 构建支付方式文案
        /// </summary>
        /// <param name="payment"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetPaymentMethodsText(List<PaymentMethod> payment)
        {
            // An empty list keeps the default text set in the constructor.
            if (payment.Count() < 1) //没拉取到支付方式，跳过
            {
                return;
            }

            var isAlipay = false;
            var isWechat = false;
            foreach (PaymentMethod p in payment)
            {
                if (p.Type == 2) isAlipay = true;
                if (p.Type == 1) isWechat = true;
            }

            // Only a single method changes the text; when both types or neither are present, the
            // existing text stays.
            if (isAlipay && !isWechat) PaymentMethodsText = Application.Current.TryFindResource("PayMethodAlipay").ToString();
            if (!isAlipay && isWechat) PaymentMethodsText = Application.Current.TryFindResource("PayMethodWechat").ToString();
        }

        /// <summary>
        /// 窗口圆角
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CornerRadius GetWinCornerRadius()
        {
	        return TSResourceResetHelper.WinCornerRadius;
        }
    }
}
