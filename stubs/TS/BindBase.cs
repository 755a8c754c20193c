// Stand-in for TS.MvvmLight.BindBase of the maker's TS.MvvmLight library: a bindable base class.
using System.ComponentModel;

namespace TS.MvvmLight
{
    public class BindBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
