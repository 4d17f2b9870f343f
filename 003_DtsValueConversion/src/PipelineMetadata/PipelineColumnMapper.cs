/*
 * Copies the settings of one SSIS pipeline output onto another, and snapshots a pipeline input as
 * nested dictionaries. CopyOutputProperties sets the output-level properties and then hands both
 * column collections to CopyOutputColumns, which creates or reuses a target column for each source
 * column in turn. BuildInputMetadata reads an input and its columns into string-keyed dictionaries
 * whose values are TypedValue pairs of a value and a declared type. The outer and nested classes
 * each validate their license in their own static constructor on first use.
 */
namespace PipelineMetadata
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Management;
	using System.Xml.XPath;
	using System.Xml.Schema;
	
	[LicenseProvider(typeof(Licensing2.ComponentLicenseProvider))]
	internal class PipelineColumnMapper
	{
		
		internal static void CopyOutputProperties(Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSOutput100 source, Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSOutput100 target)
		{
			// Every property listed here is overwritten in target; properties not named keep the
			// values target already had.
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
			CopyOutputColumns(source.OutputColumnCollection, target.OutputColumnCollection);
		}
		
		internal static System.Collections.Generic.Dictionary<string, TypedValue> BuildInputMetadata(Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSInput100 input)
		{
			System.Collections.Generic.Dictionary<string, TypedValue> metadata = new System.Collections.Generic.Dictionary<string, TypedValue>();
			// Keys come from the lookup table by index, and the indexer assignment replaces an
			// entry rather than throwing if a key repeats.
			metadata[StringResources.StringLookup.GetString(0)] = new TypedValue(input.ID, typeof(int));
			metadata[StringResources.StringLookup.GetString(8)] = new TypedValue(input.Name, typeof(string));
			metadata[StringResources.StringLookup.GetString(20)] = new TypedValue(input.Dangling, typeof(bool));
			metadata[StringResources.StringLookup.GetString(40)] = new TypedValue(input.Description, typeof(string));
			metadata[StringResources.StringLookup.GetString(66)] = new TypedValue(input.ErrorOrTruncationOperation, typeof(string));
			metadata[StringResources.StringLookup.GetString(122)] = new TypedValue(input.ErrorRowDisposition, typeof(Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition));
			metadata[StringResources.StringLookup.GetString(164)] = new TypedValue(input.HasSideEffects, typeof(bool));
			metadata[StringResources.StringLookup.GetString(196)] = new TypedValue(input.IsAttached, typeof(bool));
			metadata[StringResources.StringLookup.GetString(220)] = new TypedValue(input.TruncationRowDisposition, typeof(Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition));
			// One dictionary per input column, in collection order; an input with no columns still
			// gets an empty list stored below.
			System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, TypedValue>> columns = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, TypedValue>>();
			System.Collections.Generic.Dictionary<string, TypedValue> columnMetadata;
			foreach (Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSInputColumn100 column in input.InputColumnCollection)
			{
				columnMetadata = new System.Collections.Generic.Dictionary<string, TypedValue>();
				// Indices 40, 66, 122, 8 and 220 are the same ones used for the input-level
				// entries, so those keys match between an input dictionary and its column
				// dictionaries.
				columnMetadata[StringResources.StringLookup.GetString(40)] = new TypedValue(column.Description, typeof(string));
				columnMetadata[StringResources.StringLookup.GetString(66)] = new TypedValue(column.ErrorOrTruncationOperation, typeof(string));
				columnMetadata[StringResources.StringLookup.GetString(122)] = new TypedValue(column.ErrorRowDisposition, typeof(Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition));
				columnMetadata[StringResources.StringLookup.GetString(272)] = new TypedValue(column.ExternalMetadataColumnID, typeof(int));
				columnMetadata[StringResources.StringLookup.GetString(324)] = new TypedValue(column.LineageID, typeof(int));
				columnMetadata[StringResources.StringLookup.GetString(346)] = new TypedValue(column.MappedColumnID, typeof(int));
				columnMetadata[StringResources.StringLookup.GetString(8)] = new TypedValue(column.Name, typeof(string));
				columnMetadata[StringResources.StringLookup.GetString(220)] = new TypedValue(column.TruncationRowDisposition, typeof(Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition));
				columnMetadata[StringResources.StringLookup.GetString(378)] = new TypedValue(column.UsageType, typeof(Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSUsageType));
				columns.Add(columnMetadata);
			}
			// The value is a List of dictionaries, and the recorded type is that list type.
			metadata[StringResources.StringLookup.GetString(400)] = new TypedValue(columns, typeof(System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, TypedValue>>));
			return metadata;
		}
		
		private static void CopyOutputColumns(Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSOutputColumnCollection100 source, Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSOutputColumnCollection100 target)
		{
			// index counts every source column, including those found by name, so a new column is
			// created at its source position: with source columns A, B (SpecialFlags 1) and C, A
			// is made at 0, B is found by name, and C is made at 2.
			int index = 0;
			Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSOutputColumn100 targetColumn;
			foreach (Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSOutputColumn100 sourceColumn in source)
			{
				// Columns with SpecialFlags 1 or 2 are not created; target must already hold a
				// column of the same name, which then receives the copied settings.
				if (sourceColumn.SpecialFlags == 1 || sourceColumn.SpecialFlags == 2)
				{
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
				targetColumn.Name = sourceColumn.Name;
				targetColumn.SortKeyPosition = sourceColumn.SortKeyPosition;
				targetColumn.TruncationRowDisposition = sourceColumn.TruncationRowDisposition;
				// Data type, length, precision, scale and code page are set together through this
				// single call rather than as separate properties.
				targetColumn.SetDataTypeProperties(sourceColumn.DataType, sourceColumn.Length, sourceColumn.Precision, sourceColumn.Scale, sourceColumn.CodePage);
				index++;
			}
		}
		
		public PipelineColumnMapper()
		{
			Hosting.Bootstrap.Initialize();
		}
		
		static PipelineColumnMapper()
		{
			LicenseManager.Validate(typeof(PipelineColumnMapper));
		}
		
		/// <summary>
		/// Pairs a value with a separately recorded Type; the constructor does not check that the
		/// two agree, so the type is whatever the caller declares, as with
		/// ErrorOrTruncationOperation recorded as string. Both setters are private, leaving the
		/// pair fixed after construction.
		/// </summary>
		[LicenseProvider(typeof(Licensing2.ComponentLicenseProvider))]
		public class TypedValue
		{
			
			private object _value;
			
			private System.Type _dataType;
			
			public object Value
			{
				get
				{
					return _value;
				}
				private set
				{
					_value = value;
				}
			}
			
			public System.Type GetDataType()
			{
				return _dataType;
			}
			
			private void SetDataType(System.Type dataType)
			{
				_dataType = dataType;
			}
			
			public TypedValue(object value, System.Type dataType)
			{
				Hosting.Bootstrap.Initialize();
				Value = value;
				SetDataType(dataType);
			}
			
			/// <summary>
			/// Runs once before the first TypedValue is built, separately from the outer class's
			/// static constructor.
			/// </summary>
			static TypedValue()
			{
				LicenseManager.Validate(typeof(TypedValue));
			}
		}
	}
}
