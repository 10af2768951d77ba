using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;

namespace DataLink
{
    /// <summary>
    /// Reads and writes the tool's CSV logs: a header line of column names, then one line per row.
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// Reads a CSV file into a table of string columns named by its first line; empty fields
        /// are DBNull.
        /// </summary>
        public static DataTable OpenCSV(string path)
        {
            DataTable dt = new DataTable();
            using (StreamReader reader = new StreamReader(path, Encoding.UTF8, true))
            {
                string line = reader.ReadLine();
                if (line == null)
                {
                    return dt;
                }
                foreach (string name in SplitLine(line))
                {
                    string column = name;
                    // Repeated headers get a suffix, since a table cannot hold two equal names.
                    for (int n = 1; dt.Columns.Contains(column); n++)
                    {
                        column = name + n;
                    }
                    dt.Columns.Add(column);
                }
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length == 0)
                    {
                        continue;
                    }
                    List<string> fields = SplitLine(line);
                    DataRow row = dt.NewRow();
                    // An empty field stays DBNull, which the loaders read as a missing value
                    // (GetString gives "", GetInt/GetDouble give 0).
                    for (int i = 0; i < dt.Columns.Count && i < fields.Count; i++)
                    {
                        if (fields[i].Length > 0)
                        {
                            row[i] = fields[i];
                        }
                    }
                    dt.Rows.Add(row);
                }
            }
            return dt;
        }

        /// <summary>
        /// BackgroundWorker job: writes ((SaveInfo)e.Argument).SaveTable to its FileName as CSV
        /// (UTF-8 with BOM, so that spreadsheet programs read the Chinese headers).
        /// </summary>
        public static void SaveToExcel(object sender, DoWorkEventArgs e)
        {
            SaveInfo info = (SaveInfo)e.Argument;
            BackgroundWorker worker = sender as BackgroundWorker;
            string dir = Path.GetDirectoryName(Path.GetFullPath(info.FileName));
            Directory.CreateDirectory(dir);
            using (StreamWriter writer = new StreamWriter(info.FileName, false, new UTF8Encoding(true)))
            {
                DataTable dt = info.SaveTable;
                string[] cells = new string[dt.Columns.Count];
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = Quote(dt.Columns[i].ColumnName);
                }
                writer.WriteLine(string.Join(",", cells));
                foreach (DataRow row in dt.Rows)
                {
                    if (worker != null && worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    for (int i = 0; i < cells.Length; i++)
                    {
                        cells[i] = Quote(row[i].ToString());
                    }
                    writer.WriteLine(string.Join(",", cells));
                }
            }
            e.Result = info.FileName;
        }

        private static string Quote(string s)
        {
            if (s.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0)
            {
                return s;
            }
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        private static List<string> SplitLine(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        sb.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    fields.Add(sb.ToString());
                    sb.Clear();
                }
                else
                {
                    sb.Append(c);
                }
            }
            fields.Add(sb.ToString());
            return fields;
        }
    }
}
