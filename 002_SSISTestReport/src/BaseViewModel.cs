/*
 * Base class for the report's view models: a subclass calls NotifyPropertyChanged with a property
 * name so that bound views read that property again.
 */
namespace SSIS.Test.Report
{
    using System.ComponentModel;

    internal abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
