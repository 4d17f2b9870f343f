using System.Runtime.InteropServices;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// Interop type; numeric values must match the engine's type library.
    /// </summary>
    public enum DTSRowDisposition
    {
        RD_NotUsed = 0,
        RD_IgnoreFailure = 1,
        RD_RedirectRow = 2,
        /// <summary>
        /// Value 3 is skipped; values follow the engine's numbering, not a sequence.
        /// </summary>
        RD_FailComponent = 4,
    }
}
