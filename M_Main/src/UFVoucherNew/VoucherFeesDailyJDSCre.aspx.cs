/*
 * Exports one general-ledger voucher, chosen by the VID request value, as an Excel download.
 * Page_Load looks up the voucher head only to build the file name, then hands the same " and VID =
 * n " filter to DownFile_Xls. DownFile_Xls has GetUFVoucher_Xls save a two-sheet workbook into
 * ~/Temp with Aspose.Cells, then streams that file back as an attachment. GetUFVoucher_Xml builds
 * the same two sheets as SpreadsheetML written straight into the response. Both builders read the
 * head row and the entry rows through VelneRo. Both use GetFItem to turn an entry's
 * auxiliary-accounting text into name/code/label cells, and GetFCashFlow to decide whether the
 * entry also gets a cash-flow row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Text;
using System.IO;
using BusinessRule;

namespace M_Main.UFVoucherNew
{
    /// <summary>
    /// The page's output is a file. Page_Load starts the export on a fresh request, and
    /// DownFile_Xls ends the response once the workbook file is found, so no page markup follows
    /// the download.
    /// </summary>
    public class VoucherFeesDailyJDSCre : Libraries.BasePage
    {
        #region 【页面控件事件加载】
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Only the initial request exports; a postback does nothing in Page_Load.
            if (!this.Page.IsPostBack)
            {
               //--------------------------------- 声明 ---------------------------------------------
                long strVID = 0;  //GL凭证表主键
                string strVoucherID = "";  //GL凭证号
                string strCompany = "";//公司
                string strVoucherType = "";  //GL凭证类别 1，付款 2，收款 3，调整 4，结转
                string strFiscal_Year = "";//会计年份
                string strAccounting_Period = "";//会计月份
                //--------------------------------- 获取数据 ---------------------------------------------
                if (Request["VID"] != null) { strVID = AppGlobal.StrToLong(Request["VID"].ToString());}
                // The fragment holds the number parsed by StrToLong, not the raw query text. The
                // same fragment is passed to DownFile_Xls, so the head and entry queries in the
                // exporter use exactly this filter.
                string strSQL = " and VID = " + strVID.ToString() + " ";
                DataTable Dt = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, "");
                // Only the first matching head row is read. With no row every value stays empty,
                // the file name becomes "JD__" + "_" + the generated code, and the export is still
                // attempted.
                if (Dt.Rows.Count > 0)
                {
                    DataRow DR = Dt.Rows[0];
                    //--------------------------------- 取值 ---------------------------------------------
                    strVoucherID = DR["VoucherID"].ToString();  //GL凭证号
                    strCompany = DR["Company"].ToString();//公司
                    strVoucherType = DR["Voucher_Type"].ToString();  //GL凭证类别 1，付款 2，收款 3，调整 4，结转
                    strFiscal_Year = DR["Fiscal_Year"].ToString();//会计年份
                    strAccounting_Period = DR["Accounting_Period"].ToString();//会计月份
                }
                Dt.Dispose();
                //--------------------------------- 导出 ---------------------------------------------
                string shortTrueVoucherID = new VelneRo().BulidAutoDateCode(4); //生成资料代码
                string pathName = "JD_" + strFiscal_Year + "_" + strAccounting_Period + "_" + shortTrueVoucherID;
                // DownFile_Xls adds ".xls", writes the workbook to disk and ends the response
                // after sending it, so nothing after this call adds page output.
                DownFile_Xls(strSQL, pathName);
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent attaches Page_Load before base.OnInit runs, so the handler is in
            // place when the Load event is raised.
            base.OnInit(e);
        }
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(Page_Load);
        }
        #endregion
        #endregion

        #region【GL优化 方法介绍】
        /// <summary>
        /// 【核算项目】 获取核算项目，返回XML格式的核算项目
        /// </summary>
        /// <param name="strName">核算项目名称【A】【B】【C】</param>
        /// <param name="strValue">核算项目值<item name = "A1">专业类ABCXX</item><item name = "B2">管理类</item></param>
        /// <returns></returns>
        private string GetFItem(string strName, string strValue)
        {
            // Pairs each bracketed name in strName with the item at the same position in strValue.
            // It returns "name---code---label" segments joined by "||", which the callers split
            // back into three cells per item.
            string strFItem = "";
            // If either input is empty the result is an empty string. The callers split that into
            // one empty segment and write no item cells.
            if (strName != "" && strValue != "")
            {

                #region【核算项目】
                // Real commas become full-width commas, so the only ASCII commas left are the
                // separators added next. For example, "【部门：销售部】【客户：甲】" becomes "部门：销售部,客户：甲" and
                // splits into two names.
                strName = strName.Replace(",", "，");
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                string[] arrAuName = strName.Split(new char[] { ',' });
                // Same comma protection for the values. The marker between two items must become
                // "," before the opening and closing markers are stripped; otherwise the item
                // boundaries would be lost.
                strValue = strValue.Replace(",", "，");
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                // The text between the quoted name and the code becomes "---". Traced: `$<$item
                // name="部门"$>$0005$<$/item$>$$<$item name="客户"$>$C01$<$/item$>$` ends as
                // "部门---0005,客户---C01".
                strValue = strValue.Replace("\"$>$", "---");
                string[] arrAcName = strValue.Split(new char[] { ',' });
                // Names and items are matched only by position, so a count mismatch drops every
                // item and the result stays empty.
                if (arrAuName.Length == arrAcName.Length && arrAcName.Length != 0)
                {
                    // A name is used only when its full-width colon sits after at least one
                    // character. Names without that colon are skipped together with their item.
                    for (int i = 0; i < arrAuName.Length; i++)
                    {
                        //【核算项目名称：部门】
                        //<item name="部门">0005</item><item name="部门">0204000000</item>
                        if (arrAuName[i].IndexOf("：") > 0)
                        {
                            // When the text before the colon equals the item name before "---",
                            // the text after the colon is appended as the label: "部门：销售部" with
                            // "部门---0005" gives "部门---0005---销售部". On a mismatch the item keeps
                            // two parts, and the callers skip it because they need more than two.
                            if (arrAuName[i].Substring(0, arrAuName[i].IndexOf("：")) == arrAcName[i].Substring(0, arrAcName[i].IndexOf("---")))
                            {
                                arrAcName[i] = arrAcName[i] + "---" + arrAuName[i].Substring(arrAuName[i].IndexOf("：") + 1);
                            }
                            // Kept items are joined with "||", e.g.
                            // "部门---0005---销售部||客户---C01---甲".
                            if (strFItem != "")
                            {
                                strFItem = strFItem + "||" + arrAcName[i];
                            }
                            else
                            {
                                strFItem = arrAcName[i];
                            }
                        }
                    }
                }

                #endregion
            }
            return strFItem;
        }

        /// <summary>
        /// 现金流量
        /// </summary>
        /// <param name="strCash"></param>
        /// <param name="strAccount_Code"></param>
        /// <returns></returns>
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            // Turns the cash-flow text into comma-joined
            // "0---account---pk---*---RMB---money---moneymain" segments. In this file the callers
            // only test whether the result is empty; the cash-flow rows they write are filled from
            // the entry row itself.
            string strFCash = "";
            // Empty input returns an empty string, so the entry gets no cash-flow row.
            if (strCash != "")
            {
                // ASCII commas are protected first, so the only commas left are the case
                // separators inserted on the next line.
                strCash = strCash.Replace(",", "，");
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                // After the three tag pairs inside a case are replaced by full-width colons and
                // the remaining markers removed, each case reads
                // "money：moneyass：moneymain：pk_cashflow". Traced: money 100, moneyass 0, moneymain
                // 100, pk_cashflow K1 become "100：0：100：K1".
                strCash = strCash.Replace("$<$money$>$", "");
                strCash = strCash.Replace("$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace("$<$cashflowcase$>$", "");
                strCash = strCash.Replace("$<$/cashflowcase$>$", "");
                // One element per cash-flow case, in input order.
                string[] arrCash = strCash.Split(new char[] { ',' });
                if (arrCash.Length != 0)
                {
                    for (int i = 0; i < arrCash.Length; i++)
                    {
                        // Parts are split on the full-width colon: [0] money, [1] moneyass, [2]
                        // moneymain, [3] pk_cashflow.
                        string[] arrcash1 = arrCash[i].ToString().Split(new char[] { '：' });
                        // A case with fewer than four parts adds nothing; if no case qualifies the
                        // result stays empty.
                        if (arrcash1.Length > 3)
                        {
                            // An empty pk_cashflow is written as "*" so the segment keeps its
                            // field count.
                            if (arrcash1[3] == "")
                            {
                                arrcash1[3] = "*";
                            }
                            if (strFCash != "")
                            {
                                // For account A, the case traced above gives
                                // "0---A---K1---*---RMB---100---100"; later cases are added after
                                // a comma.
                                strFCash = strFCash + ",0---" + strAccount_Code + "---" + arrcash1[3] + "---*---RMB---" + arrcash1[0] + "---" + arrcash1[2];

                            }
                            else
                            {
                                strFCash = "0---" + strAccount_Code + "---" + arrcash1[3] + "---*---RMB---" + arrcash1[0] + "---" + arrcash1[2];
                            }
                        }
                    }
                }
            }
            return strFCash;
        }
        #endregion

        #region【拼接数据-XML方式】
        /// <summary>
        /// 获取凭证信息
        /// </summary>
        /// <param name="Pages"></param>
        /// <param name="strSQL"></param>
        /// <param name="ExportFileName"></param>
        private void GetUFVoucher_Xml(System.Web.UI.Page Pages, string strSQL, string ExportFileName)
        {
            //凭证列名
            string[] LoopColumns = { "公司", "记账日期", "业务日期", "会计期间", "凭证字", "凭证号", "分录号", "摘要", "科目",
                 "币种", "汇率", "方向", "原币金额", "数量", "单价", "借方金额", "贷方金额", "制单人", "过账人", "审核人", 
                 "附件数量", "过账标记", "机制凭证模块", "删除标记", "凭证序号", "单位", "参考信息", "是否有现金流量", "现金流量标记", 
                 "业务编号", "结算方式", "结算号", "辅助账摘要", "核算项目1", "编码1", "名称1", "核算项目2", "编码2", "名称2", 
                 "核算项目3", "编码3", "名称3", "核算项目4", "编码4", "名称4", "核算项目5", "编码5", "名称5", 
                 "核算项目6", "编码6", "名称6", "核算项目7", "编码7", "名称7", "核算项目8", "编码8", "名称8",
                 "发票号","换票证号","客户","费用类别","收款人","物料","账务组织","供应商","辅助账业务日期","到期日"};
            //现金流量列名
            string[] AddColumns = {"公司","记账日期","会计期间","凭证字","凭证号","币种","分录号", "对方分录号", "主表信息","附表信息","原币",
                  "本位币","报告币","主表金额系数","附表金额系数","性质","核算项目1","编码1","名称1","核算项目2","编码2","名称2",
            "核算项目3","编码3","名称3","核算项目4","编码4","名称4","核算项目5","编码5","名称5","核算项目6","编码6","名称6",
            "核算项目7","编码7","名称7","核算项目8","编码8","名称8"};

            // The response comes from the page passed in, while Request and Server below belong to
            // this page.
            HttpResponse Response = Pages.Response;
            Response.Clear();
            // For Internet Explorer the file name is URL-encoded so non-ASCII text survives in the
            // header; other browsers receive it unchanged.
            if (Request.Browser.Browser.IndexOf("MSIE") > -1)
            {
                ExportFileName = Server.UrlEncode(ExportFileName);
            }
            // Used only as the Created value in the document properties.
            string utcString = DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");

            Response.ClearContent();
            // The output is buffered XML but the attachment name ends in ".xls", so Excel opens
            // the SpreadsheetML as a workbook.
            Response.BufferOutput = true;
            Response.Charset = "utf-8";
            Response.ContentType = "text/xml";
            Response.ContentEncoding = Encoding.UTF8;
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");

            // The mso-application instruction marks the XML as an Excel spreadsheet.
            Response.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");
            Response.Write("<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' \r\n" +
                "      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' \r\n" +
                "      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");
            Response.Write("<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
            Response.Write("<LastAuthor>*</LastAuthor><Created>" + utcString + "</Created><Version>1</Version>");
            Response.Write("</DocumentProperties>");
            // The style IDs Default, Header, border and date defined here are the ones the cells
            // below refer to by ss:StyleID.
            Response.Write("<Styles><Style ss:ID='Default' ss:Name='Normal'>" +
                "<Alignment ss:Vertical='Center'/>\r\n" +
                "      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/>" +
                "<Interior/><NumberFormat/><Protection/></Style>");
            Response.Write("<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            Response.Write("<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>" );
            Response.Write("<Style ss:ID='date'><Borders/><NumberFormat ss:Format='Short Date'/></Style>");
            Response.Write("</Styles>");
            // SpreadsheetML worksheets are sibling elements, so this sheet must be closed before
            // the cash-flow sheet can be written.
            Response.Write("<Worksheet ss:Name='凭证'>");//表1 凭证
            Response.Write("<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            Response.Write("<Row ss:AutoFitHeight='1'>");
            // Header row with 67 columns. Their 1-based positions are the numbers used in ss:Index
            // below (16 debit, 17 credit, 66 the auxiliary business date).
            for (int i = 0; i < LoopColumns.Length; i++)
            {
                //拼接凭证列名
                Response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + LoopColumns[i] + "</Data></Cell>");
            }
            Response.Write("</Row>");
            //--------------------------------------------------------------------------------------
            string strVoucherID = "";  //VoucherID
            string strCompany = "";//公司
            string strVoucherType = "";  //GL凭证类别 1，付款 2，收款 3，调整 4，结转
            string strFiscal_Year = "";//会计年份
            string strAccounting_Period = "";//会计月份
            string strVoucher_ID = "";
            string strEnter = "";
            string strPreparedDate = "";
            //是否有现金流量
            bool blnSign = false; 
            //现金流量 第二表的内容
            StringBuilder loopCashBuilder = new StringBuilder("");
            //--------------------------------------------------------------------------------------
            int nCellRow = 0;
            //单元格 索引位置
            bool nCellIndexSign = false;
            // Gap handling: a cell written without ss:Index lands in the next column. When a
            // column is left out, nCellIndexSign is set, and the next written cell gets "
            // ss:Index='n'" so it jumps to its own column. strCellIndex is cleared after every
            // cell.
            string strCellIndex = "";
            //--------------------------------------------------------------------------------------
            //取值 凭证头表
            System.Data.DataTable Dt = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, "");
            if (Dt.Rows.Count > 0)
            {
                // Head values apply to every entry row; only the first head row is read.
                System.Data.DataRow DR = Dt.Rows[0];
                //--------------------------------- 取值 ---------------------------------------------
                strVoucherID = DR["VoucherID"].ToString();  //VoucherID
                strCompany = DR["Company"].ToString();//公司
                strVoucherType = DR["Voucher_Type"].ToString();  //GL凭证类别 1，付款 2，收款 3，调整 4，结转
                strFiscal_Year = DR["Fiscal_Year"].ToString();//会计年份
                strAccounting_Period = DR["Accounting_Period"].ToString();//会计月份
                strVoucher_ID = DR["Voucher_ID"].ToString();
                strEnter = DR["Enter"].ToString();
                strPreparedDate = AppGlobal.StrDateToDate(DR["PreparedDate"].ToString());
            }
            Dt.Dispose();
            //======================================================================================
            int strEntryID = 0;
            System.Data.DataTable Dt2 = new VelneRo(LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL, "", strEntryID);
            //取值 凭证行表
            foreach (System.Data.DataRow DR2 in Dt2.Rows)
            {
                // Gap state is reset for each entry row, so a gap left at the end of one row
                // cannot shift the next.
                nCellIndexSign = false;
                strCellIndex = "";
                Response.Write("<Row ss:AutoFitHeight='1'>");
                //---------------------------------------------------------------------
                nCellRow = 1; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>" + strCompany + "</Data></Cell>");//公司
                nCellRow = 2; Response.Write("<Cell" + strCellIndex + " ss:StyleID='date'><Data ss:Type='DateTime'>" + strPreparedDate + "</Data></Cell>");//记账日期
                nCellRow = 3; Response.Write("<Cell" + strCellIndex + " ss:StyleID='date'><Data ss:Type='DateTime'>" + strPreparedDate + "</Data></Cell>");//业务日期
                nCellRow = 4; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='Number'>" + strAccounting_Period + "</Data></Cell>");//会计期间
                nCellRow = 5; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>" + strVoucherType + "</Data></Cell>");//凭证字
                nCellRow = 6; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>" + strVoucher_ID + "</Data></Cell>");//凭证号
                int intEntry_ID = AppGlobal.StrToInt(DR2["Entry_ID"].ToString());
                nCellRow = 7; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>" + intEntry_ID.ToString() + "</Data></Cell>");//分录号
                nCellRow = 8; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>" + DR2["Abstract"].ToString() + "</Data></Cell>");//摘要
                nCellRow = 9; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>" + DR2["Account_Code"].ToString() + "</Data></Cell>");//科目
                // The currency cell is always the constant BB01.
                nCellRow = 10; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>BB01</Data></Cell>");//币种
                nCellRow = 11; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='Number'>" + DR2["Exchange_Rate2"].ToString() + "</Data></Cell>");//汇率
                decimal L_DecimalAmountDebit = AppGlobal.StrToDec(DR2["Primary_Debit_Amount"].ToString());
                decimal L_DecimalAmountCredit = AppGlobal.StrToDec(DR2["Primary_Credit_Amount"].ToString());
                // The original-currency amount is debit plus credit; debit 100 and credit 0 give
                // 100.
                decimal L_DecimalAmount = L_DecimalAmountDebit + L_DecimalAmountCredit;
                int intFXSign = 0;
                // Direction is 1 for a positive debit and 0 for a positive credit. The credit test
                // runs second and wins if both are positive; both zero gives 0.
                if (L_DecimalAmountDebit > 0)
                {
                    intFXSign = 1;
                }
                if (L_DecimalAmountCredit > 0)
                {
                    intFXSign = 0;
                }
                nCellRow = 12; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>" + intFXSign.ToString() + "</Data></Cell>");//方向
                nCellRow = 13; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='Number'>" + L_DecimalAmount.ToString() + "</Data></Cell>");//原币金额
                nCellRow = 14; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='Number'>" + DR2["Credit_Quantity"].ToString() + "</Data></Cell>");//数量
                nCellRow = 15; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='Number'>" + DR2["Unit_Price"].ToString() + "</Data></Cell>");//单价
                nCellRow = 16;
                // The test compares text, so only an amount that reads exactly "0" leaves column
                // 16 empty. With debit "0" and credit "250", the credit cell is written with
                // ss:Index='17'.
                if (DR2["Primary_Debit_Amount"].ToString() != "0")
                {
                    if (nCellIndexSign)
                    {
                        strCellIndex = " ss:Index='" + nCellRow.ToString() + "'";
                        nCellIndexSign = false;
                    }
                    Response.Write("<Cell" + strCellIndex + "><Data ss:Type='Number'>" + DR2["Primary_Debit_Amount"].ToString() + "</Data></Cell>"); 
                    strCellIndex = "";
                }
                else
                {
                    nCellIndexSign = true;
                }
                nCellRow = 17;
                if (DR2["Primary_Credit_Amount"].ToString() != "0")
                {
                    if (nCellIndexSign)
                    {
                        strCellIndex = " ss:Index='" + nCellRow.ToString() + "'";
                        nCellIndexSign = false;
                    }
                    Response.Write("<Cell" + strCellIndex + "><Data ss:Type='Number'>" + DR2["Primary_Credit_Amount"].ToString() + "</Data></Cell>"); 
                    strCellIndex = "";
                }
                else
                {
                    nCellIndexSign = true; 
                }
                nCellRow = 18;
                // With an empty preparer the column is left out and the next written cell carries
                // the index.
                if (strEnter != "")
                {
                    if (nCellIndexSign)
                    {
                        strCellIndex = " ss:Index='" + nCellRow.ToString() + "'";
                        nCellIndexSign = false;
                    }
                    Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>" + strEnter + "</Data></Cell>");//制单人
                    strCellIndex = "";
                }
                else
                {
                    nCellIndexSign = true;
                }
                // Posted-by and reviewed-by are never written. Setting the flag forces
                // ss:Index='21' on the attachment count.
                nCellRow = 19; nCellIndexSign = true;//过账人
                nCellRow = 20; nCellIndexSign = true;//审核人
                nCellRow = 21;//附件数量
                if (nCellIndexSign)
                {
                    strCellIndex = " ss:Index='" + nCellRow.ToString() + "'";
                    nCellIndexSign = false;
                }
                Response.Write("<Cell" + strCellIndex + "><Data ss:Type='Number'>0</Data></Cell>"); strCellIndex = "";
                // Column 22 follows 21 directly, so it needs no index.
                nCellRow = 22; Response.Write("<Cell" + strCellIndex + "><Data ss:Type='Boolean'>0</Data></Cell>");//过账标记
                // Column 23 is left out, so the deleted flag at 24 gets ss:Index='24'.
                nCellRow = 23; nCellIndexSign = true;//机制凭证模块
                nCellRow = 24;//删除标记
                if (nCellIndexSign)
                {
                    strCellIndex = " ss:Index='" + nCellRow.ToString() + "'";
                    nCellIndexSign = false;
                }
                Response.Write("<Cell" + strCellIndex + "><Data ss:Type='Boolean'>0</Data></Cell>");
                strCellIndex = "";
                // Columns 25 to 28 are left out; the cash-flow flag value 4 lands at column 29
                // through its index.
                nCellRow = 25; nCellIndexSign = true;//凭证序号
                nCellRow = 26; nCellIndexSign = true;//单位
                nCellRow = 27; nCellIndexSign = true;//参考信息
                nCellRow = 28; nCellIndexSign = true;//是否有现金流量
                nCellRow = 29;//现金流量标记
                if (nCellIndexSign)
                {
                    strCellIndex = " ss:Index='" + nCellRow.ToString() + "'";
                    nCellIndexSign = false;
                }
                Response.Write("<Cell" + strCellIndex + "><Data ss:Type='Number'>4</Data></Cell>"); strCellIndex = "";

                // Columns 30 to 32 are left out; the entry abstract is written again at 33 as the
                // auxiliary-account summary.
                nCellRow = 30; nCellIndexSign = true;//业务编号
                nCellRow = 31; nCellIndexSign = true;//结算方式
                nCellRow = 32; nCellIndexSign = true;//结算号
                nCellRow = 33;//辅助账摘要
                if (nCellIndexSign)
                {
                    strCellIndex = " ss:Index='" + nCellRow.ToString() + "'";
                    nCellIndexSign = false;
                }
                Response.Write("<Cell" + strCellIndex + ">" +
                    "<Data ss:Type='String'>" + DR2["Abstract"].ToString() + "</Data></Cell>");
                strCellIndex = "";

                //核算项目1
                string strAuName = DR2["Auxiliary_Name"].ToString();
                string strAuAccounting = DR2["Auxiliary_Accounting"].ToString();
                // GetFItem gives "name---code---label" segments joined by "||", in the order of
                // the entry's auxiliary names.
                string strFItem = GetFItem(strAuName, strAuAccounting);//核算项目
                
                // "||" becomes "$" only to allow a one-character split.
                strFItem = strFItem.Replace("||", "$"); string[] strFitemA = strFItem.Split(new char[] { '$' });
                for (int i = 0; i < strFitemA.Length; i++)
                {
                    string strFitemA2 = strFitemA[i].Replace("---", "$"); string[] strFitemAA = strFitemA2.Split(new char[] { '$' });
                    // Only segments with at least three parts are written, as three back-to-back
                    // cells from column 34 on; with two valid items they fill columns 34 to 39.
                    if (strFitemAA.Length > 2)
                    {
                        Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>" + strFitemAA[0] + "</Data></Cell>");
                        Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>" + strFitemAA[1] + "</Data></Cell>");
                        Response.Write("<Cell" + strCellIndex + "><Data ss:Type='String'>" + strFitemAA[2] + "</Data></Cell>");
                    }
                }

                // The remaining item columns and columns 58 to 65 are left out. The index puts the
                // date in column 66, however many item cells were written.
                nCellRow = 58; nCellIndexSign = true;//发票号
                nCellRow = 66;//辅助账业务日期
                if (nCellIndexSign)
                {
                    strCellIndex = " ss:Index='" + nCellRow.ToString() + "'";
                    nCellIndexSign = false;
                }
                Response.Write("<Cell" + strCellIndex + " ss:StyleID='date'><Data ss:Type='DateTime'>" + strPreparedDate + "</Data></Cell>");
                strCellIndex = "";
                // The due date column 67 stays empty; the flag is not used again for this row.
                nCellRow = 67; nCellIndexSign = true;//到期日

                Response.Write("</Row>");
                
                //--------------------------------------------------------------------------
                string strCash = DR2["OtherUserData"].ToString();//现金流量
                string strAccount_Code = DR2["Account_Code"].ToString();//科目
                string strFCash = GetFCashFlow(strCash, strAccount_Code);
                // A cash-flow row is added only when the text is present and the parser produced
                // at least one segment.
                if (strCash != "" && strFCash != "")
                {
                    blnSign = true;
                    // The cash-flow row starts its own gap tracking, independent of the voucher
                    // row just closed.
                    nCellIndexSign = false;
                    strCellIndex = "";
                    loopCashBuilder.Append("<Row ss:AutoFitHeight='1'>");
                    //---------------------------------------------------- 公司 记账日期 会计期间 凭证字  凭证号
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='String'>" + strCompany + "</Data></Cell>");
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='DateTime'>" + strPreparedDate + "</Data></Cell>");
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='Number'>" + strAccounting_Period + "</Data></Cell>");
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='String'>" + strVoucherType + "</Data></Cell>");
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='String'>" + strVoucher_ID + "</Data></Cell>");
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='String'>BB01</Data></Cell>");
                    //-- 分录号 对方分录号
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='String'></Data></Cell>");
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='String'></Data></Cell>");
                    //--主表信息：科目
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='String'>" + strAccount_Code + "</Data></Cell>");
                    //--原币 本位币 报告币 主表金额系数 附表金额系数
                    nCellRow = 10; nCellIndexSign = true;//附表信息
                    nCellRow = 11;//原币
                    if (nCellIndexSign)
                    {
                        strCellIndex = " ss:Index='" + nCellRow.ToString() + "'";
                        nCellIndexSign = false;
                    }
                    // The same debit-plus-credit amount fills the original, base and reporting
                    // currency columns 11 to 13.
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='Number'>" + L_DecimalAmount.ToString() + "</Data></Cell>");strCellIndex = "";
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='Number'>" + L_DecimalAmount.ToString() + "</Data></Cell>");
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='Number'>" + L_DecimalAmount.ToString() + "</Data></Cell>");
                    // Fixed values: main-table factor 1, sub-table factor 0, nature 外部.
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='String'>1</Data></Cell>");//主表金额系数
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='String'>0</Data></Cell>");//附表金额系数
                    //--性质 
                    loopCashBuilder.Append("<Cell" + strCellIndex + "><Data ss:Type='String'>外部</Data></Cell>");//性质
                    loopCashBuilder.Append("</Row>");
                }
                //--------------------------------------------------------------------------
            }
            Dt2.Dispose();
            // The voucher sheet is closed and flushed before the buffered cash-flow rows are
            // written.
            Response.Write("</Table>");
            Response.Write("</Worksheet>");
            Response.Flush();
            //________________________________________________________________________________________
            //输出现金流量
            Response.Write("<Worksheet ss:Name='现金流量'>");//表2 现金流量
            Response.Write("<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            Response.Write("<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < AddColumns.Length; i++)
            {
                //拼接列名
                Response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + AddColumns[i] + "</Data></Cell>");
            }
            Response.Write("</Row>");

            // Without any cash-flow entry the sheet holds only the header row.
            if (blnSign)
            {
                Response.Write(loopCashBuilder.ToString());
            }

            Response.Write("</Table>");
            Response.Write("</Worksheet>");
            Response.Flush();
            // The workbook element is closed last; Response.End then stops further page
            // processing.
            Response.Write("</Workbook>");
            Response.Flush();
            Response.End();
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="ExportFileName"></param>
        private void DownFile_Xls(string strSQL, string ExportFileName)
        {
            // The caller passes the name without an extension; ".xls" is added here and matches
            // the Excel 97-2003 save format.
            string fileName = ExportFileName + ".xls";
            HttpContext context = HttpContext.Current;
            // ~/Temp is created on first use so the workbook can be saved there.
            string dirPath = HttpContext.Current.Server.MapPath("~/Temp");
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            string expFilePath = string.Format("{0}/" + fileName, dirPath);
            // The workbook is written to disk in full before any bytes are sent.
            this.GetUFVoucher_Xls(strSQL, expFilePath);
            #region  下载
            string path = HttpContext.Current.Server.MapPath("~/Temp/" + fileName);
            // Only an existing file is sent. If it is not there, nothing is written and the method
            // returns to Page_Load.
            if (System.IO.File.Exists(path))
            {
                System.IO.FileInfo file = new System.IO.FileInfo(path);
                // Earlier output and headers are cleared so the response holds only the file.
                // Buffering is off, so the file streams as it is written.
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.ClearHeaders();
                HttpContext.Current.Response.Buffer = false;
                //以字符流的形式下载文件
                HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(Path.GetFileName(path), System.Text.Encoding.UTF8));
                // Content-Length comes from the saved file's size on disk.
                HttpContext.Current.Response.AppendHeader("Content-Length", file.Length.ToString());
                HttpContext.Current.Response.ContentType = "application/octet-stream";
                HttpContext.Current.Response.WriteFile(path);
                HttpContext.Current.Response.Flush();
                // Response.End stops the rest of the page once the file has been sent.
                HttpContext.Current.Response.End();
            }
            #endregion
            return;
        }
        #endregion

        /// <summary>
        /// 插入单元格
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="st"></param>
        /// <param name="value"></param>
        private static void putValue(Aspose.Cells.Cells cell, int row, int col, Aspose.Cells.Style st, object value)
        {
            // Row and column are 0-based. The value is stored first and the style set after it.
            cell[row, col].PutValue(value);
            cell[row, col].SetStyle(st);
        }

        #region【拼接数据-Excel方式】
        /// <summary>
        /// 获取凭证信息 
        /// 用AsposeCells.dll 插件输出
        /// </summary>
        /// <param name="FileName"></param>
        private void GetUFVoucher_Xls(string strSQL, string FileName)
        {
            // Builds the same two sheets as the XML builder, but cell by cell with 0-based column
            // counters instead of ss:Index gaps, and saves the result to FileName.
            Aspose.Cells.Workbook excel = new Aspose.Cells.Workbook();
            // The default sheets are removed, so index 0 is 凭证 and index 1 is 现金流量.
            excel.Worksheets.Clear();
            excel.Worksheets.Add("凭证");
            excel.Worksheets.Add("现金流量");

            //凭证列名
            string[] LoopColumns = { "公司", "记账日期", "业务日期", "会计期间", "凭证字", "凭证号", "分录号", "摘要", "科目",
                 "币种", "汇率", "方向", "原币金额", "数量", "单价", "借方金额", "贷方金额", "制单人", "过账人", "审核人", 
                 "附件数量", "过账标记", "机制凭证模块", "删除标记", "凭证序号", "单位", "参考信息", "是否有现金流量", "现金流量标记", 
                 "业务编号", "结算方式", "结算号", "辅助账摘要", "核算项目1", "编码1", "名称1", "核算项目2", "编码2", "名称2", 
                 "核算项目3", "编码3", "名称3", "核算项目4", "编码4", "名称4", "核算项目5", "编码5", "名称5", 
                 "核算项目6", "编码6", "名称6", "核算项目7", "编码7", "名称7", "核算项目8", "编码8", "名称8",
                 "发票号","换票证号","客户","费用类别","收款人","物料","账务组织","供应商","辅助账业务日期","到期日"};
            //现金流量列名
            string[] AddColumns = {"公司","记账日期","会计期间","凭证字","凭证号","币种","分录号", "对方分录号", "主表信息","附表信息","原币",
                  "本位币","报告币","主表金额系数","附表金额系数","性质","核算项目1","编码1","名称1","核算项目2","编码2","名称2",
            "核算项目3","编码3","名称3","核算项目4","编码4","名称4","核算项目5","编码5","名称5","核算项目6","编码6","名称6",
            "核算项目7","编码7","名称7","核算项目8","编码8","名称8"};

            //字体样式
            Aspose.Cells.Style style0 = excel.Styles[excel.Styles.Add()];
            // style0 is used only for the header cells of both sheets.
            style0.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style0.Font.Name = "宋体"; style0.Font.Size = 12;
            //字符串类型
            Aspose.Cells.Style style1 = excel.Styles[excel.Styles.Add()];
            style1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style1.Font.Name = "Arial"; style1.Font.Size = 10;
            //数字
            Aspose.Cells.Style style2 = excel.Styles[excel.Styles.Add()];
            style2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style1.Font.Name = "Arial"; 
            style2.Font.Size = 10;
            style2.Number = 49;
            //整数
            Aspose.Cells.Style style3 = excel.Styles[excel.Styles.Add()];
            style2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style1.Font.Name = "Arial";
            style2.Font.Size = 10;
            style2.Number = 1;
            //日期类型
            Aspose.Cells.Style style4 = excel.Styles[excel.Styles.Add()];
            style4.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style1.Font.Name = "Arial"; 
            style4.Font.Size = 10;
            // style4 carries the custom date format and is used for the date columns.
            style4.Custom = "yyyy/m/d";
            //======================================================================================
            int nCellRow = 0;
            int nCellCol = 0;
            Aspose.Cells.Worksheet sheet1 = excel.Worksheets[0];
            Aspose.Cells.Cells cells1 = sheet1.Cells;
            //凭证
            for (int i = 0; i < LoopColumns.Length; i++)
            {
                //拼接列名
                putValue(cells1, nCellRow, i, style0, LoopColumns[i]);
            }
            //现金流量
            Aspose.Cells.Worksheet sheet2 = excel.Worksheets[1];
            Aspose.Cells.Cells cells2 = sheet2.Cells;
            for (int i = 0; i < AddColumns.Length; i++)
            {
                // The cash-flow sheet gets its 40 header cells in row 0 too, whether or not any
                // entry has cash flow.
                putValue(cells2, nCellRow, i, style0, AddColumns[i]);
            }
            //--------------------------------------------------------------------------------------
            string strVoucherID = "";  //凭证号
            string strCompany = "";//公司
            string strVoucherType = "";  //GL凭证类别 1，付款 2，收款 3，调整 4，结转
            string strFiscal_Year = "";//会计年份
            string strAccounting_Period = "";//会计月份
            string strVoucher_ID = "";
            string strEnter = "";
            string strPreparedDate = "";

            //--------------------------------------------------------------------------------------
            //临时存储，每行凭证的现金流量
            System.Text.StringBuilder sbCashRow = new System.Text.StringBuilder("");
            //--------------------------------------------------------------------------------------
            //取值 凭证头表
            System.Data.DataTable Dt = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, "");
            if (Dt.Rows.Count > 0)
            {
                System.Data.DataRow DR = Dt.Rows[0];
                //--------------------------------- 取值 ---------------------------------------------
                strVoucherID = DR["VoucherID"].ToString();  //GL凭证号
                strCompany = DR["Company"].ToString();//公司
                strVoucherType = DR["Voucher_Type"].ToString();  //GL凭证类别 1，付款 2，收款 3，调整 4，结转
                strFiscal_Year = DR["Fiscal_Year"].ToString();//会计年份
                // The period passes through StrToInt and back to text before it is written.
                strAccounting_Period = AppGlobal.StrToInt(DR["Accounting_Period"].ToString()).ToString();//会计月份
                strVoucher_ID = DR["Voucher_ID"].ToString();
                strEnter = DR["Enter"].ToString();
                // The prepared date is written as "yyyy/MM/dd" text.
                strPreparedDate = AppGlobal.StrToDate(DR["PreparedDate"].ToString()).ToString("yyyy/MM/dd");
            }
            Dt.Dispose();
            //======================================================================================
            int intEntryID = 0;
            //根据条件查询出表数据
            System.Data.DataTable Dt2 = new VelneRo(LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL, "", intEntryID);
            //取值 凭证行表
            foreach (System.Data.DataRow DR2 in Dt2.Rows)
            {
                // Each entry takes the next row, so the first entry is row 1.
                nCellRow++;
                nCellCol = 0;
                //输出行数据
                putValue(cells1, nCellRow, nCellCol, style2, strCompany); nCellCol++;//公司
                putValue(cells1, nCellRow, nCellCol, style4, strPreparedDate); nCellCol++;//记账日期
                putValue(cells1, nCellRow, nCellCol, style4, strPreparedDate); nCellCol++;//业务日期
                putValue(cells1, nCellRow, nCellCol, style3, strAccounting_Period); nCellCol++;//会计期间
                putValue(cells1, nCellRow, nCellCol, style2, strVoucherType); nCellCol++;//凭证字
                int intEntry_ID = AppGlobal.StrToInt(DR2["Entry_ID"].ToString());
                putValue(cells1, nCellRow, nCellCol, style2, strVoucher_ID); nCellCol++;//凭证号
                putValue(cells1, nCellRow, nCellCol, style3, intEntry_ID.ToString()); nCellCol++;//分录号
                putValue(cells1, nCellRow, nCellCol, style2, DR2["Abstract"].ToString()); nCellCol++;//摘要
                putValue(cells1, nCellRow, nCellCol, style2, DR2["Account_Code"].ToString()); nCellCol++;//科目
                putValue(cells1, nCellRow, nCellCol, style2, "BB01"); nCellCol++;//币种
                decimal L_DecimalAmountDebit = AppGlobal.StrToDec(DR2["Primary_Debit_Amount"].ToString());
                decimal L_DecimalAmountCredit = AppGlobal.StrToDec(DR2["Primary_Credit_Amount"].ToString());
                decimal L_DecimalAmount = L_DecimalAmountDebit + L_DecimalAmountCredit;
                int intFXSign = 0;
                if (L_DecimalAmountDebit > 0)
                {
                    intFXSign = 1;
                }
                if (L_DecimalAmountCredit > 0)
                {
                    intFXSign = 0;
                }
                // The exchange rate is always "1" here, while the XML builder writes
                // Exchange_Rate2.
                putValue(cells1, nCellRow, nCellCol, style3, "1"); nCellCol++;//汇率
                putValue(cells1, nCellRow, nCellCol, style2, intFXSign.ToString()); nCellCol++;//方向
                putValue(cells1, nCellRow, nCellCol, style3, L_DecimalAmount.ToString()); nCellCol++;//原币金额
                putValue(cells1, nCellRow, nCellCol, style3, DR2["Credit_Quantity"].ToString()); nCellCol++;//数量
                putValue(cells1, nCellRow, nCellCol, style3, DR2["Unit_Price"].ToString()); nCellCol++;//单价
                // Here the amount is compared as a number, so any zero text leaves the debit cell
                // empty. The counter still moves on so later columns stay aligned.
                if (AppGlobal.StrToDec(DR2["Primary_Debit_Amount"].ToString()) != 0)
                {
                    putValue(cells1, nCellRow, nCellCol, style3, DR2["Primary_Debit_Amount"].ToString());
                }
                nCellCol++;//借方金额
                if (AppGlobal.StrToDec(DR2["Primary_Credit_Amount"].ToString()) != 0)
                {
                    putValue(cells1, nCellRow, nCellCol, style3, DR2["Primary_Credit_Amount"].ToString());
                } 
                nCellCol++;//贷方金额
                // An empty preparer leaves column 17 blank. Posted-by and reviewed-by (18, 19) are
                // always skipped.
                if (strEnter != "")
                {
                    putValue(cells1, nCellRow, nCellCol, style2, strEnter);
                } 
                nCellCol++;//制单人
                nCellCol++;//过账人
                nCellCol++;//审核人
                // Attachment count 0 at column 20, posted flag FALSE at 21, deleted flag FALSE at
                // 23; column 22 stays empty.
                putValue(cells1, nCellRow, nCellCol, style3, "0"); nCellCol++;//附件数量
                putValue(cells1, nCellRow, nCellCol, style2, "FALSE"); nCellCol++;//过账标记
                nCellCol++;//机制凭证模块
                putValue(cells1, nCellRow, nCellCol, style3, "FALSE"); nCellCol++;//删除标记
                nCellCol++;//凭证序号
                nCellCol++;//单位
                nCellCol++;//参考信息
                nCellCol++;//是否有现金流量
                // Columns 24 to 27 stay empty and the cash-flow flag 4 goes in column 28; columns
                // 29 to 31 are then skipped.
                putValue(cells1, nCellRow, nCellCol, style3, "4"); nCellCol++;//现金流量标记
                nCellCol++;//业务编号
                nCellCol++;//结算方式
                nCellCol++;//结算号
                // The entry abstract is repeated at column 32 as the auxiliary-account summary.
                putValue(cells1, nCellRow, nCellCol, style2, DR2["Abstract"].ToString()); nCellCol++;//辅助账摘要
                //核算项目1
                string strAuName = DR2["Auxiliary_Name"].ToString();
                string strAuAccounting = DR2["Auxiliary_Accounting"].ToString();
                string strFItem = GetFItem(strAuName, strAuAccounting);//核算项目
                // Item triples start at column 33; every segment with at least three parts adds
                // three columns.
                strFItem = strFItem.Replace("||", "$"); string[] strFitemA = strFItem.Split(new char[] { '$' });
                for (int i = 0; i < strFitemA.Length; i++)
                {
                    string strFitemA2 = strFitemA[i].Replace("---", "$"); string[] strFitemAA = strFitemA2.Split(new char[] { '$' });
                    if (strFitemAA.Length > 2)
                    {
                        putValue(cells1, nCellRow, nCellCol, style2, strFitemAA[0]); nCellCol++;
                        putValue(cells1, nCellRow, nCellCol, style2, strFitemAA[1]); nCellCol++;
                        putValue(cells1, nCellRow, nCellCol, style2, strFitemAA[2]); nCellCol++;
                    }
                }

                //核算项目1		编码1	名称1
                //核算项目2		编码2	名称2
                //核算项目3		编码3	名称3
                //核算项目4		编码4	名称4
                //核算项目5		编码5	名称5
                //核算项目6		编码6	名称6
                //核算项目7		编码7	名称7
                //核算项目8		编码8	名称8

                //发票号		换票证号	客户
                //费用类别		收款人	物料
                //账务组织		供应商	辅助账业务日期
                //到期日
                nCellCol = 57; nCellCol++; nCellCol++; nCellCol++; nCellCol++; nCellCol++; nCellCol++;
                //供应商
                nCellCol++;
                nCellCol++;
                // Resetting to 57 and adding eight lands on index 65, the 辅助账业务日期 header, whatever
                // number of item cells were written.
                putValue(cells1, nCellRow, nCellCol, style4, strPreparedDate); nCellCol++;//辅助账业务日期
                // The due date column 66 stays empty.
                nCellCol++;

                //--------------------------------------------------------------------------
                string strCash = DR2["OtherUserData"].ToString();//现金流量
                string strAccount_Code = DR2["Account_Code"].ToString();//科目
                //获取现金流量
                string strFCash = GetFCashFlow(strCash, strAccount_Code);
                //如果有现金流量，添加至【现金流量】SHEET
                if (strCash != "" && strFCash != "")
                {
                    // The cash-flow row uses the same row number as its entry, so the rows line up
                    // across sheets and entries without cash flow leave that row empty in the
                    // second sheet.
                    nCellCol = 0;
                    putValue(cells2, nCellRow, nCellCol, style2, strCompany); nCellCol++;
                    putValue(cells2, nCellRow, nCellCol, style4, strPreparedDate); nCellCol++;
                    putValue(cells2, nCellRow, nCellCol, style3, strAccounting_Period); nCellCol++;
                    putValue(cells2, nCellRow, nCellCol, style2, strVoucherType); nCellCol++;
                    putValue(cells2, nCellRow, nCellCol, style2, strVoucher_ID); nCellCol++;
                    putValue(cells2, nCellRow, nCellCol, style2, "BB01"); nCellCol++;
                    // Entry and counter-entry numbers (6, 7) stay empty, the account goes in 8 and
                    // the sub-table column 9 stays empty.
                    nCellCol++;//分录号
                    nCellCol++;//对方分录号
                    putValue(cells2, nCellRow, nCellCol, style2, strAccount_Code); nCellCol++;//主表信息：科目
                    nCellCol++;//附表信息
                    // The same debit-plus-credit amount fills the original, base and reporting
                    // currency columns 10 to 12.
                    putValue(cells2, nCellRow, nCellCol, style3, L_DecimalAmount.ToString()); nCellCol++;//原币
                    putValue(cells2, nCellRow, nCellCol, style3, L_DecimalAmount.ToString()); nCellCol++;//本位币
                    putValue(cells2, nCellRow, nCellCol, style3, L_DecimalAmount.ToString()); nCellCol++;//报告币
                    putValue(cells2, nCellRow, nCellCol, style2, "1"); nCellCol++;//主表金额系数
                    putValue(cells2, nCellRow, nCellCol, style2, "0"); nCellCol++;//附表金额系数
                    putValue(cells2, nCellRow, nCellCol, style2, "外部"); nCellCol++;//性质
                }
                //--------------------------------------------------------------------------
            }
            Dt2.Dispose();
            // The workbook is saved in Excel 97-2003 format, which matches the ".xls" name that
            // DownFile_Xls sends.
            excel.Save(FileName, Aspose.Cells.SaveFormat.Excel97To2003);
        } 
        #endregion
    }
}
