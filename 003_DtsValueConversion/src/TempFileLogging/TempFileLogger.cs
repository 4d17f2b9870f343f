/*
 * Writes one delimited record to a file called name in the temp folder, replacing any earlier file
 * of that name. If anything fails, it writes an exception report to a new temp file instead; all
 * exceptions, including those from the report, are caught and not rethrown.
 */
using System;
using System.IO;
namespace TempFileLogging
{
    using global::System.ComponentModel;
    [LicenseProvider(typeof(global::Licensing2.ComponentLicenseProvider))]
    internal class TempFileLogger
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TempFileLogger()
        {
            LicenseManager.Validate(typeof(TempFileLogger));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TempFileLogger()
        {
            global::Hosting.Bootstrap.Initialize();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AppendToTempFile(object syncRoot, string source, string name, string detail, int count)
        {
            try
            {
                // hold a lock to manage concurrency
                string stagingDir;
                stagingDir = Path.GetTempPath();
                string loggingFileName;
                loggingFileName = Path.Combine(stagingDir, name);
                lock (syncRoot)
                {
                    if (File.Exists(loggingFileName))
                    {
                        File.Delete(loggingFileName);
                    }
                    string value;
                    // The four fields source, name, detail and count are joined with resource
                    // string 1168 between them.
                    value = source + global::StringResources.StringLookup.GetString(1168) + name + global::StringResources.StringLookup.GetString(1168) + detail + global::StringResources.StringLookup.GetString(1168) + count;
                    File.AppendAllText(loggingFileName, value);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    string message;
                    message = global::ExceptionReporting.ExceptionFormatter.BuildExceptionReport(ex);
                    string tempFileName;
                    // GetTempFileName creates a new, uniquely named empty file on each call, so
                    // each failure report gets its own file.
                    tempFileName = Path.GetTempFileName();
                    File.WriteAllText(tempFileName, message);
                }
                catch
                {
                    // ignore any errors
                }
            }
        }
    }
}
