/*
 * Imports refund organization configuration rows from an uploaded Excel file. OnInit wires the
 * import button to btnImport_Onclick, which checks the extension, saves the upload through
 * SaveAsFile and reads it with AsposeCellHelper into a table. Each row with a community name,
 * organization name and organization code is matched to an undeleted community by name. It is then
 * inserted through VelneRo with that community's organ code and ID. Rows missing any of the three
 * are listed in an HTML error text, and the outcome reaches the browser as one startup script.
 */
using Aspose.Cells;
using BusinessRule;
using Comm;
using M_Main;
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DBComTables.Sys;
using System.IO;
using System.Configuration;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCConfigSetOrganRefundExcelInput : Libraries.BasePage
    {
        protected HtmlInputButton btnImport;
        protected HtmlInputFile file;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Wiring in OnInit, before load and postback events are raised, lets ServerClick reach
            // btnImport_Onclick on the postback.
            this.btnImport.ServerClick += new EventHandler(btnImport_Onclick);
            base.OnInit(e);
        }

        protected void btnImport_Onclick(object sender, EventArgs e)
        {
                // IsExcelExtension compares uppercase text, so the extension is uppercased first;
                // a name without an extension gives an empty string and fails.
                if (file.PostedFile == null || !IsExcelExtension(System.IO.Path.GetExtension(file.PostedFile.FileName).ToUpper()))
                {
                    string typeScript = "<script>javascript:HDialog.Info('请选择Excel文件(.xls或.xlsx)！');</script>";
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", typeScript);
                    return;
                }
                long OutSetBrowseID = 0;
                string strOrganCode = this.LoginOrganCorp;
                int intCommID = AppGlobal.StrToInt(this.LoginCommID);
                string strConn = LoginSQLConnStr;
                DataTable dtAll = new DataTable();
                string errorSheetName = "";
                AsposeCellHelper.ExcelFileToDataTableSec(SaveAsFile(), out dtAll, out errorSheetName);
                if (!string.IsNullOrEmpty(errorSheetName))
                {
                    string warnScript = "<script>javascript:HDialog.Info('工作表不存在！请重新输入。');</script>";
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", warnScript);
                }
                else
                {
                    #region 开始导入
                    StringBuilder errSb = new StringBuilder();
                    bool isErr = false;
                    int InputCount = 0;
                    // With zero rows no script is registered, so the page gives no feedback.
                    if (dtAll.Rows.Count > 0 && dtAll != null)
                    {
                        string CommName;
                        string OrganizationName;
                        string OrganizationCode;
                        string CustFilesName;
                        string ProjectName;
                        string TrusteePort;
                        int rows = 0;
                        foreach (DataRow row in dtAll.Rows)
                        {
                            rows++;
                            #region 获取Excel中的信息
                            CommName = row["Column1"].ToString();
                            OrganizationName = row["Column2"].ToString();
                            OrganizationCode = row["Column3"].ToString();
                            CustFilesName = row["Column4"].ToString();
                            ProjectName = row["Column5"].ToString();
                            TrusteePort = row["Column6"].ToString();
                            #endregion
                            if (CommName != "" && OrganizationName != "" && OrganizationCode != "")
                            {
                                #region 管理项目匹配
                                TbHSPRCommunity TbHSPRCommunity = new TbHSPRCommunity();
                                // Doubling single quotes keeps a name containing ' inside the SQL
                                // string literal.
                                TbHSPRCommunity.SQLEx = " and CommName = '" + CommName.Replace("'", "''") + "' and IsDelete = 0 ";
                                DataTable dtTbHSPRCommunity = new VelneRo(strConn).HSPR_Community_Base_Filter(ref TbHSPRCommunity);
                                // A name that matches no undeleted community skips the row with no
                                // insert, no count and no error entry; with several matches the
                                // first is used.
                                if (dtTbHSPRCommunity.Rows.Count > 0)
                                {
                                    DataRow dr = dtTbHSPRCommunity.Rows[0];
                                    // These overwrite the login defaults for each matched row, so
                                    // every insert uses the organ code and ID of its own
                                    // community.
                                    strOrganCode = dr["OrganCode"].ToString(); //分公司
                                    intCommID = AppGlobal.StrToInt(dr["CommID"].ToString()); //管理项目
                                    new VelneRo(strConn).FENLEREX_NCVoucher_ConfigOrganRefund_Insert(strOrganCode, intCommID, OrganizationName, OrganizationCode, CustFilesName, ProjectName,TrusteePort);
                                    InputCount++;
                                }
                                dtTbHSPRCommunity.Dispose();
                                #endregion
                            }
                            else if (CommName == "" || OrganizationName == "" || OrganizationCode == "")
                            {
                                // The reported number is rows + 1, so the first data row appears
                                // as row 2.
                                errSb.Append(string.Format("第{0}行：", rows + 1));
                                if (CommName == "")
                                {
                                    // Any row with a missing required value sets isErr, which
                                    // triggers the error script even when other rows were
                                    // imported.
                                    isErr = true;
                                    errSb.Append(" 管理项目不能为空！&nbsp;&nbsp;");
                                }
                                if (OrganizationName == "")
                                {
                                    isErr = true;
                                    errSb.Append(" 财务组织不能为空！&nbsp;&nbsp;");
                                }
                                if (OrganizationCode == "")
                                {
                                    isErr = true;
                                    errSb.Append(" 核算主体ID不能为空！&nbsp;&nbsp;");
                                }
                                errSb.Append("<br/>");
                            }
                        }

                        // Errors do not stop or undo the loop: rows before and after a bad row are
                        // already inserted, and the error message reports InputCount.
                        if (isErr)
                        {
                            // errSb goes into the Error element's HTML, where its &nbsp; and <br/>
                            // separate the per-row messages.
                            string warnScript = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！已导入数据" + InputCount.ToString() + "条');$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + errSb.ToString() + "');</script>";
                            ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", warnScript);
                        }
                        else
                        {
                            // Without errors, ImportSuccess receives the number of inserted rows.
                            string retScript1 = "<script>javascript:ImportSuccess(" + InputCount.ToString() + ")</script>";
                            ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", retScript1);
                        }
                    }
                    dtAll.Dispose();
                    #endregion
                }
        }

        /// <summary>
        /// Saves the upload under the configured folder plus year and two-digit month subfolders,
        /// creating them if absent, and returns the full saved path. For example, month 3 becomes
        /// "03". The file name comes from BulidAutoDateCode plus the uppercased extension.
        /// </summary>
        public string SaveAsFile()
        {
            string FileName = "";
            string newFilePath = "";
            string newFileName = "";
            string newFullPath = "";
            double iSize = 0;
            string OutSetBrowseImportUrl = "\\UploadFiles\\InputUF\\";
            try
            {
                // A missing key yields null and keeps the default folder; any exception reading
                // the setting is swallowed with the same result.
                OutSetBrowseImportUrl = ConfigurationSettings.AppSettings["OutSetBrowseImportUrl"] ?? OutSetBrowseImportUrl;    //文件存储路径
            }
            catch
            {
            }
            FileName = new VelneRo().BulidAutoDateCode(3);
            newFileName = System.IO.Path.GetExtension(file.PostedFile.FileName).ToUpper();
            if (!IsExcelExtension(newFileName))
            {
                // btnImport_Onclick applies the same check first, so from that handler this throw
                // is not reached.
                throw new InvalidOperationException("只能导入Excel文件(.xls或.xlsx)。");
            }
            newFilePath = OutSetBrowseImportUrl + DateTime.Now.Year.ToString() + "\\" + DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";
            iSize = file.PostedFile.ContentLength / 1024d;
            newFullPath = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + newFilePath);  //以服务器为基础

            if (!Directory.Exists(newFullPath))  //如果不存在就创建file文件夹　　
            {
                Directory.CreateDirectory(newFullPath);
            }
            newFullPath = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + newFilePath + FileName + newFileName);  //以服务器为基础
            file.PostedFile.SaveAs(newFullPath);
            return newFullPath;
        }

        /// <summary>
        /// Exact match against uppercase extensions; callers must uppercase, as ".xls" would fail.
        /// </summary>
        private static bool IsExcelExtension(string extension)
        {
            return extension == ".XLS" || extension == ".XLSX";
        }
        
    }
}
