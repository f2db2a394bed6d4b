using System;
using System.Data;

namespace Comm
{
    /// <summary>
    /// Reads uploaded workbooks for the Excel input pages.
    /// </summary>
    public static class AsposeCellHelper
    {
        /// <summary>
        /// Reads the first worksheet of the file into a table. The first row is the header and is
        /// skipped; the columns are named Column1, Column2, … . SheetName (the error) is empty when a
        /// worksheet was read, else it tells why none was.
        /// </summary>
        public static bool ExcelFileToDataTableSec(string FileName, out DataTable dt, out string SheetName)
        {
            dt = new DataTable();
            SheetName = "";
            Aspose.Cells.Workbook book;
            try
            {
                book = new Aspose.Cells.Workbook(FileName);
            }
            catch (Exception ex)
            {
                SheetName = ex.Message;
                return false;
            }
            if (book.Worksheets.Count == 0)
            {
                SheetName = "工作表不存在";
                return false;
            }
            Aspose.Cells.Cells cells = book.Worksheets[0].Cells;
            int maxRow = cells.MaxDataRow;
            int maxCol = cells.MaxDataColumn;
            for (int c = 0; c <= maxCol; c++)
            {
                dt.Columns.Add("Column" + (c + 1).ToString(), typeof(string));
            }
            for (int r = 1; r <= maxRow; r++)
            {
                DataRow row = dt.NewRow();
                for (int c = 0; c <= maxCol; c++)
                {
                    row[c] = cells[r, c].StringValue;
                }
                dt.Rows.Add(row);
            }
            return true;
        }
    }
}
