/*
 * Turns accounting rows into request payloads in two forms: JSON strings built from a DataTable
 * passed in, and XML strings declared as gb2312, built from rows the methods fetch by voucher id
 * through BusinessRule.VelneRo or from one DataRow. Every method is static and the class keeps no
 * fields, so calls share nothing but their arguments. Text is built by plain string concatenation.
 * Most column values go through JsonText or XmlText before they are placed, while the private head
 * and item helpers insert what they receive unchanged. Composite columns share one packed format:
 * records separated by '|' (a doubled '||' counts as one) and fields within a record separated by
 * '---'.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Security;

namespace Libraries
{
    /// <summary>
    /// Static-only helper with no fields. Every result depends only on the arguments and on the
    /// rows the queries return.
    /// </summary>
    public sealed class AppUFVoucher
    {
        static AppUFVoucher()
        {
        }

        /// <summary>
        /// Escapes a value so it can sit inside a JSON double-quoted string. A double quote or
        /// backslash gets a backslash in front, so the text say "hi" becomes say \"hi\". Every
        /// other character at or above U+0020 passes through unchanged, including Chinese text.
        /// </summary>
        private static string JsonText(string value)
        {
            // Null comes back as null and empty as empty. The callers here pass DataRow values
            // through ToString, which turns DBNull into an empty string, so in practice they see
            // empty text rather than null.
            if (string.IsNullOrEmpty(value)) return value;
            // The capacity equals the input length, which is the exact size when nothing needs
            // escaping; each escape only makes the builder grow.
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Makes a value fit for XML element text or a double-quoted attribute.
        /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, double quote and apostrophe with
        /// entity forms, so A&amp;B&lt;1&gt; becomes A&amp;amp;B&amp;lt;1&amp;gt;. Escape returns
        /// null for a null input, and the ?? turns that into an empty string so later concatenation
        /// never sees null.
        /// </summary>
        private static string XmlText(string value)
        {
            return SecurityElement.Escape(value) ?? "";
        }

        /// <summary>
        /// 生成明源凭证Json数据
        /// <para>参数：数据明细表</para>
        /// <para>返回：字符串</para>
        /// </summary>
        public static string GetVoucherBills(DataTable DTable) 
        {
            // Holds only the comma-joined entry objects. After the loop they are wrapped into the
            // entrys array of the single head object.
            StringBuilder strBuilder = new StringBuilder("");

            // Counts the rows handled so far. It is compared with the row count to decide whether
            // a comma follows the current entry.
            int Num = 0; //标记凭证条数索引号
            int ItemNum = 0;
            string strItem = "";

            // Read from row 0 only and applied to every row. Cash-flow detail is emitted for an
            // entry only when this value is 1, whatever that entry's own IsCashflow column holds.
            int IsImpCashflow = 0; //是否现金流量凭证
            string Head = "{";
            // All voucher-level fields come from the first row and the other rows add only entry
            // fields, so every row in the table is expected to belong to the same voucher.
            if (DTable.Rows.Count > 0)
            {
                DataRow tRow0 = DTable.Rows[0];

                IsImpCashflow = AppGlobal.StrToInt(tRow0["IsCashflow"].ToString());
                // isVerify is always the string 0. Every header value in this method, numeric ones
                // included, is written as a quoted JSON string.
                Head += "\"isVerify\":\"0\"";
                Head = Head + ",\"isImpCashflow\":\"" + JsonText(tRow0["IsCashflow"].ToString()) + "\""; ;
                Head = Head + ",\"companyNumber\":\"" + JsonText(tRow0["Company"].ToString()) + "\"";
                // PreparedDate fills both bookedDate and bizDate, in whatever text form ToString
                // gives the column.
                Head = Head + ",\"bookedDate\":\"" + JsonText(tRow0["PreparedDate"].ToString()) + "\"";
                Head = Head + ",\"bizDate\":\"" + JsonText(tRow0["PreparedDate"].ToString()) + "\"";
                Head = Head + ",\"periodYear\":\"" + JsonText(tRow0["Fiscal_Year"].ToString()) + "\"";
                Head = Head + ",\"periodNumber\":\"" + JsonText(tRow0["Accounting_Period"].ToString()) + "\"";
                Head = Head + ",\"voucherType\":\"" + JsonText(tRow0["Voucher_Type"].ToString()) + "\"";
                Head = Head + ",\"attaches\":\"" + JsonText(tRow0["Attachment_Number"].ToString()) + "\"";
                Head = Head + ",\"description\":\"" + JsonText(tRow0["Memo1"].ToString()) + "\"";
                Head = Head + ",\"voucherNumber\":\"" + JsonText(tRow0["Voucher_ID"].ToString()) + "\"";
                Head = Head + ",\"creator\":\"" + JsonText(tRow0["Enter"].ToString()) + "\"";
                Head = Head + ",\"poster\":\"" + JsonText(tRow0["Cashier"].ToString()) + "\"";
                Head = Head + ",\"auditor\":\"" + JsonText(tRow0["Checker"].ToString()) + "\"";
            }
            // Each row becomes one entry object. The optional pieces are built first (assistant
            // accounts, then cash flow, then association), and the entry fields that embed them
            // are built after.
            foreach (DataRow tRow in DTable.Rows)
            {
                Num += 1; //标记凭证条数索引号
                // The whole column is escaped before it is split. Escaping only touches quotes,
                // backslashes and control characters, so the '|' and '---' separators survive and
                // each split piece is already JSON-ready.
                string AsstInfos = JsonText(tRow["AsstInfos"].ToString());
                string Voucher_Asst = "";
                if (AsstInfos != "")
                {
                    Voucher_Asst = "{";

                    // asstSeq is fixed at 1 because a row yields at most one assistant object; all
                    // of its accounts go into that object as numbered key sets.
                    Voucher_Asst += "\"asstSeq\":\"1\"";
                    Voucher_Asst = Voucher_Asst + ",\"bizDate\":\"" + JsonText(tRow["PreparedDate"].ToString()) + "\"";
                    Voucher_Asst = Voucher_Asst + ",\"originalAmount\":\"" + JsonText(tRow["Amount"].ToString()) + "\"";
                    // Replacing '||' first lets a doubled separator act as a single one. Example:
                    // A---01---Sales||B---07---East gives two records, written as asstActType1 A,
                    // asstActNumber1 01, asstActName1 Sales and asstActType2 B, asstActNumber2 07,
                    // asstActName2 East.
                    string[] strAssts = AsstInfos.Replace("||", "|").Split('|');
                    ItemNum = 0;
                    foreach (string strAsst in strAssts)
                    {
                        string[] infos = strAsst.Replace("---", "|").Split('|');
                        // ItemNum advances for every record, including records skipped below, so
                        // each suffix follows the record's position. If the first record is too
                        // short, the next valid one is written with suffix 2.
                        ItemNum += 1;
                        // Records with fewer than three '---' fields are dropped without notice,
                        // and any fields after the third are ignored.
                        if (infos.Length >= 3)
                        {
                            Voucher_Asst = Voucher_Asst + ",\"asstActType" + ItemNum.ToString() + "\":\"" + infos[0] + "\"";
                            Voucher_Asst = Voucher_Asst + ",\"asstActNumber" + ItemNum.ToString() + "\":\"" + infos[1] + "\"";
                            Voucher_Asst = Voucher_Asst + ",\"asstActName" + ItemNum.ToString() + "\":\"" + infos[2] + "\"";
                        }
                    }
                    Voucher_Asst += "}";
                }
                // Escaped before splitting for the same reason as the assistant column, so the
                // record pieces go into the output as they are.
                string CashFlowInfos = JsonText(tRow["CashFlowInfos"].ToString());
                string Voucher_Cashflow = "";
                string strItemflag = "0";
                // Both conditions must hold. A row with cash-flow text under a voucher whose first
                // row's IsCashflow is not 1 gets no cashFlowInfos key at all.
                if (CashFlowInfos != "" && IsImpCashflow == 1)
                {
                    strItemflag = "1";
                    // Same packed format, but each record needs at least five fields: opposite
                    // account sequence, primary item, supply item, amount and type, in that
                    // position order.
                    string[] strItems = CashFlowInfos.Replace("||", "|").Split('|');
                    ItemNum = 0;
                    foreach (string strItem0 in strItems)
                    {
                        string[] infos = strItem0.Replace("---", "|").Split('|');

                        // A record with fewer than five fields is skipped. Several valid records
                        // become several objects in the cashFlowInfos array.
                        if (infos.Length >= 5)
                        {

                            // The ternary adds a comma only before the second and later objects,
                            // so the array is comma-separated with no trailing comma. The itemflag
                            // written just below is always 1 here, because it is set only inside
                            // this branch.
                            Voucher_Cashflow = Voucher_Cashflow + (Voucher_Cashflow != "" ? "," : "") + "{";
                            Voucher_Cashflow = Voucher_Cashflow + "\"oppAccountSeq\":\"" + infos[0] + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"itemflag\":\"" + strItemflag + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"primaryItem\":\"" + infos[1] + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"supplyItem\":\"" + infos[2] + "\"";
                            // Both coefficients are always sent as the string 0.
                            Voucher_Cashflow = Voucher_Cashflow + ",\"primaryCoef\":\"0\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"supplyCoef\":\"0\"";
                            // The single amount field, infos[3], is copied unchanged into the
                            // original, local and report amounts, so all three are equal as sent.
                            Voucher_Cashflow = Voucher_Cashflow + ",\"cashflowAmountOriginal\":\"" + infos[3] + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"cashflowAmountLocal\":\"" + infos[3] + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"cashflowAmountRpt\":\"" + infos[3] + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"type\":\"" + infos[4] + "\"";
                            // Fields six to eight add one cash-flow assistant account. ItemNum is
                            // set to 1 each time, so only suffix 1 is ever written, and any fields
                            // after the eighth are ignored.
                            if (infos.Length >= 8)
                            {
                                ItemNum = 1;
                                Voucher_Cashflow = Voucher_Cashflow + ",\"cashAsstActType" + ItemNum.ToString() + "\":\"" + infos[5] + "\"";
                                Voucher_Cashflow = Voucher_Cashflow + ",\"cashAsstActNumber" + ItemNum.ToString() + "\":\"" + infos[6] + "\"";
                                Voucher_Cashflow = Voucher_Cashflow + ",\"cashAsstActName" + ItemNum.ToString() + "\":\"" + infos[7] + "\"";

                            }
                            Voucher_Cashflow += "}";
                        }
                    }
                }

                // The raw value decides whether an association exists, and the escaped copy is
                // what reaches the output. The whole column becomes one assoId, with none of the
                // '|' splitting the other two columns get.
                string AssoInfos = tRow["AssoInfos"].ToString();
                string Voucher_Asso = "";
                if (AssoInfos != "")
                {
                    Voucher_Asso = "{";
                    Voucher_Asso = Voucher_Asso + "\"assoId\":\"" + JsonText(tRow["AssoInfos"].ToString()) + "\"";
                    Voucher_Asso += "}";
                }
                // entrySeq, abstract and account come from the row. Currency and rate are the
                // fixed RMB and 1.000, so every entry is sent as local currency.
                strItem = "{";
                strItem = strItem + "\"entrySeq\":\"" + JsonText(tRow["Entry_ID"].ToString()) + "\"";
                strItem = strItem + ",\"voucherAbstract\":\"" + JsonText(tRow["Abstract"].ToString()) + "\"";
                strItem = strItem + ",\"accountNumber\":\"" + JsonText(tRow["Account_Code"].ToString()) + "\"";
                strItem = strItem + ",\"currencyNumber\":\"RMB\"";
                strItem = strItem + ",\"localRate\":\"1.000\"";

                // The amounts are parsed with AppGlobal.StrToDec so they can be compared with
                // zero. The parsed decimals, not the column text, are what get written below.
                decimal decDebit = AppGlobal.StrToDec(tRow["Primary_Debit_Amount"].ToString());
                decimal decCredit = AppGlobal.StrToDec(tRow["Primary_Credit_Amount"].ToString());
                decimal decAmount = AppGlobal.StrToDec(tRow["Amount"].ToString());
                // entryDC starts at 1 and becomes -1 only when credit is nonzero and debit is
                // zero. Debit 250 with credit 0 gives 1, and debit 0 with credit 250 gives -1.
                // Rows where both are zero or both are nonzero keep 1 and are sent as debit
                // entries.
                int entryDC = 1;
                if (decDebit != 0 && decCredit == 0)
                {
                    entryDC = 1;
                }
                if (decCredit != 0 && decDebit == 0)
                {
                    entryDC = -1;
                }
                strItem = strItem + ",\"entryDC\":\"" + entryDC.ToString() + "\"";
                // originalAmount comes from the Amount column on its own. Nothing here compares it
                // with debitAmount or creditAmount.
                strItem = strItem + ",\"originalAmount\":\"" + decAmount.ToString() + "\"";
                // qty is taken from Credit_Quantity whichever direction the entry has.
                // measurement, bizNumber and the two settlement keys are always empty, and cussent
                // is always 0.
                strItem = strItem + ",\"qty\":\"" + JsonText(tRow["Credit_Quantity"].ToString()) + "\"";
                strItem += ",\"measurement\":\"\"";
                strItem = strItem + ",\"price\":\"" + JsonText(tRow["Unit_Price"].ToString()) + "\"";
                strItem = strItem + ",\"debitAmount\":\"" + decDebit.ToString() + "\"";
                strItem = strItem + ",\"creditAmount\":\"" + decCredit.ToString() + "\"";
                strItem += ",\"bizNumber\":\"\"";
                strItem += ",\"settlementNumber\":\"\"";
                strItem += ",\"settlementType\":\"\"";
                strItem += ",\"cussent\":\"0\"";
                // Each optional array is added only when its piece was built, so an entry without
                // that data lacks the key rather than carrying an empty array.
                if (Voucher_Asst != "")
                {
                    strItem = strItem + ",\"asstInfos\":[" + Voucher_Asst + "]";  //辅助核算Json     
                }
                if (Voucher_Cashflow != "")
                {
                    strItem = strItem + ",\"cashFlowInfos\":[" + Voucher_Cashflow + "]";  //现金流量Json
                }
                if (Voucher_Asso != "")
                {
                    strItem = strItem + ",\"assoInfos\":[" + Voucher_Asso + "]";  //关联Json
                }
                strItem += "}";

                strBuilder.Append(strItem);

                // A comma follows every entry except the last. With three rows, Num is 1 and then
                // 2, both less than 3, so commas are added; at 3 none is added. The emptiness test
                // always passes here, because an entry was just appended.
                if (strBuilder.ToString() != "" && Num < DTable.Rows.Count)
                {
                    strBuilder.Append(",");
                }
            }
            // All entries nest under the one head object, so each call produces exactly one
            // voucher bill.
            Head = Head + ",\"entrys\":[" + strBuilder.ToString() + "]";
            Head += "}";

            string Body = "";
            // Head always starts with an opening brace, so this test always passes and the
            // envelope is always built. Unlike the journal and customer builders, this method
            // never returns an empty string.
            if (Head.ToString() != "")
            {
                // billType Voucher and sourceFunction TW are fixed, and bills is an array holding
                // the single head object.
                Body = "{";
                Body += "\"billType\":\"Voucher\"";
                Body += ",\"sourceFunction\":\"TW\"";
                Body = Body + ",\"bills\":[" + Head.ToString() + "]";
                Body += "}";
            }
            return Body;
        }
        /// <summary>
        /// Produces one journal bill per row, each a flat object of nineteen quoted, escaped fields
        /// with no nested arrays. Rows are independent, so unlike the voucher builder nothing is
        /// taken from the first row alone.
        /// </summary>
        public static string GetJournalBills(DataTable DTable)
        {
            StringBuilder strBuilder = new StringBuilder("");
            int Num = 0; //标记凭证条数索引号

            foreach (DataRow tRow in DTable.Rows)
            {
                Num += 1; //标记凭证条数索引号
                string Head = "{";
                Head = Head + "\"billId\":\"" + JsonText(tRow["BillID"].ToString()) + "\"";
                Head = Head + ",\"number\":\"" + JsonText(tRow["Number"].ToString()) + "\"";
                Head = Head + ",\"company\":\"" + JsonText(tRow["Company"].ToString()) + "\"";
                Head = Head + ",\"accountBank\":\"" + JsonText(tRow["AccountBank"].ToString()) + "\"";
                Head = Head + ",\"currency\":\"" + JsonText(tRow["Currency"].ToString()) + "\"";
                Head = Head + ",\"createDate\":\"" + JsonText(tRow["CreateDate"].ToString()) + "\"";
                Head = Head + ",\"period\":\"" + JsonText(tRow["Period"].ToString()) + "\"";
                Head = Head + ",\"assisDate\":\"" + JsonText(tRow["AssisDate"].ToString()) + "\"";
                Head = Head + ",\"settlementNumber\":\"" + JsonText(tRow["SettlementNumber"].ToString()) + "\"";
                Head = Head + ",\"isDebit\":\"" + JsonText(tRow["IsDebit"].ToString()) + "\"";
                Head = Head + ",\"amount\":\"" + JsonText(tRow["Amount"].ToString()) + "\"";
                Head = Head + ",\"oppAccountView\":\"" + JsonText(tRow["OppAccountView"].ToString()) + "\"";
                Head = Head + ",\"settlementType\":\"" + JsonText(tRow["SettlementType"].ToString()) + "\"";
                Head = Head + ",\"type\":\"" + JsonText(tRow["Type"].ToString()) + "\"";
                // oppUnit and oppAcctNumber are looked up with a lowercase first letter. DataRow
                // lookup by name falls back to a case-insensitive match when no exact match
                // exists, so a column spelled OppUnit would still resolve.
                Head = Head + ",\"oppUnit\":\"" + JsonText(tRow["oppUnit"].ToString()) + "\"";
                Head = Head + ",\"oppAcctNumber\":\"" + JsonText(tRow["oppAcctNumber"].ToString()) + "\"";
                Head = Head + ",\"oppBank\":\"" + JsonText(tRow["OppBank"].ToString()) + "\"";
                Head = Head + ",\"billNumber\":\"" + JsonText(tRow["BillNumber"].ToString()) + "\"";
                Head = Head + ",\"description\":\"" + JsonText(tRow["Description"].ToString()) + "\"";
                Head += "}";

                strBuilder.Append(Head);

                // Same separator rule as the voucher entries: a comma after each bill except the
                // last.
                if (strBuilder.ToString() != "" && Num < DTable.Rows.Count)
                {
                    strBuilder.Append(",");
                }
            }

            string Body = "";
            // With no rows the builder stays empty, and the method returns an empty string instead
            // of an envelope with an empty bills array.
            if (strBuilder.ToString() != "")
            {
                Body = "{";
                Body += "\"billType\":\"Journal\"";
                Body += ",\"sourceFunction\":\"TW\"";
                Body = Body + ",\"bills\":[" + strBuilder.ToString() + "]";
                Body += "}";
            }
            return Body;
        }

        /// <summary>
        /// Maps each row to a customer bill. UFCustName, UFCustCode and CustTypeCode become name,
        /// number and type, and UFCorpCode is wrapped as the only company object inside an entrys
        /// array.
        /// </summary>
        public static string GetCustBills(DataTable DTable)
        {
            StringBuilder strBuilder = new StringBuilder("");
            int Num = 0; //标记凭证条数索引号

            foreach (DataRow tRow in DTable.Rows)
            {
                Num += 1; //标记凭证条数索引号
                string Head = "{";
                Head = Head + "\"name\":\"" + JsonText(tRow["UFCustName"].ToString()) + "\"";
                Head = Head + ",\"number\":\"" + JsonText(tRow["UFCustCode"].ToString()) + "\"";
                Head = Head + ",\"type\":\"" + JsonText(tRow["CustTypeCode"].ToString()) + "\"";
                string item = "{\"company\":\"" + JsonText(tRow["UFCorpCode"].ToString()) + "\"}";
                Head = Head+ ",\"entrys\":[" + item + "]";
                Head += "}";

                strBuilder.Append(Head);

                if (strBuilder.ToString() != "" && Num < DTable.Rows.Count)
                {
                    strBuilder.Append(",");
                }
            }

            string Body = "";
            // An empty table gives an empty string. Otherwise billType is the lowercase customer,
            // and each row's object goes into bills.
            if (strBuilder.ToString() != "")
            {
                Body = "{";
                Body += "\"billType\":\"customer\"";
                Body += ",\"sourceFunction\":\"TW\"";
                Body = Body + ",\"bills\":[" + strBuilder.ToString() + "]";
                Body += "}";
            }
            return Body;
        }

        /// <summary>
        /// Writes the children of voucher_head for the NC general-ledger XML in a fixed order.
        /// Values are concatenated as given, so callers must pass XML-escaped text, as
        /// GetVoucherBills_NC does with XmlText. auditdate, cashier, checker and reserve2 are
        /// always empty, and signature is always N.
        /// </summary>
        private static string GetBillsHead(string company, string voucher_type, string fiscal_year, string accounting_period, string voucher_id, string attachment_number, string prepareddate, string enter, string voucher_making_system, string reserve1)
        {
            StringBuilder strBuilder = new StringBuilder("");

            strBuilder.Append("<company>" + company + "</company>"); //账套（公司）代码  
            strBuilder.Append("<voucher_type>" + voucher_type + "</voucher_type>"); //凭证类型
            strBuilder.Append("<fiscal_year>" + fiscal_year + "</fiscal_year>"); //会计年度
            strBuilder.Append("<accounting_period>" + accounting_period + "</accounting_period>"); //会计期间
            strBuilder.Append("<voucher_id>" + voucher_id + "</voucher_id>"); //凭证编号  
            strBuilder.Append("<attachment_number>" + attachment_number + "</attachment_number>"); //附件张数 
            strBuilder.Append("<prepareddate>" + prepareddate + "</prepareddate>"); //凭证日期：yyyy-MM-dd
            strBuilder.Append("<auditdate></auditdate>"); //审核日期,暂时为空
            strBuilder.Append("<enter>" + enter + "</enter>"); //制单人名称  
            strBuilder.Append("<cashier></cashier>"); //出纳（暂时为空）  
            strBuilder.Append("<signature>N</signature>"); //签章标志（恒为 N)
            strBuilder.Append("<checker></checker>"); //审核人（暂时为空）
            strBuilder.Append("<voucher_making_system>" + voucher_making_system + "</voucher_making_system>"); //制单系统
            strBuilder.Append("<reserve1>" + reserve1 + "</reserve1>");
            strBuilder.Append("<reserve2></reserve2>");

            return strBuilder.ToString();
        }
        /// <summary>
        /// Writes one entry element, inserting values as given, so they must already be escaped.
        /// The debit and credit amounts each fill both the primary element and the natural-currency
        /// element. The secondary amounts are fixed at 0, the currency is fixed at CNY, and both
        /// exchange rates are 1.
        /// </summary>
        private static string GetBillsItem(string entry_id, string account_code, string strAbstract, string debit_amount, string credit_amount, string assoInfos)
        {
            StringBuilder strBuilder = new StringBuilder("");

            strBuilder.Append("<entry>");
            strBuilder.Append("<entry_id>" + entry_id + "</entry_id>"); //分录号
            strBuilder.Append("<account_code>" + account_code + "</account_code>"); //科目编号
            strBuilder.Append("<abstract>" + strAbstract + "</abstract>"); //摘要
            strBuilder.Append("<settlement></settlement>"); //票据号（暂空）
            strBuilder.Append("<document_id></document_id>"); //单据号（暂空）
            strBuilder.Append("<document_date></document_date>"); //单据日期（暂空）
            strBuilder.Append("<currency>CNY</currency>"); //币别代码 
            strBuilder.Append("<unit_price></unit_price>"); //单价
            strBuilder.Append("<exchange_rate1>1</exchange_rate1>"); //汇率
            strBuilder.Append("<exchange_rate2>1</exchange_rate2>"); //折本汇率（暂固定为 1）
            strBuilder.Append("<debit_quantity></debit_quantity>"); //借方数量 
            strBuilder.Append("<primary_debit_amount>" + debit_amount + "</primary_debit_amount>"); //借方原币金额  
            strBuilder.Append("<secondary_debit_amount>0</secondary_debit_amount>"); //借方本位币金额（暂固定为 0）
            strBuilder.Append("<natural_debit_currency>" + debit_amount + "</natural_debit_currency>"); //自然人民币借方金额  
            strBuilder.Append("<debit_quantity></debit_quantity>"); //借方数量 
            strBuilder.Append("<primary_credit_amount>" + credit_amount + "</primary_credit_amount>"); //贷方原币金额  
            strBuilder.Append("<secondary_credit_amount>0</secondary_credit_amount>"); //贷方本位币金额（暂固定为 0） 
            strBuilder.Append("<natural_credit_currency>" + credit_amount + "</natural_credit_currency>"); //自然人民币贷方金额
            strBuilder.Append("<otheruserdata></otheruserdata>"); //往来户项目（暂为空）
            //辅助账 
            if (assoInfos != "")
            {
                // Same packed format as the JSON builders, but a record needs only a name and a
                // value. Example: Dept---D01||Proj---P9 yields an item named Dept holding D01,
                // then an item named Proj holding P9.
                string[] strAssos = assoInfos.Replace("||", "|").Split('|');
                // The wrapper is written whenever the input text is non-empty, even if every
                // record is skipped later, which leaves an empty auxiliary_accounting element.
                strBuilder.Append("<auxiliary_accounting>");
                foreach (string st in strAssos)
                {
                    string[] infos = st.Replace("---", "|").Split('|');
                    if (infos.Length >= 2)
                    {
                        // A record whose value part is empty is dropped, so a name without a code
                        // never reaches the output.
                        if (infos[1] != "")
                        {
                            // infos[0] lands inside a double-quoted attribute. Its quotes were
                            // already turned into &quot; when the caller escaped the whole string.
                            strBuilder.Append("<item name=\"" + infos[0] + "\">" + infos[1] + "</item>");
                        }
                    }
                }
                strBuilder.Append("</auxiliary_accounting>");
            }
            strBuilder.Append("</entry>");

            return strBuilder.ToString();
        }

        /// <summary>
        /// 生成用友NC总账凭证XML数据 REPLACE=Y替换性质参数
        /// </summary>
        public static string GetVoucherBills_NC(long VID,string ConnStr)
        {
            // Builds the general-ledger XML in a fixed order: head query, head fragment, entry
            // query, entry fragments, then the envelope that wraps them.
            StringBuilder strVoucherBuilder = new StringBuilder("");        

            string strHead = "";
            StringBuilder strItems = new StringBuilder("");

            string ReceiverDefaultValue = "100142";//接收者 (缺省为:财务公司编码100142,可根据实际情况进行调整)
            string Voucher_sender = "YLNC"; //默认发送者
            string voucher_id = "";
            string corp = "";
            string voucherType = "";
            string yearmonth = "";
            string period = "";
            string voucher_no = "";
            string attachment_number = "";
            string voucher_prepareddate = "";
            string voucher_enter = "";
            string voucher_making_system = "";

            // VID is a long, so this text holds only digits and possibly a minus sign. The same
            // form of clause is used again for the entry query.
            string whereVoucher = " and VID = " + VID.ToString() + " ";
            // Only the first returned row is used. If the query returns none, every head value
            // stays empty and the receiver keeps its default code.
            DataTable dtHead = new BusinessRule.VelneRo(ConnStr).RALLETORVoucher_Head_Filter(whereVoucher);
            if (dtHead.Rows.Count > 0)
            {
                DataRow dRow = dtHead.Rows[0];
                // VoucherID and Voucher_ID are two different columns. The first becomes the
                // voucher element's id attribute and reserve1; the second becomes the voucher_id
                // element inside the head.
                voucher_id = XmlText(dRow["VoucherID"].ToString());

                corp = XmlText(dRow["Company"].ToString());

                voucherType = XmlText(dRow["Voucher_Type"].ToString());
                yearmonth = XmlText(dRow["Fiscal_Year"].ToString());
                period = XmlText(dRow["Accounting_Period"].ToString());
                voucher_no = XmlText(dRow["Voucher_ID"].ToString());
                attachment_number = XmlText(dRow["Attachment_Number"].ToString());
                // The date passes through AppGlobal.StrDateToDate before it is escaped.
                voucher_prepareddate = XmlText(AppGlobal.StrDateToDate(dRow["PreparedDate"].ToString()));
                voucher_enter = XmlText(dRow["Enter"].ToString());
                voucher_making_system = XmlText(dRow["Voucher_Making_System"].ToString());
                // Once a head row exists, the receiver becomes the company code and replaces the
                // 100142 default.
                ReceiverDefaultValue = corp;
            }
            // The table is disposed as soon as its values are copied into locals; nothing later
            // reads it.
            dtHead.Dispose();

            //NC 公式凭证头数据
            strHead = GetBillsHead(corp, voucherType, yearmonth, period, voucher_no, attachment_number, voucher_prepareddate, voucher_enter, voucher_making_system, voucher_id);
            //NC 公式凭证明细取值数据条件
            string whereItem = " and VID = " + VID.ToString() + " ";
            // Each entry row becomes one entry element, appended in query order. Values are
            // escaped here because GetBillsItem inserts them raw. Entity text contains neither '|'
            // nor '-', so AsstInfos keeps its separators for the auxiliary_accounting items.
            DataTable dtItem = new BusinessRule.VelneRo(ConnStr).RALLETORVoucher_Entry_Filter(whereItem);
            foreach (DataRow dRow in dtItem.Rows)
            {
                string Entry_ID = XmlText(dRow["Entry_ID"].ToString());
                string account_code = XmlText(dRow["Account_Code"].ToString());
                string strAbstract = XmlText(dRow["Abstract"].ToString());
                string debit_amount = XmlText(dRow["Primary_Debit_Amount"].ToString());
                string credit_amount = XmlText(dRow["Primary_Credit_Amount"].ToString());
                string AsstInfos = XmlText(dRow["AsstInfos"].ToString());

                string strItem = "";
                strItem = GetBillsItem(Entry_ID, account_code, strAbstract, debit_amount, credit_amount, AsstInfos);
                strItems.Append(strItem);
            }
            dtItem.Dispose();

            #region 构建NC公式凭证XML数据

            // The builder is replaced before use, which discards the empty one made at the start.
            // The declaration names gb2312, but the method returns a .NET string, so the actual
            // bytes depend on how the caller encodes it.
            strVoucherBuilder = new StringBuilder("");
            strVoucherBuilder.Append("<?xml version=\"1.0\" encoding=\"gb2312\"?>");
            // receiver and voucher_id go into double-quoted attributes. Both come either from
            // XmlText, which also escapes double quotes, or from the fixed default. sender is
            // always YLNC, and replace=Y with proc=add is fixed.
            strVoucherBuilder.Append("<ufinterface roottag=\"voucher\" billtype=\"gl\" replace=\"Y\" receiver=\"" + ReceiverDefaultValue + "\" sender=\"" + Voucher_sender + "\" isexchange=\"Y\" filename=\"voucher\" proc=\"add\" operation=\"req\">");
            strVoucherBuilder.Append("<voucher id=\"" + voucher_id + "\">");
            //NC 公式凭证信息头
            strVoucherBuilder.Append("<voucher_head>");
                strVoucherBuilder.Append(strHead.ToString());
            strVoucherBuilder.Append("</voucher_head>");
            strVoucherBuilder.Append("<voucher_body>");
                strVoucherBuilder.Append(strItems.ToString());
            strVoucherBuilder.Append("</voucher_body>");
            strVoucherBuilder.Append("</voucher>");
            strVoucherBuilder.Append("</ufinterface>");
            #endregion
            return strVoucherBuilder.ToString();
        }

        /// <summary>
        /// Writes the head children of the NC receipt bill in a fixed order. vbillno, teller,
        /// saleType, scomment, spzt and freeitem5 are always empty. Values go in unescaped, so
        /// callers escape them first.
        /// </summary>
        private static string GetReceHead(string prepay, string corp, string billDate, string lybz, string inputOp, string settleType, string original_sum, string local_sum, string billstatus, string freeitem4, string freeitem25)
        {
            StringBuilder strBuilder = new StringBuilder("");

            strBuilder.Append("<prepay>" + prepay + "</prepay>");
            strBuilder.Append("<vbillno></vbillno>");
            strBuilder.Append("<corp>" + corp + "</corp>");
            strBuilder.Append("<billDate>" + billDate + "</billDate>");
            strBuilder.Append("<lybz>" + lybz + "</lybz>");
            strBuilder.Append("<teller/>");
            strBuilder.Append("<inputOp>" + inputOp + "</inputOp>");
            strBuilder.Append("<saleType></saleType>");
            strBuilder.Append("<settleType>" + settleType + "</settleType>");
            strBuilder.Append("<scomment/>");
            strBuilder.Append("<original_sum>" + original_sum + "</original_sum>");
            strBuilder.Append("<local_sum>" + local_sum + "</local_sum>");
            strBuilder.Append("<spzt/>");
            strBuilder.Append("<billstatus>" + billstatus + "</billstatus>");
            strBuilder.Append("<freeitem4>" + freeitem4 + "</freeitem4>");
            strBuilder.Append("<freeitem5/>");
            strBuilder.Append("<freeitem25>" + freeitem25 + "</freeitem25>");

            return strBuilder.ToString();
        }
        /// <summary>
        /// Writes one receipt entry, with a nested settlementinfo/settlement block that repeats the
        /// company code. job, accsubjId and cashitem are always empty, and as with the head, every
        /// parameter must already be escaped.
        /// </summary>
        private static string GetReceItem(string corp, string sum_direction, string tradertype, string digest, string subject, string customer, string original_balance, string local_balance, string gather_accounts, string original_exchange_rate, string credit_original_sum, string credit_local_sum, string credit_original_noTax, string credit_local_noTax, string deptid, string employeeId, string bankrollprojet, string receive, string receivelocal,string localrate)
        {
            StringBuilder strBuilder = new StringBuilder("");

            strBuilder.Append("<entry>");
            strBuilder.Append("<corp>" + corp + "</corp>");
            strBuilder.Append("<sum_direction>" + sum_direction + "</sum_direction>");
            strBuilder.Append("<tradertype>" + tradertype + "</tradertype>");
            strBuilder.Append("<digest>" + digest + "</digest>");
            strBuilder.Append("<subject>" + subject + "</subject>");
            strBuilder.Append("<customer>" + customer + "</customer>");
            strBuilder.Append("<job/>");
            strBuilder.Append("<original_balance>" + original_balance + "</original_balance>");
            strBuilder.Append("<local_balance>" + local_balance + "</local_balance>");
            strBuilder.Append("<gather_accounts>" + gather_accounts + "</gather_accounts>");
            strBuilder.Append("<accsubjId/>");
            strBuilder.Append("<original_exchange_rate>" + original_exchange_rate + "</original_exchange_rate>");
            strBuilder.Append("<credit_original_sum>" + credit_original_sum + "</credit_original_sum>");
            strBuilder.Append("<credit_local_sum>" + credit_local_sum + "</credit_local_sum>");
            strBuilder.Append("<credit_original_noTax>" + credit_original_noTax + "</credit_original_noTax>");
            strBuilder.Append("<credit_local_noTax>" + credit_local_noTax + "</credit_local_noTax>");
            strBuilder.Append("<deptid>" + deptid + "</deptid>");
            strBuilder.Append("<employeeId>" + employeeId + "</employeeId>");
            strBuilder.Append("<cashitem/>");
            strBuilder.Append("<bankrollprojet>" + bankrollprojet + "</bankrollprojet>");
            strBuilder.Append("<settlementinfo>");
            strBuilder.Append("<settlement>");
            strBuilder.Append("<corp>" + corp + "</corp>");
            strBuilder.Append("<receive>" + receive + "</receive>");
            strBuilder.Append("<receivelocal>" + receivelocal + "</receivelocal>");
            strBuilder.Append("<localrate>" + localrate + "</localrate>");
            strBuilder.Append("</settlement>");
            strBuilder.Append("</settlementinfo>");
            strBuilder.Append("</entry>");
            

            return strBuilder.ToString();
        }
        /// <summary>
        /// 生成用友NC收款单XML数据 REPLACE=Y替换性质参数 这里代表先删掉再增加 这样就保证了准确性
        /// </summary>
        public static string GetVoucherRece_NC(long VID, string ConnStr)
        {
            // Follows the same order as GetVoucherBills_NC (head query, head fragment, entry
            // query, entry fragments, envelope), but uses the receipt-specific filters and
            // fragments.
            StringBuilder strVoucherBuilder = new StringBuilder("");

            string strHead = "";
            StringBuilder strItems = new StringBuilder("");

            string ReceiverDefaultValue = "100142";//接收者 (缺省为:财务公司编码100142,可根据实际情况进行调整)
            string Voucher_sender = "YLNC"; //默认发送者
            string voucher_id = "";
            string prepay = "";
            string corp = "";
            string billDate = "";

            string lybz = "";
            string inputOp = "";
            string settleType = "";
            string original_sum = "";
            string local_sum = "";
            string billstatus = "";
            // freeitem1 is read from the head but never written into the head fragment; it only
            // affects the receiver attribute.
            string freeitem1 = "";
            string freeitem4 = "";
            string freeitem25 = "";

            string sum_direction = "";
            string tradertype = "";
            string digest2 = "";
            string subject = "";
            string customer = "";
            string original_balance = "";
            string local_balance = "";
            string gather_accounts = "";
            string original_exchange_rate = "";
            string credit_original_sum = "";
            string credit_local_sum = "";
            string credit_original_noTax = "";
            string credit_local_noTax = "";
            string deptid = "";
            string employeeId = "";
            string bankrollprojet = "";
            string receive = "";
            string receivelocal = "";
            string localrate = "";

            string whereVoucher = " and VID = " + VID.ToString() + " ";
            // Only the first row of the head query is used. With no row every head value stays
            // empty, and the receiver keeps 100142.
            DataTable dtHead = new BusinessRule.VelneRo(ConnStr).RALLETORVoucher_VHead_Filter(whereVoucher);
            if (dtHead.Rows.Count > 0)
            {
                DataRow dRow = dtHead.Rows[0];
                voucher_id = XmlText(dRow["VoucherID"].ToString());
                prepay = XmlText(dRow["Prepay"].ToString());//Y
                corp = XmlText(dRow["CorpCode"].ToString());//客户方编码
                // BillDate passes through AppGlobal.StrDateToDate before it is escaped, like
                // PreparedDate in the ledger builder.
                billDate = XmlText(AppGlobal.StrDateToDate(dRow["BillDate"].ToString()));

                lybz = XmlText(dRow["SourceSystem"].ToString());
                inputOp = XmlText(dRow["Enter"].ToString());
                settleType = XmlText(dRow["ChargeModeCode"].ToString());
                //结算方式 现金收款类型、收货款类型、支付货款类型、押金类型 01,02,03,04

                original_sum = XmlText(dRow["OriginalMoney"].ToString());
                local_sum = XmlText(dRow["LocalMoney"].ToString());
                billstatus = XmlText(dRow["BillStatus"].ToString());
                // When FreeItem1 is non-empty the receiver becomes the company code, an @ sign,
                // then that value: corp 1001 with FreeItem1 K02 gives 1001@K02. Otherwise the
                // receiver is just the company code.
                freeitem1 = XmlText(dRow["FreeItem1"].ToString());
                freeitem4 = XmlText(dRow["FreeItem4"].ToString());
                // freeitem25 is filled from the FreeItem2 column, and freeitem4 from FreeItem4.
                freeitem25 = XmlText(dRow["FreeItem2"].ToString());

                //科室算法
                if (freeitem1 != "")
                    ReceiverDefaultValue = corp + "@" + freeitem1;
                else
                    ReceiverDefaultValue = corp;
            }

            dtHead.Dispose();

            //NC 公式凭证头数据
            strHead = GetReceHead(prepay, corp, billDate, lybz, inputOp, settleType, original_sum, local_sum, billstatus, freeitem4, freeitem25);
            //NC 公式凭证明细取值数据条件
            string whereItem = " and VID = " + VID.ToString() + " ";
            // Each entry row is appended as one entry element in query order. All the locals
            // declared above are reassigned on every pass, so no value carries over from a
            // previous row.
            DataTable dtItem = new BusinessRule.VelneRo(ConnStr).RALLETORVoucher_VEntry_Filter(whereItem);
            foreach (DataRow dRow in dtItem.Rows)
            {
                sum_direction = XmlText(dRow["Direction"].ToString());
                tradertype = XmlText(dRow["TraderType"].ToString());
                digest2 = XmlText(dRow["Abstract"].ToString());
                subject = XmlText(dRow["Account_Code"].ToString());
                customer = XmlText(dRow["CustCode"].ToString());
                original_balance = XmlText(dRow["OriginalAmount"].ToString());
                local_balance = XmlText(dRow["LocalAmount"].ToString());
                gather_accounts = XmlText(dRow["BankAccountCode"].ToString());
                original_exchange_rate = XmlText(dRow["LocalRate"].ToString());
                // CreditAmount fills both credit sums and CreditNoTaxAmount fills both no-tax
                // values, so each pair is always equal. The balances keep OriginalAmount and
                // LocalAmount apart.
                credit_original_sum = XmlText(dRow["CreditAmount"].ToString());
                credit_local_sum = XmlText(dRow["CreditAmount"].ToString());
                credit_original_noTax = XmlText(dRow["CreditNoTaxAmount"].ToString());
                credit_local_noTax = XmlText(dRow["CreditNoTaxAmount"].ToString());
                deptid = XmlText(dRow["DepCode"].ToString());
                employeeId = XmlText(dRow["EmployeeCode"].ToString());
                bankrollprojet = XmlText(dRow["RollProjetCode"].ToString());
                // The settlement block reuses values already read: receive and receivelocal both
                // equal CreditAmount, and localrate equals the LocalRate column.
                receive = credit_original_sum;
                receivelocal = credit_original_sum;
                localrate = original_exchange_rate;

                string strItem = "";
                strItem = GetReceItem(corp, sum_direction, tradertype, digest2, subject, customer, original_balance, local_balance, gather_accounts, original_exchange_rate, credit_original_sum, credit_local_sum, credit_original_noTax, credit_local_noTax, deptid, employeeId, bankrollprojet, receive, receivelocal, localrate);
                strItems.Append(strItem);
            }
            dtItem.Dispose();

            #region 构建NC公式凭证XML数据
            strVoucherBuilder = new StringBuilder("");
            strVoucherBuilder.Append("<?xml version=\"1.0\" encoding=\"gb2312\"?>");
            // Receipt envelope: billtype D4, subtype run and filename D4_add.xml are fixed. The
            // receiver may carry the @ suffix built above.
            strVoucherBuilder.Append("<ufinterface roottag=\"voucher\" billtype=\"D4\" subtype=\"run\" replace=\"Y\" receiver=\"" + ReceiverDefaultValue + "\" sender=\"" + Voucher_sender + "\" proc=\"add\" isexchange=\"Y\" filename=\"D4_add.xml\" >");
            strVoucherBuilder.Append("<voucher id=\"" + voucher_id + "\">");
            //NC 公式凭证信息头
            strVoucherBuilder.Append("<voucher_head>");
                strVoucherBuilder.Append(strHead.ToString());
            strVoucherBuilder.Append("</voucher_head>");
            strVoucherBuilder.Append("<voucher_body>");
                    strVoucherBuilder.Append(strItems.ToString());
            strVoucherBuilder.Append("</voucher_body>");
            strVoucherBuilder.Append("</voucher>");
            strVoucherBuilder.Append("</ufinterface>");
            #endregion
            return strVoucherBuilder.ToString();
        }
        /// <summary>
        /// Builds the NC customer basic-document XML from one row instead of a query. Every column
        /// value is escaped with XmlText, and the document has only a basdoc_head with no body. The
        /// receiver is always the row's UFCorpCode, even when empty, and the basdoc id is
        /// SynchCode.
        /// </summary>
        public static string GetCustBills_NC(DataRow DRowCust)
        {
            string strHead = "";
            string ReceiverDefaultValue = "100142";//接收者 (缺省为:财务公司编码100142,可根据实际情况进行调整)
            string Voucher_sender = "YLNC"; //默认发送者
            StringBuilder strVoucherBuilder = new StringBuilder("");
            string voucher_id = "";
            string corp = "";

            corp = XmlText(DRowCust["UFCorpCode"].ToString());
            voucher_id = XmlText(DRowCust["SynchCode"].ToString());
            ReceiverDefaultValue = corp;//故意不赋缺省值

            // UFCorpCode is read both for the receiver and for pk_corp, so the two always match.
            strHead = strHead + "<pk_cubasdoc>" + XmlText(DRowCust["CubasDoc"].ToString()) + "</pk_cubasdoc>"; //PK
            strHead = strHead + "<pk_corp>" + XmlText(DRowCust["UFCorpCode"].ToString()) + "</pk_corp>"; //客户所属组织编码
            strHead = strHead + "<pk_areacl>" + XmlText(DRowCust["AreaclCode"].ToString()) + "</pk_areacl>"; //所属地区分类编码
            strHead = strHead + "<pk_corp1>" + XmlText(DRowCust["UFCorp1Code"].ToString()) + "</pk_corp1>"; //经营主体编码
            strHead = strHead + "<custcode>" + XmlText(DRowCust["UFCustCode"].ToString()) + "</custcode>"; //客户编码
            strHead = strHead + "<custname>" + XmlText(DRowCust["UFCustName"].ToString()) + "</custname>"; //客户名称
            strHead = strHead + "<custshortname>" + XmlText(DRowCust["UFCustShortName"].ToString()) + "</custshortname>"; //客户简称
            strHead = strHead + "<engname>" + XmlText(DRowCust["EngName"].ToString()) + "</engname>"; //英文名称
            strHead = strHead + "<mnecode>" + XmlText(DRowCust["MneCode"].ToString()) + "</mnecode>"; //助记码
            // freecustflag is the only fixed element, always N; every other element is an escaped
            // column value.
            strHead = strHead + "<freecustflag>N</freecustflag>"; //散户标志
            strHead = strHead + "<custprop>" + XmlText(DRowCust["CustProp"].ToString()) + "</custprop>"; //客户性质
            strHead = strHead + "<custtype>" + XmlText(DRowCust["CustType"].ToString()) + "</custtype>"; //客商类型
            strHead = strHead + "<orgcode>" + XmlText(DRowCust["OrgCode"].ToString()) + "</orgcode>"; //组织机构代码
            strHead = strHead + "<taxpayerid>" + XmlText(DRowCust["TaxPayerID"].ToString()) + "</taxpayerid>"; //纳税人登记号
            strHead = strHead + "<legalbody>" + XmlText(DRowCust["LegalBody"].ToString()) + "</legalbody>"; //企业法人
            strHead = strHead + "<conaddr>" + XmlText(DRowCust["ConAddr"].ToString()) + "</conaddr>"; //地址
            strHead = strHead + "<phone1>" + XmlText(DRowCust["Phone1"].ToString()) + "</phone1>"; //电话 
            strHead = strHead + "<fax1>" + XmlText(DRowCust["Fax1"].ToString()) + "</fax1>"; //传真
            strHead = strHead + "<linkman1>" + XmlText(DRowCust["LinkMan1"].ToString()) + "</linkman1>"; //联系人
            strHead = strHead + "<mobilephone1>" + XmlText(DRowCust["MobilePhone1"].ToString()) + "</mobilephone1>"; //移动电话
            strHead = strHead + "<memo>" + XmlText(DRowCust["Memo"].ToString()) + "</memo>"; //备注

            strVoucherBuilder = new StringBuilder("");
            strVoucherBuilder.Append("<?xml version=\"1.0\" encoding=\"gb2312\"?>");
            // The roottag basdoc, the billtype bscubas and the filename are fixed. replace=Y and
            // proc=add match the other NC envelopes.
            strVoucherBuilder.Append("<ufinterface roottag=\"basdoc\" billtype=\"bscubas\" replace=\"Y\" receiver=\"" + ReceiverDefaultValue + "\" sender=\"" + Voucher_sender + "\" isexchange=\"Y\" filename=\"bd_cubasdoc.xml\" proc=\"add\">");
            strVoucherBuilder.Append("<basdoc id=\"" + voucher_id + "\">");
            strVoucherBuilder.Append("<basdoc_head>");
                strVoucherBuilder.Append(strHead.ToString());
            strVoucherBuilder.Append("</basdoc_head>");
            strVoucherBuilder.Append("</basdoc>");
            strVoucherBuilder.Append("</ufinterface>");

            return strVoucherBuilder.ToString();
        }
        /// <summary>
        /// 生成用友U8发送到目标账套的凭证数据
        /// <para>参数：数据明细表</para>
        /// <para>返回：字符串</para>
        /// </summary>
        public static string GetJDVoucherBills(DataTable DTable)
        {
            // The output is a bare JSON array with no envelope, and each row becomes a flat object
            // carrying both the voucher header and its entry fields. Rows with cash-flow data are
            // emitted twice: plain in strBuilder, and with the cash-flow keys in cashBuilder,
            // which is appended after all plain objects.
            StringBuilder strBuilder = new StringBuilder("");//总的正常凭证
            StringBuilder tempBuilder = new StringBuilder("");
            StringBuilder cashBuilder = new StringBuilder("");//现金流项目凭证

            int Num = 0; //标记凭证条数索引号

            int ItemNum = 0;

            foreach (DataRow tRow in DTable.Rows)
            {
                Num += 1; //标记凭证条数索引号
                // entryDC follows the same rule as in GetVoucherBills: -1 only for a nonzero
                // credit with a zero debit, otherwise 1.
                decimal decDebit = AppGlobal.StrToDec(tRow["Primary_Debit_Amount"].ToString());
                decimal decCredit = AppGlobal.StrToDec(tRow["Primary_Credit_Amount"].ToString());
                decimal decAmount = AppGlobal.StrToDec(tRow["Amount"].ToString());
                int entryDC = 1;
                if (decDebit != 0 && decCredit == 0)
                {
                    entryDC = 1;
                }
                if (decCredit != 0 && decDebit == 0)
                {
                    entryDC = -1;
                }

                

                string Head = "{";
                Head = Head + "\"companyNumber\":\"" + JsonText(tRow["Company"].ToString()) + "\"";
                Head = Head + ",\"bookedDate\":\"" + JsonText(tRow["PreparedDate"].ToString()) + "\"";
                Head = Head + ",\"bizDate\":\"" + JsonText(tRow["PreparedDate"].ToString()) + "\"";
                // Year, period, attachment count, entry sequence and quantity are written as
                // unquoted integers via AppGlobal.StrToInt. Price and the amounts are unquoted
                // decimals, whereas GetVoucherBills quotes everything. Text fields stay quoted and
                // escaped.
                Head = Head + ",\"periodYear\":" + AppGlobal.StrToInt(tRow["Fiscal_Year"].ToString()).ToString();
                Head = Head + ",\"periodNumber\":" + AppGlobal.StrToInt(tRow["Accounting_Period"].ToString()).ToString();
                Head = Head + ",\"voucherType\":\"" + JsonText(tRow["Voucher_Type"].ToString()) + "\"";
                Head = Head + ",\"attaches\":" + AppGlobal.StrToInt(tRow["Attachment_Number"].ToString()).ToString();
                Head = Head + ",\"description\":\"" + JsonText(tRow["Memo1"].ToString()) + "\"";
                Head = Head + ",\"voucherNumber\":\"" + JsonText(tRow["Voucher_ID"].ToString()) + "\"";

                Head = Head + ",\"entrySeq\":" + AppGlobal.StrToInt(tRow["Entry_ID"].ToString()).ToString() ;
                Head = Head + ",\"voucherAbstract\":\"" + JsonText(tRow["Abstract"].ToString()) + "\"";
                Head = Head + ",\"accountNumber\":\"" + JsonText(tRow["Account_Code"].ToString()) + "\"";
                // The currency is always BB01 and localRate is the bare number 1.00.
                Head += ",\"currencyNumber\":\"BB01\"";
                Head += ",\"localRate\":1.00";
                Head = Head + ",\"entryDC\":" + entryDC.ToString() + "";
                Head = Head + ",\"originalAmount\":" + decAmount.ToString();
                Head = Head + ",\"qty\":" + AppGlobal.StrToInt(tRow["Credit_Quantity"].ToString()).ToString();
                Head += ",\"measurement\":\"\"";
                Head = Head + ",\"price\":" + AppGlobal.StrToDec(tRow["Unit_Price"].ToString()).ToString();
                Head = Head + ",\"debitAmount\":" + decDebit.ToString();
                Head = Head + ",\"creditAmount\":" + decCredit.ToString();

                // Creator, poster and auditor are read from each row, not from the first row
                // alone.
                Head = Head + ",\"creator\":\"" + JsonText(tRow["Enter"].ToString()) + "\"";
                Head = Head + ",\"poster\":\"" + JsonText(tRow["Cashier"].ToString()) + "\"";
                Head = Head + ",\"auditor\":\"" + JsonText(tRow["Checker"].ToString()) + "\"";

                // Assistant data goes straight into the row object, not into a nested array. When
                // AsstInfos is non-empty, asstSeq 1, three empty settlement keys and cussent 0
                // come first, then the numbered account keys, parsed as in GetVoucherBills. Each
                // fragment starts with a comma because it follows the last header field.
                string AsstInfos = JsonText(tRow["AsstInfos"].ToString());
                string Voucher_Asst = "";
                if (AsstInfos != "")
                {
                    Voucher_Asst += ",\"asstSeq\":1";
                    Voucher_Asst += ",\"bizNumber\":\"\"";
                    Voucher_Asst += ",\"settlementNumber\":\"\"";
                    Voucher_Asst += ",\"settlementType\":\"\"";
                    Voucher_Asst += ",\"cussent\":0";
                    string[] strAssts = AsstInfos.Replace("||", "|").Split('|');
                    ItemNum = 0;
                    foreach (string strAsst in strAssts)
                    {
                        string[] infos = strAsst.Replace("---", "|").Split('|');
                        ItemNum += 1;
                        if (infos.Length >= 3)
                        {
                            Voucher_Asst = Voucher_Asst + ",\"asstActType" + ItemNum.ToString() + "\":\"" + infos[0] + "\"";
                            Voucher_Asst = Voucher_Asst + ",\"asstActNumber" + ItemNum.ToString() + "\":\"" + infos[1] + "\"";
                            Voucher_Asst = Voucher_Asst + ",\"asstActName" + ItemNum.ToString() + "\":\"" + infos[2] + "\"";
                        }
                    }
                }
                Head += Voucher_Asst;

                // There is no IsCashflow check here; any non-empty CashFlowInfos is parsed. The
                // keys again go flat, each beginning with a comma so the text can follow Head
                // directly, and each valid record starts with itemflag 1.
                string CashFlowInfos = JsonText(tRow["CashFlowInfos"].ToString());
                string Voucher_Cashflow = "";
                string strItemflag = "0";
                if (CashFlowInfos != "")
                {
                    strItemflag = "1";
                    string[] strItems = CashFlowInfos.Replace("||", "|").Split('|');
                    ItemNum = 0;
                    foreach (string strItem0 in strItems)
                    {
                        string[] infos = strItem0.Replace("---", "|").Split('|');

                        if (infos.Length >= 5)
                        {
                            Voucher_Cashflow = Voucher_Cashflow + ",\"itemflag\":\"" + strItemflag + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"oppAccountSeq\":\"" + infos[0] + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"primaryItem\":\"" + infos[1] + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"supplyItem\":\"" + infos[2] + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"primaryCoef\":\"0\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"supplyCoef\":\"0\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"cashflowAmountOriginal\":\"" + infos[3] + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"cashflowAmountLocal\":\"" + infos[3] + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"cashflowAmountRpt\":\"" + infos[3] + "\"";
                            Voucher_Cashflow = Voucher_Cashflow + ",\"type\":\"" + infos[4] + "\"";
                            if (infos.Length >= 8)
                            {
                                ItemNum = 1;
                                Voucher_Cashflow = Voucher_Cashflow + ",\"cashAsstActType" + ItemNum.ToString() + "\":\"" + infos[5] + "\"";
                                Voucher_Cashflow = Voucher_Cashflow + ",\"cashAsstActNumber" + ItemNum.ToString() + "\":\"" + infos[6] + "\"";
                                Voucher_Cashflow = Voucher_Cashflow + ",\"cashAsstActName" + ItemNum.ToString() + "\":\"" + infos[7] + "\"";

                            }
                        }
                    }
                }
                // Voucher_Cashflow stays empty when the column is empty or no record has five
                // fields. If it has content, Head plus the cash-flow keys is closed and queued in
                // cashBuilder with a trailing comma, and the plain Head gets no itemflag.
                // Otherwise the plain Head gains itemflag 0.
                if (Voucher_Cashflow != "")
                {
                    tempBuilder = new StringBuilder("");
                    tempBuilder.Append(Head);
                    tempBuilder.Append(Voucher_Cashflow);
                    tempBuilder.Append("}");
                    cashBuilder.Append(tempBuilder);
                    cashBuilder.Append(",");
                }
                else{
                    Head += ",\"itemflag\":\"0\"";
                }//end if

                // Every row's plain object is appended, so n rows with k cash-flow rows give n + k
                // objects. For three rows where only the second has cash flow, the order is row 1,
                // row 2, row 3, then row 2 with cash flow.
                Head += "}";
                    strBuilder.Append(Head);
                    strBuilder.Append(",");
            }
            string Body = "[";
            Body += strBuilder.ToString();
            if (cashBuilder.ToString() != "")
                Body += cashBuilder.ToString();
            // Every object was followed by a comma, so only the final one is removed. For an empty
            // table Body is just [, whose last character is not a comma, and the result is [].
            if (Body.Substring(Body.Length - 1, 1) == ",")
                Body = Body.Remove(Body.Length - 1, 1);
            Body += "]";
            return Body;
        }

    }//end class
}//end ns
