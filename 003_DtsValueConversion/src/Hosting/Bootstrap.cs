namespace Hosting
{
    /// <summary>
    /// Called once a licence has been granted.
    /// </summary>
    internal static class Bootstrap
    {
        internal static void Initialize()
        {
        }
    }
}
