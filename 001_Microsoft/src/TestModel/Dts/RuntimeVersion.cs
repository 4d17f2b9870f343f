using Microsoft.SqlServer.Dts.Runtime;

namespace SSIS.Test.Dts
{
    /// <summary>
    /// Package formats by the major version of the SSIS runtime that writes them.
    /// </summary>
    public enum PackageFormatVersion
    {
        Sql2008 = 10,
        Sql2012 = 11,
        Sql2014 = 12,
        Sql2016 = 13,
        Sql2017 = 14,
        Sql2019 = 15,
        Sql2022 = 16,
    }

    public static class RuntimeVersion
    {
        /// <summary>
        /// The package format of the SSIS runtime this program runs with.
        /// </summary>
        public static PackageFormatVersion Version => (PackageFormatVersion)typeof(Package).Assembly.GetName().Version.Major;
    }
}
