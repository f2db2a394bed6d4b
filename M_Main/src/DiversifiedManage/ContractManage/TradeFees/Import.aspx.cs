/*
 * Hosts the import page. Its empty Page_Load leaves all work to the markup.
 */
using System;
using System.Web;

namespace M_Main.DiversifiedManage.ContractManage.TradeFees
{
    public class Import : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
