/*
 * Runs view-model operations through a fixed sequence of hooks and records each outcome in a
 * ViewData object. The started delegate fires first and can veto the operation, then the work
 * runs, then the ended delegate fires. On the single-step path the result delegate also fires,
 * from a thread-pool task. Integer results use 0 for success, and any nonzero value, whether a
 * veto, a caught exception or a stop request, counts as a reason to stop. BindPropChange must
 * create ViewData before any run method is called, because every step reads or writes it.
 */
using System;
using System.Threading.Tasks;
using CommonRegister.Enums;
using CommonRegister.Models;
using CommonRegister.Helpers;

namespace CommonRegister.ViewModels
{
    /// <summary>
    /// ViewModel 基类
    /// </summary>
    class RegisterViewModelBase
    {
        #region ViewModel过程监控委托

        /// <summary>
        /// ViewModel方法开始有参数的委托
        /// </summary>
        public static Action<EnumCommonRegisterOperateType, VMArg<object, bool>, ViewDataBase> VMActionProcessStartedWithArg { get; set; }

        /// <summary>
        /// ViewModel方法完成的委托
        /// </summary>
        public static Action<EnumCommonRegisterOperateType, ViewDataBase> VMActionProcessEnded { get; set; }

        /// <summary>
        /// ViewModel返回结果的委托
        /// </summary>
        public static Action<EnumResultType, ViewDataBase> VMActionResult { get; set; }

        #endregion

        #region 构造函数

        public RegisterViewModelBase()
        {
        }

        #endregion
    }


    /// <summary>
    /// The three delegates are static on the non-generic base, so one subscriber receives events
    /// from every view-model of every T; the ViewData argument tells which instance raised them.
    /// </summary>
    class RegisterViewModelBase<T> : RegisterViewModelBase where T : ViewDataBase, new()
    {
        public T ViewData { get; protected set; }

        /// <summary>
        /// 创建视图数据
        /// </summary>
        protected void BindPropChange()
        {
            // Each call replaces the previous object along with its running, stopping and result
            // state.
            ViewData = new T();
        }


        /// <summary>
        ///  执行ViewModel方法开始没有参数的事件
        /// </summary>
        /// <param name="oper"></param>
        /// <returns></returns>
        protected int OnVMProcessStarted(EnumCommonRegisterOperateType oper, object arg = null)
        {
            VMArg<object, bool> vMArg;
            ViewData.CurrentOperate = oper;
            // ReturnObj starts true, so with no subscriber, or with one that leaves it alone, the
            // operation proceeds; a subscriber vetoes by setting it to false.
            vMArg = new VMArg<object, bool>(arg) { ReturnObj = true };
            LogHelper.WriteLog(string.Format("执行{0}， {1}未订阅{{ voidOperateEvent }}操作方法", oper, GetType()));

            // Copying the delegate to a local before the null check keeps another thread from
            // clearing it between the check and the call.
            var act = VMActionProcessStartedWithArg;
            if (act != null)
            {
                act(oper, vMArg, ViewData);
            }
            // Example: a subscriber sets ReturnObj to false, so this returns
            // EnumResultType.Refused cast to int; SyncRunWithEvents sees a nonzero value and skips
            // the work.
            if (!vMArg.ReturnObj) return (int)EnumResultType.Refused;
            return 0;
        }


        /// <summary>
        /// 方法执行完成的事件
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="res"></param>
        protected void OnVMProcessComplete(EnumCommonRegisterOperateType oper, int res)
        {
            // The result is stored before the ended delegate fires so the subscriber can read it
            // from ViewData.
            ViewData.ResultValue = res;
            LogHelper.WriteLog(string.Format("操作：{0}，返回值：{1}\r\n{2} try执行{3}时未订阅{{ voidOperateEventCompleted }}方法", oper, res, ViewData.ResultType, GetType()));

            var act = VMActionProcessEnded;
            if (act != null)
            {
                act(oper, ViewData);
            }

        }

        /// <summary>
        /// 方法执行完成的事件
        /// </summary>
        protected virtual void OnVMReturnResult()
        {
            var act = VMActionResult;
            if (act != null)
            {
                // Only the result type and ViewData are passed; the raw integer is available on
                // ViewData.ResultValue.
                act(ViewData.ResultType, ViewData);
            }
        }

