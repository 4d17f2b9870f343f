/*
 * PipelineMetadataCopier is exercised through small in-memory doubles of the pipeline interfaces.
 * CopyOutput must copy an output's own properties, update a target column that already has the
 * source column's name in place, and insert every other column at the position it holds in the
 * source, by way of the collection's NewAt. DescribeInput must turn an input and its columns into
 * dictionaries of TypedValue, where each entry keeps both its value and its declared type.
 */
using System.Collections.Generic;
using ColumnMetadataMapping;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using Microsoft.SqlServer.Dts.Runtime.Wrapper;
using Xunit;

public class PipelineMetadataCopierTests
{
    [Fact]
    public void CopyOutputUpdatesSpecialColumnsByNameAndInsertsTheOthersAtTheirPosition()
    {
        // This is an error output tied to input 12 that redirects rows; all five of these
        // properties must reach the target unchanged.
        var source = new Output { Name = "Errors", Description = "error rows", IsErrorOut = true, SynchronousInputID = 12, ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow };
        // ErrorCode carries SpecialFlags 1, and a target column of the same name already exists,
        // so this column should update that target column rather than be added.
        source.OutputColumnCollection.Add(new OutputColumn { Name = "ErrorCode", SpecialFlags = 1, Description = "code" });
        var amount = new OutputColumn { Name = "Amount", SortKeyPosition = 1 };
        // The arguments are in the order type, length, precision, scale, code page: numeric(18,2)
        // with length 0 and code page 0.
        amount.SetDataTypeProperties(DataType.DT_NUMERIC, 0, 18, 2, 0);
        source.OutputColumnCollection.Add(amount);
        var target = new Output();
        // The target's ErrorCode is a separate object, so Assert.Same below can tell an update in
        // place from a replacement.
        var targetErrorCode = new OutputColumn { Name = "ErrorCode" };
        target.OutputColumnCollection.Add(targetErrorCode);

        PipelineMetadataCopier.CopyOutput(source, target);

        Assert.Equal(("Errors", "error rows", true, 12, DTSRowDisposition.RD_RedirectRow),
            (target.Name, target.Description, target.IsErrorOut, target.SynchronousInputID, target.ErrorRowDisposition));
        // Two columns means ErrorCode was updated and only Amount was added; a second ErrorCode
        // would make the count 3.
        Assert.Equal(2, target.OutputColumnCollection.Count);
        Assert.Same(targetErrorCode, target.OutputColumnCollection[0]);
        Assert.Equal("code", targetErrorCode.Description);
        // Amount lands at index 1, its index in the source, because the copier inserts through
        // NewAt at that position.
        var copied = target.OutputColumnCollection[1];
        // DataType, Precision and Scale have private setters in the double, so these values prove
        // the copier called SetDataTypeProperties.
        Assert.Equal(("Amount", 1, DataType.DT_NUMERIC, 18, 2), (copied.Name, copied.SortKeyPosition, copied.DataType, copied.Precision, copied.Scale));
    }

    [Fact]
    public void DescribeInputListsTheInputAndEachColumn()
    {
        var input = new Input { ID = 5, Name = "Input", IsAttached = true, ErrorRowDisposition = DTSRowDisposition.RD_FailComponent };
        input.InputColumnCollection.Add(new InputColumn { Name = "Id", LineageID = 21, UsageType = DTSUsageType.UT_READONLY });
        input.InputColumnCollection.Add(new InputColumn { Name = "Amount", LineageID = 22, UsageType = DTSUsageType.UT_READWRITE });

        var description = PipelineMetadataCopier.DescribeInput(input);

        Assert.Equal(5, description["ID"].Value);
        Assert.Equal("Input", description["Name"].Value);
        Assert.Equal(true, description["IsAttached"].Value);
        // GetValueType gives the enum type rather than int, so the description keeps each value's
        // declared type alongside the value.
        Assert.Equal(typeof(DTSRowDisposition), description["ErrorRowDisposition"].GetValueType());
        Assert.Equal(DTSRowDisposition.RD_FailComponent, description["ErrorRowDisposition"].Value);
        // The Columns entry holds one dictionary per input column, in collection order, and its
        // declared type is that same list type.
        var columns = Assert.IsType<List<Dictionary<string, PipelineMetadataCopier.TypedValue>>>(description["Columns"].Value);
        Assert.Equal(typeof(List<Dictionary<string, PipelineMetadataCopier.TypedValue>>), description["Columns"].GetValueType());
        Assert.Equal(new object[] { "Id", "Amount" }, columns.ConvertAll(c => c["Name"].Value));
        Assert.Equal(new object[] { 21, 22 }, columns.ConvertAll(c => c["LineageID"].Value));
        Assert.Equal(DTSUsageType.UT_READWRITE, columns[1]["UsageType"].Value);
    }

