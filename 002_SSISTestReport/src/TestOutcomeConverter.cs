namespace SSIS.Test.Report
{
    /// <summary>
    /// The image of a test outcome for the HTML reports, one per outcome.
    /// </summary>
    internal class TestOutcomeConverter
    {
        public string ConvertToBase64(TestOutcome outcome)
        {
            return SuccessImageConverter.ReadImageAsBase64(outcome.ToString());
        }
    }
}
