using System;

namespace SSIS.Test
{
    /// <summary>
    /// Raised when a test starts or finishes, with the test and its result so far.
    /// </summary>
    public class TestEventArgs<TTest, TResult> : EventArgs
    {
        public TestEventArgs(TTest test, TResult testResult)
        {
            Test = test;
            TestResult = testResult;
        }

        public TTest Test { get; }

        public TResult TestResult { get; }
    }
}
