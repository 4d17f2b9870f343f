namespace SSIS.Test.Report
{
    /// <summary>
    /// Shows the package errors and exceptions of an ErrorViewModel given as its DataContext.
    /// </summary>
    public partial class ErrorView
    {
        public ErrorView()
        {
            InitializeComponent();
        }
    }
}
