/*
 * Imports organization configuration rows from an uploaded Excel file. OnInit attaches
 * btnImport_Onclick to the import button; that handler checks the extension, stores the upload via
 * SaveAsFile, and reads it with AsposeCellHelper. Every row carrying a community name,
 * organization name and organization code is matched to an undeleted community by name. It is then
 * inserted through VelneRo under that community's organ code and ID. Rows lacking any of the three
 * add to an HTML error list, and a single startup script reports the result.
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
    public class FENLEREX_NCConfigSetOrganizationExcelInput : Libraries.BasePage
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
            // Attaching the handler in OnInit lets the button's ServerClick fire on the postback.
            this.btnImport.ServerClick += new EventHandler(btnImport_Onclick);
            base.OnInit(e);
        }

        protected void btnImport_Onclick(object sender, EventArgs e)
        {
                // The extension is uppercased to match IsExcelExtension; a file name with no
                // extension yields an empty string and is rejected.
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
                    // An empty sheet registers no script, so the page shows nothing.
                    if (dtAll.Rows.Count > 0 && dtAll != null)
                    {
                        string CommName;
                        string OrganizationName;
                        string OrganizationCode;
                        string CustFilesName;
                        string ProjectName;
                        int rows = 0;
                        foreach (DataRow row in dtAll.Rows)
                        {
                            rows++;
                            #region 获取Excel中的信息
                            // Only the first five columns are read; the first three decide whether
                            // a row is imported.
                            CommName = row["Column1"].ToString();
                            OrganizationName = row["Column2"].ToString();
                            OrganizationCode = row["Column3"].ToString();
                            CustFilesName = row["Column4"].ToString();
                            ProjectName = row["Column5"].ToString();
                            #endregion
                            if (CommName != "" && OrganizationName != "" && OrganizationCode != "")
                            {
                                #region 管理项目匹配
                                TbHSPRCommunity TbHSPRCommunity = new TbHSPRCommunity();
                                // Single quotes are doubled to stay inside the SQL string literal.
                                TbHSPRCommunity.SQLEx = " and CommName = '" + CommName.Replace("'", "''") + "' and IsDelete = 0 ";
                                DataTable dtTbHSPRCommunity = new VelneRo(strConn).HSPR_Community_Base_Filter(ref TbHSPRCommunity);
                                // Unmatched names skip the row silently: no insert, no count, no
                                // error text. If several communities share the name, the first row
                                // is used.
                                if (dtTbHSPRCommunity.Rows.Count > 0)
                                {
                                    DataRow dr = dtTbHSPRCommunity.Rows[0];
                                    // The login organ code and community ID set earlier are
                                    // replaced per matched row, so each insert carries its own
                                    // community's values.
                                    strOrganCode = dr["OrganCode"].ToString(); //分公司
                                    intCommID = AppGlobal.StrToInt(dr["CommID"].ToString()); //管理项目
                                    new VelneRo(strConn).FENLEREX_NCVoucher_ConfigOrganization_Insert(strOrganCode, intCommID, OrganizationName, OrganizationCode, CustFilesName, ProjectName);
                                    InputCount++;
                                }
                                dtTbHSPRCommunity.Dispose();
                                #endregion
                            }
                            else
                            {
                                // Row numbers are rows + 1, so the first data row is reported as
                                // row 2.
                                errSb.Append(string.Format("第{0}行：", rows + 1));
                                if (CommName == "")
                                {
                                    // Any empty required field sets isErr, which selects the error
                                    // script below.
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
                                    errSb.Append(" 财务组织编码不能为空！&nbsp;&nbsp;");
                                }
                                errSb.Append("<br/>");
                            }
                        }

                        // The loop never stops early, so rows on both sides of a bad row are
                        // inserted; the error message still states InputCount.
                        if (isErr)
                        {
                            // errSb is put into the Error element's HTML, where its &nbsp; and
                            // <br/> separate the per-row messages.
                            string warnScript = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！已导入数据" + InputCount.ToString() + "条');$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + errSb.ToString() + "');</script>";
                            ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", warnScript);
                        }
                        else
                        {
                            // ImportSuccess gets the inserted-row count only when no row had
                            // errors.
                            string retScript1 = "<script>javascript:ImportSuccess(" + InputCount.ToString() + ")</script>";
                            ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", retScript1);
                        }
                    }
                    dtAll.Dispose();
                    #endregion
                }
        }

        /// <summary>
        /// Stores the upload under the configured folder followed by year and zero-padded month
        /// subfolders, for example month 7 becomes "07". It creates the folder when missing and
        /// returns the full path of the saved file, named by BulidAutoDateCode plus the uppercased
        /// extension.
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
                // A missing setting returns null and keeps the default; an exception while reading
                // it is ignored, also keeping the default.
                OutSetBrowseImportUrl = ConfigurationSettings.AppSettings["OutSetBrowseImportUrl"] ?? OutSetBrowseImportUrl;    //文件存储路径
            }
            catch
            {
            }
            FileName = new VelneRo().BulidAutoDateCode(3);
            newFileName = System.IO.Path.GetExtension(file.PostedFile.FileName).ToUpper();
            if (!IsExcelExtension(newFileName))
            {
                // btnImport_Onclick rejects the same extensions before calling this method, so the
                // throw is not reached from there.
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

        private static bool IsExcelExtension(string extension)
        {
            // Expects uppercase input, so ".xlsx" in lowercase does not match.
            return extension == ".XLS" || extension == ".XLSX";
        }
        
    }
}
