/*
 * Writes a DataTable into an .xls workbook in memory and sends such a stream to the browser as a
 * download; the two steps are separate calls, and the caller holds the stream in between.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace M_Main
{
    /// <summary>
    /// 表格写成 Excel(.xls) 并发给浏览器
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// 列名一行、数据各行，写成 .xls 的内存流
        /// </summary>
        public static MemoryStream RenderToExcel(DataTable table)
        {
            IWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow head = sheet.CreateRow(0);
            for (int c = 0; c < table.Columns.Count; c++)
            {
                head.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
            }
            int r = 1;
            foreach (DataRow dr in table.Rows)
            {
                IRow row = sheet.CreateRow(r++);
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    // Every value, numbers and dates included, is written as text from ToString,
                    // and DBNull becomes an empty string.
                    row.CreateCell(c).SetCellValue(dr[c] == DBNull.Value ? "" : dr[c].ToString());
                }
            }
            MemoryStream ms = new MemoryStream();
            book.Write(ms);
            // Position goes back to 0 so a caller reading the stream starts at the workbook's
            // first byte; the caller owns the stream and disposes it.
            ms.Position = 0;
            return ms;
        }

        /// <summary>
        /// 以附件下载，文件名按 UTF-8 编码(中文文件名)
        /// </summary>
        public static void RenderToBrowser_Chinese(MemoryStream ms, HttpContext context, string fileName)
        {
            context.Response.Clear();
            context.Response.ContentType = "application/vnd.ms-excel";
            context.Response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName, Encoding.UTF8));
            // ToArray copies the whole stream whatever its Position, and End finishes the request
            // once the bytes are written.
            context.Response.BinaryWrite(ms.ToArray());
            context.Response.End();
        }
    }
}
