/*
 * Bindable base for view data, tracking run and stop flags, the current operation and the last
 * result; each public setter except CurrentOperate's raises a property change so bound views
 * refresh.
 */
using CommonRegister.Enums;
using System.Runtime.CompilerServices;
using TS.MvvmLight;

namespace CommonRegister.Models
{
    internal class ViewDataBase : BindBase
    {
        private bool _isStopping;
        private bool _isRunning;
        
        private EnumCommonRegisterOperateType _CurrentOperate;
        private int _resultValue;
        private RunInfo _resultInfo;

        #region Property  

        public bool IsStopping
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _isStopping;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isStopping = value;
                RaisePropertyChanged(nameof(IsStopping));
            }
        }
        
        public bool IsRunning
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _isRunning;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isRunning = value;
                RaisePropertyChanged(nameof(IsRunning));
            }
        }

        public int ResultValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _resultValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _resultValue = value;
                // ResultType is computed from the same field, so both names are raised; without
                // the second, views bound to ResultType would keep the old value.
                this.RaisePropertyChanged("ResultValue");
                this.RaisePropertyChanged("ResultType");
            }
        }

        public EnumResultType ResultType
        {
            // A plain cast: ResultValue 2 reads as (EnumResultType)2, and values with no matching
            // member are passed through unchecked.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (EnumResultType)_resultValue;
        }

        public RunInfo ResultInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _resultInfo;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _resultInfo = value;
                this.RaisePropertyChanged("ResultInfo");
            }
        }

        public EnumCommonRegisterOperateType CurrentOperate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _CurrentOperate;
            // Settable only inside the assembly and raises no change notification, so bound views
            // see a new value only when they read it again.
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set => _CurrentOperate = value;
        }

        #endregion
    }
}
