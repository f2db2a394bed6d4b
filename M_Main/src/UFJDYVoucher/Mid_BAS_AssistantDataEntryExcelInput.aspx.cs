/*
 * Imports assistant data entries (type, code, name) from an uploaded Excel workbook into the mid
 * database. On the import click, the handler checks the extension and calls SaveAsFile, which
 * stores the upload under a year/month folder. It then reads that file into a DataTable through
 * AsposeCellHelper and inserts, through VelneRo, each row that has both a code and a name. Rows
 * with only one of the two are collected into an HTML error list, and the outcome is sent to the
 * browser as one startup script. IsExcelFile is shared by the handler and SaveAsFile, so the
 * extension rule is kept in one place.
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
using BusinessRule;
using System.IO;
using System.Text;
using System.Data.OleDb;
using Model;
using System.Data.SqlClient;
using Comm;

namespace M_Main.UFJDYVoucher
{
    public class Mid_BAS_AssistantDataEntryExcelInput : Libraries.BasePage
    {
        protected HtmlInputButton btnImport;
        protected HtmlInputFile file;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                
            }
        }

        /// <summary>
        /// The click handler is attached here, before base.OnInit, so it is in place when the
        /// postback event is raised. Without it the button would post back and nothing would be
        /// imported.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.btnImport.ServerClick += new EventHandler(this.btnImport_Onclick);
            base.OnInit(e);
        }

        protected void btnImport_Onclick(object sender, EventArgs e)
        {
            // Every insert below creates a new VelneRo on this mid-database connection string.
            string strMidConStr = this.LoginSQLK3MidConnStr;//业务账套数据库链接  

            // This check looks only at the extension (.xls or .xlsx in any case), not at the
            // content. A rejected upload stops before anything is written to disk.
            if (!IsExcelFile())
            {
                string jsExt = "<script>javascript:HDialog.Info('请选择Excel文件（.xls 或 .xlsx）！');</script>";
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", jsExt);
                return;
            }
          
            //取出EXCEL 数据
            DataTable dt = new DataTable();
            string iniSheetName = "";
            // SaveAsFile writes the upload and returns its physical path. The helper returns a
            // non-empty iniSheetName when a worksheet is missing, and that ends the import before
            // any insert.
            Comm.AsposeCellHelper.ExcelFileToDataTableSec(this.SaveAsFile(), out dt, out iniSheetName);
            if (!string.IsNullOrEmpty(iniSheetName))
            {
                string js = "<script>javascript:HDialog.Info('工作表不存在！请重新输入。[" + iniSheetName + "]');</script>";
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", js);
                return;
            }
            StringBuilder sb = new StringBuilder();
            bool isError = false;
            int impcount = 0;

           
            // When the sheet yields no rows, neither script below is registered, so the user sees
            // no message.
            if (dt.Rows.Count > 0 && dt != null)
            {
                string strFType = "";
                string strFNumber = "";
                string strFName = "";
                string strCaption = "";
                // j counts every row read, blank ones included, so the reported numbers follow the
                // sheet. The message shows j + 1: for example, the third row read gives j = 3 and
                // the text 第4行.
                int j = 0;
                // strFType is declared outside the loop. A row whose Column1 caption matches none
                // of the cases therefore keeps the previous row's type, or the empty string if no
                // earlier row matched.
                foreach (DataRow dr in dt.Rows)
                {
                    
                    j++;
                    strCaption = dr["Column1"].ToString();
                    // The Column1 caption is mapped to the stored type code, for example 物业编号
                    // becomes PropertyCode.
                    switch (strCaption)
                    {
                        case "业务类型":
                            strFType = "BuinsessType";
                            break;
                        case "物业编号":
                            strFType = "PropertyCode";
                            break;
                        case "组团区域":
                            strFType = "TeamArea";
                            break;
                        case "合同编号":
                            strFType = "ContractCode";
                            break;
                        case "收费项目":
                            strFType = "PayItem";
                            break;
                        case "预算类型":
                            strFType = "BudGetType";
                            break;
                    }

                    strFNumber = dr["Column2"].ToString() ;
                    strFName = dr["Column3"].ToString() ;

                    // Each complete row is inserted at once and on its own. Rows before and after
                    // an invalid row stay in the database, and impcount counts them.
                    if (strFNumber != "" && strFName != "")
                    {
                        new VelneRo(strMidConStr).Mid_BAS_AssistantDataEntry_Insert(strFNumber,
                                                                                        strFName, 
                                                                                        strFType);

                        impcount++;
                    }
                    else if (!(strFNumber == "" && strFName == ""))
                    {
                        // A row with exactly one of code or name filled is reported, while a row
                        // with both empty is skipped without a message. The messages are HTML
                        // (&nbsp;, <br/>) because they are injected into the #Error element.
                        sb.Append(string.Format("第{0}行：", j + 1));
                        if (strFNumber == "")
                        {
                            isError = true;
                            sb.Append(" 编码不能为空！&nbsp;&nbsp;");
                        }
                        if (strFName == "")
                        {
                            isError = true;
                            sb.Append(" 名称不能为空！&nbsp;&nbsp;");
                        }
                        sb.Append("<br/>");
                    }
                }

                // Only the partial rows set isError. An import where every row was complete or
                // fully blank takes the success branch and calls the page's ImportSuccess with the
                // count.
                if (isError)
                {
                    // The dialog still reports how many rows were imported, and the collected row
                    // messages go into the element with id Error. Every path uses the key
                    // onnotexist, and each request registers only one script under it.
                    string jss = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！已导入数据" + impcount + "条');$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + sb.ToString() + "');</script>";
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", jss);
                }
                else
                {
                    string jsSuc = "<script>javascript:ImportSuccess(" + impcount + ")</script>";
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", jsSuc);
                }
            }
            dt.Dispose();
        }

        /// <summary>
        /// Stores the posted file under the upload folder plus a year\month subfolder and returns
        /// the full physical path. The OutSetBrowseImportUrl app setting replaces the built-in
        /// folder, and the empty catch keeps the built-in one if reading configuration throws.
        /// </summary>
        public string SaveAsFile()
        {
            string uploadUrl = "\\UploadFiles\\InputUF\\";
            try
            {
                uploadUrl = System.Configuration.ConfigurationManager.AppSettings["OutSetBrowseImportUrl"];
            }
            catch
            {
            }

            string fUploadName = "";
            string strUrl = "";
            string extension = "";
            string savePath = "";
            double fileSize = 0;
            // SaveAsFile is public, so it repeats the check: a non-Excel upload throws
            // InvalidOperationException instead of being saved.
            if (!IsExcelFile())
            {
                throw new InvalidOperationException("只能导入Excel文件（.xls 或 .xlsx）。");
            }
            // The stored name comes from BulidAutoDateCode(3) plus the upper-cased original
            // extension, so the user's file name is not kept.
            fUploadName = new VelneRo().BulidAutoDateCode(3);
            extension = Path.GetExtension(file.PostedFile.FileName).ToUpper();
            
            // The month is padded to two digits, so month 3 gives the subfolder <year>\03\.
            strUrl = uploadUrl + System.DateTime.Now.Year.ToString() + "\\" + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";
            fileSize = ((double)(file.PostedFile.ContentLength)) / 1024.0;
            savePath = Server.UrlDecode(Server.MapPath(this.Request.ApplicationPath) + strUrl);
           
            // The folder is created on first use; CreateDirectory also creates any missing parent
            // folders.
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }
            // The folder path is rebuilt with the generated name and extension appended, and the
            // upload is written there.
            savePath = Server.UrlDecode(Server.MapPath(this.Request.ApplicationPath) + strUrl + fUploadName + extension);
            file.PostedFile.SaveAs(savePath);
            return savePath;
        }

        private bool IsExcelFile()
        {
            // A missing upload or file name counts as not Excel, so both callers stop early
            // instead of failing on PostedFile.
            if (file.PostedFile == null || file.PostedFile.FileName == null)
            {
                return false;
            }
            // The comparison uses the upper-cased extension, so .xls, .XLSX and mixed case all
            // pass. A name without an extension gives an empty string and is rejected.
            string ext = Path.GetExtension(file.PostedFile.FileName).ToUpper();
            return ext == ".XLS" || ext == ".XLSX";
        }
    }
}
