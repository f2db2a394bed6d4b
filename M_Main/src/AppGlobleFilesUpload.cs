/*
 * Saves the posted file under a month folder below UpLoadFile/folder with a new random name, and
 * returns its site-relative path.
 */
using System;
using System.IO;
using System.Web;

namespace M_Main
{
    /// <summary>
    /// 附件上传：文件存入站点的 UpLoadFile/&lt;目录&gt;/&lt;年月&gt;/ 下，返回其站点内路径
    /// </summary>
    public static class AppGlobleFilesUpload
    {
        public static string FileUpload_ex(HttpPostedFile postedfile, string folder)
        {
            string month = DateTime.Now.ToString("yyyyMM");
            string virtualDir = "/UpLoadFile/" + folder + "/" + month + "/";
            string dir = HttpContext.Current.Server.MapPath("~" + virtualDir);
            Directory.CreateDirectory(dir);
            // N format gives 32 hex digits, and GetExtension keeps the dot, so x.pdf ends in .pdf.
            string name = Guid.NewGuid().ToString("N") + Path.GetExtension(postedfile.FileName);
            postedfile.SaveAs(Path.Combine(dir, name));
            return virtualDir + name;
        }
    }
}
