/*
 * Wraps one action as a command that is always enabled: CanExecute returns true, CanExecuteChanged
 * keeps no handlers, and Execute ignores its parameter and does nothing for a null action.
 */
using System;
using System.Windows.Input;

namespace IxdeNia.ViewModels
{
    /// <summary>
    /// 无参数命令，始终可执行
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;

        public RelayCommand(Action execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute?.Invoke();
        }
    }
}
