/*
 * Online document control. It links to the current file under ~/OAUpLoadFile/ and, on postback,
 * saves an uploaded document there under a timestamped name. That name is stored in
 * Common.CacheManager under TxtBuildFileName, for the page to pick up when it saves. Its state is
 * held in hidden fields, so it round-trips with the form.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;

namespace M_Main.UserControl
{
    /// <summary>
    /// 在线文档：显示审批文件(OAUpLoadFile 下的 TxtFileName)，可写时(TxtOprType 为 2、3)接受上传的新文档。
    /// 新文档存入 OAUpLoadFile，文件名以 TxtBuildFileName 为键放入缓存(Common.CacheManager)，由页面保存时取出。
    /// </summary>
    public partial class WebOffice : System.Web.UI.UserControl
    {
        protected HyperLink LnkFile;
        protected FileUpload FileDoc;
        protected HiddenField HidOprType;
        protected HiddenField HidFileName;
        protected HiddenField HidBuildFileName;

        /// <summary>1 只读；2 认证可写；3 可写</summary>
        public string TxtOprType
        {
            get { return HidOprType.Value; }
            set { HidOprType.Value = value; }
        }

        public string TxtFileName
        {
            get { return HidFileName.Value; }
            set { HidFileName.Value = value; }
        }

        public string TxtBuildFileName
        {
            get
            {
                if (HidBuildFileName.Value == "")
                {
                    // A fresh GUID in "N" form is created on first read and kept in the hidden
                    // field, so the cache key stays the same across later postbacks.
                    HidBuildFileName.Value = Guid.NewGuid().ToString("N");
                }
                return HidBuildFileName.Value;
            }
            set { HidBuildFileName.Value = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Uploads are accepted unless TxtOprType is "1", so an empty type also allows them.
            if (IsPostBack && FileDoc != null && FileDoc.HasFile && TxtOprType != "1")
            {
                string dir = Server.MapPath("~/OAUpLoadFile/");
                Directory.CreateDirectory(dir);
                // The stored name is the current time to the millisecond plus the uploaded
                // extension, so a .docx upload keeps only ".docx" and the client's own name is
                // dropped.
                string name = DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(FileDoc.FileName);
                FileDoc.SaveAs(Path.Combine(dir, name));
                global::Common.CacheManager.Set(TxtBuildFileName, name);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            string build = TxtBuildFileName;
            // The upload box is shown for types "2", "3" and empty, and hidden for "1" or any
            // other value.
            FileDoc.Visible = TxtOprType == "2" || TxtOprType == "3" || TxtOprType == "";
            LnkFile.Visible = TxtFileName != "";
            LnkFile.Text = HttpUtility.HtmlEncode(TxtFileName);
            LnkFile.NavigateUrl = "~/OAUpLoadFile/" + TxtFileName;
        }
    }
}
