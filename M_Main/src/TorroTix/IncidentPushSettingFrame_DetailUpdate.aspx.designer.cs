namespace M_Main.TorroTix
{
    public partial class IncidentPushSetting_DetailUpdate
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden UpdateTable;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiPushContent;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiCheckPushObject;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiAPP;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiPhone;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PushObject;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox CheckPushObject;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PushTilte;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showPushContent;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PushContent;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox APP;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox Phone;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnReturn;
    }
}
