namespace Licensing
{
    /// <summary>
    /// Called once a licence has been granted.
    /// </summary>
    internal static class LicenseRuntime
    {
        internal static void Initialize()
        {
        }
    }
}
