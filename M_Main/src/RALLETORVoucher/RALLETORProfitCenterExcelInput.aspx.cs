/*
 * Imports profit center rows from an uploaded spreadsheet. OnInit wires the import button to
 * btnImport_Onclick. SaveAsFile checks the extension and stores the upload under a year and month
 * folder, and AsposeCellHelper.ExcelFileToDataTableSec reads it into a DataTable. Each row with
 * both a code and a name is inserted through VelneRo together with its id column. Half-filled rows
 * are collected as messages, and rows missing both values are skipped. One startup script reports
 * the outcome: an error dialog with row messages, or ImportSuccess with the inserted count.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Data.OleDb;
using BusinessRule;

namespace M_Main.RALLETORVoucher
{
    public class RALLETORProfitCenterExcelInput : Libraries.BasePage
    {
        protected HtmlInputButton btnImport;
        protected HtmlInputFile file;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

            }
        }

        #region 绑定事件

        protected override void OnInit(EventArgs e)
        {
            // Attaching the handler in OnInit, before postback events fire, is what connects the
            // button click to btnImport_Onclick.
            this.btnImport.ServerClick += new System.EventHandler(this.btnImport_Onclick);
            base.OnInit(e);
        }

        #endregion

        #region 导入
        //导入
        protected void btnImport_Onclick(object sender, EventArgs e)
        {
            // IID stays 0 and is passed unchanged to every insert.
            long IID = 0;
            string OrganCorp = LoginOrganCorp;
            int CommID = AppGlobal.StrToInt(LoginCommID);

            VelneRo BLL = new VelneRo(LoginSQLConnStr);
            //利润中心
            string filename = SaveAsFile();
            // An empty path means the extension was rejected and no file was saved.
            if (string.IsNullOrEmpty(filename))
            {
                ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onnotexist", "<script>javascript:HDialog.Info('请选择Excel文件！');</script>");
                return;
            }
            DataTable table = new DataTable();
            string SheetName = "";
            Comm.AsposeCellHelper.ExcelFileToDataTableSec(filename, out table, out SheetName);

            // A non-empty SheetName out value is treated as a missing worksheet. The import stops
            // and shows that name.
            if (!string.IsNullOrEmpty(SheetName))
            {
                string scripterr = "<script>javascript:HDialog.Info('工作表不存在！请重新输入。[" + SheetName + "]');</script>";
                ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onnotexist", scripterr);
                return;
            }

            System.Text.StringBuilder sberr = new StringBuilder();
            bool iserr = false; 
            // rowIndex counts inserted rows. The loop counter i counts every row read, blank ones
            // included.
            int rowIndex = 0;             
            // When the sheet has no rows, no dialog is registered and the page returns without a
            // message.
            if (table.Rows.Count > 0 && table != null)
            {
                string CenterID = "";
                string CostCenterCode = "";
                string CostCenterName = "";
                int i = 0;
                foreach (DataRow dr in table.Rows)
                {
                    i++;

                    // Column1 is not validated. A blank id is still passed to the insert as long
                    // as the code and name are present.
                    CenterID = dr["Column1"].ToString();//利润中心ID
                    CostCenterCode = dr["Column2"].ToString();//利润中心编码
                    CostCenterName = dr["Column3"].ToString();//利润中心名称                   
                    
                    // Code and name decide the outcome. With both present the row is inserted,
                    // with one present it is reported, and with neither it is skipped silently.
                    if (CostCenterCode != "" && CostCenterName != "")
                    {
                        BLL.RALLETORVoucher_ProfitCenter_Insert(IID, OrganCorp, CommID, CostCenterCode, CostCenterName, CenterID);
                        rowIndex++;
                    }
                    else
                    {
                        //空数据跳过
                        if (!(CostCenterCode == "" && CostCenterName == ""))
                        {
                            // Rows are reported as i + 1, so the first data row shows as row 2.
                            sberr.Append(string.Format("第{0}行：", i + 1));

                            if (CostCenterCode == "")
                            {
                                iserr = true;
                                sberr.Append(" CODE不能为空！&nbsp;&nbsp;");
                            }
                            if (CostCenterName == "")
                            {
                                iserr = true;
                                sberr.Append(" NAME不能为空！&nbsp;&nbsp;");
                            }
                            sberr.Append("<br/>");
                        }
                        
                    }
                }

                // Inserts are not undone when errors exist. The error dialog therefore also states
                // how many rows were already saved.
                if (iserr)
                {
                    string scripterr = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！已导入数据" + rowIndex.ToString() + "条');$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + sberr.ToString() + "');</script>";
                    // All branches share the key "onnotexist", and each request registers at most
                    // one script.
                    ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onnotexist", scripterr);
                }
                else
                {
                    string script = "<script>javascript:ImportSuccess(" + rowIndex.ToString() + ")</script>";
                    ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onnotexist", script);
                }
            }

            table.Dispose();           

        }
        #endregion

        #region 保存Excel
        /// <summary>
        /// Returns the physical path of the saved upload. It returns an empty string when the
        /// upper-cased extension is not .XLS, .XLSX, .XLSM, .XLSB or .CSV.
        /// </summary>
        public string SaveAsFile()
        {
            string strFilePath = "";
            string strExtName = "";
            string strMapFilePath = "";
            double sFileSize = 0;
            // 存放数据地址（从配置文件取得上传文件存放路径）
            string settingpath = "\\UploadFiles\\InputUF\\";
            try
            {
                // The OutSetBrowseImportUrl app setting replaces the default folder and is used as
                // a path below the application root.
                settingpath = System.Configuration.ConfigurationManager.AppSettings["OutSetBrowseImportUrl"];
            }
            catch { }
            // 返回生成的文件名
            string newFilename = "";
            // The stored file is named from BulidAutoDateCode(3), and only the uploaded file's
            // extension is kept.
            newFilename = new VelneRo().BulidAutoDateCode(3);

            // 后缀名
            strExtName = System.IO.Path.GetExtension(file.PostedFile.FileName).ToUpper();
            if (strExtName != ".XLS" && strExtName != ".XLSX" && strExtName != ".XLSM" && strExtName != ".XLSB" && strExtName != ".CSV")
            {
                return "";
            }
            // 文件目录
            strFilePath = settingpath + System.DateTime.Now.Year.ToString() + "\\" + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";
            sFileSize = file.PostedFile.ContentLength / 1024d;
            // 临时文件目录
            strMapFilePath = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + strFilePath);
            if (!System.IO.Directory.Exists(strMapFilePath))
            {
                // CreateDirectory also creates missing parent folders, so a new month's folder
                // appears on its first upload.
                System.IO.Directory.CreateDirectory(strMapFilePath);
            }
            // 文件路径
            strMapFilePath = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + strFilePath + newFilename + strExtName);
            file.PostedFile.SaveAs(strMapFilePath);

            return strMapFilePath;

        }
        #endregion
    }
}
