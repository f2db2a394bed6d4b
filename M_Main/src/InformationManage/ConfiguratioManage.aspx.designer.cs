namespace M_Main.InformationManage
{
    public partial class ConfiguratioManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QuestionIID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden GridData;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden OrganCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden AreaName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden FileListInfoAll;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CompanyName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText HouseAddress;
        protected global::System.Web.UI.HtmlControls.HtmlInputText EntryName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect DepartmentName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect Title;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CustomerName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText IdentificationNumber;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContactNumber;
        protected global::System.Web.UI.HtmlControls.HtmlSelect Sex;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Age;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CurrentAddress;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PresentAddress;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RegistrationTime;
        protected global::System.Web.UI.HtmlControls.HtmlSelect OnlineState;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Remarks;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton BtnSave;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton BtnReturn;
    }
}
