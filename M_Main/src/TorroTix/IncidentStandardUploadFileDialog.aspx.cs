/*
 * Receives one uploaded file and answers with plain text instead of a rendered page. When the
 * query string carries Method=UpladFile, Page_Load passes the first posted file and FileDescr to
 * SendFile. SendFile stores it through AppGlobleFilesUpload.FileUpload_ex under the
 * IncidentStandardUpload key and writes back either the stored path, base name and extension
 * joined by '|' or an error text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BusinessRule;
using System.IO;
using ELBELIA.DBUtility;
using Model;
using System.Transactions;

namespace M_Main.TorroTix
{
    public class IncidentStandardUploadFileDialog : Libraries.BasePage
    {
        protected HtmlInputHidden hiFileDescr;
        protected HtmlInputFile btnFile;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["FileDescr"]))
                {
                    hiFileDescr.Value = Request.QueryString["FileDescr"];
                }
            }
            
            // This check runs on every request, postback or not, and the method value must match
            // exactly.
            if (Request.QueryString["Method"] != null && Request.QueryString["Method"].ToString() == "UpladFile")
            {
                //处理上传
                HttpFileCollection File = System.Web.HttpContext.Current.Request.Files;
                SendFile(File[0], Request.QueryString["FileDescr"]);
            }
        }

        /// <summary>
        /// Blob存储
        /// </summary>
        /// <param name="postedfile"></param>
        /// <param name="adjunctName"></param>
        private void SendFile(HttpPostedFile postedfile, string adjunctName)
        {
            // Stays as the error text when postedfile is null, so the caller gets that text
            // instead of a result.
            string strResult = "出现错误";
            string ImageURL = "";

            try
            {
                string strFilePath = "";
                string FilePathLast = "";
                string strExt = "";
                string UserUploadFileName = "";
                double FileSize = 0;

                if (postedfile != null)
                {
                    //如果上传了附件
                    strFilePath = new VelneRo().BulidAutoDateCode(3);//生成文件名,唯一编号

                    //获取附件扩展名
                    strExt = System.IO.Path.GetExtension(postedfile.FileName).ToUpper();
                    FilePathLast = AppGlobal.RoomFilePath + System.DateTime.Now.Year.ToString() + "\\" + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";
                    FileSize = postedfile.InputStream.Length / 1024.0;

                    //上传Blob
                    FilePathLast = AppGlobleFilesUpload.FileUpload_ex(postedfile, "IncidentStandardUpload");

                    // Example: for report.v2.pdf stored at P the reply is P|report|.PDF, since
                    // Split('.') keeps only the part before the first dot and GetExtension keeps
                    // the dot before it is uppercased.
                    strResult = FilePathLast + "|" + postedfile.FileName.Split('.')[0] + "|" + strExt;
                }
            }


            catch (Exception ex)
            {
                strResult = "出现错误。(" + ex.Message.ToString() + ")";
            }
            // Placed after the try/catch, so the ThreadAbortException that Response.End raises to
            // stop the page is never turned into an error reply.
            Response.Write(strResult);
            Response.End();
        }

    }
}
