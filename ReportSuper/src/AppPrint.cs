/*
 * Fills sheet 0 of an Excel template with data and saves the result as a new file under Report.
 * Callers first queue fixed cells with SetCell and layout commands with SetCommand or
 * SetRowHeight. Print flattens DataTable columns and PrintRow parses XML rows into field
 * dictionaries, and both pass them to Export. Export writes the before-cells, runs the
 * before-commands, repeats the {field} area once per record, then writes the after-cells and runs
 * the after-commands, so row numbers in the later steps count the added rows. The queues stay on
 * the object after Export returns, so a later Print on the same object applies them again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace ReportSuper
{
    /// <summary>
    /// 按模板输出 EXCEL：打开 ApplicationPath\Template\模板名.xls，写入 SetCell 的单元格和数据行，
    /// 保存到 ApplicationPath\Report\，返回文件名。行、列从 1 数起。
    /// 模板里写成 {列名} 的单元格所在的行是数据行区域，每条数据复制一份该区域并填入对应的值。
    /// </summary>
    public partial class AppPrint
    {
        public string ApplicationPath = "";
        public bool IsFormatDate = false;
        public string UserName = "";
        /// <summary>
        /// UserCode and Rnd go into each output file name; repeating the same template, CommID,
        /// UserCode and Rnd overwrites the earlier file.
        /// </summary>
        public string UserCode = "";
        public string Rnd = "";
        /// <summary>最近一次 Print 生成的文件名（Report 目录下）</summary>
        public string PrintEtFileName = "";
        /// <summary>最近一次 Print 的下载文件名</summary>
        public string PrintFileName = "";

        /// <summary>
        /// Keys are 1-based {row, column} pairs, written in the order added, so a later value for
        /// the same cell wins; they are written before the commands and the row expansion, which
        /// can move them.
        /// </summary>
        private readonly List<KeyValuePair<int[], string>> Cells = new List<KeyValuePair<int[], string>>();
        private readonly List<KeyValuePair<int[], string>> AfterCells = new List<KeyValuePair<int[], string>>();
        private readonly List<KeyValuePair<string, bool>> Commands = new List<KeyValuePair<string, bool>>();

        public void SetCell(int Row, int Col, string Value)
        {
            SetCell(Row, Col, Value, false);
        }

        /// <summary>
        /// AfterRows 为 true 时在写完数据行之后再写该单元格
        /// </summary>
        public void SetCell(int Row, int Col, string Value, bool AfterRows)
        {
            (AfterRows ? AfterCells : Cells).Add(new KeyValuePair<int[], string>(new int[] { Row, Col }, Value));
        }

        /// <summary>
        /// MergeCells 行1,列1,行2,列2 ／ InsertCellImage 行,列,"图片文件",宽；AfterRows 为 true 时在写完数据行之后执行
        /// </summary>
        public void SetCommand(string Command, bool AfterRows)
        {
            Commands.Add(new KeyValuePair<string, bool>(Command, AfterRows));
        }

        /// <summary>
        /// SetColWidth 列,宽(字符) ／ InsertRow 行：在写数据行之前执行
        /// </summary>
        public void SetCommand(string Command)
        {
            SetCommand(Command, false);
        }

        /// <summary>
        /// 写完数据行之后设置行高（磅），0 为隐藏该行
        /// </summary>
        public void SetRowHeight(int Row, int Height)
        {
            // This runs after the data rows are expanded, so Row counts them: with a 2-row data
            // area and 3 records, template row 10 below the area is row 14 here.
            SetCommand("SetRowHeight " + Row.ToString() + "," + Height.ToString(), true);
        }

        /// <summary>
        /// 数据行取自 Table 的各行，{列名} 换成该行的列值
        /// </summary>
        public string Print(ref DataTable Table, int CommID, string TemplateName)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            foreach (DataRow dr in Table.Rows)
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                foreach (DataColumn dc in Table.Columns)
                {
                    values[dc.ColumnName] = (IsFormatDate && dr[dc] is DateTime) ? ((DateTime)dr[dc]).ToString("yyyy-MM-dd") : dr[dc].ToString();
                }
                rows.Add(values);
            }
            return Export(rows, CommID, TemplateName);
        }

        /// <summary>
        /// 数据行取自 Table 的 Rowdata 列：&lt;Row&gt;&lt;字段&gt;值&lt;/字段&gt;…&lt;/Row&gt;…
        /// </summary>
        public string PrintRow(ref DataTable Table, int CommID, string TemplateName)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            // Without a Rowdata column Export runs with no records, which blanks the template's
            // {field} markers.
            if (Table.Columns.Contains("Rowdata"))
            {
                foreach (DataRow dr in Table.Rows)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    // One Rowdata value may hold several Row elements, so it is wrapped to give a
                    // single root; a malformed value throws XmlException, and the null resolver
                    // stops external resources from being loaded.
                    doc.LoadXml("<Rows>" + dr["Rowdata"].ToString() + "</Rows>");
                    foreach (XmlNode rowNode in doc.DocumentElement.SelectNodes("Row"))
                    {
                        Dictionary<string, string> values = new Dictionary<string, string>();
                        foreach (XmlNode field in rowNode.ChildNodes)
                        {
                            // Element names become keys; a repeated name keeps its last value.
                            values[field.Name] = field.InnerText;
                        }
                        rows.Add(values);
                    }
                }
            }
            return Export(rows, CommID, TemplateName);
        }

        private string Export(List<Dictionary<string, string>> Rows, int CommID, string TemplateName)
        {
            IWorkbook book;
            using (FileStream fs = new FileStream(Path.Combine(ApplicationPath, "Template", TemplateName + ".xls"), FileMode.Open, FileAccess.Read))
            {
                book = WorkbookFactory.Create(fs);
            }
            ISheet sheet = book.GetSheetAt(0);

            foreach (KeyValuePair<int[], string> c in Cells)
            {
                GetCell(sheet, c.Key[0], c.Key[1]).SetCellValue(c.Value);
            }
            // Order matters: a cell set at row 3 followed by InsertRow 2 ends up in row 4, because
            // the cells are written before the commands shift the rows.
            RunCommands(book, sheet, false);
            WriteRows(sheet, Rows);
            foreach (KeyValuePair<int[], string> ac in AfterCells)
            {
                GetCell(sheet, ac.Key[0], ac.Key[1]).SetCellValue(ac.Value);
            }
            RunCommands(book, sheet, true);

            string dir = Path.Combine(ApplicationPath, "Report");
            Directory.CreateDirectory(dir);
            string fileName = TemplateName + "_" + CommID + "_" + UserCode + "_" + Rnd + ".xls";
            using (FileStream fs = new FileStream(Path.Combine(dir, fileName), FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
            book.Close();
            PrintEtFileName = fileName;
            PrintFileName = TemplateName + ".xls";
            return fileName;
        }

        private static ICell GetCell(ISheet sheet, int Row, int Col)
        {
            // Callers count from 1 and NPOI from 0; missing rows and cells are created, so any
            // address can be written.
            IRow row = sheet.GetRow(Row - 1) ?? sheet.CreateRow(Row - 1);
            return row.GetCell(Col - 1) ?? row.CreateCell(Col - 1);
        }

        private static bool IsField(ICell cell)
        {
            // Only a plain string cell such as {Amount} counts; formula or numeric cells never do.
            return cell != null && cell.CellType == CellType.String && cell.StringCellValue.StartsWith("{") && cell.StringCellValue.EndsWith("}");
        }

        private static void WriteRows(ISheet sheet, List<Dictionary<string, string>> Rows)
        {
            // The data area is the run of template rows from the first to the last {field} cell.
            int first = -1, last = -1;
            // Rows between the first and last field rows belong to the area even without fields:
            // with fields on 0-based rows 4 and 6, the area is rows 4 to 6 and its size is 3.
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null) continue;
                foreach (ICell cell in row.Cells)
                {
                    if (IsField(cell))
                    {
                        if (first < 0) first = r;
                        last = r;
                    }
                }
            }
            if (first < 0) return;

            int size = last - first + 1;
            if (Rows.Count > 1)
            {
                if (last < sheet.LastRowNum)
                {
                    // Rows below the area move down to make room for the copies: for area rows 4-5
                    // (size 2) and 3 records, every row from 6 onward shifts down by 4, and the
                    // copies land on rows 6-7 and 8-9.
                    sheet.ShiftRows(last + 1, sheet.LastRowNum, size * (Rows.Count - 1));
                }
                for (int n = 1; n < Rows.Count; n++)
                {
                    for (int r = first; r <= last; r++)
                    {
                        IRow from = sheet.GetRow(r);
                        if (from == null) continue;
                        // Copies take the row height and each cell's style but only string and
                        // numeric values, so formula and boolean cells arrive empty; merged
                        // regions are not repeated.
                        IRow to = sheet.CreateRow(r + n * size);
                        to.Height = from.Height;
                        foreach (ICell cell in from.Cells)
                        {
                            ICell copy = to.CreateCell(cell.ColumnIndex);
                            copy.CellStyle = cell.CellStyle;
                            if (cell.CellType == CellType.String) copy.SetCellValue(cell.StringCellValue);
                            else if (cell.CellType == CellType.Numeric) copy.SetCellValue(cell.NumericCellValue);
                        }
                    }
                }
            }

            // At least one pass runs, so with no records the area keeps its single copy and each
            // {field} in it is blanked.
            for (int n = 0; n < Math.Max(Rows.Count, 1); n++)
            {
                for (int r = first + n * size; r <= last + n * size; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null) continue;
                    foreach (ICell cell in row.Cells)
                    {
                        if (!IsField(cell)) continue;
                        string name = cell.StringCellValue.Substring(1, cell.StringCellValue.Length - 2);
                        string value = "";
                        // {Amount} looks up Amount; a name missing from the record leaves value
                        // null, which is written as empty text.
                        if (n < Rows.Count) Rows[n].TryGetValue(name, out value);
                        cell.SetCellValue(value ?? "");
                    }
                }
            }
        }

        /// <summary>
        /// Matching commands run in queue order; the name is the text before the first space, the
        /// rest is split on commas, and unknown names are skipped.
        /// </summary>
        private void RunCommands(IWorkbook book, ISheet sheet, bool AfterRows)
        {
            foreach (KeyValuePair<string, bool> c in Commands)
            {
                if (c.Value != AfterRows) continue;
                int space = c.Key.IndexOf(' ');
                string name = space < 0 ? c.Key : c.Key.Substring(0, space);
                string[] args = space < 0 ? new string[0] : c.Key.Substring(space + 1).Split(',');

                if (name == "SetColWidth")
                {
                    // Width is given in characters and NPOI counts in 1/256 of a character, so
                    // SetColWidth 2,15 sets column index 1 to 3840.
                    sheet.SetColumnWidth(int.Parse(args[0]) - 1, int.Parse(args[1]) * 256);
                }
                else if (name == "InsertRow")
                {
                    int row = int.Parse(args[0]) - 1;
                    // Rows at and below the target move down one and an empty row takes its place;
                    // past the last row only the empty row is created.
                    if (row <= sheet.LastRowNum) sheet.ShiftRows(row, sheet.LastRowNum, 1);
                    sheet.CreateRow(row);
                }
                else if (name == "SetRowHeight")
                {
                    IRow row = sheet.GetRow(int.Parse(args[0]) - 1) ?? sheet.CreateRow(int.Parse(args[0]) - 1);
                    if (int.Parse(args[1]) == 0) row.ZeroHeight = true;
                    else row.HeightInPoints = int.Parse(args[1]);
                }
                else if (name == "NotScrollRows")
                {
                    // The count is read after the '=' sign: NotScrollRows =2 freezes the top two
                    // rows. Without a space after the name, the command matches no branch.
                    sheet.CreateFreezePane(0, int.Parse(c.Key.Substring(c.Key.IndexOf('=') + 1).Trim()));
                }
                else if (name == "MergeCells")
                {
                    // Arguments come as row1,col1,row2,col2 and are reordered for
                    // CellRangeAddress: MergeCells 1,1,2,3 covers 0-based rows 0-1 and columns
                    // 0-2.
                    sheet.AddMergedRegion(new CellRangeAddress(int.Parse(args[0]) - 1, int.Parse(args[2]) - 1, int.Parse(args[1]) - 1, int.Parse(args[3]) - 1));
                }
                else if (name == "InsertCellImage")
                {
                    // The image path may be absolute or relative to ApplicationPath; a missing file inserts nothing.
                    string file = args[2].Trim().Trim('"');
                    if (!File.Exists(file)) file = Path.Combine(ApplicationPath, file.TrimStart('~', '/', '\\'));
                    if (!File.Exists(file)) continue;
                    // A .png extension in any case gives PNG; every other file is added as JPEG.
                    PictureType type = file.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ? PictureType.PNG : PictureType.JPEG;
                    int picture = book.AddPicture(File.ReadAllBytes(file), type);
                    int row = int.Parse(args[0]) - 1, col = int.Parse(args[1]) - 1;
                    IClientAnchor anchor = book.GetCreationHelper().CreateClientAnchor();
                    anchor.Row1 = row; anchor.Col1 = col; anchor.Row2 = row + 1; anchor.Col2 = col + 1;
                    sheet.CreateDrawingPatriarch().CreatePicture(anchor, picture);
                }
            }
        }
    }
}
