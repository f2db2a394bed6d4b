/*
 * Builds the file for one voucher, picked by the VID query value, and sends it to the browser as
 * an Excel XML workbook with a .xls name. Page_Load runs only on the first request. It reads the
 * voucher head to build the file name, then hands the filter condition to GetUFVoucher_Xls.
 * GetUFVoucher_Xls queries the head and entries again and writes one data row per entry to a Page1
 * sheet, then writes a fixed t_Schema sheet. GetFItem and GetFCashFlow turn each entry's auxiliary
 * and cash-flow markup into the delimited text of the last columns, and the response is ended once
 * the workbook is written.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessRule;
using System.Text;

namespace M_Main.UFVoucherNew
{
    public partial class VoucherFeesDailyJDKCre : Libraries.BasePage
    {
        /// <summary>
        /// 初始化Page中用到的变量
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // The export runs only on the first GET; a postback produces no file.
            if (!this.Page.IsPostBack)
            {
                long _VID = 0;
                string _VoucherID = "";
                string _Company = "";
                string _Voucher_Type = "";
                string _Fiscal_Year = "";
                string _Accounting_Period = "";

                // When VID is absent, _VID stays 0 and the condition below becomes "VID = 0".
                if (Request["VID"] != null)
                {
                    // The value goes through StrToLong, so the condition below only ever holds a
                    // number, not request text.
                    _VID = AppGlobal.StrToLong(Request["VID"].ToString());
                }

                // This same condition string is passed on to GetUFVoucher_Xls, which uses it for
                // both the head and the entry lookups.
                string _Condition = " and VID = " + _VID.ToString() + " ";
                System.Data.DataTable _DataTable = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(_Condition, "");
                // When no head row matches, every field stays empty and the file name becomes
                // "JD___" followed by the auto code.
                if (_DataTable.Rows.Count > 0)
                {
                    System.Data.DataRow dr = _DataTable.Rows[0];
                    // Only the fiscal year and accounting period read here are used, to build the
                    // file name.
                    _VoucherID = dr["VoucherID"].ToString();
                    _Company = dr["Company"].ToString();
                    _Voucher_Type = dr["Voucher_Type"].ToString();
                    _Fiscal_Year = dr["Fiscal_Year"].ToString();
                    _Accounting_Period = dr["Accounting_Period"].ToString();                    
                }
                // Only the first row is read, so any further matching rows are ignored.
                _DataTable.Dispose();

                string _AutoCode = new VelneRo().BulidAutoDateCode(4);
                // For example, year 2023, period 5 and auto code X give "JD_2023_5_X";
                // GetUFVoucher_Xls adds ".xls".
                string _ToFile = "JD_" + _Fiscal_Year + "_" + _Accounting_Period + "_" + _AutoCode;
                // GetUFVoucher_Xls writes the whole response and ends it, so no page markup
                // follows the workbook.
                GetUFVoucher_Xls(this.Page, _Condition, _ToFile);
            }
        }

        #region Web Form 设计器生成的代码
        /// <summary>
        /// 页面初始化时，调用转换的状态值
        /// </summary>
        /// <param name="e">page Init 时的 EventArgs 对象。</param>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            //调用转换的状态值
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

        #region 自定义函数

        /// <summary>
        /// 核算项目转换
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private string GetFItem(string strName, string strValue)
        {
            // Pairs the auxiliary names with the auxiliary values by position and returns the
            // pairs joined by "||". If either input is empty, or the two lists differ in length,
            // it returns "".
            string sReturn = "";
            if (strName != "" && strValue != "")
            {
                // ASCII commas in the text become full-width commas first, so the split on ','
                // below only breaks at the entry boundaries made by the next replace.
                strName = strName.Replace(",", "，");
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                // For example, "【部门：销售部】【供应商：A】" becomes "部门：销售部,供应商：A".
                strName = strName.Replace("】", "");

                string[] aryName = strName.Split(',');

                strValue = strValue.Replace(",", "，");
                // The combined closing-plus-opening marker is replaced before the single markers
                // are stripped. Reversing the order would remove the boundary between items and
                // merge them into one entry.
                strValue = strValue.Replace(@"$<$/item$>$$<$item name=""", ",");
                strValue = strValue.Replace(@"$<$item name=""", "");
                strValue = strValue.Replace(@"$<$/item$>$", "");
                // For example, two item elements for 部门 with value 001 and 供应商 with value 002 end
                // up as "部门---001,供应商---002", as the comment below shows.
                strValue = strValue.Replace(@"""$>$", "---");
                //为：部门---部门名称,供应商---供应商名称

                string[] aryValue = strValue.Split(',');
                // A count mismatch leaves sReturn empty, so the FItem cell is written blank.
                if (aryName.Length == aryValue.Length && aryValue.Length > 0)
                {
                    for (int i = 0; i < aryName.Length; i++)
                    {
                        // A name with no "：" after its first character is skipped, and its value
                        // at the same index is dropped from the result.
                        if (aryName[i].IndexOf("：") > 0)
                        {
                            // This compares the label before "：" with the label before "---". A
                            // value segment with no "---" makes Substring throw
                            // ArgumentOutOfRangeException.
                            if (aryName[i].Substring(0, aryName[i].IndexOf("：")) == aryValue[i].Substring(0, aryValue[i].IndexOf("---")))
                            {
                                // For example, name "部门：销售部" and value "部门---001" give
                                // "部门---001---销售部". When the labels differ, the value is kept as
                                // it is.
                                aryValue[i] = aryValue[i] + "---" + aryName[i].Substring(aryName[i].IndexOf("：") + 1);
                            }
                            // The "||" separator goes only between entries, never before the first
                            // one.
                            if (sReturn != "")
                            {
                                sReturn = sReturn + "||" + aryValue[i];
                            }
                            else
                            {
                                sReturn = aryValue[i];
                            }
                        }
                    }
                }
            }
            // For example, the result is "部门---001---销售部||供应商---002---A".
            return sReturn;
        }

        /// <summary>
        /// 现金流量转换
        /// </summary>
        /// <param name="strCash"></param>
        /// <returns></returns>
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            // Flattens the cash-flow markup into one line per case of the form
            // "0---account---pk---*---RMB---money---moneymain", joined by commas. An empty input
            // returns "".
            string sReturn = "";
            if (strCash != "")
            {
                // ASCII commas become full-width commas so the split on ',' breaks only at case
                // boundaries.
                strCash = strCash.Replace(",", "，");
                // The boundary between two cases is turned into ',' before the single case tags
                // are stripped; done afterwards, neighbouring cases would merge.
                strCash = strCash.Replace(@"$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                // These three replacements place "：" between money, moneyass, moneymain and
                // pk_cashflow, so each case reads "money：moneyass：moneymain：pk".
                strCash = strCash.Replace(@"$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace(@"$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace(@"$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                // The remaining opening and closing tags are removed with no separator left
                // behind.
                strCash = strCash.Replace(@"$<$money$>$", "");
                strCash = strCash.Replace(@"$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace(@"$<$cashflowcase$>$", "");
                strCash = strCash.Replace(@"$<$/cashflowcase$>$", "");

                string[] aryCash = strCash.Split(',');
                if (aryCash.Length > 0)
                {
                    for (int i = 0; i < aryCash.Length; i++)
                    {
                        // For example, "100：100：100：P1" splits into four parts; index 1 (moneyass)
                        // is read but not written to the output.
                        string[] aryValue = aryCash[i].ToString().Split('：');
                        // A case with fewer than four parts is skipped without any error.
                        if (aryValue.Length > 3)
                        {
                            if (aryValue[3] == "")
                            {
                                // An empty pk_cashflow is written as "*".
                                aryValue[3] = "*";
                            }
                            if (sReturn != "")
                            {
                                // For example, account 1001 with parts 100, 100, 100 and P1 gives
                                // "0---1001---P1---*---RMB---100---100".
                                sReturn = sReturn + ",0---" + strAccount_Code + "---" + aryValue[3] + "---*---RMB---" + aryValue[0] + "---" + aryValue[2];
                            }
                            else
                            {
                                sReturn = "0---" + strAccount_Code + "---" + aryValue[3] + "---*---RMB---" + aryValue[0] + "---" + aryValue[2];
                            }
                        }
                    }
                }
            }
            return sReturn;
        }
        #endregion

        #region 输出Excel

        /// <summary>
        /// 输出原始 UFVoucher Excel数据
        /// 只支持简单的记账凭证导出
        /// 替换凭证号、借贷金额
        /// </summary>
        private void GetUFVoucher_Xls(System.Web.UI.Page Pages, string strSQL, string ExportFileName)
        {
            // These are the column names of the t_Schema sheet. Each FieldInfo row written later
            // has exactly 20 cells in this order.
            string[] t_Head1 = { "FType", "FKey", "FFieldName", "FCaption", "FValueType", "FNeedSave", "FColIndex", "FSrcTableName", "FSrcFieldName", "FExpFieldName", "FImpFieldName", "FDefaultVal", "FSearch", "FItemPageName", "FTrueType", "FPrecision", "FSearchName", "FIsShownList", "FViewMask", "FPage" };      
            // t_Head2 to t_Head4 each become one four-cell row placed under the schema header row.
            string[] t_Head2 = { "ClassInfo", "ClassType", "", "VoucherData" };
            string[] t_Head3 = { "ClassInfo", "ClassTypeID", "", "123" };
            string[] t_Head4 = { "PageInfo", "Page1", "", "Page1" };
            // Each row holds the column index, field key, caption and value type. The loop that
            // writes the schema rows runs exactly 36 times, so a row added or removed here must be
            // matched in that loop. The index values skip 6 and 16.
            string[,] t_Data = {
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
            // These are the 36 header captions of Page1. The cells written for each entry row must
            // follow this same order and count.
            string[] t_Data2 = { "凭证日期", "会计年度", "会计期间", "凭证字", "凭证号", "科目代码", "科目名称", "币别代码", "币别名称", "原币金额",
                  "借方", "贷方", "制单", "审核", "核准", "出纳", "经办", "结算方式", "结算号", "凭证摘要", "数量",
                  "数量单位", "单价", "参考信息", "业务日期", "往来业务编号", "附件数", "序号", "系统模块", "业务描述", "汇率",
                  "分录序号", "核算项目", "过账", "机制凭证", "现金流量"
                };

            // The page's own response is cleared, so only the workbook reaches the client.
            System.Web.HttpResponse ExportFile = Pages.Response;
            ExportFile.Clear();
            // The file name is URL-encoded only when the browser string contains "MSIE"; other
            // browsers get it raw.
            if (Request.Browser.Browser.IndexOf("MSIE") > -1)
                ExportFileName = Server.UrlEncode(ExportFileName);

            // This timestamp only fills the Created property of the workbook.
            string ExportToTime = System.DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");

            ExportFile.ClearContent();
            // Output is buffered and sent as UTF-8 XML; the attachment header makes the browser
            // save it as a .xls file.
            ExportFile.BufferOutput = true;
            ExportFile.Charset = "utf-8";
            ExportFile.ContentType = "text/xml";
            ExportFile.ContentEncoding = System.Text.Encoding.UTF8;
            ExportFile.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");

            //输出XML
            ExportFile.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");
            // These are the SpreadsheetML namespaces that let Excel open the XML as a workbook.
            ExportFile.Write("\r\n" + @"<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' 
      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' 
      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");
            ExportFile.Write("\r\n" + @"<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
            ExportFile.Write("\r\n" + @"<LastAuthor>*</LastAuthor><Created>" + ExportToTime + "</Created><Version>1</Version>");
            ExportFile.Write(@"
</DocumentProperties>");
            // The styles used by the cells: Header for captions, border with text format '@', s80
            // plain, and s22 with a yyyy/mm/dd date format.
            ExportFile.Write("\r\n" + @"<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>
      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
            ExportFile.Write("<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            ExportFile.Write("<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
            ExportFile.Write("<Style ss:ID='s80'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            ExportFile.Write("<Style ss:ID='s22'><Borders/><NumberFormat ss:Format='yyyy\\/mm\\/dd'/></Style>");
            ExportFile.Write("</Styles>");
            ExportFile.Write(@"
<Worksheet ss:Name='Page1'>");
            ExportFile.Write(@"
<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            ExportFile.Write(@"
<Row ss:AutoFitHeight='1'>");

            // The header row is written from t_Data2, one String cell per caption.
            for (int i = 0; i < t_Data2.Length; i++)
            {
                ExportFile.Write(@"<Cell ss:StyleID='Header'><Data ss:Type='String'>" + t_Data2[i] + "</Data></Cell>");
            }

            ExportFile.Write(@"
</Row>");

            string _VoucherID = "";
            string _Company = "";
            string _Voucher_Type = "";
            string _Fiscal_Year = "";
            string _Accounting_Period = "";
            string _Voucher_ID = "";
            string _Enter = "";
            string _PreparedDate = "";
            // The head is queried again with the same condition to get the fields each row needs;
            // with no match they stay empty.
            DataTable _DataTable = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, "");
            if (_DataTable.Rows.Count > 0)
            {
                System.Data.DataRow dr = _DataTable.Rows[0];
                _VoucherID = dr["VoucherID"].ToString();
                _Company = dr["Company"].ToString();
                _Voucher_Type = dr["Voucher_Type"].ToString();
                _Fiscal_Year = dr["Fiscal_Year"].ToString();
                _Accounting_Period = dr["Accounting_Period"].ToString();
                _Voucher_ID = dr["Voucher_ID"].ToString();
                _Enter = dr["Enter"].ToString();
                // The prepared date is normalised to yyyy/MM/dd and reused for both the voucher
                // date and the business date.
                _PreparedDate = AppGlobal.StrToDate(dr["PreparedDate"].ToString()).ToString("yyyy/MM/dd");
            }
            _DataTable.Dispose();
            //导出内容数据
            int iVoucherID = 0;
            // Each row returned by the entry filter for the condition becomes one Page1 row.
            DataTable _UFVoucher_Entry = new VelneRo(LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL, "", iVoucherID);
            // Every entry row writes exactly 36 cells, matching t_Data2; adding or removing a cell
            // shifts every later column.
            foreach (System.Data.DataRow dr in _UFVoucher_Entry.Rows)
            {
                ExportFile.Write(@"
<Row ss:AutoFitHeight='1'>");
                //凭证日期
                ExportFile.Write("<Cell ss:StyleID='s22'><Data ss:Type='DateTime'>" + _PreparedDate + "</Data></Cell>");
                //会计年度
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>" + _Fiscal_Year + "</Data></Cell>");
                //会计期间
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>" + _Accounting_Period + "</Data></Cell>");
                //凭证字
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + _Voucher_Type + "</Data></Cell>");
                //凭证号
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>" + _Voucher_ID + "</Data></Cell>");
                //科目代码
                //科目名称
                //币别代码
                //币别名称
                //原币金额
                decimal nAmount = AppGlobal.StrToDec(dr["Primary_Debit_Amount"].ToString()) + AppGlobal.StrToDec(dr["Primary_Credit_Amount"].ToString());
                // The currency columns are fixed to RMB and 人民币, whatever the entry holds.
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + dr["Account_Code"].ToString() + "</Data></Cell>");
                // Only the subject name and the abstract go through SecurityElement.Escape; the
                // other values are written as stored.
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(dr["SubjName"].ToString()) + "</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>RMB</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>人民币</Data></Cell>");
                // The original amount is debit plus credit; for example, debit 500 and credit 0
                // give 500.
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>" + nAmount.ToString() + "</Data></Cell>");
                //借方
                //贷方
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>" + dr["Primary_Debit_Amount"].ToString() + "</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>" + dr["Primary_Credit_Amount"].ToString() + "</Data></Cell>");
                //制单
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + _Enter + "</Data></Cell>");
                //审核
                //核准
                //出纳
                //经办
                //结算方式
                //结算号
                //凭证摘要
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                // Together with the cell above, three NONE cells fill 审核, 核准 and 出纳. Then 经办 is
                // written blank, 结算方式 as "*" and 结算号 blank.
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(dr["Abstract"].ToString()) + "</Data></Cell>");
                //数量
                //数量单位
                //单价
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>" + dr["Credit_Quantity"].ToString() + "</Data></Cell>");
                // The measure unit is fixed to "*". Quantity comes from Credit_Quantity and unit
                // price from Unit_Price.
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>" + dr["Unit_Price"].ToString() + "</Data></Cell>");
                //参考信息
                //业务日期
                //往来业务编号
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // The business date repeats the voucher date but is typed String, not DateTime.
                ExportFile.Write("<Cell ss:StyleID='s22'><Data ss:Type='String'>" + _PreparedDate + "</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                //附件数
                //序号
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>0</Data></Cell>");
                // The serial number column repeats the voucher number, after a fixed attachment
                // count of 0.
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>" + _Voucher_ID + "</Data></Cell>");
                //系统模块
                //业务描述
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");

                // Entry_ID is shifted down by one, so entry 1 is written as 0.
                int iEntry_ID = AppGlobal.StrToInt(dr["Entry_ID"].ToString()) - 1;
                string Aux_Name = dr["Auxiliary_Name"].ToString();
                string Aux_Acc = dr["Auxiliary_Accounting"].ToString();
                string OtherUserData = dr["OtherUserData"].ToString();
                string Cash_Account = dr["Account_Code"].ToString();
                string CashFlowCode = dr["CashFlowCode"].ToString();
                string CashFlowName = dr["CashFlowName"].ToString();
                int VouchSetType = AppGlobal.StrToInt(dr["VouchSetType"].ToString());
                // The FItem text comes from GetFItem and is written without escaping.
                string strItem = GetFItem(Aux_Name, Aux_Acc);
                // The entry's Account_Code becomes the account field of every cash-flow case in
                // GetFCashFlow.
                string strCashFlow = GetFCashFlow(OtherUserData, Cash_Account);
                //汇率
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>" + dr["Exchange_Rate2"].ToString() + "</Data></Cell>");
                //分录序号
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>" + iEntry_ID.ToString() + "</Data></Cell>");
                //核算项目
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strItem + "</Data></Cell>");
                //过账
                ExportFile.Write("<Cell ss:StyleID='s80'><Data ss:Type='Number'>0</Data></Cell>");
                //机制凭证
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                //现金流量 
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strCashFlow + "</Data></Cell>");
                ExportFile.Write(@"
</Row>");

            }
            // The entry table is disposed only after all rows are written.
            _UFVoucher_Entry.Dispose();

            ExportFile.Write(@"
</Table>");
            ExportFile.Write(@"
</Worksheet>");
            // The Flush sends the finished Page1 sheet to the client before the schema sheet is
            // written.
            ExportFile.Flush();

            //输出t_Schema数据
            ExportFile.Write(@"
<Worksheet ss:Name='t_Schema'>");
            ExportFile.Write(@"
<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            ExportFile.Write(@"
<Row ss:AutoFitHeight='1'>");

            // The schema sheet starts with the 20 t_Head1 names, then the three four-cell info
            // rows.
            for (int i = 0; i < t_Head1.Length; i++)
            {
                ExportFile.Write(@"<Cell ss:StyleID='Header'><Data ss:Type='String'>" + t_Head1[i] + "</Data></Cell>");
            }
            ExportFile.Write(@"
</Row>");
            ExportFile.Write(@"
<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < t_Head2.Length; i++)
            {
                ExportFile.Write(@"<Cell ss:StyleID='Header'><Data ss:Type='String'>" + t_Head2[i] + "</Data></Cell>");
            }
            ExportFile.Write(@"
</Row>");
            ExportFile.Write(@"
<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < t_Head3.Length; i++)
            {
                ExportFile.Write(@"<Cell ss:StyleID='Header'><Data ss:Type='String'>" + t_Head3[i] + "</Data></Cell>");
            }
            ExportFile.Write(@"
</Row>");
            ExportFile.Write(@"
<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < t_Head4.Length; i++)
            {
                ExportFile.Write(@"<Cell ss:StyleID='Header'><Data ss:Type='String'>" + t_Head4[i] + "</Data></Cell>");
            }
            ExportFile.Write(@"
</Row>");

            //output table data
            for (int i = 0; i < 36; i++)
            {
                ExportFile.Write(@"
<Row ss:AutoFitHeight='1'>");
                // Each schema row describes one t_Data field: FType is always FieldInfo, and FKey,
                // FFieldName, FExpFieldName and FImpFieldName all repeat the field key.
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>FieldInfo</Data></Cell>");
                //FKey
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + t_Data[i, 1] + "</Data></Cell>");
                //FFieldName
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + t_Data[i, 1] + "</Data></Cell>");
                //FCaption
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + t_Data[i, 2] + "</Data></Cell>");
                //FValueType
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + t_Data[i, 3] + "</Data></Cell>");
                // FNeedSave is left blank.
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                //FColIndex
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + t_Data[i, 0] + "</Data></Cell>");
                // FSrcTableName and FSrcFieldName are left blank.
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                //FExpFieldName
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + t_Data[i, 1] + "</Data></Cell>");
                //FImpFieldName
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + t_Data[i, 1] + "</Data></Cell>");
                // The last nine cells are fixed: FDefaultVal blank, FSearch 0, FItemPageName and
                // FTrueType blank, FPrecision to FViewMask 0, and FPage 1.
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                ExportFile.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>1</Data></Cell>");
                ExportFile.Write(@"
</Row>");
            }
            ExportFile.Write(@"
</Table>");
            ExportFile.Write(@"
</Worksheet>");
            ExportFile.Flush();

            //output endtags
            ExportFile.Write(@"
</Workbook>");
            // The Workbook closing tag must come after both worksheets for the XML to be complete.
            ExportFile.Flush();
            // End stops the rest of the page processing, so nothing is written after the workbook.
            ExportFile.End();
        }
        #endregion
    }
}
