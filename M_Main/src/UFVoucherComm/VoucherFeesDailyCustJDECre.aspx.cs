/*
 * Streams one accounting voucher, picked by the VID request value, to the browser as a
 * SpreadsheetML workbook that downloads under an .xls name. On the first request Page_Load reads
 * the voucher head to build the file name. GetUFVoucher_Xls then reads the head again, along with
 * its entry lines, and writes the whole workbook straight into the response. The first sheet,
 * Page1, has 36 columns and one row per entry line, while the second, t_Schema, describes those
 * same 36 fields. For each line, GetFItem and GetFCashFlow flatten the auxiliary-accounting and
 * cash-flow markup into single text cells.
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

namespace M_Main.UFVoucherComm
{
    /// <summary>
    /// VoucherFeesDailyCustJDECre 的摘要说明。
    /// </summary>
    public partial class VoucherFeesDailyCustJDECre : Libraries.BasePage
    {
        /// <summary>
        /// Page_Load builds one filter fragment, " and VID = n ". That same fragment is passed to
        /// every filter call in GetUFVoucher_Xls, so the head, the entry lines and the file name
        /// all come from the same voucher.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // The export runs only on the initial request; a postback does nothing here.
            if (!Page.IsPostBack)
            {
                // lngVID stays 0 when VID is absent from the request, so the filter then reads "
                // and VID = 0 ".
                Int64 lngVID = 0;

                string strVoucherID = "";
                string strCompany = "";
                string strVouType = "";
                string strFiscalYear = "";
                string strAccountingPeriod = "";

                if (Request["VID"] != null)
                {
                    lngVID = AppGlobal.StrToLong(Request["VID"].ToString());
                }

                string strSQL = " and VID = " + lngVID.ToString() + " ";

                DataTable dt = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, "");
                // Only the first matching head row is read. With no row, the fiscal year and
                // period stay empty and the name becomes "UF___" followed by the date code.
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    strVoucherID = dr["VoucherID"].ToString();
                    strCompany = dr["Company"].ToString();
                    strVouType = dr["Voucher_Type"].ToString();
                    strFiscalYear = dr["Fiscal_Year"].ToString();
                    strAccountingPeriod = dr["Accounting_Period"].ToString();
                }
                dt.Dispose();

                // The name is built as UF_, year, period and BulidAutoDateCode(4), joined by
                // underscores. For year Y and period P it reads UF_Y_P_ followed by that code.
                string strDateNO = new BusinessRule.VelneRo().BulidAutoDateCode(4);

                string Filename = "UF_" + strFiscalYear + "_" + strAccountingPeriod + "_" + strDateNO;

                // The browser receives the workbook instead of page markup, because
                // GetUFVoucher_Xls clears the response before writing and ends it afterwards.
                GetUFVoucher_Xls(Page, strSQL, Filename);
            }

        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent hooks Page_Load to the Load event, and Page_Load is what triggers
        /// the export.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// 拆解核算关系
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private string GetFItem(string strName, string strValue)
        {
            // Pairs auxiliary-accounting names with values by position and joins them with "||".
            // For example, name "【A：x】【B：y】" and value <item name="A">v1</item><item
            // name="B">v2</item> become ["A：x","B：y"] and ["A---v1","B---v2"], which gives
            // "A---v1---x||B---v2---y". The result is "" when either input is empty.
            string strFItem = "";
            if (strName != "" && strValue != "")
            {
                //特殊符号处理
                strName = strName.Replace(",", "，");
                // Data commas were just turned into full-width commas, so the commas inserted here
                // for each "】【" are the only split points. The remaining brackets are then
                // stripped.
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                string[] strMFName = strName.Split(',');
                // Values get the same treatment. Data commas go full-width, each "</item><item
                // name=" pair becomes a comma separator, the leftover tags are dropped, and the
                // quote-bracket between the name attribute and the text becomes "---", so each
                // piece reads name---value.
                strValue = strValue.Replace(",", "，");
                strValue = strValue.Replace("</item><item name=\"", ",");
                strValue = strValue.Replace("<item name=\"", "");
                strValue = strValue.Replace("</item>", "");
                strValue = strValue.Replace("\">", "---");
                string[] strMFValue = strValue.Split(',');
                // Names and values are matched only by position, so differing counts yield "" for
                // the whole line rather than a partial result.
                if (strMFName.Length == strMFValue.Length)
                {
                    if (strMFValue.Length > 0)
                    {
                        for (int i = 0; i < strMFName.Length; i++)
                        {


                            //核算名称与沟通数据的核算名称判断相等时，替换为新输出的名称
                            if (strMFName[i].IndexOf("：") > 0)
                            {
                                // Only names with a full-width colon after at least one character
                                // are emitted; the rest are skipped. The text before that colon is
                                // compared with the value's text before "---". On a match, the
                                // text after the colon is appended; otherwise the value stays
                                // name---value.
                                if (strMFName[i].Substring(0, strMFName[i].IndexOf("：")) == strMFValue[i].Substring(0, strMFValue[i].IndexOf("---")))
                                {
                                    strMFValue[i] = strMFValue[i] + "---" + strMFName[i].Substring(strMFName[i].IndexOf("：") + 1);
                                }


                                // "||" goes between items only, never before the first.
                                if (strFItem != "")
                                {
                                    strFItem = strFItem + "||" + strMFValue[i];
                                }
                                else
                                {
                                    strFItem = strMFValue[i];
                                }
                            }
                        }
                    }
                }
                    
            }
            return strFItem;
        }

        /// <summary>
        /// 拆解现金流量
        /// </summary>
        /// <param name="strCash"></param>
        /// <param name="strAccount_Code"></param>
        /// <returns></returns>
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            // Turns repeated cashflowcase elements, each holding money, moneyass, moneymain and
            // pk_cashflow, into comma-joined entries. For example, money 100, moneyass 100,
            // moneymain 100 and pk P1 with account 1001 give
            // "0---1001---P1---*---RMB---100---100". The result is "" for empty input.
            string strFCashFlow = "";
            if (strCash != "")
            {
                //特殊符号处理
                strCash = strCash.Replace(",", "，");
                // The combined closing/opening tag pairs must become separators before the lone
                // tags are stripped. Otherwise the boundaries between cases and fields would be
                // lost.
                strCash = strCash.Replace("</cashflowcase><cashflowcase>", ",");
                strCash = strCash.Replace("</money><moneyass>", "：");
                strCash = strCash.Replace("</moneyass><moneymain>", "：");
                strCash = strCash.Replace("</moneymain><pk_cashflow>", "：");

                strCash = strCash.Replace("<money>", "");
                strCash = strCash.Replace("</pk_cashflow>", "");
                strCash = strCash.Replace("<cashflowcase>", "");
                strCash = strCash.Replace("</cashflowcase>", "");

                string[] strMFValue = strCash.Split(',');
                if (strMFValue.Length > 0)
                {
                    for (int i = 0; i < strMFValue.Length; i++)
                    {

                        // Each case now reads money：moneyass：moneymain：pk. Indexes 0, 2 and 3 are
                        // therefore money, moneymain and pk, and moneyass at index 1 is not
                        // written.
                        string[] strFlow = strMFValue[i].ToString().Split('：');
                        // Cases that split into fewer than four parts are dropped without any
                        // output.
                        if (strFlow.Length>3)
                        {
                            // An empty pk_cashflow is written as "*".
                            if (strFlow[3] == "")
                            {
                                strFlow[3] = "*";
                            }

                            if (strFCashFlow != "")
                            {
                                strFCashFlow = strFCashFlow + ",0---" + strAccount_Code + "---" + strFlow[3] + "---*---RMB---" + strFlow[0] + "---" + strFlow[2];
                            }
                            else
                            {
                                strFCashFlow = "0---" + strAccount_Code + "---" + strFlow[3] + "---*---RMB---" + strFlow[0] + "---" + strFlow[2];
                            }


                        }
                    }
                }
            }
            return strFCashFlow;
        }

        /// <summary>
        /// 导出XML格式的凭证表
        /// </summary>
        /// <param name="Pages"></param>
        /// <param name="strSQL"></param>
        /// <param name="ExportFileName"></param>
        private void GetUFVoucher_Xls(System.Web.UI.Page Pages, string strSQL, string ExportFileName)
        {
            // These are the 20 column names of the t_Schema header row. Each FieldInfo row written
            // later has exactly 20 cells in this same order.
            string[] FSchemaFieldsti = { "FType", "FKey", "FFieldName", "FCaption", "FValueType", "FNeedSave", "FColIndex", "FSrcTableName", "FSrcFieldName", "FExpFieldName", "FImpFieldName", "FDefaultVal", "FSearch", "FItemPageName", "FTrueType", "FPrecision", "FSearchName", "FIsShownList", "FViewMask", "FPage" };


            // The ClassInfo and PageInfo rows have four cells each and are written as they stand
            // under the first four schema columns.
            string[] FSchemasti = { "ClassInfo", "ClassType", "", "VoucherData" };

            string[] ffclasstypeti = { "ClassInfo", "ClassTypeID", "", "123" };

            string[] FPageInfoti = { "PageInfo", "Page1", "", "Page1" };
            // Each row holds the column index, field name, caption and value type. The 36 rows
            // follow the same order as HeaderArray and the cells of each Page1 row. The t_Schema
            // loop reads exactly 36 rows, so adding a field means changing this table,
            // HeaderArray, the row cells and that loop bound together.
            string[,] FFieldti = {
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
                    {"38","FCashFlow","现金流量","Text"}
                };

            // There are 36 captions; the trailing comments give running counts. Their order must
            // match the cells written for each entry row.
            string[] HeaderArray = { "凭证日期", "会计年度", "会计期间", "凭证字", "凭证号",  //5
                            "科目代码", "科目名称", "币别代码", "币别名称", "原币金额", "借方", "贷方",//12
                            "制单", "审核", "核准", "出纳", "经办", "结算方式", "结算号", "凭证摘要", //20
                            "数量", "数量单位", "单价", "参考信息", "业务日期", "往来业务编号", "附件数",//27
                            "序号", "系统模块", "业务描述", "汇率", "分录序号", "核算项目",  "过账", "机制凭证","现金流量"};//36

            HttpResponse response = Pages.Response;
            response.Clear();
            // The file name is URL-encoded only when the reported browser name contains MSIE;
            // other browsers receive it unchanged.
            if (Request.Browser.Browser.IndexOf("MSIE") > -1)
            {
                ExportFileName = Server.UrlEncode(ExportFileName);
            }
            // This value fills the Created property of the workbook.
            string strDate = System.DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");


            response.ClearContent();
            // Output is buffered until each Flush call.
            response.BufferOutput = true;
            response.Charset = "utf-8";
            response.ContentType = "text/xml";
            response.ContentEncoding = System.Text.Encoding.UTF8;
            // The body is SpreadsheetML XML served under an .xls name. The mso-application
            // instruction written next marks it as an Excel sheet, so Excel opens it as a
            // workbook.
            response.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");
            response.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");
            response.Write("\r\n<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' \r\n      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' \r\n      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");
            response.Write("\r\n<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
            response.Write("\r\n<LastAuthor>*</LastAuthor><Created>" + strDate + "</Created><Version>1</Version>");
            response.Write("\r\n</DocumentProperties>");
            // Three styles are defined: Default, Header for caption cells, and border for data
            // cells. The border style's NumberFormat "@" is Excel's text format.
            response.Write("\r\n<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>\r\n      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
            response.Write("<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            response.Write("<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
            response.Write("</Styles>");

            response.Write("\r\n<Worksheet ss:Name='Page1'>");
            response.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            // This is the caption row of Page1, one cell per HeaderArray entry.
            response.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < HeaderArray.Length; i++)
            {
                response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + HeaderArray[i] + "</Data></Cell>");
            }
            response.Write("\r\n</Row>");

            string strFVoucherID = "";
            string strFCompany = "";
            string strFVouType = "";
            string strFFiscalYear = "";
            string strFAccountingPeriod = "";
            string strFNumber = "";
            string strFPrepared = "";
            string strFPreparedDate = "";

            // The head is read again with the same filter, and its values repeat on every entry
            // row. With no head row they stay empty, so the date, year, period and number cells
            // get empty data.
            DataTable dt = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, "");
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                strFVoucherID = dr["VoucherID"].ToString();
                strFCompany = dr["Company"].ToString();
                strFVouType = dr["Voucher_Type"].ToString();
                strFFiscalYear = dr["Fiscal_Year"].ToString();
                strFAccountingPeriod = dr["Accounting_Period"].ToString();
                strFNumber = dr["Voucher_ID"].ToString();
                strFPrepared = dr["Enter"].ToString();
                strFPreparedDate = AppGlobal.StrDateToDate(dr["PreparedDate"].ToString());
            }
            dt.Dispose();


            int intOption = 1;
            DataTable dt1 = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL, "", intOption);
            // Writes one Page1 row per entry line, with 36 cells in HeaderArray order.
            foreach (DataRow dr1 in dt1.Rows)
            {
                response.Write("\r\n<Row ss:AutoFitHeight='1'>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFPreparedDate + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strFFiscalYear + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strFAccountingPeriod + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFVouType + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strFNumber + "</Data></Cell>");
                // The original-currency amount is debit plus credit; for example, debit 250 and
                // credit 0 give 250. The currency is fixed to RMB.
                decimal dcFDebit = AppGlobal.StrToDec(dr1["Primary_Debit_Amount"].ToString());
                decimal dcFCredit = AppGlobal.StrToDec(dr1["Primary_Credit_Amount"].ToString());
                decimal dcFAmountFor = dcFDebit + dcFCredit;

                // Database text goes through SecurityElement.Escape so that characters such as <
                // and & do not break the XML.
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(dr1["Account_Code"].ToString()) + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(dr1["SubjName"].ToString()) + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>RMB</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>人民币</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dcFAmountFor.ToString() + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr1["Primary_Debit_Amount"].ToString() + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr1["Primary_Credit_Amount"].ToString() + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(strFPrepared) + "</Data></Cell>");
                // Checker, approver and cashier are fixed to NONE, the handler is empty, and the
                // settlement type is "*".
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // Abstract fills the explanation cell and Credit_Quantity fills the quantity cell;
                // the measure unit is fixed to "*".
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(dr1["Abstract"].ToString()) + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr1["Credit_Quantity"].ToString() + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr1["Unit_Price"].ToString() + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFPreparedDate + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // The attachment count is fixed at 0, and the serial number repeats the voucher
                // number.
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strFNumber + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // Entry_ID is shifted down by one, so entry 1 is written as 0.
                int lngEID = AppGlobal.StrToInt(dr1["Entry_ID"].ToString()) - 1;

                string strname = dr1["Auxiliary_Name"].ToString();
                string strAuxiliary_Accounting = dr1["Auxiliary_Accounting"].ToString();
                string strOtherUserData = dr1["OtherUserData"].ToString();
                string stAccount_Code = dr1["Account_Code"].ToString();

                string stAccount_Code1 = dr1["CashFlowCode"].ToString();
                string stAccount_Name1 = dr1["CashFlowName"].ToString();
                int intVouchSetType = AppGlobal.StrToInt(dr1["VouchSetType"].ToString());

                // Items come from the name/value pair, and the cash flow comes from OtherUserData
                // using this line's account code.
                string strFItem = GetFItem(strname, strAuxiliary_Accounting);
                string strFCashFlow = GetFCashFlow(strOtherUserData, stAccount_Code);

                // When the voucher set type is 8 and a cash-flow code exists, a
                // "现金流量---code---name" item is appended after the auxiliary items. For example,
                // "A---v1" with code C1 named N gives "A---v1||现金流量---C1---N".
                if (stAccount_Code1!=""&intVouchSetType==8)
                {
                    string strFCash = "现金流量---" + stAccount_Code1 + "---" + stAccount_Name1;
                    if (strFItem != "")
                    {
                        strFItem = strFItem + "||" + strFCash;
                    }
                    else
                    {
                        strFItem = strFCash;
                    }
                }



                // The last six cells are the exchange rate, the zero-based entry number, the item
                // text, posted fixed at 0, an empty internal flag and the cash flow.
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr1["Exchange_Rate2"].ToString() + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + lngEID.ToString() + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFItem + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFCashFlow + "</Data></Cell>");
                response.Write("\r\n</Row>");
            }
            dt1.Dispose();

            response.Write("\r\n</Table>");
            response.Write("\r\n</Worksheet>");
            // Flush sends Page1 before the schema sheet is written.
            response.Flush();

            // The t_Schema sheet holds the field-name row, two ClassInfo rows, a PageInfo row,
            // then one FieldInfo row per FFieldti entry.
            response.Write("\r\n<Worksheet ss:Name='t_Schema'>");
            response.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            response.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < FSchemaFieldsti.Length; i++)
            {
                response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + FSchemaFieldsti[i] + "</Data></Cell>");
            }
            response.Write("\r\n</Row>");

            response.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < FSchemasti.Length; i++)
            {
                response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + FSchemasti[i] + "</Data></Cell>");
            }
            response.Write("\r\n</Row>");

            response.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < ffclasstypeti.Length; i++)
            {
                response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + ffclasstypeti[i] + "</Data></Cell>");
            }
            response.Write("\r\n</Row>");

            response.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < FPageInfoti.Length; i++)
            {
                response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + FPageInfoti[i] + "</Data></Cell>");
            }
            response.Write("\r\n</Row>");

            // The bound of 36 equals the number of rows in FFieldti.
            for (int i = 0; i < 36; i++)
            {
                response.Write("\r\n<Row ss:AutoFitHeight='1'>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>FieldInfo</Data></Cell>");
                // Key and field name both carry the field name, followed by caption, type, an
                // empty save flag and the column index. The source table and field are empty, the
                // export and import names repeat the field name, and fixed defaults follow, ending
                // with page 1.
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + FFieldti[i, 1] + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + FFieldti[i, 1] + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + FFieldti[i, 2] + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + FFieldti[i, 3] + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + FFieldti[i, 0] + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + FFieldti[i, 1] + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + FFieldti[i, 1] + "</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>1</Data></Cell>");
                response.Write("\r\n</Row>");

            }
            response.Write("\r\n</Table>");
            response.Write("\r\n</Worksheet>");
            response.Flush();
            response.Write("\r\n</Workbook>");
            response.Flush();

            // Ending the response after the closing Workbook tag stops page processing, so no page
            // markup is appended to the download.
            response.End();

        }
    }
}
