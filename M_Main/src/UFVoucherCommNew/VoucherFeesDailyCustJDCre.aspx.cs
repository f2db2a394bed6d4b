/*
 * Streams one accounting voucher, chosen by the VID query-string value, to the browser as an Excel
 * 2003 XML (SpreadsheetML) workbook that downloads as an .xls file. Page_Load runs on the first
 * request, reads the voucher header through VelneRo to build the file name, and passes one SQL
 * filter fragment to GetUFVoucher_Xls. That method writes a fixed t_Schema sheet describing 36
 * columns, then a Page1 sheet with one row per voucher entry, reading the header again and the
 * entries with the same filter. GetFItem and GetFCashFlow turn an entry's tagged
 * auxiliary-accounting and cash-flow text into the '---'-joined strings written to the FItem and
 * FCashFlow cells. The response is cleared at the start and ended at the finish, so the workbook
 * is the whole body sent to the client.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BusinessRule;
using ICSharpCode.SharpZipLib.Zip;


namespace M_Main.UFVoucherCommNew
{
    /// <summary>
    /// The whole response of this page is the workbook from GetUFVoucher_Xls; LoginSQLConnStr, used
    /// for every query here, is inherited from the base page chain.
    /// </summary>
    public class VoucherFeesDailyCustJDCre : Libraries.BasePage
    {
        /// <summary>
        /// Works only on the first request; a postback does nothing, so the export starts just by
        /// loading the page with a VID.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // VID stays 0 when the query string has no VID, which gives the filter ' and VID =
                // 0 '; if no header matches, the file name becomes UF___ followed by the code.
                long VID = 0;
                string FVoucherID = "";
                string FCompany = "";
                string FType = "";
                string FYear = "";
                string FPeriod = "";
                if (Request["VID"] != null)
                {
                    // Converting to a long before concatenation means the filter fragment holds
                    // only the digits of a number.
                    VID = AppGlobal.StrToLong(Request["VID"].ToString());
                }

                // The fragment starts with ' and ' and is passed unchanged to both header lookups
                // and the entry lookup, so all three queries select the same voucher.
                string strSQL = " and VID = " + VID.ToString() + " ";
                System.Data.DataTable dt = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, "");
                // Only the first matching header row is read; with no match the five fields stay
                // empty strings.
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    FVoucherID = dr["VoucherID"].ToString();
                    FCompany = dr["Company"].ToString();
                    FType = dr["Voucher_Type"].ToString();
                    FYear = dr["Fiscal_Year"].ToString();
                    FPeriod = dr["Accounting_Period"].ToString();
                }
                dt.Dispose();
                string strTime = new VelneRo().BulidAutoDateCode(4);
                // Fiscal_Year Y and Accounting_Period P give UF_Y_P_ followed by the code from
                // BulidAutoDateCode(4); the .xls extension is added later in the
                // Content-Disposition header.
                string strExcelName = "UF_" + FYear + "_" + FPeriod + "_" + strTime;


                // this.Page is the page itself, so its Response carries the workbook.
                GetUFVoucher_Xls(this.Page, strSQL, strExcelName);

            }
        }


        protected override void OnInit(EventArgs e)
        {
            // The Load subscription has to exist before the Load event fires, so it is added
            // before base.OnInit runs.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }


        /// <summary>
        /// Pairs auxiliary-accounting names with their tagged values and joins the items with '||'.
        /// Names arrive as 【A：Alpha】【B：Beta】 and values as $&lt;$item
        /// name="A"$&gt;$01$&lt;$/item$&gt;$$&lt;$item name="B"$&gt;$02$&lt;$/item$&gt;$; this
        /// example yields A---01---Alpha||B---02---Beta. An empty input, or a different number of
        /// names and values, returns an empty string.
        /// </summary>
        private string GetFItem(string strName, string strValue)
        {
            string strReturn = "";

            if (strName != "" && strValue != "")
            {
                // Commas already in the text become full-width '，' first, so only the separators
                // added below split it.
                strName = strName.Replace(",", "，");
                // Adjacent brackets mark the boundary between two names, so '】【' becomes the split
                // comma and the outer brackets are then removed.
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                string[] sName = strName.Split(',');

                strValue = strValue.Replace(",", "，");
                // The close-then-open item tag pair becomes the split comma, the remaining tags
                // are dropped, and the '"$>$' between the name attribute and the content becomes
                // '---', leaving key---value segments such as A---01.
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                strValue = strValue.Replace("\"$>$", "---");
                string[] sValue = strValue.Split(',');


                // Names and values are matched by position, so both lists must have the same
                // number of segments; Split always returns at least one element.
                if (sName.Length == sValue.Length && sValue.Length > 0)
                {
                    for (int i = 0; i < sName.Length; i++)
                    {
                        // Only names with text before a full-width '：' are kept; a name without
                        // one, or beginning with one, adds nothing, and each kept item is joined
                        // to the previous ones with '||'.
                        if (sName[i].IndexOf("：") > 0)
                        {
                            // Each value segment must contain '---' here, because Substring with
                            // IndexOf's -1 as the length throws. When the name key equals the
                            // value key, the text after '：' is appended, e.g. A---01 becomes
                            // A---01---Alpha; otherwise the value is kept unchanged.
                            if (sName[i].Substring(0, sName[i].IndexOf("：")) == sValue[i].Substring(0, sValue[i].IndexOf("---")))
                            {
                                sValue[i] = sValue[i] + "---" + sName[i].Substring(sName[i].IndexOf("：") + 1);
                            }

                            if (strReturn != "")
                            {
                                strReturn = strReturn + "||" + sValue[i];
                            }
                            else
                            {
                                strReturn = sValue[i];
                            }
                        }
                    }
                }
            }

            return strReturn;

        }


        /// <summary>
        /// Turns the cash-flow cases in an entry's OtherUserData into comma-joined records of the
        /// form 0---account---pk_cashflow---*---RMB---money---moneymain. Each case is first
        /// flattened to money：moneyass：moneymain：pk_cashflow by turning the inner tag boundaries
        /// into full-width colons and removing the outer tags. An empty input returns an empty
        /// string.
        /// </summary>
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            string strReturn = "";
            if (strCash != "")
            {
                // Data commas become full-width '，' so that only the comma put in place of each
                // close-open cashflowcase pair separates cases.
                strCash = strCash.Replace(",", "，");
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$", "：");

                // For example,
                // $<$cashflowcase$>$$<$money$>$100$<$/money$>$$<$moneyass$>$0$<$/moneyass$>$$<$moneymain$>$100$<$/moneymain$>$$<$pk_cashflow$>$K1$<$/pk_cashflow$>$$<$/cashflowcase$>$
                // ends up as 100：0：100：K1.
                strCash = strCash.Replace("$<$money$>$", "");
                strCash = strCash.Replace("$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace("$<$cashflowcase$>$", "");
                strCash = strCash.Replace("$<$/cashflowcase$>$", "");

                string[] sCash = strCash.Split(',');
                if (sCash.Length > 0)
                {
                    for (int i = 0; i < sCash.Length; i++)
                    {

                        string[] sCashItem = sCash[i].ToString().Split('：');
                        // Cases with fewer than four parts are skipped and any fifth or later part
                        // is ignored; the example above gives
                        // 0---<account>---K1---*---RMB---100---100, leaving out moneyass.
                        if (sCashItem.Length > 3)
                        {
                            // An empty pk_cashflow is written as '*'.
                            if (sCashItem[3] == "")
                            {
                                sCashItem[3] = "*";
                            }
                            if (strReturn != "")
                            {
                                strReturn = strReturn + ",0---" + strAccount_Code + "---" + sCashItem[3] + "---*---RMB---" + sCashItem[0] + "---" + sCashItem[2];
                            }
                            else
                            {
                                strReturn = "0---" + strAccount_Code + "---" + sCashItem[3] + "---*---RMB---" + sCashItem[0] + "---" + sCashItem[2];
                            }
                        }
                    }
                }
            }

            return strReturn;
        }


        //凭证模式导出-金蝶凭证
        private void GetUFVoucher_Xls(System.Web.UI.Page Pages, string strSQL, string ExportFileName)
        {
            // Headers of the t_Schema sheet; every FieldInfo row below writes exactly these 20
            // cells in this order, so a new header needs a matching cell in that loop.
            string[] strFieldSetStr = new string[] { "FType", "FKey", "FFieldName", "FCaption", "FValueType", "FNeedSave", "FColIndex", "FSrcTableName", "FSrcFieldName", "FExpFieldName", "FImpFieldName", "FDefaultVal", "FSearch", "FItemPageName", "FTrueType", "FPrecision", "FSearchName", "FIsShownList", "FViewMask", "FPage" };
            // These three rows hold four cells each and fill only the first four schema columns.
            string[] strFieldSetInfoStr1 = new string[] { "ClassInfo", "ClassType", "", "VoucherData" };
            string[] strFieldSetInfoStr2 = new string[] { "ClassInfo", "ClassTypeID", "", "123" };
            string[] strFieldSetInfoStr3 = new string[] { "PageInfo", "Page1", "", "Page1" };
            // One entry per Page1 column: index, field name, caption and value type. The index is
            // copied into FColIndex, so the gaps at 6 and 16 carry through, and the row count of
            // 36 is hard-coded in the loop that writes them.
            string[,] strFieldInfo = new string[,] { { "1", "FDate", "凭证日期", "DateTime" }, 
                                                    { "2", "FYear", "会计年度", "Decimal(28,10)" }, 
                                                    { "3", "FPeriod", "会计期间", "Decimal(28,10)" }, 
                                                    { "4", "FGroupID", "凭证字", "Varchar(80)" }, 
                                                    { "5", "FNumber", "凭证号", "Decimal(28,10)" }, 
                                                    { "7", "FAccountNum", "科目代码", "Varchar(40)" }, 
                                                    { "8", "FAccountName", "科目名称", "Varchar(80)" }, 
                                                    { "9", "FCurrencyNum", "币别代码", "Varchar(10)" }, 
                                                    { "10", "FCurrencyName", "币别名称", "Varchar(40)" }, 
                                                    { "11", "FAmountFor", "原币金额", "Decimal(28,10)" }, 
                                                    { "12", "FDebit", "借方", "Decimal(28,10)" }, 
                                                    { "13", "FCredit", "贷方", "Decimal(28,10)" }, 
                                                    { "14", "FPreparerID", "制单", "Varchar(255)" }, 
                                                    { "15", "FCheckerID", "审核", "Varchar(255)" }, 
                                                    { "17", "FApproveID", "核准", "Varchar(255)" }, 
                                                    { "18", "FCashierID", "出纳", "Varchar(255)" }, 
                                                    { "19", "FHandler", "经办", "Varchar(50)" }, 
                                                    { "20", "FSettleTypeID", "结算方式", "Varchar(80)" }, 
                                                    { "21", "FSettleNo", "结算号", "Varchar(255)" }, 
                                                    { "22", "FExplanation", "凭证摘要", "Varchar(255)" }, 
                                                    { "23", "FQuantity", "数量", "Decimal(28,10)" }, 
                                                    { "24", "FMeasureUnitID", "数量单位", "Varchar(255)" }, 
                                                    { "25", "FUnitPrice", "单价", "Decimal(28,10)" }, 
                                                    { "26", "FReference", "参考信息", "Varchar(255)" }, 
                                                    { "27", "FTransDate", "业务日期", "DateTime" }, 
                                                    { "28", "FTransNo", "往来业务编号", "Varchar(40)" }, 
                                                    { "29", "FAttachments", "附件数", "Decimal(28,10)" }, 
                                                    { "30", "FSerialNum", "序号", "Decimal(28,10)" }, 
                                                    { "31", "FObjectName", "系统模块", "Varchar(100)" }, 
                                                    { "32", "FParameter", "业务描述", "Varchar(100)" }, 
                                                    { "33", "FExchangeRate", "汇率", "Decimal(28,10)" }, 
                                                    { "34", "FEntryID", "分录序号", "Decimal(28,10)" }, 
                                                    { "35", "FItem", "核算项目", "Varchar(255)" }, 
                                                    { "36", "FPosted", "过账", "Decimal(28,10)" }, 
                                                    { "37", "FInternalInd", "机制凭证", "Varchar(10)" },
                                                    { "38", "FCashFlow", "现金流量", "Varchar(255)" } 
                                               };

            // Page1 headers in the same order as the 36 cells that each entry row writes; cells
            // are matched only by position, so reordering one list without the other shifts every
            // later value.
            string[] strColName = new string[] { "FDate", "FYear", "FPeriod", "FGroupID", "FNumber", "FAccountNum", "FAccountName", "FCurrencyNum", "FCurrencyName", "FAmountFor", "FDebit", "FCredit", "FPreparerID", "FCheckerID", "FApproveID", "FCashierID", "FHandler", "FSettleTypeID", "FSettleNo", "FExplanation", "FQuantity", "FMeasureUnitID", "FUnitPrice", "FReference", "FTransDate", "FTransNo", "FAttachments", "FSerialNum", "FObjectName", "FParameter", "FExchangeRate", "FEntryID", "FItem", "FPosted", "FInternalInd", "FCashFlow" };



            HttpResponse reps = Pages.Response;
            // Clearing drops anything already buffered, so the workbook is the only content sent.
            reps.Clear();

            //处理文件名无法识别。  
            if (Request.Browser.Browser.IndexOf("MSIE") > -1)
            {
                // Only user agents reported as MSIE get the URL-encoded name; other browsers
                // receive it unchanged.
                ExportFileName = Server.UrlEncode(ExportFileName);
            }


            // Used only for the Created document property.
            string GMT = System.DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");// "2007-03-01T07:11:20Z";
            reps.ClearContent();
            // With buffering on, output is held until each Flush below, which sends it in three
            // parts: after t_Schema, after Page1 and after the closing Workbook tag.
            reps.BufferOutput = true;
            reps.Charset = "utf-8";
            reps.ContentType = "text/xml";
            reps.ContentEncoding = System.Text.Encoding.UTF8;
            // The body is SpreadsheetML served as text/xml, while the attachment name ends in .xls
            // and the mso-application instruction written next marks it as an Excel workbook.
            reps.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");
            reps.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");

            reps.Write("\r\n<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' \r\n      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' \r\n      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");
            reps.Write("\r\n<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
            reps.Write("\r\n<LastAuthor>*</LastAuthor><Created>" + GMT + "</Created><Version>1</Version>");
            reps.Write("\r\n</DocumentProperties>");


            // Three styles: Default for the sheet, Header for header and ClassInfo cells, and
            // border, which adds the '@' text number format used on every data cell.
            reps.Write("\r\n<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>\r\n      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
            reps.Write("<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            reps.Write("<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
            reps.Write("</Styles>");
            //写第一个sheet页
            reps.Write("\r\n<Worksheet ss:Name='t_Schema'>");
            reps.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            reps.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int col = 0; col < strFieldSetStr.Length; col++)
            {
                reps.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strFieldSetStr[col] + "</Data></Cell>");
            }
            reps.Write("\r\n</Row>");


            reps.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int col = 0; col < strFieldSetInfoStr1.Length; col++)
            {
                reps.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strFieldSetInfoStr1[col] + "</Data></Cell>");
            }
            reps.Write("\r\n</Row>");

            reps.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int col = 0; col < strFieldSetInfoStr2.Length; col++)
            {
                reps.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strFieldSetInfoStr2[col] + "</Data></Cell>");
            }
            reps.Write("\r\n</Row>");

            reps.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int col = 0; col < strFieldSetInfoStr3.Length; col++)
            {
                reps.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strFieldSetInfoStr3[col] + "</Data></Cell>");
            }
            reps.Write("\r\n</Row>");


            // The 36 equals the number of rows in strFieldInfo; a smaller count drops rows and a
            // larger one indexes past the array.
            for (int i = 0; i < 36; i++)
            {
                reps.Write("\r\n<Row ss:AutoFitHeight='1'>");
                // Each row fills the 20 schema columns: type FieldInfo, the field name as key and
                // field name, caption, value type, FColIndex from the first element, the name
                // again as export and import name, then fixed 0 and 1 values for the remaining
                // flags.
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>FieldInfo</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFieldInfo[i, 1] + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFieldInfo[i, 1] + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFieldInfo[i, 2] + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFieldInfo[i, 3] + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFieldInfo[i, 0] + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFieldInfo[i, 1] + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFieldInfo[i, 1] + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>1</Data></Cell>");
                reps.Write("\r\n</Row>");
            }
            reps.Write("\r\n</Table>");
            reps.Write("\r\n</Worksheet>");
            // Sends the completed schema sheet before the entry queries run.
            reps.Flush();


            //写第二个sheet页
            reps.Write("\r\n<Worksheet ss:Name='Page1'>");
            reps.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            reps.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int col = 0; col < strColName.Length; col++)
            {
                reps.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strColName[col] + "</Data></Cell>");
            }
            reps.Write("\r\n</Row>");

            // The values written into every entry row come from this second read of the header
            // with the same filter.
            string strVoucherID = "";
            string strCompany = "";
            string strType = "";
            string strYear = "";
            string strPeriod = "";
            string strVoucher_ID = "";
            string strEnter = "";
            string strPreparedDate = "";
            DataTable dtVoucherHeadInfo = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, "");
            if (dtVoucherHeadInfo.Rows.Count > 0)
            {
                DataRow dr = dtVoucherHeadInfo.Rows[0];
                strVoucherID = dr["VoucherID"].ToString();
                strCompany = dr["Company"].ToString();
                strType = dr["Voucher_Type"].ToString();
                strYear = dr["Fiscal_Year"].ToString();
                strPeriod = dr["Accounting_Period"].ToString();
                strVoucher_ID = dr["Voucher_ID"].ToString();
                strEnter = dr["Enter"].ToString();
                // PreparedDate passes through AppGlobal.StrDateToDate, and its string result fills
                // both FDate and FTransDate.
                strPreparedDate = AppGlobal.StrDateToDate(dr["PreparedDate"].ToString());
            }
            dtVoucherHeadInfo.Dispose();


            int intEntry_Count = 1;
            // Each returned row becomes one Page1 row; an empty result leaves Page1 with just its
            // header row.
            DataTable dtVoucherBodyInfo = new VelneRo(LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL, "", intEntry_Count);
            foreach (DataRow drBody in dtVoucherBodyInfo.Rows)
            {
                reps.Write("\r\n<Row ss:AutoFitHeight='1'>");
                // The first five cells repeat header values on every entry row, with year, period
                // and Voucher_ID written as Number cells.
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strPreparedDate + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strYear + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strPeriod + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strType + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strVoucher_ID + "</Data></Cell>");

                decimal decDebit = AppGlobal.StrToDec(drBody["Primary_Debit_Amount"].ToString());
                decimal decCredit = AppGlobal.StrToDec(drBody["Primary_Credit_Amount"].ToString());
                // FAmountFor is the sum of both sides, e.g. debit 250 and credit 0 give 250; the
                // debit and credit cells themselves get the raw column text, not these parsed
                // values.
                decimal decAmountFor = decDebit + decCredit;
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + drBody["Account_Code"].ToString() + "</Data></Cell>");
                // SubjName and Abstract go through SecurityElement.Escape, which turns &, <, >,
                // quotes and apostrophes into entities so those characters stay text inside the
                // XML.
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(drBody["SubjName"].ToString()) + "</Data></Cell>");
                // The currency is written as the constant RMB / 人民币 for every entry.
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>RMB</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>人民币</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + decAmountFor.ToString() + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drBody["Primary_Debit_Amount"].ToString() + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drBody["Primary_Credit_Amount"].ToString() + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strEnter + "</Data></Cell>");
                // Checker, approver and cashier are the literal NONE, the handler is empty, and
                // settlement type and measure unit are '*'.
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(drBody["Abstract"].ToString()) + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drBody["Credit_Quantity"].ToString() + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drBody["Unit_Price"].ToString() + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strPreparedDate + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                // FSerialNum repeats Voucher_ID, so all rows of one voucher carry the same serial
                // number.
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strVoucher_ID + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");

                // Shifts the entry number to start at zero, e.g. Entry_ID 1 becomes FEntryID 0.
                int strEntry_ID = AppGlobal.StrToInt(drBody["Entry_ID"].ToString()) - 1;

                //辅助核算项目
                string strFItem = drBody["Auxiliary_Name"].ToString();
                // Auxiliary_Name holds the bracketed names and Auxiliary_Accounting the tagged
                // values that GetFItem pairs up.
                string strFItemValue = drBody["Auxiliary_Accounting"].ToString();
                int intFItem_Count = AppGlobal.StrToInt(drBody["VouchSetType"].ToString());

                string strOtherUserData = drBody["OtherUserData"].ToString();
                string strAccount_Code = drBody["Account_Code"].ToString();
                string strCashCode = drBody["CashFlowCode"].ToString();
                string strCashName = drBody["CashFlowName"].ToString();

                // Both helpers return an empty string when there is nothing to convert, which
                // leaves the FItem or FCashFlow cell empty.
                string strFItem_One = GetFItem(strFItem, strFItemValue);

                string strFCashFlow = GetFCashFlow(strOtherUserData, strAccount_Code);

                // The last six cells fill FExchangeRate through FCashFlow, with FPosted fixed at 0
                // and FInternalInd left empty.
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drBody["Exchange_Rate2"].ToString() + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strEntry_ID.ToString() + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFItem_One + "</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                reps.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFCashFlow + "</Data></Cell>");

                reps.Write("\r\n</Row>");

            }
            dtVoucherBodyInfo.Dispose();

            reps.Write("\r\n</Table>");
            reps.Write("\r\n</Worksheet>");
            // Sends the finished entry sheet.
            reps.Flush();


            // The Workbook element opened in the first writes is closed here, after both sheets.
            reps.Write("\r\n</Workbook>");
            reps.Flush();

            // Ending the response stops the page after the workbook is sent, so no page markup is
            // appended to the file.
            reps.End();
        }

    }
}
