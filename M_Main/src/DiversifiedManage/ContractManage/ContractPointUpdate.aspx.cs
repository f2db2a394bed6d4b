/*
 * Declares the form and a PointState input. The empty Page_Load leaves all values to the markup.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;

namespace M_Main.DiversifiedManage.ContractManage
{
    public class ContractPointUpdate : System.Web.UI.Page
    {
        protected HtmlForm mainForm;
        protected HtmlInputText PointState;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
