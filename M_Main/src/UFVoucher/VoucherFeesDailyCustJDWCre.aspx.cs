/*
 * Exports one voucher, chosen by the VID query value, as an Excel 2003 XML (SpreadsheetML)
 * workbook that is streamed straight to the browser as an .xls download. Page_Load reads the
 * voucher head only to build the download name, then GetUFVoucher_Xls writes a t_Schema sheet that
 * describes 36 voucher fields and a Page1 sheet with one row per voucher entry. For each entry
 * row, GetFItem turns the stored auxiliary names and values into a '||'-joined item string, and
 * GetFCashFlow turns the stored cash-flow markup into a ','-joined list. Both helpers read markup
 * whose angle brackets are stored wrapped in '$' signs. The order of TableField, the order of
 * xlsRow and the order of the cells written for each entry row must stay in step, because no cell
 * is matched to its header by name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

using BusinessRule;
using Common;
using Newtonsoft.Json;

namespace M_Main.UFVoucher
{
    /// <summary>
    /// Page whose response is only the workbook, because GetUFVoucher_Xls clears the response
    /// before writing and ends it afterwards.
    /// </summary>
    public class VoucherFeesDailyCustJDWCre : Libraries.BasePage
    {
        /// <summary>
        /// Runs only on the first request, not on postbacks.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (Page.IsPostBack == false)
            {
                long ID = 0;
                string strVoucherID = "";
                string strCompany = "";
                string strVoucher_Type = "";
                string strFiscal_Year = "";
                string strAccounting_Period = "";

                // A missing VID leaves ID at 0, so the filter becomes ' and VID = 0 '.
                if (Request["VID"] != null)
                {
                    ID = AppGlobal.StrToLong(Request["VID"].ToString());
                }
                // ID is a long, so only its digits and sign reach the fragment. The same fragment
                // is passed on unchanged and filters both the head query and the entry query in
                // GetUFVoucher_Xls.
                string strSQL = " and VID = " + ID.ToString() + " ";

                DataTable dtHead = (new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, ""));

                // Only the first matching head row is read. With no match, year and period stay
                // empty and the name becomes 'UF___' followed by the request code.
                if (dtHead.Rows.Count > 0)
                {
                    DataRow dr = dtHead.Rows[0];
                    strVoucherID = dr["VoucherID"].ToString();
                    strCompany = dr["Company"].ToString();
                    strVoucher_Type = dr["Voucher_Type"].ToString();
                    strFiscal_Year = dr["Fiscal_Year"].ToString();
                    strAccounting_Period = dr["Accounting_Period"].ToString();
                }
                dtHead.Dispose();
                
                string requestID = (new VelneRo()).BulidAutoDateCode(4);
                // The code from BulidAutoDateCode(4) ends the name; GetUFVoucher_Xls adds '.xls'
                // when it writes the Content-Disposition header.
                string ExportFileName = "UF_" + strFiscal_Year + "_" + strAccounting_Period + "_" + requestID;

                GetUFVoucher_Xls(this.Page, strSQL, ExportFileName);
            }
        }
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Builds the FItem cell from the bracketed auxiliary names (such as 【A：x】【B：y】) and the
        /// matching $-wrapped item markup. It returns the items that could be paired, each as
        /// 'name---value' with the text after the name's colon added as a third segment, joined by
        /// '||'.
        /// </summary>
        private string GetFItem(string strName, string strValue)
        {
            string strRetValue = "";

            // If either input is empty, the result is an empty string, so entries without
            // auxiliary accounting get an empty FItem cell.
            if (strName != "" && strValue != "")
            {
                // Real commas become full-width commas first, because ',' is then used as the item
                // separator. The '】【' between two bracketed names becomes that separator, and the
                // outer brackets are dropped.
                strName = strName.Replace(",", "，");
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");

                string[] strArray1 = strName.Split(',');

                // Value markup such as $<$item name="A"$>$v1$<$/item$>$ followed by a second item
                // is flattened to 'A---v1,B---v2'. The joint between two items becomes ',', the
                // remaining tags vanish, and the end of the name attribute becomes '---'.
                strValue = strValue.Replace(",", "，");
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                strValue = strValue.Replace("\"$>$", "---");

                string[] strArray2 = strValue.Split(',');

                // Names and values are paired by position, so if the counts differ the whole field
                // is dropped and the result is empty.
                if (strArray1.Length == strArray2.Length && strArray2.Length > 0)
                {
                    for (int i = 0; i < strArray1.Length; i++)
                    {
                        // Only names that hold a full-width colon after at least one character are
                        // kept. Any other item is left out of the result altogether.
                        if (strArray1[i].IndexOf("：") > 0)
                        {
                            // When the part before the colon equals the value's item name, the
                            // part after the colon is added as a third '---' segment. Example:
                            // 【A：x】【B：y】 paired with items A=v1 and B=v2 yields
                            // 'A---v1---x||B---v2---y'.
                            if (strArray1[i].Substring(0, strArray1[i].IndexOf("：")) == strArray2[i].Substring(0, strArray2[i].IndexOf("---")))
                            {
                                strArray2[i] = strArray2[i] + "---" + strArray1[i].Substring(strArray1[i].IndexOf("：") + 1);
                            }

                            if (strRetValue != "")
                            {
                                strRetValue = strRetValue + "||" + strArray2[i];
                            }
                            else
                            {
                                strRetValue = strArray2[i];
                            }
                        }
                    }
                }
            }

            return strRetValue;
        }

        /// <summary>
        /// Builds the FCashFlow cell from the $-wrapped cashflowcase markup stored in
        /// OtherUserData. It returns one '0---account---pk---*---RMB---money---moneymain' group per
        /// usable case, with groups joined by ','.
        /// </summary>
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            string strRetValue = "";

            // Empty markup gives an empty result.
            if (strCash != "")
            {
                // Commas are made full-width for the same reason as in GetFItem. Each joint
                // between two cashflowcase elements becomes ',', and the joints between money,
                // moneyass, moneymain and pk_cashflow become full-width colons, so one case reads
                // 'money：moneyass：moneymain：pk_cashflow'.
                strCash = strCash.Replace(",", "，");
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                strCash = strCash.Replace("$<$money$>$", "");
                strCash = strCash.Replace("$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace("$<$cashflowcase$>$", "");
                strCash = strCash.Replace("$<$/cashflowcase$>$", "");

                string[] strArray = strCash.Split(',');
                
                if (strArray.Length > 0)
                {
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        string[] strArray2 = strArray[i].ToString().Split('：');

                        // A case with fewer than four parts is skipped. Only parts 0, 2 and 3 are
                        // used, so moneyass never reaches the output.
                        if (strArray2.Length > 3)
                        {
                            // An empty pk_cashflow is written as '*'.
                            if (strArray2[3] == "")
                            {
                                strArray2[3] = "*";
                            }
                            if (strRetValue != "")
                            {
                                // Example: the case '100：0：100：' with account 6601 gives
                                // '0---6601---*---*---RMB---100---100'. Each further case is
                                // appended after a ','.
                                strRetValue = strRetValue + ",0---" + strAccount_Code + "---" + strArray2[3] + "---*---RMB---" + strArray2[0] + "---" + strArray2[2];
                            }
                            else
                            {
                                strRetValue = "0---" + strAccount_Code + "---" + strArray2[3] + "---*---RMB---" + strArray2[0] + "---" + strArray2[2];
                            }
                        }
                    }
                }
            }

            return strRetValue;
        }

        /// <summary>
        /// Writes the whole workbook into the response in order (styles, the t_Schema sheet, then
        /// the Page1 sheet) and ends the request. strSQL selects both the head row and the entry
        /// rows.
        /// </summary>
        private void GetUFVoucher_Xls(System.Web.UI.Page Pages, string strSQL, string ExportFileName)
        {
            // HeadTable names the 20 columns of the t_Schema sheet. Each field row written below
            // fills exactly these 20 cells, in this order.
            String[] HeadTable = {    "FType", "FKey", "FFieldName", "FCaption","FValueType","FNeedSave","FColIndex",
                                    "FSrcTableName","FSrcFieldName","FExpFieldName","FImpFieldName","FDefaultVal",
                                    "FSearch","FItemPageName","FTrueType","FPrecision","FSearchName","FIsShownList",
                                    "FViewMask","FPage"};
            // These three rows follow the column header in t_Schema and fill only its first four
            // columns.
            String[] ClassInfo = { "ClassInfo", "ClassType", "", "VoucherData" };
            String[] MidInfo = { "ClassInfo", "ClassTypeID", "", "123" };
            String[] FieldRow = { "PageInfo", "Page1", "", "Page1" };

            // Each TableField row is {column index, field name, caption, data type}. The index
            // values skip 6 and 16, so an index is not always its row position plus one; for
            // example, the sixth row carries 7.
            String[,] TableField = {{"1","FDate","凭证日期","DateTime"},
                                    {"2","FYear","会计年度","Decimal(28,10)"},
                                    {"3","FPeriod","会计期间","Decimal(28,10)"},
                                    {"4","FGroupID","凭证字","Varchar(80)"},
                                    {"5","FNumber","凭证号","Decimal(28,10)"},
                                    {"7","FAccountNum","科目代码","Varchar(40)"},
                                    {"8","FAccountName","科目名称","Varchar(80)"},
                                    {"9","FCurrencyNum","币别代码","Varchar(10)"},
                                    {"10","FCurrencyName","币别名称","Varchar(40)"},
                                    {"11","FAmountFor","原币金额","Decimal(28,10)"},
                                    {"12","FDebit","借方","Decimal(28,10)"},
                                    {"13","FCredit","贷方","Decimal(28,10)"},
                                    {"14","FPreparerID","制单","Varchar(255)"},
                                    {"15","FCheckerID","审核","Varchar(255)"},
                                    {"17","FApproveID","核准","Varchar(255)"},
                                    {"18","FCashierID","出纳","Varchar(255)"},
                                    {"19","FHandler","经办","Varchar(50)"},
                                    {"20","FSettleTypeID","结算方式","Varchar(80)"},
                                    {"21","FSettleNo","结算号","Varchar(255)"},
                                    {"22","FExplanation","凭证摘要","Varchar(255)"},
                                    {"23","FQuantity","数量","Decimal(28,10)"},
                                    {"24","FMeasureUnitID","数量单位","Varchar(255)"},
                                    {"25","FUnitPrice","单价","Decimal(28,10)"},
                                    {"26","FReference","参考信息","Varchar(255)"},
                                    {"27","FTransDate","业务日期","DateTime"},
                                    {"28","FTransNo","往来业务编号","Varchar(40)"},
                                    {"29","FAttachments","附件数","Decimal(28,10)"},
                                    {"30","FSerialNum","序号","Decimal(28,10)"},
                                    {"31","FObjectName","系统模块","Varchar(100)"},
                                    {"32","FParameter","业务描述","Varchar(100)"},
                                    {"33","FExchangeRate","汇率","Decimal(28,10)"},
                                    {"34","FEntryID","分录序号","Decimal(28,10)"},
                                    {"35","FItem","核算项目","Varchar(255)"},
                                    {"36","FPosted","过账","Decimal(28,10)"},
                                    {"37","FInternalInd","机制凭证","Varchar(10)"},
                                    {"38","FCashFlow","现金流量","Varchar(255)"}};
            // xlsRow lists the same 36 field names as TableField, in the same order, and heads the
            // Page1 sheet. The data cells of each entry row must follow this order.
            String[] xlsRow = {"FDate","FYear","FPeriod","FGroupID","FNumber","FAccountNum","FAccountName","FCurrencyNum",
								"FCurrencyName","FAmountFor","FDebit","FCredit","FPreparerID","FCheckerID","FApproveID",
								"FCashierID","FHandler","FSettleTypeID","FSettleNo","FExplanation","FQuantity",
								"FMeasureUnitID","FUnitPrice","FReference","FTransDate","FTransNo","FAttachments",
								"FSerialNum","FObjectName","FParameter","FExchangeRate",
								"FEntryID","FItem","FPosted","FInternalInd","FCashFlow"};

            HttpResponse rs = Pages.Response;
            // Clearing drops any output already buffered for the page, so the download holds only
            // the workbook.
            rs.Clear();

            // Only Internet Explorer gets a URL-encoded file name; other browsers receive the name
            // as it is.
            if (Request.Browser.Browser.IndexOf("MSIE") > -1)
            {
                ExportFileName = Server.UrlEncode(ExportFileName);
            }

            // Creation timestamp written into DocumentProperties.
            string styleXML = System.DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");

            rs.ClearContent();
            rs.BufferOutput = true;
            rs.Charset = "utf-8";
            // The body is XML served under an .xls name. The mso-application instruction written
            // next lets Excel open it as a workbook.
            rs.ContentType = "text/xml";
            rs.ContentEncoding = System.Text.Encoding.UTF8;
            rs.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");
            rs.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");
            rs.Write("\r\n<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' \r\n      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' \r\n      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");

            rs.Write("\r\n<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
            rs.Write("\r\n<LastAuthor>*</LastAuthor><Created>" + styleXML + "</Created><Version>1</Version>");
            rs.Write("\r\n</DocumentProperties>");
            //设置EXCEL单元格的样式
            rs.Write("\r\n<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>\r\n      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
            rs.Write("<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            // The 'border' style formats cells as text ('@'); it is used for every schema field
            // row and every entry row.
            rs.Write("<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
            rs.Write("</Styles>");

            //输出表头
            rs.Write("\r\n<Worksheet ss:Name='t_Schema'>");
            rs.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");

            rs.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int j = 0; j < HeadTable.Length; j++)
            {
                rs.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + HeadTable[j] + "</Data></Cell>");
            }
            rs.Write("\r\n</Row>");

            rs.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int j = 0; j < ClassInfo.Length; j++)
            {
                rs.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + ClassInfo[j] + "</Data></Cell>");
            }
            rs.Write("\r\n</Row>");

            rs.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int j = 0; j < MidInfo.Length; j++)
            {
                rs.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + MidInfo[j] + "</Data></Cell>");
            }
            rs.Write("\r\n</Row>");

            rs.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int j = 0; j < FieldRow.Length; j++)
            {
                rs.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + FieldRow[j] + "</Data></Cell>");
            }
            rs.Write("\r\n</Row>");

            // The bound 36 is the row count of TableField, so adding or removing a field means
            // changing both.
            for (int j = 0; j < 36; j++)
            {
                rs.Write("\r\n<Row ss:AutoFitHeight='1'>");

                // Cells are positional against HeadTable. FType is 'FieldInfo'; FKey and
                // FFieldName hold the field name, followed by the caption and the type. FNeedSave
                // is empty, then comes FColIndex, then empty source table and field columns.
                // FExpFieldName and FImpFieldName repeat the name, and fixed values follow up to
                // FPage = 1.
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>FieldInfo</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + TableField[j, 1] + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + TableField[j, 1] + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + TableField[j, 2] + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + TableField[j, 3] + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + TableField[j, 0] + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + TableField[j, 1] + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + TableField[j, 1] + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>1</Data></Cell>");

                rs.Write("\r\n</Row>");
            }

            rs.Write("\r\n</Table>");
            rs.Write("\r\n</Worksheet>");
            // The schema sheet is flushed to the client before the data sheet is built.
            rs.Flush();

            //输出表数据
            rs.Write("\r\n<Worksheet ss:Name='Page1'>");
            rs.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");

            rs.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int j = 0; j < xlsRow.Length; j++)
            {
                rs.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + xlsRow[j] + "</Data></Cell>");
            }
            rs.Write("\r\n</Row>");

            // The head is read again here, with more columns than in Page_Load. The values from
            // its first row are repeated on every entry row.
            string strVoucherID = "";
            string strCompany = "";
            string strVoucher_Type = "";
            string strFiscal_Year = "";
            string strAccounting_Period = "";
            string strVoucher_ID = "";
            string strPreparer = "";
            string strPreparedDate = "";

            DataTable dtHead = (new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, ""));

            if (dtHead.Rows.Count > 0)
            {
                DataRow dr = dtHead.Rows[0];
                strVoucherID = dr["VoucherID"].ToString();
                strCompany = dr["Company"].ToString();
                strVoucher_Type = dr["Voucher_Type"].ToString();
                strFiscal_Year = dr["Fiscal_Year"].ToString();
                strAccounting_Period = dr["Accounting_Period"].ToString();
                strVoucher_ID = dr["Voucher_ID"].ToString();
                strPreparer = dr["Enter"].ToString();
                // The converted prepared date fills both FDate and FTransDate.
                strPreparedDate = AppGlobal.StrDateToDate(dr["PreparedDate"].ToString());
            }
            dtHead.Dispose();

            int intEntryColumn = 0;
            DataTable dtEntry = (new VelneRo(LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL, "", intEntryColumn));

            // One data row is written per entry, so an empty entry result leaves Page1 with only
            // its header row.
            foreach (DataRow drEntry in dtEntry.Rows)
            {
                rs.Write("\r\n<Row ss:AutoFitHeight='1'>");
                // The first five cells (date, year, period, voucher type, voucher number) come
                // from the head, not from the entry.
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strPreparedDate + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strFiscal_Year + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strAccounting_Period + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strVoucher_Type + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strVoucher_ID + "</Data></Cell>");

                decimal dePrimaryDebit = AppGlobal.StrToDec(drEntry["Primary_Debit_Amount"].ToString());
                decimal dePrimaryCredit = AppGlobal.StrToDec(drEntry["Primary_Credit_Amount"].ToString());
                // FAmountFor is debit plus credit; for example, debit 150 and credit 0 give 150.
                decimal deAmountFor = dePrimaryDebit + dePrimaryCredit;

                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + drEntry["Account_Code"].ToString() + "</Data></Cell>");
                // Only the account name and the summary go through SecurityElement.Escape, which
                // turns characters such as & and < into entities so that these two values cannot
                // break the XML.
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(drEntry["SubjName"].ToString()) + "</Data></Cell>");
                // The currency code and currency name are fixed for every row.
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>RMB</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>人民币</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + deAmountFor.ToString() + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drEntry["Primary_Debit_Amount"].ToString() + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drEntry["Primary_Credit_Amount"].ToString() + "</Data></Cell>");

                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strPreparer + "</Data></Cell>");
                // The checker, approver and cashier are written as NONE, the handler is left empty
                // and the settlement type is '*'.
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");

                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(drEntry["Abstract"].ToString()) + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drEntry["Credit_Quantity"].ToString() + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drEntry["Unit_Price"].ToString() + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strPreparedDate + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                // FSerialNum repeats the voucher number from the head.
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strVoucher_ID + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");

                // Entry_ID counts from 1 in the source, but FEntryID counts from 0, so entry 1 is
                // written as 0.
                int intEntry_ID = AppGlobal.StrToInt(drEntry["Entry_ID"].ToString()) - 1;

                string drName = drEntry["Auxiliary_Name"].ToString();
                string drValue = drEntry["Auxiliary_Accounting"].ToString();

                string drOtherUserData = drEntry["OtherUserData"].ToString();
                string strAccount_Code = drEntry["Account_Code"].ToString();
                string strCashFlowCode = drEntry["CashFlowCode"].ToString();
                string strCashFlowName = drEntry["CashFlowName"].ToString();
                //借贷方现金类型：7：现金流量；8：现金流量净额；取值范围：7；8；
                int intVouchSetType = AppGlobal.StrToInt(drEntry["VouchSetType"].ToString());

                string strFItem = GetFItem(drName, drValue);
                string strFCashFlow = GetFCashFlow(drOtherUserData, strAccount_Code);

                // When there is a cash-flow code and the type is 7 or 8, a '现金流量---code---name'
                // segment is added to FItem and joined with '||' like the other items. For
                // example, 'A---v1---x' becomes 'A---v1---x||现金流量---C01---N1'.
                if (strCashFlowCode != "" && (intVouchSetType == 8 || intVouchSetType == 7))
                {
                    string sCashFlow = "现金流量---" + strCashFlowCode + "---" + strCashFlowName;

                    if (strFItem != "")
                    {
                        strFItem = strFItem + "||" + sCashFlow;
                    }
                    else
                    {
                        strFItem = sCashFlow;
                    }
                }

                // The last six cells are, in order: exchange rate, zero-based entry number, items,
                // posted flag 0, empty internal indicator and the cash-flow list.
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drEntry["Exchange_Rate2"].ToString() + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + intEntry_ID.ToString() + "</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFItem + "</Data></Cell>");

                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                rs.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFCashFlow + "</Data></Cell>");
                
                rs.Write("\r\n</Row>");
            }
            dtEntry.Dispose();

            rs.Write("\r\n</Table>");
            rs.Write("\r\n</Worksheet>");
            rs.Flush();

            // The workbook element is closed only after both sheets have been written.
            rs.Write("\r\n</Workbook>");
            rs.Flush();
            // End stops the request after the workbook is complete, so none of the page's own
            // markup follows it.
            rs.End();
        }
    }
}
