/*
 * Receives a file upload and replies with a JavaScript-style object describing the result. Only
 * the first posted file is handled. Its extension is checked against BlockedTypes, and it is saved
 * under HM\M_Main\UploadFiles\Configuratio below the site root with a timestamp name. The reply
 * carries the message, URL, name, type and size; with no files the page renders normally.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.InformationManage
{
    public partial class UploadFile : System.Web.UI.Page
    {
        /// <summary>
        /// Lower-case extensions with their leading dot; the upload's extension is normalised to
        /// this form before the lookup.
        /// </summary>
        private static readonly string[] BlockedTypes = { ".aspx", ".asp", ".ashx", ".asmx", ".ascx", ".asax", ".axd", ".svc", ".cshtml", ".vbhtml", ".asa", ".cer", ".cdx", ".shtml", ".shtm", ".stm", ".soap", ".rem", ".master", ".config", ".php" };
        protected void Page_Load(object sender, EventArgs e)
        {
            HttpFileCollection myfiles = Request.Files;
            string msg = string.Empty;
            string error = string.Empty;
            string imgurl = string.Empty;
            if (myfiles.Count > 0)
            {
                //获得根目录（网站应用名称）下的文件夹路径，以便确定在哪个文件夹保存文件
                string savepath = Server.MapPath("/") + @"HM\M_Main\UploadFiles\Configuratio\";

                if (!System.IO.Directory.Exists(savepath))
                {
                    System.IO.Directory.CreateDirectory(savepath);
                }
                //获取文件的名字
                string getfilename = System.IO.Path.GetFileName(myfiles[0].FileName);
                //获取文件的类型
                string filetype = System.IO.Path.GetExtension(myfiles[0].FileName);
                // Spaces and trailing dots are trimmed and case is lowered, so .ASPX becomes .aspx
                // and is refused.
                if (Array.IndexOf(BlockedTypes, filetype.Trim().TrimEnd('.', ' ').ToLowerInvariant()) >= 0)
                {
                    error = "不允许上传该类型的文件";
                    Response.Write("{ error:'" + error + "', msg:'',imgurl:'',filename:'',filetype:'',filesize:''}");
                    // Response.End stops the request here, so nothing is written after the error
                    // object.
                    Response.End();
                    return;
                }
                //获得文件的大小
                string filesize = ((float)myfiles[0].ContentLength / (1024f * 1024f)).ToString("0.00") + "MB";
                //给文件重起名字
                string filename = DateTime.Now.ToString("yyyyMMddHHmmssfff") + filetype;

                //将客户端的文件保存至指定的文件夹
                myfiles[0].SaveAs(savepath + filename);
                // The new name is the current time down to milliseconds plus the original
                // extension; the size is given in megabytes to two places, so 1572864 bytes shows
                // as 1.50MB.
                msg = "上传成功! 文件大小为：" + ((float)myfiles[0].ContentLength / (1024f * 1024f)).ToString("0.00") + "MB";
                //客户端访问上传文件的路径
                imgurl = "/HM/M_Main/UploadFiles/Configuratio/" + filename;
                // Keys are unquoted and values are in single quotes, so the reply is an object
                // literal rather than strict JSON.
                string strJson = "{ error:'" + error + "', msg:'" + msg + "',imgurl:'" + imgurl + "',filename:'" + filename + "',filetype:'" + filetype + "',filesize:'" + filesize + "'}";
                Response.Write(strJson);
                Response.End();
            }
        }
    }
}
