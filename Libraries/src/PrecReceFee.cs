/*
 * Serves the prepayment screens: Operate takes an operation code and a one-row DataTable of form
 * values, then passes control to a private handler whose string is sent back to the client. Most
 * handlers turn the row's optional columns into an SQL condition fragment, run a paged query on a
 * view and return EasyUI grid JSON. The collect, auto-offset and cut handlers fill a work object,
 * call dowork, and turn its State and HitResult into a true or false reply. Several list handlers
 * save their fragment in Bp.LoginExcelSQL and the matching sum handlers read it back, so a sum
 * must follow the list it totals. Text values pass through AppGlobal.ChkStr, numbers through
 * StrToLong, StrToInt or StrToDec, id lists through SafeIdList and operators through
 * SafeCompareSymbol before being concatenated into SQL.
 */
using System;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// Overrides the Operate entry point of PubInfo. All handlers below are private and are reached
    /// only through the OpType codes in that switch. Login values such as community, user and
    /// connection strings are read from Bp on each call rather than from the posted row.
    /// </summary>
    public class PrecReceFee : PubInfo
    {
        /// <summary>
        /// 操作入口
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">操作参数</param>
        /// <returns>返回客户端执行</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string outStr = "";

            EasyUiTree et = new EasyUiTree();
            DataSet ds;
            // Data.Rows[0] is read before dispatch, so every call needs at least one row, or
            // IndexOutOfRangeException is thrown whatever OpType is.
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            DBComTables.House.TbHSPRPublicMeter pubInfo = new DBComTables.House.TbHSPRPublicMeter();
            pubInfo = BaseModel<DBComTables.House.TbHSPRPublicMeter>.ToModel(dr);
            pubInfo.CommID = AppGlobal.StrToInt(Bp.LoginCommID);

         
            // Matching is exact and case-sensitive, and the codes mix casings (PrecReceFees,
            // searchprecoffsetpredetail). An unknown code matches no case and leaves outStr empty,
            // so the caller gets an empty string.
            switch (OpType)
            {
                #region 预收款收取
                case "PrecReceFees":
                    outStr = PrecReceFees(Data);
                    break;
                case "SearchPreCosts":
                    outStr = SearchPreCosts(Data);
                    break;
                case "SearchPreCostsResultSum":
                    // Reads no row value at all; it totals whatever condition was last saved in
                    // Bp.LoginExcelSQL.
                    outStr = SearchPreCostsResultSum();
                    break;
                case "OffsetPreAuto":
                    outStr = OffsetPreAuto(Data);
                    break;
                #endregion
                #region 预交冲抵管理
                case "searchprecoffsetpredetail":
                    outStr = SearchPrecOffsetPreDetail(Data);
                    break;
                case "searchrefundfees":
                    outStr = SearchrRefundFees(Data);
                    break;
                case "searchrepealoffsetprecbatch":
                    outStr = RepealOffsetPrecBatch(Data);
                    break;
                case "searchprecoffsetprehis":
                    outStr = SearchRepealOffsetPrecHis(Data);
                    break;
                case "searchprecoffsetprehisSum":
                    outStr = searchprecoffsetprehisSum(Data);
                    break;
                #endregion
                #region 预交冲抵查询
                case "searchprecostsoffset":
                    outStr = SearchPreCostsOffset(Data);
                    break;
                case "searchprecostsoffsetSum":
                    outStr = searchprecostsoffsetSum(Data);
                    break;
                case "searchprecostsdetail":
                    outStr = SearchPreCostsDetail(Data);
                    break;
                case "searchoffsetpredetail":
                    outStr = SearchOffsetPreDetail(Data);
                    break;
                #endregion
                #region 预交收款删除
                case "precostsdeatilsearch":
                    outStr = PreCostsDetailSearch(Data);
                    break;
                case "DelReceFee":
                    outStr = DelReceFee(Data);
                    break;
                #endregion
                #region 预收款收取查询
                case "PreCostsDetail":
                    outStr = PreCostsDetail(Data);
                    break;
                case "PreCostsDetailReceive":
                    outStr = PreCostsDetailReceive(Data);
                    break;
                #endregion
                #region 预交对账单查询
                case "SearchPrecStatements":
                    outStr = SearchPrecStatements(Data);
                    break;
                #endregion
                #region 预交款办理
                case "PreCostsCutList":
                    outStr = PreCostsCutList(Data);
                    break;
                case "PreCostsCutListSum":
                    outStr = PreCostsCutListSum(Data);
                    break;
                case "PreCostsCut":
                    outStr = PreCostsCut(Data);
                    break;
                #endregion
                // Answers with an empty string when the fees can be revoked, or with a message
                // otherwise.
                case "CheckRepealOffsetPrec":
                    outStr = CheckRepealOffsetPrec(Data);
                    break;
            }
            return outStr;
        }

        /// <summary>
        /// 只保留数字和逗号的编号列表
        /// </summary>
        private static string SafeIdList(string value)
        {
            // Removes every character except the ASCII digits 0-9 and commas, so "12, 34;x"
            // becomes "12,34" and null becomes an empty string. Callers place the result inside an
            // SQL in(...) list.
            return Regex.Replace(value ?? "", "[^0-9,]", "");
        }

        /// <summary>
        /// 比较符号白名单
        /// </summary>
        private static string SafeCompareSymbol(string value)
        {
            // Surrounding whitespace is trimmed first, so " >= " yields ">=". Any other symbol,
            // including null, empty or "like", falls back to "=" instead of reaching the SQL text.
            string symbol = (value ?? "").Trim();
            switch (symbol)
            {
                case "=":
                case ">":
                case ">=":
                case "<":
                case "<=":
                case "<>":
                case "!=":
                    return symbol;
                default:
                    return "=";
            }
        }

        #region 预收款收取
        /// <summary>
        /// 预收款收取
        /// </summary>
        /// <returns></returns>
        private string PrecReceFees(DataTable Data)
        {
            // Each optional column below defaults to an empty string when the client does not send
            // it. The names, including the hi-prefixed ones, are read exactly as sent.
            DataRow dr = Data.Rows[0];

            string strCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = dr["CustID"].ToString();
            }
            string strRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID = dr["RoomID"].ToString();
            }
            string strCustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                strCustName = dr["CustName"].ToString();
            }
            string strRoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                strRoomSign = dr["RoomSign"].ToString();
            }
            string strBillsSign = "";
            if (Data.Columns.Contains("hiBillsSign"))
            {
                strBillsSign = dr["hiBillsSign"].ToString();
            }
            string strTotalAmount = "";
            if (Data.Columns.Contains("hiTotalAmount"))
            {
                strTotalAmount = dr["hiTotalAmount"].ToString();
            }
            string strChargeMode = "";
            if (Data.Columns.Contains("ChargeMode"))
            {
                strChargeMode = dr["ChargeMode"].ToString();
            }
            string strChargeModes = "";
            if (Data.Columns.Contains("hiChargeModes"))
            {
                strChargeModes = dr["hiChargeModes"].ToString();
            }
            string strReceMemo = "";
            if (Data.Columns.Contains("ReceMemo"))
            {
                strReceMemo = dr["ReceMemo"].ToString();
            }
            string strIsFixed = "";
            if (Data.Columns.Contains("IsFixed"))
            {
                strIsFixed = dr["IsFixed"].ToString();
            }
            string strInvoiceBills = "";
            if (Data.Columns.Contains("hiInvoiceBills"))
            {
                strInvoiceBills = dr["hiInvoiceBills"].ToString();
            }
            string strInvoiceType = "";
            if (Data.Columns.Contains("InvoiceType"))
            {
                strInvoiceType = dr["InvoiceType"].ToString();
            }
            string strInvoiceBill = "";
            if (Data.Columns.Contains("hiInvoiceBill"))
            {
                strInvoiceBill = dr["hiInvoiceBill"].ToString();
            }
            string strInvoiceUnit = "";
            if (Data.Columns.Contains("InvoiceUnit"))
            {
                strInvoiceUnit = dr["InvoiceUnit"].ToString();
            }
            string strRemitterUnit = "";
            if (Data.Columns.Contains("RemitterUnit"))
            {
                strRemitterUnit = dr["RemitterUnit"].ToString();
            }
            string strBankName = "";
            if (Data.Columns.Contains("BankName"))
            {
                strBankName = dr["BankName"].ToString();
            }
            string strBankAccount = "";
            if (Data.Columns.Contains("BankAccount"))
            {
                strBankAccount = dr["BankAccount"].ToString();
            }
            string strChequeBill = "";
            if (Data.Columns.Contains("ChequeBill"))
            {
                strChequeBill = dr["ChequeBill"].ToString();
            }
            string strBillType = "";
            if (Data.Columns.Contains("BillType"))
            {
                strBillType = dr["BillType"].ToString();
            }
            string strIsInvoice = "";
            if (Data.Columns.Contains("IsInvoice"))
            {
                strIsInvoice = dr["IsInvoice"].ToString();
            }

            // iReceID starts at zero and is handed to the worker. The success reply reports
            // work.iReceID after dowork, so it carries whatever value the worker leaves there.
            long iReceID = 0;
            // The community id comes from the login rather than from the posted row.
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            long iCustID = AppGlobal.StrToLong(strCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(strRoomID.ToString());
            string strCustName1 = strCustName.ToString();
            string strRoomSign1 = strRoomSign.ToString();
            string strBillsSign1 = strBillsSign.ToString();
            decimal iTotalAmount = AppGlobal.StrToDec(strTotalAmount.ToString());
            int iPrintTimes = 0;
            // The bill date is the server's current time rendered by DateTime.ToString(), so its
            // text follows the server's current culture.
            string strBillsDate = DateTime.Now.ToString();
            string strUserCode = Bp.LoginUserCode;
            string strChargeMode1 = strChargeMode;
            // The multiple-modes label 多种收款方式 is not a single mode, so the single-mode field is
            // blanked and the value from hiChargeModes is passed on as strChargeModes.
            if (strChargeMode1 == "多种收款方式")
            {
                strChargeMode1 = "";
            }
            string strChargeModes1 = strChargeModes.ToString();
            // The account way is always the PreCosts constant for this handler.
            int iAccountWay = TypeRule.TWAccountWay.PreCosts;
            string strReceMemo1 = strReceMemo.ToString().Trim();
            int iIsDelete = 0;
            int iIsFixed = AppGlobal.StrToInt(strIsFixed.ToString());
            string strInvoiceBills1 = strInvoiceBills.ToString();
            long iInvoiceTypeID = AppGlobal.StrToLong(strInvoiceType.ToString());
            string strInvoiceBill1 = strInvoiceBill.ToString();
            string strInvoiceUnit1 = strInvoiceUnit.ToString();
            string strRemitterUnit1 = strRemitterUnit.ToString();
            // IsFixed 1 drops the single invoice bill number but keeps hiInvoiceBills, unless the
            // no-invoice branch below clears that too.
            if (iIsFixed == 1)
            {
                strInvoiceBill1 = "";
            }
            string strBankName1 = strBankName.ToString();
            string strBankAccount1 = strBankAccount.ToString();
            string strChequeBill1 = strChequeBill.ToString();
            long iBillTypeID = AppGlobal.StrToLong(strBillType.ToString());
            //strIsInvoice  0 开票 ，1 不开票
            if (strIsInvoice == "1")
            {
                strInvoiceBill1 = "";
                strInvoiceBills1 = "";
                strInvoiceUnit1 = "";
            }
            workReceivePrecNew work = new workReceivePrecNew();
            // An empty detail table is supplied; this handler passes no detail rows to the worker.
            DataTable dTableDetail = new DataTable();
            work.SQLConnStr = Bp.LoginSQLConnStr;
            work.dTableDetail = dTableDetail;
            work.iReceID = iReceID;
            work.iCommID = iCommID;
            work.iCustID = iCustID;
            work.iRoomID = iRoomID;
            work.strCustName = strCustName1;
            work.strRoomSign = strRoomSign1;
            work.strBillsSign = strBillsSign1;
            work.iTotalAmount = iTotalAmount;
            work.iPrintTimes = iPrintTimes;
            work.strBillsDate = strBillsDate;
            work.strUserCode = strUserCode;
            work.strChargeMode = strChargeMode1;
            work.strChargeModes = strChargeModes1;
            work.iAccountWay = iAccountWay;
            work.strReceMemo = strReceMemo1;
            work.iIsDelete = iIsDelete;
            work.iIsFixed = iIsFixed;
            work.strInvoiceBills = strInvoiceBills1;
            work.iInvoiceTypeID = iInvoiceTypeID;
            work.strInvoiceBill = strInvoiceBill1;
            work.strInvoiceUnit = strInvoiceUnit1;
            work.strRemitterUnit = strRemitterUnit1;
            work.strBankName = strBankName1;
            work.strBankAccount = strBankAccount1;
            work.strChequeBill = strChequeBill1;
            work.iBillTypeID = iBillTypeID;

            // dowork runs before State is read. State equal to 完成 is the only success case; every
            // other state returns false with the worker's message.
            work.dowork();
            if (work.State == BgWorkState.完成)
            {

                // The reply format is true|message|ReceID|CommID. For example, a worker that
                // leaves iReceID 5012 in community 7 gives true|msg|5012|7.
                return "true|" + work.HitResult + "|" + work.iReceID.ToString() + "|" + work.iCommID.ToString();
            }
            else
            {
                return "false|" + work.HitResult;
            }
        }
        /// <summary>
        /// 生成预交SQL
        /// </summary>
        /// <returns></returns>
        private string SearchPreCosts(DataTable Data)
        {
            int pageCount, recordCount;
            StringBuilder strWhere = new StringBuilder();
            DataRow dr = Data.Rows[0];
            // The community condition always comes first. Each later condition begins with "and",
            // so the fragment only works after an existing condition such as the "where 1 = 1"
            // used by the sum queries in this class.
            strWhere.Append(" and CommID = " + Bp.LoginCommID + "");
            // The choice 全部 (all) and a blank value skip the filter. DBNull also counts as blank,
            // because its ToString is empty and a DataRow indexer does not return null.
            if (Data.Columns.Contains("BuildSNum") && dr["BuildSNum"] != null && dr["BuildSNum"].ToString() != ""
                && dr["BuildSNum"].ToString() != "全部")
            {
                strWhere.Append(" and BuildSNum='" + AppGlobal.ChkStr(dr["BuildSNum"].ToString()) + "'");
            }
            if (Data.Columns.Contains("RegionSNum") && dr["RegionSNum"] != null && dr["RegionSNum"].ToString() != ""
                && dr["RegionSNum"].ToString() != "全部")
            {

                strWhere.Append(" and RegionSNum='" + AppGlobal.ChkStr(dr["RegionSNum"].ToString()) + "'");
            }
            if (Data.Columns.Contains("RoomID") && dr["RoomID"] != null && dr["RoomID"].ToString() != "")
            {
                // The room id goes through StrToLong, so only a number is written into the SQL.
                // CustID, two checks below, is quoted text passed through ChkStr instead.
                strWhere.Append(" and RoomID=" + AppGlobal.StrToLong(dr["RoomID"].ToString()).ToString() + "");
            }
            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                strWhere.Append(" and CustID='" + AppGlobal.ChkStr(dr["CustID"].ToString()) + "'");
            }
            if (Data.Columns.Contains("CostID") && dr["CostID"] != null && dr["CostID"].ToString() != "")
            {
                // Example: CostID "3,8" appends " and CostID in(3,8 )".
                strWhere.Append(" and CostID in(" + SafeIdList(dr["CostID"].ToString()) + " )");
            }
            if (Data.Columns.Contains("SelHint") && dr["SelHint"] != null && dr["SelHint"].ToString() != ""
                && dr["SelHint"].ToString() != "全部")
            {
                // SelHint 1 keeps rows whose PrecAmount is at least OffsetAmountMonth. Any other
                // non-blank value except 全部 keeps the rows where it is smaller. Null counts as 0
                // on both sides.
                if (dr["SelHint"].ToString() == "1")
                {
                    strWhere.Append(" and isnull(PrecAmount,0) >= isnull(OffsetAmountMonth,0)");
                }
                else
                {
                    strWhere.Append(" and isnull(PrecAmount,0) < isnull(OffsetAmountMonth,0) ");
                }
            }
            if (Data.Columns.Contains("Comp_Amount") && dr["Comp_Amount"] != null && dr["Comp_Amount"].ToString() != "")
            {

                // The amount filter applies only when both Comp_Amount and CompSymbol2 are given.
                // For example, 100.5 with ">=" appends " and PrecAmount >= 100.5", and an unlisted
                // symbol turns into "=".
                if (Data.Columns.Contains("CompSymbol2") && dr["CompSymbol2"] != null && dr["CompSymbol2"].ToString() != "")
                {
                    decimal iMoney = AppGlobal.StrToDec(dr["Comp_Amount"].ToString());
                    strWhere.Append("  and PrecAmount  " + SafeCompareSymbol(dr["CompSymbol2"].ToString()) + " " + iMoney.ToString() + " ");
                }
            }

            if (Data.Columns.Contains("SelType") && dr["SelType"] != null && dr["SelType"].ToString() != ""
                && dr["SelType"].ToString() != "全部")
            {
                // SelType 1 keeps rows with FeesCount above zero. Any other non-blank value except
                // 全部 keeps rows whose count is null or zero.
                if (dr["SelType"].ToString() == "1")
                {
                    strWhere.Append(" and FeesCount > 0");
                }
                else
                {
                    strWhere.Append(" and isnull(FeesCount,0) = 0");
                }
            }

            // Saved before the query so that SearchPreCostsResultSum can total the same rows
            // later.
            Bp.LoginExcelSQL = strWhere.ToString();
            string strViewName = "view_HSPR_PreCosts_Filter";


            // The page and rows columns must exist and convert to Int32, otherwise the indexer or
            // Convert throws. The query runs on the read connection.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PrecID", 0, strViewName, "PrecID");
            return JSONHelper.ToEasyUiGrid(ds);
            
        }
        /// <summary>
        /// 搜索预交结果
        /// </summary>
        /// <returns></returns>
        private string SearchPreCostsResultSum()
        {
            // Any exception gives the same reply as an empty result, "0", so the caller cannot
            // tell a failure from a zero total.
            try
            {
                // The condition last saved by any handler is used. SearchPreCosts,
                // SearchRepealOffsetPrecHis, SearchPreCostsOffset, PreCostsCutList and
                // PreCostsCutListSum all overwrite it, so this call has to come straight after
                // SearchPreCosts to total its rows.
                string sExSQL = Bp.LoginExcelSQL;
                BusinessRule.VelneRo ruleRec = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read);
                DataTable dt = ruleRec.HSPR_PreCosts_SumFilter(sExSQL);
                if (dt.Rows.Count > 0)
                {
                    DataRow drExSum = dt.Rows[0];
                    // Only the PrecAmount column of the first row is returned, as the raw text of
                    // that value.
                    string strExcelSum = drExSum["PrecAmount"].ToString();

                    return strExcelSum;
                }
                return "0";
            }
            catch
            {
                return "0";
            }
        }
        /// <summary>
        /// 预交自动冲抵
        /// </summary>
        /// <returns></returns>
        private string OffsetPreAuto(DataTable Data)
        {
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            // This selects the community's audit records dated today (datediff 0) whose IsAuditing
            // is null or 0, meaning still pending.
            string pSQL = " and CommID = " + iCommID.ToString() + " and datediff(day,PreDate,getdate()) = 0 and isnull(IsAuditing,0) = 0 ";
            DBComTables.Charges.TbHSPRAuditingPre pInfo = new DBComTables.Charges.TbHSPRAuditingPre();
            pInfo.SQLEx = pSQL;
            BusinessRule.VelneRo ruleRec = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
            DataTable dt = ruleRec.HSPR_AuditingPre_Base_Filter(ref pInfo);
            //判断今日是否有审核未通过的，有则直接返回相应的提示内容
            if (dt.Rows.Count > 0)
            {
                // A single pending record is enough to refuse a new batch. The reply asks the user
                // to finish today's audit before offsetting again.
                return "false|今日有未审核的预交冲抵，请审核后再操作！";
            }
            dt.Dispose();
            DataRow dr = Data.Rows[0];
            string ssCostID = "";
            if (Data.Columns.Contains("CostID"))
            {
                ssCostID = dr["CostID"].ToString();
            }
            long iCostID = AppGlobal.StrToLong(ssCostID);
            string ssBuildSNum = "";
            if (Data.Columns.Contains("BuildSNum"))
            {
                ssBuildSNum = dr["BuildSNum"].ToString();
            }
            // The BuildSNum text is parsed as an integer kept in iRegionSNum. That integer is what
            // the stored procedure receives as @BuildSNum.
            int iRegionSNum = AppGlobal.StrToInt(ssBuildSNum);
            string ssBuildSNumName = "";
            if (Data.Columns.Contains("BuildSNumName"))
            {
                ssBuildSNumName = dr["BuildSNumName"].ToString();
            }
            if (Data.Columns.Contains("BuildSNum"))
            {
                ssBuildSNum = dr["BuildSNum"].ToString();
            }
            string ssCustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                ssCustTypeID = dr["CustTypeID"].ToString();
            }
            long iCustTypeID = AppGlobal.StrToLong(ssCustTypeID);
            string CustTypeName1 = "";
            if (Data.Columns.Contains("CustTypeName"))
            {
                CustTypeName1 = dr["CustTypeName"].ToString();
            }
            string ssCreYear = "";
            if (Data.Columns.Contains("CreYear"))
            {
                ssCreYear = dr["CreYear"].ToString();
            }
            int iCreYear = AppGlobal.StrToInt(ssCreYear);
            string ssCreMonth = "";
            if (Data.Columns.Contains("CreMonth"))
            {
                ssCreMonth = dr["CreMonth"].ToString();
            }
            int iCreMonth = AppGlobal.StrToInt(ssCreMonth);
            // CustID, RoomID and HandID stay 0 when their column is absent. HandID feeds iStanID,
            // which is sent as @HandID.
            long iCustID = 0;
            if (Data.Columns.Contains("CustID"))
            {
                iCustID = AppGlobal.StrToLong(dr["CustID"].ToString());
            }
            long iRoomID = 0;
            if (Data.Columns.Contains("RoomID"))
            {
                iRoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
            }
            long iStanID = 0;
            if (Data.Columns.Contains("HandID"))
            {
                iStanID = AppGlobal.StrToLong(dr["HandID"].ToString());
            }
            // RecknoFees_Check receives a fresh Page instance plus the creation year and month.
            // When it returns true, the handler stops with an empty string, which is neither a
            // true| nor a false| reply.
            bool isCheck = AppGlobal.RecknoFees_Check(new System.Web.UI.Page(), Convert.ToInt32(iCreYear), Convert.ToInt32(iCreMonth),Bp.LoginCommID,Bp.LoginSQLConnStr);
            if (isCheck)
            {//检查应收创建是否完成
                return "";
            }

            // The current time is passed with the community id to HSPR_Fees_OffsetPreAutoFilter to
            // build the Prec table.
            DateTime dLastTime = DateTime.Now;
            DataSet myDataSet = new DataSet();
            // All nine stored procedure parameters are typed explicitly and sent as values, not
            // concatenated into SQL text.
            var p = new Dapper.DynamicParameters();
            p.Add("@CommID", iCommID, System.Data.DbType.Int32);
            p.Add("@BuildSNum", iRegionSNum, System.Data.DbType.Int32);
            p.Add("@CustTypeID", iCustTypeID, System.Data.DbType.Int64);
            p.Add("@CostID", iCostID, System.Data.DbType.Int64);
            p.Add("@CreYear", Convert.ToInt32(iCreYear), System.Data.DbType.Int32);
            p.Add("@CreMonth", Convert.ToInt32(iCreMonth), System.Data.DbType.Int32);
            p.Add("@CustID", iCustID, System.Data.DbType.Int64);
            p.Add("@RoomID", iRoomID, System.Data.DbType.Int64);
            p.Add("@HandID", iStanID, System.Data.DbType.Int64);

            // This connection serves only the room query. The reader is turned into a DataSet
            // before the connection is closed and disposed.
            System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
            conn.Open();
            DataSet ds = Dapper.DataConversion.ToDataSet(conn.ExecuteReader("Proc_HSPR_PreCosts_FilterRoomNew", p, commandType: CommandType.StoredProcedure));
            conn.Close();
            conn.Dispose();

            // The tables are copied into myDataSet because a DataTable that already belongs to one
            // DataSet cannot be added to another. The copies also outlive the disposed originals.
            DataTable dtRoom = ds.Tables[0];
            dtRoom.TableName = "Room";
            myDataSet.Tables.Add(dtRoom.Copy());
            dtRoom.Dispose();
            DataTable dtPrec = ruleRec.HSPR_Fees_OffsetPreAutoFilter(iCommID, dLastTime);
            dtPrec.TableName = "Prec";
            myDataSet.Tables.Add(dtPrec.Copy());
            dtPrec.Dispose();
            //为防止重复开启相同操作，应该把所有要用到的dataset，先创建好再投放到线程里面，
            workOffsetNew workOffset = new workOffsetNew();


            long iOffsetID = 0;
            long iAuditID = 0;
            //创建审核
            DBComTables.Charges.TbHSPRAuditingPre AuditInfo = new DBComTables.Charges.TbHSPRAuditingPre();
            // Every run that gets this far inserts one AllPreOffset audit record. Its range text
            // is "楼宇：<building>/类别：<type>" (building / category), and the id returned by the
            // insert is kept in iAuditID.
            AuditInfo.AuditID = 0;
            AuditInfo.AuditType = TypeRule.TWAuditType.AllPreOffset;
            AuditInfo.PreUserCode = Bp.LoginUserCode;
            AuditInfo.PreDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            AuditInfo.PreRange = "楼宇：" + ssBuildSNumName + "/类别：" + CustTypeName1;
            AuditInfo.CommID = iCommID;
            AuditInfo.CostID = iCostID;
            AuditInfo.CreYear = iCreYear;
            AuditInfo.CreMonth = iCreMonth;
            iAuditID = ruleRec.HSPR_AuditingPre_Base_Insert(ref AuditInfo);

            // GetIsAuditing reports whether batch offsets need audit in this community. When they
            // do not, the record just inserted is approved at once with state 1, and the
            // approval's return value becomes iOffsetID.
            bool bIsAuditing = AppGlobal.GetIsAuditing(AppGlobal.StrToInt(Bp.LoginCommID), TypeRule.TWAuditType.AllPreOffset, Bp.LoginSQLConnStr);

            if (!bIsAuditing)
            {
                // A zero audit id skips approval, so iOffsetID stays 0, as it also does when audit
                // is required.
                if (iAuditID != 0)
                {
                    int iAuditState = 1;
                    iOffsetID = ruleRec.HSPR_AuditingPre_Audit(iCommID, iAuditID, iAuditState, Bp.LoginUserCode, Bp.LoginRoles);
                }
            }
                #region 发起线程处理

                bool bIsOffset = false;
                // The worker receives the Room and Prec data set, the period, the audit id, the
                // audit flag and the offset id. Everything is prepared before it runs.
                workOffset.myDataSet = myDataSet;
                workOffset.SQLConnStr = Bp.LoginSQLConnStr;
                workOffset.iCommID = iCommID;
                workOffset.iCreYear = iCreYear;
                workOffset.iCreMonth = iCreMonth;

                workOffset.iAuditID = iAuditID;
                workOffset.bIsAuditing = bIsAuditing;
                workOffset.iOffsetID = iOffsetID;
                workOffset.dowork();
                // State is read right after dowork returns. On success the audit setting is read
                // again; if audit is required, the worker's message is replaced with 批量预交冲抵需要审核
                // (batch offset needs audit).
                if (workOffset.State == BgWorkState.完成)
                {
                    bIsOffset = AppGlobal.GetIsAuditing(AppGlobal.StrToInt(Bp.LoginCommID), TypeRule.TWAuditType.AllPreOffset, Bp.LoginSQLConnStr);
                    if (bIsOffset)
                    {
                        workOffset.HitResult = "批量预交冲抵需要审核！";
                    }

                    return "true|" + workOffset.HitResult;
                }
                else
                {
                    return "false|" + workOffset.HitResult;
                }

                #endregion

        }
        #endregion
        #region 预交冲抵管理
        /// <summary>
        /// 预交冲抵记录搜索【预交冲抵管理】
        /// </summary>
        /// <returns></returns>
        private string SearchPrecOffsetPreDetail(DataTable Data)
        {
            string strJson = "";
            string strViewName = string.Empty;
            DataSet _ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            // Only rows of the login community whose IsDelete is null or 0 are listed.
            strWhere.Append("  and CommID = " + Bp.LoginCommID + " and isnull(IsDelete,0) = 0"); 
            if (Data.Columns.Contains("RoomID") && dr["RoomID"] != null && dr["RoomID"].ToString() != "")
            {
                strWhere.Append(" and RoomID=" + AppGlobal.StrToLong(dr["RoomID"].ToString()).ToString());
            }
            // When EditBeginDate is given, the EditEndDate column must exist too, or indexing
            // throws. A begin day D becomes "D 00:00:00" and an end day E becomes "E 23:59:59", so
            // between covers both whole days.
            if (Data.Columns.Contains("EditBeginDate") && dr["EditBeginDate"] != null && dr["EditBeginDate"].ToString() != "")        
            {
                string strTime1 = AppGlobal.ChkStr(dr["EditBeginDate"].ToString()) + " 00:00:00";
                string strTime2 = AppGlobal.ChkStr(dr["EditEndDate"].ToString()) + " 23:59:59";
                strWhere.Append(" and PreDate between '" + strTime1 + "' and '" + strTime2 + "' ");
            }
            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                strWhere.Append(" and CustID=" + AppGlobal.StrToLong(dr["CustID"].ToString()).ToString());
            }
            if (Data.Columns.Contains("ParkName") && dr["ParkName"] != null && dr["ParkName"].ToString() != "")
            {
                // ParkName matches as a substring through like '%…%', with ChkStr applied before
                // it is quoted.
                strWhere.Append(" and ParkName like '%" + AppGlobal.ChkStr(dr["ParkName"].ToString()) + "%' ");
            }
            BasePage baseP = new BasePage();
            // The condition is stored on a newly created BasePage, not on Bp, so the value read by
            // the sum handlers is left as it was.
            baseP.LoginExcelSQL = strWhere.ToString();
            int pageCount, recordCount;
            string strViewName1 = "view_HSPR_OffsetPreDetail_Filter";
            // Rows are ordered by PreDate, then IID, and IID is the key passed for paging.
            _ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PreDate,IID", 1, strViewName1, "IID");
            strJson = JSONHelper.ToEasyUiGrid(_ds);

            return strJson;
        }
        /// <summary>
        /// 查找退款记录
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchrRefundFees(DataTable Data)
        {
            string outStr = "";
            DataSet _ds = new DataSet();
            DataRow dr = Data.Rows[0];
            // Nothing is queried when OffsetIID is absent, which gives an empty reply. Otherwise
            // the id is parsed to a number before it reaches the SQL.
            if (Data.Columns.Contains("OffsetIID"))
            {

                string sSQL = " and CommID = " + Bp.LoginCommID + " and OffsetIID = "
                    + AppGlobal.ChkStr(AppGlobal.StrToLong(dr["OffsetIID"].ToString()).ToString()) + " ";
                DBComTables.Charges.TbHSPRRefundFees info = new DBComTables.Charges.TbHSPRRefundFees();
                info.SQLEx = sSQL;
                BusinessRule.VelneRo rule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read);
                DataTable dt = rule.HSPR_RefundFees_Base_Filter(ref info);
                // The result is returned as a plain JSON table, not as a paged grid with a total.
                outStr = JSONHelper.FromDataTable(dt);
            }
            return outStr;
        }

        /// <summary>
        /// 检查预交冲抵记录是否可以撤销
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CheckRepealOffsetPrec(DataTable Data)
        {
            // The empty string is the reply when the procedure returns no row.
            string retVal = "";

            try
            {
                DataRow dr = Data.Rows[0];
                // The FeesID column is required. Its text is sent as a string parameter to
                // Proc_HSPR_CheckRepealOffsetPrec rather than concatenated.
                string strFeesID = AppGlobal.ChkStr(dr["FeesID"].ToString());


                var pc = new Dapper.DynamicParameters();
                pc.Add("@FeesID", strFeesID, System.Data.DbType.String);

                System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Read);

                DataSet ds = Dapper.DataConversion.ToDataSet(conn.ExecuteReader("Proc_HSPR_CheckRepealOffsetPrec", pc, commandType: CommandType.StoredProcedure));
                // Any returned row means an electronic invoice exists. The reply is the prefix
                // "该票据已开电子发票，发票号码是:" followed by every InvoiceNo joined with commas; for example,
                // rows A1 and B2 give "…:A1,B2".
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    retVal = "该票据已开电子发票，发票号码是:";
                    int i = 0;
                    foreach (DataRow dr1 in ds.Tables[0].Rows)
                    {
                        if (i > 0)
                        {
                            retVal += ",";
                        }
                        retVal += dr1["InvoiceNo"].ToString();

                        i++;
                    }
                }
            }
            catch (Exception ex)
            {

                // Any exception, such as a missing FeesID column, returns its message text, which
                // is non-empty just like the invoice message.
                retVal = ex.Message;
            }

            return retVal;
        }

        /// <summary>
        /// 预交冲抵撤销
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string RepealOffsetPrecBatch(DataTable Data)
        {
            string strJson = "";
            DataSet _ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            // Lists, rather than revokes, the community's live offset rows whose ReceID is null or
            // 0. Each row is then enriched with two flags.
            strWhere.Append("  and CommID = " + Bp.LoginCommID + " and isnull(IsDelete,0) = 0 and isnull(ReceID,0) = 0 ");

            if (Data.Columns.Contains("EditBeginDate") && dr["EditBeginDate"] != null && dr["EditBeginDate"].ToString() != "")
            {
                string strTime1 = AppGlobal.ChkStr(dr["EditBeginDate"].ToString()) + " 00:00:00";
                string strTime2 = AppGlobal.ChkStr(dr["EditEndDate"].ToString()) + " 23:59:59";
                strWhere.Append(" and PreDate between '" + strTime1 + "' and '" + strTime2 + "' ");
            }
            BasePage baseP = new BasePage();
            // As in SearchPrecOffsetPreDetail, the condition goes to a new BasePage, so
            // Bp.LoginExcelSQL keeps its previous value.
            baseP.LoginExcelSQL = strWhere.ToString();
            int pageCount, recordCount;
            string strViewName1 = "view_HSPR_OffsetPreDetail_Filter";
            _ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PreDate,IID", 0, strViewName1, "IID");
            DataTable dt = _ds.Tables[0];
            // Two text columns are added to the page before it is serialised: isRefund from the
            // refund table and IsFeesPay from the fee-payment periods.
            dt.Columns.Add("isRefund", typeof(string));
            dt.Columns.Add("IsFeesPay", typeof(string));
            // Each row costs two more queries, so a page of 20 rows issues 40 lookups after the
            // paging query.
            foreach (DataRow drD in dt.Rows)
            {
                long lOffsetIID = AppGlobal.StrToLong(drD["OffsetIID"].ToString());
                // A zero or unparsed OffsetIID is replaced by -1, so the refund lookup filters on
                // OffsetIID = -1 rather than 0.
                if (lOffsetIID == 0) lOffsetIID =-1;
                int iRefund = 0;
                string sSQL = " and OffsetIID = " + lOffsetIID.ToString() + " and CommID = " + Bp.LoginCommID + " ";
                DBComTables.Charges.TbHSPRRefundFees info = new DBComTables.Charges.TbHSPRRefundFees();
                info.SQLEx = sSQL;
                BusinessRule.VelneRo rule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read);
                DataTable dtX = rule.HSPR_RefundFees_Base_Filter(ref info);
                if (dtX.Rows.Count > 0)
                {
                    // Only the first refund row's IsRefund is used. With no row, the flag stays
                    // "0".
                    iRefund = AppGlobal.StrToInt(dtX.Rows[0]["IsRefund"].ToString());
                }
                drD["isRefund"] = iRefund.ToString();
                //判断预交退款日期
                string FeesPayment = "0";
                // PreDate is reformatted as yyyy-MM-dd HH:mm:ss before being quoted into the
                // period condition.
                string PreDate = AppGlobal.StrToDate(drD["PreDate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                string filtBS = " and CommID = " + Bp.LoginCommID.ToString() + " and IsRefer = 1 and IsDelete = 0 ";
                // IsFeesPay becomes "1" when at least one fee-payment period of the community has
                // IsRefer 1 and IsDelete 0, and its BeginDate to EndDate covers the row's PreDate.
                filtBS += " and '" + PreDate + "' between BeginDate and EndDate ";
                BusinessRule.VelneRo PayRule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read);
                DataTable PayUp = PayRule.HSPR_FeesPayment_Filter(filtBS);
                if (PayUp.Rows.Count > 0)
                {
                    FeesPayment = "1";
                }
                drD["IsFeesPay"] = FeesPayment;
            }
            // recordCount from GetList is paired with the enriched table, so the grid total still
            // reflects the whole filtered set, not just this page.
            strJson = JSONHelper.DataTableToEasyUiJson(recordCount, dt);
            return strJson;
        }
        /// <summary>
        /// 预交冲抵撤销记录搜索【预交冲抵管理】
        /// </summary>
        /// <returns></returns>
        private string SearchRepealOffsetPrecHis(DataTable Data)
        {
            string strJson = "";
            DataSet _ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            int pageCount, recordCount;
            string strIsSQLData = "";
            if (Data.Columns.Contains("hiIsSQLData") && dr["hiIsSQLData"] != null && dr["hiIsSQLData"].ToString() != "")
            {
                strIsSQLData = dr["hiIsSQLData"].ToString();
            }
            // hiIsSQLData "-1" forces the always-false " and 1<0 ", so the grid comes back empty.
            // searchprecoffsetprehisSum checks the same flag.
            if (strIsSQLData == "-1")
            {
                strWhere.Append(" and 1<0 ");
            }
            else
            {

                // IsDelete 1 selects revoked offset rows.
                strWhere.Append("  and CommID = " + Bp.LoginCommID + " and isnull(IsDelete,0) = 1 ");

                if (Data.Columns.Contains("RoomID") && dr["RoomID"] != null && dr["RoomID"].ToString() != "")
                {
                    strWhere.Append(" and RoomID=" + AppGlobal.StrToLong(dr["RoomID"].ToString()).ToString());
                }
                if (Data.Columns.Contains("ParkName") && dr["ParkName"] != null && dr["ParkName"].ToString() != "")
                {
                    strWhere.Append(" and ParkName like '%" + AppGlobal.ChkStr(dr["ParkName"].ToString()) + "%'");
                }
                if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
                {
                    strWhere.Append(" and CustID=" + AppGlobal.StrToLong(dr["CustID"].ToString()).ToString());
                }
                if (Data.Columns.Contains("CostID") && dr["CostID"] != null && dr["CostID"].ToString() != "")
                {
                    strWhere.Append(" and CostID in ( " + SafeIdList(dr["CostID"].ToString()) + " ) ");
                }
                if (Data.Columns.Contains("DrPreRange") && dr["DrPreRange"] != null && dr["DrPreRange"].ToString() != "")
                {
                    // The single-household label 单户预交冲抵 matches exactly. Any other non-blank
                    // choice selects every row whose PreRange differs from that label.
                    if (dr["DrPreRange"].ToString() == "单户预交冲抵")
                    {
                        strWhere.Append(" and PreRange='" + dr["DrPreRange"].ToString() + "'");
                    }
                    else
                    {
                        strWhere.Append(" and PreRange <> '单户预交冲抵'");
                    }
                }
                if (Data.Columns.Contains("EditBeginDate") && dr["EditBeginDate"] != null && dr["EditBeginDate"].ToString() != "")
                {
                    string strTime1 = AppGlobal.ChkStr(dr["EditBeginDate"].ToString()) + " 00:00:00";
                    string strTime2 = AppGlobal.ChkStr(dr["EditEndDate"].ToString()) + " 23:59:59";
                    strWhere.Append(" and PreDate between '" + strTime1 + "' and '" + strTime2 + "' ");
                }
                // ChexiaoBeginDate and ChexiaoEndDate bound DelDate, while EditBeginDate and
                // EditEndDate bound PreDate. Both ranges can be combined.
                if (Data.Columns.Contains("ChexiaoBeginDate") && dr["ChexiaoBeginDate"] != null && dr["ChexiaoBeginDate"].ToString() != "")
                {
                    string strTime1 = AppGlobal.ChkStr(dr["ChexiaoBeginDate"].ToString()) + " 00:00:00";
                    string strTime2 = AppGlobal.ChkStr(dr["ChexiaoEndDate"].ToString()) + " 23:59:59";
                    strWhere.Append(" and DelDate between '" + strTime1 + "' and '" + strTime2 + "' ");
                }
            }

            // Saved for searchprecoffsetprehisSum, which sums the same view under this condition.
            Bp.LoginExcelSQL = strWhere.ToString();
            string strViewName = "view_HSPR_OffsetPreDetail_Filter";


            _ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PreDate,IID", 0, strViewName, "IID");
            strJson = JSONHelper.ToEasyUiGrid(_ds);
            return strJson;
        }
        /// <summary>
        /// 预交冲抵函汇总【预交冲抵管理】
        /// </summary>
        /// <returns></returns>
        private string searchprecoffsetprehisSum(DataTable Data)
        {
            string strExcelSum = "";
            DataSet _ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            int pageCount, recordCount;
            string strIsSQLData = "";
            if (Data.Columns.Contains("hiIsSQLData") && dr["hiIsSQLData"] != null && dr["hiIsSQLData"].ToString() != "")
            {
                strIsSQLData = dr["hiIsSQLData"].ToString();
            }
            if (strIsSQLData == "-1")
            {
                strWhere.Append(" and 1<0 ");
            }
            else
            {
                // The saved condition is reused as is. The totals match this screen's list only
                // when SearchRepealOffsetPrecHis was the last handler to save one.
                strWhere = strWhere.Append(Bp.LoginExcelSQL);
            }
            // The saved fragment begins with "and", which is why it follows "where 1 = 1". Null
            // amounts count as 0 in both sums.
            string strSQL = "select sum(isnull(OffsetAmount,0)) as OffsetAmount,sum(isnull(OffsetLateFeeAmount,0)) as OffsetLateFeeAmount from view_HSPR_OffsetPreDetail_Filter  where 1 = 1 " + strWhere.ToString();
            // Page 1 with a page size of 9999999 asks GetDefinitionList for the aggregate row in
            // one page.
            _ds = BaseGetData.GetDefinitionList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, 1, 9999999, "OffsetAmount", 1, strSQL, "OffsetAmount");

            if (_ds.Tables[0].Rows.Count > 0)
            {
                // The reply is OffsetAmount|OffsetLateFeeAmount as raw text, for example
                // "1200.00|35.50". With no row it is "0|0".
                strExcelSum = _ds.Tables[0].Rows[0]["OffsetAmount"].ToString() + "|" + _ds.Tables[0].Rows[0]["OffsetLateFeeAmount"].ToString();
            }
            else
            {
                strExcelSum = "0|0";
            }
            return strExcelSum;
        }
        #endregion
        #region 预交冲抵查询
        /// <summary>
        /// 预交冲抵搜索
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>

        private string SearchPreCostsOffset(DataTable Data)
        {
            string strJson = "";
            DataSet _ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            int pageCount, recordCount;
            string strIsSQLData = "";
            if (Data.Columns.Contains("hiIsSQLData") && dr["hiIsSQLData"] != null && dr["hiIsSQLData"].ToString() != "")
            {
                strIsSQLData = dr["hiIsSQLData"].ToString();
            }
            if (strIsSQLData == "-1")
            {
                // The "-1" flag empties the grid with an always-false condition;
                // searchprecostsoffsetSum honours the same flag.
                strWhere.Append(" and 1<0 ");
            }
            else
            {

                strWhere.Append("  and CommID = " + Bp.LoginCommID + " ");


                if (Data.Columns.Contains("BuildSNum") && dr["BuildSNum"] != null && dr["BuildSNum"].ToString() != ""
                    && dr["BuildSNum"].ToString() != "全部")
                {
                    // BuildSNum is numeric here, unlike SearchPreCosts, where it is quoted text.
                    strWhere.Append(" and BuildSNum=" + AppGlobal.StrToLong(dr["BuildSNum"].ToString()).ToString());
                }
                if (Data.Columns.Contains("RegionSNum") && dr["RegionSNum"] != null && dr["RegionSNum"].ToString() != "")
                {
                    strWhere.Append(" and RegionSNum=" + AppGlobal.StrToLong(dr["RegionSNum"].ToString()).ToString());
                }

                // IsDel picks live (0) or revoked (1) rows. Without it, both kinds are listed.
                if (Data.Columns.Contains("IsDel") && dr["IsDel"] != null && dr["IsDel"].ToString() != "")
                {
                    strWhere.Append(" and isnull(IsDelete,0)=" + AppGlobal.StrToInt(dr["IsDel"].ToString()).ToString());
                }
                if (Data.Columns.Contains("RoomID") && dr["RoomID"] != null && dr["RoomID"].ToString() != "")
                {
                    strWhere.Append(" and RoomID=" + AppGlobal.StrToLong(dr["RoomID"].ToString()).ToString() + "");
                }
                if (Data.Columns.Contains("ParkName") && dr["ParkName"] != null && dr["ParkName"].ToString() != "")
                {
                    strWhere.Append(" and ParkName like '%" + AppGlobal.ChkStr(dr["ParkName"].ToString()) + "%' ");
                }
                if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
                {
                    strWhere.Append(" and CustID=" + AppGlobal.StrToLong(dr["CustID"].ToString()).ToString() + "");
                }
                if (Data.Columns.Contains("SelType") && dr["SelType"] != null && dr["SelType"].ToString() != ""
                    && dr["SelType"].ToString() != "全部")
                {
                    if (dr["SelType"].ToString() == "1")
                    {
                        strWhere.Append(" and FeesCount > 0");
                    }
                    else
                    {
                        strWhere.Append(" and isnull(FeesCount,0) = 0");
                    }
                }
                if (Data.Columns.Contains("DrPreRange") && dr["DrPreRange"] != null && dr["DrPreRange"].ToString() != "")
                {
                    if (dr["DrPreRange"].ToString() == "单户预交冲抵")
                    {
                        strWhere.Append(" and PreRange='" + dr["DrPreRange"].ToString() + "'");
                    }
                    else
                    {
                        strWhere.Append(" and PreRange <> '单户预交冲抵'");
                    }
                }
                if (Data.Columns.Contains("CostID") && dr["CostID"] != null && dr["CostID"].ToString() != "")
                {
                    strWhere.Append(" and CostID in(" + SafeIdList(dr["CostID"].ToString()) + " )");
                }
                if (Data.Columns.Contains("StanID") && dr["StanID"] != null && dr["StanID"].ToString() != "")
                {
                    strWhere.Append(" and StanID=" + AppGlobal.StrToLong(dr["StanID"].ToString()).ToString() + "");
                }
                // EditBeginDate bounds FeesDueDate here, not PreDate.
                if (Data.Columns.Contains("EditBeginDate") && dr["EditBeginDate"] != null && dr["EditBeginDate"].ToString() != "")
                {
                    string strTime1 = AppGlobal.ChkStr(dr["EditBeginDate"].ToString()) + " 00:00:00";
                    string strTime2 = AppGlobal.ChkStr(dr["EditEndDate"].ToString()) + " 23:59:59";
                    strWhere.Append(" and FeesDueDate between '" + strTime1 + "' and '" + strTime2 + "' ");
                }
                if (Data.Columns.Contains("ChongdiBeginDate") && dr["ChongdiBeginDate"] != null && dr["ChongdiBeginDate"].ToString() != "")
                {
                    string strTime1 = AppGlobal.ChkStr(dr["ChongdiBeginDate"].ToString()) + " 00:00:00";
                    string strTime2 = AppGlobal.ChkStr(dr["ChongdiEndDate"].ToString()) + " 23:59:59";
                    // A row qualifies when either its PreDate or its DelDate falls in the range.
                    // Revocations made in the period are therefore listed alongside offsets made
                    // in it.
                    strWhere.Append(" and ((PreDate between '" + strTime1 + "' and '" + strTime2 + "')  or (DelDate between '" + strTime1 + "' and '" + strTime2 + "')) ");
                }
                if (Data.Columns.Contains("WriteOffBeginDate") && dr["WriteOffBeginDate"] != null && dr["WriteOffBeginDate"].ToString() != "")
                {
                    string strTime1 = AppGlobal.ChkStr(dr["WriteOffBeginDate"].ToString()) + " 00:00:00";
                    string strTime2 = AppGlobal.ChkStr(dr["WriteOffEndDate"].ToString()) + " 23:59:59";
                    // The write-off range bounds WriteOffAuditDate, using the same whole-day
                    // expansion.
                    strWhere.Append(" and WriteOffAuditDate between '" + strTime1 + "' and '" + strTime2 + "' ");
                }
                // IsProperty applies the same FeesCount test as SelType, and both can be appended.
                // For example, SelType 1 with IsProperty 0 adds FeesCount > 0 and
                // isnull(FeesCount,0) = 0, which no row satisfies.
                if (Data.Columns.Contains("IsProperty") && dr["IsProperty"] != null && dr["IsProperty"].ToString() != ""
                && dr["IsProperty"].ToString() != "全部")
                {
                    if (dr["IsProperty"].ToString() == "1")
                    {
                        strWhere.Append(" and FeesCount > 0");//FeesCount
                    }
                    else
                    {
                        strWhere.Append(" and isnull(FeesCount,0) = 0");//FeesCount
                    }
                }
            }

            // Saved for searchprecostsoffsetSum, which totals the same view under this condition.
            Bp.LoginExcelSQL = strWhere.ToString();
            string strViewName = "view_HSPR_OffsetPreDetail_CommissFilter";


            _ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PreDate", 1, strViewName, "IID");
            strJson = JSONHelper.ToEasyUiGrid(_ds);
            return strJson;
        }
        /// <summary>
        /// 预交冲抵函汇总
        /// </summary>
        /// <returns></returns>
        private string searchprecostsoffsetSum(DataTable Data)
        {
            string strExcelSum = "";
            DataSet _ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            int pageCount, recordCount;

            string strIsSQLData = "";
            if (Data.Columns.Contains("hiIsSQLData") && dr["hiIsSQLData"] != null && dr["hiIsSQLData"].ToString() != "")
            {
                strIsSQLData = dr["hiIsSQLData"].ToString();
            }
            if (strIsSQLData == "-1")
            {
                strWhere.Append(" and 1<0 ");
            }
            else
            {
                strWhere.Append(Bp.LoginExcelSQL);
            }
            // Six sums: the paid offset amount and the commission offset amount, each with its Tax
            // and TaxAmount columns. Null values count as 0.
            string strSQL = "select sum(isnull(PaidOffsetAmount,0)) as PaidOffsetAmount,sum(isnull(PaidOffsetAmountTax,0)) as PaidOffsetAmountTax,sum(isnull(PaidOffsetAmountTaxAmount,0)) as PaidOffsetAmountTaxAmount,sum(isnull(CommissOffsetAmount,0)) as CommissOffsetAmount,sum(isnull(CommissOffsetAmountTax,0)) as CommissOffsetAmountTax,sum(isnull(CommissOffsetAmountTaxAmount,0)) as CommissOffsetAmountTaxAmount from view_HSPR_OffsetPreDetail_CommissFilter where 1 = 1 " + strWhere.ToString();
            _ds = BaseGetData.GetDefinitionList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, 1, 9999999, "PaidOffsetAmount", 1, strSQL, "PaidOffsetAmount");

            if (_ds.Tables[0].Rows.Count > 0)
            {

                // The reply joins the six values with "|" in the order of the select.
                strExcelSum = _ds.Tables[0].Rows[0]["PaidOffsetAmount"].ToString() + "|" + _ds.Tables[0].Rows[0]["PaidOffsetAmountTax"].ToString() + "|" + _ds.Tables[0].Rows[0]["PaidOffsetAmountTaxAmount"].ToString() + "|" + _ds.Tables[0].Rows[0]["CommissOffsetAmount"].ToString() + "|" + _ds.Tables[0].Rows[0]["CommissOffsetAmountTax"].ToString() + "|" + _ds.Tables[0].Rows[0]["CommissOffsetAmountTaxAmount"].ToString();

            }
            else
            {
                // With no row, the reply has two fields, "0|0".
                strExcelSum = "0|0";
            }
            return strExcelSum;
        }
        #endregion

        /// <summary>
        /// 预交冲抵搜索明细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>

        private string SearchPreCostsDetail(DataTable Data)
        {
            string strJson = "";
            StringBuilder strWhere = new StringBuilder();
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            // A CustID column that is present but blank returns an empty grid at once. If the
            // column is absent, the query runs with only the community, live-row and room
            // conditions.
            if (Data.Columns.Contains("CustID") && dr["CustID"].ToString() == "")
            {
                strJson = "{\"total\":0, \"rows\":[]}";
                return strJson;
            }
            strWhere.Append(" and CommID = " + Bp.LoginCommID + " and isnull(IsDelete,0) = 0 ");

            if (Data.Columns.Contains("RoomID") && dr["RoomID"] != null && dr["RoomID"].ToString() != "")
            {
                strWhere.Append(" and RoomID=" + AppGlobal.StrToLong(dr["RoomID"].ToString()).ToString() + "");
            }
            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                strWhere.Append(" and CustID='" + AppGlobal.ChkStr(dr["CustID"].ToString()) + "'");
            }
            string strViewName = "view_HSPR_PreCostsDetail_Filter";
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RecdID", 1, strViewName, "RecdID");
            DataTable dt = ds.Tables[0];
            // Adds strAdjunctFile to each row of the page, using one attachment query per row by
            // ReceID and taking the first match.
            dt.Columns.Add("strAdjunctFile", typeof(string));
            //遍历读取附件信息
            foreach (DataRow drA in dt.Rows)
            {
                string strAdjunctFile = "";
                int iReceID = AppGlobal.StrToInt(drA["ReceID"].ToString());
                string sSQL = "and ReceID = " + iReceID.ToString() + " ";
                DBComTables.TELTEVIA.TbHSPRPreCostsReceiptsAdjunct Info = new DBComTables.TELTEVIA.TbHSPRPreCostsReceiptsAdjunct();
                Info.SQLEx = sSQL;
                BusinessRule.VelneRo rule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read);
                DataTable dtP = rule.HSPR_PreCostsReceiptsAdjunct_Filter(ref Info);
                if (dtP.Rows.Count > 0)
                {
                    // The path is FilPath, AdjunctCode and FileExName concatenated; for example,
                    // "/files/" + "A17" + ".pdf" gives "/files/A17.pdf". With no match it stays
                    // empty.
                    strAdjunctFile = dtP.Rows[0]["FilPath"].ToString() + dtP.Rows[0]["AdjunctCode"].ToString() + dtP.Rows[0]["FileExName"].ToString();
                }
                drA["strAdjunctFile"] = strAdjunctFile.ToString();
            }


            // The enriched table is serialised with the query's recordCount, so the grid total
            // covers all matching rows.
            strJson = JSONHelper.DataTableToEasyUiJson(recordCount, dt);
            return strJson;
        }

        /// <summary>
        /// 预交冲抵搜索明细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchOffsetPreDetail(DataTable Data)
        {
            string strJson = "";
            DataSet _ds = new DataSet();
            StringBuilder strWhere = new StringBuilder();
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            // Same guard as SearchPreCostsDetail: a present but blank CustID gives an empty grid
            // without querying.
            if (Data.Columns.Contains("CustID") && dr["CustID"].ToString() == "")
            {
                strJson = "{\"total\":0, \"rows\":[]}";
                return strJson;
            }

            strWhere.Append(" and CommID = " + Bp.LoginCommID + " and isnull(IsDelete,0) = 0 ");

            if (Data.Columns.Contains("RoomID") && dr["RoomID"] != null && dr["RoomID"].ToString() != "")
            {
                strWhere.Append(" and RoomID=" + AppGlobal.StrToLong(dr["RoomID"].ToString()).ToString());
            }
            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                strWhere.Append(" and CustID='" + AppGlobal.ChkStr(dr["CustID"].ToString()) + "'");
            }
            string strViewName = "view_HSPR_OffsetPreDetail_Filter";
            // Live offset rows are ordered by AuditDate, then IID.
            _ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "AuditDate,IID", 1, strViewName, "IID");
            strJson = JSONHelper.ToEasyUiGrid(_ds);
            return strJson;
        }

        /// <summary>
        /// 预交款删除列表
        /// </summary>
        /// <returns></returns>

        private string PreCostsDetailSearch(DataTable Data)
        {
            StringBuilder strWhere = new StringBuilder();
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            string strJson = "";
            // A present but blank CustID returns an empty grid without querying.
            if (Data.Columns.Contains("CustID") && dr["CustID"].ToString() == "")
            {
                strJson = "{\"total\":0, \"rows\":[]}";
                return strJson;
            }

            // Only prepayments with a positive PrecAmount are listed. Their PrecID is the value
            // DelReceFee reads.
            strWhere.Append(" and CommID = " + Bp.LoginCommID + " and PrecAmount > 0 ");

            if (Data.Columns.Contains("RoomID") && dr["RoomID"] != null && dr["RoomID"].ToString() != "")
            {
                strWhere.Append(" and RoomID=" + AppGlobal.StrToLong(dr["RoomID"].ToString()).ToString() + "");
            }
            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                strWhere.Append(" and CustID='" + AppGlobal.ChkStr(dr["CustID"].ToString()) + "'");
            }
            string strViewName = "view_HSPR_PreCosts_Filter";

            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PrecID", 0, strViewName, "PrecID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 删除收费
        /// </summary>
        /// <returns></returns>
        private string DelReceFee(DataTable Data)
        {
            string outStr = "";

            // This line is outside the try, so an empty table throws to the caller. Every failure
            // inside the try, including a missing PrecID column, becomes "false".
            DataRow dr = Data.Rows[0];
            try
            {
                string strPrecID = dr["PrecID"].ToString();
                BusinessRule.VelneRo rule = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                // PrecID is parsed to a number before the delete runs on the login connection.
                rule.HSPR_PreCosts_Base_Delete(AppGlobal.StrToLong(strPrecID));
                outStr = "true";
            }
            catch
            {
                outStr = "false";
            }
            return outStr;

        }
        #region 预收款收取查询
        /// <summary>
        /// 预收款明细【预交搜索】
        /// </summary>
        /// <returns></returns>
        private string PreCostsDetail(DataTable Data)
        {
            StringBuilder strWhere = new StringBuilder();
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            // ReceID is required. It is parsed to a number before being written into the
            // condition.
            long iReceID = AppGlobal.StrToLong(dr["ReceID"].ToString());
            int iCommID = 0;
            if (Data.Columns.Contains("CommID"))
            {
                iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
            }
            // CommID is optional. When present and nonzero, it both filters the rows and selects
            // that community's connection through GetCommBurstConnectonStr with the login corp id;
            // otherwise the login connection is used with no community condition.
            if (iCommID != 0)
            {
                strWhere.Append(" and CommID = " + AppGlobal.ChkStr(iCommID.ToString()) + " ");
            }
            // Keeps live rows whose SourceType is null or 0. PreCostsDetailReceive lists the
            // SourceType 1 rows.
            strWhere.Append("  and isnull(IsDelete,0) = 0 and isnull(SourceType,0) = 0 ");

            strWhere.Append(" and ReceID = " + iReceID.ToString() + " ");
            string strViewName = "view_HSPR_PreCostsDetail_Filter";
            string CommConnectionString = Bp.LoginSQLConnStr;
            if (iCommID != 0)
            {
                CommConnectionString = 核心.Burst.GetCommBurstConnectonStr(iCommID.ToString(), Bp.LoginCorpID);
            }
            DataSet ds = BaseGetData.GetList(CommConnectionString, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RecdID", 1, strViewName, "RecdID");
            return JSONHelper.ToEasyUiGrid(ds);

        }
        /// <summary>
        /// 预收款明细【收费搜索】
        /// </summary>
        /// <returns></returns>
        private string PreCostsDetailReceive(DataTable Data)
        {
            StringBuilder strWhere = new StringBuilder();
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            long iReceID = AppGlobal.StrToLong(dr["ReceID"].ToString());
            // Has no community condition and uses the login connection. Rows are chosen by receipt
            // id and SourceType 1 only.
            strWhere.Append(" and ReceID = " + iReceID.ToString() + " and SourceType = 1 ");
            string strViewName = "view_HSPR_PreCostsDetail_ReceiveFilter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RecdID", 1, strViewName, "RecdID");
            return JSONHelper.ToEasyUiGrid(ds);

        }
        #endregion
        #region 预交对账单查询
        /// <summary>
        /// 预交对账单搜索
        /// </summary>
        /// <returns></returns>
        private string SearchPrecStatements(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            string strJson = string.Empty;
            strWhere.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " ");
            // A CustID that is blank or only whitespace adds no customer condition.
            if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString().Trim()))
            {

                strWhere.Append(" and CustID = " + AppGlobal.StrToLong(dr["CustID"].ToString()).ToString() + "");
            }
            int pageCount, recordCount;

            // A full select statement, not a view name, is handed to GetDefinitionList, with the
            // condition appended after "where 1= 1". The query runs on the main connection rather
            // than the read connection.
            string strViewName = @"select IID , CommID,CustID,GenerationDate,StartDate,EndDate,TelPhone,IsEmpty,RoomID,CustName,RoomSign,BuildSNum,UnitSNum,FloorSNum,RoomSNum,RoomName From view_HSPR_PrecStatements_Filter where 1= 1" + strWhere.ToString();
            DataSet _ds = BaseGetData.GetDefinitionList(Bp.ContionString_Burst_Charge_Main,out pageCount, out recordCount, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, strViewName, "IID");
            strJson = JSONHelper.ToEasyUiGrid(_ds);
            return strJson;
        }
        #endregion
        #region 预交款办理
        /// <summary>
        /// 预交款办理
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PreCostsCutList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            // Restricted to the login community and to records of the login user.
            string strWhere = " and CommID = " + iCommID.ToString() + " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";
            string ssCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                ssCustID = dr["CustID"].ToString();
            }
            string IsSQLData = "";
            if (Data.Columns.Contains("hiIsSQLData"))
            {
                IsSQLData = dr["hiIsSQLData"].ToString();
            }
            string ssRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                ssRoomID = dr["RoomID"].ToString();
            }

            string ssCostID = "";
            if (Data.Columns.Contains("CostID"))
            {
                ssCostID = dr["CostID"].ToString();
            }

            string ssSelType = "";
            if (Data.Columns.Contains("SelType"))
            {
                ssSelType = dr["SelType"].ToString();
            }

            string ssComp_Amount = "";
            if (Data.Columns.Contains("Comp_Amount"))
            {
                ssComp_Amount = dr["Comp_Amount"].ToString();
            }

            string ssCompSymbol2 = "";
            if (Data.Columns.Contains("CompSymbol2"))
            {
                ssCompSymbol2 = dr["CompSymbol2"].ToString();
            }
            if (ssCustID.ToString() != "")
            {
                strWhere = strWhere + " And CustID = " + AppGlobal.StrToLong(ssCustID).ToString() + " ";
            }
            if (ssRoomID.ToString() != "")
            {
                strWhere = strWhere + " And RoomID = " + AppGlobal.StrToLong(ssRoomID).ToString() + " ";
            }
            if (ssCostID.ToString() != "")
            {
                strWhere = strWhere + " And CostID in (" + SafeIdList(ssCostID) + ") ";
            }
            // SelType 1 keeps SourceType 1 rows and SelType 2 keeps SourceType 0 rows. Any other
            // value adds nothing.
            if (ssSelType.ToString() != "")
            {
                if (ssSelType.ToString() == "1")
                {

                    strWhere += " and SourceType = 1 ";
                }
                if (ssSelType.ToString() == "2")
                {
                    strWhere += " and SourceType = 0 ";
                }
            }
            // The amount filter needs both the amount and the symbol. The amount is parsed as a
            // decimal and the symbol goes through the whitelist.
            if (ssComp_Amount.ToString() != "" && ssCompSymbol2.ToString() != "")
            {
                decimal Money = AppGlobal.StrToDec(ssComp_Amount.ToString());
                strWhere = strWhere + " and PrecAmount " + SafeCompareSymbol(ssCompSymbol2) + " " + Money.ToString() + " "; ;
            }

            // Checked last, so "-1" replaces the whole condition, community and user included,
            // with an always-false one.
            if (IsSQLData == "-1")
            {
                strWhere = " and 1<0 ";
            }
            // Saved in Bp.LoginExcelSQL after the "-1" check, so the saved value is the condition
            // actually used.
            Bp.LoginExcelSQL = strWhere.ToString();
            string strViewName = "view_HSPR_PreCostsCutSearch_Filter";

            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PrecID", 0, strViewName, "PrecID");
            return JSONHelper.ToEasyUiGrid(ds);
        }
        #endregion
        /// <summary>
        /// 预交款办理汇总
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PreCostsCutListSum(DataTable Data)
        {
            // Builds the same condition as PreCostsCutList step by step. A change to one must be
            // mirrored in the other, or the total stops matching the list.
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strWhere = " and CommID = " + iCommID.ToString() + " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";
            string ssCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                ssCustID = dr["CustID"].ToString();
            }
            string IsSQLData = "";
            if (Data.Columns.Contains("hiIsSQLData"))
            {
                IsSQLData = dr["hiIsSQLData"].ToString();
            }
            string ssRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                ssRoomID = dr["RoomID"].ToString();
            }

            string ssCostID = "";
            if (Data.Columns.Contains("CostID"))
            {
                ssCostID = dr["CostID"].ToString();
            }

            string ssSelType = "";
            if (Data.Columns.Contains("SelType"))
            {
                ssSelType = dr["SelType"].ToString();
            }

            string ssComp_Amount = "";
            if (Data.Columns.Contains("Comp_Amount"))
            {
                ssComp_Amount = dr["Comp_Amount"].ToString();
            }

            string ssCompSymbol2 = "";
            if (Data.Columns.Contains("CompSymbol2"))
            {
                ssCompSymbol2 = dr["CompSymbol2"].ToString();
            }
            if (ssCustID.ToString() != "")
            {
                strWhere = strWhere + " And CustID = " + AppGlobal.StrToLong(ssCustID).ToString() + " ";
            }
            if (ssRoomID.ToString() != "")
            {
                strWhere = strWhere + " And RoomID = " + AppGlobal.StrToLong(ssRoomID).ToString() + " ";
            }
            if (ssCostID.ToString() != "")
            {
                strWhere = strWhere + " And CostID in (" + SafeIdList(ssCostID) + ") ";
            }
            if (ssSelType.ToString() != "")
            {
                if (ssSelType.ToString() == "1")
                {

                    strWhere += " and SourceType = 1 ";
                }
                if (ssSelType.ToString() == "2")
                {
                    strWhere += " and SourceType = 0 ";
                }
            }
            if (ssComp_Amount.ToString() != "" && ssCompSymbol2.ToString() != "")
            {
                decimal Money = AppGlobal.StrToDec(ssComp_Amount.ToString());
                strWhere = strWhere + " and PrecAmount " + SafeCompareSymbol(ssCompSymbol2) + " " + Money.ToString() + " "; ;
            }

            if (IsSQLData == "-1")
            {
                strWhere = " and 1<0 ";
            }
            // Like the list, this also overwrites Bp.LoginExcelSQL.
            Bp.LoginExcelSQL = strWhere.ToString();

            // Sums PrecAmount over the same view, with null counted as 0.
            string strWhere1 = "select Sum(isnull(PrecAmount,0)) as PrecAmount from  view_HSPR_PreCostsCutSearch_Filter  where 1 = 1 " + strWhere.ToString();
            // A page size of 999 is passed for the aggregate query.
            DataSet ds = BaseGetData.GetDefinitionList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, 1, 999, "PrecAmount", 0, strWhere1, "PrecAmount");
            string strSum = "";
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Returns the first column of the first row as text, or an empty string when there
                // is no row.
                strSum = ds.Tables[0].Rows[0][0].ToString();
            }
            return strSum;
        }
        /// <summary>
        /// 预交款办理执行
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PreCostsCut(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string ssCutEndDate = "";
            // The client's EditBeginDate serves as the cut end day. Appending 23:59:59 takes in
            // that whole day; without the column, the value is only the time part.
            if (Data.Columns.Contains("EditBeginDate"))
            {
                ssCutEndDate = dr["EditBeginDate"].ToString();
            }
            string CutEndDate = ssCutEndDate.ToString() + " 23:59:59";


            workPreCostsCut work = new workPreCostsCut();
            // The work runs on the main connection for the login community and user.
            work.SQLConnStr = Bp.ContionString_Burst_Charge_Main;
            work.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            work.UserCode = Bp.LoginUserCode;
            work.CutEndDate = CutEndDate;
            work.dowork();
            // Only "true" or "false" is returned; the worker's message is not passed back.
            if (work.State == BgWorkState.完成)
            {
                return "true";
            }
            else
            {
                return "false";
            }
        }
    }
}
