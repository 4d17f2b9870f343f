/*
 * Converts SSIS pipeline values between their typed form and text, in both directions, choosing
 * each conversion by the DTS DataType. ConvertToString turns a typed value into text, and
 * SetColumnFromString parses text and writes it into a PipelineBuffer column, taking the type from
 * that column's own metadata. Numbers, most dates and times, GUIDs and booleans round-trip through
 * text, binary data travels as Base64, and TEXT/NTEXT blobs as ASCII or UTF-16 bytes. Both methods
 * throw ArgumentOutOfRangeException for a DataType their switch does not list.
 */
using Microsoft.SqlServer.Dts.Pipeline;
using Microsoft.SqlServer.Dts.Runtime.Wrapper;
using System;
using System.Globalization;
using System.Text;
namespace DtsValueConversion
{
    using global::System.ComponentModel;
    [LicenseProvider(typeof(global::Licensing2.ComponentLicenseProvider))]
    internal class DtsValueConverter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static DtsValueConverter()
        {
            LicenseManager.Validate(typeof(DtsValueConverter));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DtsValueConverter()
        {
            global::Hosting.Bootstrap.Initialize();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ConvertToString(global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType dataType, object value)
        {
            switch (dataType)
            {
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_EMPTY:
                    {
                        return "";
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NULL:
                    {
                        // DT_NULL ignores value and returns resource string 1156, whereas DT_EMPTY
                        // above gives an empty string.
                        return global::StringResources.StringLookup.GetString(1156);
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I1:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I2:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_R4:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_R8:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI1:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI2:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI4:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I8:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI8:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_CY:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DECIMAL:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NUMERIC:
                    {
                        // Invariant culture keeps a period as the decimal separator on any
                        // machine, so a double 1.5 becomes "1.5" rather than "1,5";
                        // SetColumnFromString parses these types with the same culture, so the
                        // text reads back.
                        return global::System.Convert.ToString(value, global::System.Globalization.CultureInfo.InvariantCulture);
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_FILETIME:
                    {
                        // FILETIME is formatted with the current thread culture, and
                        // SetColumnFromString parses it with the current culture too, so its text
                        // depends on machine settings.
                        return ((DateTime)value).ToString();
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIME:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIME2:
                    {
                        // TimeSpan.ToString() uses the constant format, e.g. 1 hour 2 minutes 3
                        // seconds gives "01:02:03", which TimeSpan.Parse in SetColumnFromString
                        // reads back.
                        return ((TimeSpan)value).ToString();
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DATE:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBDATE:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMP:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMP2:
                    {
                        // Invariant DateTime text is month/day/year with 24-hour time; DT_DBDATE
                        // values get this full form too, and SetColumnFromString parses all four
                        // with the invariant format.
                        return ((DateTime)value).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMPOFFSET:
                    {
                        // The invariant DateTimeOffset text carries the offset, such as "+02:00",
                        // so DateTimeOffset.Parse restores it unchanged.
                        return ((global::System.DateTimeOffset)value).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_BOOL:
                    {
                        // Booleans become "True" or "False", which Boolean.Parse in
                        // SetColumnFromString accepts.
                        return global::System.Convert.ToString(value, global::System.Globalization.CultureInfo.InvariantCulture);
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NTEXT:
                    {
                        // GetBlobData reads the whole blob from offset 0; UTF-16 takes two bytes
                        // per character, so a 10-byte blob decodes to 5 characters.
                        global::Microsoft.SqlServer.Dts.Pipeline.BlobColumn blobColumn;
                        blobColumn = (global::Microsoft.SqlServer.Dts.Pipeline.BlobColumn)value;
                        // NTEXT blobs hold UTF-16 text, decoded here and encoded in
                        // SetColumnFromString.
                        return global::System.Text.Encoding.Unicode.GetString(blobColumn.GetBlobData(0, (int)blobColumn.Length));
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_TEXT:
                    {
                        global::Microsoft.SqlServer.Dts.Pipeline.BlobColumn blobColumn;
                        blobColumn = (global::Microsoft.SqlServer.Dts.Pipeline.BlobColumn)value;
                        // ASCII decoding maps any byte above 0x7F to '?', and SetColumnFromString
                        // encodes DT_TEXT with the same ASCII encoding.
                        return global::System.Text.Encoding.ASCII.GetString(blobColumn.GetBlobData(0, (int)blobColumn.Length));
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR:
                    {
                        // DT_STR and DT_WSTR values are already strings, so Convert.ToString
                        // passes them through.
                        return global::System.Convert.ToString(value, global::System.Globalization.CultureInfo.InvariantCulture);
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_BYTES:
                    {
                        // Base64 keeps arbitrary bytes printable, e.g. bytes 1, 2, 3 give "AQID";
                        // SetColumnFromString decodes it with Convert.FromBase64String.
                        return global::System.Convert.ToBase64String((byte[])value);
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_IMAGE:
                    {
                        global::Microsoft.SqlServer.Dts.Pipeline.BlobColumn blobColumn;
                        blobColumn = (global::Microsoft.SqlServer.Dts.Pipeline.BlobColumn)value;
                        // DT_IMAGE uses the same Base64 text as DT_BYTES but reads its bytes from
                        // the whole blob instead of a byte array.
                        return global::System.Convert.ToBase64String(blobColumn.GetBlobData(0, (int)blobColumn.Length));
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_GUID:
                    {
                        // The default Guid format is 32 hex digits in hyphen-separated groups,
                        // which new Guid(string) in SetColumnFromString parses.
                        return ((global::System.Guid)value).ToString();
                    }

                default:
                    {
                        // Any DataType not listed above, for both typed and text input, ends here.
                        throw new global::System.ArgumentOutOfRangeException();
                    }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnFromString(string text, global::Microsoft.SqlServer.Dts.Pipeline.PipelineBuffer buffer, int columnIndex)
        {
            // Checked before the column type is looked up, so a null text nulls a column of any
            // type.
            if (text == null)
            {
                buffer.SetNull(columnIndex);
                return;
            }
            global::Microsoft.SqlServer.Dts.Pipeline.BufferColumn bc;
            bc = buffer.GetColumnInfo(columnIndex);
            switch (bc.DataType)
            {
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_EMPTY:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NULL:
                    {
                        // DT_EMPTY and DT_NULL columns take no data, so any non-null text still
                        // sets null.
                        buffer.SetNull(columnIndex);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I1:
                    {
                        sbyte value;
                        // NumberStyles.Integer allows surrounding whitespace and a leading sign
                        // but no decimal point or thousands separator: " -12 " gives -12, "1.0"
                        // and "1,000" throw FormatException, and "200" throws OverflowException
                        // for a signed byte.
                        value = global::System.SByte.Parse(text, NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture);
                        buffer.SetSByte(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I2:
                    {
                        short value;
                        value = global::System.Int16.Parse(text, NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture);
                        buffer.SetInt16(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4:
                    {
                        int value;
                        value = global::System.Int32.Parse(text, NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture);
                        buffer.SetInt32(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I8:
                    {
                        long value;
                        value = global::System.Int64.Parse(text, NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture);
                        buffer.SetInt64(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI1:
                    {
                        byte value;
                        // The unsigned types use the same style, so a negative text such as "-1"
                        // throws OverflowException.
                        value = global::System.Byte.Parse(text, NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture);
                        buffer.SetByte(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI2:
                    {
                        ushort value;
                        value = global::System.UInt16.Parse(text, NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture);
                        buffer.SetUInt16(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI4:
                    {
                        uint value;
                        value = global::System.UInt32.Parse(text, NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture);
                        buffer.SetUInt32(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_UI8:
                    {
                        ulong value;
                        value = global::System.UInt64.Parse(text, NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture);
                        buffer.SetUInt64(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_R4:
                    {
                        float value;
                        // NumberStyles.Float adds a decimal point and exponent but still no
                        // thousands separator, so "1.5e3" gives 1500.
                        value = global::System.Single.Parse(text, NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
                        buffer.SetSingle(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_R8:
                    {
                        double value;
                        value = global::System.Double.Parse(text, NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
                        buffer.SetDouble(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_CY:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DECIMAL:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NUMERIC:
                    {
                        decimal value;
                        // DT_CY, DT_DECIMAL and DT_NUMERIC are all parsed as decimal and stored
                        // with SetDecimal; with Float, "1E2" parses to 100.
                        value = global::System.Decimal.Parse(text, NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
                        buffer.SetDecimal(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_FILETIME:
                    {
                        DateTime v;
                        // Parsed with the current culture, matching how ConvertToString formats
                        // DT_FILETIME.
                        v = DateTime.Parse(text);
                        buffer.SetDateTime(columnIndex, v);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIME:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIME2:
                    {
                        TimeSpan value;
                        // DT_DBTIME and DT_DBTIME2 both parse as TimeSpan, e.g. "01:02:03", and
                        // are stored with SetTime.
                        value = TimeSpan.Parse(text);
                        buffer.SetTime(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DATE:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMP:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMP2:
                    {
                        DateTime value;
                        // The invariant DateTimeFormat serves as the format provider, matching the
                        // invariant text ConvertToString writes for these types.
                        value = global::System.DateTime.Parse(text, global::System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                        buffer.SetDateTime(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBDATE:
                    {
                        DateTime value;
                        // DT_DBDATE is parsed like the group above but is stored with SetDate
                        // rather than SetDateTime.
                        value = DateTime.Parse(text, global::System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                        buffer.SetDate(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_DBTIMESTAMPOFFSET:
                    {
                        DateTimeOffset value;
                        // The offset in the text is kept in the parsed DateTimeOffset.
                        value = DateTimeOffset.Parse(text, global::System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                        buffer.SetDateTimeOffset(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_BOOL:
                    {
                        bool value;
                        // Boolean.Parse accepts "True" or "False" in any letter case with
                        // surrounding whitespace; text such as "1" or "yes" throws
                        // FormatException.
                        value = global::System.Boolean.Parse(text);
                        buffer.SetBoolean(columnIndex, value);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_TEXT:
                    {
                        byte[] blobData;
                        // ASCII encoding turns any character above U+007F into '?'.
                        blobData = Encoding.ASCII.GetBytes(text);
                        // TEXT, NTEXT and IMAGE columns are blobs, so their bytes go through
                        // AddBlobData rather than a typed setter.
                        buffer.AddBlobData(columnIndex, blobData);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_NTEXT:
                    {
                        byte[] blobData;
                        // Encoding.Unicode is UTF-16 little-endian without a byte order mark, so
                        // "abc" becomes 6 bytes, which ConvertToString's DT_NTEXT case decodes.
                        blobData = Encoding.Unicode.GetBytes(text);
                        buffer.AddBlobData(columnIndex, blobData);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR:
                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR:
                    {
                        // String columns take the text as it is, with no parsing.
                        buffer.SetString(columnIndex, text);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_BYTES:
                    {
                        byte[] bytes;
                        // Invalid Base64 throws FormatException; "AQID" decodes to bytes 1, 2, 3.
                        bytes = global::System.Convert.FromBase64String(text);
                        buffer.SetBytes(columnIndex, bytes);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_IMAGE:
                    {
                        byte[] blobData;
                        // DT_IMAGE decodes the same Base64 text as DT_BYTES but stores it as blob
                        // data instead of with SetBytes.
                        blobData = global::System.Convert.FromBase64String(text);
                        buffer.AddBlobData(columnIndex, blobData);
                        return;
                    }

                case global::Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_GUID:
                    {
                        global::System.Guid value;
                        // The Guid constructor accepts the hyphenated form ConvertToString writes,
                        // and throws FormatException on text it cannot read.
                        value = new Guid(text);
                        buffer.SetGuid(columnIndex, value);
                        return;
                    }

                default:
                    {
                        throw new global::System.ArgumentOutOfRangeException();
                    }
            }
        }
    }
}
