/*
 * Imports account-subject settings from an uploaded Excel file. btnImport_Onclick first calls
 * SaveAsFile to write the upload under a year and month folder. It reads the file through
 * AsposeCellHelper into a table with columns Column1 to Column7 and walks the rows in order. For
 * each row it turns region, fee item, business type, pay item, department and team area names into
 * codes with separate VelneRo lookups. It inserts one configuration row for each row whose fee
 * item is found. Inserts happen as rows are processed, so a run that ends with errors keeps every
 * row already inserted.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessRule;
using DBComTables;
using System.DirectoryServices;
using DBComTables.Sys;
using System.IO;
using DBComTables.House;
using System.Text;
using Newtonsoft.Json;
using DBComTables.Charges;
using ReportSuper;
using Comm;

namespace M_Main.UFJDYVoucher
{
    public class UFJDYConfigSetAccSubjExcelInput : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputButton btnImport;
        protected System.Web.UI.HtmlControls.HtmlInputFile file;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

            }
        }
        /// <summary>
        /// 重写OnInit，避免重复重载类
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // The server-side import runs only through this handler attachment; without it the
            // button posts back and nothing is imported.
            this.btnImport.ServerClick += new System.EventHandler(this.btnImport_Onclick);
            base.OnInit(e);
        }
        /// <summary>
        /// 供点击按钮用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnImport_Onclick(object sender, System.EventArgs e)
        {
            // Organisation and community come from the login and are the same for every inserted
            // row; region and fee item use the main connection, while business type, pay item,
            // department and team area use LoginSQLK3MidConnStr.
            string strOrganCode = this.LoginOrganCorp;
            int numCommID = AppGlobal.StrToInt(this.LoginCommID);
            string sqlConnStr = LoginSQLConnStr;

            //获取Excel文件内容
            System.Data.DataTable dt = new System.Data.DataTable();
            string sheetNotExists = "";
            // SaveAsFile runs before parsing, so the upload is on disk even when the sheet turns
            // out to be missing; a non-empty sheetNotExists means the expected sheet is absent,
            // and then the row loop is skipped.
            AsposeCellHelper.ExcelFileToDataTableSec(SaveAsFile(), out dt, out sheetNotExists);

            if (!string.IsNullOrEmpty(sheetNotExists))
            {
                string onnotexist = "<script>javascript:HDialog.Info('工作表不存在！请重新输入。[" + sheetNotExists + "]');</script>";
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", onnotexist);
            }
            else
            {
                StringBuilder sbError = new StringBuilder();
                bool isError = false;
                int successNum = 0;
                if (dt.Rows.Count > 0 && dt != null)
                {
                    int numVType = 0;
                    string strRegionName = "";
                    string strRegionSNum = "";
                    int numteamRegion = 0;
                    long numCorpCostID = 0;
                    string strCorpCostName = "";
                    decimal decTaxRate = 0;

                    string strBusinessCode = "";
                    string strBusinessName = "";
                    string strPayCode = "";
                    string strPayName = "";
                    string strDeptCode = "";
                    string strDeptName = "";
                    string strTeamAreaCode = "";
                    string strTeamAreaName = "";

                    string strIsGRawDict = "";
                    string strIsGCredDict = "";
                    string strIsWBudget = "";
                    string strIsWCollect = "";

                    string strIsGRawDictCode = "";
                    string strIsGCredDictCode = "";
                    string strIsWBudgetCode = "";
                    string strIsWCollectCode = "";

                    // numRow counts data rows starting at 1 and is used only for error messages.
                    int numRow = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        numRow += 1;
                        // Codes and the region number are reset per row, so a name that fails its
                        // lookup leaves an empty code or 0 rather than the previous row's value;
                        // the cost-item ID is not reset because it is only used right after a
                        // successful lookup.
                        strRegionSNum = ""; numteamRegion = 0; strBusinessCode = ""; strPayCode = ""; strDeptCode = ""; strTeamAreaCode = "";

                        // Columns are read by position: 1 region, 2 fee item, 3 tax rate, 4
                        // business type, 5 pay item, 6 department, 7 team area, all given as
                        // names, not codes.
                        strRegionName = row["Column1"].ToString();
                        strCorpCostName = row["Column2"].ToString();
                        //TaxRate
                        string strTaxRate = row["Column3"].ToString();

                        strBusinessName = row["Column4"].ToString();
                        strPayName = row["Column5"].ToString();
                        strDeptName = row["Column6"].ToString();
                        strTeamAreaName = row["Column7"].ToString();

                        // The raw tax-rate text is kept in strTaxRate because a non-empty value
                        // still marks the row as filled in the blank-row check below.
                        decTaxRate = AppGlobal.StrToDec(strTaxRate);

                        //组团区域
                        if (strRegionName != "")
                        {
                            TbHSPRRegion tbRegion = new TbHSPRRegion();
                            // Single quotes in the name are doubled so the value stays one SQL
                            // string literal inside the extra filter; deleted regions are
                            // excluded.
                            tbRegion.SQLEx = " and RegionName = '" + strRegionName.Replace("'", "''") + "' and IsDelete = 0 ";
                            VelneRo tRule = new VelneRo(sqlConnStr);
                            DataTable tableRegion = tRule.HSPR_Region_Base_Filter(ref tbRegion);
                            // Only the first matching region is used; its RegionSNum text becomes
                            // the numeric team-region value, and with no match the row goes on
                            // with 0.
                            if (tableRegion.Rows.Count > 0)
                            {
                                DataRow rowRegion = tableRegion.Rows[0];
                                strRegionSNum = rowRegion["RegionSNum"].ToString();
                                numteamRegion = AppGlobal.StrToInt(strRegionSNum);
                            }
                            tableRegion.Dispose();
                        }
                        //业务类型
                        if (strBusinessName != "")
                        {
                            // Business types, pay items and team areas share one assistant-data
                            // table in the mid database and differ only in FType; each lookup
                            // takes FNumber of the first row with that exact name, or leaves the
                            // code empty.
                            string strWhere = " and FName = '" + strBusinessName.Replace("'", "''") + "' and FType = 'BuinsessType' ";
                            VelneRo tRule = new VelneRo(LoginSQLK3MidConnStr);
                            DataTable tableType = tRule.Mid_BAS_AssistantDataEntry_Filter(strWhere);
                            if (tableType.Rows.Count > 0)
                            {
                                DataRow rowType = tableType.Rows[0];
                                strBusinessCode = rowType["FNumber"].ToString();
                            }
                            tableType.Dispose();
                        }
                        //收费项目
                        if (strPayName != "")
                        {
                            string strWhere = " and FName = '" + strPayName.Replace("'", "''") + "' and FType = 'PayItem' ";
                            VelneRo tRule = new VelneRo(LoginSQLK3MidConnStr);
                            DataTable tablePay = tRule.Mid_BAS_AssistantDataEntry_Filter(strWhere);
                            if (tablePay.Rows.Count > 0)
                            {
                                DataRow rowPay = tablePay.Rows[0];
                                strPayCode = rowPay["FNumber"].ToString();
                            }
                            tablePay.Dispose();
                        }
                        //部门
                        if (strDeptName != "")
                        {
                            // Departments come from their own table, matched on name alone.
                            string strWhere = " and FName = '" + strDeptName.Replace("'", "''") + "' ";
                            VelneRo tRule = new VelneRo(LoginSQLK3MidConnStr);
                            DataTable tableDept = tRule.Mid_BD_Department_Filter(strWhere);
                            if (tableDept.Rows.Count > 0)
                            {
                                DataRow rowDept = tableDept.Rows[0];
                                strDeptCode = rowDept["FNumber"].ToString();
                            }
                            tableDept.Dispose();
                        }
                        //组团区域
                        if (strTeamAreaName != "")
                        {
                            string strWhere = " and FName = '" + strTeamAreaName.Replace("'", "''") + "' and FType = 'TeamArea' ";
                            VelneRo tRule = new VelneRo(LoginSQLK3MidConnStr);
                            DataTable tableArea = tRule.Mid_BAS_AssistantDataEntry_Filter(strWhere);
                            if (tableArea.Rows.Count > 0)
                            {
                                DataRow rowArea = tableArea.Rows[0];
                                strTeamAreaCode = rowArea["FNumber"].ToString();
                            }
                            tableArea.Dispose();
                        }

                        if (strIsGRawDict == "是") { strIsGRawDictCode = "1"; } else { strIsGRawDictCode = "0"; }
                        if (strIsGCredDict == "是") { strIsGCredDictCode = "1"; } else { strIsGCredDictCode = "0"; }
                        if (strIsWBudget == "是") { strIsWBudgetCode = "1"; } else { strIsWBudgetCode = "0"; }
                        if (strIsWCollect == "是") { strIsWCollectCode = "1"; } else { strIsWCollectCode = "0"; }

                        // The lookup results above are passed to the insert whether or not they
                        // matched, each as a code plus the name read from the sheet.
                        if (strCorpCostName != "")
                        {
                            TbHSPRCorpCostItem tbCorpCostItem = new TbHSPRCorpCostItem();
                            tbCorpCostItem.SQLEx = " and CostName = '" + strCorpCostName.Replace("'", "''") + "' and IsDelete = 0 ";
                            VelneRo tRule = new VelneRo(sqlConnStr);
                            DataTable tableCorpCostItem = tRule.HSPR_CorpCostItem_Base_Filter(ref tbCorpCostItem);
                            // With no undeleted fee item of that name the row is dropped silently:
                            // no insert, no count, no message.
                            if (tableCorpCostItem.Rows.Count > 0)
                            {
                                DataRow rowCorpCostItem = tableCorpCostItem.Rows[0];
                                numCorpCostID = AppGlobal.StrToLong(rowCorpCostItem["CorpCostID"].ToString());

                                // Each insert is its own call inside the loop, so earlier rows are
                                // written before later rows are checked.
                                new VelneRo(sqlConnStr).UFJDYVoucher_ConfigAccSubj_Insert(strOrganCode, numCommID, numVType, numCorpCostID, numteamRegion, decTaxRate, strBusinessCode, strBusinessName, strPayCode, strPayName, strDeptCode, strDeptName, strTeamAreaCode, strTeamAreaName, strIsGRawDictCode, strIsGCredDictCode, strIsWBudgetCode, strIsWCollectCode);
                                successNum += 1;
                            }

                            tableCorpCostItem.Dispose();

                        }
                        else
                        {
                            // A row with no fee item is an error only if some other column holds
                            // text; a fully blank row is skipped.
                            if (strRegionName != "" || strTaxRate != "" || strBusinessName != "" || strPayName != "" || strDeptName != "" || strTeamAreaName != "")
                            {
                                // The reported row number is numRow + 1, so the third data row
                                // appears as 第4行.
                                sbError.Append(string.Format("第{0}行：", numRow + 1));
                                if (strCorpCostName == "")
                                {
                                    isError = true;
                                    sbError.Append(" 费用不能为空！&nbsp;&nbsp;");
                                }

                                sbError.Append("<br/>");
                            }
                        }
                    }
                    // isError is set only by rows missing a fee item, so rows whose fee item was
                    // not found still end in the success script.
                    if (isError)
                    {
                        // The dialog states how many rows were already imported, and the collected
                        // row messages, joined by <br/>, are written into the element with id
                        // Error.
                        string onnotexist = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！已导入数据" + successNum.ToString() + "条');$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + sbError.ToString() + "');</script>";
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", onnotexist);
                    }
                    else
                    {
                        // With no flagged rows the client ImportSuccess function receives the
                        // count of inserted rows, which can be 0.
                        string onnotexist = "<script>javascript:ImportSuccess(" + successNum.ToString() + ")</script>";
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", onnotexist);
                    }

                }
                dt.Dispose();
            }
        }
        #region 文件处理
        /// <summary>
        /// 文件保存重命名
        /// </summary>
        /// <returns></returns>
        public string SaveAsFile()
        {
            // Saves the upload and returns its physical path for the reader. The folder is the
            // configured OutSetBrowseImportUrl followed by the current year and two-digit month,
            // e.g. a March upload goes under ...\03\. The literal default is kept only when
            // reading the setting throws. The file name is the text from BulidAutoDateCode(3) plus
            // the extension from ExcelExtension.
            String dateTime = "";
            String webPath = "";
            String styleName = "";
            String savePath = "";
            Double fileLength = 0;

            String writebackUrl = "\\UploadFiles\\InputUF\\";//文件存储目录
            try
            {
                writebackUrl = System.Configuration.ConfigurationManager.AppSettings["OutSetBrowseImportUrl"];//文件存储目录
            }
            catch (Exception)
            {

            }
            dateTime = new VelneRo().BulidAutoDateCode(3);
            styleName = ExcelExtension(file.PostedFile.FileName);
            webPath = writebackUrl + System.DateTime.Now.Year.ToString() + "\\" + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";
            fileLength = file.PostedFile.ContentLength / 1024.0;
            savePath = Server.UrlDecode(Server.MapPath(base.Request.ApplicationPath) + webPath);
            // The month folder is created first so SaveAs has an existing directory to write into.
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }
            savePath = Server.UrlDecode(Server.MapPath(base.Request.ApplicationPath) + webPath + dateTime + styleName);
            file.PostedFile.SaveAs(savePath);
            return savePath;
        }

        /// <summary>
        /// 取Excel文件扩展名
        /// </summary>
        private static string ExcelExtension(string fileName)
        {
            // Any extension other than .xlsx, in any case, maps to .XLS: report.Xlsx gives .XLSX,
            // while data.csv or a null name gives .XLS.
            string ext = System.IO.Path.GetExtension(fileName ?? "").ToUpper();
            return ext == ".XLSX" ? ext : ".XLS";
        }
        #endregion
    }
}
