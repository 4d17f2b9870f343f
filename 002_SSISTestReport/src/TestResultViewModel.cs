/*
 * Holds one displayed test row: identity fields set at construction plus run details copied from a
 * unit or live test result. Every setter raises a change notice for its property. Each call to
 * either Set method overwrites the times and outcome. The error model is created by the first call
 * and updated in place by later ones.
 */
namespace SSIS.Test.Report
{
    using System;

    internal class TestResultViewModel : BaseViewModel
    {
        private string _repositoryName;
        private string _testName;
        private string _testDescription;
        private string _packageName;
        private string _executablePath;
        private DateTime? _startedAt;
        private DateTime? _finishedAt;
        private TestOutcome? _testOutcome;
        /// <summary>
        /// Null until a unit result arrives; live results leave all three unset.
        /// </summary>
        private bool? _isSetupSuccess;
        private bool? _isVerificationSuccess;
        private bool? _isTeardownSuccess;
        private ErrorViewModel _errors;
        /// <summary>
        /// Number of times this row's test has started, raised by the progress view model. It
        /// decides which finish updates the counters.
        /// </summary>
        private int _executions;

        /// <summary>
        /// Set only by the constructor. Together with ExecutablePath it locates the row for an
        /// incoming event.
        /// </summary>
        public string TestId { get; private set; }

        public string RepositoryName
        {
            get { return _repositoryName; }
            set { _repositoryName = value; NotifyPropertyChanged("RepositoryName"); }
        }
        public string TestName
        {
            get { return _testName; }
            set { _testName = value; NotifyPropertyChanged("TestName"); }
        }
        public string TestDescription
        {
            get { return _testDescription; }
            set { _testDescription = value; NotifyPropertyChanged("TestDescription"); }
        }
        public string PackageName
        {
            get { return _packageName; }
            set { _packageName = value; NotifyPropertyChanged("PackageName"); }
        }
        public string ExecutablePath
        {
            get { return _executablePath; }
            set { _executablePath = value; NotifyPropertyChanged("ExecutablePath"); }
        }
        public DateTime? StartedAt
        {
            get { return _startedAt; }
            set { _startedAt = value; NotifyPropertyChanged("StartedAt"); }
        }
        public DateTime? FinishedAt
        {
            get { return _finishedAt; }
            set { _finishedAt = value; NotifyPropertyChanged("FinishedAt"); }
        }
        public TestOutcome? TestOutcome
        {
            get { return _testOutcome; }
            set { _testOutcome = value; NotifyPropertyChanged("TestOutcome"); }
        }
        public bool? IsSetupSuccess
        {
            get { return _isSetupSuccess; }
            set { _isSetupSuccess = value; NotifyPropertyChanged("IsSetupSuccess"); }
        }
        public bool? IsVerificationSuccess
        {
            get { return _isVerificationSuccess; }
            set { _isVerificationSuccess = value; NotifyPropertyChanged("IsVerificationSuccess"); }
        }
        public bool? IsTeardownSuccess
        {
            get { return _isTeardownSuccess; }
            set { _isTeardownSuccess = value; NotifyPropertyChanged("IsTeardownSuccess"); }
        }
        public ErrorViewModel Errors
        {
            get { return _errors; }
            // HasErrors is derived from Errors, so it is raised here as well.
            set { _errors = value; NotifyPropertyChanged("Errors"); NotifyPropertyChanged("HasErrors"); }
        }
        public bool HasErrors
        {
            get
            {
                // Null means no result has arrived yet. Otherwise errors and exceptions are added;
                // 0 errors and 2 exceptions gives true.
                if (ReferenceEquals(Errors, null))
                    return false;
                return Errors.ErrorsCount + Errors.ExceptionsCount > 0;
            }
        }
        public int Executions
        {
            get { return _executions; }
            set { _executions = value; NotifyPropertyChanged("Executions"); }
        }

        public TestResultViewModel(string testId, string repositoryName, string testName, string testDescription, string packageName, string executablePath)
        {
            TestId = testId;
            RepositoryName = repositoryName;
            TestName = testName;
            TestDescription = testDescription;
            PackageName = packageName;
            ExecutablePath = executablePath;
        }

        public void SetLiveTestResults(LiveTestResult result)
        {
            StartedAt = result.StartedAt;
            FinishedAt = result.FinishedAt;
            TestOutcome = result.TestOutcome;
            // Later results reuse the existing error model, so the Errors setter does not run and
            // HasErrors must be raised by hand.
            if (ReferenceEquals(Errors, null))
                Errors = new ErrorViewModel(result.Exceptions, result.Package.GetErrors());
            else
            {
                Errors.SetErrors(result.Package.GetErrors());
                Errors.SetExceptions(result.Exceptions);
                NotifyPropertyChanged("HasErrors");
            }
        }

        /// <summary>
        /// Same steps as the live version, plus the setup, verification and teardown flags.
        /// </summary>
        public void SetUnitTestResults(UnitTestResult result)
        {
            StartedAt = result.StartedAt;
            FinishedAt = result.FinishedAt;
            TestOutcome = result.TestOutcome;
            IsSetupSuccess = result.IsSetupSuccess;
            IsVerificationSuccess = result.IsVerificationSuccess;
            IsTeardownSuccess = result.IsTeardownSuccess;
            if (ReferenceEquals(Errors, null))
                Errors = new ErrorViewModel(result.Exceptions, result.Package.GetErrors());
            else
            {
                Errors.SetErrors(result.Package.GetErrors());
                Errors.SetExceptions(result.Exceptions);
                NotifyPropertyChanged("HasErrors");
            }
        }
    }
}
