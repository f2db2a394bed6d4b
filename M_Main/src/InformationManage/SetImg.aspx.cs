/*
 * Uploads one jpg or png image per organ code. OnInit wires the upload button's click to
 * btnFileUp_ServerClick, which checks the extension and creates the organ's folder under
 * UploadFiles\OneImg if needed. It then saves the file there, named after the organ code. Results
 * and failures come back as script alerts written to the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.IO;
using Libraries;

namespace M_Main.InformationManage
{
    public partial class SetImg : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void OnInit(EventArgs e)
        {
            // The click handler is attached before base.OnInit, so it is in place before ASP.NET
            // raises postback events for the button.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.btnFileUp.ServerClick += new System.EventHandler(this.btnFileUp_ServerClick);

        }

        private void btnFileUp_ServerClick(object sender, System.EventArgs e)
        {
            string CommID = "";
            string savepath = "";
            string fileExtension = "";
            string newFilePath = "";
            double filelength = 0;
            string filename2 = "";
            try
            {
                // The organ code from the login is held in the CommID variable and names both the
                // folder and the saved file.
                CommID = this.LoginOrganCode;
                fileExtension = Path.GetExtension(btnFile.PostedFile.FileName).ToUpper();
                // The check ignores case: .JPG passes, while .gif is refused with an alert and
                // nothing is saved.
                if (fileExtension.ToLower() != ".jpg" && fileExtension.ToLower() != ".png")
                {
                    Response.Write("<script language=\"javascript\"> alert(\"上传文件允许为jpg或png文件\")</script>");
                    return;
                }
                savepath = @"\UploadFiles\OneImg\" + CommID + @"\";
                filename2 = "OneImg" + ".xml";
                filelength = btnFile.PostedFile.ContentLength / 1024d;
                newFilePath = Server.UrlDecode(this.Server.MapPath(Request.ApplicationPath) + savepath);
                if (!Directory.Exists(newFilePath))
                {
                    Directory.CreateDirectory(newFilePath);

                }
                // The file name is the organ code plus the upper-cased extension. For example,
                // organ 0101 and photo.png give \UploadFiles\OneImg\0101\0101.PNG, so a later
                // upload with the same extension replaces it.
                newFilePath = Server.UrlDecode(this.Server.MapPath(Request.ApplicationPath) + savepath + CommID + fileExtension);

                btnFile.PostedFile.SaveAs(newFilePath);
                string newFilePath2 = Server.UrlDecode(this.Server.MapPath(Request.ApplicationPath) + savepath + filename2);
                Response.Write("<script language=\"javascript\"> alert(\"上传成功！\")</script>");

            }
            catch (Exception ex)
            {
                // Any failure in the steps above is reported as an alert that carries the
                // exception text.
                Response.Write("<script language=\"javascript\"> alert(\"" + ex.ToString() + "\")</script>");
            }
        }

        //XmlNode的CreateNode方法可以来生成节点，继承此方法用于生成子节点
        public void CreateNode(XmlDocument xmlDoc, XmlNode parentNode, string name, string value)
        {
            // Creates an element with no namespace, sets its text and appends it as the last child
            // of parentNode.
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, name, null);
            node.InnerText = value;

            parentNode.AppendChild(node);
        }
        /// <summary> 功能描述 : 删除文件夹或者文件
        /// </summary>
        /// <param name="path"></param>
        public void DeleteFile(string path)
        {
            // Dispatches on the Directory attribute: a folder is deleted with all its contents, a
            // file on its own; File.GetAttributes throws when the path does not exist.
            FileAttributes attr = File.GetAttributes(path);
            if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
            {
                Directory.Delete(path, true);
            }
            else
            {
                File.Delete(path);
            }
        }
    }
}
