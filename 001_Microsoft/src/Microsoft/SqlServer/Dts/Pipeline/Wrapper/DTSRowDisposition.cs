using System.Runtime.InteropServices;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// Embedded interop type; the TypeIdentifier scope and name must match the engine's type
    /// library so it unifies with the real enum.
    /// </summary>
    [TypeIdentifier("D6FED816-380C-452C-B653-8379AD4F0D91", "Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition")]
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
