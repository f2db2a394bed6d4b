namespace M_Main.SysNew
{
    public partial class DictionaryParkingList
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden DepCode;

        protected global::System.Web.UI.HtmlControls.HtmlSelect DListDictionarySort;
    }
}
