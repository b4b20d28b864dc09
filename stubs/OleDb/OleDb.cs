// Stand-in for the Jet OLEDB provider (Mono's System.Data.OleDb is not implemented). Defines the
// System.Data.OleDb members the Excel imports call, in the site's assembly (the compiler takes these over
// the framework's, CS0436), and reads the workbook named by "data source=" with ExcelDataReader:
// "select * from [Sheet$]" gives that sheet, first row as column names (HDR=YES), every cell as text.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        public string ConnectionString { get; set; }
        public ConnectionState State { get; private set; }

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public string DataSource
        {
            get
            {
                object value;
                // Only the data source keyword is read. Provider and Extended Properties such as
                // HDR are ignored, whereas the Jet provider honours them.
                new Common.DbConnectionStringBuilder { ConnectionString = ConnectionString ?? "" }.TryGetValue("data source", out value);
                return Convert.ToString(value);
            }
        }

        public void Open()
        {
            // Open only checks that the file exists, and each Fill reads the workbook anew. The
            // real connection opens the provider here.
            if (!File.Exists(DataSource)) throw new OleDbException("Could not find file '" + DataSource + "'.");
            State = ConnectionState.Open;
        }

        public void Close() { State = ConnectionState.Closed; }
        public void Dispose() { Close(); }

        // The named sheet: first row as column names, cells as text, empty rows left out.
        internal DataTable ReadSheet(string sheet)
        {
            using (FileStream stream = File.Open(DataSource, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    if (!string.Equals(reader.Name, sheet, StringComparison.OrdinalIgnoreCase)) continue;
                    DataTable table = new DataTable(sheet);
                    while (reader.Read())
                    {
                        string[] cells = new string[reader.FieldCount];
                        bool empty = true;
                        for (int i = 0; i < cells.Length; i++)
                        {
                            object v = reader.GetValue(i);
                            cells[i] = v == null ? null : Convert.ToString(v, Globalization.CultureInfo.InvariantCulture);
                            if (!string.IsNullOrEmpty(cells[i])) empty = false;
                        }
                        if (table.Columns.Count == 0)
                        {
                            for (int i = 0; i < cells.Length; i++)
                            {
                                string name = (cells[i] ?? "").Trim();
                                table.Columns.Add(name == "" || table.Columns.Contains(name) ? "F" + (i + 1) : name, typeof(string));
                            }
                            continue;
                        }
                        if (empty) continue;
                        DataRow row = table.NewRow();
                        for (int i = 0; i < cells.Length && i < table.Columns.Count; i++)
                            row[i] = string.IsNullOrEmpty(cells[i]) ? (object)DBNull.Value : cells[i];
                        table.Rows.Add(row);
                    }
                    return table;
                } while (reader.NextResult());
            }
            throw new OleDbException("The Microsoft Jet database engine could not find the object '" + sheet + "$'.");
        }
    }

    public class OleDbCommand : IDisposable
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }

        public OleDbCommand() { }
        public OleDbCommand(string commandText, OleDbConnection connection) { CommandText = commandText; Connection = connection; }

        public void Dispose() { }
    }

    public class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; set; }

        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection) : this(new OleDbCommand(selectCommandText, connection)) { }

        DataTable Read()
        {
            // Everything but the sheet name is ignored, so a column list or WHERE clause that Jet
            // would apply still yields the whole sheet.
            Match m = Regex.Match(SelectCommand.CommandText ?? "", @"from\s*\[([^\]]*)\$\]", RegexOptions.IgnoreCase);
            if (!m.Success) throw new OleDbException("Only select * from [Sheet$] is supported.");
            return SelectCommand.Connection.ReadSheet(m.Groups[1].Value);
        }

        public int Fill(DataSet dataSet)
        {
            DataTable table = Read();
            table.TableName = "Table";
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }

        public int Fill(DataTable dataTable)
        {
            DataTable table = Read();
            dataTable.Merge(table, false, MissingSchemaAction.Add);
            return table.Rows.Count;
        }

        public void Dispose() { }
    }

    public class OleDbException : Exception
    {
        /// <summary>
        /// Derives straight from Exception, unlike the framework's OleDbException, which is a
        /// DbException carrying an Errors collection.
        /// </summary>
        public OleDbException(string message) : base(message) { }
    }
}
