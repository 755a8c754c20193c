/*
 * Shows a paid order's details in a dialog and runs background registration with the order's email
 * and registration code. The constructor fills the bindable properties from the order's first item
 * and at once starts a registration attempt. The retry command starts a new attempt. The close and
 * jump commands abort any running attempt and then close the window passed to them. All these
 * paths share the activationThread field, so each new attempt aborts the previous one before
 * replacing it. Results reach the view only through property setters that raise OnPropertyChanged.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using IxdeNia.Models;
using IxdeNia.Services;
using IxdeNia.Helpers;
using System.Threading;
using System.Threading.Tasks;
using IxdeNia.Helpers.Context;
using System.Linq;

namespace IxdeNia.ViewModels {

    public class ActivationAndOrderDetailViewModel : ContextBase {

        /// <summary>
        /// The registration attempt currently in flight. It is null until the constructor starts
        /// the first one, replaced by ActivationRegisterLoad and ActivationFailedRetry, and aborted
        /// by them and by both window-closing commands.
        /// </summary>
        private Thread activationThread;

        /// <summary>
        /// 显示已支付的订单并开始自动激活
        /// </summary>
        /// <param name="order">订单信息</param>
        public ActivationAndOrderDetailViewModel(OrderInformation order)
        {
            // Building the view model also starts the first background registration, because
            // InitOrderDetail ends by calling ActivationRegisterLoad.
            InitOrderDetail(order);
        }

        /// <summary>
        /// Read-through to the helper's current value on every access; it raises no change
        /// notification.
        /// </summary>
        public double _titleHeight => TSResourceResetHelper.TitleHeight;

        /// <summary>
        /// Only the retry path changes this: to None on success and to Activation on failure. The
        /// first attempt leaves it as it is.
        /// </summary>
        private ToastType _currentModeType;
        public ToastType CurrentModeType {
            get {
                return _currentModeType;
            }
            set {
                _currentModeType = value;
                OnPropertyChanged("CurrentModeType");
            }
        }

        /// <summary>
        /// Set to Loading when a retry starts, then to Succes or Failed when an attempt finishes.
        /// If RegistersPort is null the attempt only logs, so the previous value stays, for example
        /// Loading after a retry.
        /// </summary>
        private ActivationType _activationModeType;
        public ActivationType ActivationModeType {
            get {
                return _activationModeType;
            }
            set {
                _activationModeType = value;
                OnPropertyChanged("ActivationModeType");
            }
        }

        /// <summary>
        /// True right after a copy; a background task sets it back to false about two seconds
        /// later.
        /// </summary>
        private bool _isCopySuccesMes;
        public bool IsCopySuccesMes {
            get {
                return _isCopySuccesMes;
            }
            set {
                _isCopySuccesMes = value;
                OnPropertyChanged("IsCopySuccesMes");
            }
        }

        private string _customOid;
        public string CustomOid {
            get {
                return _customOid;
            }
            set {
                _customOid = value;
                OnPropertyChanged("CustomOid");
            }
        }

        private string _goodsName;
        public string GoodsName {
            get
            {
                return _goodsName;
            }
            set
            {
                _goodsName = value;
                OnPropertyChanged("GoodsName");
            }
        }

        /// <summary>
        /// Stays 0 when the order has no items.
        /// </summary>
        private int _quantity;
        public int Quantity {
            get
            {
                return _quantity;
            }
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
            }
        }

        private string _phone;
        public string Phone {
            get
            {
                return _phone;
            }
            set
            {
                _phone = value;
                OnPropertyChanged("Phone");
            }
        }

        private string _amount;
        public string Amount {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }

        private string _email;
        public string Email {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                OnPropertyChanged("Email");
            }
        }

        /// <summary>
        /// Comes from the first order item. Together with Email it is the input to every
        /// registration attempt and to JumpRegisterPage.
        /// </summary>
        private string _regCode;
        public string RegCode {
            get
            {
                return _regCode;
            }
            set
            {
                _regCode = value;
                OnPropertyChanged("RegCode");
            }
        }

        #region ================ Command ================

        /// <summary>
        /// The =&gt; body builds a new command object on each read of the property. It reports the
        /// close, stops any running attempt, then closes the window given as the command parameter.
        /// </summary>
        public RelayCommand<Window> WinClose => new RelayCommand<Window>(p => {
            GAHelpers.GACloseBuyDialog("VFcXfY02BR1n6MNzb");
            if (activationThread != null)
            {
                activationThread.Abort();
            }
            p.Close();
        });

        /// <summary>
        /// Unlike the first attempt, the thread reads Email and RegCode when it runs, not when the
        /// command fires. On failure it also switches CurrentModeType to Activation.
        /// </summary>
        public RelayCommand ActivationFailedRetry => new RelayCommand(() => {
            try
            {
                AidedBase.LogProt?.Info("^@MV`8oHh]e@cVS@0{qA|", new object[] { });
                GAHelpers.GARegistAgainTimes();
                // Taken before the thread is created, so GAAutoRegistTime measures from the moment
                // the retry was requested.
                DateTime timeRetry = DateTime.Now;
                if (activationThread != null)
                {
                    activationThread.Abort();
                }
                // Set before the thread starts so the view shows progress until the thread writes
                // Succes or Failed.
                ActivationModeType = ActivationType.Loading;

                activationThread = new Thread(() => {
                    if (AidedBase.RegistersPort != null)
                    {
                        if (AidedBase.RegistersPort.IEmailAndCodeRegister(Email, RegCode))
                        {
                            GAHelpers.GAAutoRegistTime(timeRetry); //注册时间添加
                            CurrentModeType = ToastType.None;
                            ActivationModeType = ActivationType.Succes;
                        }
                        else
                        {
                            AidedBase.LogProt?.Info("^GUxIcWfZB@cVS@0{qA|", new object[] { });
                            CurrentModeType = ToastType.Activation;
                            ActivationModeType = ActivationType.Failed;
                        }
                    }
                    else
                    {
                        AidedBase.LogProt?.Info("^GUxID(zx9t6$VV`A+", new object[] { });
                    }
                });

                activationThread.Start();
            }
            catch (Exception e)
            {
                GAHelpers.GAAutoRegisteFailedReason("J8Blzi<wIx");
                AidedBase.LogProt?.Error("^GUxItFfT{^GVQ(0TV{", e);
            }
        });

        public RelayCommand CopyOrderInformation => new RelayCommand(() => {
            try
            {
                AidedBase.LogProt?.Info("^cQ9nV`NqRV`kG#/ISV`2_jpf", new object[] { });
                GAHelpers.GACopyButtonClicks(); //复制按钮的事件埋点
                // WinForms clipboard call. True keeps the data on the clipboard after the
                // application exits, and the call retries up to 3 times, 200 ms apart, if the
                // clipboard is busy.
                System.Windows.Forms.Clipboard.SetDataObject(CopyContent(), true, 3, 200);
                IsCopySuccesMes = true; //复制成功则提示信息信息

                // Each click starts its own two-second timer that clears the copy message.
                Task.Run(() => {
                    Thread.Sleep(2000);
                    IsCopySuccesMes = false;
                });

            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("^GUxItFfT{^GVQ(0TV{", ex);
            }
        });

        /// <summary>
        /// Stops any running attempt and closes the dialog. It then passes Email and RegCode to
        /// SetEmailAndCodeOnRegisterWin, if RegistersPort is set.
        /// </summary>
        public RelayCommand<Window> JumpRegisterPage => new RelayCommand<Window>(p => {
            GAHelpers.GAActivateClicks(); //跳转激活后点击激活按钮的事件埋点
            GAHelpers.GACloseBuyDialog("VFcXfY02BR1n6MNzb");
            //如果点击激活按钮，关闭线程。
            if (activationThread != null)
            {
                activationThread.Abort();
            }
            p.Close();
            //代码写入激活框
            if (IxdeNia.Helpers.Context.AidedBase.RegistersPort != null)
            {
                IxdeNia.Helpers.Context.AidedBase.RegistersPort.SetEmailAndCodeOnRegisterWin(Email, RegCode);
            }
        });
        #endregion

        #region ================ Methods ================

        /// <summary>
        /// init date and viewModel when view alloc
        /// </summary>
        /// <param name="order">OrderInformation</param>
        public void InitOrderDetail(OrderInformation order) {
            // Only the first order item is read. With no items, GoodsName and RegCode are null,
            // Quantity is 0, and Amount gets CurrencyType's fallback text. Any exception, such as
            // a null order failing at order.CustomOid, is logged, and no registration attempt
            // starts.
            try
            {
                AidedBase.LogProt?.Info("Omf%2V`kG#/Vkdanx8", new object[] { });
                CustomOid = order.CustomOid;
                ItemPro item = order.Items?.FirstOrDefault();
                GoodsName = item?.GoodsName;
                Quantity = item == null ? 0 : item.Quantity;
                Phone = order.Phone;
                Email = order.Email;
                RegCode = item?.RegCode;
                // item?.Amount.ToString() is null when there is no item, which selects
                // CurrencyType's fallback branch.
                Amount = CurrencyType(item?.Currency, item?.Amount.ToString());

                AidedBase.LogProt?.Info("dq3mV`NqRV`{nHx*hr", new object[] { });
                // Passes the values just assigned, so this attempt uses the order's email and code
                // as they are now.
                ActivationRegisterLoad(Email, RegCode);
            }
            catch (Exception ex) {
                AidedBase.LogProt?.Error("^GUxItFfT{^GVQ(0TV{", ex);
            }
        }

        /// <summary>
        /// check final currency type
        /// </summary>
        /// <param name="type">currency type</param>
        /// <param name="amount">amount</param>
        /// <returns></returns>
        public string CurrencyType(string type, string amount)
        {
            // Any non-null amount gets the same fixed suffix whatever the type, because the single
            // case and default share one return. For example, the text "20" becomes "20" followed
            // by that suffix. A null amount returns fixed fallback text.
            if (amount != null)
            {
                switch (type)
                {
                    case "f$y3X7f$h@q":
                    default:
                        return amount + "}f)eU#l";
                }
                
            }
            return "Oa)@wX6cIbT_2zL1a&X*f";
        }

        /// <summary>
        /// 激活窗口注册
        /// </summary>
        public void ActivationRegisterLoad(string email, string code)
        {
            try
            {
                AidedBase.LogProt?.Info("^GUxI5AB][Ates2Q+@65w", new object[] { });
                // Captured before the thread starts so the reported registration time includes the
                // whole attempt.
                DateTime time = DateTime.Now;
                if (activationThread != null)
                {
                    activationThread.Abort();
                }

                // The lambda captures the email and code parameters, so later changes to the
                // properties do not affect this attempt.
                activationThread = new Thread(() => {

                    if (AidedBase.RegistersPort != null)
                    {
                        // If the first call returns false, the else-if makes one more call with
                        // the same arguments. Success on that second call reports and sets Succes,
                        // but only the first-call branch invokes UserRegisterSucces.
                        if (AidedBase.RegistersPort.IEmailAndCodeRegister(email, code))
                        {
                            GAHelpers.GAAutoRegisteResultSuc(); //注册成功的埋点事件
                            GAHelpers.GAAutoRegistTime(time); //注册时间添加
                            TSChinesePurchaseInitHelper.UserRegisterSucces(); //注册成功回调
                            ActivationModeType = ActivationType.Succes;
                        }
                        else if (AidedBase.RegistersPort.IEmailAndCodeRegister(email, code))
                        {
                            GAHelpers.GAAutoRegisteResultSuc(); //注册成功的埋点事件
                            GAHelpers.GAAutoRegistTime(time); //注册时间添加
                            ActivationModeType = ActivationType.Succes;
                        }
                        else
                        {
                            GAHelpers.GAAutoRegisteFailedReason("V0(Q9>0<_}V`eQWVq");
                            AidedBase.LogProt?.Info("^)K7^9Q#3E^<8y{cWocVq", new object[] { });
                            ActivationModeType = ActivationType.Failed;
                        }
                    }
                    else
                    {
                        // With no RegistersPort, the attempt only logs, and ActivationModeType
                        // keeps its previous value.
                        AidedBase.LogProt?.Info("^GUxID(zx9t6$VV`A+", new object[] { });
                    }
                });
                activationThread.Start();
            }
            catch (Exception ex) {
                GAHelpers.GAAutoRegisteFailedReason("J8Blzi<wIx");
                AidedBase.LogProt?.Error("^GUxItFfT{^GVQ(0TV{", ex);
            }
        }

        /// <summary>
        /// 复制功能实现
        /// </summary>
        public string CopyContent() {
            string text = "";
            if (!string.IsNullOrEmpty(CustomOid))
                text += "^L2%9`<oVtV`kGmUR3n@" + CustomOid + "\n";
            if (!string.IsNullOrEmpty(GoodsName))
                text += "0NW&Cf()V&aG^bHd!9{r|GfcGq|" + GoodsName + "\n";
            if (!string.IsNullOrEmpty(Quantity.ToString()))
                text += "0]vubn_3VrWn(x&}T" + Quantity.ToString() + "\n";
            if (!string.IsNullOrEmpty(Phone))
                text += "TlZoG#+6r09NTX<" + Phone + "\n";
            if (!string.IsNullOrEmpty(Amount))
            {
                // The Amount line uses the postage label followed by CurrencyType's formatted
                // text.
                text += "邮资：" + Amount + "\n";
            }
            if (!string.IsNullOrEmpty(Email))
                text += "TlZoG#Oi1hW@" + Email + "\n";
            if (!string.IsNullOrEmpty(RegCode))
            {
                text += "0MTg)<c=r1e?M/oR2n@" + RegCode + "\n";
            }

            // Returns an empty string when every field check fails.
            return text;
        }

        #endregion
    }
}
