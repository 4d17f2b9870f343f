/*
 * Stores RepositoryTestCoverage values under string keys as a plain Dictionary, adding only a
 * static constructor that runs LicenseManager.Validate on the type before its first use.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
namespace RepositoryCoverage {
[LicenseProvider(typeof(global::ProductLicenseProvider))]
internal class RepositoryCoverageMap : global::System.Collections.Generic.Dictionary<string, global::SSIS.Test.RepositoryTestCoverage> {
[MethodImpl(MethodImplOptions.NoInlining)]
static RepositoryCoverageMap() {
global::System.ComponentModel.LicenseManager.Validate(typeof(RepositoryCoverageMap));
}
}
}
