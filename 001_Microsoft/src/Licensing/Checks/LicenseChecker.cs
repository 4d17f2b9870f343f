/*
 * Constructing a checker asks the attribute's license provider to validate this type, then starts
 * the licensing runtime.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.SqlServer.Dts.Runtime.Wrapper;

namespace Licensing.Checks
{
    [LicenseProvider(typeof(TestLicenseProvider))]
    internal class LicenseChecker
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseChecker()
        {
            LicenseManager.Validate(typeof(LicenseChecker));
            // Runs only when Validate returns without throwing a LicenseException.
            LicenseRuntime.Initialize();
        }
    }

}
