using Microsoft.SqlServer.Dts.Runtime.Wrapper;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    public interface IDTSOutputColumn100 : IDTSObject100
    {
        string Name { get; set; }
        int ComparisonFlags { get; set; }
        int SortKeyPosition { get; set; }
        /// <summary>
        /// Non-zero for the columns that the engine itself adds, such as an error output's error
        /// code and error column.
        /// </summary>
        int SpecialFlags { get; }
        string ErrorOrTruncationOperation { get; set; }
        DTSRowDisposition ErrorRowDisposition { get; set; }
        DTSRowDisposition TruncationRowDisposition { get; set; }
        DataType DataType { get; }
        int Length { get; }
        int Precision { get; }
        int Scale { get; }
        int CodePage { get; }
        /// <summary>
        /// Type, length, precision, scale and code page are set together.
        /// </summary>
        void SetDataTypeProperties(DataType eDataType, int lLength, int lPrecision, int lScale, int lCodePage);
    }
}
