/*
 * Builds a tab-style text export of one accounting voucher for the 用友 (UF) import format when the
 * page is first opened. The voucher id comes from the query string and drives two lookups through
 * BusinessRule.VelneRo: one for the voucher head and one for its entry lines, both using the same
 * SQL filter text. Between the lookups the page fills a fixed 89-slot array of
 * Libraries.structField that defines every output column (title, type, default value and source
 * column sign). It then passes that array, the entry table and a generated file name to
 * AppGlobal.CreateUFTxt, which produces the file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.UFVoucherCommNew {
    /// <summary>日结售保售后模块--用友凭证导出 2024-08-05
    /// </summary>
    public class VoucherFeesDailyCre : Libraries.BasePage {
        /// <summary>
        /// Runs the whole export in one pass: read the head, build the column layout, read the
        /// entries, then hand everything to CreateUFTxt. The head values must be read before the
        /// array is filled, because several entries copy them in.
        /// </summary>
        private void Page_Load(object sender, EventArgs e) {
            // The export runs only on the first request, not on postbacks, so one visit produces
            // one file.
            if (!Page.IsPostBack) {
                long VID = 0;
                string VoucherID = "";
                string Company = "";
                string Voucher_Type = "";
                string Fiscal_Year = "";
                string Accounting_Period = "";
                string Voucher_ID = "";
                // This value is used only once, as the FieldName of the second array entry; it is
                // not an amount despite the variable name.
                string Primary_Credit_Amount = "V800";
                // Default used when no head row is found; a found row overwrites it with
                // CompanyName.
                string Abstract = AppGlobal.GetCorpName(AppGlobal.StrToInt(this.LoginCorpID));
                string Atime = "";
                string Enter = "";
                // Without a VID parameter, VID stays 0 and the filter becomes " and VID = 0 ".
                if (Request["VID"] != null) {
                    VID = AppGlobal.StrToLong(Request["VID"].ToString());
                }
                // Only the formatted long value is concatenated, not the raw request string. The
                // same filter text is reused for the entry query further down, so head and entries
                // stay tied to one VID.
                string tmpFilter = " and VID = " + VID.ToString() + " ";
                BusinessRule.VelneRo tmpBusinRule = new BusinessRule.VelneRo(this.LoginSQLConnStr);
                // The second argument is passed as an empty string; only the first row of the
                // result is used.
                DataTable tmpMstr = tmpBusinRule.UFVoucher_Head_Filter(tmpFilter, "");
                // If no head row matches, every head string stays empty. The export still goes on
                // with blank year, period, company and voucher values, and the corp-name Abstract.
                if (tmpMstr.Rows.Count > 0) {
                    DataRow tmpRow = tmpMstr.Rows[0];
                    VoucherID = tmpRow["VoucherID"].ToString();
                    Company = tmpRow["Company"].ToString();
                    Voucher_Type = tmpRow["Voucher_Type"].ToString();
                    Fiscal_Year = tmpRow["Fiscal_Year"].ToString();
                    Accounting_Period = tmpRow["Accounting_Period"].ToString();
                    Voucher_ID = tmpRow["Voucher_ID"].ToString();
                    // PreparedDate is converted through AppGlobal.StrDateToDate and kept as a
                    // string. It becomes the value of the first array entry.
                    Atime = AppGlobal.StrDateToDate(tmpRow["PreparedDate"].ToString());
                    Enter = tmpRow["Enter"].ToString();
                    // Replaces the login corp name with the company name stored on the voucher
                    // head. Abstract feeds both entry 3 and F50.
                    Abstract = tmpRow["CompanyName"].ToString();
                }
                // The head table is released as soon as its values are copied into locals.
                tmpMstr.Dispose();
                string sPhysPath = Server.MapPath(Request.ApplicationPath);
                string sPath = "\\reports\\tmp\\";
                // This second VelneRo is created without a connection string. It is only used here
                // to get a 4-length auto code that keeps file names for the same period distinct.
                string tmpCode = new BusinessRule.VelneRo().BulidAutoDateCode(4);
                // Example: Fiscal_Year "2024", Accounting_Period "8" and code "ABCD" give
                // "UF_2024_8_ABCD.txt". With no head row the name becomes "UF___ABCD.txt".
                string fileName = "UF_" + Fiscal_Year + "_" + Accounting_Period + "_" + tmpCode + ".txt";
                string savePath = sPath + fileName;
                string savePathAll = sPhysPath + savePath;
                // Scratch counters for the two free-item loops: iNumber is the F column number and
                // iIndex the free-item number.
                int iIndex = 1;
                int iNumber = 0;
                int i = 0;
                // The size must match the entries written below exactly: indices 0 to 88 are all
                // used. Adding an entry without enlarging the array throws
                // IndexOutOfRangeException, and removing one leaves a default struct with null
                // strings at the end.
                Libraries.structField[] myMaster = new Libraries.structField[89];
                // Entries 0 to 4 do not follow the "Fn title" pattern. They carry voucher-level
                // data in FieldName (the fixed text, Company, Abstract, Fiscal_Year) and in
                // FieldValue (Atime, Voucher_Type, Voucher_ID, "0", "").
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "凭证输出";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = Atime;
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = Primary_Credit_Amount;
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = Voucher_Type;
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = Company;
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = Voucher_ID;
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = Abstract;
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                // Every entry given a non-empty FieldSign here and below has an empty FieldValue.
                // Entries without a sign carry either a fixed value or a head value. How FieldSign
                // and FieldValue are combined with tmpDetail is decided by AppGlobal.CreateUFTxt.
                myMaster[i].FieldSign = "Abstract";
                myMaster[i].FieldName = Fiscal_Year;
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                // Entries 5 to 9 each carry two F numbers in their title (F1/F2 up to F9/F10).
                // From F11 at index 10 onward, each entry Fn sits at index n-1.
                myMaster[i].FieldSign = "Account_Code";              //科目编码
                myMaster[i].FieldName = "F1日期F2类别";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "Primary_Debit_Amount";            //借方
                myMaster[i].FieldName = "F3凭证号F4附单据数";
                // Typed numeric, like the credit entry that follows. All other entries except
                // Bill_Date (datetime) are strings.
                myMaster[i].FieldDateType = "numeric";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "Primary_Credit_Amount";            //贷方
                myMaster[i].FieldName = "F5摘要F6科目编码";
                myMaster[i].FieldDateType = "numeric";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F7借方F8贷方";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F9数量F10外币";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F11汇率";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F12制单人";
                myMaster[i].FieldDateType = "string";
                // The preparer from the head row; it is empty when no head row was found.
                myMaster[i].FieldValue = Enter;
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F13结算方式";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "Bill_ID";
                myMaster[i].FieldName = "F14票号";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "Bill_Date";
                myMaster[i].FieldName = "F15发生日期";
                myMaster[i].FieldDateType = "datetime";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F16部门编码";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F17个人编码";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "CustCode";
                myMaster[i].FieldName = "F18客户编码";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F19供应商编码";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F20业务员";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "FitemssCode";                  //项目编码
                myMaster[i].FieldName = "F21项目编码";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F22自定义项1";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F23自定义项2";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                // Fills indices 23 to 32 with free items 1 to 10. For example, j=1 gives iNumber
                // 24 and title "F24自由项1", and j=10 gives "F33自由项10".
                for (int j = 1; j <= 10; j++) {
                    iNumber = 23 + j;
                    iIndex = j;
                    i = i + 1;
                    myMaster[i].FieldSign = "";
                    myMaster[i].FieldName = "F" + iNumber.ToString() + "自由项" + iIndex.ToString();
                    myMaster[i].FieldDateType = "string";
                    // Free items 5 and 7 (F28 and F30) default to "0"; the other eight default to
                    // empty.
                    if (iIndex == 5 ||
                        iIndex == 7) {
                        myMaster[i].FieldValue = "0";
                    } else {
                        myMaster[i].FieldValue = "";
                    }
                }
                // i is 32 after the loop, so F34 lands at index 33, keeping the Fn-at-index-n-1
                // rule.
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F34外部系统标识";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F35业务类型";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F36单据类型";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F37单据日期";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F38单据号";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                // F39 to F48 are flags that all default to "0", except F44, which is empty.
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F39凭证是否可改";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F40分录是否可增删";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F41合计金额是否保值";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F42数值是否可改";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F43科目是否可改";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F44受控科目";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F45往来是否可改";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F46部门是否可改";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F47项目是否可改";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F48往来项是否必输";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                // F49 to F52 repeat head values (Company, Abstract, Fiscal_Year,
                // Accounting_Period) that also appear in entries 1 to 4.
                myMaster[i].FieldName = "F49账套号";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = Company;
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F50核算单位";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = Abstract;
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F51会计年度";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = Fiscal_Year;
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F52会计期间";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = Accounting_Period;
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F53类别顺序号";
                myMaster[i].FieldDateType = "string";
                // The only entry whose fixed value is "1" rather than "0" or empty.
                myMaster[i].FieldValue = "1";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F54凭证号";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F55审核人";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F56记账人";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F57是否记账";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F58出纳人";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                // Entry_ID and IID (F81) are signed entries, like SubjName and DepName further on;
                // their values are left empty here.
                myMaster[i].FieldSign = "Entry_ID";
                myMaster[i].FieldName = "F59行号";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F60外币名称";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F61单价";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "SubjName";                //科目名称
                myMaster[i].FieldName = "F62科目名称";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "DepName";                  //部门名称
                myMaster[i].FieldName = "F63部门名称";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F64个人名称";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "CustShortName";                  //客户
                myMaster[i].FieldName = "F65客户简称";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F66供应商简称";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "FitemssName";                    //项目名称
                myMaster[i].FieldName = "F67项目名称";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "FitemCode";                    //项目大类编码
                myMaster[i].FieldName = "F68项目大类编码";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F69项目大类名称";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F70对方科目";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F71银行两清标志";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F72往来两清标志";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F73银行核销标志";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F74外部系统名称";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F75外部账套号";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                // F76 and F77 default to "0", while the other external-system fields stay empty.
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F76外部会计年度";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F77外部会计期间";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "0";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F78外部制单日期";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F79外部系统版本";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F80凭证标识";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "IID";
                myMaster[i].FieldName = "F81分录自动编号";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F82唯一标识";
                myMaster[i].FieldDateType = "string";
                // VoucherID from the head row is the value of F82. It is empty when the head
                // lookup found nothing.
                myMaster[i].FieldValue = VoucherID;
                i = i + 1;
                myMaster[i].FieldSign = "";
                myMaster[i].FieldName = "F83主管签字";
                myMaster[i].FieldDateType = "string";
                myMaster[i].FieldValue = "";
                // Fills the last six slots, indices 83 to 88. For example, j=1 gives "F84自由项11"
                // and j=6 gives "F89自由项16". After this loop i is 88, the last valid index of the
                // 89-slot array.
                for (int j = 1; j <= 6; j++) {
                    iNumber = 83 + j;
                    iIndex = 10 + j;
                    i = i + 1;
                    myMaster[i].FieldSign = "";
                    myMaster[i].FieldName = "F" + iNumber.ToString() + "自由项" + iIndex.ToString();
                    myMaster[i].FieldDateType = "string";
                    // Free items 15 and 16 (F88 and F89) default to "0"; free items 11 to 14 stay
                    // empty.
                    if (iIndex == 15 ||
                        iIndex == 16) {
                        myMaster[i].FieldValue = "0";
                    } else {
                        myMaster[i].FieldValue = "";
                    }
                }
                // Passed as the third argument of the entry query; it is fixed at 1 here.
                int subIndex = 1;
                // Reuses the head filter, so the entry rows belong to the same VID as the head
                // values already copied into the array.
                DataTable tmpDetail = tmpBusinRule.UFVoucher_Entry_Filter(tmpFilter, "", subIndex);
                // Only the bare file name is passed, together with the page, the entry table and
                // the 89-entry layout. The locally built sPath, savePath and savePathAll are not
                // given to this call.
                AppGlobal.CreateUFTxt(this.Page, tmpDetail, fileName, myMaster);
            }
        }
        /// <summary>
        /// Wires Page_Load to the Load event by hand, because Page_Load is private and is not named
        /// in any markup.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            // Called after InitializeComponent, so the Load handler is already attached before
            // base initialization runs.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
