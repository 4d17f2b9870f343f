using System.ComponentModel;

namespace Licensing
{
    /// <summary>
    /// Grants a licence only when a valid licence file for the type lies beside the assembly.
    /// </summary>
    internal class TestLicenseProvider : LicFileLicenseProvider
    {
    }
}
