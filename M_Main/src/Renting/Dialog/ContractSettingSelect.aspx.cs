/*
 * Declares the CommID, ContractID and ChargeCalculation hidden inputs. The empty load handler
 * assigns none of them on any request.
 */
namespace M_Main.Renting.Dialog
{
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class ContractSettingSelect : System.Web.UI.Page
    {
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden ContractID;
        protected HtmlInputHidden ChargeCalculation;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
