/*
 * Writes a voucher head and its entries out as an import text file. On the first request it reads
 * the head row whose VID comes from the query string, builds an 89-slot field layout, fetches the
 * entries with the same VID filter, and hands table, file name and layout to
 * AppGlobal.CreateUFTxt. Each slot has FieldSign, FieldName, FieldDateType and FieldValue. Some
 * slots carry a column-like sign such as Account_Code or Entry_ID; the rest have an empty sign and
 * a fixed or header-derived value. The slot order is positional and fills the array exactly, so
 * adding, removing or moving a field shifts every later slot.
 */
using System;
using System.IO;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using  M_Main.UserControl;

namespace M_Main.UFVoucherNew
{
	/// <summary>
	/// VoucherFeesDailyCre 的摘要说明。
	/// </summary>
	public class VoucherFeesDailyCre : Libraries.BasePage
	{   
		#region Web 窗体设计器生成的代码

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Only Load is wired, so this page has no postback handlers and does its work when first
		/// requested.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{  
            // Postbacks skip everything, so the file is built once per request that carries VID.
            if (!Page.IsPostBack)
            {
                long lngVID = 0;
                string sVoucherID = "";
                string sCompany = "";
                string sVoucher_Type = "";
                string sFiscal_Year = "";
                string sAccounting_Period = "";
                string sVoucher_ID = "";

                string sPreparedDate = "";
                string sEnter = "";

                // Fixed code written as the FieldName of slot 1.
                string sOrgan_CODE = "V800";

                // Default company name from the login corporation. It is replaced by the head
                // row's CompanyName when that row is found.
                string sCompanyName = AppGlobal.GetCorpName(AppGlobal.StrToInt(LoginCorpID));

                // A missing VID leaves lngVID at 0, and both queries below then filter on VID = 0.
                if (Request["VID"] != null)
                {
                    lngVID = AppGlobal.StrToLong(Request["VID"].ToString());
                }

                // The same filter selects the head here and the entries at the end of the method.
                string sWhere = " and VID = " + lngVID.ToString() + " ";
                DataTable mTable = new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Head_Filter(sWhere, "");
                // If no head row is found, every header string stays empty. The file name then
                // becomes "UF___" followed by the generated code, and the entry query still runs.
                if (mTable.Rows.Count > 0)
                {
                    DataRow mRow = mTable.Rows[0];
                    sVoucherID = mRow["VoucherID"].ToString();
                    sCompany = mRow["Company"].ToString();
                    sVoucher_Type = mRow["Voucher_Type"].ToString();
                    sFiscal_Year = mRow["Fiscal_Year"].ToString();
                    sAccounting_Period = mRow["Accounting_Period"].ToString();
                    sVoucher_ID = mRow["Voucher_ID"].ToString();

                    // PreparedDate is converted through StrDateToDate before it goes into slot 0.
                    sPreparedDate = AppGlobal.StrDateToDate(mRow["PreparedDate"].ToString());
                    sEnter = mRow["Enter"].ToString();
                    sCompanyName = mRow["CompanyName"].ToString();
                }
                // All needed head values are copied into strings first, so the table can be
                // disposed here.
                mTable.Dispose();

                //创建文件
                string path = Server.MapPath(Request.ApplicationPath);
                string dURL = "\\reports\\tmp\\";
                string sXls = new BusinessRule.VelneRo().BulidAutoDateCode(4);
                // File name pattern: "UF_" + fiscal year + "_" + period + "_" + the code from
                // BulidAutoDateCode(4) + ".txt". Only sFileName goes to CreateUFTxt; Path and
                // FileName are composed from the application's physical root and the reports tmp
                // folder.
                string sFileName = "UF_" + sFiscal_Year + "_" + sAccounting_Period + "_" + sXls + ".txt";
                string Path = dURL + sFileName;
                string FileName = path + Path;

                // funn is the slot index. Inside the two loops, fn is the F number and nseq the
                // free-item number written into the name.
                int nseq = 1;
                int fn = 0;
                int funn = 0;
                // Slots 0 to 88, all filled below. The first loop covers slots 23 to 32, F34 lands
                // in slot 33, F83 in slot 82 and the second loop fills 83 to 88.
                Libraries.structField[] Source = new Libraries.structField[89];
                // Slot 0 has a fixed heading as its name and the prepared date as its value.
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "凭证输出";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = sPreparedDate;
                funn++;
                // Slots 1 to 3 carry header data in both name and value: organ code with voucher
                // type, company with voucher number, and company name with "0".
                Source[funn].FieldSign = "";
                Source[funn].FieldName = sOrgan_CODE;
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = sVoucher_Type;
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = sCompany;
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = sVoucher_ID;
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = sCompanyName;
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                // Slot 4 pairs the Abstract sign with the fiscal year as its name.
                Source[funn].FieldSign = "Abstract";
                Source[funn].FieldName = sFiscal_Year;
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                // Slots 5 to 9 each carry two F labels (F1 to F10). From F11 on, each slot has one
                // label.
                Source[funn].FieldSign = "Account_Code";
                Source[funn].FieldName = "F1日期F2类别";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                // Only the two amount slots are typed "numeric" and only Bill_Date "datetime";
                // every other slot is "string".
                Source[funn].FieldSign = "Primary_Debit_Amount";
                Source[funn].FieldName = "F3凭证号F4附单据数";
                Source[funn].FieldDateType = "numeric";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "Primary_Credit_Amount";
                Source[funn].FieldName = "F5摘要F6科目编码";
                Source[funn].FieldDateType = "numeric";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F7借方F8贷方";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F9数量F10外币";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F11汇率";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F12制单人";
                Source[funn].FieldDateType = "string";
                // F12 takes the head's Enter value.
                Source[funn].FieldValue = sEnter;
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F13结算方式";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "Bill_ID";
                Source[funn].FieldName = "F14票号";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "Bill_Date";
                Source[funn].FieldName = "F15发生日期";
                Source[funn].FieldDateType = "datetime";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "DepCode";
                Source[funn].FieldName = "F16部门编码";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F17个人编码";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "CustCode";
                Source[funn].FieldName = "F18客户编码";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F19供应商编码";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F20业务员";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "FitemssCode";
                Source[funn].FieldName = "F21项目编码";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F22自定义项1";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F23自定义项2";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                // F23 above has no trailing funn++ because each loop pass increments funn before
                // writing. For example, i = 1 writes slot 23 as F24 free item 1, and i = 10 writes
                // slot 32 as F33 free item 10.
                for (int i = 1; i <= 10; i++)
                {
                    fn = 23 + i;
                    nseq = i;
                    funn++;
                    Source[funn].FieldSign = "";
                    Source[funn].FieldName = "F" + fn.ToString() + "自由项" + nseq.ToString();
                    Source[funn].FieldDateType = "string";
                    // Free items 5 and 7 (F28 and F30) default to "0"; the other eight are empty.
                    if (nseq == 5 || nseq == 7)
                    {
                        Source[funn].FieldValue = "0";
                    }
                    else
                    {
                        Source[funn].FieldValue = "";
                    }
                }
                // The increment after the loop moves from slot 32 to slot 33 for F34.
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F34外部系统标识";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F35业务类型";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F36单据类型";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F37单据日期";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F38单据号";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                // The flag fields F39 to F48 default to "0", except F44, which is empty.
                Source[funn].FieldName = "F39凭证是否可改";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F40分录是否可增删";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F41合计金额是否保值";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F42数值是否可改";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F43科目是否可改";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F44受控科目";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F45往来是否可改";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F46部门是否可改";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F47项目是否可改";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F48往来项是否必输";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F49账套号";
                Source[funn].FieldDateType = "string";
                // F49 to F52 repeat the head's company, company name, fiscal year and period,
                // which also appear in slots 1 to 4.
                Source[funn].FieldValue = sCompany;
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F50核算单位";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = sCompanyName;
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F51会计年度";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = sFiscal_Year;
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F52会计期间";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = sAccounting_Period;
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F53类别顺序号";
                Source[funn].FieldDateType = "string";
                // F53 is always "1".
                Source[funn].FieldValue = "1";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F54凭证号";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F55审核人";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F56记账人";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F57是否记账";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F58出纳人";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                // F59 carries the Entry_ID sign.
                Source[funn].FieldSign = "Entry_ID";
                Source[funn].FieldName = "F59行号";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F60外币名称";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F61单价";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                // F62 to F68 carry name and code signs for subject, department, customer and item;
                // F64 and F66 have none.
                Source[funn].FieldSign = "SubjName";
                Source[funn].FieldName = "F62科目名称";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "DepName";
                Source[funn].FieldName = "F63部门名称";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F64个人名称";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "CustShortName";
                Source[funn].FieldName = "F65客户简称";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F66供应商简称";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "FitemssName";
                Source[funn].FieldName = "F67项目名称";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "FitemCode";
                Source[funn].FieldName = "F68项目大类编码";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F69项目大类名称";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F70对方科目";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F71银行两清标志";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F72往来两清标志";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F73银行核销标志";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F74外部系统名称";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F75外部账套号";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F76外部会计年度";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F77外部会计期间";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "0";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F78外部制单日期";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F79外部系统版本";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F80凭证标识";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "IID";
                Source[funn].FieldName = "F81分录自动编号";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F82唯一标识";
                Source[funn].FieldDateType = "string";
                // F82 carries the head's VoucherID.
                Source[funn].FieldValue = sVoucherID;
                funn++;
                Source[funn].FieldSign = "";
                Source[funn].FieldName = "F83主管签字";
                Source[funn].FieldDateType = "string";
                Source[funn].FieldValue = "";
                // Same increment-first pattern as the first loop. For example, i = 1 gives slot 83
                // as F84 free item 11, and i = 6 gives slot 88 as F89 free item 16, the last array
                // slot.
                for (int i = 1; i <= 6; i++)
                {
                    fn = 83 + i;
                    nseq = 10 + i;
                    funn++;
                    Source[funn].FieldSign = "";
                    Source[funn].FieldName = "F" + fn.ToString() + "自由项" + nseq.ToString();
                    Source[funn].FieldDateType = "string";
                    // Free items 15 and 16 (F88 and F89) default to "0".
                    if (nseq == 15 || nseq == 16)
                    {
                        Source[funn].FieldValue = "0";
                    }
                    else
                    {
                        Source[funn].FieldValue = "";
                    }
                }

                //明细数据
                int idType = 0;
                // Entries are fetched with the same VID filter as the head, with an empty second
                // argument and idType 0.
                DataTable dt3 = new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Entry_Filter(sWhere, "", idType);
                // The page, entry table, file name and the fully filled layout go to CreateUFTxt,
                // which produces the file from them.
                AppGlobal.CreateUFTxt(this.Page, dt3, sFileName, Source);
            }
		}
	}
}
