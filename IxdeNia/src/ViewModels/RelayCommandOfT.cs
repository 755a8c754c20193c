/*
 * Like RelayCommand, but the bound parameter is passed to an action typed T.
 */
using System;
using System.Globalization;
using System.Windows.Input;

namespace IxdeNia.ViewModels
{
    /// <summary>
    /// 带参数的命令，始终可执行；CommandParameter 转为 T（如 XAML 中的 "1" 转为 int）
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public RelayCommand(Action<T> execute)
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
            // Null gives default(T), which is 0 for int, and a value that is already a T is passed
            // as is.
            if (parameter == null || parameter is T)
            {
                _execute?.Invoke(parameter == null ? default(T) : (T)parameter);
                return;
            }
            // Anything else goes through Convert.ChangeType with the invariant culture, so "1.5"
            // becomes 1.5 for double; a value it cannot convert throws.
            _execute?.Invoke((T)Convert.ChangeType(parameter, typeof(T), CultureInfo.InvariantCulture));
        }
    }
}
