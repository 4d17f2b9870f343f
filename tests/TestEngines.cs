/*
 * Two fake engines replay a fixed run. They raise a state change to InProgress, then a started and
 * a finished event around each result, then a final state change, as a report or view model
 * listening to an engine would see it. UnitEngine hands out results prepared in WithTwoTests,
 * while LiveEngine creates its results as it runs and records their errors on a single shared
 * package. Engines supplies the packages and the coverage tree, which is rebuilt on every read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SSIS.Test;
using SSIS.Test.Dts;

/// <summary>
/// Small engines handed in by the tests, as a caller of the report library hands in its own.
/// </summary>
internal class UnitEngine : IUnitTestEngine
{
    public event EventHandler<TestEventArgs<BaseUnitTest, UnitTestResult>> TestStarted;
    public event EventHandler<TestEventArgs<BaseUnitTest, UnitTestResult>> TestFinished;
    public event EventHandler<EngineStateEventArgs> EngineStateChanged;

    /// <summary>
    /// The lists are public so that WithTwoTests can fill Tests; Results stays empty until
    /// ExecuteTests runs.
    /// </summary>
    public readonly List<BaseUnitTest> Tests = new List<BaseUnitTest>();
    public readonly List<UnitTestResult> Results = new List<UnitTestResult>();
    /// <summary>
    /// Abort only sets this flag for the tests to read; neither run checks it.
    /// </summary>
    public bool Aborted;

    public EngineState EngineState { get; private set; }
    public ReadOnlyCollection<BaseUnitTest> UnitTests => Tests.AsReadOnly();
    public ReadOnlyCollection<UnitTestResult> UnitTestResults => Results.AsReadOnly();
    /// <summary>
    /// Every read builds a new coverage list from Engines.Coverage.
    /// </summary>
    public ReadOnlyCollection<RepositoryTestCoverage> TestsCoverage => Engines.Coverage().AsReadOnly();

    /// <summary>
    /// "Load" passes; "Check" fails with an exception and a package error.
    /// </summary>
    public static UnitEngine WithTwoTests()
    {
        var engine = new UnitEngine();
        var package = Engines.NewPackage();
        // Load has an executable path and an executable, and its result passes setup, verification
        // and teardown.
        engine.Tests.Add(new BaseUnitTest { Id = "1", TestName = "Load", ExecutablePath = @"\Package\Load",
            Result = new UnitTestResult { TestName = "Load", TestOutcome = TestOutcome.Passed, Package = package, Executable = new DtsExecutable("Load", @"\Package\Load"), IsSetupSuccess = true, IsVerificationSuccess = true, IsTeardownSuccess = true } });
        // Check gets a package of its own, so the error added to it does not show up on Load's
        // package; it has no executable path, and IsTeardownSuccess keeps its default of false.
        var failed = new UnitTestResult { TestName = "Check", TestOutcome = TestOutcome.Failed, Package = Engines.NewPackage(), IsSetupSuccess = true, IsVerificationSuccess = false };
        failed.Exceptions.Add(new InvalidOperationException("Row count 3 <> 4"));
        // This is the package error that the report lists in the failed row's error block.
        failed.Package.AddError(new DtsError(-1071636471, "OLE DB Source", "Login failed"));
        engine.Tests.Add(new BaseUnitTest { Id = "2", TestName = "Check", Result = failed });
        return engine;
    }

    /// <summary>
    /// Results are the precomputed Result of each test, added in list order, which gives Load index
    /// 0 and Check index 1.
    /// </summary>
    public void ExecuteTests()
    {
        EngineState = EngineState.InProgress;
        EngineStateChanged?.Invoke(this, new EngineStateEventArgs(EngineState));
        foreach (var test in Tests)
        {
            TestStarted?.Invoke(this, new TestEventArgs<BaseUnitTest, UnitTestResult>(test, test.Result));
            // Each result is added before TestFinished is raised, so a handler already sees it in
            // UnitTestResults.
            Results.Add(test.Result);
            TestFinished?.Invoke(this, new TestEventArgs<BaseUnitTest, UnitTestResult>(test, test.Result));
        }
        EngineState = EngineState.Finished;
        EngineStateChanged?.Invoke(this, new EngineStateEventArgs(EngineState));
    }

    public void Abort() => Aborted = true;
}

internal class LiveEngine : ILiveTestEngine
{
    public event EventHandler<TestEventArgs<BaseLiveTest, LiveTestResult>> TestStarted;
    public event EventHandler<TestEventArgs<BaseLiveTest, LiveTestResult>> TestFinished;
    public event EventHandler<EngineStateEventArgs> EngineStateChanged;

    /// <summary>
    /// Every LiveTestResult shares this package, so errors added in Run accumulate here, and
    /// AllErrors returns them.
    /// </summary>
    private readonly DtsPackage package = Engines.NewPackage();
    private readonly BaseLiveTest test = new BaseLiveTest { Id = "L", TestName = "Watch", PackageName = "Orders.dtsx" };
    public readonly List<LiveTestResult> Results = new List<LiveTestResult>();
    public bool Aborted;

    /// <summary>
    /// There are two actions, one for each executable path, and the view model builds a row for
    /// each action.
    /// </summary>
    public LiveEngine()
    {
        test.ActionInfos.Add(new ActionInfo { ActionDescription = "rows loaded", ExecutablePath = @"\Package\Load" });
        test.ActionInfos.Add(new ActionInfo { ActionDescription = "rows checked", ExecutablePath = @"\Package\Check" });
    }

    public EngineState EngineState { get; private set; }
    public IEnumerable<BaseLiveTest> LiveTests => new[] { test };
    public ReadOnlyCollection<LiveTestResult> LiveTestResults => Results.AsReadOnly();
    public ReadOnlyCollection<RepositoryTestCoverage> TestsCoverage => Engines.Coverage().AsReadOnly();
    public ReadOnlyCollection<DtsError> AllErrors => package.GetErrors();

    /// <summary>
    /// "Load" passes; "Check" fails with an exception and a package error; "Load" runs again and
    /// fails; the run ends aborted.
    /// </summary>
    public void ExecutePackage(string repositoryName, string packageName)
    {
        EngineState = EngineState.InProgress;
        EngineStateChanged?.Invoke(this, new EngineStateEventArgs(EngineState));
        Run("Load", TestOutcome.Passed, null);
        Run("Check", TestOutcome.Failed, new DtsError(-1071636471, "OLE DB Source", "Login failed"));
        // Load runs a second time and fails after the package has received an error.
        Run("Load", TestOutcome.Failed, null);
        // The run ends Aborted rather than Finished.
        EngineState = EngineState.Aborted;
        EngineStateChanged?.Invoke(this, new EngineStateEventArgs(EngineState));
    }

    private void Run(string executable, TestOutcome outcome, DtsError error)
    {
        // Each result starts InProgress, so a TestStarted handler sees a running test; the final
        // outcome is set only just before TestFinished.
        var result = new LiveTestResult { TestName = test.TestName, TestOutcome = TestOutcome.InProgress, Package = package, Executable = new DtsExecutable(executable, @"\Package\" + executable) };
        TestStarted?.Invoke(this, new TestEventArgs<BaseLiveTest, LiveTestResult>(test, result));
        if (error != null)
        {
            package.AddError(error);
            // The exception message equals the error description, so the report shows "Login
            // failed" in both blocks.
            result.Exceptions.Add(new Exception(error.Description));
        }
        result.TestOutcome = outcome;
        Results.Add(result);
        TestFinished?.Invoke(this, new TestEventArgs<BaseLiveTest, LiveTestResult>(test, result));
    }

    public void Abort() => Aborted = true;
}

internal static class Engines
{
    /// <summary>
    /// Each call parses a new package object with id {1} and name Orders.
    /// </summary>
    public static DtsPackage NewPackage() =>
        DtsPackage.FromDocument(System.Xml.Linq.XDocument.Parse("<DTS:Executable xmlns:DTS='www.microsoft.com/SqlServer/Dts' DTS:DTSID='{1}' DTS:ObjectName='Orders' />"));

    /// <summary>
    /// One repository with one package of two executables, one of them tested twice.
    /// </summary>
    public static List<RepositoryTestCoverage> Coverage()
    {
        // Load is counted twice and Check not at all, which leaves 1 of the 2 executables tested,
        // or 50%.
        var package = new PackageTestCoverage("Orders.dtsx");
        package.ExecutablesCoverage.Add(new ExecutableTestCoverage(@"\Package\Load", 2));
        package.ExecutablesCoverage.Add(new ExecutableTestCoverage(@"\Package\Check", 0));
        var repository = new RepositoryTestCoverage("Sales");
        repository.PackagesCoverage.Add(package);
        return new List<RepositoryTestCoverage> { repository };
    }
}
