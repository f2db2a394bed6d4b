/*
 * Prefills the edit form for a new record. Only on the first GET, and only when OpType is exactly
 * "add" (the comparison is case-sensitive), InformationSource gets LoginUserName from BasePage and
 * RefreshTime gets today's date, for example 2024-03-05. Postbacks skip this, so values the user
 * typed are kept.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using ELBELIA.DBUtility;
using Libraries;
namespace M_Main.Renting.Products.Register
{
    public partial class Edit : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["OpType"] != null)
                {
                    if (Request["OpType"].ToString() == "add")
                    {
                        InformationSource.Value = LoginUserName;
                        RefreshTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
                    }
                }
            }
        }
   
    }
}
