using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Sunshine_v5
{
    /// <summary>
    /// Base of the managers and bindable models. OnPropertyChanged with no argument raises the
    /// change for the calling property.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
