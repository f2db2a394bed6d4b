namespace M_Main.frame
{
    public partial class DesktopNew
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CorpId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden OrganCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden OrganName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden ChargesSubject;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIds;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QmArry;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QmArryCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QmArry1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QmArry2;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QmArry3;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QmArry4;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QmArry5;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QmArry6;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QmArry7;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QmArry8;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QmTotalCount;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl role_011;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl role_012;
        protected global::System.Web.UI.WebControls.Label manage_area;
        protected global::System.Web.UI.WebControls.Label manage_pro;
        protected global::System.Web.UI.WebControls.Label house_pro;
        protected global::System.Web.UI.WebControls.Label public_pro;
        protected global::System.Web.UI.WebControls.Label build_area;
        protected global::System.Web.UI.WebControls.Label jacket_area;
        protected global::System.Web.UI.WebControls.Label build_sum;
        protected global::System.Web.UI.WebControls.Label room_sum;
        protected global::System.Web.UI.WebControls.Label park_sum;
        protected global::System.Web.UI.WebControls.Label Customer_sum;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl role_013;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl role_014;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl role_015;
        protected global::System.Web.UI.WebControls.Label PersonNum;
        protected global::System.Web.UI.WebControls.Label PersonState;
        protected global::System.Web.UI.WebControls.Label Vacancies;
        protected global::System.Web.UI.WebControls.Label ContractNum;
        protected global::System.Web.UI.WebControls.Label ContractExpire;
        protected global::System.Web.UI.WebControls.Label CertificateNum;
        protected global::System.Web.UI.WebControls.Label Certificate;
        protected global::System.Web.UI.WebControls.Label EntryNum;
        protected global::System.Web.UI.WebControls.Label WorkDimissionNum;
        protected global::System.Web.UI.WebControls.Label Quit;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl role_016;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl role_017;
    }
}
