/*
 * Drives the test progress display for either a unit test engine or a live test engine; the
 * constructor used decides which. Each constructor subscribes to the engine's started, finished
 * and state events, builds the result rows and starts the run on a thread of its own. The handlers
 * go through UpdateTestResult, which finds the matching row and updates it and the pass and finish
 * counters. CurrentTestIndex then raises the notices that refresh the counters and error flags.
 * When the engine reports Finished or Aborted, coverage rows are appended. Stop aborts the engine,
 * then aborts the threads after a fixed wait.
 */
namespace SSIS.Test.Report
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Windows.Input;
    using SSIS.Test.Collections;
    using SSIS.Test.Report.Resources;

    /// <summary>
    /// These are bit flags, so All is 0x03F. TestResults filters only on a single flag; All or any
    /// combination of flags shows the unfiltered list.
    /// </summary>
    [Flags]
    internal enum TestOutcomeFilter
    {
        Failed = 0x001,
        Inconclusive = 0x002,
        Passed = 0x004,
        InProgress = 0x008,
        Error = 0x010,
        Unknown = 0x020,
        All = Failed | Inconclusive | Passed | InProgress | Error | Unknown
    }

    internal class TestProgressViewModel : BaseViewModel
    {
        private TestOutcomeFilter _filter = TestOutcomeFilter.All;
        private RelayCommand _stopCommand;
        private RelayCommand _setFilterCommand;
        private RelayCommand _moveDownCommand;
        private RelayCommand _moveUpCommand;
        private IEnumerable<TestResultViewModel> _filteredResults;
        /// <summary>
        /// Row count of the list that TestResults last returned, recomputed on each read of it.
        /// MoveDownCommand uses it as a bound.
        /// </summary>
        private int _filteredTestCount;
        private int _passedTestCount;
        private int _finishedTestCount;
        private readonly IUnitTestEngine _unitTestEngine;
        private readonly ILiveTestEngine _liveTestEngine;
        /// <summary>
        /// Runs the engine; Wait aborts it if it is still in one of the listed states after the
        /// stop wait.
        /// </summary>
        private readonly Thread _testThread;
        private int _currentTestIndex;
        private TestResultViewModel _selectedTest;
        /// <summary>
        /// -1 means no row is selected.
        /// </summary>
        private int _selectedTestIndex = -1;
        private EngineState _engineState;
        private readonly FastObservableCollection<TestResultViewModel> _testResults = new FastObservableCollection<TestResultViewModel>();
        private readonly FastObservableCollection<TestCoverageViewModel> _testsCoverage = new FastObservableCollection<TestCoverageViewModel>();

        public ICommand StopCommand => _stopCommand ??
            (_stopCommand = new RelayCommand(a => Stop()));

        public ICommand SetFilterCommand => _setFilterCommand ??
            (_setFilterCommand = new RelayCommand(p => SetFilter((TestOutcomeFilter)p)));

        public ICommand MoveDownCommand => _moveDownCommand ??
            (_moveDownCommand = new RelayCommand(a =>
            {
                // Stops at the last row of both the filtered list and the full list. Example: with
                // 10 rows filtered down to 3, index 2 is the last one reachable.
                if (SelectedTestIndex < _filteredTestCount - 1 && SelectedTestIndex < _testResults.Count - 1)
                    SelectedTestIndex++;
            }));

        public ICommand MoveUpCommand => _moveUpCommand ??
            (_moveUpCommand = new RelayCommand(a =>
            {
                if (SelectedTestIndex > 0)
                    SelectedTestIndex--;
            }));

        /// <summary>
        /// True only when the unit test constructor was used; the live constructor leaves
        /// _unitTestEngine null.
        /// </summary>
        public bool IsUnitTest => !ReferenceEquals(_unitTestEngine, null);

        public int CurrentTestIndex
        {
            get { return _currentTestIndex; }
            // The counter texts and HasErrors are computed from fields that UpdateTestResult
            // changes without raising any notice. A change to this index is what refreshes them in
            // the view.
            set
            {
                _currentTestIndex = value;
                NotifyPropertyChanged("CurrentTestIndex");
                NotifyPropertyChanged("PassedTestCounterText");
                NotifyPropertyChanged("FinishedTestCounterText");
                NotifyPropertyChanged("HasErrors");
                NotifyPropertyChanged("HasLiveTestErrors");
            }
        }

        public int TestsCount { get; private set; }

        /// <summary>
        /// Example: 7 passed out of 10 tests reads "7/10" followed by the localized word.
        /// </summary>
        public string PassedTestCounterText => string.Format("{0}/{1} {2}", _passedTestCount, TestsCount, Strings.passed);

        public string FinishedTestCounterText => string.Format("{0}/{1} {2}", _finishedTestCount, TestsCount, Strings.finished);

        public TestResultViewModel SelectedTest
        {
            get { return _selectedTest; }
            set { _selectedTest = value; NotifyPropertyChanged("SelectedTest"); }
        }

        public int SelectedTestIndex
        {
            get { return _selectedTestIndex; }
            set { _selectedTestIndex = value; NotifyPropertyChanged("SelectedTestIndex"); }
        }

        public FastObservableCollection<TestResultViewModel> TestResults
        {
            get
            {
                // Only a single flag selects a subset; All and combined flags fall through to
                // default.
                switch (_filter)
                {
                    case TestOutcomeFilter.Error:
                        _filteredResults = _testResults.Where(e => e.TestOutcome == TestOutcome.Error);
                        break;
                    case TestOutcomeFilter.Passed:
                        _filteredResults = _testResults.Where(e => e.TestOutcome == TestOutcome.Passed);
                        break;
                    case TestOutcomeFilter.Failed:
                        _filteredResults = _testResults.Where(e => e.TestOutcome == TestOutcome.Failed);
                        break;
                    case TestOutcomeFilter.Inconclusive:
                        _filteredResults = _testResults.Where(e => e.TestOutcome == TestOutcome.Inconclusive);
                        break;
                    case TestOutcomeFilter.InProgress:
                        _filteredResults = _testResults.Where(e => e.TestOutcome == TestOutcome.InProgress);
                        break;
                    case TestOutcomeFilter.Unknown:
                        _filteredResults = _testResults.Where(e => e.TestOutcome == TestOutcome.Unknown);
                        break;
                    default:
                        _filteredResults = null;
                        break;
                }

                if (_filteredResults != null)
                {
                    // A filtered read builds a new snapshot collection, so a row whose outcome
                    // changes later is not added or removed until TestResults is read again. The
                    // unfiltered read returns the live collection itself.
                    var filteredResults = new FastObservableCollection<TestResultViewModel>(_filteredResults);
                    _filteredTestCount = filteredResults.Count;
                    return filteredResults;
                }

                _filteredTestCount = _testResults.Count;

                return _testResults;
            }
        }

        public FastObservableCollection<TestCoverageViewModel> TestsCoverage => _testsCoverage;

        public string EngineStateText => string.Format("{0} : {1}", Strings.Status, EngineState);

        public EngineState EngineState
        {
            get { return _engineState; }
            set { _engineState = value; NotifyPropertyChanged("EngineState"); NotifyPropertyChanged("EngineStateText"); }
        }

        public bool HasErrors
        {
            get
            {
                // In unit mode any test not yet passed counts, so this stays true while tests are
                // still running. Example: 8 passed of 10 gives true.
                if (_unitTestEngine != null)
                    return _passedTestCount != TestsCount;
                if (_liveTestEngine != null)
                    return _liveTestEngine.AllErrors.Count > 0;
                throw new InvalidOperationException("No unit or integration test engine initialized.");
            }
        }

        public bool HasLiveTestErrors => _liveTestEngine != null && _liveTestEngine.AllErrors.Count > 0;
        /// <summary>
        /// Built anew on each read from the live engine's exceptions and errors.
        /// </summary>
        public ErrorViewModel LiveTestErrors
        {
            get
            {
                var exceptions = _liveTestEngine.GetAllTestExceptions();

                return new ErrorViewModel(exceptions, _liveTestEngine.AllErrors);
            }
        }

        public TestProgressViewModel(ILiveTestEngine engine, string repository, string packageName)
        {
            _liveTestEngine = engine;
            // Handlers are attached before the thread starts so the view receives every event from
            // the run.
            _liveTestEngine.TestStarted += OnLiveTestStarted;
            _liveTestEngine.TestFinished += OnLiveTestFinished;
            _liveTestEngine.EngineStateChanged += OnEngineStateChanged;
            // One row per action of each live test, each starting as Unknown. TestsCount is the
            // sum of ActionCount; live tests with 3 and 2 actions give 5.
            foreach (var liveTest in _liveTestEngine.LiveTests)
            {
                foreach (var actionInfo in liveTest.ActionInfos)
                {
                    _testResults.Add(new TestResultViewModel(liveTest.Id, liveTest.RepositoryName, liveTest.TestName,
                        actionInfo.ActionDescription, liveTest.PackageName, actionInfo.ExecutablePath)
                    { TestOutcome = TestOutcome.Unknown });
                }
            }
            TestsCount = _liveTestEngine.LiveTests.Sum(e => e.ActionCount);
            EngineState = _liveTestEngine.EngineState;
            _testThread =
                new Thread(() =>
                {
                    _liveTestEngine.ExecutePackage(repository, packageName);
                    // Once the run returns, setting the index raises a last refresh of the
                    // counters and error flags.
                    CurrentTestIndex = TestsCount;
                }) { Name = "Live Engine Thread" };
            _testThread.Start();
        }

        /// <summary>
        /// Builds one row per unit test and runs the engine's tests on a thread of their own.
        /// </summary>
        public TestProgressViewModel(IUnitTestEngine engine)
        {
            _unitTestEngine = engine;
            _unitTestEngine.TestStarted += OnUnitTestStarted;
            _unitTestEngine.TestFinished += OnUnitTestFinished;
            _unitTestEngine.EngineStateChanged += OnEngineStateChanged;
            foreach (var unitTest in _unitTestEngine.UnitTests)
                _testResults.Add(GetEmptyTestResultViewModel(unitTest));
            // One row per unit test, so the count matches the rows built above.
            TestsCount = _unitTestEngine.UnitTests.Count;
            EngineState = _unitTestEngine.EngineState;
            _testThread =
                new Thread(() =>
                {
                    _unitTestEngine.ExecuteTests();
                    // A last refresh of the counters and error flags after ExecuteTests returns.
                    CurrentTestIndex = TestsCount;
                }) { Name = "Unit Engine Thread" };
            _testThread.Start();
        }

        private void SetCoverageData()
        {
            ReadOnlyCollection<RepositoryTestCoverage> testsCoverage;
            if (_unitTestEngine != null)
                testsCoverage = _unitTestEngine.TestsCoverage;
            else if (_liveTestEngine != null)
                testsCoverage = _liveTestEngine.TestsCoverage;
            else
                throw new InvalidOperationException("Test engine is not initialized.");

            // Coverage is flattened into rows in tree order with a running number from 1: a
            // repository row, then each package row followed by its executable rows. Example: one
            // repository with two packages of one executable each gives 1 repository, 2 package, 3
            // executable, 4 package, 5 executable.
            var i = 0;
            foreach (var repoCoverage in testsCoverage)
            {
                // Labels carry child counts in brackets; a repository with 2 packages reads "Name
                // [2]".
                var repositoryName = repoCoverage.RepositoryName + " [" + repoCoverage.PackagesCoverage.Count + "]";
                var details = repoCoverage.GetDetails();
                _testsCoverage.Add(new TestCoverageViewModel(repositoryName, null, null, null, null, ++i, details));
                foreach (var packageCoverage in repoCoverage.PackagesCoverage)
                {
                    var packageName = packageCoverage.PackageName + " [" + packageCoverage.ExecutablesCoverage.Count + "]";
                    details = packageCoverage.GetDetails();
                    _testsCoverage.Add(new TestCoverageViewModel(null, packageName, null, packageCoverage.TestsCount, packageCoverage.TestsCoverage, ++i, details));
                    foreach (var execCoverage in packageCoverage.ExecutablesCoverage)
                    {
                        details = execCoverage.GetDetails();
                        _testsCoverage.Add(new TestCoverageViewModel(null, null, execCoverage.ExecutablePath, execCoverage.TestsCount, null, ++i, details));
                    }
                }
            }
        }

        internal void SaveResultsAndCoverageToHtml(string path)
        {
            // The unit engine is checked first. Nothing is saved while the engine is InProgress or
            // when it has neither results nor coverage.
            if (!ReferenceEquals(_unitTestEngine, null) && _unitTestEngine.EngineState != EngineState.InProgress &&
                (_unitTestEngine.UnitTestResults.Count > 0 || _unitTestEngine.TestsCoverage.Count > 0))
                _unitTestEngine.SaveTestResultsAndCoverageAsHtml(path);
            else if (!ReferenceEquals(_liveTestEngine, null) && _liveTestEngine.EngineState != EngineState.InProgress &&
                (_liveTestEngine.LiveTestResults.Count > 0 || _liveTestEngine.TestsCoverage.Count > 0))
                _liveTestEngine.SaveTestResultsAndCoverageAsHtml(path);
        }

        private void SetFilter(TestOutcomeFilter filter)
        {
            _filter = filter;
            // Reading TestResults after the notice recomputes _filteredTestCount and selects the
            // first row. An empty result leaves the previous selection unchanged.
            NotifyPropertyChanged("TestResults");
            var testResult = TestResults;
            if (testResult.Count > 0)
            {
                SelectedTest = testResult[0];
                SelectedTestIndex = 0;
            }
        }

        private void Stop()
        {
            // Wait sleeps for minutes, so it runs on a thread of its own and the command returns
            // at once.
            var stopThread = new Thread(Wait) { Name = "Wait Thread" };
            stopThread.Start();
        }

        private void Wait()
        {
            var engineThread = new Thread(StopEngine) { Name = "Stop Thread" };
            engineThread.Start();
            // The whole 300000 ms wait always passes, even if the engine stopped sooner. Only then
            // is the stop thread aborted, and the test thread too if its state equals one of the
            // three listed.
            Thread.Sleep(5*60*1000);
            engineThread.Abort();
            if (_testThread.ThreadState == ThreadState.Running ||
                _testThread.ThreadState == ThreadState.WaitSleepJoin ||
                _testThread.ThreadState == ThreadState.Background)
                _testThread.Abort();
        }

        private void StopEngine()
        {
            // Only the engine set by the constructor used is non-null.
            if (!ReferenceEquals(_unitTestEngine, null))
                _unitTestEngine.Abort();
            if (!ReferenceEquals(_liveTestEngine, null))
                _liveTestEngine.Abort();
        }

        private void OnEngineStateChanged(object sender, EngineStateEventArgs e)
        {
            EngineState = e.State;
            // Coverage is filled when the run ends, finished or aborted, and each such event adds
            // another full set of rows.
            if (e.State == EngineState.Finished || e.State == EngineState.Aborted)
                SetCoverageData();
        }

        private void OnUnitTestStarted(object sender, TestEventArgs<BaseUnitTest, UnitTestResult> e)
        {
            // Unit rows are matched by the test's own ExecutablePath.
            AddStartedTest(e.Test.Id, e.Test.ExecutablePath, e.Test.Result);
        }

        private void OnUnitTestFinished(object sender, TestEventArgs<BaseUnitTest, UnitTestResult> e)
        {
            AddFinishedTest(e.Test.Id, e.Test.ExecutablePath, e.Test.Result);
        }

        private void OnLiveTestStarted(object sender, TestEventArgs<BaseLiveTest, LiveTestResult> e)
        {
            // Live rows exist one per action, so they are matched by the path of the executable
            // named in the result.
            AddStartedTest(e.Test.Id, e.TestResult.Executable.GetPath(), e.TestResult);
        }

        private void OnLiveTestFinished(object sender, TestEventArgs<BaseLiveTest, LiveTestResult> e)
        {
            AddFinishedTest(e.Test.Id, e.TestResult.Executable.GetPath(), e.TestResult);
        }

        private void AddStartedTest(string testId, string targetName, TestResult result)
        {
            UpdateTestResult(testId, targetName, result, true);
        }

        private void AddFinishedTest(string testId, string targetName, TestResult result)
        {
            UpdateTestResult(testId, targetName, result, false);
            // This increment raises the notices that refresh the counters changed just above.
            CurrentTestIndex++;
        }

        private void UpdateTestResult(string testId, string targetName, TestResult result, bool isStart)
        {
            // Single throws when no row or more than one row matches. A row with an empty path
            // matches any target for its test id.
            var testResultModel = _testResults.Where(e => e.TestId.Equals(testId))
                .Single(e => string.IsNullOrEmpty(e.ExecutablePath) || e.ExecutablePath.Equals(targetName));

            // Executions counts starts. Only the finish of the first execution adds to the
            // finished and passed counters, so reruns are not counted twice.
            if (isStart)
                testResultModel.Executions++;
            else
            {
                if (testResultModel.Executions == 1)
                {
                    if (result.TestOutcome == TestOutcome.Passed)
                        _passedTestCount++;
                    _finishedTestCount++;
                }
            }

            // Unit results also fill the setup, verification and teardown flags; any other result
            // is passed on as a live result.
            var unitTestResult = result as UnitTestResult;
            if (!ReferenceEquals(unitTestResult, null))
                testResultModel.SetUnitTestResults(unitTestResult);
            else
                testResultModel.SetLiveTestResults(result as LiveTestResult);
            // A rerun that ends in Error or Failed with exactly one error recorded lowers the pass
            // counter. Example: a first finish of Passed makes it 1; a second finish of Failed
            // with one error makes it 0.
            if (!isStart && testResultModel.Errors.ErrorsCount == 1 && testResultModel.Executions > 1)
            {
                if (result.TestOutcome == TestOutcome.Error || result.TestOutcome == TestOutcome.Failed)
                    _passedTestCount--;
            }
        }

        /// <summary>
        /// Blank row for a unit test, with outcome Unknown until its first event.
        /// </summary>
        private static TestResultViewModel GetEmptyTestResultViewModel(BaseUnitTest e) => new TestResultViewModel(
            e.Id, e.RepositoryName, e.TestName,
            e.TestDescription,
            e.PackageName, e.ExecutablePath)
        { TestOutcome = TestOutcome.Unknown };
    }
}
