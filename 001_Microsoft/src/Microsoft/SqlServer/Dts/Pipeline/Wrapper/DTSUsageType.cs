using System.Runtime.InteropServices;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// Embedded interop type; numeric values must match the engine's type library exactly.
    /// </summary>
    [TypeIdentifier("D6FED816-380C-452C-B653-8379AD4F0D91", "Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSUsageType")]
    public enum DTSUsageType
    {
        UT_READONLY = 0,
        UT_READWRITE = 1,
        UT_IGNORED = 2,
    }
}
