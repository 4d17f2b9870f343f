using System.Collections;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// The columns of an output; enumerates IDTSOutputColumn100.
    /// </summary>
    public interface IDTSOutputColumnCollection100 : IEnumerable
    {
        /// <summary>
        /// Index is a position or a column name.
        /// </summary>
        IDTSOutputColumn100 this[object Index] { get; }
        /// <summary>
        /// Creates a column at the given position and returns it.
        /// </summary>
        IDTSOutputColumn100 NewAt(int lIndex);
    }
}
