/*
 * Drives the view-model base through a thin subclass that exposes its protected run, single-step,
 * stop and stop-check calls. It watches the static started, result and ended events to check
 * result codes and ViewData state. Every handler filters on the test's own ViewData and is removed
 * in finally, because these events are static and every view model raises them.
 */
using System;
using System.Threading;
using CommonRegister.Enums;
using CommonRegister.Models;
using CommonRegister.ViewModels;
using Xunit;

namespace Tests.CommonRegister
{
    internal class TestViewModel : RegisterViewModelBase<ViewDataBase>
    {
        public TestViewModel()
        {
            BindPropChange();
        }

        /// <summary>
        /// Run always reports as GetAuth and RunSingle as LogOn, so the tests can check
        /// CurrentOperate.
        /// </summary>
        internal int Run(Func<int> func) => SyncRunWithEvents(EnumCommonRegisterOperateType.GetAuth, func);

        internal void RunSingle(Func<int> func) => RunSingleStepMethod(EnumCommonRegisterOperateType.LogOn, func);

        internal void Stop() => StopInTask(null, true);

        internal bool NeedStop() => OnVMNeedStop();
    }

    /// <summary>
    /// Result codes of the view-model base: stop 200001, exception 200003, veto 200005.
    /// </summary>
    [Collection(AccountCollection.Name)]
    public class ViewModelBaseTests
    {
        [Fact]
        public void Run_GivesTheResult_ExceptionsAre200003_AndEndIsAlwaysReported()
        {
            var vm = new TestViewModel();
            var ended = 0;
            // Counts only events for this instance's ViewData, since other view models raise the
            // same static event.
            Action<EnumCommonRegisterOperateType, ViewDataBase> onEnded = (op, data) => { if (data == vm.ViewData) ended++; };
            RegisterViewModelBase.VMActionProcessEnded += onEnded;
            try
            {
                Assert.Equal(0, vm.Run(() => 0));
                Assert.Equal(EnumResultType.Success, vm.ViewData.ResultType);
                Assert.Equal(EnumCommonRegisterOperateType.GetAuth, vm.ViewData.CurrentOperate);

                // A nonzero code from the function is returned unchanged and mapped to its result
                // type, here 100301 to LogicUserTokenError.
                Assert.Equal(100301, vm.Run(() => 100301));
                Assert.Equal(EnumResultType.LogicUserTokenError, vm.ViewData.ResultType);

                // The exception is caught and turned into 200003 rather than rethrown.
                Assert.Equal(200003, vm.Run(() => throw new InvalidOperationException("boom")));
                Assert.Equal(EnumResultType.InnerException, vm.ViewData.ResultType);
                // Three runs give three ended events: the end is reported on success, on an error
                // code and on an exception.
                Assert.Equal(3, ended);
            }
            finally
            {
                RegisterViewModelBase.VMActionProcessEnded -= onEnded;
            }
        }

        [Fact]
        public void StartSubscriberVeto_Gives200005_WithoutRunning()
        {
            var vm = new TestViewModel();
            // A started subscriber that sets ReturnObj to false refuses the run before func is
            // called.
            Action<EnumCommonRegisterOperateType, VMArg<object, bool>, ViewDataBase> veto = (op, arg, data) => { if (data == vm.ViewData) arg.ReturnObj = false; };
            RegisterViewModelBase.VMActionProcessStartedWithArg += veto;
            try
            {
                var ran = false;
                Assert.Equal(200005, vm.Run(() => { ran = true; return 0; }));
                Assert.False(ran);
                Assert.Equal(EnumResultType.Refused, vm.ViewData.ResultType);
            }
            finally
            {
                RegisterViewModelBase.VMActionProcessStartedWithArg -= veto;
            }
        }

        [Fact]
        public void StopDuringASingleStep_Gives200001_AndClearsTheStop()
        {
            var vm = new TestViewModel();
            var result = new ManualResetEventSlim();
            var reported = EnumResultType.Success;
            // RunSingle reports its result asynchronously, so the handler signals an event that
            // the test waits on.
            Action<EnumResultType, ViewDataBase> onResult = (type, data) => { if (data == vm.ViewData) { reported = type; result.Set(); } };
            RegisterViewModelBase.VMActionResult += onResult;
            try
            {
                // The step asks for a stop from inside itself and still returns 0; the stop wins,
                // giving Stopped and 200001.
                vm.RunSingle(() => { vm.Stop(); return 0; });
                // Ten seconds bounds the wait, so a result that never comes fails the test instead
                // of hanging it.
                Assert.True(result.Wait(TimeSpan.FromSeconds(10)));
                Assert.Equal(EnumResultType.Stopped, reported);
                Assert.Equal(200001, vm.ViewData.ResultValue);
                Assert.False(vm.ViewData.IsStopping);
                Assert.False(vm.ViewData.IsRunning);

                // A pending stop also overrides the result of a step run by hand.
                vm.ViewData.ResultValue = 0;
                vm.Stop();
                // NeedStop sees the pending stop and sets ResultType to Stopped even though
                // ResultValue was 0.
                Assert.True(vm.NeedStop());
                Assert.Equal(EnumResultType.Stopped, vm.ViewData.ResultType);
            }
            finally
            {
                RegisterViewModelBase.VMActionResult -= onResult;
            }
        }
    }
}
