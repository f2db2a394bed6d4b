/*
 * Streams one accounting voucher, chosen by the VID query value, to the browser as a SpreadsheetML
 * workbook named with an .xls extension. Page_Load builds an " and VID = n " filter and reads the
 * voucher head only to name the file. It then hands the filter to GetUFVoucher_Xls, which uses
 * VelneRo to query the head again for shared values and to fetch the entry rows. Each entry
 * becomes one 36-cell row on sheet Page1, with GetFItem and GetFCashFlow rewriting the entry's
 * tagged auxiliary and cash-flow text into dash-separated strings. A second sheet, t_Schema,
 * describes those 36 fields from the fixed arrBody table, and the response is ended after the
 * closing Workbook tag.
 */
namespace M_Main.UFVoucherNew
{
    using BusinessRule;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;

    /// <summary>
    /// A page whose only output is the generated workbook; LoginSQLConnStr, used for both VelneRo
    /// queries, is inherited from Libraries.BasePage.
    /// </summary>
    public class VoucherFeesDailyCustJDECre : Libraries.BasePage
    {
        /// <summary>
        /// Runs only on the first request, not on postbacks. Of the head values read here, only
        /// FYear and FPeriod feed the download name.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                long VID = 0L;
                string FDate = "";
                string commName = "";
                string letter = "";
                string FYear = "";
                string FPeriod = "";
                // Without a VID parameter, VID stays 0 and the filter becomes " and VID = 0 ".
                if (Request["VID"] != null)
                {
                    VID = AppGlobal.StrToLong(Request["VID"].ToString());
                }
                // The fragment is built from the parsed long rather than the raw request text, so
                // only a number reaches the SQL. The same fragment is later passed unchanged to
                // both the head and the entry queries in GetUFVoucher_Xls.
                string strSQL = " and VID = " + VID.ToString() + " ";
                DataTable dtMain = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, "");
                // If no head row matches, FYear and FPeriod stay empty and the name becomes
                // "UF___" followed by the generated code.
                if (dtMain.Rows.Count > 0)
                {
                    DataRow row = dtMain.Rows[0];
                    FDate = row["VoucherID"].ToString();
                    commName = row["Company"].ToString();
                    letter = row["Voucher_Type"].ToString();
                    FYear = row["Fiscal_Year"].ToString();
                    FPeriod = row["Accounting_Period"].ToString();
                }
                dtMain.Dispose();
                string autoCode = new VelneRo().BulidAutoDateCode(4);
                // The ".xls" extension is not part of this value; it is appended in the
                // Content-Disposition header.
                string ExportFileName = "UF_" + FYear + "_" + FPeriod + "_" + autoCode;
                GetUFVoucher_Xls(this.Page, strSQL, ExportFileName);
            }
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit so that Page_Load is attached to Load before
        /// the page lifecycle reaches that event.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(Page_Load);
        }

        /// <summary>
        /// Writes the whole response by hand: headers, the XML preamble and styles, the Page1 data
        /// sheet, the t_Schema sheet, then ends the response. Pages supplies the Response, while
        /// Request and Server come from this page itself.
        /// </summary>
        private void GetUFVoucher_Xls(System.Web.UI.Page Pages, string strSQL, string ExportFileName)
        {
            // Header row of the t_Schema sheet; its 20 names line up with the 20 cells written for
            // each FieldInfo row at the end of this method.
            string[] arrHead = {
				"FType","FKey","FFieldName","FCaption","FValueType","FNeedSave","FColIndex","FSrcTableName","FSrcFieldName","FExpFieldName","FImpFieldName",
                "FDefaultVal","FSearch","FItemPageName","FTrueType","FPrecision","FSearchName","FIsShownList","FViewMask","FPage"
            };
            // arrHead1 to arrHead3 are written, in that order, as three 4-cell rows right after
            // the schema header and before the field rows.
            string[] arrHead1 = {
				"ClassInfo","ClassType","","VoucherData"
            };
            string[] arrHead2 = {
				"ClassInfo","ClassTypeID","","123"
            };
            string[] arrHead3 = {
				"PageInfo","Page1","","Page1"
            };
            // One row per Page1 column, in the same order as columns: index, field key, caption,
            // type. Column 1 fills FKey, FFieldName, FExpFieldName and FImpFieldName; column 2
            // fills FCaption, column 3 FValueType and column 0 FColIndex, so FAccountNum gets
            // FColIndex 7. Its 36 rows must match the fixed loop bound of 36 below.
            string[,] arrBody = {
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

            // Page1 captions. There are 36, matching the 36 cells each entry row writes, so adding
            // a column means adding a caption, a cell in the entry loop and a row in arrBody.
            string[] columns = { 
				"凭证日期","会计年度","会计期间","凭证字","凭证号","科目代码","科目名称","币别代码","币别名称","原币金额","借方","贷方",
                "制单","审核","核准","出纳","经办","结算方式","结算号","凭证摘要","数量","数量单位","单价","参考信息","业务日期",
                "往来业务编号","附件数","序号","系统模块","业务描述","汇率","分录序号","核算项目","过账","机制凭证","现金流量"
            };

            HttpResponse resp = Pages.Response;
            // Clearing first discards anything already buffered, so the file starts with the XML
            // declaration.
            resp.Clear();
            // Only browsers reporting "MSIE" get a URL-encoded name in the header; all others
            // receive the name as built.
            if (Request.Browser.Browser.IndexOf("MSIE") > -1)
            {
                ExportFileName = Server.UrlEncode(ExportFileName);
            }

            string now = DateTime.Now.ToString(@"yyyy-MM-ddThh:mm:ssZ");
            resp.ClearContent();
            // With buffering on, output goes out at the Flush calls below. The content type is
            // XML, but the attachment name ends in .xls, so the client opens it as a spreadsheet.
            resp.BufferOutput = true;
            resp.Charset = "utf-8";
            resp.ContentType = "text/xml";
            resp.ContentEncoding = System.Text.Encoding.UTF8;
            resp.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");

            // The mso-application processing instruction marks the XML as an Excel SpreadsheetML
            // workbook.
            resp.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");
            resp.Write("\r\n" + @"<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' 
      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' 
      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");
            resp.Write("\r\n" + @"<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
            resp.Write("\r\n" + @"<LastAuthor>*</LastAuthor><Created>" + now + @"</Created><Version>1</Version>");
            resp.Write(@"
</DocumentProperties>");
            // Three styles are defined: Default for the sheet, Header for caption cells, and
            // border, whose NumberFormat '@' formats cells as text.
            resp.Write("\r\n" + @"<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>
      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
            resp.Write(@"<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            resp.Write(@"<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
            resp.Write(@"</Styles>");
            resp.Write(@"
<Worksheet ss:Name='Page1'>");
            resp.Write(@"
<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            resp.Write(@"
<Row ss:AutoFitHeight='1'>");
            // Captions are written without escaping because they are fixed literals with no XML
            // special characters.
            for (int i = 0; i < columns.Length; i++)
            {
                resp.Write(@"<Cell ss:StyleID='Header'><Data ss:Type='String'>" + columns[i] + "</Data></Cell>");
            }
            resp.Write(@"
</Row>");


            //呈现数据
            string FDate = "";
            string commName = "";
            string letter = "";
            string FYear = "";
            string FPeriod = "";
            string FNumber = "";
            string preparerID = "";
            string FDate1 = "";
            // The head row is read again here because this method receives only the filter, not
            // the values Page_Load already read.
            VelneRo rule = new VelneRo(LoginSQLConnStr);
            DataTable dtMain1 = rule.UFVoucher_Head_Filter(strSQL, "");
            if (dtMain1.Rows.Count > 0)
            {
                DataRow row1 = dtMain1.Rows[0];
                FDate = row1["VoucherID"].ToString();
                commName = row1["Company"].ToString();
                letter = row1["Voucher_Type"].ToString();
                FYear = row1["Fiscal_Year"].ToString();   //会计年度
                FPeriod = row1["Accounting_Period"].ToString(); //会计期间
                FNumber = row1["Voucher_ID"].ToString();  //凭证号
                preparerID = row1["Enter"].ToString();
                // FDate1 fills both the voucher-date and the transaction-date cells of every row.
                FDate1 = AppGlobal.StrDateToDate(row1["PreparedDate"].ToString());
            }
            dtMain1.Dispose();

            int BusinessType = 0;
            // Each entry row of the voucher yields one Page1 row; with no entries, the sheet holds
            // only the caption row.
            DataTable dtList1 = rule.UFVoucher_Entry_Filter(strSQL, "", BusinessType);
            foreach (DataRow row1 in dtList1.Rows)
            {
                resp.Write(@"
<Row ss:AutoFitHeight='1'>");
                // From here to the end of the loop, cells must stay in the order of columns. Fixed
                // texts such as RMB, NONE and * fill the columns this export has no source for.
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + FDate1 + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>" + FYear + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>" + FPeriod + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + letter + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>" + FNumber + "</Data></Cell>");
                decimal debits = AppGlobal.StrToDec(row1["Primary_Debit_Amount"].ToString());
                decimal credits = AppGlobal.StrToDec(row1["Primary_Credit_Amount"].ToString());
                // The amount cell adds both sides, so an entry with debit 100 and credit 0 shows
                // 100 there. The separate debit and credit cells hold the raw column text.
                decimal amounts = debits + credits;
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + row1["Account_Code"].ToString() + "</Data></Cell>");
                // SubjName and Abstract go through SecurityElement.Escape so that characters such
                // as & or < in them don't break the XML.
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(row1["SubjName"].ToString()) + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>RMB</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>人民币</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>" + amounts.ToString() + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>" + row1["Primary_Debit_Amount"].ToString() + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>" + row1["Primary_Credit_Amount"].ToString() + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + preparerID + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>NONE</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(row1["Abstract"].ToString()) + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>" + row1["Credit_Quantity"].ToString() + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>*</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>" + row1["Unit_Price"].ToString() + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + FDate1 + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>" + FNumber + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // Entry_ID is shifted down by one for the entry-number cell, so a stored 1 is
                // written as 0.
                int Entry_ID = AppGlobal.StrToInt(row1["Entry_ID"].ToString()) - 1;
                string Auxiliary_Name = row1["Auxiliary_Name"].ToString();
                string Auxiliary_Accounting = row1["Auxiliary_Accounting"].ToString();
                string OtherUserData = row1["OtherUserData"].ToString();
                string Account_Code = row1["Account_Code"].ToString();
                string CashFlowCode = row1["CashFlowCode"].ToString();
                string CashFlowName = row1["CashFlowName"].ToString();
                int VouchSetType = AppGlobal.StrToInt(row1["VouchSetType"].ToString());

                string FCashFlow = "";
                string FItem = GetFItem(Auxiliary_Name, Auxiliary_Accounting);
                string FCashFlow1 = GetFCashFlow(OtherUserData, Account_Code);
                // Only for VouchSetType 7 or 8 with a non-empty CashFlowCode is the code and name
                // appended to FItem, joined with "||" when FItem already has content. For example,
                // FItem "Client---C01---North" with code "A1" and name "N" gives
                // "Client---C01---North||现金流量---A1---N".
                if (CashFlowCode != "" && (VouchSetType == 8 || VouchSetType == 7))
                {
                    FCashFlow = "现金流量---" + CashFlowCode + "---" + CashFlowName;
                    if (FItem != "")
                    {
                        FItem = FItem + "||" + FCashFlow;
                    }
                    else
                    {
                        FItem = FCashFlow;
                    }
                }

                // These six cells complete the 36 in caption order: rate, entry number, FItem,
                // posted flag 0, an empty cell, and the cash-flow text.
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>" + row1["Exchange_Rate2"].ToString() + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>" + Entry_ID.ToString() + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + FItem + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                // This last cell holds GetFCashFlow's result, built from OtherUserData, not the
                // FCashFlow text above.
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + FCashFlow1 + "</Data></Cell>");

                resp.Write(@"
</Row>");
            }
            dtList1.Dispose();
            resp.Write(@"
</Table>");
            resp.Write(@"
</Worksheet>");
            // The finished data sheet is flushed to the client before the schema sheet is
            // generated.
            resp.Flush();
            resp.Write(@"
<Worksheet ss:Name='t_Schema'>");
            resp.Write(@"
<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            //标题头                             
            resp.Write(@"
<Row ss:AutoFitHeight='1'>");
            // Header row of t_Schema; the three fixed ClassInfo and PageInfo rows follow it.
            for (int i = 0; i < arrHead.Length; i++)
            {
                resp.Write(@"<Cell ss:StyleID='Header'><Data ss:Type='String'>" + arrHead[i] + "</Data></Cell>");
            }
            resp.Write(@"
</Row>");
            resp.Write(@"
<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < arrHead1.Length; i++)
            {
                resp.Write(@"<Cell ss:StyleID='Header'><Data ss:Type='String'>" + arrHead1[i] + "</Data></Cell>");

            }
            resp.Write(@"
</Row>");
            resp.Write(@"
<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < arrHead2.Length; i++)
            {
                resp.Write(@"<Cell ss:StyleID='Header'><Data ss:Type='String'>" + arrHead2[i] + "</Data></Cell>");

            }
            resp.Write(@"
</Row>");
            resp.Write(@"
<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < arrHead3.Length; i++)
            {
                resp.Write(@"<Cell ss:StyleID='Header'><Data ss:Type='String'>" + arrHead3[i] + "</Data></Cell>");
            }
            resp.Write(@"
</Row>");

            //数据
            for (int iDataIndex = 0; iDataIndex < 36; iDataIndex++)
            {
                resp.Write(@"
<Row ss:AutoFitHeight='1'>");
                // Each FieldInfo row fills the 20 arrHead columns in order. The cells not taken
                // from arrBody are fixed empty, 0 or 1 values, with FPage set to 1.
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>FieldInfo</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrBody[iDataIndex, 1] + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrBody[iDataIndex, 1] + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrBody[iDataIndex, 2] + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrBody[iDataIndex, 3] + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrBody[iDataIndex, 0] + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrBody[iDataIndex, 1] + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrBody[iDataIndex, 1] + "</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                resp.Write(@"<Cell ss:StyleID='border'><Data ss:Type='String'>1</Data></Cell>");
                resp.Write(@"
</Row>");
            }
            resp.Write(@"
</Table>");
            resp.Write(@"
</Worksheet>");
            resp.Flush();
            resp.Write(@"
</Workbook>");
            resp.Flush();
            // Response.End stops further processing of the request, so nothing is written after
            // the closing Workbook tag.
            resp.End();

        }

        /// <summary>
        /// Pairs each bracketed auxiliary name with its tagged item value and joins the results
        /// with "||". A name such as "Client：North" matched with the item "Client---C01" yields
        /// "Client---C01---North".
        /// </summary>
        private string GetFItem(string strName, string strValue)
        {
            string str = "";
            if (strName != "" && strValue != "")
            {
                // Literal commas become full-width ones first. The only ASCII commas left are then
                // the separators inserted next, so Split breaks only between entries.
                strName = strName.Replace(",", "，");
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                // For example, "【Client：North】【Dept：Sales】" arrives here as
                // "Client：North,Dept：Sales".
                string[] Auxiliary_Name_list = strName.Split(',');

                strValue = strValue.Replace(",", "，");
                // The close-then-open sequence must be replaced before the single tags on the next
                // lines are removed, or the boundary between items would vanish. `$<$item
                // name="Client"$>$C01$<$/item$>$$<$item name="Dept"$>$D2$<$/item$>$` ends as
                // "Client---C01,Dept---D2".
                strValue = strValue.Replace(@"$<$/item$>$$<$item name=""", ",");
                strValue = strValue.Replace(@"$<$item name=""", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                strValue = strValue.Replace(@"""$>$", "---");
                string[] Auxiliary_Item_list = strValue.Split(',');

                // When the two lists differ in length, no pairing is attempted and the result is
                // empty.
                if (Auxiliary_Name_list.Length == Auxiliary_Item_list.Length && Auxiliary_Item_list.Length > 0)
                {
                    for (int i = 0; i < Auxiliary_Name_list.Length; i++)
                    {
                        // Names without a full-width colon after their first character are skipped
                        // and add nothing to the result.
                        if (Auxiliary_Name_list[i].IndexOf("：") > 0)
                        {
                            // The item must contain "---" here, or Substring gets length -1 and
                            // throws. When the prefixes match, the text after the name's colon is
                            // appended; otherwise the item is kept as it is, for example
                            // "Dept---D2" against the name "Area：East".
                            if (Auxiliary_Name_list[i].Substring(0, Auxiliary_Name_list[i].IndexOf("：")) == Auxiliary_Item_list[i].Substring(0, Auxiliary_Item_list[i].IndexOf("---")))
                            {
                                Auxiliary_Item_list[i] = Auxiliary_Item_list[i] + "---" + Auxiliary_Name_list[i].Substring(Auxiliary_Name_list[i].IndexOf("：") + 1);
                            }
                            if (str != "")
                            {
                                str = str + "||" + Auxiliary_Item_list[i];
                            }
                            else
                            {
                                str = Auxiliary_Item_list[i];
                            }
                        }
                    }
                }
            }
            // Returns "" when either input is empty or no name qualifies.
            return str;
        }

        /// <summary>
        /// Rewrites tagged cash-flow cases into comma-joined records of the form
        /// "0---account---pk---*---RMB---money---moneymain".
        /// </summary>
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            string str = "";
            if (strCash != "")
            {
                // As in GetFItem, literal commas become full-width, so only the case separators
                // inserted next remain as ASCII commas.
                strCash = strCash.Replace(",", "，");
                // The combined close-open tags are replaced before the single tags are removed.
                // Otherwise the case boundaries and the field separators inside each case would be
                // lost.
                strCash = strCash.Replace(@"$<$/cashflowcase$>$$<$cashflowcase$>$", @",");
                strCash = strCash.Replace(@"$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace(@"$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace(@"$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                strCash = strCash.Replace(@"$<$money$>$", "");
                strCash = strCash.Replace(@"$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace(@"$<$cashflowcase$>$", "");
                strCash = strCash.Replace(@"$<$/cashflowcase$>$", "");

                // For example, money 50, moneyass 60, moneymain 70 and pk_cashflow CF01 arrive
                // here as "50：60：70：CF01". With account code 1002, this gives
                // "0---1002---CF01---*---RMB---50---70".
                string[] Cash_list = strCash.Split(',');
                if (Cash_list.Length > 0)
                {
                    for (int i = 0; i < Cash_list.Length; i++)
                    {
                        string[] Cash_list1 = Cash_list[i].ToString().Split('：');
                        // Cases with fewer than four parts are dropped, and an empty pk part is
                        // written as "*".
                        if (Cash_list1.Length > 3)
                        {
                            if (Cash_list1[3] == "")
                            {
                                Cash_list1[3] = "*";
                            }
                            if (str != "")
                            {
                                str = str + "," + "0---" + strAccount_Code + "---" + Cash_list1[3] + "---*---RMB---" + Cash_list1[0] + "---" + Cash_list1[2];
                            }
                            else
                            {
                                str = "0---" + strAccount_Code + "---" + Cash_list1[3] + "---*---RMB---" + Cash_list1[0] + "---" + Cash_list1[2];
                            }
                        }
                    }
                }
            }
            // Returns "" when strCash is empty or no case has four parts.
            return str;
        }

    }
}
