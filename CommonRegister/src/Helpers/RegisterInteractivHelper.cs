/*
 * Keeps a single instance that listens to the static events of RegisterViewModelBase and reacts
 * when view model actions finish. For logon operations it sends reports through
 * CommonUrlAction.OnGACollect, picking the labels from the result type. For some failed permission
 * fetches and background logons it shows a message box on the UI thread that can lead to the logon
 * view. The handlers are attached once, when the static constructor builds the instance.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.ViewModels;
using CommonRegister.Views.ViewControls;
using System;
using System.Windows;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 这个帮助者负责进行界面联动
    /// </summary>
    class RegisterInteractivHelper
    {
        #region 基础部分

        /// <summary>
        /// 这个帮助者的唯一实例
        /// </summary>
        private static RegisterInteractivHelper _instance;

        /// <summary>
        /// 这个帮助者的唯一实例
        /// </summary>
        public static RegisterInteractivHelper Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// 初始化这个类的静态成员
        /// </summary>
        static RegisterInteractivHelper()
        {
            // The static constructor runs once, before the first use of the type, so Instance is
            // never null; building the instance also attaches the event handlers.
            _instance = new RegisterInteractivHelper();
        }

        /// <summary>
        /// 这是默认的构造函数
        /// </summary>
        protected RegisterInteractivHelper()
        {
            // Each constructed instance adds its own handlers, so a derived instance would produce
            // a second round of reports and dialogs.
            InitViewModelEvents();
        }

        #endregion

        /// <summary>
        /// 取得受保护的文本
        /// </summary>
        private static string DecodeString(int id)
        {
            // Every text used by the handlers below comes from this lookup by numeric id; the id
            // is passed on unchanged.
            return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(id);
        }

        /// <summary>
        /// 初始化viewModel里面传回的事件
        /// </summary>
        protected void InitViewModelEvents()
        {
            try
            {
   
                RegisterViewModelBase.VMActionProcessStartedWithArg += FunStarted;
                // Both ended handlers sit on the same multicast event and run in the order they
                // are added, so the reports are sent before the notice handler can change
                // ResultValue.
                RegisterViewModelBase.VMActionProcessEnded += OnVMActionProcessEndedForGA;
                RegisterViewModelBase.VMActionProcessEnded += OnVMActionProcessEndedForTipsAtUnloginSucces;

                RegisterViewModelBase.VMActionResult +=FunResult;

            }
            catch
            {
               
            }
        }

        /// <summary>
        /// 加载视图模型回来的处理开始
        /// </summary>
        protected void FunStarted(EnumCommonRegisterOperateType type, VMArg<object, bool> args, ViewDataBase viewData)
        {


        }



        /// <summary>
        /// 加载视图模型结束后，后续进行收集的数据
        /// </summary>
        protected void OnVMActionProcessEndedForGA(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            // Only LogOn and LogOnBackground are reported; any other operation type returns
            // without sending anything.
            if (operatetype != EnumCommonRegisterOperateType.LogOn && operatetype != EnumCommonRegisterOperateType.LogOnBackground)
                return;

            // viewData must not be null here; a null value would throw inside the event
            // invocation.
            var result = viewData.ResultType;
            if (result == EnumResultType.Success)
            {
                CommonUrlAction.OnGACollect(DecodeString(19302), DecodeString(29564), DecodeString(29620));
                return;
            }

            // A failed logon sends two reports: this general one, then one detailed report from
            // the switch. For example, Expired sends this one and then the 29694/29826 pair.
            CommonUrlAction.OnGACollect(DecodeString(19302), DecodeString(29564), DecodeString(29658));

            switch (result)
            {
                case EnumResultType.NetworkError:
                    CommonUrlAction.OnGACollect(DecodeString(19302), DecodeString(29694), DecodeString(29932));
                    break;
                case EnumResultType.VertifyFailed:
                // These three results share one detail label.
                case EnumResultType.BlackList:
                case EnumResultType.AccountBlackList:
                    CommonUrlAction.OnGACollect(DecodeString(19302), DecodeString(29694), DecodeString(29794));
                    break;
                case EnumResultType.Expired:
                    CommonUrlAction.OnGACollect(DecodeString(19302), DecodeString(29694), DecodeString(29826));
                    break;
                case EnumResultType.PCLimited:
                    CommonUrlAction.OnGACollect(DecodeString(19302), DecodeString(29694), DecodeString(29894));
                    break;
                case EnumResultType.Cracked:
                    CommonUrlAction.OnGACollect(DecodeString(19302), DecodeString(29694), DecodeString(29858));
                    break;
                case EnumResultType.EmailError:
                    CommonUrlAction.OnGACollect(DecodeString(19302), DecodeString(29694), DecodeString(29742));
                    break;
                case EnumResultType.VertifyCodeError:
                    CommonUrlAction.OnGACollect(DecodeString(19302), DecodeString(29694), DecodeString(29766));
                    break;
                // Any result not listed above, including ones added to the enum later, gets this
                // default label.
                default:
                    CommonUrlAction.OnGACollect(DecodeString(19302), DecodeString(29694), DecodeString(29976));
                    break;
            }
        }

        /// <summary>
        /// 视图模型的加载结束之后，看有无提示项
        /// </summary>
        protected void OnVMActionProcessEndedForTipsAtUnloginSucces(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            // A successful result never leads to a notice.
            if (viewData.ResultType == EnumResultType.Success)
                return;

            bool showNotice = false;
            if (operatetype == EnumCommonRegisterOperateType.GetPermissions)
            {
                // For GetPermissions, only the two blacklist results show a notice, and the user
                // info held by the logon view model is cleared first.
                if (viewData.ResultType == EnumResultType.BlackList || viewData.ResultType == EnumResultType.AccountBlackList)
                {
                    showNotice = true;
                    NewRegisterBuyHelper.LogonViewModel.ViewData.UserInfo = null;
                }
            }
            else if (operatetype == EnumCommonRegisterOperateType.LogOnBackground && !ToolKitSupport.IsToolkitSubProgram)
            {
                showNotice = true;
            }

            if (!showNotice)
                return;

            // If the logon view is already open, no dialog is shown; ResultValue is set to 0
            // instead.
            if (DialogHelper.IsShowing(NewRegisterBuyHelper.FactoryLogonViewModel().ViewData.GetSelfViewType()))
            {
                viewData.ResultValue = 0;
                return;
            }

            // The dialog work is wrapped in an action so that it can be handed to the dispatcher
            // below.
            Action action = delegate ()
            {
                string tipStr = "";
                string message = ViewHelper.GetResource(DecodeString(33332));

                MessageBoxView view = new MessageBoxView(ViewHelper.GetResource(DecodeString(33718)), message, tipStr);
                CommonRegister.HelpersInternal.DialogHelper.ShowSingtonDialog(view, 422, "", null);

                CommonUrlAction.OnGACollect(DecodeString(36210), DecodeString(36254), "");

                // The first report is sent whenever the dialog closes; the second report and the
                // logon view follow only when DialogResult is true.
                if (view.DialogResult != true)
                    return;

                CommonUrlAction.OnGACollect(DecodeString(36210), DecodeString(34092), "");
                NewRegisterBuyHelper.ShowLogonView();
            };

            // Without a current Application or dispatcher, the notice is skipped with no error.
            Application app = Application.Current;
            if(app==null)
            {
                return;
            }
            var dispatcher = app.Dispatcher;
            if (dispatcher == null)
            {
                return;
            }
            // Invoke is synchronous, so the thread that raised the event waits until the dialog is
            // closed.
            dispatcher.Invoke(action); //必须主线程执行，新的窗体需要使用
        }

        /// <summary>
        /// 加载视图模型获取结果
        /// </summary>
        protected void FunResult(EnumResultType type, ViewDataBase viewData)
        {
        }
    }


}
