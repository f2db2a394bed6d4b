/*
 * Saves the first uploaded file under a timestamped name in the IntroductionManage upload folder
 * below the site root, and answers with an object-literal string holding error, msg and imgurl. A
 * file whose extension is on the blocked list or contains a colon is refused with an error message
 * only. With no files, the page renders normally.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
namespace M_Main.IntroductionManage
{
    public partial class UploadFile : System.Web.UI.Page
    {
        private static readonly string[] BlockedExtensions = new string[] {
            ".aspx", ".asp", ".asa", ".ashx", ".asmx", ".ascx", ".axd", ".svc", ".soap", ".rem", ".xamlx",
            ".master", ".cshtml", ".vbhtml", ".cs", ".vb", ".config", ".cer", ".cdx", ".shtml", ".shtm", ".stm",
            ".php", ".jsp", ".exe", ".dll", ".bat", ".cmd", ".com", ".htr", ".idc", ".printer"
        };

        protected void Page_Load(object sender, EventArgs e)
        {
            HttpFileCollection files = Request.Files;
            string msg = string.Empty;
            string error = string.Empty;
            string fileUrl = string.Empty;
            if (files.Count > 0)
            {
                string dic = Server.MapPath("/") + "HM\\M_Main\\UploadFiles\\IntroductionManage\\";
                if (!Directory.Exists(dic)) { Directory.CreateDirectory(dic); }
                string ext = Path.GetExtension(Path.GetFileName(files[0].FileName) ?? string.Empty) ?? string.Empty;
                // Trailing dots and spaces are trimmed and the case is lowered before the check,
                // so "a.ASPX " is compared as ".aspx".
                string extCheck = ext.TrimEnd('.', ' ').ToLowerInvariant();
                if (extCheck.IndexOf(':') >= 0 || Array.IndexOf(BlockedExtensions, extCheck) >= 0)
                {
                    error = "不允许上传该类型的文件";
                    Response.Write("{ error:'" + error + "', msg:'',imgurl:''}");
                    Response.End();
                    return;
                }
                // Only the extension of the client's file name survives; the base name is replaced
                // by the current time to the millisecond.
                string fileName = System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + ext;

                files[0].SaveAs(dic + fileName);

              
                // ContentLength is in bytes, so 1572864 bytes shows as 1.50MB.
                msg = "上传成功! 文件大小为：" + (files[0].ContentLength / 1048576f).ToString("0.00") + "MB";
                fileUrl = "/HM/M_Main/UploadFiles/IntroductionManage/" + fileName;

                string result = "{ error:'" + error + "', msg:'" + msg + "',imgurl:'" + fileUrl + "'}";
                Response.Write(result);

                Response.End();
            }

        }
    }
}
