// Stand-in for Microsoft's SSIS runtime wrapper assembly (see README.md): the data types that
// the pipeline value converters name.
namespace Microsoft.SqlServer.Dts.Runtime.Wrapper
{
    public enum DataType
    {
        DT_EMPTY,
        DT_NULL,
        DT_I1,
        DT_I2,
        DT_I4,
        DT_I8,
        DT_UI1,
        DT_UI2,
        DT_UI4,
        DT_UI8,
        DT_R4,
        DT_R8,
        DT_CY,
        DT_DECIMAL,
        DT_NUMERIC,
        DT_BOOL,
        DT_DATE,
        DT_DBDATE,
        DT_DBTIME,
        DT_DBTIME2,
        DT_DBTIMESTAMP,
        DT_DBTIMESTAMP2,
        DT_DBTIMESTAMPOFFSET,
        DT_FILETIME,
        DT_GUID,
        DT_STR,
        DT_WSTR,
        DT_TEXT,
        DT_NTEXT,
        DT_BYTES,
        DT_IMAGE,
    }
}