        /// <summary>
        /// 是否停止代码/返回
        /// </summary>
        /// <returns></returns>
        protected bool OnVMNeedStop()
        {
            // A pending stop request overrides any earlier result, so work functions can call this
            // between steps and return early when it is true.
            if (ViewData.IsStopping)
            {
                ViewData.ResultValue = (int)EnumResultType.Stopped;
            }
            // True for any nonzero result, whether from a stop, a veto or an error code set
            // earlier.
            return ViewData.ResultValue != 0;
        }

        #region 执行方法

        /// <summary>
        /// 同步执行
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="func"></param>
        /// <param name="arg"></param>
        /// <param name="isMultiThread"></param>
        /// <returns></returns>
        protected int SyncRunWithEvents(EnumCommonRegisterOperateType oper, Func<int> func, object arg = null, bool isMultiThread = false)
        {
            int result = 0;

            try
            {
                result = OnVMProcessStarted(oper, arg);
                // With a null func the result stays 0 after a successful start, so only the hooks
                // run.
                if (result == 0 && func != null) result = func();
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog(string.Format("执行{0}时遇到内部代码异常，错误信息：{1}，{2}", oper, ex.Message, GetType()));
                // Exceptions from the started delegate and from func both become InnerException.
                result = (int)EnumResultType.InnerException;
            }

            // This runs on every path, including refusal and exceptions, so each start is matched
            // by an end; an exception thrown here is not caught and reaches the caller.
            OnVMProcessComplete(oper, result);

            return result;
        }

        /// <summary>
        /// 多线程执行
        /// VM完成时不关闭视图
        /// </summary>
        /// <param name="func"></param>
        /// <param name="oper"></param>
        protected void MultiThreadRun(EnumCommonRegisterOperateType oper, Func<int> func, object arg = null)
        {
            // The integer result is dropped, and neither IsRunning nor the result delegate is
            // touched, so the outcome shows only through the ended delegate and
            // ViewData.ResultValue.
            System.Threading.Tasks.Task.Factory.StartNew(() => SyncRunWithEvents(oper, func, arg, true));
        }

        private void SingleThreadRun(Func<int> func)
        {
            int ret;

            // Only one single-step run per ViewData is accepted; a call made while IsRunning is
            // true is logged and ignored, and no delegate is raised.
            if (ViewData.IsRunning)
            {
                LogHelper.WriteLog(@"执行方法" + func.Method.Name + @"时遇到异常(" + GetType().Name + @"未解除Commond锁定)");
                return;
            }

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // The flags are reset inside the task, so an IsStopping left over from an earlier
                // stop is cleared before the new work starts.
                ViewData.IsRunning = true;
                ViewData.IsStopping = false;
                ViewData.ResultValue = 0;
                try
                {
                    ret = func();
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog(@"执行方法" + func.Method.Name + @"时遇到异常:" + ex.Message + @"(" + GetType().Name);
                    // Reached only for exceptions that escape func itself; through
                    // RunSingleStepMethod that means one thrown by the ended delegate, since
                    // SyncRunWithEvents catches the rest.
                    ret = (int)EnumResultType.InnerException;
                }
                ViewData.IsRunning = false;
                // A stop requested during the run wins over the work's own result: for example,
                // the work returns 0 but IsStopping is true, so the result becomes Stopped and the
                // flag is cleared for the next run.
                if (ViewData.IsStopping)
                {
                    ret = (int)EnumResultType.Stopped;
                    ViewData.IsStopping = false;
                }
                // This overwrites the value SyncRunWithEvents stored, so the result delegate sees
                // the stop-adjusted outcome.
                ViewData.ResultValue = ret;
                OnVMReturnResult();
            });
        }

        /// <summary>
        /// 单步执行
        /// </summary>
        /// <param name="operateType"></param>
        /// <param name="func"></param>
        protected void RunSingleStepMethod(EnumCommonRegisterOperateType operateType, Func<int> method)
        {
            // Each call fires the started delegate, then the method, then the ended delegate, then
            // the result delegate, all on one pool thread. A null method throws inside the inner
            // lambda and is reported as InnerException.
            SingleThreadRun(() => SyncRunWithEvents(operateType, () => method(), null));
        }

        #endregion

        protected void StopInTask(Action act, bool isShowCancel)
        {
            if (isShowCancel)
            {
                // Without isShowCancel the flag stays false, so the run finishes with whatever
                // code the work returns rather than Stopped.
                ViewData.IsStopping = true;
            }

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // act runs on a separate pool thread, and any exception it throws is swallowed, so
                // the caller never learns that it failed.
                try { act?.Invoke(); }
                catch { }
            });
        }
    }
}
