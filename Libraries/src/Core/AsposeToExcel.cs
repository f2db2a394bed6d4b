/*
 * Writes a DataTable to an xlsx file at the given path on a single sheet: a title cell spanning
 * all columns, a row of column names, then each data row as text cells.
 */
using System.Data;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Common
{
    /// <summary>
    /// DataTable 导出为 Excel 文件（xlsx，以 NPOI 写出）：第1行标题（跨全部列），第2行列名，其后数据行
    /// </summary>
    public static class AsposeToExcel
    {
        public static void OutFileToDisk(DataTable dt, string strHeaderText, string strFileName)
        {
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            int cols = System.Math.Max(dt.Columns.Count, 1);
            sheet.CreateRow(0).CreateCell(0).SetCellValue(strHeaderText ?? "");
            // A one-column table gets no merge, since a single cell has nothing to span.
            if (cols > 1) sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, cols - 1));
            IRow head = sheet.CreateRow(1);
            for (int c = 0; c < dt.Columns.Count; c++)
            {
                head.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
            }
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 2);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    // Every value is written as a string, so numbers and dates lose their cell
                    // types; DBNull gives "" through ToString.
                    row.CreateCell(c).SetCellValue(dt.Rows[r][c] == null ? "" : dt.Rows[r][c].ToString());
                }
            }
            // FileMode.Create replaces any existing file at that path.
            using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
        }
    }
}
