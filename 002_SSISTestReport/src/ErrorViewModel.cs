namespace SSIS.Test.Report
{
    using System;
    using System.Collections.Generic;
    using SSIS.Test.Collections;
    using SSIS.Test.Dts;

    /// <summary>
    /// The exceptions and package errors of a test or a run. Both lists are refreshed in place, so
    /// a view bound to them keeps its collections.
    /// </summary>
    internal class ErrorViewModel : BaseViewModel
    {
        public FastObservableCollection<Exception> Exceptions { get; } = new FastObservableCollection<Exception>();

        public FastObservableCollection<DtsError> Errors { get; } = new FastObservableCollection<DtsError>();

        public int ExceptionsCount => Exceptions.Count;

        public int ErrorsCount => Errors.Count;

        public ErrorViewModel(IEnumerable<Exception> exceptions, IEnumerable<DtsError> errors)
        {
            SetExceptions(exceptions);
            SetErrors(errors);
        }

        public void SetExceptions(IEnumerable<Exception> exceptions)
        {
            Exceptions.Clear();
            foreach (var exception in exceptions)
                Exceptions.Add(exception);
            NotifyPropertyChanged("ExceptionsCount");
        }

        public void SetErrors(IEnumerable<DtsError> errors)
        {
            Errors.Clear();
            foreach (var error in errors)
                Errors.Add(error);
            NotifyPropertyChanged("ErrorsCount");
        }
    }
}
