namespace M_Main.Renting.Programming.RentControlTable
{
    public partial class PlanarGraphDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText Text;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Color;
    }
}
