namespace SSIS.Test.Report
{
    using System;
    using System.Net;
    using System.Text;
    using SSIS.Test.Dts;

    internal static class HtmlExtensions
    {
        /// <summary>
        /// The type, message and stack trace of an exception and of each inner exception.
        /// </summary>
        public static string CreateHtmlMessage(this Exception exception)
        {
            var html = new StringBuilder();
            for (var current = exception; current != null; current = current.InnerException)
            {
                html.Append("<b>").Append(WebUtility.HtmlEncode(current.GetType().FullName)).Append("</b>: ")
                    .Append(WebUtility.HtmlEncode(current.Message)).Append("<br/>");
                if (current.StackTrace != null)
                    html.Append("<pre>").Append(WebUtility.HtmlEncode(current.StackTrace)).Append("</pre>");
            }
            return html.ToString();
        }

        /// <summary>
        /// One row with the Error Id, Source and Description cells.
        /// </summary>
        public static string CreateHtmlRow(this DtsError error)
        {
            return "<tr><td>" + error.Id + "</td><td>" + WebUtility.HtmlEncode(error.Source) + "</td><td>"
                   + WebUtility.HtmlEncode(error.Description) + "</td></tr>";
        }
    }
}
