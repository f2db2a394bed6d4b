/*
 * Shows an image named by the Img query value and passes the sleepTime app setting to the page in
 * a hidden field.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.InformationManage
{
    public partial class ConfiguratioImg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["Img"] != null)
            {
                // A value containing ../ anywhere is used as given; otherwise ../ is prefixed, so
                // img/a.png becomes ../img/a.png.
                if (Request.QueryString["Img"].ToString().IndexOf("../") > -1)
                {
                    QrImages.Src = Request.QueryString["Img"].ToString();
                }
                else
                {
                    QrImages.Src = "../" + Request.QueryString["Img"].ToString();
                }
                // The setting is read only when Img is present, and a missing key yields null.
                string sleepTimes = ConfigurationManager.AppSettings["sleepTime"] as string;
                sleepTime.Value = sleepTimes;
            }
        }
    }
}
