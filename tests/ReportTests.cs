/*
 * The HTML report is checked for both engine kinds. The unit engine runs first and writes its page
 * to a file, which is read back and deleted. The live engine's page is taken as a string. The
 * checks cover the per-result rows, the hidden exception and error blocks tied to a Details or All
 * Errors link by a shared index, and the coverage rows.
 */
using System.IO;
using System.Text.RegularExpressions;
using SSIS.Test.Report;
using Xunit;

public class ReportTests
{
    [Fact]
    public void UnitEngineReportHasARowPerResultTheirDetailsAndTheCoverage()
    {
        var engine = UnitEngine.WithTwoTests();
        engine.ExecuteTests();
        // GetTempFileName creates an empty file, which the report then overwrites; the file is
        // deleted once it has been read.
        var path = Path.GetTempFileName();

        engine.SaveTestResultsAndCoverageAsHtml(path);

        var html = File.ReadAllText(path);
        File.Delete(path);
        Assert.DoesNotContain("{{[[", html);
        Assert.Contains("<title>Unit Test Results</title>", html);
        // Both results belong to the package named Orders, so there are exactly two rows that
        // start with that cell.
        Assert.Equal(2, Regex.Matches(html, "<tr><td>Orders</td>").Count);
        // The page embeds a PNG image as a base64 data URI.
        Assert.Contains("src=\"data:image/png;base64,iVBOR", html);
        // Only the failed result, row 1, has a Details link, and its hidden blocks carry index 1.
        Assert.DoesNotContain("details_0", html);
        Assert.Contains("<a class='activate_modal' name='details_1' href='#'>Details</a>", html);
        // Matches treats the text as a regular expression, and the "<>" in the exception message
        // shows up HTML-escaped as &lt;&gt;.
        Assert.Matches("<div id=\"exception_1\" style=\"display:none;\"><table><tr><td><b>System.InvalidOperationException</b>: Row count 3 &lt;&gt; 4", html);
        Assert.Contains("<div id=\"error_1\" style=\"display:none;\"><table><tr><th>Error Id</th><th>Source</th><th>Description</th></tr>"
                        + "<tr><td>-1071636471</td><td>OLE DB Source</td><td>Login failed</td></tr></table></div>", html);
        // Coverage: a repository row, a package row with its count and percentage, an executable row.
        Assert.Contains("<tr><td>Sales [1]</td><td></td><td></td><td style=\"text-align:right\"></td><td style=\"text-align:right\"></td><td>1 of 1 packages tested</td></tr>", html);
        // The package row shows 2 because Load ran twice and Check never ran; 1 of the 2
        // executables was tested, which gives 50%.
        Assert.Contains("<tr><td></td><td>Orders.dtsx [2]</td><td></td><td style=\"text-align:right\">2</td><td style=\"text-align:right\">50%</td><td>1 of 2 executables tested</td></tr>", html);
        Assert.Contains("<tr><td></td><td></td><td>\\Package\\Check</td><td style=\"text-align:right\">0</td><td style=\"text-align:right\"></td><td>Not tested</td></tr>", html);
    }

    [Fact]
    public void LiveEngineReportLinksAllErrorsToTheirSummaryBlocks()
    {
        var engine = new LiveEngine();
        engine.ExecutePackage("Sales", "Orders.dtsx");

        var html = engine.ConvertTestResultsAndCoverageToHtmlPage();

        Assert.Contains("<title>Live Test Results</title>", html);
        // The live engine produces three results, and the All Errors link together with its
        // exception and error blocks is expected under index 3.
        Assert.Contains("<a class='activate_modal' name='details_3' href='#'>All Errors</a><table>", html);
        // The live engine wraps each error in a plain Exception whose message is the error
        // description.
        Assert.Matches("<div id=\"exception_3\" style=\"display:none;\"><table><tr><td><b>System.Exception</b>: Login failed", html);
        Assert.Contains("<div id=\"error_3\" style=\"display:none;\"><table><tr><th>Error Id</th><th>Source</th><th>Description</th></tr>"
                        + "<tr><td>-1071636471</td><td>OLE DB Source</td><td>Login failed</td></tr></table></div>", html);
    }
}
