// Stand-in for Microsoft's SSIS pipeline assembly (see README.md): one row of typed columns that
// keeps what is set into it and hands it back; appended blob data is read as a BlobColumn.
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Dts.Runtime.Wrapper;

namespace Microsoft.SqlServer.Dts.Pipeline
{
    /// <summary>
    /// This stub holds a single row in an object array and stores each value as given, and its
    /// indexer can only be read. The SSIS PipelineBuffer holds many rows, which a component steps
    /// through with NextRow, and its indexer can also be set.
    /// </summary>
    public class PipelineBuffer
    {
        private readonly DataType[] columnTypes;
        private readonly object[] values;

        public PipelineBuffer(params DataType[] columnTypes)
        {
            this.columnTypes = columnTypes;
            values = new object[columnTypes.Length];
        }

        public object this[int columnIndex] => values[columnIndex];

        public BufferColumn GetColumnInfo(int columnIndex) => new BufferColumn(columnTypes[columnIndex]);

        public void SetNull(int columnIndex) => values[columnIndex] = null;

        public void SetSByte(int columnIndex, sbyte value) => values[columnIndex] = value;

        public void SetInt16(int columnIndex, short value) => values[columnIndex] = value;

        public void SetInt32(int columnIndex, int value) => values[columnIndex] = value;

        public void SetInt64(int columnIndex, long value) => values[columnIndex] = value;

        public void SetByte(int columnIndex, byte value) => values[columnIndex] = value;

        public void SetUInt16(int columnIndex, ushort value) => values[columnIndex] = value;

        public void SetUInt32(int columnIndex, uint value) => values[columnIndex] = value;

        public void SetUInt64(int columnIndex, ulong value) => values[columnIndex] = value;

        public void SetSingle(int columnIndex, float value) => values[columnIndex] = value;

        public void SetDouble(int columnIndex, double value) => values[columnIndex] = value;

        public void SetDecimal(int columnIndex, decimal value) => values[columnIndex] = value;

        public void SetDateTime(int columnIndex, DateTime value) => values[columnIndex] = value;

        public void SetDate(int columnIndex, DateTime value) => values[columnIndex] = value;

        public void SetTime(int columnIndex, TimeSpan value) => values[columnIndex] = value;

        public void SetDateTimeOffset(int columnIndex, DateTimeOffset value) => values[columnIndex] = value;

        public void SetBoolean(int columnIndex, bool value) => values[columnIndex] = value;

        public void SetString(int columnIndex, string value) => values[columnIndex] = value;

        public void SetGuid(int columnIndex, Guid value) => values[columnIndex] = value;

        public void SetBytes(int columnIndex, byte[] value) => values[columnIndex] = value;

        public void AddBlobData(int columnIndex, byte[] data)
        {
            BlobColumn blob = values[columnIndex] as BlobColumn ?? new BlobColumn();
            blob.Append(data);
            values[columnIndex] = blob;
        }
    }

    public class BufferColumn
    {
        internal BufferColumn(DataType dataType)
        {
            DataType = dataType;
        }

        public DataType DataType { get; }
    }

    public class BlobColumn
    {
        private readonly List<byte> data = new List<byte>();

        public uint Length => (uint)data.Count;

        public byte[] GetBlobData(int offset, int count) => data.GetRange(offset, count).ToArray();

        internal void Append(byte[] bytes) => data.AddRange(bytes);
    }
}
