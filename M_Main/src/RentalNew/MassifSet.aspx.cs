/*
 * On every request, postbacks included, points imageFullScreen at a file in
 * UploadFiles/OneImg/<login organisation> under the application root. It lists that folder and
 * keeps the name of whichever file GetFiles returns last; with an empty folder the name stays
 * blank and the source is just the folder path.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using ELBELIA.DBUtility;
using BusinessRule;
using System.Resources;

namespace M_Main.RentalNew
{
    public class MassifSet : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlImage imageFullScreen;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Num;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MassifNum;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MassifArea;
        protected System.Web.UI.HtmlControls.HtmlInputHidden SiteArea;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BuildingName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BuildingArea;
        protected System.Web.UI.HtmlControls.HtmlInputHidden StructureArea;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OrganCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiNum;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ID;

        #region  查询、分页、删除
        protected void Page_Load(object sender, System.EventArgs e)
        {
            string strPath = "\\UploadFiles\\OneImg\\" + LoginOrganCode + "\\";
            //获取当前应用程序路径    
            string strurl = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + strPath);
            DirectoryInfo strd = new DirectoryInfo(strurl);
            string url = "";

            // Errors such as a missing folder are swallowed, leaving the image source as the
            // markup set it.
            try
            {
                foreach (FileInfo what1 in strd.GetFiles())
                {
                    url = what1.Name;
                }
                imageFullScreen.Src = string.Format("../UploadFiles/OneImg/{0}/{1}", LoginOrganCode, url);

            }
            catch
            {
            }

        }
        #endregion

    }
}
