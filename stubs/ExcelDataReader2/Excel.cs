// Shim for the ExcelDataReader 2.x API (namespace Excel: ExcelReaderFactory, IExcelDataReader with
// IsFirstRowAsColumnNames and AsDataSet) that hands on to the served ExcelDataReader 3.6.0.
using System;
using System.Data;
using System.IO;

namespace Excel
{
    /// <summary>
    /// ExcelDataReader 2.x's IExcelDataReader is itself an IDataReader with Read, Name and
    /// FieldCount. This one has only the column-name flag, AsDataSet and Close, so code that reads
    /// rows one at a time through it does not compile.
    /// </summary>
    public interface IExcelDataReader : IDisposable
    {
        bool IsFirstRowAsColumnNames { get; set; }
        DataSet AsDataSet();
        void Close();
    }

    public static class ExcelReaderFactory
    {
        public static IExcelDataReader CreateBinaryReader(Stream fileStream) => new Reader(ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(fileStream));
        public static IExcelDataReader CreateOpenXmlReader(Stream fileStream) => new Reader(ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(fileStream));
    }

    class Reader : IExcelDataReader
    {
        readonly ExcelDataReader.IExcelDataReader inner;
        public Reader(ExcelDataReader.IExcelDataReader inner) { this.inner = inner; }
        public bool IsFirstRowAsColumnNames { get; set; }

        /// <summary>One table per sheet, named as the sheet; with IsFirstRowAsColumnNames the first row names the columns.</summary>
        public DataSet AsDataSet()
        {
            var ds = new DataSet();
            inner.Reset();
            do
            {
                var table = new DataTable(inner.Name);
                bool first = true;
                while (inner.Read())
                {
                    if (first)
                    {
                        for (int i = 0; i < inner.FieldCount; i++)
                        {
                            string name = IsFirstRowAsColumnNames ? Convert.ToString(inner.GetValue(i)) : null;
                            if (string.IsNullOrEmpty(name)) name = "Column" + (i + 1);
                            string unique = name;
                            for (int k = 1; table.Columns.Contains(unique); k++) unique = name + "_" + k;
                            table.Columns.Add(unique, typeof(object));
                        }
                        first = false;
                        if (IsFirstRowAsColumnNames) continue;
                    }
                    var values = new object[table.Columns.Count];
                    for (int i = 0; i < values.Length && i < inner.FieldCount; i++) values[i] = inner.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(values);
                }
                ds.Tables.Add(table);
            } while (inner.NextResult());
            return ds;
        }

        public void Close() => inner.Close();
        public void Dispose() => inner.Dispose();
    }
}
