/*
 * Extension methods on GraphServiceClient that read, write, copy and format Excel workbooks held
 * in drives, all addressed through the workbook's parent drive id and item id, so every DriveItem
 * passed in needs ParentReference.DriveId set. Reads fetch a range or the sheet's used range and
 * turn its values, formulas or text into a DataTable, an array or a string. Writes build a JSON
 * values matrix and compute the bottom-right cell from the starting cell plus the data size, so
 * the target address matches the matrix. Insert, delete, clear, formatting and cell-color calls
 * build raw v1.0 URLs, authenticate them through the client's AuthenticationProvider and send them
 * with its HttpProvider. CopyRangeAsync returns a range carrying values plus font and fill, which
 * PasteRangeAsync, PasteFillAsync and PasteFontAsync then reuse.
 */
using Microsoft.Graph;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using UiPath.MicrosoftOffice365.Activities.Properties;
using UiPath.MicrosoftOffice365.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net.Http;
using ClosedXML.Excel;
using System.Text.RegularExpressions;

namespace UiPath.MicrosoftOffice365.Activities.Extensions
{
    public static class ExcelExtensions
    {
        /// <summary>
        /// With a non-empty range the exact address is read, otherwise the sheet's used range; type
        /// then picks one of the three matrices Graph returns for it. Every column is typed string.
        /// For example, range "A1:C3" with addHeaders set gives three columns named from row 1 and
        /// two data rows from rows 2 and 3.
        /// </summary>
        public static async Task<DataTable> ReadRangeAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string range, bool addHeaders, ValuesType type, CancellationToken cancellationToken)
        {
            WorkbookRange wbRange;

            if (!String.IsNullOrEmpty(range)) wbRange = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .Range(range)
                .Request()
                .GetAsync(cancellationToken);
            else wbRange = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .UsedRange()
                .Request()
                .GetAsync(cancellationToken);

            JToken wbValues = null;

            // Values, Formulas and Text are parallel row-by-column arrays of the same shape, so
            // the rest of the method works the same whichever is chosen.
            switch (type)
            {
                case ValuesType.ValuesFormatted:
                    wbValues = wbRange.Values;
                    break;
                case ValuesType.Formulas:
                    wbValues = wbRange.Formulas;
                    break;
                case ValuesType.Text:
                    wbValues = wbRange.Text;
                    break;
            }

            DataTable dataTable = new DataTable();

            // Header names come from the first row's cells. An empty or repeated name is left to
            // DataTable, which names that column itself ("Column1", "Column2", ...).
            if (addHeaders)
                foreach (JToken columnName in wbValues[0])
                {
                    var name = columnName.ToString();
                    DataColumn column = new DataColumn(dataTable.Columns.Cast<DataColumn>().Any(c => c.ColumnName == name) ? string.Empty : name, typeof(string));
                    dataTable.Columns.Add(column);
                }
            else
                for (int i = 0; i < wbRange.ColumnCount; i++)
                {
                    DataColumn column = new DataColumn(string.Empty, typeof(string));
                    dataTable.Columns.Add(column);
                }

            // The first row was already used for column names, so it is dropped here to avoid
            // repeating it as data.
            IEnumerable<JToken> wbValueWithoutHeader = addHeaders ? wbValues.Skip(1) : wbValues;
            foreach (var row in wbValueWithoutHeader)
            {
                DataRow rowDT = dataTable.NewRow();
                int index = 0;
                // Cells are placed by position, so the first cell fills column 0; each row of one
                // range has as many cells as the header row or ColumnCount.
                foreach (var cell in row)
                {
                    rowDT[index] = cell;
                    index++;
                }

                dataTable.Rows.Add(rowDT);
            }

            // Marks every added row as Unchanged, so the returned table reports no pending edits.
            dataTable.AcceptChanges();

            return dataTable;
        }

