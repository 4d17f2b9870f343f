/*
 * The outcomes a test result can report; Unknown is the default zero value, so a new TestResult
 * starts as Unknown.
 */
namespace SSIS.Test
{
    public enum TestOutcome
    {
        Unknown,
        InProgress,
        Passed,
        Failed,
        Inconclusive,
        Error,
    }
}
