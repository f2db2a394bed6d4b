/*
 * Streams one accounting voucher, picked by the VID request value, to the browser as an Excel XML
 * Spreadsheet attachment with an .xls name. Page_Load reads the voucher header to build the file
 * name and then passes the same VID filter to GetUFVoucher_Xls. That method queries the header and
 * the entries again and writes the workbook straight into the response: a t_Schema sheet that
 * describes 36 fields, then a Page1 sheet with one row per entry. GetFItem and GetFCashFlow turn
 * each entry's auxiliary-accounting and cash-flow text, whose tags are marked with "$<$" and
 * "$>$", into the delimited strings written to two of those columns. The export runs only on a
 * non-postback request and ends the response when it is done.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Dapper;
using System.Data.SqlClient;
using System.Text;

namespace M_Main.UFVoucherNew
{
    /// <summary>
    /// The whole response of this page is the workbook written during Page_Load; Resp.Clear and
    /// Resp.End in GetUFVoucher_Xls keep any page markup out of the file.
    /// </summary>
    public class VoucherFeesDailyCustJDCre : Libraries.BasePage
    { 
        #region Client_Save_Xls

        /// <summary>
        /// Builds the filter and the file name, then starts the export. For example, VID 42 with
        /// fiscal year FY and period P gives the filter " and VID = 42 " and a name starting
        /// "UF_FY_P_", followed by the code from BulidAutoDateCode(4).
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // A postback produces nothing; only a first, non-postback request runs the export.
            if (!Page.IsPostBack)
            {
                long lgVID = 0;
                string strVoucherID = "";
                string strCompany = "";
                string strVoucherType = "";
                string strFiscalYear = "";
                string strPeriod = "";

                // Request[...] looks in the query string, form, cookies and server variables. A
                // missing VID leaves lgVID at 0, so the filter becomes " and VID = 0 ".
                if (Request["VID"] != null)
                {
                    lgVID = AppGlobal.StrToLong(Request["VID"].ToString());
                }


                // The fragment is built from the parsed long, so it holds only a number's digits
                // and sign, never the raw request text.
                string strfilter = " and VID = " + lgVID.ToString() + " ";

                ////获取表头信息
                DataTable UFVoucher_Headdt = new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Head_Filter(strfilter, "");
                // Only the first header row is read. If no row matches, the year and period stay
                // empty and the file name becomes "UF___" plus the date code.
                if (UFVoucher_Headdt.Rows.Count > 0)
                {
                    System.Data.DataRow drUFVoucher = UFVoucher_Headdt.Rows[0];

                    strVoucherID = drUFVoucher["VoucherID"].ToString();   //单据编号
                    strCompany = drUFVoucher["Company"].ToString();       //公司
                    strVoucherType = drUFVoucher["Voucher_Type"].ToString();   //凭证类型
                    strFiscalYear = drUFVoucher["Fiscal_Year"].ToString();    //会计年度
                    strPeriod = drUFVoucher["Accounting_Period"].ToString();  //会计期间
                }
                UFVoucher_Headdt.Dispose();

                string strDateAuto = new BusinessRule.VelneRo().BulidAutoDateCode(4);

                //Filename
                string ExportFileName = "UF_" + strFiscalYear + "_" + strPeriod + "_" + strDateAuto;

                // The export receives the filter string, not these header values, and re-reads the
                // header itself; ".xls" is appended to ExportFileName there.
                GetUFVoucher_Xls(this.Page, strfilter, ExportFileName);
            }
        }

 
        #region Web 窗体设计器生成的代码

        /// <summary>
        /// 引发 Init 事件。
        /// </summary>
        /// <param name="e">包含事件数据的 System.EventArgs。</param>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent attaches Page_Load to the Load event; without that call
            // Page_Load never runs and no export is sent.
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


        ///获取辅助核算
        private string GetFItem(string strName, string strValue)
        {
            // Pairs auxiliary-accounting names with their values by position and returns
            // "code---value---name" segments joined by "||", or "" when either input is empty.
            // Names look like "【A】【B】" and values like a repeated $<$item name="A"$>$v$<$/item$>$.
            // For example, name "【D：Sales】" with value $<$item name="D"$>$001$<$/item$>$ gives
            // "D---001---Sales".
            string strRes = "";
            if (strName != "" && strValue != "")
            {
                // Real commas are first turned into full-width commas so that only the separators
                // made by the next replacements split the list. "】【" then becomes the separator
                // and the outer brackets are dropped, so "【A】【B】" becomes "A,B".
                strName = strName.Replace(",", "，");
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                string[] strFItemName = strName.Split(',');

                // Values get the same treatment. The close-then-open tag pair becomes ",", the
                // first opening tag and the last closing tag vanish, and the quote-plus-close
                // marker becomes "---", so each item reads "name---value". The pair must be
                // replaced before the single tags are removed, or the separator between items
                // would be lost.
                strValue = strValue.Replace(",", "，");
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                strValue = strValue.Replace("\"$>$", "---");
                string[] strFValue = strValue.Split(',');

                // Names and values are matched by index, so a count mismatch returns "" instead of
                // pairing the wrong items.
                if (strFItemName.Length == strFValue.Length && strFValue.Length > 0)
                {
                    for (int i = 0; i < strFItemName.Length; i++)
                    {
                        //2015-10-30 增加 一个 代码相同时，部门＝部门1 或 人事组＝人事组1 的判断
                        if (strFItemName[i].IndexOf("：") > 0)
                        {
                            // Only names with a full-width colon after at least one character are
                            // output; names without one are skipped. The text before the colon is
                            // compared with the text before "---" in the value at the same index,
                            // so that value must contain "---" for Substring to succeed.
                            if (strFItemName[i].Substring(0, strFItemName[i].IndexOf("：")) == strFValue[i].Substring(0, strFValue[i].IndexOf("---")))
                            {
                                // On a match, the part after the colon is appended as a third
                                // field, so "D---001" becomes "D---001---Sales". On a mismatch the
                                // value is still output, with two fields.
                                strFValue[i] = strFValue[i] + "---" + strFItemName[i].Substring(strFItemName[i].IndexOf("：") + 1);
                            }

                            // Segments are joined with "||", so two matched items give
                            // "D---001---Sales||E---002---Ops".
                            if (strRes != "")
                            {
                                strRes = strRes + "||" + strFValue[i];
                            }
                            else
                            {
                                strRes = strFValue[i];
                            }
                        }
                    }
                }
            }
            return strRes;
        }

        ///获取现金流量
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            // Flattens the entry's cash-flow case list into comma-joined records of the form
            // "0---account---item---*---RMB---money---moneymain". Every record gets the passed
            // account code, and empty input returns "".
            string strRes = "";
            if (strCash != "")
            {
                // Commas in the data become full-width so that only the case separator made below
                // splits records.
                strCash = strCash.Replace(",", "，");

                // Each case holds money, moneyass, moneymain and pk_cashflow tags in that order.
                // These replacements turn the boundary between cases into "," and each inner
                // close-then-open pair into a full-width colon, and only then strip the remaining
                // single tags. The combined pairs must go first, or their parts would be removed
                // separately. A case with money 50, moneyass 50, moneymain 50 and an empty
                // pk_cashflow becomes "50：50：50：".
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                strCash = strCash.Replace("$<$money$>$", "");
                strCash = strCash.Replace("$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace("$<$cashflowcase$>$", "");
                strCash = strCash.Replace("$<$/cashflowcase$>$", "");

                string[] strActCash = strCash.Split(',');
                if (strActCash.Length > 0)
                {
                    for (int i = 0; i < strActCash.Length; i++)
                    {
                        // The split gives [money, moneyass, moneymain, pk_cashflow]; a case with
                        // fewer than four parts is dropped without output.
                        string[] strActCashChk = strActCash[i].ToString().Split('：');
                        if (strActCashChk.Length > 3)
                        {
                            // An empty cash-flow item is written as "*", so the example case with
                            // account code 1001 becomes "0---1001---*---*---RMB---50---50". The
                            // moneyass value (index 1) is not written.
                            if (strActCashChk[3] == "")
                            {
                                //                          方向,科目代码,  现金流量项目 , 期间 , 币种 , 现金金额 , 原币 
                                strActCashChk[3] = "*";
                            }
                            // Every record after the first is prefixed with ",", matching the case
                            // separator used above.
                            if (strRes != "")
                            {
                                strRes = strRes + ",0---" + strAccount_Code + "---" + strActCashChk[3] + "---*---RMB---" + strActCashChk[0] + "---" + strActCashChk[2];
                            }
                            else
                            {
                                strRes = "0---" + strAccount_Code + "---" + strActCashChk[3] + "---*---RMB---" + strActCashChk[0] + "---" + strActCashChk[2];
                            }
                        }
                    }
                }
            }
            return strRes;
        }

        /// <summary>
        /// 导出凭证数据
        /// </summary>
        private void GetUFVoucher_Xls(System.Web.UI.Page Pages, string strSQL, string ExportFileName)
        {
            //strSQL = 查询条件

            string[] strXlsColName1 = new string[] {"FType", "FKey", "FFieldName","FCaption", "FValueType", "FNeedSave", "FColIndex",
                "FSrcTableName","FSrcFieldName","FExpFieldName","FImpFieldName","FDefaultVal", "FSearch","FItemPageName",
                "FTrueType","FPrecision","FSearchName","FIsShownList","FViewMask","FPage"};

            // GetUFVoucher_Xls writes the workbook in one pass: first the styles, then the
            // t_Schema sheet from these arrays and i2Rows, then the Page1 sheet from the database,
            // flushing after each sheet and ending the response. These four arrays become the
            // first four rows of t_Schema. strXlsColName1 has 20 names, and every FieldInfo row
            // written below has 20 cells in that order.
            string[] strXlsColName2 = new string[] {"ClassInfo", "ClassType", "", "VoucherData"};//账套凭证类型分类
            string[] strXlsColName3 = new string[] {"ClassInfo", "ClassTypeID", "", "123"};//账套号123
            string[] strXlsColName4 = new string[] {"PageInfo", "Page1", "", "Page1"};

            //                 类型FieldInfo  编码      名称      系统名称(描述) 类型
            string[,] i2Rows = {{ "1","FDate","凭证日期", "DateTime"},
                                      { "2","FYear","会计年度", "Decimal(28,10)"},
                                      { "3","FPeriod","会计期间", "Decimal(28,10)"},
                                      { "4","FGroupID","凭证字", "Varchar(80)"},
                                      { "5","FNumber","凭证号", "Decimal(28,10)"},
                                      { "7","FAccountNum","科目代码", "Varchar(40)"},
                                      { "8","FAccountName","科目名称", "Varchar(80)"},
                                      { "9","FCurrencyNum","币别代码", "Varchar(10)"},
                                      { "10","FCurrencyName","币别名称", "Varchar(40)"},
                                      { "11","FAmountFor","原币金额", "Decimal(28,10)"},
                                      { "12","FDebit","借方", "Decimal(28,10)"},
                                      { "13","FCredit","贷方", "Decimal(28,10)"},
                                      { "14","FPreparerID","制单", "Varchar(255)"},
                                      { "15","FCheckerID","审核", "Varchar(255)"},
                                      { "17","FApproveID","核准", "Varchar(255)"},
                                      { "18","FCashierID","出纳", "Varchar(255)"},
                                      { "19","FHandler","经办", "Varchar(50)"},
                                      { "20","FSettleTypeID","结算方式", "Varchar(80)"},
                                      { "21","FSettleNo","结算号", "Varchar(255)"},
                                      { "22","FExplanation","凭证摘要", "Varchar(255)"},
                                      { "23","FQuantity","数量", "Decimal(28,10)"},
                                      { "24","FMeasureUnitID","数量单位", "Varchar(255)"},
                                      { "25","FUnitPrice","单价", "Decimal(28,10)"},
                                      { "26","FReference","参考信息", "Varchar(255)"},
                                      { "27","FTransDate","业务日期", "DateTime"},
                                      { "28","FTransNo","往来业务编号", "Varchar(40)"},
                                      { "29","FAttachments","附件数", "Decimal(28,10)"},
                                      { "30","FSerialNum","序号", "Decimal(28,10)"},
                                      { "31","FObjectName","系统模块", "Varchar(100)"},
                                      { "32","FParameter","业务描述", "Varchar(100)"},
                                      { "33","FExchangeRate","汇率", "Decimal(28,10)"},
                                      { "34","FEntryID","分录序号", "Decimal(28,10)"},
                                      { "35","FItem","核算项目", "Varchar(255)"},
                                      { "36","FPosted","过账", "Decimal(28,10)"},
                                      { "37","FInternalInd","机制凭证", "Varchar(10)"},
                                      { "38","FCashFlow","现金流量", "Varchar(255)"}

                                };

            //FieldInfo
            string[] Page1Info = new string[] {
"FDate","FYear","FPeriod","FGroupID","FNumber","FAccountNum","FAccountName",
"FCurrencyNum","FCurrencyName","FAmountFor","FDebit","FCredit",
"FPreparerID","FCheckerID","FApproveID","FCashierID","FHandler","FSettleTypeID","FSettleNo",
"FExplanation","FQuantity","FMeasureUnitID","FUnitPrice","FReference","FTransDate",
"FTransNo","FAttachments","FSerialNum","FObjectName","FParameter","FExchangeRate","FEntryID",
"FItem","FPosted","FInternalInd","FCashFlow"};
            // Clear and ClearContent drop anything already buffered, so the download holds only
            // the workbook XML.
            HttpResponse Resp = Pages.Response;
            Resp.Clear();


            //文件名为中文或含有空格的文件名而文件名后没有引号时，IE会发生异常：IE下载文件时会在文件名的空格处将文件截断
            if (Request.Browser.Browser.IndexOf("MSIE") > -1)
            {
                ExportFileName = Server.UrlEncode(ExportFileName);
            }

            string strNowDate = DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");//2015-04-26T04:57:05Z

            Resp.ClearContent();
            // Output is buffered and sent in chunks at each Flush below.
            Resp.BufferOutput = true;
            Resp.Charset = "utf-8";
            // The content is SpreadsheetML text served under an .xls name; the mso-application
            // instruction written next makes Excel open it as a spreadsheet.
            Resp.ContentType = "text/xml";
            Resp.ContentEncoding = System.Text.Encoding.UTF8;
            Resp.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");

            ////写XML
            Resp.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");

            Resp.Write("\r\n<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' \r\n      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' \r\n      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");
            Resp.Write("\r\n<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
            Resp.Write("\r\n<LastAuthor>*</LastAuthor><Created>" + strNowDate + "</Created><Version>1</Version>");
            Resp.Write("\r\n</DocumentProperties>");
            // Every cell written below uses the 'Header' or 'border' style ID, so renaming a style
            // means changing those writes too.
            Resp.Write("\r\n<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>\r\n      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
            Resp.Write("<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            //单元格样式为文本
            Resp.Write("<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
            Resp.Write("</Styles>");

            // t_Schema holds the class, page and field description rows; the voucher data goes
            // into the Page1 sheet after it.
            Resp.Write("\r\n<Worksheet ss:Name='t_Schema'>");
            Resp.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");

            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int k = 0; k < strXlsColName1.Length; k++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strXlsColName1[k] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");
            
            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int k = 0; k < strXlsColName2.Length; k++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strXlsColName2[k] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");
            
            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int k = 0; k < strXlsColName3.Length; k++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strXlsColName3[k] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");
            
            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int k = 0; k < strXlsColName4.Length; k++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + strXlsColName4[k] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");

            // The bound 36 equals the number of rows in i2Rows and of names in Page1Info. Adding a
            // field means changing this bound, i2Rows and Page1Info together; a bound past the
            // last row makes i2Rows[j, …] throw.
            for (int j = 0; j < 36; j++)
            {
                Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>FieldInfo</Data></Cell>");
                // FKey, FFieldName, FExpFieldName and FImpFieldName all take the field code from
                // i2Rows[j, 1].
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + i2Rows[j, 1] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + i2Rows[j, 1] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + i2Rows[j, 2] + "</Data></Cell>");//系统名称描述
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + i2Rows[j, 3] + "</Data></Cell>");//类型
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // FColIndex comes from i2Rows[j, 0], so the gaps in that numbering are carried
                // into the sheet as written.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + i2Rows[j, 0] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + i2Rows[j, 1] + "</Data></Cell>");//导出字段同系统名称
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + i2Rows[j, 1] + "</Data></Cell>");//导入字段同系统名称
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // The remaining cells fill FSearch through FPage with fixed values, ending with
                // FPage set to 1.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>1</Data></Cell>");
                Resp.Write("\r\n</Row>");
            }
            Resp.Write("\r\n</Table>");
            Resp.Write("\r\n</Worksheet>");
            // The finished schema sheet is sent before the database is queried for entries.
            Resp.Flush();
            

            // Page1 columns follow Page1Info, and each entry row below must write its 36 cells in
            // exactly this order.
            Resp.Write("\r\n<Worksheet ss:Name='Page1'>");
            Resp.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int k = 0; k < Page1Info.Length; k++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + Page1Info[k] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");

            string strVoucherID = "";
            
            string strCompany = "";
            string strVoucherType = "";
            string strFiscalYear = "";
            string strPeriod = "";
            string strVoucherNO = "";
            string strEnter = "";
            string strPreparedDate ="";

            //获取表头信息
            DataTable UFVoucher_Headdt = new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, "");
            // Only the first header row is used, and its values repeat on every entry row. With no
            // header row they stay empty, leaving blank Number cells in FYear, FPeriod, FNumber
            // and FSerialNum.
            if (UFVoucher_Headdt.Rows.Count > 0)
            {
                System.Data.DataRow drUFVoucher = UFVoucher_Headdt.Rows[0];


                strVoucherID = drUFVoucher["VoucherID"].ToString();   //单据编号


                strCompany = drUFVoucher["Company"].ToString();       //公司
                strVoucherType = drUFVoucher["Voucher_Type"].ToString();   //凭证类型
                strFiscalYear = drUFVoucher["Fiscal_Year"].ToString();    //会计年度
                strPeriod = drUFVoucher["Accounting_Period"].ToString();  //会计期间
                strVoucherNO = drUFVoucher["Voucher_ID"].ToString();  //凭证号

                strEnter = drUFVoucher["Enter"].ToString();  //制单人
                // The converted PreparedDate is written as a String cell for both FDate and
                // FTransDate.
                strPreparedDate = AppGlobal.StrDateToDate(drUFVoucher["PreparedDate"].ToString());
            }
            UFVoucher_Headdt.Dispose();
            int lngEntry_ID = 0;
            //遍历父对象集合
            DataTable UFVoucher_Entrydt = new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL, "", lngEntry_ID);
            // One row is written per entry, in table order; an empty entry table leaves Page1 with
            // only its header row.
            foreach (DataRow drUFVoucher in UFVoucher_Entrydt.Rows)
            {
                Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strPreparedDate + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strFiscalYear + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strPeriod + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strVoucherType + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strVoucherNO + "</Data></Cell>");
                decimal decFAmountFor1 = AppGlobal.StrToDec(drUFVoucher["Primary_Debit_Amount"].ToString());
                decimal decFAmountFor2 = AppGlobal.StrToDec(drUFVoucher["Primary_Credit_Amount"].ToString());
                // FAmountFor is debit plus credit; for example, debit 100 and credit 0 give 100.
                decimal decFAmountFor = decFAmountFor1 + decFAmountFor2;

                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + drUFVoucher["Account_Code"].ToString() + "</Data></Cell>");
                // SubjName and Abstract go through SecurityElement.Escape, which turns &, <, >, "
                // and ' into entities so free text keeps the XML well formed. Other row values are
                // written as they come from the row.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(drUFVoucher["SubjName"].ToString()) + "</Data></Cell>");
                // The currency is fixed as RMB. FCheckerID, FApproveID and FCashierID get NONE,
                // while FSettleTypeID and FMeasureUnitID get "*".
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>RMB</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>人民币</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + decFAmountFor.ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drUFVoucher["Primary_Debit_Amount"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drUFVoucher["Primary_Credit_Amount"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strEnter + "</Data></Cell>");  //制单人
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");  //审核人
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");  //核准人

                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");  //出纳
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");  //经办
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");  //结算方式
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");  //结算号
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(drUFVoucher["Abstract"].ToString()) + "</Data></Cell>");

                // FQuantity is taken from Credit_Quantity, and the entry's debit-side quantity is
                // not written.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drUFVoucher["Credit_Quantity"].ToString() + "</Data></Cell>");  //数量
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");  //数量单位
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drUFVoucher["Unit_Price"].ToString() + "</Data></Cell>");  //单价
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");  //参考信息

                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strPreparedDate + "</Data></Cell>");  //业务日期
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");  //往来业务编号
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");  //附件数
                // FSerialNum repeats the voucher number that was written to FNumber.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strVoucherNO + "</Data></Cell>");  //序号
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");  //系统模块
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");  //业务描述
                // Entry_ID is shifted down by one, so entry 1 is written as FEntryID 0.
                int intEntryID = AppGlobal.StrToInt(drUFVoucher["Entry_ID"].ToString()) - 1;
                string stritem = drUFVoucher["Auxiliary_Name"].ToString();
                string stritemValue = drUFVoucher["Auxiliary_Accounting"].ToString();
                string strCashFlowCash = drUFVoucher["OtherUserData"].ToString();
                string strCFAccount_Code = drUFVoucher["Account_Code"].ToString();
                string strCFCode = drUFVoucher["CashFlowCode"].ToString();
                string strCFName = drUFVoucher["CashFlowName"].ToString();

                int lngIDS = AppGlobal.StrToInt(drUFVoucher["VouchSetType"].ToString());
                
                // Both helpers return "" for empty input, which gives empty FItem and FCashFlow
                // cells.
                string strFItem = GetFItem(stritem, stritemValue);
                string strCash = GetFCashFlow(strCashFlowCash, strCFAccount_Code);
                // The cells resume at FExchangeRate after the values above are gathered; the write
                // order still matches Page1Info.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + drUFVoucher["Exchange_Rate2"].ToString() + "</Data></Cell>");  //汇率
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + (intEntryID).ToString() + "</Data></Cell>");  //分录序号
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFItem + "</Data></Cell>");  //辅助项目20150430修改
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");  //过账
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");  //机制凭证
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strCash + "</Data></Cell>");  //现金流量
                Resp.Write("\r\n</Row>");
            }
            UFVoucher_Entrydt.Dispose();
            Resp.Write("\r\n</Table>");
            Resp.Write("\r\n</Worksheet>");
            Resp.Flush();
            // The Workbook element is closed only after the second sheet, and both sheets sit
            // inside it.
            Resp.Write("\r\n</Workbook>");
            Resp.Flush();
            
            // End stops the request here, so the page lifecycle adds nothing after the closing
            // Workbook tag. ASP.NET does this by throwing ThreadAbortException, so code placed
            // after this call never runs.
            Resp.End();

        }

        #endregion
    }
}
