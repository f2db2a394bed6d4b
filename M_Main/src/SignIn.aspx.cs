// Stand-in for the sign-in, which is not in this code: a plain page that puts the Login* values
// it is given into the session, so that the pages and the handlers (Service.ashx) run behind it.
//   SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin[&UserName=..&OrganCode=..&Roles=..&DepCode=..]
// Any other field named Login* (e.g. LoginSysCode) is stored under its own name as well.
// The connection strings come from Web.config appSettings: each Login* connection from the key of the same
// name, else from SQLContionString.
using System;
using System.Configuration;
using Libraries;

namespace M_Main
{
    public class SignIn : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string conn = ConfigurationManager.AppSettings["SQLContionString"];
            LoginSQLConnStr = Setting("LoginSQLConnStr", conn);
            LoginSQLConnStr_Read = Setting("LoginSQLConnStr_Read", LoginSQLConnStr);
            LoginSQLRpConnStr = Setting("LoginSQLRpConnStr", LoginSQLConnStr);
            LoginSQLBussConnStr = Setting("LoginSQLBussConnStr", LoginSQLConnStr);
            LoginSQLK3MidConnStr = Setting("LoginSQLK3MidConnStr", LoginSQLConnStr);
            SQLContionStringPay = Setting("SQLContionStringPay", LoginSQLConnStr);
            PressureTestConnStr = Setting("PressureTestConnStr", LoginSQLConnStr);

            LoginCorpID = Field("CorpID");
            LoginCommID = Field("CommID");
            LoginUserCode = Field("UserCode");
            LoginUserName = Field("UserName");
            LoginOrganCode = Field("OrganCode");
            LoginRoles = Field("Roles");
            LoginDepCode = Field("DepCode");
            LoginReportWebServiceUrl = Setting("ReportWebServiceUrl", "");
            foreach (string key in Request.Params.AllKeys)
            {
                if (key != null && key.StartsWith("Login")) SetSessionValue(key, Request.Params[key]);
            }

            // the community's charge databases (Main / Read) for the Burst values
            Libraries.核心.Burst.GetBurstConnection(LoginSQLConnStr, AppGlobal.StrToInt(LoginCommID), LoginCorpID);

            Response.ContentType = "text/plain";
            Response.Write("signed in: CorpID=" + LoginCorpID + " CommID=" + LoginCommID + " UserCode=" + LoginUserCode);
            Response.End();
        }

        private string Field(string name)
        {
            return Request.Params[name] ?? "";
        }

        private static string Setting(string key, string otherwise)
        {
            string v = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(v) ? otherwise : v;
        }
    }
}
