/*
 * Reports this library's assembly version, and the major version of the SSIS runtime as a package
 * format.
 */
namespace SSIS.Test
{
    public static class EngineFactory
    {
        public static string EngineVersion => typeof(EngineFactory).Assembly.GetName().Version.ToString();

        public static Dts.PackageFormatVersion RuntimeVersion => Dts.RuntimeVersion.Version;
    }
}
