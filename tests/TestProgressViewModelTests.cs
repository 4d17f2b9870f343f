/*
 * TestProgressViewModel is driven by the fake engines. Its constructor starts the run on a private
 * thread, and WaitForRun joins that thread through reflection before any state is checked. The
 * live test covers rows per action, rerun counting, errors, filtering with row navigation, HTML
 * export and stopping; the unit test covers rows per test, counters, errors and filtering.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using SSIS.Test;
using SSIS.Test.Report;
using Xunit;

public class TestProgressViewModelTests
{
    [Fact]
    public void LiveRunHasARowPerActionCountsARerunOnceAndFillsCoverageWhenAborted()
    {
        var engine = new LiveEngine();

        var model = new TestProgressViewModel(engine, "Sales", "Orders.dtsx");
        WaitForRun(model);

        // There are three results, but only two rows, one for each action.
        Assert.Equal(2, model.TestsCount);
        Assert.Equal(new[] { "rows loaded", "rows checked" }, model.TestResults.Select(r => r.TestDescription));
        // The Load row counts both of its executions.
        Assert.Equal(2, model.TestResults[0].Executions);
        // Load passed, then failed on its rerun once the package had an error: the pass is taken back.
        Assert.Equal("0/2 passed", model.PassedTestCounterText);
        Assert.Equal("2/2 finished", model.FinishedTestCounterText);
        Assert.True(model.HasErrors);
        Assert.True(model.TestResults[1].HasErrors);
        Assert.Equal((1, 1), (model.LiveTestErrors.ErrorsCount, model.LiveTestErrors.ExceptionsCount));
        Assert.Equal(EngineState.Aborted, model.EngineState);
        // The coverage rows are numbered from 1 across the repository, the package and both
        // executables.
        Assert.Equal(new[] { 1, 2, 3, 4 }, model.TestsCoverage.Select(c => c.Index));
        Assert.Equal(("Orders.dtsx [2]", 2, 50), (model.TestsCoverage[1].PackageName, model.TestsCoverage[1].TestsCount, model.TestsCoverage[1].TestsCoverage));

        model.SetFilterCommand.Execute(TestOutcomeFilter.Failed);
        // Load counts as failed after its rerun, so the Failed filter lists it and selects the
        // first row.
        Assert.Equal((0, "rows loaded"), (model.SelectedTestIndex, model.SelectedTest.TestDescription));
        model.MoveDownCommand.Execute(null);
        model.MoveDownCommand.Execute(null);
        // The second move down leaves the selection at index 1 because only two rows exist.
        Assert.Equal(1, model.SelectedTestIndex);
        model.MoveUpCommand.Execute(null);
        Assert.Equal(0, model.SelectedTestIndex);

        var path = Path.GetTempFileName();
        model.SaveResultsAndCoverageToHtml(path);
        Assert.Contains("<title>Live Test Results</title>", File.ReadAllText(path));
        File.Delete(path);

        // Stop's own thread waits five minutes before it aborts; its engine call is made directly here.
        typeof(TestProgressViewModel).GetMethod("StopEngine", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(model, null);
        Assert.True(engine.Aborted);
    }

    [Fact]
    public void UnitRunHasARowPerTestAndCountsThePassedOnes()
    {
        var engine = UnitEngine.WithTwoTests();

        var model = new TestProgressViewModel(engine);
        WaitForRun(model);

        Assert.True(model.IsUnitTest);
        Assert.Equal(new[] { TestOutcome.Passed, TestOutcome.Failed }, model.TestResults.Select(r => r.TestOutcome.Value).ToArray());
        Assert.Equal("1/2 passed", model.PassedTestCounterText);
        Assert.Equal("2/2 finished", model.FinishedTestCounterText);
        // The index stands at 2 after both tests have run.
        Assert.Equal(2, model.CurrentTestIndex);
        Assert.True(model.HasErrors);
        // HasErrors is true from the failed test, while a unit run never has live test errors.
        Assert.False(model.HasLiveTestErrors);
        Assert.Equal((false, true), (model.TestResults[0].HasErrors, model.TestResults[1].HasErrors));
        Assert.Equal(false, model.TestResults[1].IsVerificationSuccess);
        Assert.Equal(EngineState.Finished, model.EngineState);
        Assert.Equal(new[] { 1, 2, 3, 4 }, model.TestsCoverage.Select(c => c.Index));

        model.SetFilterCommand.Execute(TestOutcomeFilter.Passed);
        // The Passed filter leaves only Load, and that row becomes selected.
        Assert.Equal("Load", Assert.Single(model.TestResults).TestName);
        Assert.Equal("Load", model.SelectedTest.TestName);
    }

    /// <summary>
    /// The private field name _testThread must match the view model's field; otherwise GetField
    /// gives null and the call here throws NullReferenceException.
    /// </summary>
    private static void WaitForRun(TestProgressViewModel model)
    {
        ((Thread)typeof(TestProgressViewModel).GetField("_testThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(model)).Join();
    }
}
