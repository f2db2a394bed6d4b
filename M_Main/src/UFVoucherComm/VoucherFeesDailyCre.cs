/*
 * Builds a text export of one voucher the first time the page is requested. Page_Load reads the
 * voucher key from the VID request value and loads the voucher head row through VelneRo, which
 * supplies the company, year, period, voucher number and preparer. It then builds an 89-entry
 * structField layout, F1 to F89, where each entry carries either a fixed value or a FieldSign key.
 * The same VID filter loads the entry rows. The rows, a generated file name and the layout are
 * then handed together to AppGlobal.CreateUFTxt. OnInit connects Page_Load to the Load event
 * through InitializeComponent.
 */
namespace M_Main.UFVoucherComm
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using BusinessRule;

    /// <summary>
    /// Page built on Libraries.BasePage, whose LoginCorpID and LoginSQLConnStr provide the default
    /// company name and the database connection used below.
    /// </summary>
    public class VoucherFeesDailyCre : Libraries.BasePage
    {

        /// <summary>
        /// Runs the whole export in one pass: read the head, build the layout, read the entries,
        /// write the text. Nothing is stored in fields, so every value lives in locals of this
        /// method.
        /// </summary>
        void Page_Load(object sender, System.EventArgs e)
        {
            // Work happens only on the first request. A postback of this page does not query or
            // write anything again.
            if (!Page.IsPostBack)
            {

                // Stays 0 when no VID is supplied, so the filter below becomes " and VID = 0 ".
                long Uid = 0;
                string VoucherID = "";
                string Company = "";
                string Voucher_Type = "";
                string Fiscal_Year = "";
                string Accounting_Period = "";
                string Voucher_ID = "";
                // Written as the FieldName of the second layout entry. It is not used anywhere
                // else in this page.
                string Encoding = "V800";
                string date = "";
                // Default shown when the head query returns no row. A found row replaces it with
                // its CompanyName column.
                string CurrentCompanyName = AppGlobal.GetCorpName(AppGlobal.StrToInt(LoginCorpID));
                string entryEnter = "";
                if (Request["VID"] != null)
                {
                    Uid = AppGlobal.StrToLong(Request["VID"].ToString());
                }
                // The text starts with " and ", so the filter methods append it to a condition of
                // their own. Uid is a long, so only a number reaches the SQL text. For example,
                // VID=125 gives " and VID = 125 ". The same string is reused for the entry query
                // below.
                string sWhere = " and VID = " + Uid.ToString() + " ";

                BusinessRule.VelneRo ta = new BusinessRule.VelneRo(LoginSQLConnStr);
                // The second argument is passed as an empty string.
                DataTable dt = ta.UFVoucher_Head_Filter(sWhere, "");
                // With no matching row, every head value keeps its empty default. The file name
                // then becomes "UF__" + "_" + sbNo + ".txt", and the header entries carry empty
                // values. Only CurrentCompanyName keeps the login company name.
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is read. Any further rows for the same VID are ignored.
                    DataRow dr = dt.Rows[0];
                    VoucherID = dr["VoucherID"].ToString();
                    Company = dr["Company"].ToString();
                    Voucher_Type = dr["Voucher_Type"].ToString();
                    Fiscal_Year = dr["Fiscal_Year"].ToString();
                    Accounting_Period = dr["Accounting_Period"].ToString();
                    Voucher_ID = dr["Voucher_ID"].ToString();
                    // PreparedDate goes through AppGlobal.StrDateToDate and is kept as a string
                    // for the first layout entry.
                    date=AppGlobal.StrDateToDate(dr["PreparedDate"].ToString());
                    // The Enter column ends up as the value of F12, labelled as the preparer.
                    entryEnter = dr["Enter"].ToString();
                    CurrentCompanyName = dr["CompanyName"].ToString();
                }
                // Disposed only after every needed value has been copied into locals, which the
                // rest of the method reads instead of the table.
                dt.Dispose();

                //报表目录和文件名
                string reportPath = Server.MapPath(Request.ApplicationPath);

                string tmppath = @"\reports\tmp\";
                // A second VelneRo instance, built without the connection string, produces the
                // code that ends the file name.
                string sbNo = new BusinessRule.VelneRo().BulidAutoDateCode(4);
                // Example: Fiscal_Year "FY", Accounting_Period "05" and sbNo "S" give
                // "UF_FY_05_S.txt".
                string txtname = "UF_" + Fiscal_Year + "_" + Accounting_Period + "_" + sbNo + ".txt";
                string temppdf = tmppath + txtname;
                string path = reportPath + temppdf;


                // tempcol_0 is the array index being filled. tempcol_1 is the F number built
                // inside the two loops. col3 is the free-item number inside those loops.
                int col3 = 1;
                int tempcol_1 = 0;
                int tempcol_0 = 0;
               

                // The size must match the entries written below. There are 23 entries at indices
                // 0–22, then 10 from the first loop (23–32), then 50 for F34–F83 (33–82), then 6
                // from the last loop (83–88): 89 in total. Adding an entry without growing the
                // array fails at runtime.
                Libraries.structField[] field = new Libraries.structField[89];

                // The first four entries carry head data rather than entry columns. Each uses
                // FieldName and FieldValue as a pair: the date, the Encoding constant with the
                // voucher type, the company with Voucher_ID, and the company name with "0".
                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "凭证输出";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = date;
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = Encoding;
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = Voucher_Type;
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = Company;
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = Voucher_ID;
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = CurrentCompanyName;
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                // Entries given a non-empty FieldSign, such as Abstract, Account_Code or Entry_ID,
                // always get an empty FieldValue here. Fixed values are set only on entries whose
                // FieldSign is empty.
                field[tempcol_0].FieldSign = "Abstract";
                field[tempcol_0].FieldName = Fiscal_Year;
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                // From here the FieldName labels name the F columns. Some labels cover two
                // numbers, such as F1 with F2, so one entry stands for both.
                field[tempcol_0].FieldSign = "Account_Code";
                field[tempcol_0].FieldName = "F1日期F2类别";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                // This entry and the next are the only ones typed "numeric". They pair with the
                // debit and credit amount keys.
                field[tempcol_0].FieldSign = "Primary_Debit_Amount";
                field[tempcol_0].FieldName = "F3凭证号F4附单据数";
                field[tempcol_0].FieldDateType = "numeric";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "Primary_Credit_Amount";
                field[tempcol_0].FieldName = "F5摘要F6科目编码";
                field[tempcol_0].FieldDateType = "numeric";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F7借方F8贷方";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F9数量F10外币";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F11汇率";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                // F12 takes the preparer read from the head row's Enter column.
                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F12制单人";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = entryEnter;
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F13结算方式";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "Bill_ID";
                field[tempcol_0].FieldName = "F14票号";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                // The only entry typed "datetime". Every other entry is "string" or "numeric".
                field[tempcol_0].FieldSign = "Bill_Date";
                field[tempcol_0].FieldName = "F15发生日期";
                field[tempcol_0].FieldDateType = "datetime";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F16部门编码";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F17个人编码";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "CustCode";
                field[tempcol_0].FieldName = "F18客户编码";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F19供应商编码";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F20业务员";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;


                field[tempcol_0].FieldSign = "FitemssCode";
                field[tempcol_0].FieldName = "F21项目编码";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F22自定义项1";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                // Index 22 is written without the usual increment, because the loop below
                // increments before it writes.
                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F23自定义项2";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";

                // Each pass first moves tempcol_0 on, then writes one free item. For it=1 that is
                // index 23, named "F24自由项1". For it=10 it is index 32, named "F33自由项10".
                for (int it = 1; it <= 10; it++)
                {
                    tempcol_1 = 23 + it;
                    col3 = it;
                    tempcol_0++;

                    field[tempcol_0].FieldSign = "";
                    field[tempcol_0].FieldName = "F" + tempcol_1.ToString() + "自由项" + col3.ToString();
                    field[tempcol_0].FieldDateType = "string";
                    // Only free items 5 and 7 (F28 and F30) default to "0". The other eight
                    // default to empty.
                    if (col3 == 5 || col3 == 7)
                        field[tempcol_0].FieldValue = "0";
                    else
                        field[tempcol_0].FieldValue = "";
                }
                // Moves past index 32 so F34 lands at index 33. From here on, field Fn sits at
                // index n−1.
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F34外部系统标识";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F35业务类型";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F36单据类型";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F37单据日期";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F38单据号";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                // Flags F39–F43 and F45–F48 default to "0". F44 between them is left empty.
                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F39凭证是否可改";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F40分录是否可增删";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F41合计金额是否保值";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F42数值是否可改";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F43科目是否可改";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F44受控科目";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F45往来是否可改";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F46部门是否可改";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F47项目是否可改";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F48往来项是否必输";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                // F49–F52 repeat head values: Company, the company name, Fiscal_Year and
                // Accounting_Period. They come out empty when no head row was found.
                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F49账套号";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = Company;
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F50核算单位";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = CurrentCompanyName;
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F51会计年度";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = Fiscal_Year;
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F52会计期间";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = Accounting_Period;
                tempcol_0++;

                // F53 is fixed at "1".
                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F53类别顺序号";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "1";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F54凭证号";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F55审核人";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F56记账人";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F57是否记账";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F58出纳人";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "Entry_ID";
                field[tempcol_0].FieldName = "F59行号";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F60外币名称";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F61单价";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "SubjName";
                field[tempcol_0].FieldName = "F62科目名称";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "DepName";
                field[tempcol_0].FieldName = "F63部门名称";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F64个人名称";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "CustShortName";
                field[tempcol_0].FieldName = "F65客户简称";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F66供应商简称";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "FitemssName";
                field[tempcol_0].FieldName = "F67项目名称";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "FitemCode";
                field[tempcol_0].FieldName = "F68项目大类编码";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F69项目大类名称";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F70对方科目";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F71银行两清标志";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F72往来两清标志";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F73银行核销标志";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F74外部系统名称";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F75外部账套号";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F76外部会计年度";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F77外部会计期间";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "0";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F78外部制单日期";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F79外部系统版本";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F80凭证标识";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                field[tempcol_0].FieldSign = "IID";
                field[tempcol_0].FieldName = "F81分录自动编号";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                tempcol_0++;

                // F82 takes the VoucherID column. This is a different head column from Voucher_ID,
                // which went into the third header entry.
                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F82唯一标识";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = VoucherID;
                tempcol_0++;

                // Index 82 is again written without an increment, because the loop below
                // increments first.
                field[tempcol_0].FieldSign = "";
                field[tempcol_0].FieldName = "F83主管签字";
                field[tempcol_0].FieldDateType = "string";
                field[tempcol_0].FieldValue = "";
                // Each pass writes index 82+is3 with F number 83+is3 and free-item number 10+is3.
                // is3=1 gives index 83, "F84自由项11". is3=6 gives index 88, "F89自由项16", which fills
                // the last slot of the array.
                for (int is3 = 1; is3 <= 6; is3++)
                {
                    tempcol_1 = 83 + is3;
                    col3 = 10 + is3;
                    tempcol_0++;

                    field[tempcol_0].FieldSign = "";
                    field[tempcol_0].FieldName = "F" + tempcol_1.ToString() + "自由项" + col3.ToString();
                    field[tempcol_0].FieldDateType = "string";
                    // Free items 15 and 16 (F88 and F89) default to "0". Items 11–14 default to
                    // empty.
                    if (col3 == 15 || col3 == 16)
                        field[tempcol_0].FieldValue = "0";
                    else
                        field[tempcol_0].FieldValue = "";
                }

                // Passed unchanged to the entry query as its third argument.
                int FileType = 1;

                // Uses the same sWhere as the head query, so the body rows belong to the same VID.
                // With no VID supplied, both queries use VID = 0.
                DataTable body = ta.UFVoucher_Entry_Filter(sWhere, "", FileType);
                // Hands the page, the entry rows, the generated file name and the 89-entry layout
                // to the shared helper, which produces the text output.
                AppGlobal.CreateUFTxt(Page, body, txtname, field);
            }
        }

        /// <summary>
        /// Runs InitializeComponent before the base OnInit, so Page_Load is subscribed before the
        /// page's Load stage is reached.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Subscribes Page_Load to Load. The method is private and has no other caller here, so
        /// this is how it runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(Page_Load);
        }
    }
}
