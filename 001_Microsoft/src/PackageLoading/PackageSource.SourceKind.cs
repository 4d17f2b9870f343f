/*
 * Private enum of the four kinds a PackageSource can be.
 */
namespace PackageLoading
{
	internal sealed partial class PackageSource
	{
		private enum SourceKind
		{
			PackageStore,
			SqlServer,
			Project,
			Folder,
		}
	}
}
