/*
 * Base class for view models: a setter calls OnPropertyChanged with the property's name so
 * bindings re-read it, and nothing is raised while no one subscribes.
 */
using System.ComponentModel;

namespace IxdeNia.ViewModels
{
    /// <summary>
    /// 视图模型基类：属性更改通知
    /// </summary>
    public class ContextBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知界面属性已更改；可在任意线程调用
        /// </summary>
        /// <param name="propertyName">属性名</param>
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
