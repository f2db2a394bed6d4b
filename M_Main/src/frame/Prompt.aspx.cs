/*
 * Decrypts a posted pipe-delimited token, checks that it is complete and recent, then emits a
 * startup script that either redirects the top window with an optional fee notice or shows an
 * error and closes the window. Page_Load does all the work, and OnInit attaches it to the Load
 * event.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Newtonsoft.Json;

namespace M_Main.frame
{
    public class Prompt : System.Web.UI.Page
    {
        protected HtmlForm Form1;

        private void Page_Load(object sender, EventArgs e)
        {
            string jsonArray = "";
            string url = "";
            string levelcd = "";
            string yearVsColor = "";
            string ExpireTime = "";
            string LightVsTime = "";
            string CurTime = "";
            string rs = "";

            if (Request["PostData"] != null)
            {
                // Decrypted fields in order: url, level code, expiry text, the value shown as the
                // shutdown date, and an optional timestamp.
                jsonArray = AppGlobal.AesdDecipher(Request["PostData"].ToString());
                string[] data2 = jsonArray.Split('|');

                // With fewer than four fields, url and levelcd stay empty, so the check below
                // rejects the request.
                if (data2.Length >= 4)
                {
                    url = data2[0];
                    levelcd = data2[1];
                    ExpireTime = data2[2];
                    yearVsColor = data2[3];
                    if (data2.Length > 4)
                    {
                        LightVsTime = data2[4];
                    }

                }
                DateTime tmp = AppGlobal.StrToDate(LightVsTime);
                // The timestamp must fall within the last five minutes; a token stamped 10:00 is
                // rejected once the clock passes 10:05.
                if (tmp < System.DateTime.Now.AddMinutes(-5))
                {
                    rs = "<script>alert(\"参数过期，请重新登录!\");window.close();</script>";
                }
            }
            else
            {
                rs = "<script>alert(\"参数错误，禁止登录!\");window.close();</script>";
            }
            // This runs after the freshness check and replaces its message whenever url or the
            // level code is missing.
            if (url == "" || levelcd == "")
            {
                rs = "<script>alert(\"参数错误，禁止登录!\");window.close();</script>";
            }

            if (rs == "")
            {
                // Encoding keeps quotes or backslashes in the decrypted values from breaking out
                // of the JavaScript string literals built below.
                string jsUrl = HttpUtility.JavaScriptStringEncode(url);
                string jsExpireTime = HttpUtility.JavaScriptStringEncode(ExpireTime);
                string jsYearVsColor = HttpUtility.JavaScriptStringEncode(yearVsColor);

                // Levels 0 and unrecognised codes redirect silently, 1 warns of upcoming expiry, 2
                // warns of automatic shutdown, and 3 closes the window without redirecting.
                switch (levelcd.ToString())
                {
                    case "0":
                        rs = "<script>top.window.location.href=\"" + jsUrl + "\";</script>";
                        break;
                    case "1":
                        rs = "<script>alert(\"平台使用费将于" + jsExpireTime + "到期，请及时续费。\");top.window.location.href=\"" + jsUrl + "\";</script>";
                        break;
                    case "2":
                        rs = "<script>alert(\"平台使用费已到期，系统将于" + jsYearVsColor + "自动关闭，请及时续费。\");top.window.location.href=\"" + jsUrl + "\";</script>";
                        break;
                    case "3":
                        rs = "<script>alert(\"平台使用费已到期，请与工作人员联系（028-00000000、400-000-0000）。\");window.close();</script>";
                        break;
                    default:
                        rs = "<script>top.window.location.href=\"" + jsUrl + "\";</script>";
                        break;
                }
            }

            // By this point every path has set rs to a script, so a script is always registered.
            ClientScript.RegisterStartupScript(ClientScript.GetType(), "onPrompt", rs);

        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(Page_Load);
        }
    }
}
