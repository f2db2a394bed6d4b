/*
 * Builds one accounting voucher, chosen by the VID request value, into an .xls workbook and sends
 * it to the browser as a download. On the first request Page_Load reads the voucher head to build
 * the file name. DownFile_Xls then has GetRALLETORVoucher_Xls write the workbook into the ~/Temp
 * folder and streams that file back, ending the response. The workbook holds a Page1 sheet with
 * one row per voucher entry and a t_Schema sheet that describes every Page1 column by key, caption
 * and type, so the two must stay in the same column order. GetFItem and GetFCashFlow turn
 * tag-delimited auxiliary-item and cash-flow text into '---'-separated strings.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BusinessRule;
using System.Data;
using System.Text;
using System.Web.Services;
using System.Web.Configuration;
using Aspose.Cells;
using System.IO;
namespace M_Main.RALLETORVoucher
{
    public partial class RALLETORPushEntryFiles_JDK3_Cre : Libraries.BasePage
    {
        /// <summary>
        /// Runs on page load, wired in InitializeComponent. It reads the voucher head only to name
        /// the file, then hands the same SQL condition to DownFile_Xls, which rebuilds the rows
        /// itself.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
        
            // All the work happens on the first request only; a postback to this page does
            // nothing.
            if (!IsPostBack)
            {
                // Stays 0 when the VID parameter is absent, so the condition becomes " and VID = 0
                // ".
                long VID = 0;
                string strVoucherNo = "";//记账凭证号
                string strCompanyID = "";//账簿ID
                string strVoucherType = "";//凭证类型
                string strFiscalYear = "";//会计年
                string strAccountingPeriod = "";//会计月
                //接收参数值
                if (Request["VID"] != null)
                {
                    // The value is converted to a long before it goes into the condition text, so
                    // only its numeric form is placed in the SQL fragment.
                    VID = AppGlobal.StrToLong(Request["VID"].ToString());
                }
                //取得单据信息
                string strWhere = " and VID = " + VID.ToString() + " ";
                // Query object built on the logged-in user's connection string; the same head
                // filter is run again in GetRALLETORVoucher_Xls.
                VelneRo trule = new VelneRo(LoginSQLConnStr);
                //查询主、单信息
                DataTable dtHead = trule.RALLETORVoucher_Head_Filter(strWhere);
                // Only the first matching head row is used. With no match, year and period stay
                // empty and the name becomes "JDK3___" followed by the code.
                if (dtHead.Rows.Count > 0)
                {
                    DataRow dr = dtHead.Rows[0];
                    strVoucherNo = dr["VoucherID"].ToString();//记账凭证号
                    strCompanyID = dr["Company"].ToString();//账簿ID
                    strVoucherType = dr["Voucher_Type"].ToString();//凭证类型
                    strFiscalYear = dr["Fiscal_Year"].ToString();//会计年
                    strAccountingPeriod = dr["Accounting_Period"].ToString();//会计月
                }
                // The head table is needed only for the name parts, so it is released before the
                // export starts.
                dtHead.Dispose();
                VelneRo pubTWBusiness = new VelneRo();
                // The 4 passed here is a fixed argument to the shared code builder; its result is
                // only used as the last part of the file name.
                string getDatePre = pubTWBusiness.BulidAutoDateCode(4);
                // Year and period are taken raw from the head row, so a period stored as "05"
                // stays "05" here, unlike the sheet cells where it is converted to a number first.
                string newfilename = "JDK3_" + strFiscalYear + "_" + strAccountingPeriod + "_" +getDatePre;
            
                // Sends the same " and VID = n " fragment used for the head query, so head and
                // entries come from the same voucher.
                DownFile_Xls(strWhere, newfilename);
            }
        }
        
        #region 获取【核算项目】
        /// <summary>
        /// 获取【核算项目】
        /// </summary>

        private string GetFItem(string strName, string strValue)
        {
            // Returns an empty string when either input is empty, when the name and value counts
            // differ, or when no name contains a full-width colon.
            string strFItemValues = "";
            // Half-width commas inside the data are first turned into full-width commas, so the
            // later Split(',') only splits at the entry boundaries created here.
            if (strName != "" && strValue != "")
            {
                //替换掉其中包含的半角逗号

                strName = strName.Replace(",", "，");
                // Turns a name list such as "【A：x】【B：y】" into "A：x,B：y" by making each bracket
                // boundary a comma and dropping the outer brackets.
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                string[] arrName = strName.Split(',');

                strValue = strValue.Replace(",", "，");
                // Each item boundary in the value text becomes a comma, and the remaining opening
                // and closing item markers are removed.
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                // The marker closing the name attribute becomes "---". For example, A"$>$1 becomes
                // "A---1", so each value reads name---value.
                strValue = strValue.Replace("\"$>$", "---");

                string[] arrValue = strValue.Split(',');

                // Names and values are paired by position, so both lists must have the same number
                // of entries.
                if (arrName.Length == arrValue.Length && arrValue.Length > 0)
                {
                    for (int i = 0; i < arrName.Length; i++)
                    {
                        // Entries whose name has no full-width colon, or starts with one, are
                        // skipped entirely and do not appear in the result.
                        if (arrName[i].IndexOf("：") > 0)
                        {
                            // When the part before the colon matches the part before "---", the
                            // text after the colon is appended. With "A：x" and "A---1" the entry
                            // becomes "A---1---x".
                            if (arrName[i].Substring(0, arrName[i].IndexOf("：")) == arrValue[i].Substring(0, arrValue[i].IndexOf("---")))
                            {
                                // A value whose name prefix does not match is still added below,
                                // just without the appended text.
                                arrValue[i] = arrValue[i] + "---" + arrName[i].Substring(arrName[i].IndexOf("：") + 1);
                            }


                            // Entries are joined with "||", for example "A---1---x||B---2---y".
                            if (strFItemValues != "")
                            {
                                strFItemValues = strFItemValues + "||" + arrValue[i];
                            }
                            else
                            {
                                strFItemValues = arrValue[i];
                            }
                        }
                    }
                }
            }
            return strFItemValues;
        }
        #endregion
        #region 获取【现金流量】
        /// <summary>
        /// 获取【现金流量】
        /// </summary>

        private string GetFCashFlow(string strCash,string strAccount_Code)
        {
            // Returns an empty string when the input is empty or no case yields at least four
            // parts.
            string strFCashFlowValues = "";
            if (strCash != "")
            {

                //替换掉其中包含的半角逗号
                strCash = strCash.Replace(",", "，");
                // Each boundary between two cash-flow cases becomes a comma, so every case ends up
                // as one list entry.
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                // The boundaries between money, moneyass, moneymain and pk_cashflow become
                // full-width colons, and the outer tags are removed. One case holding 100, 50, 100
                // and C01 becomes "100：50：100：C01".
                strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                strCash = strCash.Replace("$<$money$>$", "");
                strCash = strCash.Replace("$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace("$<$cashflowcase$>$", "");
                strCash = strCash.Replace("$<$/cashflowcase$>$", "");
                string[] arrCash = strCash.Split(',');
                if (arrCash.Length > 0)
                {
                    for (int i = 0; i < arrCash.Length; i++)
                    {
                        // Parts are indexed by position: 0 is money, 1 is moneyass, 2 is moneymain
                        // and 3 is pk_cashflow. The moneyass part is not used in the output.
                        string[] arrCashflow = arrCash[i].ToString().Split('：');
                        // Cases with fewer than four parts are dropped without any error.
                        if (arrCashflow.Length > 3)
                        {
                            if (arrCashflow[3] == "")
                            {
                                // An empty cash-flow code is written as "*".
                                arrCashflow[3] = "*";
                            }
                            if (strFCashFlowValues != "")
                            {
                                // Each case becomes
                                // "0---account---code---*---RMB---money---moneymain", and cases
                                // are joined with ",". With account 1001 the example above gives
                                // "0---1001---C01---*---RMB---100---100".
                                strFCashFlowValues = strFCashFlowValues + ",0---" + strAccount_Code + "---" + arrCashflow[3] + "---*---RMB---" + arrCashflow[0] + "---" + arrCashflow[2];
                            }
                            else
                            {
                                strFCashFlowValues = "0---" + strAccount_Code + "---" + arrCashflow[3] + "---*---RMB---" + arrCashflow[0] + "---" + arrCashflow[2];
                            }
                        }
                    }
                }
            }
            return strFCashFlowValues;
        }
        #endregion

        #region 生成Excel文档
        /// <summary>
        /// Writes the workbook to disk and then streams that file. The strSQL argument is the VID
        /// condition fragment, not a full query.
        /// </summary>
        private void DownFile_Xls(string strSQL, string ExportFileName)
        {
            //文件名
            string strfileName = ExportFileName + ".xls";
            //写文件

            System.Web.HttpContext curContext = System.Web.HttpContext.Current;
            //写文件到Temp目录，如果没有就创建目录 
            string curTempPath = System.Web.HttpContext.Current.Server.MapPath("~/Temp");
            // The Temp folder is created on first use, because the workbook save below needs an
            // existing directory.
            if (!Directory.Exists(curTempPath))
            {
                Directory.CreateDirectory(curTempPath);
            }

            // Builds the physical save path from the mapped Temp folder and the .xls file name.
            string path = string.Format("{0}/" + strfileName, curTempPath);
            GetRALLETORVoucher_Xls(strSQL, path);

            // Maps the same name again to check the file the save step just wrote. If the save
            // produced no file, nothing is sent and the page renders normally.
            string fileName = System.Web.HttpContext.Current.Server.MapPath("~/Temp/" + strfileName);//客户端保存的文件名
            if (System.IO.File.Exists(fileName))
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                // Headers and any buffered output are cleared, so the response carries only the
                // file bytes.
                System.Web.HttpContext.Current.Response.Clear();
                System.Web.HttpContext.Current.Response.ClearHeaders();
                System.Web.HttpContext.Current.Response.Buffer = false;
                // The file name is URL-encoded as UTF-8, so non-ASCII characters survive in the
                // Content-Disposition header.
                System.Web.HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + System.Web.HttpUtility.UrlEncode(System.IO.Path.GetFileName(fileName), System.Text.Encoding.UTF8));
                // Content-Length is taken from the file on disk after it was saved.
                System.Web.HttpContext.Current.Response.AppendHeader("Content-Length", fileInfo.Length.ToString());
                System.Web.HttpContext.Current.Response.ContentType = "application/octet-stream";
                System.Web.HttpContext.Current.Response.WriteFile(fileName);
                System.Web.HttpContext.Current.Response.Flush();
                // Response.End stops page processing after the file is flushed, so no page markup
                // is appended to the download.
                System.Web.HttpContext.Current.Response.End();
            }
        }
        #endregion
        #region 生成明细Excel文档
        /// <summary>
        /// Writes a value into one cell and applies the given style to that same cell. Every cell
        /// in the workbook is written through this helper.
        /// </summary>
        private static void putValue(Aspose.Cells.Cells cell, int row, int col, Aspose.Cells.Style st, object value)
        {
            cell[row, col].PutValue(value);
            cell[row, col].SetStyle(st);
        }
        /// <summary>
        /// Builds the workbook for the voucher matched by strSQL and saves it to FileName. Page1
        /// gets the header row and one row per entry, and t_Schema gets the column descriptions.
        /// </summary>
        private void GetRALLETORVoucher_Xls(string strSQL, string FileName)
        {
            // Page1 captions in export column order. There are 36 of them, matching the 36 rows of
            // data3 and the 36 cells written for each entry below.
            string[] headers = new string[] {
                "凭证日期",
                "会计年度",
                "会计期间",
                "凭证字",
                "凭证号",
                "科目代码",
                "科目名称",
                "币别代码",
                "币别名称",
                "原币金额",
                "借方",
                "贷方",
                "制单",
                "审核",
                "核准",
                "出纳",
                "经办",
                "结算方式",
                "结算号",
                "凭证摘要",
                "数量",
                "数量单位",
                "单价",
                "参考信息",
                "业务日期",
                "往来业务编号",
                "附件数",
                "序号",
                "系统模块",
                "业务描述",
                "汇率",
                "分录序号",
                "核算项目",
                "过账",
                "机制凭证",
                "现金流量"};
            // The 20 column headers of the t_Schema sheet. Each FieldInfo row below writes exactly
            // columns 0 to 19 in this order.
            string[] FType = new string[] { "FType", "FKey", "FFieldName", "FCaption", "FValueType", "FNeedSave", "FColIndex", "FSrcTableName", "FSrcFieldName",
      "FExpFieldName", "FImpFieldName", "FDefaultVal", "FSearch", "FItemPageName", "FTrueType", "FPrecision", "FSearchName", "FIsShownList",
      "FViewMask", "FPage" };
            // Fixed rows 1 to 3 of t_Schema. Each fills only the first four columns: type, key,
            // field name and caption.
            string[] data0 = new string[] {"ClassInfo", "ClassType", "", "VoucherData"};
            string[] data1 = new string[] {"ClassInfo", "ClassTypeID", "", "123"};
            string[] data2 = new string[] {"PageInfo", "Page1", "", "Page1"};
            // One row per Page1 column: column index, field key, caption and value type. The
            // indices skip 6 and 16, so they run from 1 to 38 while there are 36 entries.
            string[,] data3 = new string[,] {
                  { "1","FDate","凭证日期","DateTime"},
                  { "2","FYear","会计年度","Decimal(28,10)"},
                  { "3","FPeriod","会计期间","Decimal(28,10)"},
                  { "4","FGroupID","凭证字","Varchar(80)"},
                  { "5","FNumber","凭证号","Decimal(28,10)"},
                  { "7","FAccountNum","科目代码","Varchar(40)"},
                  { "8","FAccountName","科目名称","Varchar(80)"},
                  { "9","FCurrencyNum","币别代码","Varchar(10)"},
                  { "10","FCurrencyName","币别名称","Varchar(40)"},
                  { "11","FAmountFor","原币金额","Decimal(28,10)"},
                  { "12","FDebit","借方","Decimal(28,10)"},
                  { "13","FCredit","贷方","Decimal(28,10)"},
                  { "14","FPreparerID","制单","Varchar(255)"},
                  { "15","FCheckerID","审核","Varchar(255)"},
                  { "17","FApproveID","核准","Varchar(255)"},
                  { "18","FCashierID","出纳","Varchar(255)"},
                  { "19","FHandler","经办","Varchar(50)"},
                  { "20","FSettleTypeID","结算方式","Varchar(80)"},
                  { "21","FSettleNo","结算号","Varchar(255)"},
                  { "22","FExplanation","凭证摘要","Varchar(255)"},
                  { "23","FQuantity","数量","Varchar(10)"},
                  { "24","FMeasureUnitID","数量单位","Varchar(255)"},
                  { "25","FUnitPrice","单价","Varchar(10)"},
                  { "26","FReference","参考信息","Varchar(255)"},
                  { "27","FTransDate","业务日期","DateTime"},
                  { "28","FTransNo","往来业务编号","Varchar(255)"},
                  { "29","FAttachments","附件数","Decimal(28,10)"},
                  { "30","FSerialNum","序号","Decimal(28,10)"},
                  { "31","FObjectName","系统模块","Varchar(100)"},
                  { "32","FParameter","业务描述","Varchar(100)"},
                  { "33","FExchangeRate","汇率","Varchar(10)"},
                  { "34","FEntryID","分录序号","Decimal(28,10)"},
                  { "35","FItem","核算项目","Varchar(255)"},
                  { "36","FPosted","过账","Decimal(28,10)"},
                  { "37","FInternalInd","机制凭证","Varchar(10)"},
                  { "38","FCashFlow","现金流量","Text"} 
            };
            //创建一个实例
            Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
            // The default sheets are removed so that Page1 is sheet 0 and t_Schema is sheet 1, as
            // the indexed lookups below expect.
            workbook.Worksheets.Clear();
            workbook.Worksheets.Add("Page1");
            workbook.Worksheets.Add("t_Schema");
            //==========================
            //定义字体样式1
            Aspose.Cells.Style Style = workbook.Styles[workbook.Styles.Add()];
            Style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

            Style.Font.Name = "宋体";//文字字体   
            Style.Font.Size = 12;//文字大小   
            //==========================
            //定义字体样式2
            Aspose.Cells.Style Style2 = workbook.Styles[workbook.Styles.Add()];
            Style2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

            Style2.Font.Name = "Arial";//文字字体   
            Style2.Font.Size = 10;//文字大小   
            //==========================
            //定义字体样式3
            Aspose.Cells.Style Style3 = workbook.Styles[workbook.Styles.Add()];
            Style3.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

            Style3.Font.Name = "Arial";//文字字体   
            Style3.Font.Size = 10;//文字大小 
            // Built-in number format 49 is the Excel text format "@". It is used for code and name
            // columns.
            Style3.Number = 49;
            //==========================
            //定义字体样式4
            Aspose.Cells.Style Style4 = workbook.Styles[workbook.Styles.Add()];
            Style4.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

            Style4.Font.Name = "Arial";//文字字体   
            Style4.Font.Size = 10;//文字大小 
            // Built-in number format 1 is the whole-number format "0". It is used for amounts,
            // counts and numeric ids.
            Style4.Number = 1;
            //==========================
            //定义字体样式5
            Aspose.Cells.Style Style5 = workbook.Styles[workbook.Styles.Add()];
            Style5.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

            Style5.Font.Name = "Arial";//文字字体   
            Style5.Font.Size = 10;//文字大小 
            // Date display pattern used for the voucher date and business date columns.
            Style5.Custom = "yyyy/m/d";

            //获取当前活动的工作表1
            int Row = 0;int Col = 0;
            Aspose.Cells.Worksheet worksheet0 = workbook.Worksheets[0];
            Aspose.Cells.Cells worksheet0_cells = worksheet0.Cells;

            for (int i = 0; i < headers.Length; ++i)
            {
                // The header row sits at row 0, so entry rows start at row 1.
                putValue(worksheet0_cells, Row, i, Style, headers[i]);
            }


            Row = 0;Col = 0;
            //获取当前活动的工作表2
            Aspose.Cells.Worksheet worksheet1 = workbook.Worksheets[1];
            Aspose.Cells.Cells worksheet1_Cell = worksheet1.Cells;

            for (int i = 0; i < FType.Length; ++i)
            {
                // Row 0 of t_Schema holds the FType column names.
                putValue(worksheet1_Cell, Row, i, Style, FType[i]);
            }

            Row = 0;
            string VoucherNo = "";
            string CompanyID = "";
            string GroupID = "";
            string Year = "";
            string Month = "";
            string Number = "";
            string PreparedBy = "";
            string PreparedDate = "";
            string SubjectAttach = "";
            StringBuilder PreparedByID = new StringBuilder("");

            // Only the first head row is read. Without one, every head-based column of every entry
            // row stays empty.
            DataTable dtH = new VelneRo(LoginSQLConnStr).RALLETORVoucher_Head_Filter(strSQL);
            if (dtH.Rows.Count > 0)
            {
                DataRow dr = dtH.Rows[0];
                VoucherNo = dr["VoucherID"].ToString();
                CompanyID = dr["Company"].ToString();
                GroupID = dr["Voucher_Type"].ToString();
                Year = dr["Fiscal_Year"].ToString();
                // The period passes through an int conversion, so a stored "05" is written as "5".
                Month = AppGlobal.StrToInt(dr["Accounting_Period"].ToString()).ToString();
                // Voucher_ID supplies the voucher number column, and the same value is reused
                // below as the serial number.
                Number = dr["Voucher_ID"].ToString();
                PreparedBy = dr["Enter"].ToString();//制单
                // This head date is replaced inside the loop by each entry's own PreparedDate, so
                // only entry dates reach the sheet.
                PreparedDate = AppGlobal.StrToDate(dr["PreparedDate"].ToString()).ToString("yyyy/MM/dd");
            }
            dtH.Dispose();

            DataTable dtE = new VelneRo(LoginSQLConnStr).RALLETORVoucher_Entry_Filter(strSQL);
            foreach (DataRow dr in dtE.Rows)
            {
                // Row is incremented before writing, so the first entry lands on row 1, under the
                // header.
                Row++;
                // Entry ids are shifted down by one, so an entry with Entry_ID 1 is written with
                // FEntryID 0.
                int cinumber = AppGlobal.StrToInt(dr["Entry_ID"].ToString()) - 1;
                int i = 0;
                //借方金额
                decimal debitn = AppGlobal.StrToDec(dr["Primary_Debit_Amount"].ToString());
                //贷方金额
                decimal creditn = AppGlobal.StrToDec(dr["Primary_Credit_Amount"].ToString());
                // The original-currency amount is the absolute value of whichever side is
                // positive. Debit 100 and credit 0 gives 100. Debit 0 and credit 30 gives -30,
                // which is then flipped to 30. When both are positive, the credit wins. When
                // neither is positive, the sum is used, so debit -20 and credit 0 gives -20,
                // flipped to 20.
                decimal AmountFor = debitn + creditn;
                if (debitn > 0)
                {
                    AmountFor = debitn;
                }
                //贷方金额
                if (creditn > 0)
                {
                    AmountFor = -creditn;
                }
                if (AmountFor < 0)
                {
                    AmountFor = -AmountFor;
                }

                PreparedDate = AppGlobal.StrToDate(dr["PreparedDate"].ToString()).ToString("yyyy/MM/dd");
                // The business date column is taken from the entry's ChargeDate.
                SubjectAttach = AppGlobal.StrToDate(dr["ChargeDate"].ToString()).ToString("yyyy/MM/dd");
                //FDate:string;//凭证日期
                i = 0;
                putValue(worksheet0_cells, Row, i, Style5, PreparedDate);
                //FYear:string;//会计年度
                i++;
                putValue(worksheet0_cells, Row, i, Style4, Year);
                //FPeriod:string;//会计期间
                i++;
                putValue(worksheet0_cells, Row, i, Style4, Month);
                //FGroupID:string;//凭证字
                i++;
                putValue(worksheet0_cells, Row, i, Style3, GroupID);
                //FNumber:string;//凭证号
                i++;
                putValue(worksheet0_cells, Row, i, Style4, Number);
                //FAccountNum:string;//科目代码
                i++;
                putValue(worksheet0_cells, Row, i, Style3, dr["Account_Code"].ToString());
                //FAccountName:string;//科目名称
                i++;
                putValue(worksheet0_cells, Row, i, Style3, dr["SubjName"].ToString());
                //FCurrencyNum:string;//币别代码
                i++;
                // Currency code and name are fixed for every row.
                putValue(worksheet0_cells, Row, i, Style3, "RMB");
                //FCurrencyName:string;//币别名称
                i++;
                putValue(worksheet0_cells, Row, i, Style3, "人民币");
                //FAmountFor:string;//原币金额
                i++;
                putValue(worksheet0_cells, Row, i, Style4, AmountFor.ToString());
                //FDebit:string;//借方
                i++;
                putValue(worksheet0_cells, Row, i, Style4, dr["Primary_Debit_Amount"].ToString());
                //FCredit:string;//贷方
                i++;
                putValue(worksheet0_cells, Row, i, Style4, dr["Primary_Credit_Amount"].ToString());
                //FPreparerID:string;//制单
                i++;
                putValue(worksheet0_cells, Row, i, Style3, PreparedBy);
                //FCheckerID:string;//审核
                i++;
                // The checker, approver and cashier columns are always written as "NONE".
                putValue(worksheet0_cells, Row, i, Style3, "NONE");
                //FApproveID:string;//核准
                i++;
                putValue(worksheet0_cells, Row, i, Style3, "NONE");
                //FCashierID:string;//出纳
                i++;
                putValue(worksheet0_cells, Row, i, Style3, "NONE");
                //FHandler:string;//经办
                i++;
                putValue(worksheet0_cells, Row, i, Style3, "");
                //FSettleTypeID:string;//结算方式
                i++;
                // The settlement type and, further down, the quantity unit are written as "*".
                putValue(worksheet0_cells, Row, i, Style3, "*");
                //FSettleNo:string;//结算号
                i++;
                putValue(worksheet0_cells, Row, i, Style3, "");
                //FExplanation:string;//凭证摘要
                i++;
                putValue(worksheet0_cells, Row, i, Style3, dr["Abstract"].ToString());
                //FQuantity:string;//数量
                i++;
                putValue(worksheet0_cells, Row, i, Style4, dr["Credit_Quantity"].ToString());
                //FMeasureUnitID:string;//数量单位
                i++;
                putValue(worksheet0_cells, Row, i, Style3, "*");
                //FUnitPrice:string;//单价
                i++;
                putValue(worksheet0_cells, Row, i, Style4, dr["Unit_Price"].ToString());
                //FReference:string;//参考信息
                i++;
                putValue(worksheet0_cells, Row, i, Style3, "");
                //FTransDate:string;//业务日期
                i++;
                putValue(worksheet0_cells, Row, i, Style5, SubjectAttach);
                //FTransNo:string;//往来业务编号
                i++;
                putValue(worksheet0_cells, Row, i, Style3, "");
                //FAttachments:string;//附件数
                i++;
                putValue(worksheet0_cells, Row, i, Style4, "0");
                //FSerialNum:string;//序号
                i++;
                // The serial number repeats the voucher number, so every row of one voucher
                // carries the same value.
                putValue(worksheet0_cells, Row, i, Style4, Number);
                //FObjectName:string;//系统模块
                i++;
                putValue(worksheet0_cells, Row, i, Style3, "");
                //FParameter:string;//业务描述
                i++;
                putValue(worksheet0_cells, Row, i, Style3, "");
                //FExchangeRate:string;//汇率
                i++;
                putValue(worksheet0_cells, Row, i, Style4, dr["Exchange_Rate2"].ToString());
                //FEntryID:string;//分录序号
                i++;
                putValue(worksheet0_cells, Row, i, Style4, cinumber.ToString());
                //FItem:string;//核算项目
                i++;
                // The auxiliary-item and cash-flow columns take the stored AsstInfos and
                // CashFlowInfos text exactly as it is in the row.
                putValue(worksheet0_cells, Row, i, Style3, dr["AsstInfos"].ToString());
                //FPosted:string;//过账
                i++;
                putValue(worksheet0_cells, Row, i, Style4, "0");
                //FInternalInd:string;//机制凭证
                i++;
                putValue(worksheet0_cells, Row, i, Style3, "");
                //FCashFlow:string;//现金流量
                i++;
                putValue(worksheet0_cells, Row, i, Style3, dr["CashFlowInfos"].ToString());
            }
            dtE.Dispose();

            // The schema rows are written after the entry loop. Row is reset here because the loop
            // left it at the last entry row.
            Row = 1;
            for (int i = 0; i < data0.Length; ++i)
            {
                putValue(worksheet1_Cell, Row, i, Style, data0[i]);
            }
            Row = 2;
            for (int i = 0; i < data1.Length; ++i)
            {
                putValue(worksheet1_Cell, Row, i, Style, data1[i]);
            }
            Row = 3;
            for (int i = 0; i < data2.Length; ++i)
            {
                putValue(worksheet1_Cell, Row, i, Style, data2[i]);
            }

            for (int i = 0; i < data3.GetLength(0); ++i)
            {
                // Field rows start at row 4, right after the three fixed rows, so the first field
                // row is 4 and the last is 39.
                Row = i + 4;
                putValue(worksheet1_Cell, Row, 0, Style, "FieldInfo");
                // The field key fills FKey, FFieldName, FExpFieldName and FImpFieldName, and the
                // column index from data3 goes into FColIndex.
                putValue(worksheet1_Cell, Row, 1, Style, data3[i, 1]);
                putValue(worksheet1_Cell, Row, 2, Style, data3[i, 1]);
                putValue(worksheet1_Cell, Row, 3, Style, data3[i, 2]);
                putValue(worksheet1_Cell, Row, 4, Style, data3[i, 3]);
                putValue(worksheet1_Cell, Row, 5, Style, "");
                putValue(worksheet1_Cell, Row, 6, Style, data3[i, 0]);
                putValue(worksheet1_Cell, Row, 7, Style, "");
                putValue(worksheet1_Cell, Row, 8, Style, "");
                putValue(worksheet1_Cell, Row, 9, Style, data3[i, 1]);
                putValue(worksheet1_Cell, Row, 10, Style, data3[i, 1]);
                putValue(worksheet1_Cell, Row, 11, Style, "");
                // FSearch, FPrecision, FSearchName, FIsShownList and FViewMask are set to "0", and
                // FPage to "1", for every field.
                putValue(worksheet1_Cell, Row, 12, Style, "0");
                putValue(worksheet1_Cell, Row, 13, Style, "");
                putValue(worksheet1_Cell, Row, 14, Style, "");
                putValue(worksheet1_Cell, Row, 15, Style, "0");
                putValue(worksheet1_Cell, Row, 16, Style, "0");
                putValue(worksheet1_Cell, Row, 17, Style, "0");
                putValue(worksheet1_Cell, Row, 18, Style, "0");
                putValue(worksheet1_Cell, Row, 19, Style, "1");
            }

            //保存
            workbook.Save(FileName, Aspose.Cells.SaveFormat.Excel97To2003);

        }
        #endregion

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the Load handler is attached before the
        /// page raises Load.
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

    }
}
