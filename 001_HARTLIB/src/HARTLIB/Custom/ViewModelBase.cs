using System.ComponentModel;

namespace HARTLIB.Custom
{
    /// <summary>
    /// Base for classes that a view binds to. Subclasses call OnPropertyChanged from their setters.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
