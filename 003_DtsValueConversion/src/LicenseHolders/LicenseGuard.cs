/*
 * Holds no members besides a static constructor that validates the license for this type.
 */
using System.ComponentModel;
namespace LicenseHolders
{
[LicenseProvider(typeof(Licensing2.ComponentLicenseProvider))]
internal static class LicenseGuard
{
	static LicenseGuard()
	{
		LicenseManager.Validate(typeof(LicenseGuard));
	}
}

}
