/*
 * Relays view-model events to every WPF view that is currently loaded. The static constructor
 * creates a shared registry and its lock, then subscribes once to three static events on
 * RegisterViewModelBase. Each event goes through NotifyEveryView to the instances in the registry.
 * Instances join the registry on Loaded and leave it on Unloaded. Start notifications run on the
 * thread that raised them, so a view can answer through the shared arg. End and result
 * notifications are queued to each view's dispatcher.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.ViewModels;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// Subclasses react through the virtual hooks rather than their own Loaded and Unloaded
    /// handlers, because the base handlers also maintain the shared registry.
    /// </summary>
    public class ViewControlBase : UserControl
    {
        /// <summary>
        /// Shared by every instance of every subclass. A view is notified only between its Loaded
        /// and Unloaded, so a view that has not been shown yet receives nothing.
        /// </summary>
        private static List<ViewControlBase> _lstLoadedView;
        /// <summary>
        /// Taken when a view is added, when it is removed and when the snapshot is copied, so these
        /// steps never overlap.
        /// </summary>
        private static object lockobj;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ViewControlBase()
        {
            // The list and the lock must exist before subscribing, because an event raised right
            // after subscription would reach NotifyEveryView, which uses both.
            _lstLoadedView = new List<ViewControlBase>();
            lockobj = new object();
            // A static constructor runs once per type, so the handlers are attached once however
            // many views are created.
            InitViewModelEvents();
        }

        /// <summary>
        /// 初始化ViewModel事件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitViewModelEvents()
        {
            // If subscribing fails, the error is swallowed and the type still loads, but views
            // then get no relayed events.
            try
            {
                //先绑定事件
                RegisterViewModelBase.VMActionProcessStartedWithArg += (operatetype, arg, viewdata) => NotifyEveryView((view) => view.VMOperateStarted(operatetype, arg, viewdata));
                RegisterViewModelBase.VMActionProcessEnded += (operatetype, viewData) => NotifyEveryView((view) => view.VMProcessEnded(operatetype, viewData));
                RegisterViewModelBase.VMActionResult += (resultType, viewData) => NotifyEveryView((view) => view.VMResult(resultType, viewData));
            }
            catch
            {
                //忽略错误，不做处理
            }        
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void NotifyEveryView(Action<ViewControlBase> act)
        {
            // Each view's call is wrapped on its own, so an exception from one view is swallowed
            // and the rest are still notified. The views loaded at this moment are copied under the
            // lock that Loaded and Unloaded take.
            ViewControlBase[] views;
            lock (lockobj)
            {
                views = _lstLoadedView.ToArray();
            }
            for (int i = 0; i < views.Length; i++)
            {
                try
                {
                    act?.Invoke(views[i]);
                }
                catch (Exception) { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewControlBase()
        {
            // List.Add accepts duplicates, so each Loaded adds one entry and each Unloaded removes
            // one; the two must stay paired for a view to be notified once.
            this.Loaded += ViewsBase_Loaded;
            this.Unloaded += ViewsBase_Unloaded;
        }

        /// <summary>
        /// 当前窗口
        /// </summary>
        public DialogBase ParentWindow { get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ViewsBase_Loaded(object sender, RoutedEventArgs e)
        {
            LogHelper.WriteLog(string.Format("[ViewControlBase:{0}]Loaded", this.GetType()));

            // This is null when the hosting window is not a DialogBase; CloseParentWindow depends
            // on it being set.
            ParentWindow = Window.GetWindow(this) as DialogBase;
            try
            {
                try
                {
                    lock (lockobj)
                    {
                        // The view registers before OnViewLoad runs, so events raised during
                        // OnViewLoad already reach it. If OnViewLoad throws, the view stays
                        // registered but its flow direction is not set.
                        _lstLoadedView.Add(this);
                    }
                    OnViewLoad();


                    // When IsArabel is true the layout is mirrored to RightToLeft; otherwise it is
                    // explicitly reset to LeftToRight.
                    if (ResourceDictionaryHelper.IsArabel)
                    {
                        ViewHelper.SetFlowDirection(this, FlowDirection.RightToLeft);
                    }
                    else
                    {
                        ViewHelper.SetFlowDirection(this, FlowDirection.LeftToRight);
                    }
                }
                catch (Exception error)
                {
                    LogHelper.WriteErrorLog("{0}在ViewsBase_Loaded中注册时出错:{1}", error.Message, this.GetType());
                }
            }
            catch (Exception error)
            {
                LogHelper.WriteErrorLog("{0}发生未处理异常:{1}", error.Message, this.GetType());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ViewsBase_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LogHelper.WriteLog(string.Format("[ViewControlBase:{0}]Unloaded", this.GetType()));
                // The subclass hook runs while the view is still registered.
                OnviewUnloaded();
            }
            catch (Exception error)
            {
                LogHelper.WriteErrorLog("{0}在ViewsBase_Unloaded历出错:{1}", error.Message, this.GetType());
            }
            finally
            {
                // Removal sits in finally, so the view leaves the registry even if OnviewUnloaded
                // throws.
                lock (lockobj)
                {
                    _lstLoadedView.Remove(this);
                }
            }
        }

        /// <summary>
        /// 关闭当前窗口
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void CloseParentWindow()
        {
            // Dispatcher.Invoke blocks the caller until the window has closed on the UI thread, so
            // this can be called from a background thread.
            this.Dispatcher.Invoke(() => { ParentWindow.Close(); });
        }

        /// <summary>
        /// 当界面Loaded时被调用
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnViewLoad()
        {
        }

        /// <summary>
        /// 界面Unloaded时被调用
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnviewUnloaded()
        { }


        /// <summary>
        /// Runs synchronously on the raising thread, not the UI thread. An override can set
        /// arg.ReturnObj to report back to the raiser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void OnViewStartOperate(EnumCommonRegisterOperateType operatetype, VMArg<object, bool> arg, ViewDataBase viewdata)
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void OnViewUpdateProgress(EnumCommonRegisterOperateType operateType, double percent, RunInfo progressInfo, ViewDataBase viewdata)
        { }


        /// <summary>
        /// Runs later on this view's UI thread via BeginInvoke.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void OnViewProcessEnded(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        { }


        /// <summary>
        /// Runs on this view's UI thread. It is called only if logging viewData.CurrentOperate
        /// succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void OnViewShowResult(EnumResultType resultType, ViewDataBase operateResultInfo)
        { }

        /// <summary>
        /// 外部调用开始操作时
        /// </summary>
        /// <param name="operatetype"></param>
        /// <param name="arg"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VMOperateStarted(EnumCommonRegisterOperateType operatetype, VMArg<object, bool> arg, ViewDataBase viewdata)
        {
            try
            {
                LogHelper.WriteLog($"外部调用{operatetype},方法:{this.GetType()}");
                OnViewStartOperate(operatetype, arg, viewdata);
            }
            catch (Exception error)
            {
                // All views receive the same arg, so a failure here sets false for the raiser. A
                // view notified after this one can still overwrite that value.
                arg.ReturnObj = false;
                LogHelper.WriteErrorLog("{0}出错,VM:{1}", error.Message, this.GetType());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VMProcessEnded(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            // BeginInvoke queues the work and returns at once. The raiser does not wait for any
            // view, and an exception inside the hook is logged on the UI thread instead of
            // reaching NotifyEveryView.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    OnViewProcessEnded(operatetype, viewData);
                }
                catch (Exception error)
                {
                    LogHelper.WriteErrorLog("OnViewStopOperate出错,原因:{0},VM:{1}", error.Message, this.GetType());
                }
            }));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VMResult(EnumResultType resultType, ViewDataBase viewData)
        {
            // Queued like VMProcessEnded, so each view shows the result on its own UI thread after
            // the raiser has moved on.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    // A null viewData throws here, so the error is logged and OnViewShowResult is not
                    // called.
                    LogHelper.WriteLog($"外部返回{viewData.CurrentOperate}的结果{resultType},VM:{this.GetType()}");
                    OnViewShowResult(resultType, viewData);
                }
                catch (Exception error)
                {
                    LogHelper.WriteErrorLog("{0},VM:{1}", error.Message, this.GetType());
                }
            }));
        }


    }
}
