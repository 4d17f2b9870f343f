using System;
using System.Collections.Generic;
using SSIS.Test.Dts;

namespace SSIS.Test
{
    /// <summary>
    /// What one test run gave: its outcome, times, exceptions, and the package and executable it
    /// ran against. StartedAt and FinishedAt stay at DateTime.MinValue until set.
    /// </summary>
    public class TestResult
    {
        public string TestName { get; set; }

        public string TestDescription { get; set; }

        public TestOutcome TestOutcome { get; set; }

        public DateTime StartedAt { get; set; }

        public DateTime FinishedAt { get; set; }

        public List<Exception> Exceptions { get; } = new List<Exception>();

        public DtsPackage Package { get; set; }

        public DtsExecutable Executable { get; set; }
    }

    public class UnitTestResult : TestResult
    {
        /// <summary>
        /// Null until the step has run.
        /// </summary>
        public bool? IsSetupSuccess { get; set; }

        public bool? IsVerificationSuccess { get; set; }

        public bool? IsTeardownSuccess { get; set; }
    }

    public class LiveTestResult : TestResult
    {
    }
}
