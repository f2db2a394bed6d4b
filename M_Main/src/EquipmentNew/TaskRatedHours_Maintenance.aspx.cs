using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.EquipmentNew
{
    public partial class TaskRatedHours_Maintenance : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected HtmlForm frmForm;
        /// <summary>
        /// Holds raw text; nothing here parses or checks it as a time.
        /// </summary>
        protected HtmlInputText BeginTime;
        protected HtmlInputText EndTime;
    }
}
