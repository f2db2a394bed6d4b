/*
 * Loads expense rows from an uploaded Excel workbook into the K3Mid database through
 * Mid_BD_Expense_Insert. The button hooked in OnInit runs the import. The import checks the
 * extension, lets SaveAsFile store the upload under a dated folder, parses it with
 * AsposeCellHelper, and walks the rows. A row is inserted only when its code and name cells are
 * both filled. Half-filled rows are listed as errors, and the page gets one script with either
 * those errors and the inserted count or the success count.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using System.Configuration;
using System.Text;
using Comm;
using BusinessRule;

namespace M_Main.UFJDYVoucher
{
    public class Mid_BD_ExpenseExcelInput : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputButton btnImport;
        protected System.Web.UI.HtmlControls.HtmlInputFile file;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                
            }
        }
        protected override void OnInit(EventArgs e)
        {
            // Hooking ServerClick during init ensures the handler exists before postback events
            // are raised.
            btnImport.ServerClick += new System.EventHandler(this.btnImport_Onclick);
            base.OnInit(e);
        }
        #region 引入Excel数据
        /// <summary>
        /// 引入Excel数据
        /// </summary>
        protected void btnImport_Onclick(object sender, EventArgs e)
        {
            string strK3MidDBConnStr = LoginSQLK3MidConnStr;
            DataTable dt = new DataTable();
            string outSheet;
            // A non-Excel name stops the import before anything is written to disk, e.g.
            // "fees.txt" is refused.
            if (!IsExcelFile(file.PostedFile.FileName))
            {
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", "<script>javascript:HDialog.Info('文件格式不正确！请选择Excel文件。');</script>");
                return;
            }
            // The file is saved first, since SaveAsFile is evaluated as the argument; its path is
            // then parsed into dt, and outSheet carries any sheet message.
            AsposeCellHelper.ExcelFileToDataTableSec(SaveAsFile(), out dt, out outSheet);
            // A sheet message aborts the import before any insert.
            if (!string.IsNullOrEmpty(outSheet))
            {
                // The sheet text goes inside a quoted JavaScript argument, so it is HTML-encoded
                // and then JavaScript-string-escaped.
                string scriptString = "<script>javascript:HDialog.Info('工作表不存在！请重新输入。[" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(outSheet)) + "]');</script>";
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", scriptString);
                return;
               
            }
            StringBuilder strError = new StringBuilder();
            bool err = false;
            int isuccess = 0;
            // An empty table registers no script, leaving the page without feedback.
            if (dt.Rows.Count > 0 && dt != null)
            {                
                string FNumber = "";
                string FName = "";
                int i = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    i++;
                    // Column1 holds the code and Column2 the name; a DBNull cell turns into an
                    // empty string.
                    FNumber = dr["Column1"].ToString();
                    FName = dr["Column2"].ToString();
                    if (FNumber != "" && FName != "")
                    {
                        //该数据可以正常插入资源表
                        VelneRo rule = new VelneRo(strK3MidDBConnStr);
                        // Each good row gets its own VelneRo, and isuccess increases for every
                        // call regardless of ires.
                        int ires = rule.Mid_BD_Expense_Insert(FNumber, FName);
                        isuccess++;
                    }
                    else
                    {
                        // Fully blank rows are ignored without an error line.
                        if (FNumber != "" || FName != "")
                        {
                            // Row labels use i + 1: the first table row, i = 1, appears as row 2.
                            strError.Append(string.Format("第{0}行：", i + 1));
                            if (FNumber == "")
                            {
                                err = true;
                                strError.Append(" 编码不能为空！&nbsp;&nbsp;");
                            }
                            if (FName == "")
                            {
                                err = true;
                                strError.Append(" 名称不能为空！&nbsp;&nbsp;");
                            }
                            strError.Append("<br/>");
                        }
                    }
                }
                // Earlier and later good rows remain inserted even when err is set; the message
                // states the count and fills the Error element with the collected lines.
                if (err)
                {
                    string scriptString1 = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！已导入数据" + isuccess.ToString() + "条');$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + strError.ToString() + "');</script>";
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", scriptString1);
                }
                else
                {
                    // Success calls ImportSuccess with the number of inserted rows.
                    string scriptString2 = "<script>javascript:ImportSuccess(" + isuccess.ToString() + ")</script>";
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", scriptString2);
                }
            }
            dt.Dispose();
        }
        #endregion

        /// <summary>
        /// The upper-cased extension must be one of four Excel forms; null, no extension or ".csv"
        /// returns false, while "x.XlsM" returns true.
        /// </summary>
        private static bool IsExcelFile(string fileName)
        {
            string ext = System.IO.Path.GetExtension(fileName ?? "").ToUpperInvariant();
            return ext == ".XLS" || ext == ".XLSX" || ext == ".XLSM" || ext == ".XLSB";
        }

        #region 上传附件
        /// <summary>
        /// 上传附件
        /// </summary>
        public string SaveAsFile()
        {
            string fUploadName = "";//上传文件名
            string path = "";//上传路径
            string ext = "";//文件后辍
            string savePath = "";//保存路径
            double gSize = 0;//文件大小(KB)
            // Used only if reading the setting throws; a readable setting replaces it.
            string uploadPath = "\\UploadFiles\\InputUF\\";
            try
            {
                uploadPath = ConfigurationManager.AppSettings["OutSetBrowseImportUrl"];
            }
            catch
            {

            }
            // The saved name comes from BulidAutoDateCode(3); the client's name contributes only
            // its extension.
            fUploadName = new VelneRo().BulidAutoDateCode(3);
            // Guards this method on its own, independent of the caller's check.
            if (!IsExcelFile(file.PostedFile.FileName))
            {
                throw new InvalidOperationException("文件格式不正确！");
            }
            ext = System.IO.Path.GetExtension(file.PostedFile.FileName).ToUpper();//文件后缀
            // Year and two-digit month folders: month 11 gives "11", month 4 gives "04".
            path = uploadPath + System.DateTime.Now.Year.ToString() + "\\" + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";//上传路径
            // Bytes over 1024: 5120 bytes gives 5.0 KB.
            gSize = file.PostedFile.ContentLength / 1024.00;//文件大小
            //保存路径
            savePath = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + path);
            //创建文件夹,如果不存在则创建
            if (!Directory.Exists(savePath))
            {
                // SaveAs needs an existing folder; CreateDirectory builds every missing level.
                Directory.CreateDirectory(savePath);//创建不存在的路径文件夹
            }
            // Root, folder, generated name and upper-cased extension form the full path,
            // URL-decoded, which is returned for parsing.
            savePath = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + path + fUploadName + ext);
            //保存到服务器指定路径
            file.PostedFile.SaveAs(savePath);
            return savePath;
        }
        #endregion 
    }
}
