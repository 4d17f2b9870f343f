/*
 * Turns the results of a unit or live test engine into HTML reports, or shows them in a WPF
 * dashboard. Each public report method has a unit and a live overload. The page builders fetch a
 * results table, a coverage table or both, wrap them in the shared page template by replacing its
 * title and results placeholders, and the Save methods write that string to a file. Result tables
 * are built row by row, while hidden detail blocks for exceptions and package errors are collected
 * separately, appended after the table and tied to their row by a shared numeric id. Coverage
 * becomes one flat table that shows repository, package and executable levels by leaving the
 * higher-level cells blank, and the GUI methods run a dashboard window inside a new WPF
 * Application whose startup handler sets the UI language.
 */
namespace SSIS.Test.Report
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Markup;

    using SSIS.Test.Dts;
    using SSIS.Test.Report.Resources;

    /// <summary>
    /// Extension methods for generating reports in various formats.
    /// </summary>
    public static class TestEngineExtensions
    {
        /// <summary>
        /// Run tests in <paramref name="engine"/> and monitor them using the designated GUI dashboard.
        /// </summary>
        /// <param name="engine">Live test engine</param>
        /// <param name="repositoryName">Repository name</param>
        /// <param name="packageName">Test package name</param>
        [STAThread]
        public static void ExecuteLiveTestsWithGui(this ILiveTestEngine engine, string repositoryName, string packageName)
        {
            // The view model becomes the window's DataContext, so the dashboard's bindings read
            // the engine, repository name and package name through it.
            TestEngineDashboard dashboard = new TestEngineDashboard
            {
                DataContext = new TestProgressViewModel(engine, repositoryName, packageName)
            };

            // WPF allows only one Application object per AppDomain, so this method and
            // ExecuteUnitTestsWithGui together can start the GUI only once in a given AppDomain.
            Application app = new Application();
            // The handler is attached before Run because Startup is raised from inside Run;
            // attaching it afterwards would miss the event and leave WPF's default UI language.
            app.Startup += app_Startup;
            // Run shows the dashboard and blocks this thread in the dispatcher loop until the
            // application shuts down, by default when its last window is closed.
            app.Run(dashboard);
        }

        /// <summary>
        /// Run tests in <paramref name="engine"/> and monitor them using the designated GUI dashboard.
        /// </summary>
        /// <param name="engine">Unit test engine</param>
        [STAThread]
        public static void ExecuteUnitTestsWithGui(this IUnitTestEngine engine)
        {
            // Same flow as the live overload, but the view model is built from the unit engine
            // alone, with no repository or package name.
            TestEngineDashboard dashboard = new TestEngineDashboard
            {
                DataContext = new TestProgressViewModel(engine)
            };

            // The same one-Application-per-AppDomain rule applies here as in the live overload.
            Application app = new Application();
            app.Startup += app_Startup;
            // Code placed after this call runs only once the application has shut down.
            app.Run(dashboard);
        }

        /// <summary>
        /// Save all unit test results to the specified file as html.
        /// </summary>
        /// <param name="engine">Unit test engine</param>
        /// <param name="path">Path to the results file</param>
        public static void SaveTestResultsAndCoverageAsHtml(this IUnitTestEngine engine, string path)
        {
            // The whole page is built in memory first; WriteAllText then creates the file or
            // replaces an existing one at path rather than appending to it.
            string results = engine.ConvertTestResultsAndCoverageToHtmlPage();
            File.WriteAllText(path, results);
        }

        /// <summary>
        /// Save all live test results to the specified file as html.
        /// </summary>
        /// <param name="engine">Live test engine</param>
        /// <param name="path">Path to the results file</param>
        public static void SaveTestResultsAndCoverageAsHtml(this ILiveTestEngine engine, string path)
        {
            // As in the unit overload, an existing file at path is overwritten.
            string results = engine.ConvertTestResultsAndCoverageToHtmlPage();
            File.WriteAllText(path, results);
        }

        /// <summary>
        /// Save all unit test results to the specified file as html.
        /// </summary>
        /// <param name="engine">Unit test engine</param>
        /// <param name="path">Path to the results file</param>
        public static void SaveTestResultsAsHtml(this IUnitTestEngine engine, string path)
        {
            // Writes only the results page, without the coverage table; an existing file is
            // overwritten.
            string results = engine.ConvertTestResultsToHtmlPage();
            File.WriteAllText(path, results);
        }

        /// <summary>
        /// Save all live test results to the specified file as html.
        /// </summary>
        /// <param name="engine">Live test engine</param>
        /// <param name="path">Path to the results file</param>
        public static void SaveTestResultsAsHtml(this ILiveTestEngine engine, string path)
        {
            // Writes only the live results page; an existing file is overwritten.
            string results = engine.ConvertTestResultsToHtmlPage();
            File.WriteAllText(path, results);
        }

        /// <summary>
        /// Save all unit test coverage information to the specified file as html.
        /// </summary>
        /// <param name="engine">Unit test engine</param>
        /// <param name="path">Path to the results file</param>
        public static void SaveTestCoverageAsHtml(this IUnitTestEngine engine, string path)
        {
            // Writes only the coverage page; an existing file is overwritten.
            string results = engine.ConvertTestCoverageToHtmlPage();
            File.WriteAllText(path, results);
        }

        /// <summary>
        /// Save all live test coverage information to the specified file as html.
        /// </summary>
        /// <param name="engine">Live test engine</param>
        /// <param name="path">Path to the results file</param>
        public static void SaveTestCoverageAsHtml(this ILiveTestEngine engine, string path)
        {
            // Writes only the live coverage page; an existing file is overwritten.
            string results = engine.ConvertTestCoverageToHtmlPage();
            File.WriteAllText(path, results);
        }

        /// <summary>
        /// Converts all unit test results and coverage information to the html page string.
        /// </summary>
        /// <param name="engine">Unit test engine</param>
        /// <returns>Unit test results as html page string</returns>
        public static string ConvertTestResultsAndCoverageToHtmlPage(this IUnitTestEngine engine)
        {
            // Both tables are built before the page is assembled, and each already carries its own
            // hidden detail blocks after its closing tag.
            string testResults = engine.ConvertTestResultsToHtmlTable();
            string testCoverage = engine.ConvertTestsCoverageToHtmlTable();

            // Results come first and coverage second, each under a localized sub-title followed by
            // a line break.
            string results = "<div class=\"sub_title\">" + Strings.Test_Results + "</div><br/>"
                             + testResults + "<div class=\"sub_title\">" + Strings.Test_Coverage + "</div><br/>"
                             + testCoverage;
            // The title placeholder is replaced before the results are inserted, so a title marker
            // that happens to appear inside the inserted results text is left untouched; the title
            // itself is a fixed literal.
            string html = Html.ReportHtmlPage
                .Replace("{{[[title]]}}", "Unit Test Results")
                .Replace("{{[[results]]}}", results);
            return html;
        }

        /// <summary>
        /// Converts all live test results and coverage information to the html page string.
        /// </summary>
        /// <param name="engine">Live test engine</param>
        /// <returns>Test results as html page string</returns>
        public static string ConvertTestResultsAndCoverageToHtmlPage(this ILiveTestEngine engine)
        {
            // Same assembly as the unit overload, with both tables taken from the live engine.
            string testResults = engine.ConvertTestResultsToHtmlTable();
            string testCoverage = engine.ConvertTestsCoverageToHtmlTable();

            string results = "<div class=\"sub_title\">" + Strings.Test_Results + "</div><br/>"
                             + testResults + "<div class=\"sub_title\">" + Strings.Test_Coverage + "</div><br/>"
                             + testCoverage;

            // Same template and order of replacements as the unit page, titled for live results.
            string html = Html.ReportHtmlPage
                .Replace("{{[[title]]}}", "Live Test Results")
                .Replace("{{[[results]]}}", results);

            return html;
        }

        /// <summary>
        /// Converts all unit test results to the html string.
        /// </summary>
        /// <param name="engine">Unit test engine</param>
        /// <returns>Unit test results as html page string</returns>
        public static string ConvertTestResultsToHtmlPage(this IUnitTestEngine engine)
        {
            // Only the results table and its detail blocks fill the page; no sub-title is added
            // here.
            string testResults = engine.ConvertTestResultsToHtmlTable();

            string html = Html.ReportHtmlPage
                .Replace("{{[[title]]}}", "Unit Test Results")
                .Replace("{{[[results]]}}", testResults);

            return html;
        }

        /// <summary>
        /// Converts all live test results to the html string.
        /// </summary>
        /// <param name="engine">Live test engine</param>
        /// <returns>Live test results as html page string</returns>
        public static string ConvertTestResultsToHtmlPage(this ILiveTestEngine engine)
        {
            // Only the live results table and its detail blocks, including the All Errors blocks,
            // fill the page.
            string testResults = engine.ConvertTestResultsToHtmlTable();

            string html = Html.ReportHtmlPage
                .Replace("{{[[title]]}}", "Live Test Results")
                .Replace("{{[[results]]}}", testResults);

            return html;
        }
        
        /// <summary>
        /// Converts all unit test coverage information to the html string.
        /// </summary>
        /// <param name="engine">Unit test engine</param>
        /// <returns>Unit test coverage as html page string</returns>
        public static string ConvertTestCoverageToHtmlPage(this IUnitTestEngine engine)
        {
            // Only the coverage table fills the page, with no sub-title.
            string testCoverage = engine.ConvertTestsCoverageToHtmlTable();

            string html = Html.ReportHtmlPage
                .Replace("{{[[title]]}}", "Unit Tests Coverage")
                .Replace("{{[[results]]}}", testCoverage);

            return html;
        }

        /// <summary>
        /// Converts all live test coverage information to the html string.
        /// </summary>
        /// <param name="engine">Live test engine</param>
        /// <returns>Live test coverage as html page string</returns>
        public static string ConvertTestCoverageToHtmlPage(this ILiveTestEngine engine)
        {
            // Only the live coverage table fills the page, with no sub-title.
            string testCoverage = engine.ConvertTestsCoverageToHtmlTable();

            string html = Html.ReportHtmlPage
                .Replace("{{[[title]]}}", "Live Tests Coverage")
                .Replace("{{[[results]]}}", testCoverage);
            return html;
        }

        /// <summary>
        /// Converts all unit test results into the html table string.
        /// </summary>
        /// <param name="engine">Unit test engine</param>
        /// <returns>Unit test results as html table string</returns>
        public static string ConvertTestResultsToHtmlTable(this IUnitTestEngine engine)
        {
            // The visible table goes into results, while the hidden per-test blocks gather in
            // details and are appended only after the closing table tag, so they sit outside the
            // table markup.
            StringBuilder results = new StringBuilder();
            StringBuilder details = new StringBuilder();

            results.Append("<table>");
            // Passing true adds the setup, verification and teardown header cells, matching the
            // three extra cells each row writes below.
            results.Append(CreateHtmlHeaderForTestResults(true));

            // Both converters are created once and reused for every row; their ConvertToBase64
            // output is embedded as PNG data in inline images.
            var yesNoConverter = new SuccessImageConverter();
            var outcomeConverter = new TestOutcomeConverter();
            // The loop index i is the row's id: it names the Details link and the hidden exception
            // and error blocks of the same test, so three results use ids 0, 1 and 2.
            for (int i = 0; i < engine.UnitTestResults.Count; i++)
            {
                UnitTestResult result = engine.UnitTestResults[i];

                results.Append("<tr>");

                // package
                results.Append("<td>");
                // Package is read without a null check, so each result must carry a package; a
                // null Executable gives an empty cell instead.
                results.Append(result.Package.Name);
                results.Append("</td>");

                // executable
                results.Append("<td>");
                results.Append(result.Executable == null ? string.Empty : result.Executable.Name);
                results.Append("</td>");

                // test name
                results.Append("<td>");
                results.Append(result.TestName);
                results.Append("</td>");

                // outcome
                results.Append("<td style=\"text-align:center\" title=\"").Append(result.TestOutcome).Append("\">");
                results.Append("<img src=\"data:image/png;base64,")
                    .Append(outcomeConverter.ConvertToBase64(result.TestOutcome)).Append("\" alt=\"")
                    .Append(result.TestOutcome)
                    .Append("\" />");
                results.Append("</td>");

                // setup
                results.Append("<td style=\"text-align:center\" title=\"").Append(result.IsSetupSuccess).Append("\">");
                results.Append("<img src=\"data:image/png;base64,")
                    .Append(yesNoConverter.ConvertToBase64(result.IsSetupSuccess)).Append("\" alt=\"")
                    .Append(result.IsSetupSuccess)
                    .Append("\" />");
                results.Append("</td>");

                // verification
                results.Append("<td style=\"text-align:center\" title=\"").Append(result.IsVerificationSuccess).Append("\">");
                results.Append("<img src=\"data:image/png;base64,")
                    .Append(yesNoConverter.ConvertToBase64(result.IsVerificationSuccess)).Append("\" alt=\"")
                    .Append(result.IsVerificationSuccess)
                    .Append("\" />");
                results.Append("</td>");

                // teardown
                results.Append("<td style=\"text-align:center\" title=\"").Append(result.IsTeardownSuccess).Append("\">");
                results.Append("<img src=\"data:image/png;base64,")
                    .Append(yesNoConverter.ConvertToBase64(result.IsTeardownSuccess)).Append("\" alt=\"")
                    .Append(result.IsTeardownSuccess)
                    .Append("\" />");
                results.Append("</td>");

                // time started
                results.Append("<td style=\"text-align:right\">");
                // DateTime.MinValue is treated as a time that was never set and gives an empty
                // cell; other times use the current culture's format.
                results.Append(result.StartedAt == DateTime.MinValue
                                        ? string.Empty : result.StartedAt.ToString(CultureInfo.CurrentCulture));
                results.Append("</td>");

                // time finished
                results.Append("<td style=\"text-align:right\">");
                results.Append(result.FinishedAt == DateTime.MinValue
                                        ? string.Empty : result.FinishedAt.ToString(CultureInfo.CurrentCulture));
                results.Append("</td>");

                // errors
                results.Append("<td style=\"text-align:center\">");
                // The package errors are fetched once and reused both for the link check below and
                // for the row's detail block.
                ReadOnlyCollection<DtsError> packageErrors = result.Package.GetErrors();
                // The Details link appears when either list is non-empty; its name details_i
                // shares the index i with the blocks exception_i and error_i built further down.
                if (result.Exceptions.Count > 0 || packageErrors.Count > 0)
                {
                    results.Append("<a class='activate_modal' name='details_")
                        .Append(i)
                        .Append("' href='#'>")
                        .Append(Strings.Details).Append("</a>");
                }

                results.Append("</td>");

                // test description
                results.Append("<td>");
                // A null description gives an empty cell.
                results.Append(result.TestDescription ?? string.Empty);
                results.Append("</td>");

                results.Append("</tr>");

                // Both helpers return an empty string for an empty or null collection, so a test
                // without exceptions or errors adds nothing to details.
                details.Append(GetHtmlForExceptions(result.Exceptions, i));
                details.Append(GetHtmlForPackageErrors(packageErrors, i));
            }

            // The detail blocks follow the closing table tag.
            results.Append("</table>");
            results.Append(details);

            return results.ToString();
        }

        /// <summary>
        /// Converts all live test results into the html table string.
        /// </summary>
        /// <param name="engine">Live test engine</param>
        /// <returns>Live test results as html table string</returns>
        public static string ConvertTestResultsToHtmlTable(this ILiveTestEngine engine)
        {
            StringBuilder results = new StringBuilder();
            StringBuilder details = new StringBuilder();

            // All build errors button and details
            int allErrorsId = engine.LiveTestResults.Count;
            // The All Errors link uses an id equal to the result count, one past the last row
            // index, so it cannot clash with a row id; with three results the rows use 0 to 2 and
            // the aggregate blocks use 3.
            results.Append("<a class='activate_modal' name='details_")
                .Append(allErrorsId)
                .Append("' href='#'>")
                .Append(Strings.All_Errors).Append("</a>");

            results.Append("<table>");
            // Passing false leaves out the setup, verification and teardown columns, which live
            // rows have no cells for.
            results.Append(CreateHtmlHeaderForTestResults(false));

            // Only the outcome converter is needed, since live rows carry no yes/no images.
            var outcomeConverter = new TestOutcomeConverter();

            // As in the unit table, i is the shared id for the row's Details link and its hidden
            // blocks.
            for (int i = 0; i < engine.LiveTestResults.Count; i++)
            {
                LiveTestResult result = engine.LiveTestResults[i];

                results.Append("<tr>");

                // package
                results.Append("<td>");
                results.Append(result.Package.Name);
                results.Append("</td>");

                // executable
                results.Append("<td>");
                results.Append(result.Executable == null ? string.Empty : result.Executable.Name);
                results.Append("</td>");

                // test name
                results.Append("<td>");
                results.Append(result.TestName);
                results.Append("</td>");

                // outcome
                results.Append("<td style=\"text-align:center\" title=\"").Append(result.TestOutcome).Append("\">");
                results.Append("<img src=\"data:image/png;base64,")
                    .Append(outcomeConverter.ConvertToBase64(result.TestOutcome)).Append("\" alt=\"")
                    .Append(result.TestOutcome)
                    .Append("\" />");
                results.Append("</td>");
                
                // time started
                results.Append("<td style=\"text-align:right\">");
                results.Append(result.StartedAt == DateTime.MinValue
                                        ? string.Empty : result.StartedAt.ToString(CultureInfo.CurrentCulture));
                results.Append("</td>");

                // time finished
                results.Append("<td style=\"text-align:right\">");
                results.Append(result.FinishedAt == DateTime.MinValue
                                        ? string.Empty : result.FinishedAt.ToString(CultureInfo.CurrentCulture));
                results.Append("</td>");

                // errors
                results.Append("<td style=\"text-align:center\">");
                // Fetched once and reused for the link check and the row's error block.
                ReadOnlyCollection<DtsError> packageErrors = result.Package.GetErrors();
                // The link is written only when the test has exceptions or package errors, so its
                // hidden blocks exist whenever it appears.
                if (result.Exceptions.Count > 0 || packageErrors.Count > 0)
                {
                    results.Append("<a class='activate_modal' name='details_")
                        .Append(i)
                        .Append("' href='#'>")
                        .Append(Strings.Details).Append("</a>");
                }

                results.Append("</td>");

                // test description
                results.Append("<td>");
                results.Append(result.TestDescription ?? string.Empty);
                results.Append("</td>");

                results.Append("</tr>");

                // Empty collections add nothing, as in the unit table.
                details.Append(GetHtmlForExceptions(result.Exceptions, i));
                details.Append(GetHtmlForPackageErrors(packageErrors, i));
            }

            results.Append("</table>");

            // After the loop, the aggregate blocks gather every test's exceptions and the engine's
            // AllErrors under allErrorsId; the All Errors link is always written, but these blocks
            // are empty strings when there is nothing to show.
            ICollection<Exception> exceptions = engine.GetAllTestExceptions();
            details.Append(GetHtmlForExceptions(exceptions, allErrorsId));
            details.Append(GetHtmlForPackageErrors(engine.AllErrors, allErrorsId));

            // Row blocks come before the aggregate blocks, all after the closing table tag.
            results.Append(details);
            return results.ToString();
        }

        /// <summary>
        /// Converts all unit test test coverage information into the html table string.
        /// </summary>
        /// <param name="engine">Unit test engine</param>
        /// <returns>Unit test coverage as html table string</returns>
        public static string ConvertTestsCoverageToHtmlTable(this IUnitTestEngine engine)
        {
            // Unit coverage comes straight from the engine and uses the same renderer as live
            // coverage.
            return GetHtmlForTestCoverage(engine.TestsCoverage);
        }

        /// <summary>
        /// Converts all live test test coverage information into the html table string.
        /// </summary>
        /// <param name="engine">Live test engine</param>
        /// <returns>Live test coverage as html table string</returns>
        public static string ConvertTestsCoverageToHtmlTable(this ILiveTestEngine engine)
        {
            // Live coverage uses the same renderer as unit coverage.
            return GetHtmlForTestCoverage(engine.TestsCoverage);
        }

        /// <summary>
        /// Collect and aggregate exceptions from all tests.
        /// </summary>
        /// <param name="engine">Live test engine</param>
        /// <returns>Collection of exceptions</returns>
        internal static ICollection<Exception> GetAllTestExceptions(this ILiveTestEngine engine)
        {
            // Results without exceptions are skipped and the rest are flattened in result order
            // into one list; with no exceptions at all the list is empty, which
            // GetHtmlForExceptions turns into an empty string.
            return engine.LiveTestResults
                         .Where(r => r.Exceptions.Count > 0)
                         .Select(r => r.Exceptions)
                         .SelectMany(e => e)
                         .ToList();
        }

        /// <summary>
        /// Builds the header row; the flag must agree with the cells each result row writes, or the
        /// columns would no longer line up with their headings.
        /// </summary>
        private static string CreateHtmlHeaderForTestResults(bool unitTest)
        {
            StringBuilder html = new StringBuilder();
            html.Append("<tr><th style=\"text-align:center\">").Append(Strings.Package_Name).Append("</th>");
            html.Append("<th style=\"text-align:center\">").Append(Strings.Executable_Name).Append("</th>");
            html.Append("<th style=\"text-align:center\">").Append(Strings.Test_Name).Append("</th>");
            html.Append("<th style=\"text-align:center\">").Append(Strings.Test_Outcome).Append("</th>");
            if (unitTest)
            {
                // These three columns exist only in unit tables, matching the setup, verification
                // and teardown cells of unit rows.
                html.Append("<th style=\"text-align:center\">").Append(Strings.Setup_Status).Append("</th>");
                html.Append("<th style=\"text-align:center\">").Append(Strings.Verification_Status).Append("</th>");
                html.Append("<th style=\"text-align:center\">").Append(Strings.Teardown_Status).Append("</th>");
            }

            html.Append("<th style=\"text-align:center\">").Append(Strings.Started_At).Append("</th>");
            html.Append("<th style=\"text-align:center\">").Append(Strings.Finished_At).Append("</th>");
            html.Append("<th style=\"text-align:center\">").Append(Strings.Errors).Append("</th>");
            html.Append("<th style=\"text-align:center\">").Append(Strings.Test_Description).Append("</th></tr>");

            return html.ToString();
        }

        /// <summary>
        /// Wraps a list of exceptions in one hidden div; a null or empty list returns an empty
        /// string, so no empty block is written.
        /// </summary>
        private static string GetHtmlForExceptions(ICollection<Exception> exceptions, int exceptionId)
        {
            if (exceptions == null || exceptions.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder html = new StringBuilder();
            // The id exception_N uses the same number as the row's Details link; display:none
            // keeps the block hidden until something on the page shows it.
            html.Append("<div id=\"exception_").Append(exceptionId).Append("\" style=\"display:none;\">");
            html.Append("<table>");
            foreach (Exception exception in exceptions)
            {
                // Each exception becomes its own single-cell row.
                html.Append(GetHtmlForException(exception));
            }

            html.Append("</table></div>");

            return html.ToString();
        }

        /// <summary>
        /// Builds one table row with a single cell holding the HTML message that CreateHtmlMessage
        /// produces for the exception.
        /// </summary>
        private static string GetHtmlForException(Exception exception)
        {
            StringBuilder html = new StringBuilder();

            html.Append("<tr>");
            html.Append("<td>");
            html.Append(exception.CreateHtmlMessage());
            html.Append("</td>");
            html.Append("</tr>");
            return html.ToString();
        }

        /// <summary>
        /// Wraps package errors in a hidden div; a null or empty list returns an empty string.
        /// </summary>
        private static string GetHtmlForPackageErrors(ICollection<DtsError> errors, int errorId)
        {
            if (errors == null || errors.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder html = new StringBuilder();
            // The id error_N carries the same number as the matching exception block and Details
            // link.
            html.Append("<div id=\"error_").Append(errorId).Append("\" style=\"display:none;\">");
            html.Append("<table>");
            // The three fixed header cells set the columns that each row from CreateHtmlRow fills.
            html.Append("<tr><th>").Append("Error Id").Append("</th>");
            html.Append("<th>").Append("Source").Append("</th>");
            html.Append("<th>").Append("Description").Append("</th></tr>");
            foreach (DtsError error in errors)
            {
                html.Append(error.CreateHtmlRow());
            }

            html.Append("</table></div>");

            return html.ToString();
        }

        /// <summary>
        /// Flattens the repository, package and executable coverage hierarchy into one table,
        /// writing each repository row before its packages and each package row before its
        /// executables.
        /// </summary>
        private static string GetHtmlForTestCoverage(IEnumerable<RepositoryTestCoverage> testsCoverage)
        {
            StringBuilder html = new StringBuilder();
            #region Packages
            html.Append("<table>");
            html.Append(CreateHtmlHeaderForTestsCoverage());
            foreach (RepositoryTestCoverage coverage in testsCoverage)
            {
                // The bracketed number is the repository's package count, so a repository named
                // Repo with two packages shows as "Repo [2]".
                string repositoryName = coverage.RepositoryName + " [" + coverage.PackagesCoverage.Count + "]";

                string packageName = string.Empty;
                string executablePath = string.Empty;
                string testCount = string.Empty;
                // Left unassigned here because the repository row passes an empty string directly;
                // the inner loops assign it before each use.
                string percentCoverage;

                string details = coverage.GetDetails();
                // The repository row fills only the first cell and the details cell.
                string repositoryRow = CreateHtmlCoverageRow(repositoryName, packageName, executablePath, testCount, string.Empty, details);
                html.Append(repositoryRow);

                foreach (PackageTestCoverage package in coverage.PackagesCoverage)
                {
                    // Every variable is reset for each row so no value from a previous row leaks
                    // into this one.
                    repositoryName = string.Empty;
                    packageName = package.PackageName + " [" + package.ExecutablesCoverage.Count + "]";
                    executablePath = string.Empty;
                    // Invariant culture keeps the count and the percentage in the same format
                    // whatever the user's culture is.
                    testCount = package.TestsCount.ToString(CultureInfo.InvariantCulture);
                    percentCoverage = package.TestsCoverage.ToString(CultureInfo.InvariantCulture);

                    details = package.GetDetails();
                    // Only package rows show a coverage value, with a percent sign appended, so a
                    // coverage of 80 becomes "80%".
                    string packageRow = CreateHtmlCoverageRow(string.Empty, packageName, executablePath, testCount,
                                                                     percentCoverage + "%", details);
                    html.Append(packageRow);
                    foreach (ExecutableTestCoverage executable in package.ExecutablesCoverage)
                    {
                        repositoryName = string.Empty;
                        packageName = string.Empty;
                        // Executable rows fill the path, test count and details, leaving the
                        // repository, package and coverage cells blank.
                        executablePath = executable.ExecutablePath;
                        testCount = executable.TestsCount.ToString(CultureInfo.InvariantCulture);
                        percentCoverage = string.Empty;

                        details = executable.GetDetails();

                        string executableRow = CreateHtmlCoverageRow(repositoryName, packageName, executablePath, testCount,
                                                                       percentCoverage, details);
                        html.Append(executableRow);
                    }
                }
            }

            // Details of every level are embedded in the last cell of its row rather than in
            // hidden blocks.
            html.Append("</table>");

            #endregion

            return html.ToString();
        }

        /// <summary>
        /// Builds the six header cells that line up with the six cells written by
        /// CreateHtmlCoverageRow.
        /// </summary>
        private static string CreateHtmlHeaderForTestsCoverage()
        {
            StringBuilder html = new StringBuilder();
            html.Append("<tr><th style=\"text-align:center\">").Append(Strings.Repository_Name).Append("</th>");
            html.Append("<th style=\"text-align:center\">").Append(Strings.Package_Name).Append("</th>");
            html.Append("<th style=\"text-align:center\">").Append(Strings.Executable_Name).Append("</th>");
            html.Append("<th style=\"text-align:center\">").Append(Strings.Test_Count).Append("</th>");
            html.Append("<th style=\"text-align:center\">").Append(Strings.Test_Coverage).Append("</th>");
            html.Append("<th style=\"text-align:center\">").Append(Strings.Details).Append("</th>");
            return html.ToString();
        }

        /// <summary>
        /// Writes one six-cell row with the values as given; callers pass empty strings for the
        /// cells that stay blank at each level.
        /// </summary>
        private static string CreateHtmlCoverageRow(string repositoryName, string packageName, string executablePath,
                                                    string testsCount, string coverage, string details)
        {
            StringBuilder html = new StringBuilder("<tr>");
            html.Append("<td>");
            html.Append(repositoryName);
            html.Append("</td>");
            html.Append("<td>");
            html.Append(packageName);
            html.Append("</td>");
            html.Append("<td>");
            html.Append(executablePath);
            html.Append("</td>");
            html.Append("<td style=\"text-align:right\">");
            html.Append(testsCount);
            html.Append("</td>");
            html.Append("<td style=\"text-align:right\">");
            html.Append(coverage);
            html.Append("</td>");
            html.Append("<td>");
            html.Append(details);
            html.Append("</td>");
            html.Append("</tr>");
            return html.ToString();
        }

        /// <summary>
        /// Overrides the default Language of every FrameworkElement with the current culture's IETF
        /// tag, so bindings in the dashboard format dates and numbers for the user's culture
        /// instead of WPF's default en-US.
        /// </summary>
        private static void app_Startup(object sender, StartupEventArgs e)
        {
            FrameworkElement.LanguageProperty.OverrideMetadata(
                                        typeof(FrameworkElement),
                                            new FrameworkPropertyMetadata(
                                                                XmlLanguage.GetLanguage(
                                                                    CultureInfo.CurrentCulture.IetfLanguageTag)));
        }
    }
}
