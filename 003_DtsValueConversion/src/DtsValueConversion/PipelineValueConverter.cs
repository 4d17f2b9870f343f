/*
 * Converts single SSIS pipeline values to and from text, so a column value can be stored as a
 * string and later written back into a PipelineBuffer column of the same data type.
 * ToInvariantString picks a formatting rule from the DataType it is given, and SetBufferValue
 * picks the matching parse from the column's own DataType. The two are built as a pair: numbers,
 * timestamps and offsets use the invariant culture both ways, binary data goes through Base64, and
 * text blobs go through a fixed encoding. Neither method keeps state, so calls can come in any
 * order.
 */
using System;
using System.Globalization;
using System.Text;
using Microsoft.SqlServer.Dts.Pipeline;

namespace DtsValueConversion {
    /// <summary>
    /// Holds only static methods and no fields, so it needs no instance and shares nothing between
    /// calls.
    /// </summary>
    internal class PipelineValueConverter
    {
        /// <summary>
        /// NoInlining keeps this method as its own frame, so it shows up by name in stack traces
        /// from conversion failures.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ToInvariantString(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType dataType, object value)
        {
            // Each DataType branch casts value to the CLR type that buffers of that type hold, so
            // a value of the wrong type throws InvalidCastException instead of being converted.
            switch (dataType)
            {
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_EMPTY:
                    return "";
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NULL:
                    // A DT_NULL value does not become the empty string here: it becomes the string
                    // the lookup returns for index 0.
                    return StringResources.StringLookup.GetString(0);
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I2:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I1:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI1:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI2:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI4:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI8:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I8:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_R4:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_R8:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_CY:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_BOOL:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NUMERIC:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DECIMAL:
                    // Convert.ToString with the invariant culture writes plain digits with a '.'
                    // decimal point and no group separators, for example -42 as "-42" and 1.5 as
                    // "1.5"; booleans come out as "True" or "False", which bool.Parse reads back.
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DATE:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMP:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMP2:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBDATE:
                    // The invariant general pattern writes month/day/year with 24-hour time, which
                    // is the layout SetBufferValue parses with the invariant DateTimeFormat.
                    // DT_DBDATE also carries a time part here.
                    return ((DateTime)value).ToString(CultureInfo.InvariantCulture);
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_FILETIME:
                    // Unlike the other timestamp types, this one uses the current culture, and
                    // SetBufferValue reads it with the current culture too, so the text reads back
                    // only under the same culture.
                    return ((DateTime)value).ToString();
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIME:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIME2:
                    // TimeSpan.ToString() uses the culture-free constant format, for example one
                    // and a half hours as "01:30:00", which TimeSpan.Parse accepts.
                    return ((TimeSpan)value).ToString();
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMPOFFSET:
                    return ((DateTimeOffset)value).ToString(CultureInfo.InvariantCulture);
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_GUID:
                    // The default Guid format is 32 hex digits grouped by hyphens, the form the
                    // Guid(string) constructor parses.
                    return ((Guid)value).ToString();
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NTEXT:
                    var ntextBlob = (BlobColumn)value;
                    // The whole blob is read from offset 0. DT_NTEXT blobs hold UTF-16 text, as
                    // written by SetBufferValue.
                    return Encoding.Unicode.GetString(ntextBlob.GetBlobData(0, (int)ntextBlob.Length));
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_TEXT:
                    var textBlob = (BlobColumn)value;
                    // Encoding.ASCII decodes any byte above 127 as '?', so only pure ASCII content
                    // comes out unchanged.
                    return Encoding.ASCII.GetString(textBlob.GetBlobData(0, (int)textBlob.Length));
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_BYTES:
                    // A byte-array column holds its bytes, not a blob.
                    return Convert.ToBase64String((byte[])value);
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_IMAGE:
                    var imageBlob = (BlobColumn)value;
                    // Image blobs are read whole and Base64 encoded like DT_BYTES, so
                    // SetBufferValue can decode both with the same call.
                    return Convert.ToBase64String(imageBlob.GetBlobData(0, (int)imageBlob.Length));
                default:
                    // Any DataType not listed, including ones added later, lands here with no
                    // parameter name set.
                    throw new ArgumentOutOfRangeException();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBufferValue(string value, PipelineBuffer buffer, int columnIndex)
        {
            // A null string always becomes a database null, whatever the column type; an empty
            // string does not, and for most types it fails to parse.
            if (value == null)
            {
                buffer.SetNull(columnIndex);
                return;
            }

            var column = buffer.GetColumnInfo(columnIndex);

            // The branch follows the buffer column's type, not a type passed in, so the text must
            // have been produced for that same column type.
            switch (column.DataType)
            {
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_EMPTY:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NULL:
                    // Columns of these types are set to null even when text is given.
                    buffer.SetNull(columnIndex);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I1:
                    // The integer parses pass no culture, so the current culture applies.
                    // NumberStyles.Any also admits signs, currency symbols, group separators and
                    // parentheses. A value outside the target range throws OverflowException, for
                    // example "300" for DT_UI1 or "-1" for any unsigned type.
                    var sbyteVal = sbyte.Parse(value, NumberStyles.Any);
                    buffer.SetSByte(columnIndex, sbyteVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I2:
                    var shortVal = short.Parse(value, NumberStyles.Any);
                    buffer.SetInt16(columnIndex, shortVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4:
                    var intVal = int.Parse(value, NumberStyles.Any);
                    buffer.SetInt32(columnIndex, intVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I8:
                    var longVal = long.Parse(value, NumberStyles.Any);
                    buffer.SetInt64(columnIndex, longVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI1:
                    var byteVal = byte.Parse(value, NumberStyles.Any);
                    buffer.SetByte(columnIndex, byteVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI2:
                    var ushortVal = ushort.Parse(value, NumberStyles.Any);
                    buffer.SetUInt16(columnIndex, ushortVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI4:
                    var uintVal = uint.Parse(value, NumberStyles.Any);
                    buffer.SetUInt32(columnIndex, uintVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI8:
                    var ulongVal = ulong.Parse(value, NumberStyles.Any);
                    buffer.SetUInt64(columnIndex, ulongVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_R4:
                    // The invariant culture reads the decimal point that ToInvariantString writes.
                    var floatVal = float.Parse(value, NumberStyles.Any, CultureInfo.InvariantCulture);
                    buffer.SetSingle(columnIndex, floatVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_R8:
                    var doubleVal = double.Parse(value, NumberStyles.Any, CultureInfo.InvariantCulture);
                    buffer.SetDouble(columnIndex, doubleVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NUMERIC:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_CY:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DECIMAL:
                    // All three types go through System.Decimal, for example "12.50" becomes
                    // 12.50m. Values outside decimal range or precision cannot be held.
                    var decimalVal = decimal.Parse(value, NumberStyles.Any, CultureInfo.InvariantCulture);
                    buffer.SetDecimal(columnIndex, decimalVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_FILETIME:
                    // This parse uses the current culture, matching the current-culture ToString
                    // in ToInvariantString.
                    var dateVal = DateTime.Parse(value);
                    buffer.SetDateTime(columnIndex, dateVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DATE:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMP:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMP2:
                    var dateStringVal = DateTime.Parse(value, CultureInfo.InvariantCulture.DateTimeFormat);
                    buffer.SetDateTime(columnIndex, dateStringVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBDATE:
                    var dateOnlyVal = DateTime.Parse(value, CultureInfo.InvariantCulture.DateTimeFormat);
                    // The parsed time part is passed along, and SetDate decides what is kept.
                    buffer.SetDate(columnIndex, dateOnlyVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIME:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIME2:
                    var timeVal = TimeSpan.Parse(value);
                    buffer.SetTime(columnIndex, timeVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMPOFFSET:
                    var datetimeoffsetVal = DateTimeOffset.Parse(value, CultureInfo.InvariantCulture.DateTimeFormat);
                    buffer.SetDateTimeOffset(columnIndex, datetimeoffsetVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_BOOL:
                    // bool.Parse takes "True" or "False" in any letter case and surrounding white
                    // space; "1" or "yes" throws FormatException.
                    var boolVal = bool.Parse(value);
                    buffer.SetBoolean(columnIndex, boolVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_TEXT:
                    // Characters outside ASCII are encoded as '?', matching the ASCII decoding on
                    // the read side. AddBlobData appends the bytes to the column's blob.
                    var asciiBlobVal = Encoding.ASCII.GetBytes(value);
                    buffer.AddBlobData(columnIndex, asciiBlobVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NTEXT:
                    // UTF-16 little-endian bytes without a byte order mark, two bytes per ordinary
                    // character, for example "AB" becomes four bytes.
                    var unicodeBlobVal = Encoding.Unicode.GetBytes(value);
                    buffer.AddBlobData(columnIndex, unicodeBlobVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR:
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR:
                    // DT_STR and DT_WSTR are set straight from the string with no conversion.
                    buffer.SetString(columnIndex, value);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_BYTES:
                    // The text must be Base64, as ToInvariantString writes it: "AQID" decodes to
                    // the bytes 1, 2, 3; anything else throws FormatException.
                    buffer.SetBytes(columnIndex, Convert.FromBase64String(value));
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_IMAGE:
                    var blobVal = Convert.FromBase64String(value);
                    buffer.AddBlobData(columnIndex, blobVal);
                    break;
                case Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_GUID:
                    var guidVal = new Guid(value);
                    buffer.SetGuid(columnIndex, guidVal);
                    break;
                default:
                    // Unlisted column types fail here after the null check, so a null string for
                    // such a column still succeeds.
                    throw new ArgumentOutOfRangeException();
            }

        }
    }
}
