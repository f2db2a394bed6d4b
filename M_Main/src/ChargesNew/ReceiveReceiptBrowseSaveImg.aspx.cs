/*
 * On first load, builds a printable receipt for the receipt id given in the request. It reads the
 * query parameters and picks a template: first a saved one chosen by UseRepID, otherwise the
 * public one for the report type. It stops with a client alert if no template content or
 * connection string is found. Otherwise, under a process-wide lock, it calls the report web
 * service, reads back the report rows, prints them and stores the resulting file names in tmpwj
 * and tmpet. Any failure is logged and shown as an alert.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web;

using System.IO;
using System.Drawing.Imaging;
using System.Xml.Schema;

using DBComTables.Charges;
using DBComTables.Sys;
using Libraries;

using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;

namespace M_Main.ChargesNew
{
    public class ReceiveReceiptBrowseSaveImg : System.Web.UI.Page
    {
        /// <summary>
        /// Both settings are read each time a page instance is constructed;
        /// AppSettingsReader.GetValue throws when the key is absent from appSettings, so a missing
        /// key fails page creation.
        /// </summary>
        public string LoginSQLConnStr = AppWebSettings("SQLContionString");
        public string LoginReportWebServiceUrl = AppWebSettings("ReportWebServiceUrl");

        /// <summary>
        /// Left null unless printing succeeds; tmpwj then holds the XML file path under a yyyyMMdd
        /// folder, and tmpet holds the ET file name.
        /// </summary>
        public string tmpwj;
        public string tmpet;

        /// <summary>
        /// Static, so one object guards the service call, row read and printing for every request
        /// in the process.
        /// </summary>
        private static readonly object ReceiptPrintLock = new object();

        public static string AppWebSettings(string Key)
        {
            System.Configuration.AppSettingsReader appRead = new System.Configuration.AppSettingsReader();
            string strDefault = "";
            return Convert.ToString(appRead.GetValue(Key, strDefault.GetType()));
        }

        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                #region 参数
                string eTTemplateXmlUpItem = "";
                string RNameRead = "";

                // Defaults used when a parameter is absent: receipt type 1, combined-receipt flag
                // 1 and print-outline flag 1.
                string stype = "1";

                string PubReceID = "";
                string PubRepType_hs = "";
                string SurrID_hc = "";
                string EvenIsCompRece = "1";
                string PubIsUsePrintOutLine = "1";

                string tmpUseRepID = "";
                if (Request["ReceiptType"] != null)
                {
                    stype = AppGlobal.ChkNum(Request["ReceiptType"].ToString());
                }
                if (Request["ReceID"] != null)
                {
                    PubReceID = AppGlobal.ChkNum(Request["ReceID"].ToString());
                }
                if (Request["SurrID"] != null)
                {
                    SurrID_hc = AppGlobal.ChkNum(Request["SurrID"].ToString());
                }
                if (Request["IsComb"] != null)
                {
                    EvenIsCompRece = Request["IsComb"].ToString();
                }
                if (Request["UseRepID"] != null)
                {
                    tmpUseRepID = AppGlobal.ChkNum(Request["UseRepID"].ToString());
                }
                if (Request["re"] != null)
                {
                    PubIsUsePrintOutLine = AppGlobal.ChkNum(Request["re"].ToString());
                }
                string tmpCommID = "";
                if (Request["CommID"] != null)
                {
                    tmpCommID = Request["CommID"].ToString();
                }
                string tmpCorpID = "";
                if (Request["CorpID"] != null)
                {
                    tmpCorpID = Request["CorpID"].ToString();
                }
                // Only types 1 and 3 map to a report type name; any other value leaves
                // PubRepType_hs empty, so both filters below then match RepType ''.
                if (stype == "1")
                {
                    PubRepType_hs = "收款收据";
                }
                if (stype == "3")
                {
                    PubRepType_hs = "垫付收款收据";
                }
                // The converted community id is reused in the SQL filters, in the connection setup
                // and in the print call.
                int CommTerm = AppGlobal.StrToInt(tmpCommID);
                string SqlWhere = "";
                // A UseRepID that converts to a nonzero number selects a specific non-deleted
                // template for this community and type; a value of 0 skips straight to the public
                // template.
                if (AppGlobal.StrToLong(tmpUseRepID) != 0)
                {
                    SqlWhere = " and CommID = " + CommTerm + " and RepType = '" + PubRepType_hs + "' and UseRepID = " + tmpUseRepID + " and IsDelete = 0  ";

                    TbSystemUseRep tmpModel = new TbSystemUseRep();

                    tmpModel.SQLEx = SqlWhere;
                    DataTable JKTable = new BusinessRule.VelneRo().System_UseRep_Base_Filter(ref tmpModel);
                    if (JKTable.Rows.Count > 0)
                    {
                        DataRow row1 = JKTable.Rows[0];

                        eTTemplateXmlUpItem = row1["RepEtCell"].ToString();
                        RNameRead = row1["RepName"].ToString();
                    }
                    JKTable.Dispose();
                }

                // The fallback runs whenever no report name was found, including when the first
                // lookup returned no row, and takes the first public report of the type.
                if (RNameRead == "")
                {
                    SqlWhere = " and RepType = '" + PubRepType_hs + "' and IsPublic = 1 ";

                    TbSystemReport tmpModel = new TbSystemReport();

                    tmpModel.SQLEx = SqlWhere;
                    DataTable JKTable = new BusinessRule.VelneRo().System_Report_Base_Filter(ref tmpModel);
                    if (JKTable.Rows.Count > 0)
                    {
                        DataRow row1 = JKTable.Rows[0];

                        eTTemplateXmlUpItem = row1["RepEtCell"].ToString();
                        RNameRead = row1["RepName"].ToString();
                    }
                    JKTable.Dispose();
                }
                // Only the template content is checked here; a report found with a name but empty
                // content still stops at this point.
                if (eTTemplateXmlUpItem == "")
                {
                    string postData_Error = "<script language=\"javascript\">alert(\"缺少参数！\");</script>";
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onJsError", postData_Error);
                    return;
                }
                // The connection string comes from configuration, so an empty value sends the
                // whole browser window back to the first page.
                if (this.LoginSQLConnStr == "")
                {
                    string postData_Error = "<script>alert(\"已离线，请重新登录！\");top.window.location.href=\"" + AppGlobal.FirstPage + "\";</script>";
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onre", postData_Error);
                    return;
                }
                #endregion

                try
                {
                    #region 打印

                    // Fixed user code and name; the same code goes to SetRepName and into the
                    // UserCode filter below, so the rows read back are those stored under this
                    // code.
                    string UserID_S = "000001";
                    string tmpInNum = "";
                    string UserName_S = "TW";

                    // The connection is set up for the community and corporation before BasePage
                    // supplies the charge connection string used by the service and the query.
                    Libraries.核心.Burst.GetBurstConnection(this.LoginSQLConnStr, CommTerm, tmpCorpID);

                    BasePage iBsPage = new BasePage();

                    ReceiveService tmpRepSvr = new ReceiveService();
                    tmpRepSvr.Url = this.LoginReportWebServiceUrl;
                    // The service call, the read of report rows and printing run as one unit, so
                    // another request in this process cannot run its own SetRepName between this
                    // request's call and its read.
                    lock (ReceiptPrintLock)
                    {
                    tmpRepSvr.SetRepName(iBsPage.ContionString_Burst_Charge_Main, tmpInNum, CommTerm.ToString(), UserID_S, RNameRead, PubReceID, PubRepType_hs, EvenIsCompRece, stype);

                    string SqlWhere_Temp = " and CommID = " + CommTerm + " and UserCode = '" + UserID_S + "' ";
                    TbReportReceipt tmpModel1 = new TbReportReceipt();

                    tmpModel1.SQLEx = SqlWhere_Temp;
                    DataTable ReceTable = new BusinessRule.VelneRo(iBsPage.ContionString_Burst_Charge_Main).Report_Receipt_Base_Filter(ref tmpModel1);

                    ReportSuper.AppPrint appPrint = new ReportSuper.AppPrint();
                    appPrint.UserName = UserName_S;
                    appPrint.UserCode = UserID_S;
                    appPrint.Rnd = AppGlobal.ReportRnd();
                    appPrint.ApplicationPath = Server.MapPath(Request.ApplicationPath);
                    // UseRepID is passed again as a number, 0 when none was given.
                    appPrint.PrintRow(ref ReceTable, CommTerm, PubRepType_hs, AppGlobal.StrToLong(tmpUseRepID));

                    tmpwj = DateTime.Now.ToString("yyyyMMdd") + "/" + appPrint.XMLFile;
                    tmpet = appPrint.ETFile;

                    ReceTable.Dispose();
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // A failure anywhere in connection setup, the service call or printing is
                    // logged with the request path; tmpwj and tmpet stay unset, and the page shows
                    // an alert instead.
                    AppGlobal.LogError(ex, Request.Path.ToString());
                    string postData_Error = "<script language=\"javascript\">alert(\"调用打印接口失败！\");</script>";
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onJsError", postData_Error);
                    return;
                }
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Page_Load runs only because InitializeComponent attaches it to Load here, before the
        /// base initialisation.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
