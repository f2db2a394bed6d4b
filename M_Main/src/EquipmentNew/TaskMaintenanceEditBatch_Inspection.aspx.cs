using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace M_Main.EquipmentNew
{
    public partial class TaskMaintenanceEditBatch_Inspection : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected HtmlForm frmFrom;
        protected HtmlInputText TaskRoleName;
        protected HtmlInputText TaskUserName;

        /// <summary>
        /// Hidden input values go with every form post and are visible to the client despite being
        /// hidden.
        /// </summary>
        protected HtmlInputHidden TaskId;
        protected HtmlInputHidden CommId;
    }
}
