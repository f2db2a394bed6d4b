/*
 * Exports one voucher, chosen by the VID query value, as an XML spreadsheet download. Page_Load
 * reads the voucher head to build the file name "UF_" + year + "_" + period + "_" + generated
 * code, then passes the same VID filter to GetUFVoucher_Xls. GetUFVoucher_Xls streams a Page1
 * worksheet with a caption row and one 36-cell row per voucher entry, followed by a t_Schema
 * worksheet that describes those 36 fields. For each entry, GetFItem and GetFCashFlow turn stored
 * auxiliary-accounting and cash-flow markup into "---"-separated item strings. The response is
 * ended once the workbook is written.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Model;
using Common;
using System.Text;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Data.OleDb;
using Aspose.Cells;
using TypeRule;

namespace M_Main.UFVoucher
{
    public class VoucherFeesDailyCustJDECre : Libraries.BasePage
    {
        #region PageLoad
        /// <summary>
        /// Runs only on the first request, not on postback, so the download starts when the page is
        /// opened.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                long lngVID = 0;
                string strVoucherID = "";
                string strCompany = "";
                string strVoucher_Type = "";
                string strFiscal_Year = "";
                string strAccounting_Period = "";

                string strFile = "";

                #region 链接参数
                // When VID is absent, lngVID stays 0 and the filter becomes " and VID = 0 ".
                if (Request["VID"] != null)
                {
                    lngVID = AppGlobal.StrToLong(Request["VID"].ToString());
                }
                #endregion
                #region 表数据

                string strWhere;
                DataTable dtM;
                DataRow dr;

                // The fragment starts with "and" because the filter methods append it to their own
                // query. It is reused unchanged for the export, so head and entries are selected
                // by the same VID.
                strWhere = " and VID = " + lngVID.ToString() + " ";

                dtM = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strWhere, "");
                // If no head row matches, the fields stay empty and the file name collapses to
                // "UF___" followed by the generated code.
                if (dtM.Rows.Count > 0)
                {
                    dr = dtM.Rows[0];
                    strVoucherID = dr["VoucherID"].ToString();
                    strCompany = dr["Company"].ToString();
                    strVoucher_Type = dr["Voucher_Type"].ToString();
                    strFiscal_Year = dr["Fiscal_Year"].ToString();
                    strAccounting_Period = dr["Accounting_Period"].ToString();
                }
                dtM.Dispose();
                #endregion

                #region 文件名
                string AutoDateCode;
                // This instance is built without the connection string and is used only to
                // generate the file-name suffix under the UFVoucherCode rule type.
                BusinessRule.VelneRo p = new BusinessRule.VelneRo();
                AutoDateCode = p.BulidAutoDateCode(RuleTypeOfCollection.UFVoucherCode);

                // The browser receives this name with ".xls" appended in the Content-Disposition
                // header.
                strFile = "UF_" + strFiscal_Year + "_" + strAccounting_Period + "_" + AutoDateCode;
                #endregion

                GetUFVoucher_Xls(this.Page, strWhere, strFile);
            }
        }
        #endregion

        #region  导出Excel
        /// <summary>
        /// InitializeComponent attaches Page_Load to the Load event here, before base.OnInit runs
        /// and before the page raises Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
        /// <summary>
        /// Pairs auxiliary-accounting captions with their stored values and returns the pairs
        /// joined by "||", or "" if either input is empty or the two lists differ in length.
        /// Example: strName "【Customer：C01】【Dept：D02】" and strValue with items named Customer (X1)
        /// and Dept (X2) give "Customer---X1---C01||Dept---X2---D02".
        /// </summary>
        private string GetFItem(string strName, string strValue)
        {
            string strItem = "";
            string[] strNameArr;
            string[] strValueArr;
            if (strName != "" && strValue != "")
            {
                // ASCII commas inside the data are turned into full-width commas first, so that
                // the only ASCII commas left are the separators added by the next replacements.
                strName = strName.Replace(",", "，");
                // "】【" between bracketed entries becomes the separator, then the remaining outer
                // brackets are removed. "【A：1】【B：2】" becomes "A：1,B：2".
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                strNameArr = strName.Split(',');

                strValue = strValue.Replace(",", "，");
                // Joins between items become commas, the opening tags are removed, and the quote
                // that closes the name becomes "---". Items named A and B with values x and y
                // become "A---x,B---y".
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                strValue = strValue.Replace("\"$>$", "---");
                strValueArr = strValue.Split(',');
                // Pairing works by position, so the name at index i must belong to the value at
                // index i.
                if (strNameArr.Length == strValueArr.Length && strValueArr.Length != 0)
                {
                    for (int i = 0; i < strNameArr.Length; i++)
                    {
                        // Entries whose caption has no full-width colon after at least one
                        // character are skipped and add nothing to the result.
                        if (strNameArr[i].IndexOf("：") > 0)
                        {
                            // The code after the colon is added only when the caption prefix
                            // equals the item name. "A：1" with "A---x" becomes "A---x---1"; on a
                            // mismatch the value is kept without the code.
                            if (strNameArr[i].Substring(0, strNameArr[i].IndexOf("：")) == strValueArr[i].Substring(0, strValueArr[i].IndexOf("---")))
                            {
                                strValueArr[i] = strValueArr[i] + "---" + strNameArr[i].Substring(strNameArr[i].IndexOf("：") + 1);
                            }
                            if (strItem != "")
                            {
                                strItem = strItem + "||" + strValueArr[i];
                            }
                            else
                            {
                                strItem = strValueArr[i];
                            }
                        }
                    }
                }
            }

            return strItem;
        }
        /// <summary>
        /// Turns stored cash-flow markup into comma-separated cash-flow lines for the account
        /// strAccount_Code. A case holding money 100, moneyass 0, moneymain 100 and pk_cashflow K1,
        /// with account 1001, gives "0---1001---K1---*---RMB---100---100".
        /// </summary>
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            string strCashFlow = "";
            string[] strCashArr;
            string[] strCashArr1;

            if (strCash != "")
            {
                // Commas already in the data become full-width, leaving ASCII commas only between
                // cases after the next replacement.
                strCash = strCash.Replace(",", "，");
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                // The three closing/opening tag pairs become full-width colons, so each case
                // reduces to "money：moneyass：moneymain：pk_cashflow", for example "100：0：100：K1".
                strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                strCash = strCash.Replace("$<$money$>$", "");
                strCash = strCash.Replace("$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace("$<$cashflowcase$>$", "");
                strCash = strCash.Replace("$<$/cashflowcase$>$", "");
                strCashArr = strCash.Split(',');
                if (strCashArr.Length != 0)
                {
                    for (int j = 0; j < strCashArr.Length; j++)
                    {
                        strCashArr1 = strCashArr[j].ToString().Split('：');
                        // Cases with fewer than four colon-separated parts are dropped. Part 3 is
                        // the cash-flow code, part 0 goes into the first amount slot and part 2
                        // into the second, while part 1 is not written.
                        if (strCashArr1.Length > 3)
                        {
                            // An empty cash-flow code is written as "*".
                            if (strCashArr1[3] == "")
                            {
                                strCashArr1[3] = "*";
                            }
                            if (strCashFlow != "")
                            {
                                strCashFlow = strCashFlow + ",0---" + strAccount_Code + "---" + strCashArr1[3] + "---*---RMB---" + strCashArr1[0] + "---" + strCashArr1[2];
                            }
                            else
                            {
                                strCashFlow = "0---" + strAccount_Code + "---" + strCashArr1[3] + "---*---RMB---" + strCashArr1[0] + "---" + strCashArr1[2];
                            }
                        }
                    }

                }
            }
            return strCashFlow;

        }
        /// <summary>
        /// Streams the whole workbook into the response. strSQL is a WHERE fragment, not a full
        /// query, and is passed to both the head and entry filters. Output order matters: the XML
        /// declaration and styles, then Page1, then t_Schema, then the closing Workbook tag.
        /// </summary>
        private void GetUFVoucher_Xls(System.Web.UI.Page Pages, string strSQL, string ExportFileName)
        {
            // Column names of the t_Schema sheet. Each FieldInfo row written later has exactly
            // these 20 cells in this order.
            string[] Schema0 = { "FType", "FKey", "FFieldName", "FCaption", "FValueType", "FNeedSave", "FColIndex", "FSrcTableName", "FSrcFieldName", "FExpFieldName", "FImpFieldName", "FDefaultVal", "FSearch", "FItemPageName", "FTrueType", "FPrecision", "FSearchName", "FIsShownList", "FViewMask", "FPage" };
            // Schema1 to Schema3 are written as fixed rows of the t_Schema sheet, right after its
            // header row.
            string[] Schema1 = { "ClassInfo", "ClassType", "", "VoucherData" };
            string[] Schema2 = { "ClassInfo", "ClassTypeID", "", "123" };
            string[] Schema3 = { "PageInfo", "Page1", "", "Page1" };
            // One row per Page1 column, holding the column index, field name, caption and value
            // type. The index is copied as written, not computed, so it skips 6 and 16. The table
            // has 36 rows, the count hard-coded in the t_Schema loop, and its order must match the
            // cells written for each entry.
            string[,] Schema4 =
            {
                {"1","FDate","凭证日期","DateTime"},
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
                {"23","FQuantity","数量","Varchar(10)"},
                {"24","FMeasureUnitID","数量单位","Varchar(255)"},
                {"25","FUnitPrice","单价","Varchar(10)"},
                {"26","FReference","参考信息","Varchar(255)"},
                {"27","FTransDate","业务日期","DateTime"},
                {"28","FTransNo","往来业务编号","Varchar(255)"},
                {"29","FAttachments","附件数","Decimal(28,10)"},
                {"30","FSerialNum","序号","Decimal(28,10)"},
                {"31","FObjectName","系统模块","Varchar(100)"},
                {"32","FParameter","业务描述","Varchar(100)"},
                {"33","FExchangeRate","汇率","Varchar(10)"},
                {"34","FEntryID","分录序号","Decimal(28,10)"},
                {"35","FItem","核算项目","Varchar(255)"},
                {"36","FPosted","过账","Decimal(28,10)"},
                {"37","FInternalInd","机制凭证","Varchar(10)"},
                {"38","FCashFlow","现金流量","Text"},
            };
            // The 36 captions of the Page1 header row, in the same order as the Schema4 captions
            // and as the cells written per entry row.
            string[] Schema5 = { "凭证日期", "会计年度", "会计期间", "凭证字", "凭证号", "科目代码", "科目名称", "币别代码", "币别名称", "原币金额", "借方", "贷方", "制单", "审核", "核准", "出纳", "经办", "结算方式", "结算号", "凭证摘要", "数量", "数量单位", "单价", "参考信息", "业务日期", "往来业务编号", "附件数", "序号", "系统模块", "业务描述", "汇率", "分录序号", "核算项目", "过账", "机制凭证", "现金流量" };
            
            // Clear discards anything already buffered for the page, so the response holds only
            // the workbook.
            System.Web.HttpResponse ExportResponse = Pages.Response;
            ExportResponse.Clear();
            // The file name is URL-encoded only when the browser string contains "MSIE"; every
            // other browser gets it as is.
            if (Request.Browser.Browser.IndexOf("MSIE") > -1)
            {
                ExportFileName = Server.UrlEncode(ExportFileName);
            }

            // Creation timestamp written into DocumentProperties.
            String strDateTime = System.DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");
            ExportResponse.ClearContent();
            ExportResponse.BufferOutput = true;
            ExportResponse.Charset = "utf-8";
            // The body is spreadsheet XML. The ".xls" extension in the attachment name lets a
            // spreadsheet application open it.
            ExportResponse.ContentType = "text/xml";
            ExportResponse.ContentEncoding = System.Text.Encoding.UTF8;
            ExportResponse.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");

            ExportResponse.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");
            ExportResponse.Write("\r\n<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' \r\n      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' \r\n      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");
            ExportResponse.Write("\r\n<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
            ExportResponse.Write("\r\n<LastAuthor>*</LastAuthor><Created>" + strDateTime + "</Created><Version>1</Version>");
            ExportResponse.Write("\r\n</DocumentProperties>");
            // Three styles are defined. Header is used for caption cells, and border also applies
            // the text number format "@".
            ExportResponse.Write("\r\n<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>\r\n      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
            ExportResponse.Write("<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            ExportResponse.Write("<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
            ExportResponse.Write("</Styles>");
            ExportResponse.Write("\r\n<Worksheet ss:Name='Page1'>");
            ExportResponse.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            ExportResponse.Write("\r\n<Row ss:AutoFitHeight='1'>");           
            // Caption row of Page1, one cell per Schema5 entry.
            for (int i = 0; i < Schema5.Length; i++)
            {
                ExportResponse.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + Schema5[i] + "</Data></Cell>");
            }
            ExportResponse.Write("\r\n</Row>");

            #region 表头(等同数据显示)

            string strVoucherID = "";
            string strCompany = "";
            string strVoucher_Type = "";
            string strFiscal_Year = "";
            string strAccounting_Period = "";
            string strVoucher_ID = "";
            string strEnter = "";
            string PreparedDate = "";
           
            // Only the first matching head row is read. Its values are repeated on every entry row
            // below.
            DataTable UFVoucher_Head = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, "");
            if (UFVoucher_Head.Rows.Count > 0)
            {
                DataRow drD = UFVoucher_Head.Rows[0];
                strVoucherID = drD["VoucherID"].ToString();
                strCompany = drD["Company"].ToString();
                strVoucher_Type = drD["Voucher_Type"].ToString();
                strFiscal_Year = drD["Fiscal_Year"].ToString();
                strAccounting_Period = drD["Accounting_Period"].ToString();
                strVoucher_ID = drD["Voucher_ID"].ToString();                
                strEnter = drD["Enter"].ToString();

                PreparedDate = AppGlobal.StrDateToDate(drD["PreparedDate"].ToString());
            }
            UFVoucher_Head.Dispose();

            int _Match = 0;
            // Passes 0 as the third filter argument. Each returned row becomes one worksheet row.
            DataTable UFVoucher_Entry = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL, "", _Match);

            #endregion
            // Cells are positional with no column index, so each row must write exactly 36 cells
            // in Schema5 order: 5 here, 25 more before the auxiliary fields are built, and the
            // last 6 after them.
            foreach (DataRow drV in UFVoucher_Entry.Rows)
            {
                ExportResponse.Write("\r\n<Row ss:AutoFitHeight='1'>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + PreparedDate + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strFiscal_Year + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strAccounting_Period + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strVoucher_Type + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strVoucher_ID + "</Data></Cell>");
                // The original-amount column is debit plus credit. Debit 150 and credit 0 give
                // 150.
                decimal dPrimary_Debit_Amount = AppGlobal.StrToDec(drV["Primary_Debit_Amount"].ToString());
                decimal dPrimary_Credit_Amount = AppGlobal.StrToDec(drV["Primary_Credit_Amount"].ToString());
                decimal zPrimary_Amount = dPrimary_Debit_Amount + dPrimary_Credit_Amount;
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + drV["Account_Code"].ToString() + "</Data></Cell>");
                // Only the subject name and the abstract go through SecurityElement.Escape, which
                // turns characters such as & and < into XML entities; the other values are written
                // as they are.
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(drV["SubjName"].ToString()) + "</Data></Cell>");
                // Currency code and currency name are fixed to RMB and 人民币 for every row.
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>RMB</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>人民币</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + zPrimary_Amount.ToString() + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drV["Primary_Debit_Amount"].ToString() + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drV["Primary_Credit_Amount"].ToString() + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strEnter + "</Data></Cell>");
                // Checker, approver and cashier are written as "NONE", the handler is left empty,
                // and the settlement type is "*".
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(drV["Abstract"].ToString()) + "</Data></Cell>");
                // The quantity column takes Credit_Quantity.
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drV["Credit_Quantity"].ToString() + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drV["Unit_Price"].ToString() + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // The business-date column repeats the voucher's prepared date.
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + PreparedDate.ToString() + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                // The serial-number column repeats the voucher number, and the attachment-count
                // column before it is always 0.
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strVoucher_ID + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // Becomes the entry-number cell: Entry_ID minus one, so Entry_ID 1 is written as
                // 0.
                int AttachNum = AppGlobal.StrToInt(drV["Entry_ID"].ToString())-1;
                string strAuxiliary_Name = drV["Auxiliary_Name"].ToString();
                string strAuxiliary_Accounting = drV["Auxiliary_Accounting"].ToString();
                string strOtherUserData = drV["OtherUserData"].ToString();
                string strAccount_Code = drV["Account_Code"].ToString();
                //strInternal现金流量
                string strInternal = drV["CashFlowCode"].ToString();
                string strCashFlowName = drV["CashFlowName"].ToString();
                // VouchSetType decides whether the entry's CashFlowCode is added to the item
                // string.
                int Match = AppGlobal.StrToInt(drV["VouchSetType"].ToString());
                string FItem = GetFItem(strAuxiliary_Name, strAuxiliary_Accounting);
                string FCashFlow = GetFCashFlow(strOtherUserData, strAccount_Code);
                // With a non-empty CashFlowCode and VouchSetType 7 or 8, an item
                // "现金流量---code---name" is appended with the "||" separator. "A---x---1" with code
                // C1 and name N becomes "A---x---1||现金流量---C1---N".
                if (strInternal != "" && (Match == 8 || Match == 7))
                {
                    string strInternalCashFlow = "现金流量---" + strInternal + "---" + strCashFlowName;
                    if (FItem != "")
                    {
                        FItem = FItem + "||" + strInternalCashFlow;
                    }
                    else
                    {
                        FItem = strInternalCashFlow;
                    }
                }

                // These last six cells complete the 36: exchange rate, entry number, auxiliary
                // items, posted flag 0, an empty internal flag, and the cash-flow lines.
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drV["Exchange_Rate2"].ToString() + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + AttachNum.ToString() + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + FItem + "</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + FCashFlow + "</Data></Cell>");
                ExportResponse.Write("\r\n</Row>");
            }
            
            UFVoucher_Entry.Dispose();

            ExportResponse.Write("\r\n</Table>");
            ExportResponse.Write("\r\n</Worksheet>");
            // Flush sends the finished Page1 sheet to the client before the schema sheet is built.
            ExportResponse.Flush();            
            // The t_Schema sheet describes the Page1 columns: a header row, three fixed rows, then
            // one FieldInfo row per field.
            ExportResponse.Write("\r\n<Worksheet ss:Name='t_Schema'>");
            ExportResponse.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            ExportResponse.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int k = 0; k < Schema0.Length; k++)
            {
                ExportResponse.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + Schema0[k] + "</Data></Cell>");
            }
            ExportResponse.Write("\r\n</Row>");
            ExportResponse.Write("\r\n<Row ss:AutoFitHeight='1'>");            
            for (int k = 0; k < Schema1.Length; k++)
            {
                ExportResponse.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + Schema1[k] + "</Data></Cell>");
            }            
            ExportResponse.Write("\r\n</Row>");
            ExportResponse.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int k = 0; k < Schema2.Length; k++)
            {
                ExportResponse.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + Schema2[k] + "</Data></Cell>");
            }
            ExportResponse.Write("\r\n</Row>");
            ExportResponse.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int k = 0; k < Schema3.Length; k++)
            {
                ExportResponse.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + Schema3[k] + "</Data></Cell>");
            }
            ExportResponse.Write("\r\n</Row>");

            #region Excel写t_Schema

            // 36 is the row count of Schema4. Changing the table without changing this bound skips
            // rows or reads past its end.
            for (int i = 0; i < 36; i++)
            {
                ExportResponse.Write("\r\n<Row ss:AutoFitHeight='1'>");
                //FType
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>FieldInfo</Data></Cell>");
                //FKey
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + Schema4[i, 1] + "</Data></Cell>");
                //FFieldName
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + Schema4[i, 1] + "</Data></Cell>");
                //FCaption
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + Schema4[i, 2] + "</Data></Cell>");
                //FValueType
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + Schema4[i, 3] + "</Data></Cell>");
                //FNeedSave
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                //FColIndex
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + Schema4[i, 0] + "</Data></Cell>");
                //FSrcTableName
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                //FSrcFieldName
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                //FExpFieldName
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + Schema4[i, 1] + "</Data></Cell>");
                //FImpFieldName
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + Schema4[i, 1] + "</Data></Cell>");
                //FDefaultVal
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                //FSearch
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                //FItemPageName
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                //FTrueType
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                //FPrecision
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                //FSearchName
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                //FIsShownList
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                //FViewMask
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                //FPage
                ExportResponse.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>1</Data></Cell>");
                // Each FieldInfo row has 20 cells matching Schema0. FKey, FFieldName,
                // FExpFieldName and FImpFieldName all take the field name, and FColIndex takes the
                // Schema4 index; for example, row i = 5 writes FAccountNum with index 7.
                ExportResponse.Write("\r\n</Row>");
            }
            #endregion

            ExportResponse.Write("\r\n</Table>");
            ExportResponse.Write("\r\n</Worksheet>");
            ExportResponse.Flush();
            // The closing Workbook tag must come last so the streamed XML is complete.
            ExportResponse.Write("\r\n</Workbook>");

            ExportResponse.Flush();

            // Response.End ends the request, raising ThreadAbortException in ASP.NET, so no page
            // markup is added after the workbook.
            ExportResponse.End();



        }
        #endregion
    }
}
