// Stands in for Aspose.Cells (a paid-licence product that is not to be used).
// Only the members that the program calls; every call hands on to NPOI.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public enum TextAlignmentType { General, Left, Center, Right, Justify, Fill }

    public enum SaveFormat { Excel97To2003, Xlsx }

    public enum LoadFormat { Unknown, Excel97To2003, Xlsx }

    public class Font
    {
        public string Name { get; set; }
        public double Size { get; set; }
    }

    public class Style
    {
        private readonly Font font = new Font();
        public TextAlignmentType HorizontalAlignment { get; set; }
        public Font Font { get { return font; } }
        /// <summary>Built-in number format index (1 = "0", 49 = "@").</summary>
        public int Number { get; set; }
        /// <summary>Custom number format, e.g. "yyyy/m/d".</summary>
        public string Custom { get; set; }
    }

    public class StyleCollection
    {
        private readonly List<Style> list = new List<Style>();

        public int Add()
        {
            list.Add(new Style());
            return list.Count - 1;
        }

        public Style this[int index] { get { return list[index]; } }
    }

    public class Cell
    {
        internal object Value;
        internal Style Style;

        public void PutValue(object value) { Value = value; }

        /// <summary>
        /// The stub keeps a reference to the Style object, so later changes to it reach every cell
        /// given it when Save runs; Aspose.Cells copies the style settings into the cell at
        /// SetStyle.
        /// </summary>
        public void SetStyle(Style style) { Style = style; }

        public string StringValue
        {
            // The stub returns plain Convert.ToString of the stored value with no number format
            // applied; Aspose.Cells returns the text as formatted by the cell's style.
            get { return Value == null ? "" : Convert.ToString(Value); }
        }
    }

    public class Cells
    {
        internal readonly SortedDictionary<long, Cell> Map = new SortedDictionary<long, Cell>();

        public Cell this[int row, int column]
        {
            get
            {
                long key = ((long)row << 16) | (uint)column;
                Cell c;
                if (!Map.TryGetValue(key, out c))
                {
                    c = new Cell();
                    Map[key] = c;
                }
                return c;
            }
        }

        /// <summary>Index of the last row that holds a value, -1 when none.</summary>
        public int MaxDataRow
        {
            get
            {
                int max = -1;
                foreach (var kv in Map) if (kv.Value.Value != null) max = Math.Max(max, (int)(kv.Key >> 16));
                return max;
            }
        }

        /// <summary>Index of the last column that holds a value, -1 when none.</summary>
        public int MaxDataColumn
        {
            get
            {
                int max = -1;
                foreach (var kv in Map) if (kv.Value.Value != null) max = Math.Max(max, (int)(kv.Key & 0xFFFF));
                return max;
            }
        }
    }

    public class Worksheet
    {
        private readonly Cells cells = new Cells();
        public Worksheet(string name) { Name = name; }
        public string Name { get; set; }
        public Cells Cells { get { return cells; } }
    }

    public class WorksheetCollection
    {
        private readonly List<Worksheet> list = new List<Worksheet>();

        public void Clear() { list.Clear(); }

        public int Add(string name)
        {
            list.Add(new Worksheet(name));
            return list.Count - 1;
        }

        public int Count { get { return list.Count; } }

        public Worksheet this[int index] { get { return list[index]; } }

        public Worksheet this[string name]
        {
            get { return list.Find(w => w.Name == name); }
        }
    }

    public class Workbook
    {
        private readonly WorksheetCollection worksheets = new WorksheetCollection();
        private readonly StyleCollection styles = new StyleCollection();

        /// <summary>A new workbook holds one sheet, "Sheet1".</summary>
        public Workbook()
        {
            worksheets.Add("Sheet1");
        }

        /// <summary>Opens an .xls or .xlsx file; cell values are read as text or numbers.</summary>
        public Workbook(string fileName)
        {
            // Only cell values are loaded, and formula cells keep just their cached result;
            // styles, merges, widths and formulas are dropped, and Save writes a fresh workbook,
            // whereas Aspose.Cells keeps the whole file.
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                IWorkbook wb = WorkbookFactory.Create(fs);
                for (int s = 0; s < wb.NumberOfSheets; s++)
                {
                    ISheet sheet = wb.GetSheetAt(s);
                    Worksheet ws = worksheets[worksheets.Add(sheet.SheetName)];
                    for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                    {
                        IRow row = sheet.GetRow(r);
                        if (row == null) continue;
                        for (int c = 0; c < row.LastCellNum; c++)
                        {
                            ICell cell = row.GetCell(c);
                            if (cell == null) continue;
                            object v = ReadValue(cell, cell.CellType);
                            if (v != null) ws.Cells[r, c].PutValue(v);
                        }
                    }
                }
            }
        }

        private static object ReadValue(ICell cell, CellType type)
        {
            switch (type)
            {
                case CellType.String: return cell.StringCellValue;
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell)) return cell.DateCellValue;
                    return cell.NumericCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
                case CellType.Formula: return ReadValue(cell, cell.CachedFormulaResultType);
                default: return null;
            }
        }

        public WorksheetCollection Worksheets { get { return worksheets; } }

        public StyleCollection Styles { get { return styles; } }

        public void Save(string fileName, SaveFormat format)
        {
            IWorkbook wb = format == SaveFormat.Xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            var made = new Dictionary<Style, ICellStyle>();
            for (int s = 0; s < worksheets.Count; s++)
            {
                Worksheet ws = worksheets[s];
                ISheet sheet = wb.CreateSheet(ws.Name);
                foreach (var kv in ws.Cells.Map)
                {
                    int r = (int)(kv.Key >> 16), c = (int)(kv.Key & 0xFFFF);
                    IRow row = sheet.GetRow(r) ?? sheet.CreateRow(r);
                    ICell cell = row.CreateCell(c);
                    object v = kv.Value.Value;
                    if (v == null) { }
                    else if (v is DateTime) cell.SetCellValue((DateTime)v);
                    else if (v is bool) cell.SetCellValue((bool)v);
                    else if (v is int || v is long || v is double || v is decimal || v is float || v is short)
                        cell.SetCellValue(Convert.ToDouble(v));
                    else cell.SetCellValue(Convert.ToString(v));
                    if (kv.Value.Style != null) cell.CellStyle = MakeStyle(wb, kv.Value.Style, made);
                }
            }
            using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                wb.Write(fs);
            }
        }

        private static ICellStyle MakeStyle(IWorkbook wb, Style st, Dictionary<Style, ICellStyle> made)
        {
            ICellStyle cs;
            if (made.TryGetValue(st, out cs)) return cs;
            cs = wb.CreateCellStyle();
            switch (st.HorizontalAlignment)
            {
                case TextAlignmentType.Left: cs.Alignment = HorizontalAlignment.Left; break;
                case TextAlignmentType.Center: cs.Alignment = HorizontalAlignment.Center; break;
                case TextAlignmentType.Right: cs.Alignment = HorizontalAlignment.Right; break;
                case TextAlignmentType.Justify: cs.Alignment = HorizontalAlignment.Justify; break;
                case TextAlignmentType.Fill: cs.Alignment = HorizontalAlignment.Fill; break;
            }
            if (st.Font.Name != null || st.Font.Size > 0)
            {
                IFont f = wb.CreateFont();
                if (st.Font.Name != null) f.FontName = st.Font.Name;
                if (st.Font.Size > 0) f.FontHeightInPoints = st.Font.Size;
                cs.SetFont(f);
            }
            if (!string.IsNullOrEmpty(st.Custom)) cs.DataFormat = wb.CreateDataFormat().GetFormat(st.Custom);
            else if (st.Number > 0) cs.DataFormat = (short)st.Number;
            made[st] = cs;
            return cs;
        }
    }

    public class FileFormatInfo
    {
        public FileFormatInfo(LoadFormat format) { LoadFormat = format; }
        public LoadFormat LoadFormat { get; private set; }
    }

    public static class FileFormatUtil
    {
        /// <summary>Tells the workbook format from the file's first bytes (OLE2 = .xls, zip = .xlsx).</summary>
        public static FileFormatInfo DetectFileFormat(Stream stream)
        {
            // Only the .xls and .xlsx signatures are told apart and anything else is Unknown, and
            // the eight bytes read are not rewound; Aspose.Cells recognizes many more formats.
            byte[] head = new byte[8];
            int n = stream.Read(head, 0, head.Length);
            if (n >= 8 && head[0] == 0xD0 && head[1] == 0xCF && head[2] == 0x11 && head[3] == 0xE0)
                return new FileFormatInfo(LoadFormat.Excel97To2003);
            if (n >= 4 && head[0] == 0x50 && head[1] == 0x4B && head[2] == 0x03 && head[3] == 0x04)
                return new FileFormatInfo(LoadFormat.Xlsx);
            return new FileFormatInfo(LoadFormat.Unknown);
        }

        public static string LoadFormatToExtension(LoadFormat format)
        {
            switch (format)
            {
                case LoadFormat.Excel97To2003: return ".xls";
                case LoadFormat.Xlsx: return ".xlsx";
                default: return null;
            }
        }
    }
}
