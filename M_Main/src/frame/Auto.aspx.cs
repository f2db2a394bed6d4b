using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BusinessRule;
using DBComTables.Sys;
using ELBELIA.DBUtility;
using DBComTables.TELTEVIA;
using System.Data;

namespace M_Main.frame
{
    public partial class Auto : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string Phone = Request["Phone"].ToString();
                this.hiPhone.Value = Phone;
                // PubConstant.PrivateConnectionString is static, so this setting applies to every
                // request in the process.
                PubConstant.PrivateConnectionString = AppWebSettings("BelvaTixBigDeskUrl");
            }
        }
        public static string AppWebSettings(string Key)
        {
            System.Configuration.AppSettingsReader app2 = new System.Configuration.AppSettingsReader();
            string ret = "";
            // The empty string only supplies the target type. GetValue throws when the key is
            // missing from appSettings.
            return Convert.ToString(app2.GetValue(Key, ret.GetType()));
        }
        protected HtmlForm form1;
        protected HtmlInputHidden hiPhone;


        protected HtmlInputHidden ReturnValue;
    }
}
