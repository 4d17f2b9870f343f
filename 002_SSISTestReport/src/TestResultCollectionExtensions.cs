/*
 * Renders collections of unit-test and live-test results as an HTML report, returned as a string
 * or written to a file. SaveAsHtml calls ToHtmlPage, which places the output of ToHtmlTable into
 * the shared page template from Html under a fixed title. ToHtmlTable writes one table row per
 * result and collects hidden detail blocks for exceptions and package errors, which it appends
 * after the table. A row and its detail blocks share the result's index: the anchor is named
 * "details_i", and the divs have ids "exception_i" and "error_i". CreateHeader writes the column
 * headings that match each row layout, with three extra status columns for unit tests.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;

using SSIS.Test.Dts;
using SSIS.Test.Report.Resources;

namespace SSIS.Test.Report {
  public static class TestResultCollectionExtensions {
    /// <summary>
    /// Reads Application.Current once, before any member of this class is used, and discards the
    /// value.
    /// </summary>
    static TestResultCollectionExtensions() {
      var _ = Application.Current;
    }

    /// <summary>
    /// File.WriteAllText creates or overwrites the file at path and writes the whole page in one
    /// call.
    /// </summary>
    public static void SaveAsHtml(this ReadOnlyCollection<UnitTestResult> testResult, string path) {
      var html = testResult.ToHtmlPage();
      File.WriteAllText(path, html);
    }

    public static void SaveAsHtml(this ReadOnlyCollection<LiveTestResult> testResult, string path) {
      var html = testResult.ToHtmlPage();
      File.WriteAllText(path, html);
    }

    /// <summary>
    /// The title placeholder is replaced before the results, so a title placeholder that appears
    /// inside the generated results HTML is left as it is.
    /// </summary>
    public static string ToHtmlPage(this ReadOnlyCollection<UnitTestResult> testResult) {
      var html = testResult.ToHtmlTable();
      return Html.ReportHtmlPage
        .Replace("{{[[title]]}}", "Unit Test Results")
        .Replace("{{[[results]]}}", html);
    }

    public static string ToHtmlPage(this ReadOnlyCollection<LiveTestResult> testResult) {
      var html = testResult.ToHtmlTable();
      return Html.ReportHtmlPage
        .Replace("{{[[title]]}}", "Live Test Results")
        .Replace("{{[[results]]}}", html);
    }

    /// <summary>
    /// Each row has ten cells, in the same order as CreateHeader(true): names, outcome, three stage
    /// flags, two timestamps and the details link.
    /// </summary>
    public static string ToHtmlTable(this ReadOnlyCollection<UnitTestResult> testResult) {
      var html = new StringBuilder();
      // Detail blocks are gathered here rather than in the row loop's output, so they all land
      // after the closing table tag instead of between rows.
      var htmlErrorExceptions = new StringBuilder();

      html.Append("<table>");
      html.Append(CreateHeader(true));

      var yesNoConverter = new SuccessImageConverter();
      var outcomeConverter = new TestOutcomeConverter();
      for (var i = 0; i < testResult.Count; i++) {
        var result = testResult[i];
        html.Append("<tr>");
        html.Append("<td>");
        html.Append(result.Package.Name);
        html.Append("</td>");
        html.Append("<td>");
        // A null Executable gives an empty cell instead of a name.
        html.Append(result.Executable == null ? string.Empty : result.Executable.Name);
        html.Append("</td>");
        html.Append("<td>");
        html.Append(result.TestName);
        html.Append("</td>");
        // The outcome's string form is used as both the tooltip and the image alt text, and the
        // converter supplies the PNG as an inline base64 data URI.
        html.Append("<td title=\"" + result.TestOutcome + "\">");
        html.Append("<img src=\"data:image/png;base64," + outcomeConverter.ConvertToBase64(result.TestOutcome) + "\" alt=\"" + result.TestOutcome + "\" />");
        html.Append("</td>");
        html.Append("<td title=\"" + result.IsSetupSuccess + "\">");
        html.Append("<img src=\"data:image/png;base64," + yesNoConverter.ConvertToBase64(result.IsSetupSuccess) + "\" alt=\"" + result.IsSetupSuccess + "\" />");
        html.Append("</td>");
        html.Append("<td title=\"" + result.IsVerificationSuccess + "\">");
        html.Append("<img src=\"data:image/png;base64," + yesNoConverter.ConvertToBase64(result.IsVerificationSuccess) + "\" alt=\"" + result.IsVerificationSuccess + "\" />");
        html.Append("</td>");
        html.Append("<td title=\"" + result.IsTeardownSuccess + "\">");
        html.Append("<img src=\"data:image/png;base64," + yesNoConverter.ConvertToBase64(result.IsTeardownSuccess) + "\" alt=\"" + result.IsTeardownSuccess + "\" />");
        html.Append("</td>");
        html.Append("<td>");
        // The timestamps use the current culture, so the same results render differently on
        // machines with different regional settings.
        html.Append(result.StartedAt.ToString(CultureInfo.CurrentCulture));
        html.Append("</td>");
        html.Append("<td>");
        html.Append(result.FinishedAt.ToString(CultureInfo.CurrentCulture));
        html.Append("</td>");

        // The package errors are fetched once and used twice: once to decide whether to show the
        // details link and once to build the error block.
        var packageErrors = result.Package.GetErrors();
        html.Append("<td>");
        // The link appears only when there is something to show. For the result at index 3 it is
        // named details_3, which pairs it with the exception_3 and error_3 divs.
        if (result.Exceptions.Count > 0 || packageErrors.Count > 0) {
          html.Append("<a class='activate_modal' name='details_" + i + "' href='#'>" + Strings.Details + "</a>");
        }
        html.Append("</td>");

        html.Append("</tr>");

        // store exceptions
        htmlErrorExceptions.Append(GetHtmlForExceptions(result.Exceptions, i));
        // Both helpers return an empty string when there is nothing to report, so rows without
        // problems add no markup here.
        htmlErrorExceptions.Append(GetHtmlForPackageErrors(packageErrors, i));
      }

      html.Append("</table>");
      html.Append(htmlErrorExceptions);

      return html.ToString();
    }

    /// <summary>
    /// This is the live-test version of the table. It has seven cells per row, matching
    /// CreateHeader(false), and has no setup, verification or teardown columns, so only the outcome
    /// converter is needed.
    /// </summary>
    public static string ToHtmlTable(this ReadOnlyCollection<LiveTestResult> testResult) {
      var html = new StringBuilder();
      var htmlErrorExceptions = new StringBuilder();

      html.Append("<table>");
      html.Append(CreateHeader(false));

      var converter = new TestOutcomeConverter();
      for (var i = 0; i < testResult.Count; i++) {
        var result = testResult[i];
        html.Append("<tr>");
        html.Append("<td>");
        html.Append(result.Package.Name);
        html.Append("</td>");
        html.Append("<td>");
        html.Append(result.Executable == null ? string.Empty : result.Executable.Name);
        html.Append("</td>");
        html.Append("<td>");
        html.Append(result.TestName);
        html.Append("</td>");
        html.Append("<td title=\"" + result.TestOutcome + "\">");
        html.Append("<img src=\"data:image/png;base64," + converter.ConvertToBase64(result.TestOutcome) + "\" alt=\"" + result.TestOutcome + "\" />");
        html.Append("</td>");
        html.Append("<td>");
        html.Append(result.StartedAt.ToString(CultureInfo.CurrentCulture));
        html.Append("</td>");
        html.Append("<td>");
        html.Append(result.FinishedAt.ToString(CultureInfo.CurrentCulture));
        html.Append("</td>");

        var packageErrors = result.Package.GetErrors();
        html.Append("<td>");
        if (result.Exceptions.Count > 0 || packageErrors.Count > 0) {
          html.Append("<a class='activate_modal' name='details_" + i + "' href='#'>" + Strings.Details + "</a>");
        }
        html.Append("</td>");

        html.Append("</tr>");

        // store exceptions
        htmlErrorExceptions.Append(GetHtmlForExceptions(result.Exceptions, i));
        htmlErrorExceptions.Append(GetHtmlForPackageErrors(packageErrors, i));
      }

      html.Append("</table>");
      html.Append(htmlErrorExceptions);

      return html.ToString();
    }

    /// <summary>
    /// unitTest adds the three stage-status headings between the outcome and start-time columns,
    /// and it must agree with the row layout the caller writes.
    /// </summary>
    private static string CreateHeader(bool unitTest) {
      var html = new StringBuilder();

      html.Append("<tr><th>").Append(Strings.Package_Name).Append("</th>");
      html.Append("<th>").Append(Strings.Executable_Name).Append("</th>");
      html.Append("<th>").Append(Strings.Test_Name).Append("</th>");
      html.Append("<th>").Append(Strings.Test_Outcome).Append("</th>");

      if (unitTest) {
        html.Append("<th>").Append(Strings.Setup_Status).Append("</th>");
        html.Append("<th>").Append(Strings.Verification_Status).Append("</th>");
        html.Append("<th>").Append(Strings.Teardown_Status).Append("</th>");
      }

      html.Append("<th>").Append(Strings.Started_At).Append("</th>");
      html.Append("<th>").Append(Strings.Finished_At).Append("</th>");
      html.Append("<th>").Append(Strings.Errors).Append("</th></tr>");
      return html.ToString();
    }

    /// <summary>
    /// exceptionId is the row index of the result. A null or empty collection yields no div at all.
    /// </summary>
    private static string GetHtmlForExceptions(ICollection<Exception> exceptions, int exceptionId) {
      if (exceptions == null || exceptions.Count == 0) {
        return string.Empty;
      }

      var html = new StringBuilder();
      // The div starts hidden with display:none, so it stays out of view until something on the
      // page changes that style.
      html.Append("<div id=\"exception_" + exceptionId + "\" style=\"display:none;\">");
        html.Append("<table>");
          foreach (var exception in exceptions) {
            html.Append(GetHtmlForException(exception));
          }
        html.Append("</table>");
      html.Append("</div>");

      return html.ToString();
    }

    /// <summary>
    /// Each exception becomes a single-cell row holding whatever HTML CreateHtmlMessage produces.
    /// </summary>
    private static string GetHtmlForException(Exception exception) {
      var html = new StringBuilder();
      html.Append("<tr>");
      html.Append("<td>");
      html.Append(exception.CreateHtmlMessage());
      html.Append("</td>");
      html.Append("</tr>");
      return html.ToString();
    }

    /// <summary>
    /// errorId is also the row index, so it matches the ids used for the exception block and the
    /// details link.
    /// </summary>
    private static string GetHtmlForPackageErrors(ICollection<DtsError> errors, int errorId) {
      if (errors == null || errors.Count == 0) {
        return string.Empty;
      }

      var html = new StringBuilder();
      html.Append("<div id=\"error_" + errorId + "\" style=\"display:none;\">");
        html.Append("<table>");
          // These three headings use fixed English text, unlike the main header, which takes its
          // labels from Strings.
          html.Append("<tr><th>").Append("Error Id").Append("</th>");
          html.Append("<th>").Append("Source").Append("</th>");
          html.Append("<th>").Append("Description").Append("</th></tr>");
          foreach (var error in errors) {
            // Each error's row markup comes entirely from CreateHtmlRow and is placed under the
            // three headings above.
            html.Append(error.CreateHtmlRow());
          }
        html.Append("</table>");
      html.Append("</div>");

      return html.ToString();
    }
  }
}
