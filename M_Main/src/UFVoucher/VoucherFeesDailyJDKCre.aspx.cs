/*
 * Exports one accounting voucher, chosen by the VID query value, as an Excel XML spreadsheet
 * download. On the first request, Page_Load reads the voucher head to build a file name from its
 * fiscal year and period, then passes the same VID filter to GetUFVoucher_Xls. That method writes
 * a 36-column header row and then one row per voucher entry straight into the response. It repeats
 * head fields on every row and turns each entry's auxiliary-item and cash-flow markup into flat
 * text through GetFItem and GetFCashFlow. The response is ended once the workbook closes, so no
 * page markup follows it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessRule;
using System.Resources;
using System.Web.SessionState;

namespace M_Main.UFVoucher
{
    /// <summary>
    /// VoucherFeesDailyJDKCre 的摘要说明。
    /// </summary>
    public class VoucherFeesDailyJDKCre : Libraries.BasePage
    {
        
        /// <summary>
        /// Runs the export only on the first request; a postback does nothing here.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!Page.IsPostBack)
            {
                
                // Stays 0 when the request has no VID, so the filter then selects VID = 0.
                long lV_VID = 0;
                
                string strV_VoucherID = "";

                string strV_Company = "";
                string strV_Voucher_Type = "";
                string strV_Fiscal_Year = "";
                string strV_Accounting_Period = "";

                if (Request["VID"] != null)
                {
                    lV_VID = AppGlobal.StrToLong(Request["VID"].ToString());
                }

                // SQL fragment starting with "and", reused unchanged by the head query here and by
                // both queries inside GetUFVoucher_Xls. VID is parsed to a number before it is
                // concatenated in.
                String strSQL = " and VID = " + lV_VID.ToString() + " ";

                BusinessRule.VelneRo m_TWBRule = new BusinessRule.VelneRo(LoginSQLConnStr);
                //出纳凭证头信息查询
                DataTable m_UFVoucher_Head = m_TWBRule.UFVoucher_Head_Filter(strSQL, "");
                // With no matching head row, the year and period stay empty, and the name becomes
                // "UF___" followed by the date code.
                if (m_UFVoucher_Head.Rows.Count > 0)
                {
                    DataRow vDR = m_UFVoucher_Head.Rows[0];
                    strV_VoucherID = vDR["VoucherID"].ToString();
                    strV_Company = vDR["Company"].ToString();
                    strV_Voucher_Type = vDR["Voucher_Type"].ToString();
                    strV_Fiscal_Year = vDR["Fiscal_Year"].ToString();
                    strV_Accounting_Period = vDR["Accounting_Period"].ToString();
                }
                m_UFVoucher_Head.Dispose();

                BusinessRule.VelneRo m_TWBRule1 = new BusinessRule.VelneRo();
                string autodatecode = m_TWBRule1.BulidAutoDateCode(4);

                // Year, period and date code are joined by underscores; ".xls" is appended only
                // when the Content-Disposition header is written.
                String ExportFileName = "UF_" + strV_Fiscal_Year + "_" + strV_Accounting_Period + "_" + autodatecode;

                // The export clears, writes and ends the response itself, so the page's own markup
                // is never rendered after it.
                GetUFVoucher_Xls(this.Page, strSQL, ExportFileName);
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Hooks Page_Load to the Load event through InitializeComponent; without that call the
        /// export would never run.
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

        //得到UFDATA凭证的辅助账
        private string GetFItem(string strName, string strValue)
        {
            // Builds a "||"-joined list of "code---value---label" items. For example, names
            // "【01：部门】【02：客户】" with two items 01=A1 and 02=B2 give "01---A1---部门||02---B2---客户".
            string str= "";

            // An empty name list or value list returns "".
            if (strName != "" && strValue != "")
            {
                // Commas already in the text become full-width commas first, so that ',' can serve
                // only as the item separator added below.
                strName = strName.Replace(",", "，");
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                string[] arr = strName.Split(new char[] { ',' }); //把【id】替换为【"】; 防止里面的name也带有【或】符号
                strValue = strValue.Replace(",", "，");
                // Each boundary between two item tags becomes a comma; the opening and closing
                // tags of the outer ends are then removed.
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                // The end of an opening tag separates the item code from its value, giving pieces
                // like "01---A1".
                strValue = strValue.Replace("\"$>$", "---");
                string[] arr1 = strValue.Split(new char[] { ',' });

                // Names and values are paired by position, so differing counts produce "".
                if (arr.Length == arr1.Length && arr1.Length != 0)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        // A name with no "：", or one starting with it, is dropped from the output.
                        if (arr[i].IndexOf("：") > 0)
                        {
                            // The label after "：" is added only when the code before it equals the
                            // value's code; otherwise the value piece is kept without a label.
                            if (arr[i].Substring(0, arr[i].IndexOf("：")) == arr1[i].Substring(0, arr1[i].IndexOf("---")))
                            {
                                arr1[i] = arr1[i] + "---" + arr[i].Substring(arr[i].IndexOf("：") + 1);
                            }

                            if (str != "")
                            {
                                str = str + "||" + arr1[i];
                            }
                            else
                            {
                                str = arr1[i];
                            }
                        }
                    }
                }
            }
            return str;
        }

        //得到UFDATA凭证的现金流量
        private string GetFCashFlow(string strCash,string strAccount_Code)
        {
            // Turns cash-flow markup into comma-joined
            // "0---account---item---*---RMB---amount---main amount" records. For example, money
            // 100, moneyass 0, moneymain 100 and pk_cashflow 1101 on account 1002 give
            // "0---1002---1101---*---RMB---100---100".
            string str = "";

            if (strCash!= "")
            {
                // Existing commas become full-width so that ',' marks only boundaries between
                // cash-flow cases.
                strCash = strCash.Replace(",", "，");
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                // The closing and opening tag pairs between money, moneyass, moneymain and
                // pk_cashflow become "：", so each case reads
                // "money：moneyass：moneymain：pk_cashflow".
                strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                strCash = strCash.Replace("$<$money$>$", "");
                strCash = strCash.Replace("$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace("$<$cashflowcase$>$", "");
                strCash = strCash.Replace("$<$/cashflowcase$>$", "");
                string[] arr = strCash.Split(new char[] { ',' });

                if (arr.Length != 0)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        //金额：辅币金额：本币金额：现金流量项目
                        string[] arrCase = arr[i].Split(new char[] { '：' });
                        // Cases that split into fewer than four parts are skipped.
                        if (arrCase.Length > 3)
                        {
                            // An empty cash-flow item is written as "*".
                            if (arrCase[3] == "")
                            {
                                arrCase[3] = "*";
                            }

                            // Uses the first and third fields (amount and main amount); the
                            // second, the auxiliary amount, is not written.
                            string strCase = "0---" + strAccount_Code + "---" + arrCase[3] + "---*---RMB---" + arrCase[0] + "---" + arrCase[2];
                            if (str != "")
                            {
                                // Records are joined with ",", unlike the "||" used by GetFItem.
                                str = str + "," + strCase;
                            }
                            else
                            {
                                str = strCase;
                            }
                        }
                    }
                }
            }
            return str;
        }

        //导出凭证
        private void GetUFVoucher_Xls(System.Web.UI.Page Pages, string strSQL,string ExportFileName)
        {
            // The 36 header names fix the column order; each data row below must write exactly 36
            // cells in this same order, or values shift under the wrong headings.
            string[] words = {"凭证日期","会计年度", "会计期间", "凭证字","凭证号","科目代码",
			"科目名称","币别代码","币别名称","原币金额","借方","贷方",
			"制单","审核","核准","出纳","经办","结算方式",
					"结算号","凭证摘要","数量","数量单位","单价","参考信息",
					"业务日期","往来业务编号","附件数","序号","系统模块","业务描述",
					"汇率","分录序号","核算项目","过账","机制凭证","现金流量"};//结算号
            //凭证日期  会计年度  会计期间   凭证字     凭证号    科目代码   科目名称   币别代码   币别名称
            //原币金额    借方        贷方        制单        审核        核准        出纳        经办        结算方式
            //结算号    凭证摘要    数量        数量单位    单价        参考信息    业务日期    往来业务编号    附件数
            //序号       系统模块    业务描述    汇率        分录序号    核算项目    过账        机制凭证    现金流量

            System.Web.HttpResponse resp;
            resp = Pages.Response;
            // Clears anything already buffered so the XML declaration is the first output.
            resp.Clear();

            // For Internet Explorer the file name is URL-encoded so non-ASCII characters survive
            // in the header; other browsers get it as is.
            if (Request.Browser.Browser.IndexOf("MSIE") > (-1))
            {
                ExportFileName = Server.UrlEncode(ExportFileName);; 
            }
            // Export time written into the workbook's Created property.
            String strExpVouDate=System.DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");

                        resp.ClearContent();
                        resp.BufferOutput = true;
                        resp.Charset = "utf-8";
                        // The body is XML; the mso-application instruction written next tells
                        // Excel to open it as a spreadsheet despite the .xls name.
                        resp.ContentType = "text/xml";
                        resp.ContentEncoding = System.Text.Encoding.UTF8;
                        resp.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");
                        //XML文档开始

                        resp.Write(@"<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");

                        //定义workbook元素 每一个workbook含A-Z个sheet  worksheet元素定义工作表
                        resp.Write(@"
<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' 
      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' 
      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");

                        //DocumentProperties 记录文件相关信息
                        resp.Write(@"
<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
                        resp.Write(@"
<LastAuthor>*</LastAuthor><Created>" + strExpVouDate + "</Created><Version>1</Version>");
                        resp.Write(@"
</DocumentProperties>");

                        resp.Write(@"
<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>
      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
                        resp.Write(@"<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
                        // The '@' number format makes data cells display as text.
                        resp.Write(@"<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
                        resp.Write(@"</Styles>");
                        resp.Write(@"
<Worksheet ss:Name='Page1'>");
                        resp.Write(@"
<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
                        //第一行标题
                        resp.Write(@"
<Row ss:AutoFitHeight='1'>");
                        for (int x = 0; x < words.Length; x++)
                        {
                            resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + words[x].ToString() + "</Data></Cell>");
                        }
                        resp.Write(@"
</Row>");

                        //导出数据
                        string UFVoucher_Head_VID="";
                        string UFVoucher_Head_Company="";
                        string UFVoucher_Head_Voucher_Type="";
                        string UFVoucher_Head_Fiscal_Year="";
                        string UFVoucher_Head_Accounting_Period="";
                        string UFVoucher_Head_Voucher_ID="";
                        string UFVoucher_Head_Enter="";
                        String sCD="";

                        // Reads the head again with the same filter to get the fields shown on
                        // every row, including voucher number, preparer and prepared date.
                        DataTable dtaUFVoucher_Head = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL,"");
                        if (dtaUFVoucher_Head.Rows.Count > 0)
                        {
                            DataRow drDataRow = dtaUFVoucher_Head.Rows[0];
                            UFVoucher_Head_VID = drDataRow["VoucherID"].ToString();
                            UFVoucher_Head_Company=drDataRow["Company"].ToString(); 
                            UFVoucher_Head_Voucher_Type=drDataRow["Voucher_Type"].ToString();
                            UFVoucher_Head_Fiscal_Year=drDataRow["Fiscal_Year"].ToString();
                            UFVoucher_Head_Accounting_Period=drDataRow["Accounting_Period"].ToString();
                            UFVoucher_Head_Voucher_ID=drDataRow["Voucher_ID"].ToString();
                            UFVoucher_Head_Enter = drDataRow["Enter"].ToString();
                            // The prepared date fills both the voucher date and business date
                            // columns.
                            sCD = AppGlobal.StrDateToDate(drDataRow["PreparedDate"].ToString());
                        }
                        dtaUFVoucher_Head.Dispose();

                        int itemp = 0;
                        DataTable dtaVoucher = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL, "", itemp);
                        // Each entry row becomes one spreadsheet row; an empty result leaves only
                        // the header row.
                        foreach (DataRow drEntry in dtaVoucher.Rows)
                        {

                            resp.Write(@"
<Row ss:AutoFitHeight='1'>");
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + sCD + "</Data></Cell>");//日期
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + UFVoucher_Head_Fiscal_Year + "</Data></Cell>");//年
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + UFVoucher_Head_Accounting_Period + "</Data></Cell>");//月
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + UFVoucher_Head_Voucher_Type + "</Data></Cell>");//凭证字
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + UFVoucher_Head_Voucher_ID + "</Data></Cell>");//凭证编号
                            // SecurityElement.Escape turns <, >, &, quotes and apostrophes into
                            // entities so the text cannot break the XML.
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(drEntry["Account_Code"].ToString()) + "</Data></Cell>");//科目编码
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(drEntry["SubjName"].ToString()) + "</Data></Cell>");//科目名称
                            
                            // Currency code and name are fixed for every row.
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>RMB</Data></Cell>");
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>人民币</Data></Cell>");
                              //原币金额
                            decimal Primary_Debit_Amount = AppGlobal.StrToDec(drEntry["Primary_Debit_Amount"].ToString());
                            decimal Primary_Credit_Amount = AppGlobal.StrToDec(drEntry["Primary_Credit_Amount"].ToString());
                            // The original-currency column holds debit plus credit, for example
                            // 500 debit and 0 credit give 500.
                            decimal dec_totalAmount = Primary_Debit_Amount + Primary_Credit_Amount;
                            
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dec_totalAmount.ToString() + "</Data></Cell>");//原币金额
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drEntry["Primary_Debit_Amount"].ToString() + "</Data></Cell>");//借方
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drEntry["Primary_Credit_Amount"].ToString() + "</Data></Cell>"); //贷方

                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(UFVoucher_Head_Enter) + "</Data></Cell>");//制单
                            // The review, approval and cashier columns always get the fixed text
                            // NONE.
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");//审核
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");//核准
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");//出纳

                            // This cell and the next fill the handler and settlement-method
                            // columns; the settlement-method column gets "*".
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");

                            // Settlement number column, left empty.
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");

                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(drEntry["Abstract"].ToString()) + "</Data></Cell>");

                            // Quantity, unit ("*") and unit price columns.
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drEntry["Credit_Quantity"].ToString() + "</Data></Cell>");
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drEntry["Unit_Price"].ToString() + "</Data></Cell>");
                            
                            // Reference info, business date and business number columns.
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + sCD + "</Data></Cell>");
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");

                           //附件数
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");

                            //序号
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + UFVoucher_Head_Voucher_ID + "</Data></Cell>");//序号
                            // System module and business description columns, left empty.
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");

                            // The stored entry ID is shifted down by one, so entry 1 is written as
                            // 0 in the entry-sequence column.
                            int Entry_ID = AppGlobal.StrToInt(drEntry["Entry_ID"].ToString()) - 1;

                            //获得凭证辅助账
                            string strName = drEntry["Auxiliary_Name"].ToString();
                            string strValue = drEntry["Auxiliary_Accounting"].ToString();
                            //现金流量
                            string strCash = drEntry["OtherUserData"].ToString();
                            string strAccount_Code = drEntry["Account_Code"].ToString();
                            //现金流量保存到辅助账 
                            string strCashFlowCode=drEntry["CashFlowCode"].ToString();
                            string strCashFlowName = drEntry["CashFlowName"].ToString();
                            int iVouchSetType = AppGlobal.StrToInt(drEntry["VouchSetType"].ToString());// 凭证设置类型
                            // Both parsers run on every entry; each returns "" when its source
                            // field is empty.
                            string strFItemAux = GetFItem(strName, strValue);
                            string strCashAux = GetFCashFlow(strCash, strAccount_Code);

                            // For voucher setting types 7 and 8 with a cash-flow code, the code
                            // and name are added to the accounting-item text as one more "||"
                            // item.
                            if (strCashFlowCode!="" && (iVouchSetType == 8 || iVouchSetType == 7))
                            {
                                string strCashFlow = "现金流量---"+ strCashFlowCode + "---" + strCashFlowName;
                                if (strFItemAux != "")
                                {
                                    strFItemAux = strFItemAux + "||" + strCashFlow;
                                }
                                else
                                {
                                    strFItemAux = strCashFlow;
                                }
                            }

                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drEntry["Exchange_Rate2"].ToString() + "</Data></Cell>");//汇率
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + Entry_ID.ToString() + "</Data></Cell>");//分录序号
                            // Accounting items, including any cash-flow item added above.
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFItemAux + "</Data></Cell>");//核算项目
                            
                         

                            // Posting column is always 0; the machine-voucher column after it is
                            // empty.
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");

                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                            // Cash-flow records built by GetFCashFlow, in the last of the 36
                            // columns.
                            resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strCashAux + "</Data></Cell>");//现金流量


                            resp.Write(@"
</Row>");
                        }
                        // Closing the table and worksheet after the loop keeps the XML well-formed
                        // even when there are no entries.
                        dtaVoucher.Dispose();
                        resp.Write(@"
</Table>");
                        resp.Write(@"
</Worksheet>");

                        // sheet项目
                        resp.Flush();
                        resp.Write(@"
</Workbook>");
                        // 文档结束
                        resp.Flush();
                        // Ends the response after the workbook closes, so no markup from the page
                        // itself is appended to the file.
                        resp.End();
        }

    }
}
