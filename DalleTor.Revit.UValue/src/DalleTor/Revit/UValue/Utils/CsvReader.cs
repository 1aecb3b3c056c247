using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper;
using CsvHelper.Configuration;

namespace DalleTor.Revit.UValue.Utils
{
    public static class CsvReader
    {
        /// <summary>
        /// Reads a tab-separated table with a header row: one dictionary a row, keyed by column, a
        /// number cell as double, an empty cell as null and any other cell as text. Rows lacking a
        /// required column are dropped; null when the file can't be read.
        /// </summary>
        public static List<Dictionary<string, object>> ReadFromFile(string path, List<string> requiredColumns)
        {
            var rows = new List<Dictionary<string, object>>();
            try
            {
                var configuration = new CsvConfiguration(CultureInfo.InvariantCulture) { Delimiter = "\t" };
                using (var file = new StreamReader(path))
                using (var reader = new CsvHelper.CsvReader(file, configuration))
                {
                    reader.Read();
                    reader.ReadHeader();
                    string[] headers = reader.HeaderRecord;
                    while (reader.Read())
                    {
                        var row = new Dictionary<string, object>();
                        for (int i = 0; i < headers.Length && i < reader.Parser.Count; i++)
                        {
                            string cell = reader.GetField(i);
                            row[headers[i]] = string.IsNullOrEmpty(cell) ? null : ToValue(cell);
                        }

                        if (requiredColumns.All(column => row.TryGetValue(column, out object value) && value != null))
                        {
                            rows.Add(row);
                        }
                    }
                }
            }
            catch (IOException)
            {
                return null;
            }
            catch (CsvHelperException)
            {
                return null;
            }

            return rows;
        }

        private static object ToValue(string cell)
        {
            double number;
            if (double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }

            return cell;
        }
    }
}
