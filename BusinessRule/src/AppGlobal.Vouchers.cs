/*
 * Serves the voucher export pages. It maps each voucher output version to the pages that produce
 * it, and fills the version, voucher category, account set and organisation drop-downs. It also
 * reads the preparer signature and company name, and streams vouchers as import text, an NPOI .xls
 * workbook or a rendered grid. Version lookups check for the page file relative to the current
 * request, so the same table gives different results in different directories. All three outputs
 * go through SendFile, which ends the request.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessRule;
using Libraries;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

/// <summary>
/// AppGlobal 中财务接口(凭证)各页用到的部分：凭证类别、账套、组织、凭证输出版本的下拉框，
/// 制单人、公司名称，凭证文本与 Excel 的输出。
/// 数据项列表(Fields)各项的 FieldSign(数据列)、FieldName(标题)、FieldDateType(类型)、FieldValue(定值)。
/// </summary>
public static partial class AppGlobal
{
    #region 凭证输出版本
    // 值(大写)、名称、凭证输出页、Excel 输出页、客户凭证输出页；页名相对于调用页所在目录，空为该版本没有此输出；
    // 各目录只有其中一些页，调用页所在目录没有的页视为空
    private static readonly string[,] VouVersionSecs =
    {
        { "U8", "用友U8", "VoucherFeesDailyCre.aspx", "", "" },
        { "NC", "用友NC", "", "", "VoucherFeesDailyCustNCCre.aspx" },
        { "JD", "金蝶K3", "VoucherFeesDailyJDCre.aspx", "VoucherFeesDailyJDCre.aspx", "VoucherFeesDailyCustJDCre.aspx" },
        { "JDE", "金蝶(JDE)", "", "", "VoucherFeesDailyCustJDECre.aspx" },
        { "JDW", "金蝶(JDW)", "", "", "VoucherFeesDailyCustJDWCre.aspx" },
        { "JDK", "金蝶KIS", "VoucherFeesDailyJDKCre.aspx", "VoucherFeesDailyJDKCre.aspx", "" },
        { "JDS", "金蝶(JDS)", "VoucherFeesDailyJDSCre.aspx", "VoucherFeesDailyJDSCre.aspx", "" },
    };

    /// <summary>
    /// Upper-cases the version (null as empty) and compares it with column 0, then returns column
    /// Col if that page exists here. An unknown version and a version without that page both give
    /// an empty string. For example, "jd" with Col 3 gives VoucherFeesDailyJDCre.aspx when that
    /// file is in the caller's directory.
    /// </summary>
    private static string VouVersionSecURL(string VouVersionSec, int Col)
    {
        for (int i = 0; i < VouVersionSecs.GetLength(0); i++)
        {
            if (VouVersionSecs[i, 0] == (VouVersionSec ?? "").ToUpper()) return VouPageHere(VouVersionSecs[i, Col]);
        }
        return "";
    }

    // 调用页所在目录中有此页时为页名，否则为空串
    private static string VouPageHere(string Page)
    {
        // MapPath resolves Page against the current request's path, so this needs
        // HttpContext.Current. An empty page name is never looked up.
        return Page != "" && File.Exists(HttpContext.Current.Request.MapPath(Page)) ? Page : "";
    }

    /// <summary>
    /// 凭证输出版本下拉框：调用页所在目录中有凭证输出页的版本；isAll 时首项为“全部”(值为空)
    /// </summary>
    public static void FillVouVersionSec(ref DropDownList sel, bool isAll)
    {
        // Uses the plain voucher pages, column 2.
        FillVouVersionSec(ref sel, isAll, false);
    }

    /// <summary>
    /// 同上；isCust 时为该目录中有客户凭证输出页的版本
    /// </summary>
    public static void FillVouVersionSec(ref DropDownList sel, bool isAll, bool isCust)
    {
        // Items are cleared first, so repeated calls do not duplicate entries.
        sel.Items.Clear();
        if (isAll) sel.Items.Add(new ListItem("全部", ""));
        for (int i = 0; i < VouVersionSecs.GetLength(0); i++)
        {
            // Checks column 4 for customer pages and column 2 otherwise; the Excel column is not
            // consulted. Each item's text is the display name and its value is the upper-case
            // code.
            if (VouPageHere(VouVersionSecs[i, isCust ? 4 : 2]) != "") sel.Items.Add(new ListItem(VouVersionSecs[i, 1], VouVersionSecs[i, 0]));
        }
    }

    /// <summary>凭证输出页(空串为无)</summary>
    public static string GetVouVersionSecCreURL(string VouVersionSec)
    {
        // Column 2, where U8, JD, JDK and JDS list a page.
        return VouVersionSecURL(VouVersionSec, 2);
    }

    /// <summary>Excel 输出页(空串为无)</summary>
    public static string GetVouVersionSecExcelURL(string VouVersionSec)
    {
        // Column 3, where only JD, JDK and JDS list a page.
        return VouVersionSecURL(VouVersionSec, 3);
    }

    /// <summary>客户凭证输出页(空串为无)</summary>
    public static string GetVouVersionSecCustCreURL(string VouVersionSec)
    {
        // Column 4, where NC, JD, JDE and JDW list a page.
        return VouVersionSecURL(VouVersionSec, 4);
    }
    #endregion

    #region 下拉框
    /// <summary>
    /// 凭证类别下拉框(UFVoucher_Dsign)：文字为 DsignName，值为 DsignSeq；isAll 时首项为“全部”(值为空)
    /// </summary>
    public static void FillUFDsign(ref HtmlSelect sel, bool isAll, string SQLEx, string SQLConnStr)
    {
        // SQLEx goes to the filter unchanged as extra condition text. PagesFill adds the rows with
        // the optional leading item.
        PagesFill(sel.Items, isAll, "", false, new VelneRo(SQLConnStr).UFVoucher_Dsign_Filter(SQLEx), "DsignName", "DsignSeq");
    }

    /// <summary>
    /// 账套下拉框(UFVoucher_Account)：文字为 CompanyName，值为账套号 CompanyCode；isAll 时首项为“全部”(值为空)
    /// </summary>
    public static void FillUFAccount(ref HtmlSelect sel, bool isAll, string SQLEx, string SQLConnStr)
    {
        PagesFill(sel.Items, isAll, "", false, new VelneRo(SQLConnStr).UFVoucher_Account_Filter(SQLEx), "CompanyName", "CompanyCode");
    }

    /// <summary>
    /// 组织下拉框(Tb_Sys_Organ)：文字为 OrganName，值为 OrganCode；isAll 时首项为“全部”(值为空)
    /// </summary>
    public static void FillOrganCode(ref DropDownList sel, bool isAll, string SQLEx, string SQLConnStr)
    {
        DBComTables.Sys.TbSysOrgan item = new DBComTables.Sys.TbSysOrgan();
        item.SQLEx = SQLEx;
        // Only SQLEx is set on the filter item here, whereas GetCorpRegionCode filters by
        // OrganCode.
        PagesFill(sel.Items, isAll, "", false, new VelneRo(SQLConnStr).Sys_Organ_Base_Filter(ref item), "OrganName", "OrganCode");
    }
    #endregion

    #region 查询
    /// <summary>
    /// 用户的制单人签名(Tb_Sys_User.WorkerSign)，无此用户时为空串
    /// </summary>
    public static string GetUserWorkerSign(string UserCode, string SQLConnStr)
    {
        DBComTables.Sys.TbSysUser item = new DBComTables.Sys.TbSysUser();
        item.UserCode = UserCode ?? "";
        DataTable dt = new VelneRo(SQLConnStr).Sys_User_Base_Filter(ref item);
        // A missing user gives an empty string. The table is disposed once the value has been
        // read.
        string sign = dt.Rows.Count > 0 ? dt.Rows[0]["WorkerSign"].ToString() : "";
        dt.Dispose();
        return sign;
    }

    /// <summary>
    /// 公司名称(核心库 Tb_System_Corp.CorpName)，无此公司时为空串
    /// </summary>
    public static string GetCorpName(int CorpID)
    {
        DBComTables.Corp.TbSystemCorp item = new DBComTables.Corp.TbSystemCorp();
        // CorpID is an int, so the condition holds only its digits. This lookup takes no
        // connection string and builds VelneRo without one.
        item.SQLEx = " And CorpID=" + CorpID.ToString();
        DataTable dt = new VelneRo().System_Corp_Base_Filter(ref item);
        string name = dt.Rows.Count > 0 ? dt.Rows[0]["CorpName"].ToString() : "";
        dt.Dispose();
        return name;
    }
    #endregion

    #region 输出
    /// <summary>
    /// Formats one cell value. Null becomes an empty string, and so does DBNull through ToString,
    /// so neither is parsed as a date. A non-empty value whose type is datetime (any case) goes
    /// through StrToDate and is written as year-month-day with dashes; every other type is left as
    /// is.
    /// </summary>
    private static string FieldText(object Value, string DateType)
    {
        string str = Value == null ? "" : Value.ToString();
        if (str != "" && (DateType ?? "").ToLower() == "datetime") return StrToDate(str).ToString("yyyy-MM-dd");
        return str;
    }

    /// <summary>
    /// Clears whatever is already buffered and sends the bytes as a download under a UTF-8
    /// URL-encoded file name. After Flush, End stops the request, so no code after a call to this
    /// method runs.
    /// </summary>
    private static void SendFile(Page Page, byte[] Content, string FileName, string ContentType)
    {
        HttpResponse response = Page.Response;
        response.Clear();
        response.ContentType = ContentType;
        response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(FileName, Encoding.UTF8));
        response.BinaryWrite(Content);
        response.Flush();
        response.End();
    }

    /// <summary>
    /// 用友凭证引入文本，以附件 FileName 发给用户。首行为标题不是“F数字”开头的前几项的 FieldName；
    /// 其后每个分录(dt 的行)一行，各项依次以逗号分隔：有 FieldSign 的取该列的值，否则取 FieldValue。GB2312 编码。
    /// </summary>
    public static void CreateUFTxt(Page Page, DataTable dt, string FileName, structField[] Fields)
    {
        StringBuilder sb = new StringBuilder();
        string head = "";
        foreach (structField field in Fields)
        {
            string name = field.FieldName ?? "";
            // The header stops at the first FieldName that is F followed by a digit, but data
            // lines still carry every field. For example, names A, B, F1 and C give the header A,B
            // and data lines of four values.
            if (name.Length > 1 && name[0] == 'F' && char.IsDigit(name[1])) break;
            head += (head == "" ? "" : ",") + name;
        }
        sb.Append(head + "\r\n");
        foreach (DataRow row in dt.Rows)
        {
            string line = "";
            int i = 0;
            foreach (structField field in Fields)
            {
                string sign = field.FieldSign ?? "";
                // A FieldSign names a column of dt, and a missing column throws. Without a
                // FieldSign, the constant FieldValue is written.
                string value = sign != "" ? FieldText(row[sign], field.FieldDateType) : (field.FieldValue ?? "");
                line += (i++ == 0 ? "" : ",") + value;
            }
            sb.Append(line + "\r\n");
        }
        // Lines end in CR LF, and the whole text is encoded as GB2312 before sending.
        SendFile(Page, Encoding.GetEncoding("GB2312").GetBytes(sb.ToString()), FileName, "text/plain");
    }

    /// <summary>
    /// Excel 工作簿(.xls，一张表 Sheet1)，以附件 FileName 发给用户：首行为各项的 FieldName，
    /// 其后 dt 每行一行，有 FieldSign 的取该列的值，否则取 FieldValue；FieldDateType 为 num/long 的写成数值。
    /// </summary>
    public static void CreateExcel(Page Page, DataTable dt, string FileName, structField[] Fields)
    {
        // Row 0 holds every FieldName, with no F-digit cut-off as in the text export.
        HSSFWorkbook book = new HSSFWorkbook();
        ISheet sheet = book.CreateSheet("Sheet1");
        IRow head = sheet.CreateRow(0);
        int c = 0;
        foreach (structField field in Fields)
        {
            head.CreateCell(c++).SetCellValue(field.FieldName ?? "");
        }
        int r = 1;
        foreach (DataRow row in dt.Rows)
        {
            IRow line = sheet.CreateRow(r++);
            c = 0;
            foreach (structField field in Fields)
            {
                string sign = field.FieldSign ?? "";
                // The type is lower-cased once and is also the type FieldText checks for datetime.
                string type = (field.FieldDateType ?? "").ToLower();
                string value = sign != "" ? FieldText(row[sign], type) : (field.FieldValue ?? "");
                double number;
                // num and long fields become numeric cells only when the text parses as a double
                // under the current culture. Otherwise, for example with an empty value, they
                // become text cells.
                if ((type == "num" || type == "long") && double.TryParse(value, out number))
                    line.CreateCell(c++).SetCellValue(number);
                else
                    line.CreateCell(c++).SetCellValue(value);
            }
        }
        // The workbook is written to memory first, so SendFile receives a single byte array.
        using (MemoryStream ms = new MemoryStream())
        {
            book.Write(ms);
            SendFile(Page, ms.ToArray(), FileName, "application/vnd.ms-excel");
        }
    }

    /// <summary>
    /// 网格输出为 Excel：网格(已绑定数据)呈现为 HTML 表格，以附件 FileName 发给用户(GB2312)
    /// </summary>
    public static void CreateExcel(Page Page, DataGrid Grid, string FileName)
    {
        StringWriter sw = new StringWriter();
        HtmlTextWriter hw = new HtmlTextWriter(sw);
        // The grid must already be data-bound. RenderControl writes it as an HTML table, and the
        // meta tag tells Excel to read that HTML as GB2312.
        Grid.RenderControl(hw);
        string html = "<meta http-equiv=\"content-type\" content=\"application/ms-excel; charset=gb2312\"/>" + sw.ToString();
        SendFile(Page, Encoding.GetEncoding("GB2312").GetBytes(html), FileName, "application/ms-excel");
    }
    #endregion
}
