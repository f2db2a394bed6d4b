namespace M_Main.TorroTix
{
    public partial class Incident_BaoBiaoYuJinTongJi_Report_12
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden OrganCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hCommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiCommNames;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea CommNames;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RoleNameList;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden RoleCodeList;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BeginIncidentDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText EndIncidentDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BeginReserveDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText EndReserveDate;
    }
}
