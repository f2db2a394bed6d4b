namespace M_Main.Renting.Programming.RentControlTable
{
    public partial class PicEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText PlanarGraphName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ImgDiv;
    }
}
