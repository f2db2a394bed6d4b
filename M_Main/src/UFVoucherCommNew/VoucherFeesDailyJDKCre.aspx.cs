/*
 * Streams one voucher, chosen by the VID query value, to the browser as an Excel XML spreadsheet
 * download with a .xls name. Page_Load reads the voucher head only to build the file name, then
 * hands the same filter to GetUFVoucher_Xls. GetUFVoucher_Xls writes the workbook by hand: a fixed
 * 36-column header row, then one row per voucher entry. Each row repeats head fields such as date,
 * year, period and preparer. GetFItem and GetFCashFlow turn an entry's tagged auxiliary and
 * cash-flow strings into "---"-separated text for the last columns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Drawing.Imaging;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;

/// <summary>
/// 功能：导出金蝶KIS凭证EXCEL表
/// 日期：2017-02-06
/// </summary>

namespace M_Main.UFVoucherCommNew
{
    public partial class VoucherFeesDailyJDKCre : Libraries.BasePage
    {
        #region 页面加载事件
        /// <summary>
        /// Runs on the first request only and ends by writing the whole response, so nothing from
        /// the page's own markup reaches the client.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // A postback does nothing here, because the export is built entirely on the initial
            // request.
            if (!IsPostBack)
            {
                long VID = 0;

                string VoucherID = "";
                string Company = "";
                string Voucher_Type = "";
                string Fiscal_Year = "";
                string Accounting_Period = "";

                // When VID is absent it stays 0, so the filter becomes " and VID = 0 ".
                if (Request["VID"] != null)
                {
                    VID = AppGlobal.StrToLong(Request["VID"].ToString());

                }
                // The head and entry queries in GetUFVoucher_Xls both receive this fragment, so
                // they select the same voucher.
                string PreSQL = " and VID = " + VID.ToString() + " ";


                // Only year and period feed the file name; if no head row matches, they stay
                // empty.
                DataTable dtVoucher = (new BusinessRule.VelneRo(LoginSQLConnStr)).UFVoucher_Head_Filter(PreSQL, "");
                if (dtVoucher.Rows.Count > 0)
                {
                    DataRow row = dtVoucher.Rows[0];
                    VoucherID = row["VoucherID"].ToString();

                    Company = row["Company"].ToString();
                    Voucher_Type = row["Voucher_Type"].ToString();
                    Fiscal_Year = row["Fiscal_Year"].ToString();
                    Accounting_Period = row["Accounting_Period"].ToString();

                }
                dtVoucher.Dispose();

                string BatchNo = (new BusinessRule.VelneRo()).BulidAutoDateCode(4);
                // With year "2017", period "3" and batch "AB12" this gives "UF_2017_3_AB12"; with
                // no head row it gives "UF___AB12".
                string ExptFile = "UF_" + Fiscal_Year + "_" + Accounting_Period + "_" + BatchNo;
                GetUFVoucher_Xls(Page, PreSQL, ExptFile);
            }

        }
        #endregion

        #region WebForm 设计器生成的代码
        /// <summary>
        /// InitializeComponent must attach Page_Load before base.OnInit runs, so the handler is in
        /// place when Load fires.
        /// </summary>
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

        #region 从辅助核算字符串中获取信息---------
        /// <summary>
        /// 功能描述：从辅助核算字符串中获取信息
        /// </summary>
        private string GetFItem(string strName, string strValue)
        {
            // Builds a "||"-joined list from a bracketed name string and a tagged value string. It
            // returns an empty string if either input is empty or if their item counts differ.
            string vFItem = "";
            if (strName != "" && strValue != "")
            {
                // ASCII commas inside items become full-width first, so the later comma split only
                // breaks between items; "【A：x】【B：y】" becomes "A：x,B：y".
                strName = strName.Replace(",", "，");
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                string[] Array_Name = strName.Split(',');

                // '$<$item name="A"$>$v$<$/item$>$' items turn into "A---v", with items separated
                // by commas.
                strValue = strValue.Replace(",", "，");
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                strValue = strValue.Replace("\"$>$", "---");
                string[] Array_Value = strValue.Split(',');

                // Names and values are paired by position, so a count mismatch drops every item
                // rather than misaligning them.
                if (Array_Name.Length == Array_Value.Length)
                {
                    if (Array_Value.Length > 0)
                    {
                        for (int i = 0; i < Array_Name.Length; i++)
                        {
                            // Only names that contain a full-width colon after their first
                            // character are emitted; the others are skipped.
                            if (Array_Name[i].IndexOf("：") > 0)
                            {
                                // If the part before "：" matches the value's key, the name's tail
                                // is appended: "A：x" with "A---v" gives "A---v---x". A value
                                // lacking "---" makes Substring throw here.
                                if (Array_Name[i].Substring(0, Array_Name[i].IndexOf("：")) == Array_Value[i].Substring(0, Array_Value[i].IndexOf("---")))
                                    Array_Value[i] = Array_Value[i] + "---" + Array_Name[i].Substring(Array_Name[i].IndexOf("：") + 1);
                                // An item is added even when the keys differ, just without the
                                // appended tail.
                                if (vFItem != "")
                                    vFItem = vFItem + "||" + Array_Value[i];
                                else
                                    vFItem = Array_Value[i];
                            }
                        }
                    }
                }
            }

            return vFItem;
        }
        #endregion

        #region 获取现金流量------
        /// <summary>
        /// 功能描述：获取现金流量
        /// </summary>
        private string GetFCashFlow(string strCash,string strAccount_Code)
        {
            // Converts tagged cash-flow cases into comma-joined records of the form
            // "0---account---pk---*---RMB---money---moneymain". It returns an empty string for
            // empty input.
            string vFCashFlow = "";
            if (strCash != "")
            {
                // The ASCII commas are protected because commas become the case separator below.
                strCash = strCash.Replace(",", "，");
                // Each case collapses to "money：moneyass：moneymain：pk", and cases are separated by
                // commas.
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                strCash = strCash.Replace("$<$money$>$", "");
                strCash = strCash.Replace("$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace("$<$cashflowcase$>$", "");
                strCash = strCash.Replace("$<$/cashflowcase$>$", "");

                string[] Array_Name = strCash.Split(',');

                if (Array_Name.Length > 0)
                {
                    for (int i = 0; i < Array_Name.Length; i++)
                    {
                        string[] cArry = Array_Name[i].ToString().Split('：');
                        // Segments with fewer than four colon-separated fields are skipped
                        // silently.
                        if (cArry.Length > 3)
                        {
                            // An empty pk is written as "*", so "100：100：100：" with account 1001
                            // yields "0---1001---*---*---RMB---100---100".
                            if (cArry[3] == "")
                            {
                                cArry[3] = "*";
                            }
                            if (vFCashFlow != "")
                                vFCashFlow = vFCashFlow + ",0---" + strAccount_Code + "---" + cArry[3] + "---*---RMB---" + cArry[0] + "---" + cArry[2];
                            else
                                vFCashFlow = "0---" + strAccount_Code + "---" + cArry[3] + "---*---RMB---" + cArry[0] + "---" + cArry[2];
                        }
                    }
                }
            }

            return vFCashFlow;
        }
        #endregion

        #region 凭证导出Xml类型---------
        /// <summary>
        /// Writes the full workbook straight to the response and then ends it; strSQL must select a
        /// single voucher, because only the first head row is used.
        /// </summary>
        private void GetUFVoucher_Xls(System.Web.UI.Page Pages, string strSQL, string ExportFileName)
        {
            // Each row written below must emit exactly these 36 cells in this order, or the
            // columns shift under the wrong headers.
            string[] arrHeader = { "凭证日期", "会计年度", "会计期间", "凭证字", "凭证号", "科目代码", "科目名称", "币别代码", "币别名称", 
                                     "原币金额", "借方", "贷方", "制单", "审核", "核准", "出纳", "经办", "结算方式", "结算号", 
                                     "凭证摘要", "数量", "数量单位", "单价", "参考信息", "业务日期", "往来业务编号", "附件数", 
                                     "序号", "系统模块", "业务描述", "汇率", "分录序号", "核算项目", "过账", "机制凭证", "现金流量" };//凭证表头信息数组
            HttpResponse Resp = Pages.Response;
            // Any output already buffered is discarded, so the download starts with the XML
            // prolog.
            Resp.Clear();

            // Only browsers reporting "MSIE" get a URL-encoded file name; the others receive it
            // unchanged.
            if (Request.Browser.Browser.IndexOf("MSIE") > -1)
            {
                ExportFileName = Server.UrlEncode(ExportFileName);
            }


            // The local time is used as the workbook's Created property.
            string nowtime = System.DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");

            Resp.ClearContent();
            Resp.BufferOutput = true;
            Resp.Charset = "utf-8";
            Resp.ContentType = "text/xml";
            Resp.ContentEncoding = Encoding.UTF8;
            // The body is XML served as text/xml, while the .xls extension in the attachment name
            // lets Excel open the download.
            Resp.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");

            // The mso-application instruction tells Excel that this XML is a spreadsheet.
            Resp.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");
            Resp.Write("\r\n<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' \r\n      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' \r\n      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");
            Resp.Write("\r\n<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
            Resp.Write("\r\n<LastAuthor>*</LastAuthor><Created>" + nowtime + "</Created><Version>1</Version>");
            Resp.Write("\r\n</DocumentProperties>");
            Resp.Write("\r\n<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>\r\n      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
            Resp.Write("<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            // The '@' number format marks the cells of every data row as text.
            Resp.Write("<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
            Resp.Write("</Styles>");
            Resp.Write("\r\n<Worksheet ss:Name='Page1'>");
            Resp.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");

            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < arrHeader.Length; i++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + arrHeader[i] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");
            


            string Voucher = "";
            string Company = "";
            string Voucher_Type = "";
            string Fiscal_Year = "";
            string Accounting_Period = "";
            string VoucherID = "";
            string Out = "";       
            string PreparedDate = "";

            // The head is read again here, so the method does not depend on Page_Load's variables;
            // with no match, every head column is left empty.
            DataTable dtVoucher = (new BusinessRule.VelneRo(LoginSQLConnStr)).UFVoucher_Head_Filter(strSQL, "");
            if (dtVoucher.Rows.Count > 0)
            {
                DataRow row = dtVoucher.Rows[0];

                Voucher = row["VoucherID"].ToString();

                Company = row["Company"].ToString();
                Voucher_Type = row["Voucher_Type"].ToString();
                Fiscal_Year = row["Fiscal_Year"].ToString();
                Accounting_Period = row["Accounting_Period"].ToString();
                VoucherID = row["Voucher_ID"].ToString();

                Out = row["Enter"].ToString();
                
                // PreparedDate fills both the voucher-date and business-date columns.
                PreparedDate = AppGlobal.StrDateToDate(row["PreparedDate"].ToString());

            }
            dtVoucher.Dispose();

            int i_next = 0;
            // Each row returned here becomes one spreadsheet row.
            DataTable dt = (new BusinessRule.VelneRo(LoginSQLConnStr)).UFVoucher_Entry_Filter(strSQL, "", i_next);
            foreach (DataRow row2 in dt.Rows)
            {
                Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
                // The first five cells repeat the same head values on every entry row.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + PreparedDate + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + Fiscal_Year + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + Accounting_Period + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + Voucher_Type + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + VoucherID + "</Data></Cell>");

                // The original-amount cell is debit plus credit; debit 100 with credit 0 gives
                // 100.
                decimal dde = AppGlobal.StrToDec(row2["Primary_Debit_Amount"].ToString());
                decimal ddf = AppGlobal.StrToDec(row2["Primary_Credit_Amount"].ToString());
                decimal ddg = dde + ddf;


                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + row2["Account_Code"].ToString() + "</Data></Cell>");
                // Escape replaces the XML special characters, so names or summaries containing &
                // or < keep the document well formed.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(row2["SubjName"].ToString()) + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>RMB</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>人民币</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + ddg.ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + row2["Primary_Debit_Amount"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + row2["Primary_Credit_Amount"].ToString() + "</Data></Cell>");


                // The head's Enter value fills the preparer column.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + Out + "</Data></Cell>");

                // These fixed values fill the reviewer, approver, cashier, handler,
                // settlement-method and settlement-number columns.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");

                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(row2["Abstract"].ToString()) + "</Data></Cell>");

                //数量
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + row2["Credit_Quantity"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + row2["Unit_Price"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + PreparedDate + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");

                
                // The voucher number is repeated in the sequence column.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + VoucherID + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");



                // Entry_ID is shifted to start at zero, so entry 1 becomes 0.
                int ff = AppGlobal.StrToInt(row2["Entry_ID"].ToString()) - 1;
                string Accounting_Value = row2["Auxiliary_Name"].ToString();
                string Accounting_Name = row2["Auxiliary_Accounting"].ToString();
                string OtherUserData = row2["OtherUserData"].ToString();
                string Account_Code = row2["Account_Code"].ToString();

                string CashFlowCode = row2["CashFlowCode"].ToString();
                string CashFlowName = row2["CashFlowName"].ToString();
                int i_VouchSetType = AppGlobal.StrToInt(row2["VouchSetType"].ToString());
                // The Auxiliary_Name value is passed as the name string and the
                // Auxiliary_Accounting value as the value string.
                string FItem = GetFItem(Accounting_Value, Accounting_Name);
                string FCashFlow = GetFCashFlow(OtherUserData, Account_Code);
                // Only when both conditions hold is "现金流量---code---name" appended, joined by "||"
                // if other items already exist.
                if (CashFlowCode != "" & i_VouchSetType == 8)//表示是现金科目
                {
                    string strCashFlow = "现金流量---" + CashFlowCode + "---" + CashFlowName;
                    if (FItem != "")
                    {
                        FItem = FItem + "||" + strCashFlow;
                    }
                    else
                    {
                        FItem = strCashFlow;
                    }
                }
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + row2["Exchange_Rate2"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + ff.ToString() + "</Data></Cell>");
                // FItem is written without escaping.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + FItem + "</Data></Cell>");

                //过账
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                //机制凭证
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                //现金流量
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + FCashFlow + "</Data></Cell>");
                // The row closes after its 36th cell, the cash-flow text.
                Resp.Write("\r\n</Row>");
                

            }
            dt.Dispose();

            Resp.Write("\r\n</Table>");
            Resp.Write("\r\n</Worksheet>");
            // The table and worksheet are flushed before the closing Workbook tag is written.
            Resp.Flush();

            Resp.Write("\r\n</Workbook>");
            Resp.Flush();
            // End stops further page processing, so no page markup is appended to the file.
            Resp.End();
        }
        #endregion

        

        

        /// <summary>
        /// Parameterless constructor with an empty body; all setup happens in OnInit and Page_Load.
        /// </summary>
        public VoucherFeesDailyJDKCre()
        {
        }
    }
}
