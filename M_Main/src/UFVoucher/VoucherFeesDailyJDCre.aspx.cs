/*
 * Streams one stored ledger voucher to the browser as an Excel XML spreadsheet download laid out
 * in a general-ledger voucher import format. Page_Load reads the voucher id from the request,
 * builds a SQL filter fragment and a file name from the voucher head, then hands both to
 * GetUFVoucher_Xls. That method writes a fixed schema worksheet and then a data worksheet with one
 * row per voucher entry. For each entry it calls GetFItem and GetFCashFlow to flatten the stored
 * auxiliary-item and cash-flow markup into delimited text cells. The response is cleared first and
 * ended last, so the download carries only the workbook.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessRule;

namespace M_Main.UFVoucher
{
    /// <summary>
    /// 用友U8生成收费收款日报核对记录明细用友总账凭证
    /// </summary>
    public partial class VoucherFeesDailyJDCre : Libraries.BasePage
    {
        #region 页面加载时
        /// <summary>
        /// 页面加载时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void Page_Load(object sender, System.EventArgs e)
        {
            // The export runs only on the first GET; a postback to this page writes nothing.
            if (!Page.IsPostBack)
            {
                // mVoucherID, mCompany and mVoucher_Type are read from the head row here, but only
                // year and period feed the file name.
                long mVID = 0;
                string mVoucherID = "";
                string mCompany = "";
                string mVoucher_Type = "";
                string mFiscal_Year = "";
                string mAccounting_Period = "";

                // If VID is missing, mVID stays 0 and the filter below selects VID = 0.
                if (Request["VID"] != null)
                {
                    mVID = AppGlobal.StrToLong(Request["VID"].ToString());
                }

                // This is a filter fragment starting with " and ", handed unchanged to the head
                // and entry queries. mVID is a long, so the text holds only digits, e.g. VID=57
                // gives " and VID = 57 ".
                string SQL = " and VID = " + mVID.ToString() + " ";
                VelneRo BR = new VelneRo(LoginSQLConnStr);
                // The head query runs here only to get year and period for the file name;
                // GetUFVoucher_Xls queries the head again with the same filter.
                DataTable table = BR.UFVoucher_Head_Filter(SQL, ""); // 凭证头信息
                // When no head row matches, year and period stay empty, and the file name becomes
                // "UF___" plus the code.
                if (table.Rows.Count > 0)
                {
                    DataRow row = table.Rows[0];
                    mVoucherID = row["VoucherID"].ToString();
                    mCompany = row["Company"].ToString();
                    mVoucher_Type = row["Voucher_Type"].ToString();
                    mFiscal_Year = row["Fiscal_Year"].ToString();
                    mAccounting_Period = row["Accounting_Period"].ToString();
                }
                // The table is disposed once its values are copied into the local strings.
                table.Dispose();

                // The suffix comes from VelneRo.BulidAutoDateCode with argument 4, called on an
                // instance built without the connection string.
                string mCode = new VelneRo().BulidAutoDateCode(4);
                // For example, year "2023", period "5" and code X give "UF_2023_5_X"; ".xls" is
                // appended later in the Content-Disposition header.
                string mFileName = "UF_" + mFiscal_Year + "_" + mAccounting_Period + "_" + mCode;
                // GetUFVoucher_Xls ends the response, so nothing else in the page lifecycle writes
                // output after it.
                GetUFVoucher_Xls(Page, SQL, mFileName);  
            }
        }
        #endregion

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent runs first, so Page_Load is attached to Load before base
            // initialization continues.
            base.OnInit(e);
        }
        
        /// <summary>
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改
        ///		此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 根据明细金额合计相等的核算项目生成新分录
        /// <summary>
        /// 根据明细金额合计相等的核算项目生成新分录
        /// </summary>
        /// <returns></returns>
        private string GetFItem(string strName, string strValue)
        {
            // An empty result is returned when either input is empty, when the two lists differ in
            // length, or when no name carries a full-width colon.
            string mFItem = "";

            // strName is expected as bracketed items like "【部门：A】【客户】", and strValue as a sequence
            // of escaped "$<$item name=\"…\"$>$…$<$/item$>$" elements.
            if ((strName != "") && (strValue != ""))
            {
                // Plain commas inside names become full-width "，" so that the comma used as the
                // item separator below is unambiguous.
                strName = strName.Replace(",", "，");
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                // Trace: "【部门：A】【客户】" becomes "部门：A,客户" and splits into ["部门：A", "客户"].
                string[] mArrName = strName.Split(',');

                // Commas in values are likewise made full-width before the separator commas are
                // inserted.
                strValue = strValue.Replace(",", "，");
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                // Each item ends as "name---code". For example, two items 部门/01 and 客户/C1 become
                // "部门---01,客户---C1".
                strValue = strValue.Replace("\"$>$", "---");
                string[] mArrValue = strValue.Split(',');

                // Names and values are paired by position, so a count mismatch drops the whole
                // auxiliary string rather than pairing it wrongly.
                if ((mArrName.Length == mArrValue.Length) && (mArrValue.Length != 0))
                {
                    for (int i = 0; i < mArrName.Length; i++)
                    {
                        // Only names with a full-width colon after at least one character are
                        // emitted; an item like "客户" is skipped even though its value exists.
                        if (mArrName[i].IndexOf("：") > 0) // 合计相等的核算项目生成新分录
                        {
                            // The text before the colon must equal the value's item name. If it
                            // does, the text after the colon is appended as a third part, e.g.
                            // "部门---01" plus "部门：A" gives "部门---01---A".
                            if (mArrName[i].Substring(0, mArrName[i].IndexOf("：")) == mArrValue[i].Substring(0, mArrValue[i].IndexOf("---")))
                            {
                                mArrValue[i] = mArrValue[i] + "---" + mArrName[i].Substring(mArrName[i].IndexOf("：")+1);
                            }

                            // Emitted items are joined with "||", so the trace above returns
                            // "部门---01---A" alone, since "客户" was skipped.
                            if (mFItem != "")
                            {
                                mFItem = mFItem + "||" + mArrValue[i];
                            }
                            else
                            {
                                mFItem = mArrValue[i];
                            }
                        }
                    }
                }
            }

            // The result goes straight into the FItem cell without escaping.
            return mFItem;
        }
        #endregion

        #region 根据凭证信息分录现金流量生成凭证现金流量
        /// <summary>
        /// 根据凭证信息分录现金流量生成凭证现金流量
        /// </summary>
        /// <returns></returns>
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            // An empty input or no usable case gives an empty string, which leaves the FCashFlow
            // cell empty.
            string mFCashFlow = "";

            // strCash holds escaped cashflowcase elements, each with money, moneyass, moneymain
            // and pk_cashflow children in that order; the replacements rely on that adjacency.
            if (strCash != "")
            {
                // Source commas become full-width so that only the case separators inserted next
                // split the string.
                strCash = strCash.Replace(",", "，");
                // Adjacent cases are split by a comma, and inside a case the child boundaries
                // below become full-width colons.
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                strCash = strCash.Replace("$<$money$>$", "");
                strCash = strCash.Replace("$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace("$<$cashflowcase$>$", "");
                strCash = strCash.Replace("$<$/cashflowcase$>$", "");
                // Trace: one case with money 100, moneyass 0, moneymain 100 and pk_cashflow C01
                // reduces to "100：0：100：C01".
                string[] mArrCash = strCash.Split(',');

                if (mArrCash.Length != 0)
                {
                    for (int i = 0; i < mArrCash.Length; i++)
                    {
                        // Parts are [0] money, [1] moneyass, [2] moneymain and [3] pk_cashflow;
                        // moneyass is not used in the output.
                        string[] mArrCashName = mArrCash[i].ToString().Split('：');

                        // A case with fewer than four parts is skipped silently.
                        if (mArrCashName.Length > 3)
                        {
                            // An empty cash-flow code is written as "*".
                            if (mArrCashName[3] == "")
                            {
                                mArrCashName[3] = "*";
                            }

                            // Each case becomes
                            // "0---account---code---*---RMB---money---moneymain", and cases are
                            // joined with commas. With account 1001 the trace gives
                            // "0---1001---C01---*---RMB---100---100".
                            if (mFCashFlow != "")
                            {
                                mFCashFlow = mFCashFlow + ",0---" + strAccount_Code + "---" + mArrCashName[3] + "---*---RMB---" + mArrCashName[0] + "---" + mArrCashName[2];
                            }
                            else
                            {
                                mFCashFlow = "0---" + strAccount_Code + "---" + mArrCashName[3] + "---*---RMB---" + mArrCashName[0] + "---" + mArrCashName[2];
                            }
                        }
                    }
                }
            }

            // The account code is the entry's Account_Code, so every case of one entry carries the
            // same account.
            return mFCashFlow;
        }
        #endregion

        #region 按用友U8总账凭证格式导出Excel(直接生成按用友U8总账凭证格式,可直接导入总账中)
        /// <summary>
        /// 按用友U8总账凭证格式导出Excel(直接生成按用友U8总账凭证格式,可直接导入总账中)
        /// </summary>
        /// <param name="Page">Page</param>
        /// <param name="strSQL">SQL语句</param>
        /// <param name="ExportFileName">导出EXCEL文件名</param>
        /// <returns>void</returns>
        private void GetUFVoucher_Xls(System.Web.UI.Page Pages, string strSQL, string ExportFileName)
        {
            /*********************************** 用友U8总账凭证格式 ***********************************/
            string[] strRow1 = { "FType", "FKey", "FFieldName", "FCaption", "FValueType", "FNeedSave", "FColIndex", "FSrcTableName", "FSrcFieldName", "FExpFieldName", "FImpFieldName", "FDefaultVal", "FSearch", "FItemPageName", "FTrueType", "FPrecision", "FSearchName", "FIsShownList", "FViewMask", "FPage" };
            // Rows 2 to 4 fill only the first, second and fourth of strRow1's twenty columns; the
            // third cell is written empty.
            string[] strRow2 = { "ClassInfo", "ClassType", "", "VoucherData" };
            string[] strRow3 = { "ClassInfo", "ClassTypeID", "", "123" };
            string[] strRow4 = { "PageInfo", "Page1", "", "Page1" };
            // Each row is {column index, field key, caption, type}. Its 36 rows match strCol one
            // to one in the same order, and the FieldInfo loop below depends on that count.
            string[,] strRow5 = { 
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
                                  {"38","FCashFlow","现金流量","Varchar(255)"}                              
                                };
            // These 36 names head the Page1 sheet, and every data row writes exactly 36 cells in
            // this order.
            string[] strCol = { "FDate", "FYear", "FPeriod", "FGroupID", "FNumber", "FAccountNum", "FAccountName", "FCurrencyNum", "FCurrencyName", "FAmountFor", "FDebit", "FCredit", "FPreparerID", "FCheckerID", "FApproveID", "FCashierID", "FHandler", "FSettleTypeID", "FSettleNo", "FExplanation", "FQuantity", "FMeasureUnitID", "FUnitPrice", "FReference", "FTransDate", "FTransNo", "FAttachments", "FSerialNum", "FObjectName", "FParameter", "FExchangeRate", "FEntryID", "FItem", "FPosted", "FInternalInd", "FCashFlow" };

            /********************************** Excel 创建固定信息 **************************************/
            HttpResponse Resp = Pages.Response;
            // Clearing drops any markup already buffered, so the download starts with the XML
            // declaration.
            Resp.Clear();

            // Only browsers reporting "MSIE" get the URL-encoded name; others receive the name as
            // built.
            if (Request.Browser.Browser.IndexOf("MSIE") > -1)  // 得到浏览器
            {
                ExportFileName = Server.UrlEncode(ExportFileName);  // 兼容IE中会出现乱码文件名
            }

            string strCreated = System.DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");
            Resp.ClearContent();
            // With buffering on, output stays on the server until the Flush calls below.
            Resp.BufferOutput = true;
            Resp.Charset = "utf-8";
            // The body is XML that Excel recognizes through the mso-application instruction, even
            // though the file name ends in ".xls".
            Resp.ContentType = "text/xml";
            Resp.ContentEncoding = System.Text.Encoding.UTF8;
            Resp.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");

            // The workbook is written as one XML document: the first sheet is a field schema and
            // the second holds the data.
            Resp.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");
            Resp.Write("\r\n<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' \r\n      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' \r\n      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");
            Resp.Write("\r\n<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
            Resp.Write("\r\n<LastAuthor>*</LastAuthor><Created>" + strCreated + "</Created><Version>1</Version>");
            Resp.Write("\r\n</DocumentProperties>");
            // The 'border' style sets NumberFormat '@', which shows cells as text; 'Header' has no
            // number format.
            Resp.Write("\r\n<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>\r\n      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
            Resp.Write("<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            Resp.Write("<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
            Resp.Write("</Styles>");

            // The t_Schema sheet describes each Page1 column with one FieldInfo row under the
            // header in strRow1.
            Resp.Write("\r\n<Worksheet ss:Name='t_Schema'>");
            Resp.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");

            /********************************** 二. 全局配置与栏目显示样式 **************************************/
            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            // This header row names the twenty columns that every FieldInfo row fills in order.
            for (int i = 0; i < strRow1.Length; i++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strRow1[i] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");

            // These three rows write the class and page settings from strRow2 to strRow4.
            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < strRow2.Length; i++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strRow2[i] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");

            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < strRow3.Length; i++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strRow3[i] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");

            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < strRow4.Length; i++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strRow4[i] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");

            // The bound 36 is the row count of strRow5; adding or removing a field means changing
            // strRow5, strCol, this bound and the data row cells together.
            for (int i = 0; i < 36; i++)
            {
                Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");

                // The twenty cells follow strRow1: FType, FKey and FFieldName, caption, value
                // type, an empty FNeedSave, then FColIndex from column 0 of strRow5.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>FieldInfo</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strRow5[i, 1] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strRow5[i, 1] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strRow5[i, 2] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strRow5[i, 3] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strRow5[i, 0] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // FExpFieldName and FImpFieldName both repeat the field key.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strRow5[i, 1] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strRow5[i, 1] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // FSearch is written as 0, and FPrecision, FSearchName, FIsShownList and FViewMask
                // follow as 0.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + 0 + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + 0 + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + 0 + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + 0 + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + 0 + "</Data></Cell>");
                // FPage is 1, placing every field on the Page1 sheet opened below.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + 1 + "</Data></Cell>");

                Resp.Write("\r\n</Row>");
            }

            Resp.Write("\r\n</Table>");
            Resp.Write("\r\n</Worksheet>");
            // The finished schema sheet is sent before the database is read for entries.
            Resp.Flush();

            /********************************** 三. 界面显示表格栏目设置 **************************************/
            Resp.Write("\r\n<Worksheet ss:Name='Page1'>");
            Resp.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");

            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < strCol.Length; i++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strCol[i] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");

            /********************************** 四. 导出数据 **************************************/
            string mVID = "";
            string mCompany = "";
            string mVoucher_Type = "";
            string mFiscal_Year = "";
            string mAccounting_Period = "";
            string mVoucher_ID = "";
            string mEnter = "";
            string mPrepareDate = "";

            /********* 4.1 凭证头信息 **********/
            VelneRo BR = new VelneRo(LoginSQLConnStr);
            // Head values are copied once and repeated on every entry row. If no head matches,
            // they stay empty, and the Number cells for year, period and number hold empty text.
            DataTable tableHead = BR.UFVoucher_Head_Filter(strSQL, ""); // 凭证头信息
            if (tableHead.Rows.Count > 0)
            {
                DataRow rowHead = tableHead.Rows[0];
                mVID = rowHead["VoucherID"].ToString();
                mCompany = rowHead["Company"].ToString();
                mVoucher_Type = rowHead["Voucher_Type"].ToString();
                mFiscal_Year = rowHead["Fiscal_Year"].ToString();
                mAccounting_Period = rowHead["Accounting_Period"].ToString();
                mVoucher_ID = rowHead["Voucher_ID"].ToString();
                mEnter = rowHead["Enter"].ToString();
                // PreparedDate is converted with AppGlobal.StrDateToDate and used for both FDate
                // and FTransDate.
                mPrepareDate = AppGlobal.StrDateToDate(rowHead["PreparedDate"].ToString());
            }
            tableHead.Dispose();

            /********* 4.2 凭证明细信息 **********/
            int mOrderID = 0;
            // mOrderID is always 0 here and is passed to the entry query as is.
            DataTable table = BR.UFVoucher_Entry_Filter(strSQL, "", mOrderID);
            // Each entry produces exactly 36 cells in strCol order, matching the header and the
            // schema rows.
            foreach (DataRow dr in table.Rows)
            {
                Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + mPrepareDate + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + mFiscal_Year + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + mAccounting_Period + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + mVoucher_Type + "</Data></Cell>");
                // FNumber comes from the head's Voucher_ID, not from the VoucherID column read
                // into mVID.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + mVoucher_ID + "</Data></Cell>");

                decimal mDebit = AppGlobal.StrToDec(dr["Primary_Debit_Amount"].ToString());
                decimal mCredit = AppGlobal.StrToDec(dr["Primary_Credit_Amount"].ToString());
                // FAmountFor is debit plus credit. For example, debit 150 and credit 0 give 150,
                // so it holds the entry's one-sided amount as a positive sum.
                decimal mAmount = mDebit + mCredit;

                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + dr["Account_Code"].ToString() + "</Data></Cell>");
                // SubjName and Abstract go through SecurityElement.Escape, so characters such as <
                // and & become XML entities instead of breaking the markup.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(dr["SubjName"].ToString()) + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>RMB</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>人民币</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + mAmount.ToString() + "</Data></Cell>");

                // The debit and credit cells use the raw column text, not the converted decimals.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr["Primary_Debit_Amount"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr["Primary_Credit_Amount"].ToString() + "</Data></Cell>");

                // FPreparerID is the head's Enter value. The checker, approver and cashier are
                // written as "NONE", and FHandler as empty.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + mEnter + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(dr["Abstract"].ToString()) + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr["Credit_Quantity"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr["Unit_Price"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + mPrepareDate + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");

                // FSerialNum repeats the voucher number, and FObjectName and FParameter follow as
                // empty cells.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + mVoucher_ID + "</Data></Cell>");

                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");

                // Entry_ID is shifted down by one, so the first stored entry, numbered 1, is
                // written as FEntryID 0.
                int mEntry_ID = AppGlobal.StrToInt(dr["Entry_ID"].ToString()) - 1;
                string mAuxiliary_Name = dr["Auxiliary_Name"].ToString(); // 核算项目名称
                string mAuxiliary_Accounting = dr["Auxiliary_Accounting"].ToString(); // 核算项目核算值
                string mOtherUserData = dr["OtherUserData"].ToString(); // 现金流量
                string mAccount_Code = dr["Account_Code"].ToString(); // 会计科目
                string mCashFlowCode = dr["CashFlowCode"].ToString(); 
                string mCashFlowName = dr["CashFlowName"].ToString();
                int mVouchSetType = AppGlobal.StrToInt(dr["VouchSetType"].ToString());

                // Auxiliary_Name holds the bracketed names and Auxiliary_Accounting the item
                // markup that GetFItem pairs by position.
                string mFItem = GetFItem(mAuxiliary_Name, mAuxiliary_Accounting); // 根据明细金额合计相等的核算项目生成新分录
                // OtherUserData carries the cash-flow markup, tagged with this entry's account
                // code.
                string mFCashFlow = GetFCashFlow(mOtherUserData, mAccount_Code);

                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr["Exchange_Rate2"].ToString() + "</Data></Cell>");

                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + mEntry_ID + "</Data></Cell>");
                // The FItem text uses "---" between parts and "||" between items, as built in
                // GetFItem.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + mFItem + "</Data></Cell>");

                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // FCashFlow follows FPosted 0 and an empty FInternalInd, and it closes the row's
                // 36 cells.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + mFCashFlow + "</Data></Cell>");
               
                Resp.Write("\r\n</Row>");
            }
            // The entry table is disposed only after every row has been written to the response.
            table.Dispose();

            Resp.Write("\r\n</Table>");
            Resp.Write("\r\n</Worksheet>");
            Resp.Flush();
            // The closing Workbook tag is flushed separately after the data sheet, completing the
            // XML document.
            Resp.Write("\r\n</Workbook>");
            Resp.Flush();

            // Ending the response stops page processing here, so no page markup is appended after
            // the workbook.
            Resp.End();
        }
        #endregion
    }
}
