/*
 * Builds a finished unit-test run in memory, saves it as an HTML report to the path given as the
 * first argument, then prints that path. FinishedUnitTestEngine fills its result and coverage
 * lists once, in its constructor, and exposes them read-only through IUnitTestEngine. Its events,
 * ExecuteTests and Abort do nothing, so whatever reads the engine sees a run that is already over.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using SSIS.Test;
using SSIS.Test.Dts;
using SSIS.Test.Report;

/// <summary>
/// Saves the HTML report of a finished unit test run: one test passed, one failed.
/// Usage: ReportExample.exe report.htm
/// </summary>
internal static class Program
{
    private static void Main(string[] args)
    {
        var engine = new FinishedUnitTestEngine();
        // args[0] must be present: with no arguments this line throws IndexOutOfRangeException
        // before any report is written.
        engine.SaveTestResultsAndCoverageAsHtml(args[0]);
        Console.WriteLine(args[0]);
    }
}

/// <summary>
/// The caller's engine, handed to the report: its run is over, so it holds results and coverage.
/// </summary>
internal class FinishedUnitTestEngine : IUnitTestEngine
{
    private readonly List<UnitTestResult> results = new List<UnitTestResult>();
    private readonly List<RepositoryTestCoverage> coverage = new List<RepositoryTestCoverage>();

    public FinishedUnitTestEngine()
    {
        // A fixed start keeps the report's times the same on every run; each later time is an
        // offset from it.
        var started = new DateTime(2026, 12, 14, 9, 0, 0);
        // Each test runs its own copy of the package.
        var document = XDocument.Parse(
            "<DTS:Executable xmlns:DTS='www.microsoft.com/SqlServer/Dts' DTS:DTSID='{5B0F7C9E-3D1A-4E8B-9F2C-6A7D8E9F0A1B}' DTS:ObjectName='LoadOrders' />");
        // The passed test has all three steps true and runs from 0 to 4 seconds after the start.
        results.Add(new UnitTestResult
        {
            TestName = "Orders are staged", TestDescription = "All rows reach the staging table.", TestOutcome = TestOutcome.Passed,
            StartedAt = started, FinishedAt = started.AddSeconds(4), Package = DtsPackage.FromDocument(document), Executable = new DtsExecutable("Stage Orders", @"\Package\Stage Orders"),
            IsSetupSuccess = true, IsVerificationSuccess = true, IsTeardownSuccess = true,
        });
        // The failed test is kept in a local until it is complete, because an exception and a
        // package error still have to be added to it.
        var failed = new UnitTestResult
        {
            TestName = "Totals match", TestDescription = "Order totals equal the source.", TestOutcome = TestOutcome.Failed,
            StartedAt = started.AddSeconds(5), FinishedAt = started.AddSeconds(7), Package = DtsPackage.FromDocument(document), Executable = new DtsExecutable("Sum Totals", @"\Package\Sum Totals"),
            IsSetupSuccess = true, IsVerificationSuccess = false, IsTeardownSuccess = true,
        };
        failed.Exceptions.Add(new InvalidOperationException("Expected a total of 1250.00, found 1175.50."));
        // The error goes only to the failed result's own DtsPackage, so the passed result's
        // package keeps an empty error list.
        failed.Package.AddError(new DtsError(-1071607685, "Sum Totals", "The value could not be converted because of a potential loss of data."));
        results.Add(failed);

        // Two of the three executables have one test each, so the package gives TestsCount 2,
        // TestsCoverage 100 * 2 / 3 = 66 and "2 of 3 executables tested"; the repository gives "1
        // of 1 packages tested".
        var package = new PackageTestCoverage("LoadOrders.dtsx");
        package.ExecutablesCoverage.Add(new ExecutableTestCoverage(@"\Package\Stage Orders", 1));
        package.ExecutablesCoverage.Add(new ExecutableTestCoverage(@"\Package\Sum Totals", 1));
        package.ExecutablesCoverage.Add(new ExecutableTestCoverage(@"\Package\Archive", 0));
        var repository = new RepositoryTestCoverage("Sales");
        repository.PackagesCoverage.Add(package);
        coverage.Add(repository);
    }

    // The run is over: no test starts or finishes any more.
    public event EventHandler<TestEventArgs<BaseUnitTest, UnitTestResult>> TestStarted { add { } remove { } }
    public event EventHandler<TestEventArgs<BaseUnitTest, UnitTestResult>> TestFinished { add { } remove { } }
    public event EventHandler<EngineStateEventArgs> EngineStateChanged { add { } remove { } }

    public EngineState EngineState => EngineState.Finished;
    /// <summary>
    /// No test definitions are kept, only their results.
    /// </summary>
    public ReadOnlyCollection<BaseUnitTest> UnitTests => new ReadOnlyCollection<BaseUnitTest>(new BaseUnitTest[0]);
    /// <summary>
    /// Read-only wrappers over the engine's own lists, so a reader cannot add to them.
    /// </summary>
    public ReadOnlyCollection<UnitTestResult> UnitTestResults => results.AsReadOnly();
    public ReadOnlyCollection<RepositoryTestCoverage> TestsCoverage => coverage.AsReadOnly();

    /// <summary>
    /// Nothing to run, because the results already exist.
    /// </summary>
    public void ExecuteTests()
    {
    }

    public void Abort()
    {
    }
}
