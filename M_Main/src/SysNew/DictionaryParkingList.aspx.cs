/*
 * On every request, postbacks included, fills the DListDictionarySort select through
 * AppGlobal.FillDictionaryList, then preselects the DictionarySort value when the request carries
 * one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace M_Main.SysNew
{
    public partial class DictionaryParkingList : System.Web.UI.Page
    {
        Libraries.BasePage Bp = new Libraries.BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            AppGlobal.FillDictionaryList(ref DListDictionarySort, false);

            // Set after filling so that the chosen value refers to the filled options.
            if (Request["DictionarySort"] != null)
            {
                DListDictionarySort.Value = Request["DictionarySort"].ToString();
            }
        }
    }
}
