/*
 * Code-behind for the dashboard window. It titles the window with the engine and runtime versions
 * and handles two buttons against the TestProgressViewModel in DataContext: one opens a modal
 * error list, the other exports results and coverage to an HTML file and opens it.
 */
using System.Windows;
using SSIS.Test.Report.Resources;

namespace SSIS.Test.Report
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Controls;

    public partial class TestEngineDashboard
    {

        public TestEngineDashboard()
        {
            InitializeComponent();
            var title = Strings.Test_Monitor + " ver. " + EngineFactory.EngineVersion + " SSIS ver. " + EngineFactory.RuntimeVersion;
            Title = title;
        }

        private void OpenErrorView(object sender, RoutedEventArgs args)
        {
            var button = (Button)sender;
            var model = (TestProgressViewModel)DataContext;
            ErrorView errView;
            // The ShowAllErrors button shows the live engine's combined errors. Any other button
            // is taken to sit in a result row whose DataContext is that row's TestResultViewModel.
            if (button.Name == nameof(ShowAllErrors))
            {
                errView = new ErrorView { DataContext = model.LiveTestErrors };
            }
            else
            {
                var testResult = (TestResultViewModel)button.DataContext;
                model.SelectedTest = testResult;
                errView = new ErrorView { DataContext = model.SelectedTest.Errors };
            }
            errView.ShowDialog();
        }

        private void OpenHtml(object sender, RoutedEventArgs args)
        {
            // A new Guid name in the Internet cache folder gives each export a file of its own.
            var path = string.Format("{0}\\{1}.htm", Environment.GetFolderPath(Environment.SpecialFolder.InternetCache), Guid.NewGuid());
            var model = (TestProgressViewModel)DataContext;
            model.SaveResultsAndCoverageToHtml(path);
            // The model writes nothing while a run is in progress or has no results; then there is
            // no file to open.
            if (File.Exists(path))
                Process.Start(path);
        }
    }
}
