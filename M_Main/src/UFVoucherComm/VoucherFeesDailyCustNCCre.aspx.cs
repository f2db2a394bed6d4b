/*
 * Writes one voucher, chosen by the VID query value, to an XML file under the application's
 * reports\tmp folder, then redirects to XmlDownLoad.aspx with that file's relative path. Page_Load
 * reads the head for fiscal year, period and VoucherID, builds the file name and calls
 * GetUFVoucher_Xml. That method loads head and entry rows through the filter methods and
 * serialises them with DataSet.GetXml. It then nests them under a ufinterface root with one
 * voucher element.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Xml;
using BusinessRule;

namespace M_Main.UFVoucherComm
{
	public class VoucherFeesDailyCustNCCre : Libraries.BasePage
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				long lngVID = 0;
				string strVoucherID,strCompany,strVoucherType,strFiscalYear,strPeriod;
				strVoucherID = ""; strCompany = ""; strVoucherType= ""; strFiscalYear = ""; strPeriod = "";

				if (Request["VID"] != null) 
				{
					lngVID	= AppGlobal.StrToLong(Request["VID"].ToString());
				}
				// Built from a long, so the fragment holds only digits; an absent VID gives VID =
				// 0.
				string strSQL = " and VID = " + lngVID.ToString() + " ";
				DataTable dt;
				dt = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL,"");
			
				if (dt.Rows.Count > 0)
				{
					DataRow dr = dt.Rows[0];
					strVoucherID = dr["VoucherID"].ToString();
					strCompany	= dr["Company"].ToString();
					strVoucherType = dr["Voucher_Type"].ToString();
					strFiscalYear	= dr["Fiscal_Year"].ToString();
					strPeriod = dr["Accounting_Period"].ToString();
				}
				dt.Dispose();

				string strAbsPath,mPath,mCode,mFileName,mXmlFileName;
				strAbsPath = Server.MapPath(Request.ApplicationPath);

				mPath = @"\reports\tmp\";
				
				mCode = new BusinessRule.VelneRo().BulidAutoDateCode(4);
			
				// Fiscal year Y, period P and code C give UF_Y_P_C.xml, saved at the mapped
				// application root plus \reports\tmp\UF_Y_P_C.xml.
				mFileName = "UF_" + strFiscalYear + "_" +  strPeriod + "_" + mCode + ".xml";
				mXmlFileName = mPath + mFileName;

				string mFile = strAbsPath + mXmlFileName;

				GetUFVoucher_Xml(strSQL,strVoucherID,mFile);

				// GetUFVoucher_Xml rethrows any failure, so this redirect runs only when the
				// file was written.
				Response.Redirect("XmlDownLoad.aspx?XmlFile=" + mXmlFileName);
			}

		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}



		#region 输出XML
		/// <summary>
		/// Builds the ufinterface document and saves it to destFileName, replacing any file already
		/// there. The saved shape is ufinterface, then voucher with its id, then voucher_head
		/// followed by voucher_body with one entry element per row.
		/// </summary>
		private void GetUFVoucher_Xml(string strSQL,string strVoucherID,string destFileName)
		{

			string vhead_str,vbody_str;
			vhead_str = "";
			vbody_str = "";

			if (strVoucherID == "") 
			{
				// Without a VoucherID, the voucher id is a new GUID with its hyphens removed, 32
				// hex characters.
				strVoucherID = System.Guid.NewGuid().ToString().Replace("-", "");
			}

			string mfield;
			mfield = "Company,Voucher_Type,Fiscal_Year,Accounting_Period,Voucher_ID,Attachment_Number,PreparedDate,Enter,Cashier," +
				"Signature,Checker,Posting_Date,Posting_Person,Voucher_Making_System,Memo1,Memo2,Reserve1,Reserve2";

			mfield = mfield.ToLower();

			DataTable dt;
			dt = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL,mfield);
			
			string mfield1 = "Entry_ID,Account_Code,Abstract,Settlement,Document_ID,Document_Date,Currency,Unit_Price,Exchange_Rate1,Exchange_Rate2," +
				"Debit_Quantity,Primary_Debit_Amount,Secondary_Debit_Amount,Natural_Debit_Currency,Credit_Quantity,Primary_Credit_Amount,Secondary_Credit_Amount," +
				"Natural_Credit_Currency,Bill_Type,Bill_ID,Bill_Date,Auxiliary_Accounting,OtherUserData,Detail";
			mfield1 = mfield1.ToLower();

			int iEntryID;
			iEntryID = 1;
			DataTable dt1;
			dt1 = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL,mfield1,iEntryID);

			DataSet ds = new DataSet("vhead");
			dt.TableName = "voucher_head";
			ds.Tables.Add(dt);
			vhead_str = ds.GetXml();
			ds.Dispose();
			dt.Dispose();

			string bnode,enode;
			bnode = "voucher_body";
			enode ="entry";
			DataSet ds1 = new DataSet(bnode);
			dt1.TableName = enode;
			ds1.Tables.Add(dt1);
			vbody_str = ds1.GetXml();
			// GetXml escapes < in cell text, so markers stored as $<$ and $>$ come out as $&lt;$
			// and $&gt;$. Turning them into real brackets makes the auxiliary and cash-flow markup
			// parse as nested elements of each entry.
			vbody_str = vbody_str.Replace("$&lt;$","<");
			vbody_str = vbody_str.Replace("$&gt;$",">");
			ds1.Dispose();
			dt1.Dispose();

			try
			{

                XmlDocument xdoc = new XmlDocument();
                //1.创建声明
                XmlDeclaration xdecl = xdoc.CreateXmlDeclaration("1.0", null, null);
                //修改编码，默认UTF-8
                xdecl.Encoding = "UTF-8";
                //2.添加声明
                xdoc.AppendChild(xdecl);

				//根节点
				XmlElement xbn = xdoc.CreateElement("ufinterface");
				xbn.SetAttribute("roottag","voucher");
				xbn.SetAttribute("billtype","gl");
				xbn.SetAttribute("replace","y");
				xbn.SetAttribute("receiver","2000");
				xbn.SetAttribute("sender","1101");
				xbn.SetAttribute("proc","add");
				xbn.SetAttribute("isexchange","y");
				xbn.SetAttribute("operation","req");

				XmlElement xnvo = xdoc.CreateElement("voucher");
				xnvo.SetAttribute("id",strVoucherID);

				XmlDocument xdoc1 = new XmlDocument();
				// With no resolver, no external DTDs or entities are fetched while the generated
				// string is parsed.
				xdoc1.XmlResolver = null;
				xdoc1.LoadXml(vhead_str);
				XmlNode newNode1 = xdoc.ImportNode(xdoc1.SelectSingleNode("vhead"), true);
				// FirstChild drops the vhead wrapper, so voucher_head sits directly under voucher,
				// while the body keeps its voucher_body wrapper.
				xnvo.AppendChild(newNode1.FirstChild);

				XmlDocument xdoc2 = new XmlDocument();
				xdoc2.XmlResolver = null;
				xdoc2.LoadXml(vbody_str);
				XmlNode newNode2 = xdoc.ImportNode(xdoc2.SelectSingleNode("voucher_body"), true);
				xnvo.AppendChild(newNode2);

				xbn.AppendChild(xnvo);

				//根插入完整的XML文档描述中 
				xdoc.AppendChild(xbn);


				//XML文档保存到物理文件里面
				xdoc.Save(destFileName);

			}
			catch 
			{
				// A bare throw passes the failure on with its stack trace intact.
				throw;
			}
		}
		#endregion


	}
}