    /// <summary>
    /// Output is a plain property bag; the typed OutputColumnCollection is exposed through the
    /// interface member so that the test can add concrete columns.
    /// </summary>
    private class Output : IDTSOutput100
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ErrorOrTruncationOperation { get; set; }
        public DTSRowDisposition ErrorRowDisposition { get; set; }
        public DTSRowDisposition TruncationRowDisposition { get; set; }
        public int ExclusionGroup { get; set; }
        public bool HasSideEffects { get; set; }
        public bool IsErrorOut { get; set; }
        public bool IsSorted { get; set; }
        public int SynchronousInputID { get; set; }
        public OutputColumns OutputColumnCollection { get; } = new OutputColumns();
        IDTSOutputColumnCollection100 IDTSOutput100.OutputColumnCollection => OutputColumnCollection;
    }

    private class OutputColumns : List<IDTSOutputColumn100>, IDTSOutputColumnCollection100
    {
        /// <summary>
        /// A string index finds the first column with that name and gives null when none has it;
        /// any other index is cast to int, so a different type throws InvalidCastException.
        /// </summary>
        public IDTSOutputColumn100 this[object Index] => Index is string name ? Find(c => c.Name == name) : base[(int)Index];

        /// <summary>
        /// The new blank column is inserted at lIndex and later columns shift right; an index past
        /// Count throws from List.Insert.
        /// </summary>
        public IDTSOutputColumn100 NewAt(int lIndex)
        {
            var column = new OutputColumn();
            Insert(lIndex, column);
            return column;
        }
    }

    private class OutputColumn : IDTSOutputColumn100
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int ComparisonFlags { get; set; }
        public int SortKeyPosition { get; set; }
        public int SpecialFlags { get; set; }
        public string ErrorOrTruncationOperation { get; set; }
        public DTSRowDisposition ErrorRowDisposition { get; set; }
        public DTSRowDisposition TruncationRowDisposition { get; set; }
        public DataType DataType { get; private set; }
        public int Length { get; private set; }
        public int Precision { get; private set; }
        public int Scale { get; private set; }
        public int CodePage { get; private set; }

        /// <summary>
        /// This is the only way to set the five type properties, and all of them are assigned
        /// together.
        /// </summary>
        public void SetDataTypeProperties(DataType eDataType, int lLength, int lPrecision, int lScale, int lCodePage)
        {
            (DataType, Length, Precision, Scale, CodePage) = (eDataType, lLength, lPrecision, lScale, lCodePage);
        }
    }

    /// <summary>
    /// Input members that the tests do not use return null.
    /// </summary>
    private class Input : IDTSInput100
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public bool HasSideEffects { get; set; }
        public IDTSCustomPropertyCollection100 CustomPropertyCollection => null;
        public IDTSVirtualInput100 GetVirtualInput() => null;
        public InputColumns InputColumnCollection { get; } = new InputColumns();
        IDTSInputColumnCollection100 IDTSInput100.InputColumnCollection => InputColumnCollection;
        public bool Dangling { get; set; }
        public bool IsAttached { get; set; }
        public DTSRowDisposition ErrorRowDisposition { get; set; }
        public DTSRowDisposition TruncationRowDisposition { get; set; }
        public string ErrorOrTruncationOperation { get; set; }
        public IDTSComponentMetaData100 Component => null;
    }

    /// <summary>
    /// Every member the collection needs comes from List.
    /// </summary>
    private class InputColumns : List<IDTSInputColumn100>, IDTSInputColumnCollection100
    {
    }

    private class InputColumn : IDTSInputColumn100
    {
        public string Description { get; set; }
        public string Name { get; set; }
        public DTSUsageType UsageType { get; set; }
        public IDTSCustomPropertyCollection100 CustomPropertyCollection => null;
        public int LineageID { get; set; }
        public int MappedColumnID { get; set; }
        public DTSRowDisposition ErrorRowDisposition { get; set; }
        public DTSRowDisposition TruncationRowDisposition { get; set; }
        public string ErrorOrTruncationOperation { get; set; }
        public int ExternalMetadataColumnID { get; set; }
    }
}
