namespace SSIS.Test.Report
{
    using System;
    using System.IO;

    /// <summary>
    /// The image of a step's success for the HTML reports: success, failure, or not run. The
    /// images are embedded blank placeholders (see README.md).
    /// </summary>
    internal class SuccessImageConverter
    {
        public string ConvertToBase64(bool? success)
        {
            return ReadImageAsBase64(success == true ? "Success" : success == false ? "Failure" : "NotRun");
        }

        internal static string ReadImageAsBase64(string name)
        {
            using (var stream = typeof(SuccessImageConverter).Assembly.GetManifestResourceStream("SSIS.Test.Report.Images." + name + ".png"))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return Convert.ToBase64String(memory.ToArray());
            }
        }
    }
}
