/*
 * Streams one voucher, chosen by the VID query value, to the browser as a SpreadsheetML workbook
 * with an .xls name. Page_Load reads the voucher head only to build the download name from fiscal
 * year and period. It then hands the same filter fragment to GetUFVoucher_Xls. That method writes
 * a t_Schema sheet describing each exported column and a Page1 sheet with one row per voucher
 * entry, re-reading the head for values repeated on every row. GetFItem and GetFCashFlow flatten
 * the $<$...$>$ marked-up auxiliary and cash-flow strings of each entry into delimited text cells,
 * and XmlText escapes database text before it enters the markup.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BusinessRule;

namespace M_Main.UFVoucherComm
{
	/// <summary>
	/// Export page that renders no markup of its own: on the first GET the response is cleared,
	/// filled with the workbook and ended inside GetUFVoucher_Xls.
	/// </summary>
	public class VoucherFeesDailyCustJDWCre : Libraries.BasePage
	{

		/// <summary>
		/// Works only when the page is not a postback, so a postback produces no download. When VID
		/// is absent, lngVID stays 0 and the filter selects VID = 0.
		/// </summary>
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
				// Because the fragment is built from a long it holds only digits; VID=57 gives "
				// and VID = 57 ". The same string is passed later to both the head and the entry
				// filter in GetUFVoucher_Xls.
				string strSQL = " and VID = " + lngVID.ToString() + " ";
				DataTable dt;
				dt = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL,"");
			
				// Only the first matching head row is read. With no row, year and period stay
				// empty and the name becomes UF___ followed by the code.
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

				string mCode;
				mCode = new BusinessRule.VelneRo().BulidAutoDateCode(4);
				string FName;
				// Fiscal year Y, period P and code C give UF_Y_P_C; the .xls extension is added
				// when the Content-Disposition header is written.
				FName = "UF_" + strFiscalYear + "_" +  strPeriod + "_" + mCode;
				GetUFVoucher_Xls(Page, strSQL,FName);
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

		#region 明细项目
		/// <summary>
		/// Pairs auxiliary-accounting names with values and joins the pairs with ||. Names arrive
		/// as 【name：text】 groups and values as $&lt;$item name="name"$&gt;$value$&lt;$/item$&gt;$
		/// runs, and both are cut into comma-separated lists. Example: 【A：x】【B：y】 with $&lt;$item
		/// name="A"$&gt;$1$&lt;$/item$&gt;$$&lt;$item name="B"$&gt;$2$&lt;$/item$&gt;$ become [A：x,
		/// B：y] and [A---1, B---2], and the result is A---1---x||B---2---y.
		/// </summary>
		private string GetFItem(string strName,string strValue)
		{
			string mValue = "";
			// If either input is empty the result is empty, which leaves the FItem cell blank
			// unless a cash-flow item is added to it later.
			if ((strName != "") && (strValue != "")) 
			{
				// Literal commas become full-width commas first, because the plain comma is then
				// used as the split separator.
				strName = strName.Replace(",","，");
				strName = strName.Replace("】【",",");
				strName = strName.Replace("【","");
				strName = strName.Replace("】","");
				string[] arrName = strName.Split(',');


				strValue = strValue.Replace(",","，");
				strValue = strValue.Replace("$<$/item$>$$<$item name=\"",",");
				strValue = strValue.Replace("$<$item name=\"","");
				strValue = strValue.Replace("$<$/item$>$","");
				strValue = strValue.Replace("\"$>$","---");
				string[] arrValue = strValue.Split(',');

				// Names and values are matched by position, so differing counts return an empty
				// string.
				if (arrName.Length == arrValue.Length) 
				{
					if (arrValue.Length > 0 ) 
					{
						for (int ix = 0; ix < arrName.Length; ix++) 
						{
							// The name must contain a full-width colon after at least one
							// character. Entries without one are dropped entirely, not just left
							// without the extra text.
							if (arrName[ix].IndexOf("：") > 0) 
							{
								// When the name before the colon equals the value's name before
								// ---, the text after the colon is added as a third --- part. On a
								// mismatch the value is still emitted, only without that suffix.
								if (arrName[ix].Substring(0,arrName[ix].IndexOf("："))== arrValue[ix].Substring(0,arrValue[ix].IndexOf("---"))) 
								{
									arrValue[ix] = arrValue[ix] + "---" + arrName[ix].Substring(arrName[ix].IndexOf("：")+ 1);
								}
								if (mValue != "") 
								{
									mValue = mValue + "||"+ arrValue[ix];
								}
								else
								{
									mValue = arrValue[ix];
								}

							}
						}

					}
				}


			}
			return mValue;
		}

		/// <summary>
		/// Turns a list of cashflowcase elements into comma-separated records of the form
		/// 0---account---pk_cashflow---*---RMB---money---moneymain. Inner tags collapse to
		/// full-width colons, so money, moneyass, moneymain and pk_cashflow become four parts.
		/// Example:
		/// $&lt;$cashflowcase$&gt;$$&lt;$money$&gt;$100$&lt;$/money$&gt;$$&lt;$moneyass$&gt;$0$&lt;$/moneyass$&gt;$$&lt;$moneymain$&gt;$100$&lt;$/moneymain$&gt;$$&lt;$pk_cashflow$&gt;$K$&lt;$/pk_cashflow$&gt;$$&lt;$/cashflowcase$&gt;$
		/// with account 1001 becomes 100：0：100：K and then 0---1001---K---*---RMB---100---100.
		/// </summary>
		private string GetFCashFlow(string strCash,string strAccount_Code)
		{
			string mValue = "";
			if (strCash != "") 
			{
				// Literal commas become full-width commas first, because the plain comma then
				// separates one case from the next.
				strCash = strCash.Replace(",","，");
				strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$",",");
				strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$","："); 
				strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$","："); 
				strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$","："); 
				strCash = strCash.Replace("$<$money$>$",""); 
				strCash = strCash.Replace("$<$/pk_cashflow$>$",""); 
				strCash = strCash.Replace("$<$cashflowcase$>$",""); 
				strCash = strCash.Replace("$<$/cashflowcase$>$",""); 

				string[] arrCash = strCash.Split(',');

				if (arrCash.Length > 0) 
				{
					
					for (int ix = 0; ix < arrCash.Length; ix++ ) 
					{

						string[] sitem = arrCash[ix].ToString().Split('：');
						// Cases with fewer than four colon-separated parts are skipped, and any
						// parts after the fourth are ignored.
						if (sitem.Length > 3) 
						{
							// An empty pk_cashflow is written as *, so the record still has seven
							// --- parts.
							if (sitem[3] == "") 
							{
								sitem[3] = "*";
							}

							if (mValue != "") 
							{
								mValue = mValue + ",0---" + strAccount_Code + "---" + sitem[3] 
									+"---*---RMB---" + sitem[0] + "---" + sitem[2];
							}
							else
							{
								mValue = "0---" + strAccount_Code + "---" + sitem[3] 
									+"---*---RMB---" + sitem[0] + "---" + sitem[2];
							}
						}
					}
				}
			}
			return mValue;
		}

		/// <summary>
		/// Escapes &amp;, &lt;, &gt;, double quotes and apostrophes for use as cell text; null
		/// becomes an empty string.
		/// </summary>
		private static string XmlText(string strValue)
		{
			return System.Security.SecurityElement.Escape(strValue ?? "");
		}

		#endregion

		#region 输出Excel

		/// <summary>
		/// Writes the workbook straight into the response in document order: declaration,
		/// properties, styles, the t_Schema sheet, the Page1 sheet and the closing tag, then ends
		/// the response. arrHead names the 20 schema columns. arrFField lists the 36 exported
		/// fields as number, name, caption and type. Schema rows and data rows are written by
		/// position, so their cell counts and order must match these arrays or the columns shift.
		/// </summary>
		private void GetUFVoucher_Xls(System.Web.UI.Page Pages,string strSQL,string ExportFileName)
		{
			#region 字段
			string[] arrHead ={"FType","FKey","FFieldName","FCaption","FValueType","FNeedSave","FColIndex",
								  "FSrcTableName","FSrcFieldName","FExpFieldName","FImpFieldName","FDefaultVal",
								  "FSearch","FItemPageName","FTrueType","FPrecision","FSearchName","FIsShownList",
								  "FViewMask","FPage"};                
			// The Class, ClassInfo and PageInfo rows are written as they stand after the header
			// row; their values are fixed and do not depend on the voucher.
			string[] arrType = {"ClassInfo","ClassType","","VoucherData"};
			string[] arrClassInfo = {"ClassInfo","ClassTypeID","","123"};
			string[] arrPageInfo = {"PageInfo","Page1","","Page1"};
			string[,] arrFField ={
									 {"1","FDate","凭证日期","DateTime"},
									 {"2","FYear","会计年度","Decimal(28,10)"},
									 {"3","FPeriod","会计期间","Decimal(28,10)"},
									 {"4","FGroupID","凭证字","Varchar(80)"},
									 {"5","FNumber","凭证号","Decimal(28,10)"},
									 {"7","FAccountNum","科目代码","Varchar(40)"},
									 {"8","FAccountName","科目名称","Varchar(80)"},
									 {"9","FCurrencyNum","币别代码","Varchar(10)"},
									 {"10","FCurrencyName","币别名称","Varchar(40)"},
									 {"11","FAmountFor","原币金额","Decimal(28,10)"},
									 {"12","FDebit","借方","Decimal(28,10)"},
									 {"13","FCredit","贷方","Decimal(28,10)"},
									 {"14","FPreparerID","制单","Varchar(255)"},
									 {"15","FCheckerID","审核","Varchar(255)"},
									 {"17","FApproveID","核准","Varchar(255)"},
									 {"18","FCashierID","出纳","Varchar(255)"},
									 {"19","FHandler","经办","Varchar(50)"},
									 {"20","FSettleTypeID","结算方式","Varchar(80)"},
									 {"21","FSettleNo","结算号","Varchar(255)"},
									 {"22","FExplanation","凭证摘要","Varchar(255)"},
									 {"23","FQuantity","数量","Decimal(28,10)"},
									 {"24","FMeasureUnitID","数量单位","Varchar(255)"},
									 {"25","FUnitPrice","单价","Decimal(28,10)"},
									 {"26","FReference","参考信息","Varchar(255)"},
									 {"27","FTransDate","业务日期","DateTime"},
									 {"28","FTransNo","往来业务编号","Varchar(40)"},
									 {"29","FAttachments","附件数","Decimal(28,10)"},
									 {"30","FSerialNum","序号","Decimal(28,10)"},
									 {"31","FObjectName","系统模块","Varchar(100)"},
									 {"32","FParameter","业务描述","Varchar(100)"},
									 {"33","FExchangeRate","汇率","Decimal(28,10)"},
									 {"34","FEntryID","分录序号","Decimal(28,10)"},
									 {"35","FItem","核算项目","Varchar(255)"},
									 {"36","FPosted","过账","Decimal(28,10)"},
									 {"37","FInternalInd","机制凭证","Varchar(10)"},
									 {"38","FCashFlow","现金流量","Varchar(255)"}
								 };

			// Holds the same 36 names in the same order as arrFField, because each Page1 data row
			// below writes its cells in this order.
			string[] arrPage1 = {"FDate","FYear","FPeriod","FGroupID","FNumber","FAccountNum","FAccountName",
									"FCurrencyNum","FCurrencyName","FAmountFor","FDebit","FCredit","FPreparerID","FCheckerID",
									"FApproveID","FCashierID","FHandler","FSettleTypeID","FSettleNo","FExplanation","FQuantity","FMeasureUnitID","FUnitPrice","FReference",
									"FTransDate","FTransNo", "FAttachments","FSerialNum","FObjectName","FParameter","FExchangeRate","FEntryID","FItem","FPosted","FInternalInd",
									"FCashFlow"
								};



			#endregion
			System.Web.HttpResponse response = Pages.Response;
			response.Clear();               //先清除所有缓冲区信息  
			// Only browsers that report MSIE get the file name URL-encoded for the header; others
			// receive it unchanged.
			if (Request.Browser.Browser.IndexOf("MSIE") > -1) 
			{     
				ExportFileName = Server.UrlEncode(ExportFileName);
			}
		         
			string now = System.DateTime.Now.ToString("yyyy-MM-ddThh:mm:ssZ");    
			response.ClearContent();                               //清空网页内容  
			response.BufferOutput = true;                                //指定缓冲的输出 
			response.Charset = "utf-8";    
			// The body is XML, but the .xls name and the mso-application instruction let Excel
			// open it as a spreadsheet.
			response.ContentType = "text/xml";    
			response.ContentEncoding = System.Text.Encoding.UTF8;
			response.AppendHeader("Content-Disposition","attachment;filename=" + ExportFileName + ".xls");  

			response.Write("<?xml version='1.0'?><?mso-application progid='Excel.Sheet'?>");
			response.Write("\r\n<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet' \r\n      xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' \r\n      xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet' xmlns:html='http://www.w3.org/TR/REC-html40'>");
			response.Write("\r\n<DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
			response.Write("\r\n<LastAuthor>*</LastAuthor><Created>" + now + "</Created><Version>1</Version>");
			response.Write("\r\n</DocumentProperties>");
			// Default styles the workbook and Header the caption rows. The border style also sets
			// the text format @ on schema and data cells.
			response.Write("\r\n<Styles><Style ss:ID='Default' ss:Name='Normal'><Alignment ss:Vertical='Center'/>\r\n      <Borders/><Font ss:FontName='宋体' x:CharSet='134' ss:Size='12'/><Interior/><NumberFormat/><Protection/></Style>");
			response.Write("<Style ss:ID='Header'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/></Style>");
			response.Write("<Style ss:ID='border'><Borders/><Font ss:FontName='宋体' x:CharSet='134'/><NumberFormat ss:Format='@'/></Style>");
			response.Write("</Styles>");

			response.Write("\r\n<Worksheet ss:Name='t_Schema'>");
			response.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");

			#region FType
			response.Write("\r\n<Row ss:AutoFitHeight='1'>");

			for (int ir=0;ir<arrHead.Length ; ir++) 
			{
				response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>"+ arrHead[ir] +"</Data></Cell>");
			}
			response.Write("\r\n</Row>");
			#endregion

			#region Class 
			response.Write("\r\n<Row ss:AutoFitHeight='1'>");

			for (int ir=0;ir<arrType.Length ; ir++) 
			{
				response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>"+ arrType[ir] +"</Data></Cell>");
			}
			response.Write("\r\n</Row>");
			#endregion

			#region classinfo
			response.Write("\r\n<Row ss:AutoFitHeight='1'>");

			for (int ir=0;ir< arrClassInfo.Length ; ir++) 
			{
				response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>"+ arrClassInfo[ir] +"</Data></Cell>");
			}
			response.Write("\r\n</Row>");
			#endregion

			#region page
			response.Write("\r\n<Row ss:AutoFitHeight='1'>");

			for (int ir=0;ir<arrPageInfo.Length ; ir++) 
			{
				response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>"+ arrPageInfo[ir] +"</Data></Cell>");
			}
			response.Write("\r\n</Row>");
			#endregion

			// Writes one row per arrFField entry; the bound 36 equals its row count and must
			// change with it. The field name fills FKey, FFieldName, FExpFieldName and
			// FImpFieldName. The caption goes to FCaption, the type to FValueType and the number
			// to FColIndex, and FPage is always 1.
			for (int ir=0;ir<36 ; ir++) 
			{
				response.Write("\r\n<Row ss:AutoFitHeight='1'>");  
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>FieldInfo</Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrFField[ir,1]  + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrFField[ir,1]  + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrFField[ir,2]  + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrFField[ir,3]  + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrFField[ir,0]  + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrFField[ir,1]  + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + arrFField[ir,1]  + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'></Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>0</Data></Cell>");
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>1</Data></Cell>");
				response.Write("\r\n</Row>");
			}



			response.Write("\r\n</Table>");
			response.Write("\r\n</Worksheet>");
			// This flush sends the headers and the first sheet. From here on response headers can
			// no longer change, so all header setup must stay above it.
			response.Flush();

			response.Write("\r\n<Worksheet ss:Name='Page1'>");
			response.Write("\r\n<Table x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='12'>");
			response.Write("\r\n<Row ss:AutoFitHeight='1'>");
			for (int ir=0;ir<arrPage1.Length ; ir++) 
			{
				response.Write("<Cell ss:StyleID='Header'><Data ss:Type='String'>"+ arrPage1[ir] +"</Data></Cell>");
			}
			response.Write("\r\n</Row>");
			// 输出数值

			#region head
			string strVoucherID,strCompany,strVoucherType,strFiscalYear,strAccountingPeriod,strVID,strPreparedDate,strEnter;
			strVoucherID = ""; strCompany = "";strVoucherType = "";strFiscalYear= "";strAccountingPeriod = "";strVID = "";strPreparedDate = "";strEnter = "";
			DataTable dt;
			// The head is read again with the same filter so that date, year, period, voucher
			// type, voucher number and preparer can be repeated on every entry row. With no head
			// row these cells are empty.
			dt = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strSQL,"");					
			if (dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				strVoucherID = dr["VoucherID"].ToString();
				strCompany		= dr["Company"].ToString();
				strVoucherType 	= dr["Voucher_Type"].ToString();
				strFiscalYear	= dr["Fiscal_Year"].ToString();
				strAccountingPeriod	= dr["Accounting_Period"].ToString();
				strVID = dr["Voucher_ID"].ToString();
				strEnter		= dr["Enter"].ToString();
				// The converted PreparedDate string is used for both FDate and FTransDate.
				strPreparedDate		= AppGlobal.StrDateToDate(dr["PreparedDate"].ToString());
		
	
			}
			dt.Dispose();
			#endregion

			int iEntryID;
			iEntryID = 1;
			// Each returned entry row becomes one Page1 row; with no entries the sheet holds only
			// its header row.
			dt = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Entry_Filter(strSQL,"",iEntryID);
			foreach (DataRow dr in dt.Rows) 
			{
				response.Write("\r\n<Row ss:AutoFitHeight='1'>");  
				// The first five cells fill FDate through FNumber from head values, the same for
				// every entry of the voucher.
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + XmlText(strPreparedDate) + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + XmlText(strFiscalYear) + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + XmlText(strAccountingPeriod) + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>" + XmlText(strVoucherType)+ "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>" + XmlText(strVID) + "</Data></Cell>");     //输出

				decimal mDamount; decimal mCramount; decimal mAmount;
				mDamount = AppGlobal.StrToDec(dr["Primary_Debit_Amount"].ToString());
				mCramount = AppGlobal.StrToDec(dr["Primary_Credit_Amount"].ToString());
				// FAmountFor is the sum of both sides, so debit 250 and credit 0 give 250.
				mAmount = mDamount + mCramount;
				
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ XmlText(dr["Account_Code"].ToString())   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ XmlText(dr["SubjName"].ToString())        + "</Data></Cell>");     //输出
				// Currency code and name are fixed for every row, while the exchange rate still
				// comes from Exchange_Rate2 further down.
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ "RMB"                             + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ "人民币"                          + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>"+ mAmount.ToString()   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>"+ XmlText(dr["Primary_Debit_Amount"].ToString())   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>"+ XmlText(dr["Primary_Credit_Amount"].ToString())   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ XmlText(strEnter)   + "</Data></Cell>");     //输出
				// Checker, approver and cashier are written as NONE, handler and settlement number
				// blank, and settlement type *.
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ "NONE"   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ "NONE"   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ "NONE"   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ ""   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ "*"   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ ""   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ XmlText(dr["Abstract"].ToString())        + "</Data></Cell>");     //输出
				// FQuantity takes the credit-side quantity only.
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>"+ XmlText(dr["Credit_Quantity"].ToString())   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ "*"   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>"+ XmlText(dr["Unit_Price"].ToString())   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ ""   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ XmlText(strPreparedDate)   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ ""   + "</Data></Cell>");     //输出
				// FAttachments is always 0, and FSerialNum repeats the head's Voucher_ID.
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>"+ "0"   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>"+ XmlText(strVID)   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ ""   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ ""   + "</Data></Cell>");     //输出
				// Entry numbers are shifted to start at zero: Entry_ID 1 becomes FEntryID 0.
				int mEntryID = AppGlobal.StrToInt(dr["Entry_ID"].ToString()) - 1;
				string mItemName = dr["Auxiliary_Name"].ToString();
				string mItemValue = dr["Auxiliary_Accounting"].ToString();
				string mflowValue = dr["OtherUserData"].ToString();
				string maccount_code = dr["Account_Code"].ToString();
				string mCashFlowCode = dr["CashFlowCode"].ToString();
				string mCashFlowName = dr["CashFlowName"].ToString();
				int iVouchSetType = AppGlobal.StrToInt(dr["VouchSetType"].ToString());
				
				//公共明细项目处理
				string mitmes = GetFItem(mItemName,mItemValue);
				string miFlow = GetFCashFlow(mflowValue,maccount_code);
				// For rows that have a CashFlowCode and a VouchSetType of 8, an item labeled with
				// the FCashFlow caption is added to FItem with the same || separator. Code K and
				// name N add 现金流量---K---N.
				if ((mCashFlowCode != "") & (iVouchSetType == 8)) 
				{
					string mitem = "现金流量---" + mCashFlowCode + "---" + mCashFlowName;
					if (mitmes != "") 
					{
						mitmes = mitmes + "||" + mitem;
					}
					else
					{
						mitmes = mitem;
					}

				}

				// The last six cells fill FExchangeRate through FCashFlow; FPosted is 0 and
				// FInternalInd is blank.
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>"+ XmlText(dr["Exchange_Rate2"].ToString())   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>"+ mEntryID.ToString()   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ XmlText(mitmes)   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='Number'>"+ "0"   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ ""   + "</Data></Cell>");     //输出
				response.Write("<Cell ss:StyleID='border'><Data ss:Type='String'>"+ XmlText(miFlow)   + "</Data></Cell>");     //输出
				response.Write("\r\n</Row>");
			}

			dt.Dispose();
			response.Write("\r\n</Table>");
			response.Write("\r\n</Worksheet>");
			response.Flush();

			response.Write("\r\n</Workbook>");
			response.Flush();
			// Ends the request after the closing tag, so no page output follows the workbook.
			response.End();
		}
		#endregion
	}
}
