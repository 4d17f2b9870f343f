/*
 * Each supported pipeline data type is driven through PipelineValueConverter in both directions.
 * SetBufferValue parses text into a column of a PipelineBuffer, which is built with one column per
 * given type, and ToInvariantString turns the stored value back into text. The tests also cover
 * how blobs and bytes are stored, parsing under a culture that uses a decimal comma, null
 * handling, and the refusal of an unknown type.
 */
using System;
using System.Globalization;
using System.Threading;
using DtsValueConversion;
using Microsoft.SqlServer.Dts.Pipeline;
using Microsoft.SqlServer.Dts.Runtime.Wrapper;
using Xunit;

public class PipelineValueConverterTests
{
    /// <summary>
    /// A value must come back as the identical text, so each string here is already in the form the
    /// converter writes: dates in invariant MM/dd/yyyy HH:mm:ss form, time offsets as +hh:mm, and
    /// bytes (DT_IMAGE) as base64.
    /// </summary>
    [Theory]
    [InlineData(DataType.DT_I4, "-42")]
    [InlineData(DataType.DT_UI8, "18446744073709551615")]
    [InlineData(DataType.DT_R8, "1.5")]
    [InlineData(DataType.DT_DECIMAL, "12345.678")]
    [InlineData(DataType.DT_DBTIMESTAMP, "12/31/2025 23:59:58")]
    [InlineData(DataType.DT_DBDATE, "12/31/2025 00:00:00")]
    [InlineData(DataType.DT_FILETIME, "03/01/2026 08:30:15")]
    [InlineData(DataType.DT_DBTIME2, "01:02:03")]
    [InlineData(DataType.DT_DBTIMESTAMPOFFSET, "12/31/2025 23:59:58 +02:00")]
    [InlineData(DataType.DT_BOOL, "True")]
    [InlineData(DataType.DT_GUID, "0d6a1d65-2c8e-4c2b-9d2a-1b3c4d5e6f70")]
    [InlineData(DataType.DT_WSTR, "Customers")]
    [InlineData(DataType.DT_TEXT, "plain text")]
    [InlineData(DataType.DT_NTEXT, "Grüße")]
    [InlineData(DataType.DT_IMAGE, "AQID")]
    [InlineData(DataType.DT_EMPTY, "")]
    public void TextRoundTripsThroughAColumnOfItsType(DataType dataType, string text)
    {
        // The buffer gets a single column, index 0, of the type under test.
        var buffer = new PipelineBuffer(dataType);

        PipelineValueConverter.SetBufferValue(text, buffer, 0);

        Assert.Equal(text, PipelineValueConverter.ToInvariantString(dataType, buffer[0]));
    }

    [Fact]
    public void UnicodeTextIsStoredAsUtf16AndBytesAsAByteArray()
    {
        var buffer = new PipelineBuffer(DataType.DT_NTEXT, DataType.DT_BYTES);

        PipelineValueConverter.SetBufferValue("Hi", buffer, 0);
        PipelineValueConverter.SetBufferValue("AQID", buffer, 1);

        var blob = (BlobColumn)buffer[0];
        // The NTEXT column holds a BlobColumn, and "Hi" in UTF-16 little-endian gives H as 72,0
        // and i as 105,0.
        Assert.Equal(new byte[] { 72, 0, 105, 0 }, blob.GetBlobData(0, (int)blob.Length));
        // The base64 text "AQID" decodes to bytes 1, 2, 3, which are stored as a plain byte array.
        Assert.Equal(new byte[] { 1, 2, 3 }, buffer[1]);
        Assert.Equal("AQID", PipelineValueConverter.ToInvariantString(DataType.DT_BYTES, buffer[1]));
    }

    [Fact]
    public void FractionalTextIsReadInvariantlyUnderACommaDecimalCulture()
    {
        var buffer = new PipelineBuffer(DataType.DT_R8, DataType.DT_DECIMAL);
        var culture = Thread.CurrentThread.CurrentCulture;
        // de-DE uses a comma as its decimal separator, so reading by the current culture would
        // misread "1.5"; the finally block restores the culture so that other tests are not
        // affected.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            PipelineValueConverter.SetBufferValue("1.5", buffer, 0);
            PipelineValueConverter.SetBufferValue("12345.678", buffer, 1);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }

        Assert.Equal(1.5, buffer[0]);
        Assert.Equal(12345.678m, buffer[1]);
    }

    [Fact]
    public void NullTextOrANullTypedColumnStoresNull()
    {
        var buffer = new PipelineBuffer(DataType.DT_I4, DataType.DT_NULL);
        // Both columns start at 7, so the Assert.Null checks prove that the calls overwrote them.
        buffer.SetInt32(0, 7);
        buffer.SetInt32(1, 7);

        PipelineValueConverter.SetBufferValue(null, buffer, 0);
        // The column's type is DT_NULL, so even valid text such as "7" must store null.
        PipelineValueConverter.SetBufferValue("7", buffer, 1);

        Assert.Null(buffer[0]);
        Assert.Null(buffer[1]);
    }

    [Fact]
    public void UnsupportedTypeIsRefusedBothWays()
    {
        // -1 is not a member of DataType, so both directions must throw
        // ArgumentOutOfRangeException.
        var unsupported = (DataType)(-1);
        var buffer = new PipelineBuffer(unsupported);

        Assert.Throws<ArgumentOutOfRangeException>(() => PipelineValueConverter.SetBufferValue("1", buffer, 0));
        Assert.Throws<ArgumentOutOfRangeException>(() => PipelineValueConverter.ToInvariantString(unsupported, 1));
    }
}
