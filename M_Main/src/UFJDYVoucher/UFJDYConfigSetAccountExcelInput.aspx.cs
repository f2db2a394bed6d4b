/*
 * Imports account settings from an uploaded Excel file. The import button's handler saves the
 * upload with SaveAsFile and reads it through AsposeCellHelper. It handles each row that has a
 * community name, account name and account code. The community is looked up by name, and the match
 * supplies the organisation code and CommID for one inserted account configuration. Rows missing
 * some of the three, or naming an unknown community, are listed as errors, and fully blank rows
 * are skipped. Inserts happen row by row, so flagged rows do not undo earlier ones.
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
    public class UFJDYConfigSetAccountExcelInput : Libraries.BasePage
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
            // Without this attachment the button posts back but no import runs.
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
            // These login values are only starting values: each inserted row replaces them with
            // the organisation code and ID of its matched community.
            string strOrganCode = this.LoginOrganCorp;
            int numCommID = AppGlobal.StrToInt(this.LoginCommID);
            string sqlConnStr = LoginSQLConnStr;

            //获取Excel文件内容
            System.Data.DataTable dt = new System.Data.DataTable();
            string sheetNotExists = "";
            // The file is saved before it is parsed; if the expected sheet is missing, its name is
            // shown and the row loop is skipped.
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
                    string strCommName = "";
                    string strAccountName = "";
                    string strAccountCode = "";
                    string strOrganCorpCode = "";

                    int numRow = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        numRow += 1;

                        // Column1 is the community name, Column2 the account name, Column3 the
                        // account code and Column4 the organisation company code; only the first
                        // three are required.
                        strCommName = row["Column1"].ToString();
                        strAccountName = row["Column2"].ToString();
                        strAccountCode = row["Column3"].ToString();
                        strOrganCorpCode = row["Column4"].ToString();

                        // All three required values must be non-empty; Column4 is passed to the
                        // insert as read, empty or not.
                        if (strCommName != "" && strAccountName != "" && strAccountCode != "")
                        {
                            TbHSPRCommunity cmDr = new TbHSPRCommunity();
                            cmDr.SQLEx = " and CommName = '" + strCommName.Replace("'", "''") + "' and IsDelete = 0 ";
                            // Only undeleted communities are searched, and the first row with that
                            // exact name is used.
                            DataTable tableComm = new VelneRo(sqlConnStr).HSPR_Community_Base_Filter(ref cmDr);
                            if (tableComm.Rows.Count > 0)
                            {
                                DataRow rowComm = tableComm.Rows[0];
                                strOrganCode = rowComm["OrganCode"].ToString();
                                numCommID = AppGlobal.StrToInt(rowComm["CommID"].ToString());

                                // strOrganCode and numCommID come from the match, so two rows
                                // naming different communities are each inserted under their own
                                // community's organisation.
                                new VelneRo(sqlConnStr).UFJDYVoucher_ConfigAccount_Insert(strOrganCode, numCommID, strAccountName, strAccountCode,strOrganCorpCode);
                                successNum += 1;
                            }
                            else
                            {
                                // An unknown community flags the row; row numbers are numRow + 1,
                                // so the first data row shows as 第2行.
                                sbError.Append(string.Format("第{0}行：", numRow + 1));
                                isError = true;
                                //所属项目
                                sbError.Append(" 管理项目未找到！&nbsp;&nbsp;");

                                sbError.Append("<br/>");
                            }
                            tableComm.Dispose();
                        }
                        else
                        {
                            // A partly filled row gets one message per empty required field on a
                            // single line; a row with only an account name gets both the community
                            // and the account-code messages. A row with all three empty is ignored
                            // even if Column4 has text.
                            if (!(strCommName == "" && strAccountName == "" && strAccountCode == ""))
                            {
                                sbError.Append(string.Format("第{0}行：", numRow + 1));
                                if (strCommName == "")
                                {
                                    isError = true;
                                    sbError.Append(" 管理项目不能为空！&nbsp;&nbsp;");
                                }
                                if (strAccountName == "")
                                {
                                    isError = true;
                                    sbError.Append(" 账套不能为空！&nbsp;&nbsp;");
                                }
                                if (strAccountCode == "")
                                {
                                    isError = true;
                                    sbError.Append(" 账套编码不能为空！&nbsp;&nbsp;");
                                }

                                sbError.Append("<br/>");
                            }
                        }
                    }
                    if (isError)
                    {
                        // The dialog still states how many rows were inserted, because nothing in
                        // this handler undoes those inserts.
                        string onnotexist = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！已导入数据" + successNum.ToString() + "条');$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + sbError.ToString() + "');</script>";
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", onnotexist);
                    }
                    else
                    {
                        // ImportSuccess receives the inserted count when no row was flagged.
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
            // Writes the upload to the application root plus OutSetBrowseImportUrl plus
            // year\two-digit month\, under a name from BulidAutoDateCode(3), and returns that full
            // physical path for the caller to parse.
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
            // Creating the month folder first gives the first upload of each month a directory to
            // land in.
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
            // Upper-casing makes .xlsx match in any case; every other extension, or none, yields
            // .XLS.
            string ext = System.IO.Path.GetExtension(fileName ?? "").ToUpper();
            return ext == ".XLSX" ? ext : ".XLS";
        }
        #endregion
    }
}
