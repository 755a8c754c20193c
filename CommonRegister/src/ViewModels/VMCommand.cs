/*
 * Adapts a pair of delegates to ICommand so a command source in the view can invoke view-model
 * code; Execute runs the action only when CanExecute agrees, and CanExecute defers to the optional
 * predicate, treating its absence as always enabled.
 */
using System;
using System.Windows.Input;

namespace CommonRegister.ViewModels
{
    internal class VMCommand : ICommand
    {
        /// <summary>
        /// Optional; when null, the command is always enabled and no requery handlers are
        /// registered.
        /// </summary>
        private Func<object, bool> _canExecute; //命令执行函数控制link参数
        private Action<object> _execute;

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Handlers are attached to CommandManager.RequerySuggested, so the predicate is
                // re-evaluated when WPF suggests a requery; without a predicate they are dropped,
                // because the answer never changes.
                if (_canExecute != null)
                    System.Windows.Input.CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (_canExecute != null)
                    System.Windows.Input.CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>
        /// ICommand接口构造函数，用绑定的方式实现ICommand接口
        /// </summary>
        /// <param name="execute"></param>
        public VMCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        /// ICommand接口构造函数，用绑定的方式实现ICommand接口
        /// </summary>
        /// <param name="execute"></param>
        /// <param name="canExecute"></param>
        public VMCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// 实现CanExecute 方法
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            if (_canExecute == null)
            {
                return true;
            }
            else
            {
                return _canExecute(parameter);
            }
        }

        /// <summary>
        /// 实现Execute 方法
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // CanExecute is checked again here, so a direct call that bypasses the UI still
            // respects the predicate; a null action makes the call do nothing.
            if (_execute != null && CanExecute(parameter))
            {
                _execute(parameter);
            }
        }

    }
}
