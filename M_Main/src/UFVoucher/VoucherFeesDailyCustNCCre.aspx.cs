/*
 * Exports one voucher, chosen by the VID query value, as an XML file under reports\tmp in the
 * application folder, then redirects the browser to XmlDownLoad.aspx to fetch it. GetUFVoucher_Xml
 * turns the head rows and entry rows into XML through DataSet.GetXml and restores the $-wrapped
 * angle brackets in the entry values into real tags. It then wraps the head and the entries in a
 * ufinterface/voucher envelope and saves the result. The file must be written before the redirect,
 * because the download page is given only its path.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Data.SqlTypes;

using BusinessRule;
using Common;
using Newtonsoft.Json;

namespace M_Main.UFVoucher
{
    public class VoucherFeesDailyCustNCCre : Libraries.BasePage
    {
        /// <summary>
        /// Runs only on the first request. A missing VID gives the filter ' and VID = 0 '.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (Page.IsPostBack == false)
            {
                long ID = 0;
                string strVoucherID = "";
                string strCompany = "";
                string strVoucher_Type = "";
                string strFiscal_Year = "";
                string strAccounting_Period = "";

                if (Request["VID"] != null)
                {
                    ID = AppGlobal.StrToLong(Request["VID"].ToString());
                }
                string strSQL = " and VID = " + ID.ToString() + " ";

                DataTable dtHead = (new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, ""));

                if (dtHead.Rows.Count > 0)
                {
                    DataRow dr = dtHead.Rows[0];
                    strVoucherID = dr["VoucherID"].ToString();
                    strCompany = dr["Company"].ToString();
                    strVoucher_Type = dr["Voucher_Type"].ToString();
                    strFiscal_Year = dr["Fiscal_Year"].ToString();
                    strAccounting_Period = dr["Accounting_Period"].ToString();
                }
                dtHead.Dispose();

                // strDir starts with a backslash so that it joins the mapped application root. The
                // redirect carries only the part from \reports on, and the full path is used for
                // writing.
                string strPath = Server.MapPath(Request.ApplicationPath);
                string strDir = @"\reports\tmp\";
                string requestID = (new VelneRo()).BulidAutoDateCode(4);
                string strFilePath = "UF_" + strFiscal_Year + "_" + strAccounting_Period + "_" + requestID + ".xml";

                string fullPath = strDir + strFilePath;
                string ExportFileName = strPath + fullPath;
                GetUFVoucher_Xml(strSQL, strVoucherID, ExportFileName);

                Response.Redirect("XmlDownLoad.aspx?XmlFile=" + fullPath);
            }
        }
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void GetUFVoucher_Xml(string strSQL, string strVoucherID, string destFileName)
        {
            string u8_head = "";
            string u8_entry = "";
            // If the head has no VoucherID, a new GUID with its dashes removed (32 hex digits)
            // becomes the voucher id attribute.
            if (strVoucherID == "")
            {
                strVoucherID = System.Guid.NewGuid().ToString().Replace("-", "");
            }

            string strHeaderFields = "Company,Voucher_Type,Fiscal_Year,Accounting_Period,Voucher_ID,Attachment_Number,"
                                    + "PreparedDate,Enter,Cashier,Signature,Checker,Posting_Date,Posting_Person,"
                                    + "Voucher_Making_System,Memo1,Memo2,Reserve1,Reserve2";
            strHeaderFields = strHeaderFields.ToLower();
            DataTable dt = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL, strHeaderFields);
            //分录映射
            string strBodyFields = "Entry_ID,Account_Code,Abstract,Settlement,Document_ID,Document_Date,Currency,"
                                    + "Unit_Price,Exchange_Rate1,Exchange_Rate2,Debit_Quantity,Primary_Debit_Amount,"
                                    + "Secondary_Debit_Amount,Natural_Debit_Currency,Credit_Quantity,Primary_Credit_Amount,"
                                    + "Secondary_Credit_Amount,Natural_Credit_Currency,Bill_Type,Bill_ID,Bill_Date,"
                                    + "Auxiliary_Accounting,OtherUserData,Detail";
            strBodyFields = strBodyFields.ToLower();
            int intEntryColumn = 0;
            DataTable dtEntry = new VelneRo(LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL, strBodyFields, intEntryColumn);

            // GetXml yields <vhead><voucher_head>…</voucher_head></vhead>, with one voucher_head
            // element per head row and one child element per column.
            DataSet ds = new DataSet("vhead");
            dt.TableName = "voucher_head";
            ds.Tables.Add(dt);

            string xmlHead = ds.GetXml();
            ds.Dispose();
            dt.Dispose();

            u8_head = "voucher_body";
            u8_entry = "entry";
            DataSet dsEntry = new DataSet(u8_head);
            // The entries become <voucher_body> holding one <entry> element per entry row.
            dtEntry.TableName = u8_entry;
            dsEntry.Tables.Add(dtEntry);

            string xmlEntry = dsEntry.GetXml();
            // GetXml escapes any '<' and '>' stored inside values. Turning '$&lt;$' and '$&gt;$'
            // back into real brackets means that, for example, '$<$money$>$' stored in
            // OtherUserData becomes a <money> element when the text is parsed again below. Head
            // values get no such treatment.
            xmlEntry = xmlEntry.Replace("$&lt;$", "<");
            xmlEntry = xmlEntry.Replace("$&gt;$", ">");

            dsEntry.Dispose();
            dtEntry.Dispose();

            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                xmldecl.Encoding = "UTF-8";
                xmlDoc.AppendChild(xmldecl);
                XmlElement rootST = xmlDoc.CreateElement("ufinterface");
                rootST.SetAttribute("roottag", "voucher");
                rootST.SetAttribute("billtype", "gl");
                rootST.SetAttribute("replace", "y");
                rootST.SetAttribute("receiver", "2000");
                rootST.SetAttribute("sender", "1101");
                rootST.SetAttribute("proc", "add");
                rootST.SetAttribute("isexchange", "y");
                rootST.SetAttribute("operation", "req");

                //voucher及voucher中一至多个voucher_head及voucher_body
                XmlElement vouchNode = xmlDoc.CreateElement("voucher");
                vouchNode.SetAttribute("id", strVoucherID);

                XmlDocument doc1 = new XmlDocument();
                doc1.LoadXml(xmlHead);
                // Nodes from doc1 and doc2 must be imported into xmlDoc before they can be
                // appended. Only the first child of vhead, the first voucher_head element, goes
                // into the voucher, while the whole voucher_body with every entry element goes in.
                XmlNode vhead = xmlDoc.ImportNode(doc1.SelectSingleNode("vhead"), true);
                vouchNode.AppendChild(vhead.FirstChild);

                XmlDocument doc2 = new XmlDocument();
                doc2.LoadXml(xmlEntry);
                XmlNode vbody = xmlDoc.ImportNode(doc2.SelectSingleNode("voucher_body"), true);
                vouchNode.AppendChild(vbody);

                rootST.AppendChild(vouchNode);
                xmlDoc.AppendChild(rootST);
                // The saved file starts with a UTF-8 declaration, followed by ufinterface,
                // voucher, voucher_head and voucher_body.
                xmlDoc.Save(destFileName);
            }
            catch
            {
                // A failure in parsing or saving reaches Page_Load, so the redirect is not
                // reached.
                throw;
            }
        }
    }
}
