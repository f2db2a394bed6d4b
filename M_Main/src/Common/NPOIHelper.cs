/*
 * Turns a DataTable into an Excel workbook and sends it as the whole HTTP response of the current
 * request. The plain exports build a new .xls sheet with an optional title row, a column-name row
 * and the data rows. The template export fills the first sheet of an existing workbook from a
 * given row. Both paths hand the workbook to Send, which clears and ends the response, so an
 * export call is the last thing the request does.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Common
{
    /// <summary>
    /// Excel 导出(NPOI)：表格数据写成工作簿，发给浏览器下载
    /// </summary>
    public static class NPOIHelper
    {
        /// <summary>
        /// 标题行、列名行、数据行写成 .xls 发给浏览器
        /// </summary>
        public static void ExportByWeb(DataTable dtSource, string strHeaderText, string strFileName)
        {
            Send(Build(dtSource, strHeaderText, false), strFileName, true);
        }

        /// <summary>
        /// 同上，列宽随内容
        /// </summary>
        public static void ExportByWebSetWidth(DataTable dtSource, string strHeaderText, string strFileName)
        {
            Send(Build(dtSource, strHeaderText, true), strFileName, true);
        }

        /// <summary>
        /// 同上；IsDownLoad 为 true 时以附件下载，否则在浏览器中打开
        /// </summary>
        public static void ExportByWeb(DataTable dtSource, string strHeaderText, string strFileName, string UserCode, bool IsDownLoad)
        {
            Send(Build(dtSource, strHeaderText, false), strFileName, IsDownLoad);
        }

        /// <summary>
        /// 按模板导出：打开模板工作簿(第一张表)，自第 StartRow 行(从 1 起)写入数据行，各列依次对应表格的列
        /// </summary>
        public static void ExportByWeb(DataTable dtSource, string TempletFileName, int StartRow, string strFileName, string UserCode, bool IsDownLoad)
        {
            // The template is opened for reading only and the workbook lives in memory after the
            // stream closes, so the file itself is never changed; WorkbookFactory accepts both
            // .xls and .xlsx templates.
            IWorkbook book;
            using (FileStream fs = new FileStream(TempletFileName, FileMode.Open, FileAccess.Read))
            {
                book = WorkbookFactory.Create(fs);
            }
            ISheet sheet = book.GetSheetAt(0);
            // StartRow counts from 1: StartRow 3 puts the first data row at index 2, and 0 or a
            // negative value starts at index 0.
            int rowIndex = Math.Max(StartRow - 1, 0);
            foreach (DataRow dr in dtSource.Rows)
            {
                // Existing template rows and cells are reused rather than replaced, so the
                // formatting they carry stays; missing ones are created.
                IRow row = sheet.GetRow(rowIndex) ?? sheet.CreateRow(rowIndex);
                for (int c = 0; c < dtSource.Columns.Count; c++)
                {
                    SetCell(row.GetCell(c) ?? row.CreateCell(c), dr[c]);
                }
                rowIndex++;
            }
            Send(book, strFileName, IsDownLoad);
        }

        /// <summary>
        /// Rows are numbered by r as they are made: with a title, the title is row 0, the column
        /// names row 1 and data starts at row 2; without a title everything moves up by one.
        /// </summary>
        private static IWorkbook Build(DataTable dt, string header, bool setWidth)
        {
            IWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            int r = 0;
            if (!string.IsNullOrEmpty(header))
            {
                sheet.CreateRow(r++).CreateCell(0).SetCellValue(header);
            }
            IRow head = sheet.CreateRow(r++);
            for (int c = 0; c < dt.Columns.Count; c++)
            {
                head.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
            }
            foreach (DataRow dr in dt.Rows)
            {
                IRow row = sheet.CreateRow(r++);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    SetCell(row.CreateCell(c), dr[c]);
                }
            }
            // Sizing runs after all rows exist so the widths take the data into account.
            if (setWidth)
            {
                for (int c = 0; c < dt.Columns.Count; c++) sheet.AutoSizeColumn(c);
            }
            return book;
        }

        /// <summary>
        /// Null and DBNull give empty text. Dates are written as yyyy-MM-dd HH:mm:ss text, not as
        /// Excel dates. The listed numeric types become numbers, decimal going through double.
        /// Anything else, bool included, is written as its ToString text.
        /// </summary>
        private static void SetCell(ICell cell, object value)
        {
            if (value == null || value == DBNull.Value) { cell.SetCellValue(""); return; }
            if (value is DateTime) { cell.SetCellValue(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss")); return; }
            if (value is int || value is long || value is short || value is decimal || value is double || value is float)
            {
                cell.SetCellValue(Convert.ToDouble(value));
                return;
            }
            cell.SetCellValue(value.ToString());
        }

        private static void Send(IWorkbook book, string fileName, bool download)
        {
            HttpResponse response = HttpContext.Current.Response;
            // A name without an extension gets one from the workbook type: "report" becomes
            // "report.xls" for the HSSF books made by Build, and gets ".xlsx" only when a template
            // was opened as XLSX.
            if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
            {
                fileName += book is XSSFWorkbook ? ".xlsx" : ".xls";
            }
            using (MemoryStream ms = new MemoryStream())
            {
                book.Write(ms);
                // Clear drops anything the page already buffered, so the body holds only the
                // workbook bytes.
                response.Clear();
                response.ContentType = "application/vnd.ms-excel";
                // The name is URL-encoded as UTF-8 so non-ASCII file names survive the header; the
                // content type stays application/vnd.ms-excel even for .xlsx.
                response.AddHeader("Content-Disposition", (download ? "attachment" : "inline") + ";filename=" + HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8));
                response.BinaryWrite(ms.ToArray());
                response.Flush();
                // End finishes the request here, so code after the export call does not run.
                response.End();
            }
        }
    }
}
