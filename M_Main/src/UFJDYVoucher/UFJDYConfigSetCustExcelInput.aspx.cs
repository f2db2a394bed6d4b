/*
 * Imports customer-to-code mappings from an uploaded .xls or .xlsx file. OnInit wires the import
 * button to btnImport_Onclick. That handler stores the upload through SaveAsFile, reads it through
 * AsposeCellHelper.ExcelFileToDataTableSec, and for each row looks up the customer by name within
 * the login project. A row with a name and a code whose customer is found is inserted with that
 * customer's id. Rows missing only one of the two required values are reported, and fully blank
 * rows are skipped. One startup script reports the outcome: an error dialog, or ImportSuccess with
 * the inserted count.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Data.OleDb;
using BusinessRule;
using DBComTables;
using DBComTables.House;
using ELBELIA.DBUtility;
using Comm;
using System.Text;
using Aspose.Cells;

namespace M_Main.UFJDYVoucher
{
    public class UFJDYConfigSetCustExcelInput : Libraries.BasePage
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
            // Attaching the handler in OnInit, before postback events are raised, is what makes
            // the button reach btnImport_Onclick.
            this.btnImport.ServerClick += new System.EventHandler(this.btnImport_Onclick);
            base.OnInit(e);
        }

        #endregion

        #region 导入
        //导入
        protected void btnImport_Onclick(object sender, EventArgs e)
        {
            string OrganCorp = LoginOrganCorp;
            int CommID = AppGlobal.StrToInt(LoginCommID);

            VelneRo BLL = new VelneRo(LoginSQLConnStr);
            //客商档案对应设置
            string filename = SaveAsFile();
            // An empty path means the extension was not .XLS or .XLSX. No file was saved.
            if (string.IsNullOrEmpty(filename))
            {
                ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onnotexist", "<script>javascript:HDialog.Info('只能导入Excel文件！');</script>");
                return;
            }
            DataTable table = new DataTable();
            string SheetName = "";
            Comm.AsposeCellHelper.ExcelFileToDataTableSec(filename, out table, out SheetName);

            // A non-empty SheetName out value is treated as a missing worksheet. The import stops
            // and names it.
            if (!string.IsNullOrEmpty(SheetName))
            {
                string scripterr = "<script>javascript:HDialog.Info('工作表不存在！请重新输入。[" + SheetName + "]');</script>";
                ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onnotexist", scripterr);
                return;
            }

            StringBuilder sberr = new StringBuilder();
            bool iserr = false; 
            int rowIndex = 0;             
            // When the sheet has no rows, no dialog is registered and the page returns silently.
            if (table.Rows.Count > 0 && table != null)
            {
                string CustName = "";
                long CustID = 0;
                string UFCustCode = "";
                string UFCustName = "";
                int i = 0;
                foreach (DataRow dr in table.Rows)
                {
                    i++;
                    CustName = dr["Column1"].ToString();//客户名称
                    UFCustCode = dr["Column2"].ToString();//客商编码
                    // Column3 is not validated and may be blank. Only the customer name and the
                    // code are required.
                    UFCustName = dr["Column3"].ToString();//客商名称
                    if (CustName != "" && UFCustCode != "")
                    {
                        // CustID is reset for each row, so a previous row's match cannot carry
                        // over.
                        CustID = 0;
                        TbHSPRCustomer m;
                        m = new TbHSPRCustomer();
                        // Single quotes in the name are doubled (a'b becomes a''b) so the name
                        // stays one SQL string literal. The filter also keeps the search to this
                        // project and to rows with IsDelete = 0.
                        m.SQLEx = " and CommID = " + CommID.ToString() + " and CustName = '" + CustName.Replace("'", "''") + "' and IsDelete = 0 ";
                        DataTable dt = BLL.HSPR_Customer_Base_Filter(ref m);
                        // If several customers in the project share the name, the first returned
                        // row supplies the id.
                        if (dt.Rows.Count > 0)
                        {
                            DataRow dr1 = dt.Rows[0];
                            CustID = AppGlobal.StrToLong(dr1["CustID"].ToString());
                        }
                        dt.Dispose();

                        // A name with no matching customer is neither inserted nor reported. Such
                        // rows only show up as a lower imported count.
                        if (CustID > 0)
                        {
                            BLL.UFJDYVoucher_ConfigCust_Insert(OrganCorp, CommID, CustID, UFCustCode, UFCustName);
                            rowIndex++;
                        }
                    }
                    else
                    {
                        //空数据跳过
                        if (!(CustName == "" && UFCustCode == ""))
                        {
                            // Rows are reported as i + 1, so the first data row appears as row 2.
                            sberr.Append(string.Format("第{0}行：", i + 1));
                            if (CustName == "")
                            {
                                iserr = true;
                                sberr.Append(" 客户不能为空！&nbsp;&nbsp;");
                            }
                            if (UFCustCode == "")
                            {
                                iserr = true;
                                sberr.Append(" 客商编码不能为空！&nbsp;&nbsp;");
                            }
                            sberr.Append("<br/>");
                        }
                    }
                    
                }

                // Saved rows are not rolled back when errors exist. The error dialog therefore
                // also states how many rows were imported.
                if (iserr)
                {
                    string scripterr = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！已导入数据" + rowIndex.ToString() + "条');$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + sberr.ToString() + "');</script>";
                    // Every branch registers its script under the key "onnotexist", and each
                    // request registers at most one script.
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
        /// Returns the physical path of the saved upload, or an empty string when the upper-cased
        /// extension is neither .XLS nor .XLSX.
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
            if (strExtName != ".XLS" && strExtName != ".XLSX")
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
                // needs no setup.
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
