/*
 * Copies metadata from one SSIS pipeline output onto another and records an input's metadata as
 * string-keyed dictionaries of TypedValue entries. CopyOutput overwrites the target output's own
 * properties and then hands the two column collections to CopyOutputColumns, which walks the
 * source columns in order. Each source column is either matched to an existing target column or
 * created as a new one, and then its properties and data type are copied onto it. DescribeInput
 * only reads its input and builds a new dictionary, with the per-column dictionaries nested under
 * the "Columns" key. Nothing is shared between calls, as every method is static and keeps no
 * state.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;

namespace ColumnMetadataMapping
{
    internal class PipelineMetadataCopier
    {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CopyOutput(IDTSOutput100 source, IDTSOutput100 target)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.ErrorOrTruncationOperation = source.ErrorOrTruncationOperation;
            target.ErrorRowDisposition = source.ErrorRowDisposition;
            target.ExclusionGroup = source.ExclusionGroup;
            target.HasSideEffects = source.HasSideEffects;
            target.IsErrorOut = source.IsErrorOut;
            target.IsSorted = source.IsSorted;
            target.SynchronousInputID = source.SynchronousInputID;
            target.TruncationRowDisposition = source.TruncationRowDisposition;
            // Columns are copied only after all output-level properties have been set on the
            // target.
            CopyOutputColumns(source.OutputColumnCollection, target.OutputColumnCollection);
        }

        /// <summary>
        /// Pairs a boxed value with the type it was recorded as, which DescribeInput passes in
        /// explicitly. Both are set only by the constructor, so the pair cannot change afterwards.
        /// A null string value still carries typeof(string).
        /// </summary>
        public class TypedValue
        {
            private object value;

            private System.Type valueType;

            public object Value { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return value; } [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private set { this.value = value; } }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Type GetValueType() { return valueType; }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void SetValueType(System.Type type) { valueType = type; }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public TypedValue(object value, System.Type type)
            {
                // Value has a private setter, so this constructor is the only place it is
                // assigned.
                Value = value;
                SetValueType(type);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Dictionary<string, TypedValue> DescribeInput(IDTSInput100 input)
        {
            Dictionary<string, TypedValue> result = new Dictionary<string, TypedValue>();
            // Keys are set through the indexer, so assigning a key a second time would replace its
            // entry rather than throw.
            result["ID"] = new TypedValue(input.ID, typeof(int));
            result["Name"] = new TypedValue(input.Name, typeof(string));
            result["Dangling"] = new TypedValue(input.Dangling, typeof(bool));
            result["Description"] = new TypedValue(input.Description, typeof(string));
            result["ErrorOrTruncationOperation"] = new TypedValue(input.ErrorOrTruncationOperation, typeof(string));
            // Enum properties are boxed with their enum type, so callers can unbox them directly.
            result["ErrorRowDisposition"] = new TypedValue(input.ErrorRowDisposition, typeof(DTSRowDisposition));
            result["HasSideEffects"] = new TypedValue(input.HasSideEffects, typeof(bool));
            result["IsAttached"] = new TypedValue(input.IsAttached, typeof(bool));
            result["TruncationRowDisposition"] = new TypedValue(input.TruncationRowDisposition, typeof(DTSRowDisposition));
            var columns = new List<Dictionary<string, TypedValue>>();
            // Each input column gets its own new dictionary, so changing one column's entries
            // leaves the others and the top-level entries untouched.
            foreach (IDTSInputColumn100 column in input.InputColumnCollection)
            {
                var properties = new Dictionary<string, TypedValue>();
                properties["Description"] = new TypedValue(column.Description, typeof(string));
                properties["ErrorOrTruncationOperation"] = new TypedValue(column.ErrorOrTruncationOperation, typeof(string));
                properties["ErrorRowDisposition"] = new TypedValue(column.ErrorRowDisposition, typeof(DTSRowDisposition));
                properties["ExternalMetadataColumnID"] = new TypedValue(column.ExternalMetadataColumnID, typeof(int));
                properties["LineageID"] = new TypedValue(column.LineageID, typeof(int));
                properties["MappedColumnID"] = new TypedValue(column.MappedColumnID, typeof(int));
                properties["Name"] = new TypedValue(column.Name, typeof(string));
                properties["TruncationRowDisposition"] = new TypedValue(column.TruncationRowDisposition, typeof(DTSRowDisposition));
                properties["UsageType"] = new TypedValue(column.UsageType, typeof(DTSUsageType));
                columns.Add(properties);
            }
            // This value holds a List of per-column dictionaries, one per input column in
            // collection order; an input with no columns gives an empty list.
            result["Columns"] = new TypedValue(columns, typeof(List<Dictionary<string, TypedValue>>));
            return result;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CopyOutputColumns(IDTSOutputColumnCollection100 source, IDTSOutputColumnCollection100 target)
        {
            // Counts every source column, including those matched by name. This way each new
            // target column is created at its source column's position.
            int index = 0;
            IDTSOutputColumn100 targetColumn;
            foreach (IDTSOutputColumn100 sourceColumn in source)
            {
                // Columns whose SpecialFlags is 1 or 2 are looked up by name in the target rather
                // than created. Any other value makes a new column.
                if (sourceColumn.SpecialFlags == 1 || sourceColumn.SpecialFlags == 2)
                {
                    // For example, with source columns A (flag 0), B (flag 1) and C (flag 0), A is
                    // created at index 0, B is found by name, and C is created at index 2.
                    targetColumn = target[sourceColumn.Name];
                }
                else
                {
                    targetColumn = target.NewAt(index);
                }

                targetColumn.ComparisonFlags = sourceColumn.ComparisonFlags;
                targetColumn.Description = sourceColumn.Description;
                targetColumn.ErrorOrTruncationOperation = sourceColumn.ErrorOrTruncationOperation;
                targetColumn.ErrorRowDisposition = sourceColumn.ErrorRowDisposition;
                // For a column found by name this writes back the same name. For a new column it
                // is the column's first name.
                targetColumn.Name = sourceColumn.Name;
                targetColumn.SortKeyPosition = sourceColumn.SortKeyPosition;
                targetColumn.TruncationRowDisposition = sourceColumn.TruncationRowDisposition;
                // Data type, length, precision, scale and code page are set together in this
                // single call rather than one property at a time.
                targetColumn.SetDataTypeProperties(sourceColumn.DataType, sourceColumn.Length, sourceColumn.Precision, sourceColumn.Scale, sourceColumn.CodePage);
                // Incremented for matched and new columns alike, which keeps index equal to the
                // source position.
                index++;
            }
        }
    }
}
