/*
 * Helpers for DataTable naming: a null table is replaced with a new one and given a fallback name,
 * and column names are checked against the Column1, Column2, … default pattern.
 */
using System.Data;
using System.Globalization;

namespace System.Data
{
    internal static class DataExtensions
    {
        public static DataTable WithDefaultName(this DataTable table)
        {
            table = table ?? new DataTable();
            // Keeps an existing name. The fallback "DataTable" is used when NullIfEmpty yields
            // null.
            table.TableName = table.TableName.NullIfEmpty() ?? "DataTable";
            return table;
        }

        /// <summary>
        /// The columns must be named Column1, Column2, and so on, in that exact order. For example,
        /// "Column1","Column3" fails at the second column. A table with no columns returns true,
        /// and a null table throws.
        /// </summary>
        internal static bool HasDefaultColumnNames(this DataTable dataTable)
        {
            var tableColCount = 1;
            if (dataTable != null)
            {
                foreach (DataColumn col in dataTable.Columns)
                {
                    if (col?.ColumnName != GetDefaultColumnName(tableColCount++))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                throw new ArgumentNullException(nameof(dataTable));
            }
        }

        internal static string GetDefaultColumnName(int index)
        {
            if (1 == index)
            {
                return "Column1";
            }
            // Indexes of zero or below throw; for example, 3 gives "Column3".
            if (0 >= index)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            else
            {
                return "Column" + index.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