        /// <summary>
        /// Writes the table starting at startingCell, optionally preceded by a row of column names.
        /// The target address is sized to the data: for "B3", 4 columns, 10 rows and headers, the
        /// range is B3:E13.
        /// </summary>
        public static async Task WriteRangeAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string startingCell, DataTable dataTable,
            bool includeHeaders, CancellationToken cancellationToken)
        {
            // Each row's ItemArray holds its values in column order, so the serialized result is
            // an array of row arrays, the shape Graph expects for Values.
            var rowsJson = JsonConvert.SerializeObject(
                dataTable.AsEnumerable().Select(r => r.ItemArray).ToArray());

            JArray dataTableJson = JArray.Parse(rowsJson);

            if (includeHeaders)
            {
                // Convert array of strings corresponding to the headers into a json array
                var columnsJson = JsonConvert.SerializeObject(
                    dataTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                        .ToArray());

                // Place the headers inside the generated json array for the rows
                dataTableJson.Insert(0, JToken.Parse(columnsJson));
            }

            WorkbookRange wbRange = new WorkbookRange()
            {
                Values = dataTableJson
            };

            // The PATCH address must be exactly as wide and tall as the values matrix, which is
            // why the last cell is computed from the same table and header flag.
            var lastCell = GetFinalCell(startingCell, dataTable, includeHeaders);
            await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .Range(startingCell + ":" + lastCell)
                .Request()
                .PatchAsync(wbRange, cancellationToken);
        }

        /// <summary>
        /// Builds an empty workbook with one sheet named "Sheet1" locally, saves it as "&lt;current
        /// directory&gt;\&lt;unix seconds&gt;\&lt;name&gt;.xlsx", uploads it under parent and
        /// returns the uploaded item. The temporary file and folder are removed on every exit path
        /// through the finally block.
        /// </summary>
        public static async Task<DriveItem> CreateWorkbookAsync(this GraphServiceClient graphClient, string name, DriveItem parent, CancellationToken cancellationToken)
        {
            long unixTimestamp = DateTimeOffset.Now.ToUnixTimeSeconds();

            string directory = Directory.GetCurrentDirectory() + "\\" + unixTimestamp.ToString();
            Directory.CreateDirectory(directory);

            string fullPath = directory + "\\" + name + ".xlsx";
            try
            {
                using (var wb = new XLWorkbook())
                {
                    wb.Worksheets.Add("Sheet1");

                    // The workbook is saved to memory first, and its bytes are then written to the
                    // temporary path that UploadFileAsync reads from.
                    using (var memoryStream = SaveWorkbookToMemoryStream(wb))
                    {
                        byte[] bytes = memoryStream.ToArray();
                        File.WriteAllBytes(fullPath, bytes);
                    }
                }

                return await graphClient.UploadFileAsync(fullPath, parent, cancellationToken: cancellationToken);
            }

            catch (DirectoryNotFoundException)
            {
                RemoveTemporaryWorkbook(directory, fullPath);
                throw;
            }
            catch (IOException)
            {
                RemoveTemporaryWorkbook(directory, fullPath);
                throw;
            }
            finally
            {
                RemoveTemporaryWorkbook(directory, fullPath);
            }
        }

        /// <summary>
        /// Deletes the file before the folder because Directory.Delete without the recursive flag
        /// only removes an empty folder. Either step is skipped when its target is missing, so
        /// calling this more than once is harmless.
        /// </summary>
        private static void RemoveTemporaryWorkbook(string directoryName, string fileName)
        {
            if (File.Exists(fileName))
                File.Delete(fileName);

            if (Directory.Exists(directoryName))
                Directory.Delete(directoryName);
        }

        /// <summary>
        /// Returns the bottom-right cell of a block the size of the table placed at startingCell.
        /// The letters of startingCell give the column and its first run of digits the row.
        /// Example: "C5", 3 columns, 4 rows, no headers gives column 3+3-1=5 ("E") and row 5+4-1=8,
        /// so "E8".
        /// </summary>
        private static string GetFinalCell(string startingCell, DataTable dataTable, bool includeHeaders)
        {
            var tableWidth = dataTable.Columns.Count;
            var tableHeight = includeHeaders ? dataTable.Rows.Count + 1 : dataTable.Rows.Count;

            var startingCellColumnIndex = ExcelColumnNameToNumber(new string(startingCell.Where(c => char.IsLetter(c)).ToArray()));
            var startingCellRowIndex = int.Parse(Regex.Match(startingCell, @"\d+").Value);

            var lastColumnIndex = startingCellColumnIndex + tableWidth - 1;
            var lastColumnName = ExcelColumnNumberToName(lastColumnIndex);

            var lastCellRowIndex = startingCellRowIndex + tableHeight - 1;

            return $"{lastColumnName}{lastCellRowIndex}";
        }

        /// <summary>
        /// Same calculation as the DataTable overload, with width and height taken from the range's
        /// ColumnCount and RowCount; a missing count counts as 0.
        /// </summary>
        private static string GetFinalCell(string startingCell, WorkbookRange wbRange, bool includeHeaders)
        {
            var tableWidth = wbRange.ColumnCount.GetValueOrDefault();
            var tableHeight = includeHeaders ? wbRange.RowCount.GetValueOrDefault() + 1 : wbRange.RowCount.GetValueOrDefault();

            var startingCellColumnIndex = ExcelColumnNameToNumber(new string(startingCell.Where(c => char.IsLetter(c)).ToArray()));
            var startingCellRowIndex = int.Parse(Regex.Match(startingCell, @"\d+").Value);

            var lastColumnIndex = startingCellColumnIndex + tableWidth - 1;
            var lastColumnName = ExcelColumnNumberToName(lastColumnIndex);

            var lastCellRowIndex = startingCellRowIndex + tableHeight - 1;

            return $"{lastColumnName}{lastCellRowIndex}";
        }

        /// <summary>
        /// Reads letters as a base-26 number with digits A=1 to Z=26 and no zero digit. "AB" gives
        /// 0*26+1=1, then 1*26+2=28. An empty string gives 0, and lowercase letters give the same
        /// result as uppercase.
        /// </summary>
        private static int ExcelColumnNameToNumber(string columnName)
        {
            columnName = columnName.ToUpperInvariant();

            int sum = 0;

            for (int i = 0; i < columnName.Length; i++)
            {
                sum *= 26;
                sum += (columnName[i] - 'A' + 1);
            }

            return sum;
        }

        /// <summary>
        /// Inverse of ExcelColumnNameToNumber: subtracting 1 before the modulo maps 1..26 to A..Z.
        /// For 28, (28-1)%26=1 gives "B" and (28-1)/26=1; then (1-1)%26=0 gives "A", so the result
        /// is "AB". Zero or a negative number yields an empty string.
        /// </summary>
        private static string ExcelColumnNumberToName(int columnNumber)
        {
            var dividend = columnNumber;
            var columnName = String.Empty;
            while (dividend > 0)
            {
                var modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }

            return columnName;
        }

        /// <summary>
        /// A null pasteWorkbook, or one with the same Id as copyWorkbook, means the copy stays in
        /// the source workbook. The sheet's used range is copied to the same address on the
        /// destination sheet, which is created if it is absent.
        /// </summary>
        public static async Task CopySheetAsync(this GraphServiceClient graphClient, DriveItem copyWorkbook, DriveItem pasteWorkbook, string copySheetName,
            string pasteSheetName, CancellationToken cancellationToken)
        {
            var pastingInTheSameWorkbook = pasteWorkbook == null || pasteWorkbook.Id.Equals(copyWorkbook.Id);

            var destinationSheetName = DetermineSheetName(pastingInTheSameWorkbook, copySheetName, pasteSheetName);
            var destinationWorkbook = pasteWorkbook == null ? copyWorkbook : pasteWorkbook;

            await CopyRangeAsync(graphClient, copyWorkbook, copySheetName, destinationWorkbook,
                destinationSheetName, cancellationToken);
        }

        /// <summary>
        /// Uses pasteSheetName when given, otherwise the source name. Within one workbook and with
        /// no name given, "n" is appended ("Data" becomes "Datan") so the destination differs from
        /// the source sheet instead of being the source itself.
        /// </summary>
        private static string DetermineSheetName(bool pastingInTheSameWorkbook, string copySheetName,
            string pasteSheetName)
        {
            var sheetName = String.IsNullOrEmpty(pasteSheetName) ? copySheetName : pasteSheetName;
            if (pastingInTheSameWorkbook && String.IsNullOrEmpty(pasteSheetName)) sheetName += "n";
            return sheetName;
        }

        /// <summary>
        /// Reads the source sheet's used range, makes sure the destination sheet exists, then
        /// PATCHes the fetched range object onto the same address there. For example, a used range
        /// of "Sheet1!B2:D6" is written to B2:D6 of the destination sheet.
        /// </summary>
        public static async Task CopyRangeAsync(
            GraphServiceClient graphClient, DriveItem sourceWorkbook, string sourceSheetName,
            DriveItem destinationWorkbook, string destinationSheetName, CancellationToken cancellationToken)
        {
            var rangeToCopy = await graphClient
                .Drives[sourceWorkbook.ParentReference.DriveId]
                .Items[sourceWorkbook.Id]
                .Workbook
                .Worksheets[sourceSheetName]
                .UsedRange()
                .Request()
                .GetAsync(cancellationToken);

            // The used range's address includes the sheet name before '!'; only the cell part is
            // reused, because the destination sheet name differs.
            var address = rangeToCopy.Address.Split('!')[1];

            // The PATCH targets the sheet by name, so the sheet must exist before it runs.
            await CreateSheetIfNeededAsync(graphClient, destinationWorkbook, destinationSheetName, cancellationToken);

            await graphClient
                .Drives[destinationWorkbook.ParentReference.DriveId]
                .Items[destinationWorkbook.Id]
                .Workbook
                .Worksheets[destinationSheetName]
                .Range(address)
                .Request()
                .PatchAsync(rangeToCopy, cancellationToken);
        }

        /// <summary>
        /// Lists the workbook's worksheets and adds one only when none has exactly this name; the
        /// comparison is an ordinal, case-sensitive ==.
        /// </summary>
        private static async Task CreateSheetIfNeededAsync(GraphServiceClient graphClient,
            DriveItem destinationWorkbook, string destinationSheetName, CancellationToken cancellationToken)
        {
            var workbookRequestBuilder = graphClient.Drives[destinationWorkbook.ParentReference.DriveId]
                .Items[destinationWorkbook.Id].Workbook;

            var destinationSheets = await workbookRequestBuilder.Worksheets.Request().GetAsync(cancellationToken);
            var worksheetExists = destinationSheets.AsEnumerable().Any(a => a.Name == destinationSheetName);
            if (!worksheetExists)
                await workbookRequestBuilder
                    .Worksheets.Add(destinationSheetName).Request()
                    .PostAsync(cancellationToken);
        }


        /// <summary>
        /// Returns the worksheet names in the order the service lists them, or null when the
        /// request yields no collection.
        /// </summary>
        public static async Task<string[]> GetSheetsAsync(this GraphServiceClient graphClient, DriveItem workbook, CancellationToken cancellationToken)
        {
            return (await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets
                .Request()
                .GetAsync(cancellationToken))?.AsEnumerable().Select(a => a.Name).ToArray();
        }

        /// <summary>
        /// Sends an update whose body holds only the new Name, so the sheet's other properties are
        /// left as they are.
        /// </summary>
        public static async Task RenameSheetAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string newSheetName, CancellationToken cancellationToken)
        {
            await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .Request()
                .UpdateAsync(new WorkbookWorksheet()
                {
                    Name = newSheetName,
                }, cancellationToken);
        }

        /// <summary>
        /// Reads one row from startingCell to the used range's last column. For example, "B4" with a
        /// used range of B2:F9 reads B4:F4.
        /// </summary>
        public static async Task<object[]> ReadRowAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string startingCell, ValuesType valuesType, CancellationToken cancellationToken)
        {
            var usedRange = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .UsedRange()
                .Request()
                .GetAsync(cancellationToken);

            // Graph's ColumnIndex is zero-based, so adding ColumnCount gives the one-based number
            // of the used range's last column. For B2:F9, ColumnIndex 1 plus ColumnCount 5 is 6,
            // which is "F".
            var lastColumnName = ExcelColumnNumberToName(usedRange.ColumnIndex.GetValueOrDefault() + usedRange.ColumnCount.GetValueOrDefault());
            // The end cell reuses the digits of startingCell, so the requested range stays on that
            // single row.
            var address = startingCell + ":" + lastColumnName + new String(startingCell.Where(Char.IsDigit).ToArray());

            var wbRange = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .Range(address)
                .Request()
                .GetAsync(cancellationToken);

            object[] rowRange = null;

            // The response is a one-row matrix; element [0] is that row, and its cells become the
            // returned array.
            switch (valuesType)
            {
                case ValuesType.ValuesFormatted:
                    rowRange = JArray.Parse(wbRange.Values.ToString()).ToArray().ToArray()[0].ToArray();
                    break;
                case ValuesType.Text:
                    rowRange = JArray.Parse(wbRange.Text.ToString()).ToArray().ToArray()[0].ToArray();
                    break;
                case ValuesType.Formulas:
                    rowRange = JArray.Parse(wbRange.Formulas.ToString()).ToArray().ToArray()[0].ToArray();
                    break;
            }

            return rowRange;
        }

        /// <summary>
        /// Reads one column from startingCell down to the used range's last row. For example, "C2"
        /// with a used range of A3:F12 reads C2:C12.
        /// </summary>
        public static async Task<object[]> ReadColumnAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string startingCell, ValuesType valuesType,
            CancellationToken cancellationToken)
        {
            var usedRange = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .UsedRange()
                .Request()
                .GetAsync(cancellationToken);

            // RowIndex is zero-based, so RowIndex plus RowCount is the one-based last used row.
            // For A3:F12, RowIndex 2 plus RowCount 10 is 12.
            var lastRowIndex = usedRange.RowIndex.GetValueOrDefault() + usedRange.RowCount.GetValueOrDefault();
            // The column letters of startingCell are reused for the end cell, keeping the range to
            // one column.
            var address = $"{startingCell}:{new String(startingCell.Where(Char.IsLetter).ToArray())}{lastRowIndex}";

            var wbRange = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .Range(address)
                .Request()
                .GetAsync(cancellationToken);

            object[] columnRange = null;

            // Each row of the matrix holds one cell, so taking First of each row flattens the
            // column into a one-dimensional array.
            switch (valuesType)
            {
                case ValuesType.ValuesFormatted:
                    columnRange = JArray.Parse(wbRange.Values.ToString()).Select(x => x.First).ToArray();
                    break;
                case ValuesType.Text:
                    columnRange = JArray.Parse(wbRange.Text.ToString()).Select(x => x.First).ToArray();
                    break;
                case ValuesType.Formulas:
                    columnRange = JArray.Parse(wbRange.Formulas.ToString()).Select(x => x.First).ToArray();
                    break;
            }

            return columnRange;
        }

        /// <summary>
        /// Reads the single cell as a one-cell range ("B4:B4") and returns it as text from the
        /// chosen matrix: formatted values, formulas or displayed text.
        /// </summary>
        public static async Task<string> ReadCellAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string cell, ValuesType type, CancellationToken cancellationToken)
        {
            var strCell = cell + ":" + cell;
            WorkbookRange wbRange;
            if (!String.IsNullOrEmpty(strCell)) wbRange = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .Range(strCell)
                .Request()
                .GetAsync(cancellationToken);
            else wbRange = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .UsedRange()
                .Request()
                .GetAsync(cancellationToken);

            JToken wbValues = null;

            switch (type)
            {
                case ValuesType.ValuesFormatted:
                    wbValues = wbRange.Values;
                    break;
                case ValuesType.Formulas:
                    wbValues = wbRange.Formulas;
                    break;
                case ValuesType.Text:
                    wbValues = wbRange.Text;
                    break;
            }

            // Values() flattens the matrix one level, yielding the inner row array, and First()
            // takes its single cell.
            return wbValues.Values().First().ToString();
        }

        /// <summary>
        /// The value is wrapped as a 1x1 matrix, the shape Graph needs for Values, and PATCHed onto
        /// the one-cell range "cell:cell".
        /// </summary>
        public static async Task WriteCellAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string cellAddress, string value, CancellationToken cancellationToken)
        {
            JValue cell = (JValue)JToken.FromObject(value);
            JArray dataTableJson = new JArray { new JArray(cell) };
            WorkbookRange wbRange = new WorkbookRange() { Values = dataTableJson };

            await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .Range(cellAddress + ":" + cellAddress)
                .Request()
                .PatchAsync(wbRange, cancellationToken);
        }

        /// <summary>
        /// Posts a worksheet-add request with the given name.
        /// </summary>
        public static async Task AddSheetAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, CancellationToken cancellationToken)
        {
            await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets
                .Add(sheetName)
                .Request()
                .PostAsync(cancellationToken);
        }

        /// <summary>
        /// Inserts insertAmount whole columns or rows at startingCell, bounded by the sheet's used
        /// range, and shifts existing cells Right or Down. Example with used range A1:D10: "C5",
        /// Right, 2 inserts C1:D10; "C5", Down, 3 inserts A5:D7.
        /// </summary>
        public static async Task InsertRowsOrColumnsAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string startingCell, InsertShiftType shiftType, int insertAmount, CancellationToken cancellationToken)
        {
            var startCellCol = new string(startingCell.Where(Char.IsLetter).ToArray());
            var startCellRow = Convert.ToInt32(new string(startingCell.Where(Char.IsDigit).ToArray()));
            int startCellColIndex = ExcelColumnNameToNumber(startCellCol);

            // The true argument asks for the used range of cells holding values only, so cells
            // with formatting alone do not stretch the bounds.
            var usedRange = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .UsedRange(true)
                .Request()
                .GetAsync(cancellationToken);

            // The lookbehind takes the text after ':', the last used cell, from an address such as
            // "Sheet1!A1:D10". A single-cell used range has no ':' and falls back to the cell
            // after '!'.
            var lastCellUsed = Regex.Match(usedRange.Address, @"(?<=:)\w*");
            if (string.IsNullOrEmpty(lastCellUsed.Value))
            {
                lastCellUsed = Regex.Match(usedRange.Address, @"(?<=!)\w*");
            }

            int lastRowIndex = int.Parse(new string(lastCellUsed.Value.Where(char.IsDigit).ToArray()));
            int lastColIndex = ExcelColumnNameToNumber(new string(lastCellUsed.Value.Where(char.IsLetter).ToArray()));
            string jsonBody = string.Empty;
            string address = string.Empty;
            switch (shiftType)
            {
                case InsertShiftType.Right:
                    string lastCellCol = ExcelColumnNumberToName(startCellColIndex + insertAmount - 1);
                    address = $"{startCellCol}1:{lastCellCol}{lastRowIndex}";
                    jsonBody = "{'shift': 'Right'}";
                    break;
                case InsertShiftType.Down:
                    address = $"A{startCellRow}:{ExcelColumnNumberToName(lastColIndex)}{startCellRow + insertAmount -1}";
                    jsonBody = "{'shift': 'Down'}";
                    break;
            }

            // The insert action is posted as a raw request built on the v1.0 URL, with the shift
            // direction in the JSON body.
            var requestUrl = $"https://graph.microsoft.com/v1.0/drives/{workbook.ParentReference.DriveId}/items/{workbook.Id}/workbook/worksheets/{sheetName}/range(address='{address}')/insert";
            HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Post, requestUrl)
            {
                Content = new StringContent(jsonBody, Encoding.UTF8, "application/json"),
            };

            // The request is built by hand, so it gets the client's auth header here;
            // EnsureSuccessStatusCode then turns a non-success status into an exception.
            await graphClient.AuthenticationProvider.AuthenticateRequestAsync(hrm);
            using (var response = await graphClient.HttpProvider.SendAsync(hrm, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Values posts to /clear with applyTo All, which empties the range of contents and formats
        /// without moving cells. NoValuesUp and NoValuesLeft post to /delete and move the
        /// surrounding cells up or left to fill the gap.
        /// </summary>
        public static async Task DeleteRangeAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string range, DeleteShiftType shiftType, CancellationToken cancellationToken)
        {
            string jsonBody = "";
            string requestUrl = $"https://graph.microsoft.com/v1.0/drives/{workbook.ParentReference.DriveId}/items/{workbook.Id}/workbook/worksheets/{sheetName}/range(address='{range}')/delete";

            switch (shiftType)
            {
                case DeleteShiftType.Values:
                    requestUrl = $"https://graph.microsoft.com/v1.0/drives/{workbook.ParentReference.DriveId}/items/{workbook.Id}/workbook/worksheets/{sheetName}/range(address='{range}')/clear";
                    jsonBody = "{'applyTo': 'All'}";
                    break;
                case DeleteShiftType.NoValuesUp:
                    jsonBody = "{'shift': 'Up'}";
                    break;
                case DeleteShiftType.NoValuesLeft:
                    jsonBody = "{'shift': 'Left'}";
                    break;
            }

            HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Post, requestUrl)
            {
                Content = new StringContent(jsonBody, Encoding.UTF8, "application/json")
            };

            await graphClient.AuthenticationProvider.AuthenticateRequestAsync(hrm);
            try
            {
                using (var response = await graphClient.HttpProvider.SendAsync(hrm, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    response.EnsureSuccessStatusCode();
            }
            catch (ServiceException e)
            {
                throw new Office365Exception(Resources.DeleteRangeTableExceptionDescription, e);
            }
        }

        /// <summary>
        /// Reads the range, or the used range when range is empty, with Format expanded, then loads
        /// its font and fill from their own endpoints. The returned object feeds PasteRangeAsync,
        /// PasteFillAsync and PasteFontAsync.
        /// </summary>
        public static async Task<WorkbookRange> CopyRangeAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string range, CancellationToken cancellationToken)
        {
            WorkbookRange wbRange;

            if (String.IsNullOrEmpty(range)) wbRange = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .UsedRange()
                .Request()
                .Expand("Format")
                .GetAsync(cancellationToken);
            else wbRange = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .Range(range)
                .Request()
                .Expand("Format")
                .GetAsync(cancellationToken);

            // The used range's address comes back as "Sheet!A1:C5"; the part after '!' is its range.
            if (String.IsNullOrEmpty(range)) range = wbRange.Address.Split('!')[1];
            // The format URL needs a concrete address, which is why the used-range address is
            // resolved on the line before.
            var baseRequestUrl = $"https://graph.microsoft.com/v1.0/drives/{workbook.ParentReference.DriveId}/items/{workbook.Id}/workbook/worksheets/{sheetName}/range(address='{range}')/format";

            // Font and fill are requested separately and stored on Format, where the paste methods
            // read them.
            wbRange.Format.Font = await GraphExtension.ExecuteRequest<WorkbookRangeFont>(graphClient, $"{baseRequestUrl}/font", cancellationToken);
            wbRange.Format.Fill = await GraphExtension.ExecuteRequest<WorkbookRangeFill>(graphClient, $"{baseRequestUrl}/fill", cancellationToken);

            return wbRange;
        }

        /// <summary>
        /// Pastes the copied range at startingCell with the same width and height as the source,
        /// for example a 3x2 range pasted at "D4" goes to D4:F5.
        /// </summary>
        public static async Task PasteRangeAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string startingCell, WorkbookRange wbRange, CancellationToken cancellationToken)
        {
            var lastCell = GetFinalCell(startingCell, wbRange, false);

            // Format is cleared on the caller's object so the PATCH carries no format data.
            // PasteFillAsync and PasteFontAsync read Format, so they must run before this call or
            // on another copy.
            wbRange.Format = null;
            await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets[sheetName]
                .Range(startingCell + ":" + lastCell)
                .Request()
                .PatchAsync(wbRange, cancellationToken);
        }

        /// <summary>
        /// Applies only the source range's fill color to a block of the same size placed at
        /// startingCell, through a PATCH to its format/fill endpoint.
        /// </summary>
        public static async Task PasteFillAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string startingCell, WorkbookRange wbRange, CancellationToken cancellationToken)
        {
            var lastCell = GetFinalCell(startingCell, wbRange, false);
            var fillColor = new { color = String.Copy(wbRange.Format.Fill.Color) };

            var requestUrl = $"https://graph.microsoft.com/v1.0/drives/{workbook.ParentReference.DriveId}/items/{workbook.Id}/workbook/worksheets/{sheetName}/range(address='{startingCell}:{lastCell}')/format";

            await SendContentRequest(graphClient, $"{requestUrl}/fill", new HttpMethod("PATCH"), fillColor);
        }

        public static async Task PasteFontAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string startingCell, WorkbookRange wbRange, CancellationToken cancellationToken)
        {
            var lastCell = GetFinalCell(startingCell, wbRange, false);

            // Unset source values fall back to fixed defaults: not bold, not italic, "#000000",
            // "Calibri", size 11 and underline "None".
            var fontDetail = new
            {
                bold = wbRange.Format.Font.Bold.GetValueOrDefault(),
                color = wbRange.Format.Font.Color ?? "#000000",
                italic = wbRange.Format.Font.Italic.GetValueOrDefault(),
                name = wbRange.Format.Font.Name ?? "Calibri",
                size = wbRange.Format.Font.Size ?? 11d,
                underline = wbRange.Format.Font.Underline ?? "None"
            };

            var requestUrl = $"https://graph.microsoft.com/v1.0/drives/{workbook.ParentReference.DriveId}/items/{workbook.Id}/workbook/worksheets/{sheetName}/range(address='{startingCell}:{lastCell}')/format";

            await SendContentRequest(graphClient, $"{requestUrl}/font", new HttpMethod("PATCH"), fontDetail);
        }

        /// <summary>
        /// Writes the table's rows with no header row. On an existing sheet they go in column A
        /// below the last row with values, so a used range of "Sheet1!A1:C7" starts them at A8. A
        /// missing sheet is created first and filled from A1.
        /// </summary>
        public static async Task AppendRangeAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName,
            DataTable dataTable, CancellationToken cancellationToken)
        {
            var sheets = await graphClient
                .Drives[workbook.ParentReference.DriveId]
                .Items[workbook.Id]
                .Workbook
                .Worksheets
                .Request()
                .GetAsync(cancellationToken);

            string startingCellToAppend;
            // The worksheet list is fetched first because asking a missing sheet for its used
            // range would fail.
            if (sheets.Any(sheet => sheet.Name == sheetName))
            {
                var usedRange = await graphClient
                    .Drives[workbook.ParentReference.DriveId]
                    .Items[workbook.Id]
                    .Workbook
                    .Worksheets[sheetName]
                    .UsedRange(true)
                    .Request()
                    .GetAsync(cancellationToken);

                var address = usedRange.Address;
                // Same address parsing as InsertRowsOrColumnsAsync: text after ':' if there is
                // one, else the single cell after '!'.
                var lastCellUsed = Regex.Match(address, @"(?<=:)\w*");
                if(String.IsNullOrEmpty(lastCellUsed.Value)) lastCellUsed = Regex.Match(address, @"(?<=!)\w*");
                int lastRowNumber = int.Parse(new string(lastCellUsed.Value.Where(char.IsDigit).ToArray()));
                startingCellToAppend = $"A{lastRowNumber + 1}";
            }
            else
            {
                await ExcelExtensions.AddSheetAsync(graphClient, workbook, sheetName, cancellationToken);
                startingCellToAppend = "A1";
            }

            await ExcelExtensions.WriteRangeAsync(graphClient, workbook, sheetName, startingCellToAppend, dataTable,
                includeHeaders: false, cancellationToken);
        }
        
        /// <summary>
        /// Accepts only a plain single-cell address such as "B7"; ranges and "$B$7" forms fail the
        /// regex and raise Office365Exception before any request is sent. On success it returns the
        /// "color" field of the cell's fill.
        /// </summary>
        public static async Task<string> GetCellColorAsync(this GraphServiceClient graphClient, DriveItem workbook, string sheetName, string cellAddress, CancellationToken cancellationToken)
        {
            var matchRegex = Regex.Match(cellAddress, @"^[a-zA-Z]+\d+$");

            if(!matchRegex.Success) throw new Office365Exception(Resources.CellAddressFormatExceptionDescription);

            var requestUrl = $"https://graph.microsoft.com/v1.0/drives/{workbook.ParentReference.DriveId}/items/{workbook.Id}/workbook/worksheets/{sheetName}/range(address='{cellAddress}')/format/fill";
            HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Get, requestUrl);

            await graphClient.AuthenticationProvider.AuthenticateRequestAsync(hrm);
            var response = await graphClient.HttpProvider.SendAsync(hrm);

            var content = await response.Content.ReadAsStringAsync();
            if (response.IsSuccessStatusCode)
                return JObject.Parse(content)["color"].ToString();

            // A failed request is reported with its status code and the raw response body.
            throw new Office365Exception($"{response.StatusCode}: {content}");
        }

        /// <summary>
        /// Serializes content with Json.NET as the JSON request body, adds the client's
        /// authorization, and sends it with the given method, for example PATCH for the format
        /// endpoints.
        /// </summary>
        public static async Task SendContentRequest(this GraphServiceClient graphClient, string requestUrl, HttpMethod method, object content)
        {
            string jsonBody = JsonConvert.SerializeObject(content);
            HttpRequestMessage request = new HttpRequestMessage(method, requestUrl)
            {
                Content = new StringContent(jsonBody, Encoding.UTF8, "application/json"),
            };

            await graphClient.AuthenticationProvider.AuthenticateRequestAsync(request);
            await graphClient.HttpProvider.SendAsync(request);
        }

        /// <summary>
        /// Saves the workbook into a new MemoryStream with formula evaluation, calculation chain
        /// generation and package validation turned off, then returns that stream.
        /// </summary>
        public static MemoryStream SaveWorkbookToMemoryStream(XLWorkbook workbook)
        {
            using (var memoryStream = new MemoryStream())
            {
                workbook.SaveAs(memoryStream, new SaveOptions()
                {
                    EvaluateFormulasBeforeSaving = false,
                    GenerateCalculationChain = false,
                    ValidatePackage = false
                });
                return memoryStream;
            }
        }
    }
}
