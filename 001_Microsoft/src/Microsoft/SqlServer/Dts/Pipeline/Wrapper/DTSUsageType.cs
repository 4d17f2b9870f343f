using System.Runtime.InteropServices;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// Interop type; numeric values must match the engine's type library exactly.
    /// </summary>
    public enum DTSUsageType
    {
        UT_READONLY = 0,
        UT_READWRITE = 1,
        UT_IGNORED = 2,
    }
}
