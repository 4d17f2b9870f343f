/*
 * A list of unit tests that can be built only after its type passes license validation, which also
 * initializes the licensing runtime.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SSIS.Test;

namespace Licensing.UnitTests
{
    [LicenseProvider(typeof(TestLicenseProvider))]
    internal class LicensedTestList : List<BaseUnitTest>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicensedTestList()
        {
            // Throws LicenseException when no license is granted, so the list never exists.
            LicenseManager.Validate(typeof(LicensedTestList));
            LicenseRuntime.Initialize();
        }
    }

}
