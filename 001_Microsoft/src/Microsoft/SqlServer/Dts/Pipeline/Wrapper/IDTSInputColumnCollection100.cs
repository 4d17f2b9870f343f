using System.Collections;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// The columns of an input; enumerates IDTSInputColumn100.
    /// </summary>
    public interface IDTSInputColumnCollection100 : IEnumerable
    {
    }
}
