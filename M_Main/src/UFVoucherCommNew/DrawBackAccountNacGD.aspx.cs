/*
 * Streams one voucher, chosen by the VID query value, to the browser as a SpreadsheetML workbook
 * saved under an .xls name. Page_Load runs only on the first request. It reads the voucher head to
 * build the file name and passes the same VID filter to GetUFVoucher_Xls. That method writes the
 * XML by hand: a 'Page1' sheet with a 36-caption header and one row per voucher entry, then a
 * 't_Schema' sheet with one row describing each of those 36 columns. For each entry, GetFItem and
 * GetFCashFlow turn tag-like text stored in the row into '---' and '||' delimited strings for the
 * auxiliary-item and cash-flow cells.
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

namespace M_Main.UFVoucherCommNew
{
    public partial class VoucherFeesDailyCustJDECre : Libraries.BasePage
    {
        /// <summary>
        /// 载入网页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request builds the export; a postback does nothing here.
            if (!Page.IsPostBack)
            {
                long lngVID = 0;
                string strVoucherID = "";
                string strCompany = "";
                string strVoucher_Type = "";
                string strFiscal_Year = "";
                string strAccounting_Period = "";
                if (Request["VID"] != null)
                {
                    // A missing VID leaves 0, so the filter becomes ' and VID = 0 '. Parsing to a
                    // long before concatenating means only a number reaches the filter text.
                    lngVID = AppGlobal.StrToLong(Request["VID"].ToString());
                }
                // The clause starts with ' and ' and is handed to UFVoucher_Head_Filter here;
                // GetUFVoucher_Xls reuses the same string to re-read the head and to read the
                // entries.
                string strWhere = " and VID = " + lngVID.ToString() + " ";
                BusinessRule.VelneRo TWBR = new BusinessRule.VelneRo(LoginSQLConnStr);
                DataTable dtHead = TWBR.UFVoucher_Head_Filter(strWhere, "");
                // With no matching head row, year and period stay empty and the name becomes
                // 'UF___' followed by the date code.
                if (dtHead.Rows.Count > 0)
                {
                    DataRow drHead = dtHead.Rows[0];
                    strVoucherID = drHead["VoucherID"].ToString();
                    strCompany = drHead["Company"].ToString();
                    strVoucher_Type = drHead["Voucher_Type"].ToString();
                    strFiscal_Year = drHead["Fiscal_Year"].ToString();
                    strAccounting_Period = drHead["Accounting_Period"].ToString();
                }
                dtHead.Dispose();

                // The date code closes the file name, so year Y and period P give 'UF_Y_P_' plus
                // that code. This VelneRo is built without the connection string.
                string strDateCode = new BusinessRule.VelneRo().BulidAutoDateCode(4);
                string FName = "UF_" + strFiscal_Year + "_" + strAccounting_Period + "_" + strDateCode;
                // Writes the whole workbook and ends the response, so this is the last thing the
                // request does.
                GetUFVoucher_Xls(this.Page, strWhere, FName);

            }
        }
        #region Web 窗体设计器生成的代码

        /// <summary>
        /// Page_Load is attached to the Load event through InitializeComponent before the base Init
        /// handling runs; without that wiring no export would happen.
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

        /// <summary>
        /// Pairs auxiliary names with auxiliary values by position and returns them as a '||'
        /// separated list of 'code---value---name' items. Returns an empty string if either input
        /// is empty.
        /// </summary>
        string GetFItem(string strName, string strValue)
        {
            string strAux = "";
            if (strName != "" && strValue != "")
            {
                // Literal commas become full-width ones first, so that only the separators
                // inserted below split the list.
                strName = strName.Replace(",", "，");
                // Order matters: the '】【' between two items becomes ',' before the single brackets
                // are stripped. '【A：x】【B：y】' becomes 'A：x,B：y'.
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                string[] arrName = strName.Split(',');

                strValue = strValue.Replace(",", "，");
                // The boundary between two value items becomes ',' before the lone tags are
                // removed. After that, the '"$>$' between code and value turns into '---'.
                // '$<$item name="A"$>$1$<$/item$>$$<$item name="B"$>$2$<$/item$>$' ends as
                // 'A---1,B---2'.
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                strValue = strValue.Replace("\"$>$", "---");
                string[] arrValue = strValue.Split(',');

                // Names and values are matched by index, so differing counts yield an empty
                // result.
                if (arrName.Length == arrValue.Length && arrValue.Length != 0)
                {
                    for (int i = 0; i < arrName.Length; i++)
                    {
                        
                        //序列【序列码：序列值】
                        if (arrName[i].IndexOf("：") > 0)
                        {
                            // Only names with a full-width colon after at least one character are
                            // used; the rest are dropped. When the code before the colon equals
                            // the value's code before '---', the name part is appended. 'A---1'
                            // with 'A：x' becomes 'A---1---x'.
                            if (arrName[i].Substring(0, arrName[i].IndexOf("：")) == arrValue[i].Substring(0, arrValue[i].IndexOf("---")))
                            {
                                arrValue[i] = arrValue[i] + "---" + arrName[i].Substring(arrName[i].IndexOf("：") + 1);
                            }

                            // Items are joined with '||', giving 'A---1---x||B---2---y' for the
                            // example above.
                            if (strAux != "")
                            {
                                strAux = strAux + "||" + arrValue[i];
                            }
                            else
                            {
                                strAux = arrValue[i];
                            }
                        }
                    }
                }
            }
            // Empty when either input is empty, when the counts differ, or when no name holds a
            // colon.
            return strAux;
        }

        /// <summary>
        /// Turns the cash-flow cases stored in an entry into a ',' separated list of
        /// '0---account---K---*---RMB---M---N' strings. Returns an empty string when strCash is
        /// empty.
        /// </summary>
        string GetFCashFlow(string strCash, string strAccount_Code)
        {
            string strCashFlow = "";
            //现金流量项目
            if (strCash != "")
            {
                // Literal commas become full-width first, so only the case boundaries inserted
                // next split the text.
                strCash = strCash.Replace(",", "，");
                // The boundary between two cases must become ',' before the single cashflowcase
                // tags are removed, or the cases would run together. The three inner boundaries
                // become '：'. One case holding money M, moneyass A, moneymain N and pk_cashflow K
                // ends as 'M：A：N：K'.
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                strCash = strCash.Replace("$<$money$>$", "");
                strCash = strCash.Replace("$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace("$<$cashflowcase$>$", "");
                strCash = strCash.Replace("$<$/cashflowcase$>$", "");
                string[] arrCash = strCash.Split(',');
                if (arrCash.Length != 0)
                {
                    for (int i = 0; i < arrCash.Length; i++)
                    {
                        // Splitting 'M：A：N：K' on the full-width colon gives [M, A, N, K].
                        string[] arrCashV = arrCash[i].ToString().Split('：');
                        // Cases with fewer than four parts are skipped.
                        if (arrCashV.Length > 3)
                        {
                            // An empty pk_cashflow part is written as '*'.
                            if (arrCashV[3] == "")
                                arrCashV[3] = "*";
                            if (strCashFlow != "")
                            {
                                // Later cases are joined with ','. Case M：A：N：K on account 1001
                                // gives '0---1001---K---*---RMB---M---N'.
                                strCashFlow = strCashFlow + ",0---" + strAccount_Code + "---" + arrCashV[3] + "---*---RMB---" + arrCashV[0] + "---" + arrCashV[2];
                            }
                            else
                            {
                                strCashFlow = "0---" + strAccount_Code + "---" + arrCashV[3] + "---*---RMB---" + arrCashV[0] + "---" + arrCashV[2];
                            }
                        }
                    }
                }
            }
            // Empty when strCash is empty or when no case has four parts.
            return strCashFlow;
        }

        /// <summary>
        /// 生成报表
        /// </summary>
        /// <param name="ExportFileName">文件名</param>
        void GetUFVoucher_Xls(System.Web.UI.Page Pages, string strSQL, string ExportFileName)
        {
            // Header of the t_Schema sheet: 20 names. Each FieldInfo row written below fills 20
            // cells in the same order.
            string[] arrField = new string[] {"FType", "FKey", "FFieldName", "FCaption", "FValueType", "FNeedSave", "FColIndex", "FSrcTableName",
                                              "FSrcFieldName", "FExpFieldName", "FImpFieldName", "FDefaultVal", "FSearch", "FItemPageName", "FTrueType",
                                              "FPrecision", "FSearchName", "FIsShownList", "FViewMask", "FPage"};
            // This row and the next two fill only the first four schema columns: FType, FKey,
            // FFieldName and FCaption.
            string[] arrClass = new string[] {"ClassInfo", "ClassType", "", "VoucherData"};
            string[] arrClassTypeID = new string[] {"ClassInfo", "ClassTypeID", "", "123"};
            string[] arrPageInfo = new string[] {"PageInfo", "Page1", "", "Page1"};
            // 36 rows of {column index, field name, caption, type}. Indices 6 and 16 are absent,
            // so they run from 1 to 38. The schema loop below reads exactly 36 rows.
            string[,] arrTable = new string[,] {{"1","FDate","凭证日期","DateTime"},{"2","FYear","会计年度","Decimal(28,10)"},{"3","FPeriod","会计期间","Decimal(28,10)"},
                                                   {"4","FGroupID","凭证字","Varchar(80)"},{"5","FNumber","凭证号","Decimal(28,10)"},
                                                   {"7","FAccountNum","科目代码","Varchar(40)"},{"8","FAccountName","科目名称","Varchar(80)"},
                                                   {"9","FCurrencyNum","币别代码","Varchar(10)"},{"10","FCurrencyName","币别名称","Varchar(40)"},
                                                   {"11","FAmountFor","原币金额","Decimal(28,10)"},{"12","FDebit","借方","Decimal(28,10)"},{"13","FCredit","贷方","Decimal(28,10)"},
                                                   {"14","FPreparerID","制单","Varchar(255)"},{"15","FCheckerID","审核","Varchar(255)"},{"17","FApproveID","核准","Varchar(255)"},
                                                   {"18","FCashierID","出纳","Varchar(255)"},{"19","FHandler","经办","Varchar(50)"},
                                                   {"20","FSettleTypeID","结算方式","Varchar(80)"},{"21","FSettleNo","结算号","Varchar(255)"},
                                                   {"22","FExplanation","凭证摘要","Varchar(255)"},{"23","FQuantity","数量","Varchar(10)"},{"24","FMeasureUnitID","数量单位","Varchar(255)"},
                                                   {"25","FUnitPrice","单价","Varchar(10)"},{"26","FReference","参考信息","Varchar(255)"},{"27","FTransDate","业务日期","DateTime"},
                                                   {"28","FTransNo","往来业务编号","Varchar(255)"},{"29","FAttachments","附件数","Decimal(28,10)"},{"30","FSerialNum","序号","Decimal(28,10)"},
                                                   {"31","FObjectName","系统模块","Varchar(100)"},{"32","FParameter","业务描述","Varchar(100)"},{"33","FExchangeRate","汇率","Varchar(10)"},
                                                   {"34","FEntryID","分录序号","Decimal(28,10)"},{"35","FItem","核算项目","Varchar(255)"},{"36","FPosted","过账","Decimal(28,10)"},
                                                   {"37","FInternalInd","机制凭证","Varchar(10)"},{"38","FCashFlow","现金流量","Text"}}; 
             
            // Captions for the Page1 header, in the same order as arrTable's caption column and as
            // the 36 cells each entry row writes. Adding a column means changing all three and the
            // schema loop bound.
            string[] arrNew = new string[] {"凭证日期", "会计年度", "会计期间", "凭证字", "凭证号", "科目代码", "科目名称",
                                              "币别代码", "币别名称", "原币金额", "借方", "贷方", "制单", "审核", "核准",
                                              "出纳", "经办", "结算方式", "结算号", "凭证摘要", "数量", "数量单位", "单价", 
                                              "参考信息", "业务日期", "往来业务编号", "附件数", "序号", "系统模块", "业务描述", 
                                              "汇率", "分录序号", "核算项目", "过账", "机制凭证", "现金流量"};

            HttpResponse Resp = Pages.Response;
            // Clear drops any buffered content and headers before the export headers are set.
            Resp.Clear();

            // Only browsers reporting MSIE get the file name URL-encoded; others receive it
            // unchanged.
            if (Request.Browser.Browser.IndexOf("MSIE") > -1)
            {
                ExportFileName = Server.UrlEncode(ExportFileName);
            }
            // Used only for the Created document property.
            string curTime = DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");

            Resp.ClearContent();
            // Output is buffered until the Flush calls below.
            Resp.BufferOutput = true;
            Resp.Charset = "utf-8";
            Resp.ContentType = "text/xml";
            Resp.ContentEncoding = System.Text.Encoding.UTF8;
            // The file is saved as .xls although the body is XML. The mso-application instruction
            // written next marks it as an Excel sheet.
            Resp.AppendHeader("Content-Disposition", "attachment;filename=" + ExportFileName + ".xls");

            Resp.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>"); //生成格式
            Resp.Write("\r\n<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' \r\n      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' \r\n      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");
            Resp.Write("\r\n<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
            Resp.Write("\r\n<LastAuthor>*</LastAuthor><Created>" + curTime + "</Created><Version>1</Version>");
            Resp.Write("\r\n</DocumentProperties>");
            // 'Header' styles caption cells; 'border' styles data cells and sets the text number
            // format '@'.
            Resp.Write("\r\n<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>\r\n      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
            Resp.Write("<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
            Resp.Write("<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
            Resp.Write("</Styles>");
            Resp.Write("\r\n<Worksheet ss:Name='Page1'>");
            Resp.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            // Header row: one String cell per arrNew caption.
            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");//报表表头
            for (int i = 0; i < arrNew.Length; i++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + arrNew[i] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");
            //t_voucherdata
            string strVoucherID = "";
            string strCompany = "";
            string strVoucher_Type = "";
            string strFiscal_Year = "";
            string strAccounting_Period = "";
            string strVoucher_ID = "";
            string strEnter = "";
            string strPreparedDate = "";
            BusinessRule.VelneRo TWBR = new BusinessRule.VelneRo(LoginSQLConnStr);
            // The head is read again with the same filter. If no row matches, date, year, period,
            // voucher word, number and preparer stay empty in every entry row.
            DataTable dtHead = TWBR.UFVoucher_Head_Filter(strSQL, "");
            if (dtHead.Rows.Count > 0)
            {
                DataRow drHead = dtHead.Rows[0];
                strVoucherID = drHead["VoucherID"].ToString();
                strCompany = drHead["Company"].ToString();
                strVoucher_Type = drHead["Voucher_Type"].ToString();
                strFiscal_Year = drHead["Fiscal_Year"].ToString();
                strAccounting_Period = drHead["Accounting_Period"].ToString();
                strVoucher_ID = drHead["Voucher_ID"].ToString();
                strEnter = drHead["Enter"].ToString();
                strPreparedDate = AppGlobal.StrDateToDate(drHead["PreparedDate"].ToString());
            }
            dtHead.Dispose();
            int intEntryID = 1;
            // Entries are read with the same filter and 1 as the third argument. One Page1 row is
            // written per returned row, in table order.
            DataTable dtEntry = TWBR.UFVoucher_Entry_Filter(strSQL, "", intEntryID);
            foreach (DataRow dr in dtEntry.Rows)
            {
                // Cells follow arrNew order, 36 per row. The first five repeat head values in
                // every entry row.
                Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strPreparedDate + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strFiscal_Year + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strAccounting_Period + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strVoucher_Type + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strVoucher_ID + "</Data></Cell>");
                decimal PDAmount = AppGlobal.StrToDec(dr["Primary_Debit_Amount"].ToString());
                decimal PCAmount = AppGlobal.StrToDec(dr["Primary_Credit_Amount"].ToString());
                // Debit 150 with credit 0 gives 150 in the original-currency amount cell. An entry
                // with only one side set therefore shows that side's amount.
                decimal PAmount = PDAmount + PCAmount;
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + dr["Account_Code"].ToString() + "</Data></Cell>");
                // SubjName and Abstract pass through SecurityElement.Escape, which turns &, <, >,
                // and quotes into XML entities. The other values are written as they come.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(dr["SubjName"].ToString()) + "</Data></Cell>");
                // Currency code and name are fixed for every row.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>RMB</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "人民币" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + PAmount + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr["Primary_Debit_Amount"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr["Primary_Credit_Amount"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strEnter + "</Data></Cell>");
                // NONE fills the checker, approver and cashier cells.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "NONE" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "NONE" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "NONE" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "*" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + System.Security.SecurityElement.Escape(dr["Abstract"].ToString()) + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr["Credit_Quantity"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "*" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr["Unit_Price"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strPreparedDate + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                // The attachments cell is always 0, and the serial-number cell repeats the voucher
                // number.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + "0" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + strVoucher_ID + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                // Entry_ID is shifted down by one, so entry 1 is written as 0.
                int intEntry_ID = AppGlobal.StrToInt(dr["Entry_ID"].ToString()) - 1;
                string strAux_Item = dr["Auxiliary_Name"].ToString();
                string strAux_Item_Value = dr["Auxiliary_Accounting"].ToString();
                string strCashFlow = dr["OtherUserData"].ToString();
                string strAccount_Code = dr["Account_Code"].ToString();
                string strCFCode = dr["CashFlowCode"].ToString();
                string strCFName = dr["CashFlowName"].ToString();
                int intVSType = AppGlobal.StrToInt(dr["VouchSetType"].ToString());
                // Both helpers work on this row's fields only; empty inputs give empty cells.
                string strFItem = GetFItem(strAux_Item, strAux_Item_Value);
                string strFCashFlow = GetFCashFlow(strCashFlow, strAccount_Code);
                // When the row has a cash-flow code and VouchSetType is 8, a '现金流量---code---name'
                // item is added to the auxiliary string. For example, 'A---1---x' becomes
                // 'A---1---x||现金流量---C---N'; with no auxiliary items the cash-flow item stands
                // alone.
                if (strCFCode != "" & intVSType == 8)
                {
                    //部门表达式：'现金流量---1001---02---0201---RMB---认领收据---1043.28,部门---1021---02---*---*---*---发行部，个人---31010101---02---*---*---*---*'
                    string strCFTemp = "现金流量---" + strCFCode + "---" + strCFName;
                    if (strFItem != "")
                    {
                        strFItem = strFItem + "||" + strCFTemp;
                    }
                    else
                    {
                        strFItem = strCFTemp;
                    }
                }
                // The last six cells are exchange rate, shifted entry index, auxiliary items,
                // posted fixed at 0, an empty cell, and the cash-flow list.
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + dr["Exchange_Rate2"].ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + intEntry_ID.ToString() + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFItem + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>0</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + strFCashFlow + "</Data></Cell>");
                Resp.Write("\r\n</Row>");
            }
            dtEntry.Dispose();

            Resp.Write("\r\n</Table>");
            Resp.Write("\r\n</Worksheet>");
            // Flush sends the finished Page1 sheet before the schema sheet is written.
            Resp.Flush();
            // The second sheet describes each Page1 column for whatever reads the workbook back.
            Resp.Write("\r\n<Worksheet ss:Name='t_Schema'>");
            Resp.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < arrField.Length; i++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + arrField[i] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");
            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            // Class and page rows fill four cells each; the remaining schema columns stay absent
            // in these rows.
            for (int i = 0; i < arrClass.Length; i++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + arrClass[i] + "</Data></Cell>");
            }

            Resp.Write("\r\n</Row>");
            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < arrClassTypeID.Length; i++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + arrClassTypeID[i] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");

            Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
            for (int i = 0; i < arrPageInfo.Length; i++)
            {
                Resp.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>" + arrPageInfo[i] + "</Data></Cell>");
            }
            Resp.Write("\r\n</Row>");

            // 36 must equal arrTable's row count. Each FieldInfo row puts the field name into
            // FKey, FFieldName, FExpFieldName and FImpFieldName, the caption and type into
            // FCaption and FValueType, and the first arrTable column into FColIndex.
            for (int i = 0; i < 36; i++)
            {
                Resp.Write("\r\n<Row ss:AutoFitHeight='1'>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>FieldInfo</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrTable[i, 1] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrTable[i, 1] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrTable[i, 2] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrTable[i, 3] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrTable[i, 0] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrTable[i, 1] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrTable[i, 1] + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "0" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "0" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "0" + "</Data></Cell>");
                Resp.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + "1" + "</Data></Cell>");
                Resp.Write("\r\n</Row>");
            }
            Resp.Write("\r\n</Table>");
            Resp.Write("\r\n</Worksheet>");
            Resp.Flush();

            Resp.Write("\r\n</Workbook>");
            Resp.Flush();
            // End stops page processing after the workbook closes, so no page markup follows it in
            // the download.
            Resp.End();
        }

    }
}
