using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SSIS.Test.Dts;

namespace SSIS.Test
{
    /// <summary>
    /// Runs unit tests; the caller hands in an implementation.
    /// </summary>
    public interface IUnitTestEngine
    {
        event EventHandler<TestEventArgs<BaseUnitTest, UnitTestResult>> TestStarted;

        event EventHandler<TestEventArgs<BaseUnitTest, UnitTestResult>> TestFinished;

        event EventHandler<EngineStateEventArgs> EngineStateChanged;

        EngineState EngineState { get; }

        ReadOnlyCollection<BaseUnitTest> UnitTests { get; }

        ReadOnlyCollection<UnitTestResult> UnitTestResults { get; }

        ReadOnlyCollection<RepositoryTestCoverage> TestsCoverage { get; }

        void ExecuteTests();

        void Abort();
    }

    /// <summary>
    /// Runs a package with its live tests attached; the caller hands in an implementation.
    /// </summary>
    public interface ILiveTestEngine
    {
        event EventHandler<TestEventArgs<BaseLiveTest, LiveTestResult>> TestStarted;

        event EventHandler<TestEventArgs<BaseLiveTest, LiveTestResult>> TestFinished;

        event EventHandler<EngineStateEventArgs> EngineStateChanged;

        EngineState EngineState { get; }

        IEnumerable<BaseLiveTest> LiveTests { get; }

        ReadOnlyCollection<LiveTestResult> LiveTestResults { get; }

        ReadOnlyCollection<RepositoryTestCoverage> TestsCoverage { get; }

        /// <summary>
        /// Errors of the executed package, whichever test saw them.
        /// </summary>
        ReadOnlyCollection<DtsError> AllErrors { get; }

        void ExecutePackage(string repositoryName, string packageName);

        void Abort();
    }
}
