/*
 * Imports rows of ID, code and name from an uploaded spreadsheet into
 * FENLEREX_NCVoucher_CustFiles_Insert. Clicking the import button runs btnImport_Onclick. It first
 * calls SaveAsFile, which writes the upload under a dated folder on the web server, and then has
 * AsposeCellHelper load that file into a DataTable. Each row with all three required cells filled
 * is inserted at once, rows with only some filled add a line to an HTML error list, and fully
 * blank rows are skipped. The result reaches the browser as one startup script: either an error
 * dialog with the list, or a call to ImportSuccess with the count.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessRule;
using Comm;

namespace M_Main.UFLJTH_NCVoucher
{

    public class FENLEREX_NCCustFilesExcelInput : Libraries.BasePage
    {
        #region 控件变量声明
        protected System.Web.UI.HtmlControls.HtmlInputButton btnImport;//导入按钮
        protected System.Web.UI.HtmlControls.HtmlInputFile file;//数据文档
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // The handler is attached before base.OnInit, so it is in place on every request,
            // including the postback that raises ServerClick.
            btnImport.ServerClick += new EventHandler(btnImport_Onclick);
            base.OnInit(e);
        }

        /// <summary>
        /// 导入按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnImport_Onclick(object sender, EventArgs e)
        {
            // ID 0, the login corporation and the login community are passed unchanged to every
            // insert in this import.
            long lngID = 0;
            string strCorpID = LoginOrganCorp;
            int intCommID = AppGlobal.StrToInt(LoginCommID);
            string strConn = LoginSQLConnStr;

            DataTable dtExcel = new DataTable();
            string strError = "";
            // SaveAsFile runs before parsing, so the upload is on disk even when the sheet then
            // fails to load. Any non-empty strError shows one dialog and no rows are processed.
            AsposeCellHelper.ExcelFileToDataTableSec(SaveAsFile(), out dtExcel, out strError);
            if (!string.IsNullOrEmpty(strError))
            {
                string strErr = "<script>javascript:HDialog.Info('工作表不存在！请重新输入。');</script>";
                this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onnotexist", strErr);
            }
            else
            {
                StringBuilder strbError = new StringBuilder();
                bool isError = false;
                int intSucessNum = 0;
                // With zero rows no script is registered at all, so the browser shows neither
                // success nor error.
                if ((dtExcel.Rows.Count > 0) && (dtExcel != null))
                {
                    string strColumn1 = "";//Column1 ID
                    string strColumn2 = "";//Column2 CODE
                    string strColumn3 = "";//Column3 NAME
                    string strColumn4 = "";//Column4 NULL
                    int rowNum = 0;
                    foreach (DataRow dr in dtExcel.Rows)
                    {
                        // rowNum counts data rows from 1. The message adds 1 more, which fits a sheet
                        // with one heading row: the first data row is shown as row 2.
                        rowNum++;
                        // Cells are read by the names Column1 to Column3, so the loaded table must
                        // contain those columns or the DataRow indexer throws. Column4 is never
                        // read.
                        strColumn1 = dr["Column1"].ToString();
                        strColumn2 = dr["Column2"].ToString();
                        strColumn3 = dr["Column3"].ToString();

                        if ((strColumn1 != "") && (strColumn2 != "") && (strColumn3 != ""))
                        {
                            // Code (Column2) and name (Column3) are passed before the ID
                            // (Column1). Each valid row is inserted immediately with its own
                            // VelneRo, so rows already inserted stay inserted even when later rows
                            // fail validation.
                            new VelneRo(LoginSQLConnStr).FENLEREX_NCVoucher_CustFiles_Insert(lngID, strCorpID, intCommID, strColumn2, strColumn3, strColumn1);
                            intSucessNum++;
                        }
                        else
                        {
                            // Example: the second data row has CODE filled but ID and NAME blank.
                            // It appends "第3行：", then the ID and NAME messages, then <br/>, and
                            // the row is not inserted.
                            if (!((strColumn1 == "") && (strColumn2 == "") && (strColumn3 == "")))
                            {
                                strbError.Append(string.Format("第{0}行：", (rowNum + 1)));
                                if (strColumn1 == "")
                                {
                                    isError = true;
                                    strbError.Append(" ID不能为空！&nbsp;&nbsp;");
                                }
                                if (strColumn2 == "")
                                {
                                    isError = true;
                                    strbError.Append(" CODE不能为空！&nbsp;&nbsp;");
                                }
                                if (strColumn3 == "")
                                {
                                    isError = true;
                                    strbError.Append(" NAME不能为空！&nbsp;&nbsp;");
                                }                               
                                strbError.Append("<br/>");
                            }
                        }
                    }

                    // Only partially filled rows set isError. The dialog still reports
                    // intSucessNum, the rows already inserted, and the collected lines are written
                    // into the element with id Error.
                    if (isError)
                    {
                        string strMessage = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！已导入数据" + intSucessNum.ToString() + "条');$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + strbError.ToString() + "');</script>";
                        this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onnotexist", strMessage);
                    }
                    else
                    {
                        // ImportSuccess is a client-side function that receives the inserted
                        // count. All outcomes use the key "onnotexist", and each click reaches
                        // only one of them.
                        string strNotExist = "<script>javascript:ImportSuccess(" + intSucessNum.ToString() + ")</script>";
                        this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onnotexist", strNotExist);
                    }

                }
               
                dtExcel.Dispose();
            }
        }
        /// <summary>
        /// Builds the target path from the configured base folder, a year\month subfolder and a
        /// generated name, creates the folder if it is missing, saves the upload there and returns
        /// the full physical path. Example: the base "\UploadFiles\InputUF\" with month 3 gives a
        /// subfolder ending in "\03\".
        /// </summary>
        public string SaveAsFile()
        {
            string strFileName = "";
            string strShortFilePath = "";
            string strExtName = "";// 后缀名
            string strFilePath = "";
            double fileSize = 0;//文件字节数大小

            string strUrlDoFileImport = "\\UploadFiles\\InputUF\\";
            try
            {
                // A missing setting (null) or a failure while reading it keeps the default base
                // folder.
                strUrlDoFileImport = System.Configuration.ConfigurationSettings.AppSettings["OutSetBrowseImportUrl"] ?? strUrlDoFileImport;
            }
            catch
            { }
            //生成随机码，防止名字里带特殊输入（如空格）
            strFileName = new BusinessRule.VelneRo().BulidAutoDateCode(3);

            //生成新的文件名,考虑取后缀名
            strExtName = GetPostedFileExtension();

            //WEB服务器文件保存目录生成（同时建立目录）
            strShortFilePath = strUrlDoFileImport + DateTime.Now.Year.ToString() + "\\" + DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";

            //将上传的文件保存到目录中
            //获取文件字节数大小
            fileSize = file.PostedFile.ContentLength / 1024d;
            // The setting is appended directly to the mapped application root, so it needs a
            // leading backslash like the default. UrlDecode turns escapes such as %20 in the
            // combined path back into characters.
            strFilePath = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + strShortFilePath);
            if (!System.IO.Directory.Exists(strFilePath))
                System.IO.Directory.CreateDirectory(strFilePath);
            strFilePath = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + strShortFilePath + strFileName + strExtName);
            // The saved name contains no client-supplied text: it is the generated code plus the
            // detected extension, which can be empty.
            file.PostedFile.SaveAs(strFilePath);

            return strFilePath;
        }

        /// <summary>
        /// Chooses the extension from the file content as detected by Aspose.Cells, not from the
        /// name the client sent. An unknown format or any exception gives an empty string.
        /// Otherwise a leading dot is ensured and the result is upper-cased, so "xlsx" becomes
        /// ".XLSX".
        /// </summary>
        private string GetPostedFileExtension()
        {
            try
            {
                System.IO.Stream stream = file.PostedFile.InputStream;
                Aspose.Cells.FileFormatInfo info = Aspose.Cells.FileFormatUtil.DetectFileFormat(stream);
                // Rewinds the stream that detection has read from, so later reads of the upload
                // start at its first byte.
                stream.Position = 0;
                if (info == null || info.LoadFormat == Aspose.Cells.LoadFormat.Unknown)
                    return "";
                string strExt = Aspose.Cells.FileFormatUtil.LoadFormatToExtension(info.LoadFormat) ?? "";
                if (strExt != "" && !strExt.StartsWith("."))
                    strExt = "." + strExt;
                return strExt.ToUpper();
            }
            catch
            {
                return "";
            }
        }
    }
}
