/*
 * Exports one voucher as a two-sheet Excel 97-2003 file and sends it to the browser as a download.
 * Page_Load turns the VID request value into a filter clause and reads the voucher head for the
 * year and period used in the file name. It then passes the clause to DownFile_Xls, which has
 * GetRALLETORVoucher_Xls build and save the workbook under ~/Temp before streaming the saved file
 * back and ending the response. The same clause drives both the head and entry queries, so every
 * row written belongs to the requested voucher. GetFItem and GetFCashFlow reshape delimited item
 * and cash flow markup into ---separated records.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessRule;
using Aspose.Cells; 
using System.IO;
using System.Text;

namespace M_Main.RALLETORVoucher
{
    public class RALLETORPushEntryFiles_JDK3_Bill_Cre : Libraries.BasePage
    {
        /// <summary>
        /// Runs only on the first request. When VID is absent, lngVID stays 0. If no head row
        /// matches, year and period stay empty and the name becomes JDK3Bill___ followed by the
        /// date code.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                long lngVID = 0;
                string strVoucherID = "";
                string strCompany = "";
                string strVoucher_Type = "";
                string strFiscal_Year = "";
                string strAccounting_Period = "";
                if (Request["VID"] != null)
                    lngVID = AppGlobal.StrToLong(Request["VID"].ToString());

                // The clause is built once and passed on, so the head lookup here and both lookups
                // in GetRALLETORVoucher_Xls target the same voucher; for VID 57 it reads " and VID
                // = 57 ".
                string strWhere = " and VID = " + lngVID.ToString() + " ";

                VelneRo rule = new VelneRo(LoginSQLConnStr);
                DataTable dt = rule.RALLETORVoucher_Head_Filter(strWhere);
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    strVoucherID = dr["VoucherID"].ToString();
                    strCompany = dr["Company"].ToString();
                    strVoucher_Type = dr["Voucher_Type"].ToString();
                    strFiscal_Year = dr["Fiscal_Year"].ToString();
                    strAccounting_Period = dr["Accounting_Period"].ToString();
                }
                dt.Dispose();

                string strSysDateCode = new VelneRo().BulidAutoDateCode(4);
                // The period here is the raw column text, while the sheet passes it through
                // StrToInt. A stored 03 therefore stays 03 in the name: year Y and period 03 give
                // JDK3Bill_Y_03_ plus the date code.
                string strFileName = "JDK3Bill_" + strFiscal_Year + "_" + strAccounting_Period + "_" + strSysDateCode; 
                
                // The .xls extension is added inside DownFile_Xls.
                DownFile_Xls(strWhere, strFileName);
            }
        }

        #region Web 窗体设计器生成的代码

        /// <summary>
        /// Page_Load is private and attached to Load only in InitializeComponent, so without this
        /// call the export never runs.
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
            this.Load += new EventHandler(Page_Load);
        }
        #endregion


        /// <summary>
        /// Pairs labels of the form 【key：text】 with item markup by position and joins the results
        /// with ||. Both inputs first have ASCII commas turned into full-width ones, so the later
        /// comma split sees only the separators this method inserts. Example: labels 【A：x】【B：y】
        /// with items A=1 and B=2 become A---1---x||B---2---y. A label's text is appended only when
        /// its key equals the item name. An item whose label has no ： (or ： at position 0) is
        /// dropped. Empty input or differing counts return an empty string.
        /// </summary>
        private string GetFItem(string strName, string strValue)
        {
            string strItem = "";

            if (strName != "" && strValue != "")
            {
                strName = strName.Replace(",", "，");
                // 】【 between labels becomes the separator and the outer brackets are then
                // stripped, so 【A：x】【B：y】 turns into A：x,B：y.
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");

                string[] arrName = strName.Split(',');

                strValue = strValue.Replace(",", "，");
                // Order matters: the close-open pair between items is collapsed to a comma before
                // the lone opening and closing tags are removed. Two items therefore reduce to
                // A"$>$1,B"$>$2, and the last replace makes that A---1,B---2.
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                strValue = strValue.Replace("\"$>$", "---");
                
                string[] arrValue = strValue.Split(',');

                if (arrName.Length == arrValue.Length && arrValue.Length > 0)
                {
                    for (int i = 0; i < arrName.Length; i++)
                    {
                        if (arrName[i].IndexOf("：") > 0)
                        {
                            // The key before ： is compared with the text before the first --- in
                            // the value, for example A against A---1.
                            if (arrName[i].Substring(0, arrName[i].IndexOf("：")) == arrValue[i].Substring(0, arrValue[i].IndexOf("---")))
                                arrValue[i] = arrValue[i] + "---" + arrName[i].Substring(arrName[i].IndexOf("：") + 1);
                            if (strItem != "")
                                strItem = strItem + "||" + arrValue[i];
                            else
                                strItem = arrValue[i];
                        }
                    }
                }
            }

            return strItem;
        }

        /// <summary>
        /// Flattens cash flow markup into comma-joined records of the form
        /// 0---account---pk---*---RMB---money---moneymain. Each case is split on the full-width
        /// colon into money, moneyass, moneymain and pk_cashflow. For example, money 10, moneyass
        /// 20, moneymain 30 and pk C1 with account 1001 give 0---1001---C1---*---RMB---10---30.
        /// Cases with fewer than four parts are skipped, and an empty input returns an empty
        /// string.
        /// </summary>
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            string strCashFlow = "";

            if (strCash != "")
            {
                strCash = strCash.Replace(",", "，");
                // Boundaries between cases become commas and tag boundaries inside a case become
                // ：. The combined close-open pairs must be replaced before the single tags are
                // stripped, or the parts would run together.
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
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
                        string[] arrRow = arrCash[i].ToString().Split('：');
                        if (arrRow.Length > 3)
                        {
                            // An empty pk_cashflow is written as *, so the record keeps all seven
                            // fields.
                            if (arrRow[3] == "")
                                arrRow[3] = "*";

                            // arrRow[1], the moneyass value, is not carried into the record.
                            if (strCashFlow != "")
                                strCashFlow = strCashFlow + ",0---" + strAccount_Code + "---" + arrRow[3] + "---*---RMB---" + arrRow[0] + "---" + arrRow[2];
                            else
                                strCashFlow = "0---" + strAccount_Code + "---" + arrRow[3] + "---*---RMB---" + arrRow[0] + "---" + arrRow[2];
                        }
                    }
                }
            }

            return strCashFlow;
        }

        /// <summary>
        /// 导出Excel文件
        /// </summary>
        /// <param name="strSQL">查询条件</param>
        /// <param name="ExportFileName">导出的文件名</param>
        private void DownFile_Xls(string strSQL, string ExportFileName)
        {

            // The workbook is saved to ~/Temp under its final name, creating the folder on first
            // use, and that saved file is then sent.
            string strNewFileName = ExportFileName + ".xls";
            HttpContext curContext = HttpContext.Current;
            string S_FilePath = System.Web.HttpContext.Current.Server.MapPath("~/Temp");
            if (!Directory.Exists(S_FilePath))
            {
                Directory.CreateDirectory(S_FilePath);
            }

            string S_ReportName = string.Format(@"{0}/" + strNewFileName, S_FilePath);

            GetRALLETORVoucher_Xls(strSQL, S_ReportName);
            // This is the same file as S_ReportName, mapped again to check it and read its size.
            string tempPath = System.Web.HttpContext.Current.Server.MapPath("~/Temp/" + strNewFileName);

            // If no file was produced, nothing is written here and the page renders normally.
            if (File.Exists(tempPath))
            {
                FileInfo FI = new FileInfo(tempPath);
                System.Web.HttpContext.Current.Response.Clear();
                System.Web.HttpContext.Current.Response.ClearHeaders();
                // Buffering is off and Content-Length comes from the saved file. The name is
                // URL-encoded as UTF-8 so non-ASCII characters survive in the header.
                System.Web.HttpContext.Current.Response.Buffer = false;
                System.Web.HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(Path.GetFileName(tempPath), System.Text.Encoding.UTF8));
                System.Web.HttpContext.Current.Response.AppendHeader("Content-Length", FI.Length.ToString());
                System.Web.HttpContext.Current.Response.ContentType = "application/octet-stream";
                System.Web.HttpContext.Current.Response.WriteFile(tempPath);
                System.Web.HttpContext.Current.Response.Flush();
                // Response.End stops the rest of the page lifecycle, so no page markup is appended
                // after the file bytes.
                System.Web.HttpContext.Current.Response.End();
            }

        }

        /// <summary>
        /// Every cell write in the export goes through here: the value is put first, then the style
        /// is applied to the same cell.
        /// </summary>
        private static void putValue(Cells cell, int row, int col, Aspose.Cells.Style st, object value)
        {
            cell[row, col].PutValue(value);
            cell[row, col].SetStyle(st);
        }

        /// <summary>
        /// 将凭证数据导出到Excle文件中
        /// </summary>
        /// <param name="strSQL">查询条件</param>
        /// <param name="FileName">导出Excle文件名</param>
        private void GetRALLETORVoucher_Xls(string strSQL, string FileName)
        {
            // Column codes for row 0 of the voucher sheet; the next array holds the matching
            // labels for row 1. Both have 27 entries, and the data loop writes 27 cells per entry
            // in the same order, so adding or moving a column means editing all three together.
            string[] arrayColumnsDocName ={ "FBillHead(GL_VOUCHER)", "FAccountBookID", "FAccountBookID#Name", "FDate", "FBUSDATE", "FVOUCHERGROUPID", "FVOUCHERGROUPID#Name", "FACCBOOKORGID", "FACCBOOKORGID#Name", "FYEAR", "FPERIOD", "*Split*1", "FEntity", "FEXPLANATION", "FACCOUNTID", "FACCOUNTID#Name", "FACCOUNTNAME", "FAcctFullName", "FDETAILIDCOMBINATION", "FCURRENCYID", "FCURRENCYID#Name", "FEXCHANGERATETYPE", "FEXCHANGERATETYPE#Name", "FEXCHANGERATE", "FAMOUNTFOR", "FDEBIT", "FCREDIT" };
            
            string[] arrayColumnsDocWidth ={ "*单据头(序号)", "*(单据头)账簿#编码", "(单据头)账簿#名称", "*(单据头)日期", "(单据头)业务日期", "*(单据头)凭证字#编码", "(单据头)凭证字#名称", "(单据头)核算组织#编码", "(单据头)核算组织#名称", "(单据头)会计年度", "(单据头)期间", "间隔列", "*分录(序号)", "(分录)摘要", "*(分录)科目编码#编码", "(分录)科目编码#名称", "(分录)科目名称", "(分录)科目全名", "(分录)核算维度组合", "*(分录)币别#编码", "(分录)币别#名称", "*(分录)汇率类型#编码", "(分录)汇率类型#名称", "(分录)汇率", "(分录)原币金额", "(分录)借方金额", "(分录)贷方金额" };

            // Codes and labels for the two header rows of the cash flow sheet.
            string[] arrayFColumnsDocName ={ "FVOUCHERID", "FENTRYID", "FACCTNUM", "FACCTNAME", "FOPPENTRYID", "FOPPACCTNUM", "FOPPACCTNAME", "FITEMNAME", "FSUBITEMNUM", "FSUBITEMNAME", "FCURRENCYNUM", "FCURRENCYNAME", "FAMOUNTFOR", "FAMOUNT" };
            
            string[] arrayFColumnsDocWidth ={ "单据头(序号)", "本方分录#单据体(序号)", "本方科目#编码", "本方科目#名称", "对方分录#单据体(序号)", "对方科目#编码", "对方科目#名称", "*主表项目#编码", "*主表项目#名称", "*附表项目#编码", "*附表项目#名称", "币别#编码", "币别#名称", "*原币金额", "*本位币金额" };

            Workbook book = new Workbook();
            // Clearing first removes the default sheet, so Worksheets[0] and [1] are the voucher
            // and cash flow sheets added next.
            book.Worksheets.Clear();
            book.Worksheets.Add("凭证#单据头(FBillHead)");
            book.Worksheets.Add("现金流量(CashFlow)");

            // Header style for the title rows; the Arial styles below are for data cells.
            Aspose.Cells.Style style = book.Styles[book.Styles.Add()];
            style.HorizontalAlignment = TextAlignmentType.Center; //文字居中
            style.Font.Name = "宋体"; //文字字体
            style.Font.Size = 12; //文字大小

            #region //通用样式
            Aspose.Cells.Style commonStyle = book.Styles[book.Styles.Add()];
            commonStyle.HorizontalAlignment = TextAlignmentType.Center; //文字居中
            commonStyle.Font.Name = "Arial";//文字字体
            commonStyle.Font.Size = 10;//文字大小
            #endregion

            #region //数值类型通用样式
            Aspose.Cells.Style numberStyle = book.Styles[book.Styles.Add()];
            numberStyle.HorizontalAlignment = TextAlignmentType.Center; //文字居中
            numberStyle.Font.Name = "Arial";//文字字体
            numberStyle.Font.Size = 10;//文字大小
            numberStyle.Number = 49;
            #endregion

            #region //货币类型通用样式
            Aspose.Cells.Style moneyStyle = book.Styles[book.Styles.Add()];
            moneyStyle.HorizontalAlignment = TextAlignmentType.Center; //文字居中
            moneyStyle.Font.Name = "Arial";//文字字体
            moneyStyle.Font.Size = 10;//文字大小
            moneyStyle.Number = 1;
            #endregion


            #region //日期类型通用样式
            //日期类型
            Aspose.Cells.Style dateStyle = book.Styles[book.Styles.Add()];
            dateStyle.HorizontalAlignment = TextAlignmentType.Center; //文字居中
            dateStyle.Font.Name = "Arial";//文字字体
            dateStyle.Font.Size = 10;//文字大小
            dateStyle.Custom = "yyyy/m/d";
            #endregion

            int iRowIndex = 0;
            int iColumnIndex = 0;


            #region //固定列
            iColumnIndex = 0;
            Worksheet columnworksheet = book.Worksheets[0];
            Cells columnCells = columnworksheet.Cells;

            iRowIndex = 0;
            for (int icol = 0; icol < arrayColumnsDocName.Length; icol++)
            {
                putValue(columnCells, iRowIndex, icol, style, arrayColumnsDocName[icol]);
            }

            // Labels sit in row 1, directly under the codes.
            iRowIndex = 1;
            for (int icol = 0; icol < arrayColumnsDocWidth.Length; icol++)
            {
                putValue(columnCells, iRowIndex, icol, style, arrayColumnsDocWidth[icol]);
            }
            #endregion

            #region //表头列
            Worksheet headworksheet = book.Worksheets[1];
            Cells headCells = headworksheet.Cells;

            iRowIndex = 0;
            for (int icol = 0; icol < arrayFColumnsDocName.Length; icol++)
            {
                putValue(headCells, iRowIndex, icol, style, arrayFColumnsDocName[icol]);
            }
            iRowIndex = 1;
            for (int icol = 0; icol < arrayFColumnsDocName.Length; icol++)
            {
                putValue(headCells, iRowIndex, icol, style, arrayFColumnsDocWidth[icol]);
            }
            #endregion

            #region //数据列
            // Starts at 1 and is incremented before each write, so the first entry lands in row 2
            // below the two header rows. With no entries, only the headers are saved.
            iRowIndex = 1;

            string F_VID = "";
            string F_VoucherID = "";
            string F_Company = "";
            string F_CompanyName = "";
            string F_Voucher_Type = "";
            string F_Fiscal_Year = "";
            string F_Accounting_Period = "";
            string F_Voucher_ID = "";
            string F_Enter = "";
            string F_PreparedDate = "";
            string F_ChargeDate = "";

            StringBuilder F_CashFlow = new StringBuilder("");

            VelneRo rule = new VelneRo(LoginSQLConnStr);

            // Only the first head row is read; with no match, every head field stays an empty
            // string.
            DataTable dtH = rule.RALLETORVoucher_Head_Filter(strSQL);
            if (dtH.Rows.Count > 0)
            {
                DataRow drh = dtH.Rows[0];
                F_VID = drh["VID"].ToString();
                F_VoucherID = drh["VoucherID"].ToString();
                F_Company = drh["Company"].ToString();
                F_CompanyName = drh["CompanyName"].ToString();
                F_Voucher_Type = drh["Voucher_Type"].ToString();
                F_Fiscal_Year = drh["Fiscal_Year"].ToString();
                F_Accounting_Period = AppGlobal.StrToInt(drh["Accounting_Period"].ToString()).ToString();
                F_Voucher_ID = drh["Voucher_ID"].ToString();
                F_Enter = drh["Enter"].ToString();
                F_PreparedDate = AppGlobal.StrToDate(drh["PreparedDate"].ToString()).ToString("yyyy-MM-dd");
            }
            dtH.Dispose();

            // Each entry row of the voucher becomes one spreadsheet row, in the order the filter
            // returns them.
            DataTable dt = rule.RALLETORVoucher_Entry_Filter(strSQL);
            foreach (DataRow dr in dt.Rows)
            {
                iRowIndex++;
                iColumnIndex = 0;

                int F_EntryID = AppGlobal.StrToInt(dr["Entry_ID"].ToString()) - 1;

                // FAMOUNTFOR gets the absolute value of whichever side is positive, with credit
                // winning if both are. Debit 100/credit 0 gives 100. Debit 0/credit 50 gives -50,
                // flipped to 50. Debit 30/credit 20 gives 20. Debit -10/credit 0 keeps the sum -10
                // and flips it to 10. The result is never negative, so direction shows only in the
                // separate debit and credit columns.
                decimal F_Primary_Debit_Amount = AppGlobal.StrToDec(dr["Primary_Debit_Amount"].ToString());
                decimal F_Primary_Credit_Amount = AppGlobal.StrToDec(dr["Primary_Credit_Amount"].ToString());
                decimal F_Primary_Amount = F_Primary_Debit_Amount + F_Primary_Credit_Amount;
                if (F_Primary_Debit_Amount > 0)
                    F_Primary_Amount = F_Primary_Debit_Amount;
                if (F_Primary_Credit_Amount > 0)
                    F_Primary_Amount = -F_Primary_Credit_Amount;

                if (F_Primary_Amount < 0)
                    F_Primary_Amount = -F_Primary_Amount;

                // These overwrite the head's PreparedDate, so FDate comes from each entry row.
                // Dates are written as yyyy-MM-dd text, not as date values.
                F_PreparedDate = AppGlobal.StrToDate(dr["PreparedDate"].ToString()).ToString("yyyy-MM-dd");
                F_ChargeDate = AppGlobal.StrToDate(dr["ChargeDate"].ToString()).ToString("yyyy-MM-dd");

                iColumnIndex = 0;
                // Cell order must match arrayColumnsDocName. VID fills the head number, and
                // company code and name fill both the account book and the accounting
                // organization. The dates, voucher group, year and period come next.
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, F_VID);
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, moneyStyle, F_Company);
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, moneyStyle, F_CompanyName);
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, F_PreparedDate);
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, moneyStyle, F_ChargeDate);
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, "PRE001");
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, "记");
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, F_Company);
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, F_CompanyName);
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, moneyStyle, F_Fiscal_Year);
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, moneyStyle, F_Accounting_Period);
                iColumnIndex++;
                // An empty value for the *Split*1 gap column between the head and entry fields.
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, "");
                iColumnIndex++;
                // Entry_ID is written as stored. SubjName fills both account name columns, and
                // DispName fills the full name.
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, dr["Entry_ID"].ToString());
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, dr["Abstract"].ToString());
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, dr["Account_Code"].ToString());
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, dr["SubjName"].ToString());
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, dr["SubjName"].ToString());
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, dr["DispName"].ToString());
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, dr["AsstInfos"].ToString());
                iColumnIndex++;
                // Currency and exchange rate type are constants, the same on every row whatever
                // the entry holds.
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, "PRE001");
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, moneyStyle, "人民币");
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, "HLTX01_SYS");
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, numberStyle, "固定汇率");
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, moneyStyle, dr["Exchange_Rate1"].ToString());
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, moneyStyle, F_Primary_Amount);
                iColumnIndex++;
                // The debit and credit column texts are written unchanged next to the computed
                // amount.
                putValue(columnCells, iRowIndex, iColumnIndex, moneyStyle, dr["Primary_Debit_Amount"].ToString());
                iColumnIndex++;
                putValue(columnCells, iRowIndex, iColumnIndex, moneyStyle, dr["Primary_Credit_Amount"].ToString());
            }
            dt.Dispose();

            #endregion

            // The save format is Excel 97-2003, matching the .xls extension that DownFile_Xls puts
            // on the name.
            book.Save(FileName, SaveFormat.Excel97To2003);
        }
    }

}
