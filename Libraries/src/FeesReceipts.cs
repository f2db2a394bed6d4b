/*
 * Serves the receipt and bill screens through one entry point. Operate takes an operation name and
 * a request table whose first row holds the fields, and returns one string. That string is either
 * EasyUI grid JSON or a pipe-delimited status such as "true", "false|message" or "true|true".
 * Search handlers read optional columns, turn each non-empty value into an " and ..." SQL
 * fragment, and pass it with page and rows to BaseGetData.GetList against a named view. Check
 * handlers call a BusinessRule.VelneRo routine picked by a page or source code, and an empty
 * returned name gives the positive reply.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Transactions;
using System.Data.SqlClient;
using Libraries;
using System.Text.RegularExpressions;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// Overrides PubInfo.Operate and keeps no fields of its own. Each call therefore depends only
    /// on the request table and on shared values it reads, such as Bp and AppGlobal. Handlers do
    /// not rely on one another and can be called in any order.
    /// </summary>
    public class FeesReceipts : PubInfo
    {      
        /// <summary>
        /// Dispatches on OpType and returns whatever string the chosen branch built. An unknown
        /// OpType, and the FeesReceiptsIntoList case, return the initial empty string. The grid
        /// branches read the page and rows columns directly, without Columns.Contains, so those two
        /// columns must be present for any branch that lists rows.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string json = "";
            EasyUiTree treeUtil = new EasyUiTree();
            DataSet ds = new DataSet();
            string strMethodName;
            // The first row is read before the switch. An empty table therefore throws
            // IndexOutOfRangeException for every operation, even one that would not use the row.
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            // Defaults to "1", so UpdateTimes and CheckRepeal fall back to the fee-receipt
            // routines when the request has no SourceType column.
            string strSourceType = "1";

            int pageCount, recordCount;
            string strName;
            string strDListPage;
            string strDListName;

            switch (OpType)
            {
                //【收费】转入账界面点击【查找】按钮时执行
                case "FeesReceiptsSearch":
                    json = ChangeReceiptsSearch(Data);
                    break;
                //【收费】转入账界面，在修改日期时判断
                case "FeesReceiptsCheckUpdateDate":
                    // DListPage says which kind of receipt ReceID belongs to. Without the column,
                    // or with a code other than 1 to 5, no check runs, strName stays empty and the
                    // reply is "true".
                    strDListPage = "";
                    if (Data.Columns.Contains("DListPage"))
                    {
                        strDListPage = dr["DListPage"].ToString();
                    }

                    strName = "";
                    // Pages 3 and 5 both go to the PreCosts date check. ChangeReceiptsSearch shows
                    // that those two pages read the same PreCosts receipt view and differ only by
                    // AccountWay. Every date check gets an empty string as its second argument.
                    switch (strDListPage)
                    {
                        case "1":
                            strName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_CheckUpdateDate(AppGlobal.StrToLong(dr["ReceID"].ToString()), "");
                            break;
                        case "2":
                            strName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AdvanceFeesReceipts_CheckUpdateDate(AppGlobal.StrToLong(dr["ReceID"].ToString()), "");
                            break;
                        case "3":
                            strName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_CheckUpdateDate(AppGlobal.StrToLong(dr["ReceID"].ToString()), "");
                            break;
                        case "4":
                            strName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFees_CheckUpdateDate(AppGlobal.StrToLong(dr["ReceID"].ToString()), "");
                            break;
                        case "5":
                            strName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_CheckUpdateDate(AppGlobal.StrToLong(dr["ReceID"].ToString()), "");
                            break;
                    }
                    // An empty name from the check gives "true". Otherwise the reply is "false|"
                    // followed by the returned name and a fixed suffix, so the text after the
                    // first pipe is the message to show.
                    if (strName == "")
                    {
                        json = "true";
                    }
                    else
                    {
                        json = "false|" + strName + "不能修改时间！";
                    }
                    break;
                //【收费】转入账界面，在修改收款方式时判断
                case "FeesReceiptsCheckChargeMode":
                    // Uses the same page-to-routine mapping as the date check, but calls the
                    // CheckChargeMode routines, which take only the ReceID number.
                    strDListPage = "";
                    if (Data.Columns.Contains("DListPage"))
                    {
                        strDListPage = dr["DListPage"].ToString();
                    }

                    strDListName = "";
                    switch (strDListPage)
                    {
                        case "1":
                            strDListName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_CheckChargeMode(AppGlobal.StrToLong(dr["ReceID"].ToString()));
                            break;
                        case "2":
                            strDListName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AdvanceFeesReceipts_CheckChargeMode(AppGlobal.StrToLong(dr["ReceID"].ToString()));
                            break;
                        case "3":
                            strDListName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_CheckChargeMode(AppGlobal.StrToLong(dr["ReceID"].ToString()));
                            break;
                        case "4":
                            strDListName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFees_CheckChargeMode(AppGlobal.StrToLong(dr["ReceID"].ToString()));
                            break;
                        case "5":
                            strDListName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_CheckChargeMode(AppGlobal.StrToLong(dr["ReceID"].ToString()));
                            break;
                    }
                    // The reply follows the same rule as the date check: an empty name gives
                    // "true", anything else gives "false|" plus the name and a fixed suffix.
                    if (strDListName == "")
                    {
                        json = "true";
                    }
                    else
                    {
                        json = "false|" + strDListName + "不能修改收款方式！";
                    }
                    break;

                case "FeesDetail":
                    // Each fragment begins with "and", so strSql is a list of extra conditions,
                    // not a full WHERE clause. ReceID goes through StrToLong and is appended as a
                    // bare number. The login community and IsDelete = 0 are always applied.
                    strSql.Append("  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ");
                    strSql.Append(" and ReceID = " + AppGlobal.StrToLong(dr["ReceID"].ToString()) + " ");
                    strName = "view_HSPR_FeesDetail_Filter";
                    // RecdID and ReceID are the two column-name arguments given to GetList for
                    // this view. The DataSet it returns goes straight to JSONHelper.ToEasyUiGrid.
                    ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RecdID", 1, strName, "ReceID");
                    json = JSONHelper.ToEasyUiGrid(ds);
                    break;

                case "PreCostsDetail":
                    strSql.Append("  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ");
                    // Only PreCosts detail lines with SourceType = 1 are listed here.
                    // PreCostsReceiptsDetail below uses another view and isnull(SourceType,0) = 0,
                    // so a given row shows in at most one of the two lists.
                    strSql.Append("  and ReceID = " + AppGlobal.StrToLong(dr["ReceID"].ToString()) + " and SourceType = 1 ");
                    strName = "view_HSPR_PreCostsDetail_ReceiveFilter";
                    ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RecdID", 1, strName, "RecdID");
                    json = JSONHelper.ToEasyUiGrid(ds);
                    break;

                //【收费】更改入账日期界面
                case "ReceiptsUpdateDateSearch":
                    json = ReceiptsUpdateDateSearch(Data);
                    break;
                //【收费】更改收款方式界面
                case "ReceiptsUpdateChargeModeSearch":
                    json = ReceiptsUpdateChargeModeSearch(Data);
                    break;
                //【收费】批量取消入账
                case "ReceiveAllCancel":
                    json = ReceiveAllCancel(Data);
                    break;
                //【收费】收费报销冲红
                case "ReceiveFeesCancelSearch":
                    json = ReceiveFeesCancelSearch(Data);
                    break;
                //【收费】取消入账
                case "ReceiveFeesCancel":
                    json = ReceiveFeesCancel(Data);
                    break;
                //【收费】退费冲销
                case "RefundFeesReceiptsAll":
                    json = RefundFeesReceiptsAll(Data);
                    break;
                //【收费】微信 支付宝 客户一卡通账单转入账
                case "PreCostsReceipts":
                    json = PreCostsReceipts(Data);
                    break;
                case "PreCostsReceiptsDetail":
                    strSql.Append("  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ");
                    // isnull makes a null SourceType count as 0, so rows with a null source or
                    // source 0 both appear here. Rows with source 1 belong to PreCostsDetail.
                    strSql.Append("  and ReceID = " + AppGlobal.StrToLong(dr["ReceID"].ToString()) + " and isnull(SourceType,0) = 0 ");
                    strName = "view_HSPR_PreCostsDetail_Filter";
                    ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RecdID", 1, strName, "RecdID");
                    json = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "UpdateTimes":
                    // The source code picks which print counter to raise, passing ReceID and
                    // Bp.LoginUserCode. Code 1 calls the fee-receipt routine, 2 the PreCosts
                    // print-times routine and 5 the refund-receipt routine. Code 6 and every other
                    // code make no call yet still reply "true".
                    if (Data.Columns.Contains("SourceType"))
                    {
                        strSourceType = dr["SourceType"].ToString();
                    }

                    //更新收款单打印次数
                    try
                    {
                        if (strSourceType == "1")
                        {
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_UpdateTimes(AppGlobal.StrToLong(dr["ReceID"].ToString()), Bp.LoginUserCode);
                        }
                        if (strSourceType == "2")
                        {
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_UpdatePrintTimes(AppGlobal.StrToLong(dr["ReceID"].ToString()), Bp.LoginUserCode);
                        }
                        if (strSourceType == "5")
                        {
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesReceipts_UpdateTimes(AppGlobal.StrToLong(dr["ReceID"].ToString()), Bp.LoginUserCode);
                        }
                        if (strSourceType == "6")
                        {
                        }

                        json = "true";
                    }
                    catch
                    {
                        json = "false";
                    }
                    break;

                case "CheckRepeal":
                    strName = "";
                    // Uses the same source codes as UpdateTimes, with "1" as the default. A
                    // non-empty name from the repeal check becomes "false|name". An empty name, or
                    // a code with no routine, becomes "true|true".
                    if (Data.Columns.Contains("SourceType"))
                    {
                        strSourceType = dr["SourceType"].ToString();
                    }

                    if (strSourceType == "1")
                    {
                        strName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_CheckRepeal(AppGlobal.StrToLong(dr["ReceID"].ToString()));
                    }
                    if (strSourceType == "2")
                    {
                        strName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_CheckRepeal(AppGlobal.StrToLong(dr["ReceID"].ToString()));
                    }
                    if (strSourceType == "5")
                    {
                        strName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesReceipts_CheckRepeal(AppGlobal.StrToLong(dr["ReceID"].ToString()));
                    }
                    if (strName != "")
                    {
                        json = "false|" + strName;
                    }
                    else
                    {
                        json = "true|true";
                    }
                    break;

                case "LoadBillUse":
                    // BillTypeID and BillsSign are read without Columns.Contains, so both columns
                    // must exist for this operation.
                    json = LoadBillUse(AppGlobal.StrToLong(dr["BillTypeID"].ToString()), dr["BillsSign"].ToString());
                    break;

                case "PreCostsReceiptsCheckEdit":
                    strName = "";
                    // Runs the PreCosts repeal check whatever SourceType the request carries. The
                    // reply has the same "false|name" or "true|true" shape as CheckRepeal.
                    strName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_CheckRepeal(AppGlobal.StrToLong(dr["ReceID"].ToString()));
                    if (strName != "")
                    {
                        json = "false|" + strName;
                    }
                    else
                    {
                        json = "true|true";
                    }
                    break;
                case "RefundFeesReceiptsCheckRepeal":
                    strName = "";
                    // Same as PreCostsReceiptsCheckEdit, but it calls the refund-receipt repeal
                    // check directly.
                    strName = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesReceipts_CheckRepeal(AppGlobal.StrToLong(dr["ReceID"].ToString()));
                    if (strName != "")
                    {
                        json = "false|" + strName;
                    }
                    else
                    {
                        json = "true|true";
                    }
                    break;
                case "FeesReceiptsIntoList":
                    break;

                case "searchbilltype":
                    // The bill-type, bill-purchase, bill-issue and bill-use handlers below read
                    // their filters from named columns. They return grid JSON, or "true|" /
                    // "false|" status strings for deletes.
                    json = SearchBillType(Data);
                    break;
                case "deletebilltype":
                    json = DeleteBillType(Data);
                    break;
                case "searchbillbuy":
                    json = SearchBillBuy(Data);
                    break;
                case "searchbilldata":
                    json = SearchBillData(Data);
                    break;
                case "deletebilldata":
                    json = DeleteBillData(Data);
                    break;
                case "SearchNoIssue":
                    json = SearchNoIssue(Data);
                    break;
                case "SearchBillStatist":
                    json = SearchBillStatist(Data);
                    break;
                case "SearchFeesReceipts":
                    json = SearchFeesReceipts(Data);
                    break;
                case "SearchPreCostsDetail":
                    json = SearchPreCostsDetail(Data);
                    break;
                case "SearchRefundFees":
                    json = SearchRefundFees(Data);
                    break;
                case "SearchAdvanceFeesDetail":
                    json = SearchAdvanceFeesDetail(Data);
                    break;
                case "deleteBillssue":
                    json = deleteBillssue(Data);
                    break;
                case "deleteAllBillssue":
                    json = deleteAllBillssue(Data);
                    break;
                case "SearchBillData1":
                    json = SearchBillData1(Data);
                    break;
                case "SearchBillUse":
                    json = SearchBillUse(Data);
                    break;
                case "SearchBillData2":
                    json = SearchBillData2(Data);
                    break;
                //票据作废验证是否开过电子发票
                case "CheckEInvoiceDetail":
                    json = CheckEInvoiceDetail(Data);
                    break;
            }

            return json;
        }

        /// <summary>
        /// Calls the stored procedure Proc_HSPR_FeesReceipts_CheckEInvoiceDetail through Dapper,
        /// with ReceID and BillType as inputs and BillSign as an output. A non-empty BillSign
        /// becomes a message that names that bill, and any exception becomes its Message. With no
        /// message, which includes a null or empty table, the method returns the literal "a". So
        /// "a", not "true", is this operation's pass value.
        /// </summary>
        private string CheckEInvoiceDetail(DataTable dt)
        {
            SqlConnection dbCon = new SqlConnection(Bp.ContionString_Burst_Charge_Main);
            string strReceID = "";
            string strBillType = "";
            string strBillSign = "";
            string outMessageTo = string.Empty;
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    strReceID = AppGlobal.ChkStr(dt.Rows[0]["ReceID"].ToString());
                    strBillType = AppGlobal.ChkStr(dt.Rows[0]["BillType"].ToString());
                    var outdata = new DynamicParameters();
                    // ReceID and BillType are given as strings but typed Int64 and Int16, so
                    // conversion happens when the command runs. A non-numeric value throws there
                    // and the catch turns it into the returned text.
                    outdata.Add("@ReceID", strReceID, DbType.Int64);
                    outdata.Add("@BillType", strBillType, DbType.Int16);
                    // The output parameter starts as an empty string. After Execute,
                    // outdata.Get<string> reads back the value the procedure left in it.
                    outdata.Add("@BillSign", "", DbType.String, ParameterDirection.Output);
                    dbCon.Execute("Proc_HSPR_FeesReceipts_CheckEInvoiceDetail", outdata, null, null, CommandType.StoredProcedure);
                    strBillSign = outdata.Get<string>("@BillSign");
                    if (strBillSign != "")
                    {
                        outMessageTo = "票据" + strBillSign + "已开电子发票";
                    }
                }
            }
            catch (Exception err)
            {
                outMessageTo = err.Message;
            }
            if (outMessageTo != "")
            {
                return outMessageTo;
            }
            return "a";
        }

        //检查票据是否已经使用
        private string LoadBillUse(long iBillTypeID, string strBillsSign)
        {
            string json = "false";
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);

            // iCommID and iBillTypeID are numbers, so they carry no quotes. Only the bill number
            // is text, and it goes through SqlEscape inside quotes; for example AB'1 becomes
            // 'AB''1'.
            string strSqlEx = " and (CommID = " + iCommID.ToString() + " or CommID = 0) ";
            strSqlEx += " and BillTypeID = " + iBillTypeID + " ";
            strSqlEx += " and BillsSign = '" + SqlEscape(strBillsSign) + "' ";
            strSqlEx += " and SourceType = 1 ";
            strSqlEx += " and IsCheck = 1 ";

            // The filter travels as the SQLEx property of a TbHSPRBillUse object. That object is
            // passed by ref to HSPR_BillUse_Base_Filter, which returns the matching rows.
            DBComTables.Charges.TbHSPRBillUse mTbHSPRBillUse = new DBComTables.Charges.TbHSPRBillUse();
            mTbHSPRBillUse.SQLEx = strSqlEx;

            DataTable dtCheck = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUse_Base_Filter(ref mTbHSPRBillUse);
            if (dtCheck.Rows.Count > 0)
            {
                json = "true";
            }
            // Only the row count is used, so the table is disposed right after the test.
            dtCheck.Dispose();

            return json;
        }
        /// <summary>
        /// 退费冲销
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string RefundFeesReceiptsAll(DataTable Data)
        {
            // Lists refund receipts of the login community from
            // view_HSPR_RefundFeesReceipts_All_Filter. CustID and RoomID apply only when StrToLong
            // gives a non-zero value. The bill number may match anywhere inside RefundBillSNum.
            // IsDelete applies only when the column is present and not blank, so a blank value
            // lists deleted and live rows together.
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            int pageCount, recordCount;

            string strRoomID2 = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID2 = dr["RoomID"].ToString();
            }

            string strIDCard2 = "";
            if (Data.Columns.Contains("CustID"))
            {
                strIDCard2 = dr["CustID"].ToString();
            }
            string editbegindate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                editbegindate = dr["EditBeginDate"].ToString();
            }
            string editenddate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                editenddate = dr["EditEndDate"].ToString();
            }

            string strBillSign2 = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                strBillSign2 = dr["BillsSign"].ToString();
            }

            string strIsDelete = "";
            if (Data.Columns.Contains("IsDelete"))
            {
                strIsDelete = dr["IsDelete"].ToString();
            }

            string strBeginDateEx = editbegindate + " 00:00:00";
            string strEndDateEx = editenddate + " 23:59:59";

            long lStrCustID = AppGlobal.StrToLong(strIDCard2.ToString());

            long lRoomID = AppGlobal.StrToLong(strRoomID2.ToString());

            strSql = new StringBuilder();

            strSql.Append("  and CommID = " + Bp.LoginCommID + "  ");

            if (lStrCustID != 0)
            {
                strSql.Append(" and CustID = " + lStrCustID.ToString() + " ");
            }

            if (lRoomID != 0)
            {
                strSql.Append(" and RoomID = " + lRoomID.ToString() + " ");
            }

            if (strBillSign2.ToString() != "")
            {
                strSql.Append(" and RefundBillSNum like '%" + SqlEscape(strBillSign2.ToString()) + "%' ");
            }
            if (strIsDelete != "")
            {
                strSql.Append(" and IsDelete = " + AppGlobal.StrToInt(strIsDelete).ToString() + " ");
            }

            string strMethodName = "view_HSPR_RefundFeesReceipts_All_Filter";
            // BillsDate and ReceID are the column-name arguments given to GetList. page and rows
            // come straight from the request through Convert.ToInt32, so a missing column or a
            // non-numeric value throws here.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillsDate", 1, strMethodName, "ReceID");
            string str = JSONHelper.ToEasyUiGrid(ds);

            return str;
        }

        /// <summary>
        /// Uses the same filter set as RefundFeesReceiptsAll, but on
        /// view_HSPR_PreCostsReceipts_Filter. It matches the bill number against BillsSign and also
        /// adds a BillsDate range.
        /// </summary>
        private string PreCostsReceipts(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            int pageCount, recordCount;

            string strRoomID2 = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID2 = dr["RoomID"].ToString();
            }

            string strIDCard2 = "";
            if (Data.Columns.Contains("CustID"))
            {
                strIDCard2 = dr["CustID"].ToString();
            }
            string editbegindate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                editbegindate = dr["EditBeginDate"].ToString();
            }
            string editenddate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                editenddate = dr["EditEndDate"].ToString();
            }

            string strBillSign2 = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                strBillSign2 = dr["BillsSign"].ToString();
            }

            string strIsDelete = "";
            if (Data.Columns.Contains("IsDelete"))
            {
                strIsDelete = dr["IsDelete"].ToString();
            }

            // Each bound is the request text plus a fixed time. An EditBeginDate of D becomes 'D
            // 00:00:00' and an EditEndDate of E becomes 'E 23:59:59', so the BETWEEN spans both
            // end days whole. The text is not parsed here, only quote-escaped.
            string strBeginDateEx = editbegindate + " 00:00:00";
            string strEndDateEx = editenddate + " 23:59:59";

            long lStrCustID = AppGlobal.StrToLong(strIDCard2.ToString());

            long lRoomID = AppGlobal.StrToLong(strRoomID2.ToString());

            strSql = new StringBuilder();

            strSql.Append("  and CommID = " + Bp.LoginCommID + "  ");

            if (strBeginDateEx != "" && strEndDateEx != "")
            {
                strSql.Append(" and BillsDate between '" + SqlEscape(strBeginDateEx) + "' and '" + SqlEscape(strEndDateEx) + "' ");
            }
            if (lStrCustID != 0)
            {
                strSql.Append(" and CustID = " + lStrCustID.ToString() + " ");
            }

            if (lRoomID != 0)
            {
                strSql.Append(" and RoomID = " + lRoomID.ToString() + " ");
            }

            if (strBillSign2.ToString() != "")
            {
                strSql.Append(" and BillsSign like '%" + SqlEscape(strBillSign2.ToString()) + "%' ");
            }
            if (strIsDelete != "")
            {
                strSql.Append(" and IsDelete = " + AppGlobal.StrToInt(strIsDelete).ToString() + " ");
            }

            string strMethodName = "view_HSPR_PreCostsReceipts_Filter";
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillsDate", 1, strMethodName, "ReceID");
            string str = JSONHelper.ToEasyUiGrid(ds);


            return str;
        }

        //批量取消入账
        private string ReceiveAllCancel(DataTable Data)
        {
            // Lists receipts of every source from view_HSPR_FeesReceiptsAll_Filter, with IID as
            // the key argument. Before the filter is built it calls HSPR_FeesReceiptsAll_InsUpdate
            // with the community and date range. The query therefore reads the view only after
            // that call has run for the same range.
            DataRow dr = Data.Rows[0];
            string strName = "";
            int pageCount, recordCount;
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strRoomID2 = "";
            string strIDCard2 = "";
            // IsDelete defaults to "0" when the column is absent, so only rows whose IsDelete is 0
            // or null are listed unless the request says otherwise.
            string strIsDelete = "0";
            string strCancPer = "";
            string strBillSign2 = "";
            string strEditBeginDate2 = "";
            string strEditEndDate2 = "";
            string strSourceType = "";
            string strReceID = "";

            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID2 = dr["RoomID"].ToString();
            }

            if (Data.Columns.Contains("ReceID"))
            {
                strReceID = dr["ReceID"].ToString();
            }
 
            if (Data.Columns.Contains("CustID"))
            {
                strIDCard2 = dr["CustID"].ToString();
            }

            if (Data.Columns.Contains("IsDelete"))
            {
                strIsDelete = dr["IsDelete"].ToString();
            }

            if (Data.Columns.Contains("IsWriteOff"))
            {
                // IsWriteOff feeds strCancPer. As with IsDelete, a blank value falls back to
                // isnull(IsWriteOff,0) = 0.
                strCancPer = dr["IsWriteOff"].ToString();
            }

            if (Data.Columns.Contains("EditBeginDate"))
            {
                strEditBeginDate2 = dr["EditBeginDate"].ToString();
            }

            if (Data.Columns.Contains("EditEndDate"))
            {
                strEditEndDate2 = dr["EditEndDate"].ToString();
            }

            if (Data.Columns.Contains("BillsSign"))
            {
                strBillSign2 = dr["BillsSign"].ToString();
            }
            string strDrReceive = "";
            if (Data.Columns.Contains("DrReceive"))
            {
                strDrReceive = dr["DrReceive"].ToString();
            }
            // DrReceive and SourceType both land in strDrReceive. SourceType is read second, so
            // when both columns exist its value wins.
            if (Data.Columns.Contains("SourceType"))
            {
                strDrReceive = dr["SourceType"].ToString();
            }

            string strBeginDateEx = strEditBeginDate2 + " 00:00:00";
            string strEndDateEx = strEditEndDate2 + " 23:59:59";

            // The date strings are parsed with StrToDate only for the InsUpdate call. The SQL
            // filter below uses the unparsed strings.
            DateTime dStrBeginDateEx = AppGlobal.StrToDate(strBeginDateEx);
            DateTime dStrEndDateEx = AppGlobal.StrToDate(strEndDateEx);

            int iStrCommID = AppGlobal.StrToInt(iCommID.ToString());

            long lStrCustID = AppGlobal.StrToLong(strIDCard2.ToString());

            long lStrRoomID = AppGlobal.StrToLong(strRoomID2.ToString());

            long lReceID = AppGlobal.StrToLong(strReceID.ToString());

            // A zero from StrToInt means no SourceType condition is added in either branch.
            int lDrReceive = AppGlobal.StrToInt(strDrReceive.ToString());
                
            // This call runs on every search and uses only the community and the two dates. The
            // customer, room, bill-number and flag filters do not reach it.
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceiptsAll_InsUpdate(iStrCommID, dStrBeginDateEx, dStrEndDateEx);

            StringBuilder strSql = new StringBuilder();

            strSql = new StringBuilder();

            strSql.Append("  and CommID = " + iStrCommID.ToString() + "  ");

            // With a non-zero ReceID the search targets one receipt. Only the community, an
            // optional SourceType and the ReceID are applied. The date, customer, room,
            // bill-number, IsDelete and IsWriteOff filters are all skipped, so a deleted or
            // written-off receipt can still come back.
            if (lReceID != 0)
            {
                if (lDrReceive != 0)
                {
                    strSql.Append(" and SourceType= " + lDrReceive.ToString() + " ");
                }
                strSql.Append(" and ReceID= " + lReceID.ToString() + " ");
            }
            else
            {
                if (lDrReceive != 0)
                {
                    strSql.Append(" and SourceType= " + lDrReceive.ToString() + " ");
                }

                if (strBeginDateEx != "" && strEndDateEx != "")
                {
                    strSql.Append(" and BillsDate between '" + SqlEscape(strBeginDateEx) + "' and '" + SqlEscape(strEndDateEx) + "' ");
                }

                if (lStrCustID != 0)
                {
                    strSql.Append(" and CustID = " + lStrCustID.ToString() + " ");
                }

                if (lStrRoomID != 0)
                {
                    strSql.Append(" and RoomID = " + lStrRoomID.ToString() + " ");
                }


                if (strBillSign2.ToString() != "")
                {
                    // Unlike the other searches in this class, the escaped bill number also goes
                    // through AppGlobal.ToWildcard before being wrapped in % signs.
                    strSql.Append(" and BillsSign like '%" + AppGlobal.ToWildcard(SqlEscape(strBillSign2.ToString())) + "%' ");
                }

                if (strIsDelete != "")
                {
                    // isnull makes a null flag count as 0. A blank IsDelete reaches the else
                    // branch and gets the same 0 condition as the absent-column default.
                    strSql.Append(" and  isnull(IsDelete ,0) = " + AppGlobal.StrToInt(strIsDelete).ToString() + " ");
                }
                else
                {
                    strSql.Append(" and isnull(IsDelete,0) =  0 ");

                }
                if (strCancPer != "")
                {
                    strSql.Append(" and  isnull(IsWriteOff ,0) = " + AppGlobal.StrToInt(strCancPer).ToString() + " ");
                }
                else
                {
                    strSql.Append(" and isnull(IsWriteOff,0) =  0 ");

                }

            }


            strName = "view_HSPR_FeesReceiptsAll_Filter";

            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillsDate", 1, strName, "IID");


            string json = JSONHelper.ToEasyUiGrid(ds);

            return json;
        }

        //转入账界面点击【查找】按钮时执行
        private string ChangeReceiptsSearch(DataTable Data)
        {
            // Builds one shared condition for community, non-deleted rows, BillsDate range,
            // customer, room and bill number, then lets DListPage choose the view. Pages 3 and 5
            // both read PreCosts receipts and differ only by AccountWay 3 or 8. An absent or
            // unknown page keeps the fee-receipt view with BillsDate as the field.
            string json = "";
            int pageCount, recordCount;

            DataRow dr = Data.Rows[0];

            string strDListPage = "";
            if (Data.Columns.Contains("DListPage"))
            {
                strDListPage = dr["DListPage"].ToString();
            }
 

            string editbegindate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                editbegindate = dr["EditBeginDate"].ToString();
            }
            string editenddate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                editenddate = dr["EditEndDate"].ToString();
            }

            string strBillSign2 = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                strBillSign2 = dr["BillsSign"].ToString();
            }

            string strBeginDateEx = editbegindate + " 00:00:00";
            string strEndDateEx = editenddate + " 23:59:59";

            string strRoomID2 = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID2 = dr["RoomID"].ToString();
            }

            string strIDCard2 = "";
            if (Data.Columns.Contains("CustID"))
            {
                strIDCard2 = dr["CustID"].ToString();
            }

            long lStrCustID = AppGlobal.StrToLong(strIDCard2.ToString());
            long lStrRoomID = AppGlobal.StrToLong(strRoomID2.ToString());

            string strCondition = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ";

            if (strBeginDateEx != "" && strEndDateEx != "")
            {
                strCondition = strCondition + " and BillsDate between '" + SqlEscape(strBeginDateEx) + "' and '" + SqlEscape(strEndDateEx) + "' ";
            }

            if (lStrCustID != 0)
            {
                strCondition = strCondition + " and CustID = " + lStrCustID.ToString() + " ";
            }

            if (lStrRoomID != 0)
            {
                strCondition = strCondition + " and RoomID = " + lStrRoomID.ToString() + " ";
            }

            if (strBillSign2.ToString() != "")
            {
                strCondition = strCondition + " and BillsSign like '%" + SqlEscape(strBillSign2.ToString()) + "%' ";
            }

            string strName = "view_HSPR_FeesReceipts_Filter";
            string strField = "BillsDate";
            switch (strDListPage)
            {
                case "1":
                    strName = "view_HSPR_FeesReceipts_Filter";
                    break;
                case "2":
                    strName = "view_HSPR_AdvanceFeesReceipts_Filter";
                    break;
                case "3":
                    strCondition += " and AccountWay = 3";
                    strName = "view_HSPR_PreCostsReceipts_Filter";
                    break;

                case "4":
                    // Page 4 discards the shared condition and rebuilds it. The refund view is
                    // then filtered on its own RefundDate and RefundBillSNum columns, and
                    // RefundDate becomes the field passed to the query.
                    strCondition = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ";

                    if (strBeginDateEx != "" && strEndDateEx != "")
                    {
                        strCondition = strCondition + " and RefundDate  between '" + SqlEscape(strBeginDateEx) + "' and '" + SqlEscape(strEndDateEx) + "' ";
                    }

                    if (lStrCustID != 0)
                    {
                        strCondition = strCondition + " and CustID = " + lStrCustID.ToString() + " ";
                    }

                    if (lStrRoomID != 0)
                    {
                        strCondition = strCondition + " and RoomID = " + lStrRoomID.ToString() + " ";
                    }

                    if (strBillSign2.ToString() != "")
                    {
                        strCondition = strCondition + " and RefundBillSNum like '%" + SqlEscape(strBillSign2.ToString()) + "%' ";
                    }
                    
                    strField = "RefundDate";
                    strName = "view_HSPR_RefundFeesReceipts_All_Filter";
                    break;
                    
                case "5":
                    strCondition += " and AccountWay = 8";
                    strName = "view_HSPR_PreCostsReceipts_Filter";
                    break;
            }

            // The final condition, page-specific parts included, is stored in Bp.LoginExcelSQL
            // before the query runs.
            Bp.LoginExcelSQL = strCondition;

            // This search calls BaseGetData.GetListPJ, whereas the other searches here call
            // GetList. strField carries BillsDate or RefundDate depending on the page.
            DataSet ds = BaseGetData.GetListPJ(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strCondition.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), strField, 1, strName, "ReceID");
            json = JSONHelper.ToEasyUiGrid(ds);

            return json;
        }

        //更改入账日期界面
        private string ReceiptsUpdateDateSearch(DataTable Data)
        {
            // Lists date-change records from view_HSPR_ReceiptsUpdateDate_Filter. It filters on
            // the original BillsDate and separately on NewBillsDate, plus customer, room and bill
            // number. IID is both the field and the key argument.
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();


            string editbegindate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                editbegindate = dr["EditBeginDate"].ToString();
            }
            string editenddate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                editenddate = dr["EditEndDate"].ToString();
            }
            string newbillsdatebegin = "";
            if (Data.Columns.Contains("NewBillsDateBegin"))
            {
                newbillsdatebegin = dr["NewBillsDateBegin"].ToString();
            }

            string newbillsdateEnd = "";
            if (Data.Columns.Contains("NewBillsDateEnd"))
            {
                newbillsdateEnd = dr["NewBillsDateEnd"].ToString();
            }

            string strBillSign2 = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                strBillSign2 = dr["BillsSign"].ToString();
            }

            string strRoomID2 = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID2 = dr["RoomID"].ToString();
            }

            string strIDCard2 = "";
            if (Data.Columns.Contains("CustID"))
            {
                strIDCard2 = dr["CustID"].ToString();
            }

            string strBeginDateEx = editbegindate + " 00:00:00";
            string strEndDateEx = editenddate + " 23:59:59";
            // The NewBillsDate bounds get the same time suffixes. The check below compares them
            // with the bare suffixes, so the NewBillsDate range is added only when both inputs
            // were non-empty. For example, a blank NewBillsDateBegin gives ' 00:00:00', which
            // equals the bare suffix, so the clause is skipped.
            newbillsdatebegin = newbillsdatebegin + " 00:00:00";
            newbillsdateEnd = newbillsdateEnd + " 23:59:59";

            long lStrCustID = AppGlobal.StrToLong(strIDCard2.ToString());

            long lStrRoomID = AppGlobal.StrToLong(strRoomID2.ToString());


            strSql.Append("  and CommID = " + Bp.LoginCommID + " ");

            if (strBeginDateEx != "" && strEndDateEx != "")
            {
                strSql.Append(" and BillsDate between '" + SqlEscape(strBeginDateEx) + "' and '" + SqlEscape(strEndDateEx) + "' ");
            }

            if (newbillsdatebegin != " 00:00:00" && newbillsdateEnd != " 23:59:59")
            {
                strSql.Append(" and NewBillsDate between '" + SqlEscape(newbillsdatebegin) + "' and '" + SqlEscape(newbillsdateEnd) + "' ");
            }

            if (lStrCustID != 0)
            {
                strSql.Append(" and CustID = " + lStrCustID.ToString() + " ");
            }

            if (lStrRoomID != 0)
            {
                strSql.Append(" and RoomID = " + lStrRoomID.ToString() + " ");
            }

            if (strBillSign2.ToString() != "")
            {
                strSql.Append(" and BillsSign like '%" + SqlEscape(strBillSign2.ToString()) + "%' ");
            }

            string strMethodName = "view_HSPR_ReceiptsUpdateDate_Filter";

            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 1, strMethodName, "IID");
            string str = JSONHelper.ToEasyUiGrid(ds);

            return str;
        }
        //更改收款方式界面
        private string ReceiptsUpdateChargeModeSearch(DataTable Data)
        {
            // Uses the same filters as the date-change search without the NewBillsDate range,
            // reading view_HSPR_ReceiptsUpdateChargeMode_Filter with IID as field and key.
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            string editbegindate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                editbegindate = dr["EditBeginDate"].ToString();
            }
            string editenddate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                editenddate = dr["EditEndDate"].ToString();
            }
            string strBillSign2 = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                strBillSign2 = dr["BillsSign"].ToString();
            }

            string strRoomID2 = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID2 = dr["RoomID"].ToString();
            }

            string strIDCard2 = "";
            if (Data.Columns.Contains("CustID"))
            {
                strIDCard2 = dr["CustID"].ToString();
            }

            string strBeginDateEx = editbegindate + " 00:00:00";
            string strEndDateEx = editenddate + " 23:59:59";

            long lStrCustID = AppGlobal.StrToLong(strIDCard2.ToString());

            long lStrRoomID = AppGlobal.StrToLong(strRoomID2.ToString());


            strSql.Append("  and CommID = " + Bp.LoginCommID + " ");

            if (strBeginDateEx != "" && strEndDateEx != "")
            {
                strSql.Append(" and BillsDate between '" + SqlEscape(strBeginDateEx) + "' and '" + SqlEscape(strEndDateEx) + "' ");
            }

            if (lStrCustID != 0)
            {
                strSql.Append(" and CustID = " + lStrCustID.ToString() + " ");
            }

            if (lStrRoomID != 0)
            {
                strSql.Append(" and RoomID = " + lStrRoomID.ToString() + " ");
            }

            if (strBillSign2.ToString() != "")
            {
                strSql.Append(" and BillsSign like '%" + SqlEscape(strBillSign2.ToString()) + "%' ");
            }

            string strMethodName = "view_HSPR_ReceiptsUpdateChargeMode_Filter";

            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 1, strMethodName, "IID");
            string str = JSONHelper.ToEasyUiGrid(ds);

            return str;
        }

        //收费报销冲红
        private string ReceiveFeesCancelSearch(DataTable Data)
        {
            // Lists fee receipts from view_HSPR_FeesReceipts_Filter that have both IsRefer = 1 and
            // IsAudit = 1. It applies the usual BillsDate, customer, room and bill-number filters.
            // A second range on ReferDate is built from ReferDate1 and ReferDate2.
            DataRow dr = Data.Rows[0];
            string strName = "";
            StringBuilder strSql = new StringBuilder();

            int pageCount, recordCount;


            string strEditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                strEditBeginDate = dr["EditBeginDate"].ToString();
            }
            string strEditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                strEditEndDate = dr["EditEndDate"].ToString();
            }

            string strReferDate1 = "";
            if (Data.Columns.Contains("ReferDate1"))
            {
                strReferDate1 = dr["ReferDate1"].ToString();
            }
            string strReferDate2 = "";
            if (Data.Columns.Contains("ReferDate2"))
            {
                strReferDate2 = dr["ReferDate2"].ToString();
            }

            string strBillSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                strBillSign = dr["BillsSign"].ToString();
            }

            string strRoomID2 = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID2 = dr["RoomID"].ToString();
            }

            string strIDCard2 = "";
            if (Data.Columns.Contains("CustID"))
            {
                strIDCard2 = dr["CustID"].ToString();
            }

            string strBeginDateEx = strEditBeginDate + " 00:00:00";
            string strEndDateEx = strEditEndDate + " 23:59:59";
            // ReferDate1 and ReferDate2 get the same start-of-day and end-of-day suffixes as the
            // edit dates, so the ReferDate range also covers both end days whole.
            string strReferBeginDateEx = strReferDate1 + " 00:00:00";
            string strReferEndDateEx = strReferDate2 + " 23:59:59";

            long lStrCustID = AppGlobal.StrToLong(strIDCard2.ToString());
            long lStrRoomID = AppGlobal.StrToLong(strRoomID2.ToString());


            strSql.Append("  and CommID = " + Bp.LoginCommID + "  ");

            if (strBeginDateEx != "" && strEndDateEx != "")
            {
                strSql.Append(" and BillsDate between '" + SqlEscape(strBeginDateEx) + "' and '" + SqlEscape(strEndDateEx) + "' ");
            }

            if (lStrCustID != 0)
            {
                strSql.Append(" and CustID = " + lStrCustID.ToString() + " ");
            }

            if (lStrRoomID != 0)
            {
                strSql.Append(" and RoomID = " + lStrRoomID.ToString() + " ");
            }
            if (strBillSign.ToString() != "")
            {
                strSql.Append(" and BillsSign like '%" + SqlEscape(strBillSign.ToString()) + "%' ");
            }

            if (strReferBeginDateEx != "" && strReferEndDateEx != "")
            {
                strSql.Append(" and ReferDate between '" + SqlEscape(strReferBeginDateEx) + "' and '" + SqlEscape(strReferEndDateEx) + "' ");
            }

            strSql.Append(" and isnull(IsRefer,0) = 1 ");   //红冲标志
            strSql.Append(" and isnull(IsAudit,0) = 1 ");   //审核标志

            strName = "view_HSPR_FeesReceipts_Filter";

            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillsDate", 1, strName, "ReceID");
            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }

        //收费报销冲红
        private string ReceiveFeesCancel(DataTable Data)
        {
            // Reads the same view as ReceiveFeesCancelSearch, but without the IsRefer and IsAudit
            // flags and without a ReferDate range. IsDelete filters only when its column is
            // present and not blank.
            DataRow dr = Data.Rows[0];
            string strName = "";
            int pageCount, recordCount;

            string strRoomID2 = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID2 = dr["RoomID"].ToString();
            }
            string strIsDelete = "";
            if (Data.Columns.Contains("IsDelete"))
            {
                strIsDelete = dr["IsDelete"].ToString();
            }

            string strIDCard2 = "";
            if (Data.Columns.Contains("CustID"))
            {
                strIDCard2 = dr["CustID"].ToString();
            }
            string editbegindate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                editbegindate = dr["EditBeginDate"].ToString();
            }
            string editenddate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                editenddate = dr["EditEndDate"].ToString();
            }

            string strBillSign2 = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                strBillSign2 = dr["BillsSign"].ToString();
            }

            string strBeginDateEx = editbegindate + " 00:00:00";
            string strEndDateEx = editenddate + " 23:59:59";

            long lStrCustID = AppGlobal.StrToLong(strIDCard2.ToString());

            long lStrRoomID = AppGlobal.StrToLong(strRoomID2.ToString());


            StringBuilder strSql = new StringBuilder();

            strSql.Append("  and CommID = " + Bp.LoginCommID + "  ");

            if (strBeginDateEx != "" && strEndDateEx != "")
            {
                strSql.Append(" and BillsDate between '" + SqlEscape(strBeginDateEx) + "' and '" + SqlEscape(strEndDateEx) + "' ");
            }

            if (lStrCustID != 0)
            {
                strSql.Append(" and CustID = " + lStrCustID.ToString() + " ");
            }

            if (lStrRoomID != 0)
            {
                strSql.Append(" and RoomID = " + lStrRoomID.ToString() + " ");
            }
            if (strBillSign2.ToString() != "")
            {
                strSql.Append(" and BillsSign like '%" + SqlEscape(strBillSign2.ToString()) + "%' ");
            }

            if (strIsDelete != "")
            {
                strSql.Append(" and IsDelete = " + AppGlobal.StrToInt(strIsDelete).ToString() + " ");
            }
            strName = "view_HSPR_FeesReceipts_Filter";

            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillsDate", 1, strName, "ReceID");
            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }


        /// <summary>
        /// Lists bill types from view_HSPR_BillType_Filter on Bp.LoginSQLConnStr for the login
        /// organisation code, where a null OrganCode counts as empty. BillKind filters unless it is
        /// blank or the 全部 option. The type name is matched anywhere after Trim and ChkStr. CommID
        /// may be a comma list; for example "3,7" gives CommID in (3,7).
        /// </summary>
        private string SearchBillType(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            string strName = "";
            strSql.Append(" and isnull(IsDelete,0) = 0 and isnull(OrganCode,'') = '" + Bp.LoginOrganCode + "' ");
            if (Data.Columns.Contains("BillKind"))
            {
                if (dr["BillKind"] != null)
                {
                    if (dr["BillKind"].ToString() != "" && dr["BillKind"].ToString() != "全部")
                    {
                        strSql.Append(" and BillKind = " + AppGlobal.StrToInt(dr["BillKind"].ToString()) + " ");
                    }
                }
            }
            if (Data.Columns.Contains("BillTypeName"))
            {
                if (dr["BillTypeName"] != null)
                {
                    if (dr["BillTypeName"].ToString() != "")
                    {
                        strSql.Append(" And BillTypeName like '%" + AppGlobal.ChkStr(dr["BillTypeName"].ToString().Trim()) + "%'");
                    }
                }
            }
            string comms = "";
            if (Data.Columns.Contains("CommID"))
            {
                // A DBNull value becomes an empty string through ToString, so a null CommID is
                // skipped the same way as a missing one.
                if (!string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    comms = dr["CommID"].ToString();
                    strSql.Append(" and CommID in (" + SqlIdList(comms) + ")");
                }
            }
            strName = "view_HSPR_BillType_Filter";
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillTypeID", 1, strName, "BillTypeID");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// Deletes one bill type by BillTypeID through HSPR_BillType_Base_Delete and writes a log
        /// entry naming the id. Success returns "true|" plus a fixed message. Any exception returns
        /// "false|" plus err.ToString(), which includes the exception type and stack trace, not
        /// only the message.
        /// </summary>
        private string DeleteBillType(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();

            string strBillTypeID = "";
            try
            {
                if (Data.Columns.Contains("BillTypeID"))
                {
                    if (dr["BillTypeID"] != null && dr["BillTypeID"].ToString() != "")
                    {
                        strBillTypeID = dr["BillTypeID"].ToString();
                    }
                }
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_BillType_Base_Delete(AppGlobal.StrToLong(strBillTypeID));
                Bp.WriteLog("票据类别", "删除　" + strBillTypeID + "　票据类别信息", "");
                return "true|删除成功！";
            }
            catch (Exception err)
            {
                return "false|" + err.ToString();
            }
        }

        /// <summary>
        /// Lists bill purchases from view_HSPR_BillBuy_Filter for the login organisation code, with
        /// optional BillKind, BillTypeID and CommID-list filters. A blank or "0" BillTypeID adds no
        /// type condition. GetList gets 0 as the flag after the field name, where most searches
        /// here pass 1.
        /// </summary>
        private string SearchBillBuy(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            string strName = "";
            strSql.Append(" and isnull(IsDelete,0) = 0 and isnull(OrganCode,'') = '" + Bp.LoginOrganCode + "' ");
            if (Data.Columns.Contains("BillKind"))
            {
                if (dr["BillKind"] != null)
                {
                    if (dr["BillKind"].ToString() != "" && dr["BillKind"].ToString() != "全部")
                    {
                        strSql.Append(" and BillKind = " + AppGlobal.StrToInt(dr["BillKind"].ToString()) + " ");
                    }
                }
            }
            if (Data.Columns.Contains("BillTypeID"))
            {
                if (dr["BillTypeID"] != null)
                {
                    if (dr["BillTypeID"].ToString() != "" && dr["BillTypeID"].ToString() != "0")
                    {
                        strSql.Append(" and BillTypeID = " + AppGlobal.StrToLong(dr["BillTypeID"].ToString()) + " ");
                    }
                }
            }
            string comms = "";
            if (Data.Columns.Contains("CommID"))
            {
                if (!string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    comms = dr["CommID"].ToString();
                    strSql.Append(" and CommID in (" + SqlIdList(comms) + ")");
                }
            }
            strName = "view_HSPR_BillBuy_Filter";
            new BasePage().LoginExcelSQL = strSql.ToString();
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillBuyID", 0, strName, "BillBuyID");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// Lists issued bill ranges from view_HSPR_BillData_Filter. The filters are organisation,
        /// community, kind, type, number range, bill number, an IssueDate range assembled from
        /// year, month and day parts, and receiver name. When CommID is given it also chooses the
        /// connection string at the end.
        /// </summary>
        private string SearchBillData(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            string strName = "";
            strSql.Append(" and isnull(IsDelete,0) = 0 and isnull(OrganCode,'') = '" + Bp.LoginOrganCode + "' ");
            if (Data.Columns.Contains("CommID"))
            {
                if (dr["CommID"] != null)
                {
                    if (dr["CommID"].ToString() != "" && dr["CommID"].ToString() != "0")
                    {
                        // Here CommID is a single number through StrToInt, not a list. Blank and
                        // "0" both skip the condition.
                        strSql.Append(" and CommID = " + AppGlobal.StrToInt(dr["CommID"].ToString()) + " ");
                    }
                }
            }
            if (Data.Columns.Contains("BillKind"))
            {
                if (dr["BillKind"] != null)
                {
                    if (dr["BillKind"].ToString() != "" && dr["BillKind"].ToString() != "全部")
                    {
                        strSql.Append(" and BillKind = " + AppGlobal.StrToInt(dr["BillKind"].ToString()) + " ");
                    }
                }
            }
            long lStrBillTypeID = 0;
            if (Data.Columns.Contains("BillTypeID"))
            {
                if (dr["BillTypeID"] != null)
                {
                    if (dr["BillTypeID"].ToString() != "" && dr["BillTypeID"].ToString() != "0")
                    {
                        lStrBillTypeID = AppGlobal.StrToLong(dr["BillTypeID"].ToString());
                        strSql.Append(" and BillTypeID = " + lStrBillTypeID.ToString() + " ");
                    }
                }
            }
            int iStrBeginNum = 0;
            int iStrEndNum = 0;
            if (Data.Columns.Contains("BeginNum"))
            {
                iStrBeginNum = AppGlobal.StrToInt(dr["BeginNum"].ToString());
            }
            if (Data.Columns.Contains("EndNum"))
            {
                iStrEndNum = AppGlobal.StrToInt(dr["EndNum"].ToString());
            }
            // With both numbers, a range matches when either number lies inside its BeginNum to
            // EndNum span. With only one number, that number must lie inside. For example,
            // BeginNum 100 and EndNum 0 add only "And 100 between BeginNum and EndNum", and a
            // range of 120 to 200 matches 100 and 150 through the 150 test. Zero or negative
            // values count as not given.
            if (iStrBeginNum > 0 && iStrEndNum > 0)
            {
                strSql.Append(" And (" + AppGlobal.ChkStr(iStrBeginNum.ToString()) + " between BeginNum and EndNum or " + AppGlobal.ChkStr(iStrEndNum.ToString()) + " between BeginNum and EndNum )");
            }
            else
            {
                if (iStrBeginNum > 0)
                {
                    strSql.Append(" And " + AppGlobal.ChkStr(iStrBeginNum.ToString()) + " between BeginNum and EndNum ");
                }
                if (iStrEndNum > 0)
                {
                    strSql.Append(" And " + AppGlobal.ChkStr(iStrEndNum.ToString()) + " between BeginNum and EndNum ");
                }

            }

            if (Data.Columns.Contains("BillsSign"))
            {
                if (dr["BillsSign"] != null)
                {
                    if (dr["BillsSign"].ToString() != "")
                    {
                        // The bill number is first looked up as an exact, trimmed match in the
                        // bill-use records, limited to the chosen type when there is one, on
                        // Bp.LoginSQLConnStr. Each record found is then turned into a test that
                        // its number lies between a range's BeginSign and EndSign for its type.
                        string strSqlExUse = " and BillsSign = '" + AppGlobal.ChkStr(dr["BillsSign"].ToString().Trim()) + "' ";
                        if (lStrBillTypeID != 0)
                        {
                            strSqlExUse += " and BillTypeID = " + lStrBillTypeID.ToString() + " ";
                        }

                        DBComTables.Charges.TbHSPRBillUse mTbHSPRBillUse = new DBComTables.Charges.TbHSPRBillUse();
                        mTbHSPRBillUse.SQLEx = strSqlExUse;

                        DataTable dtCheck = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_BillUse_Base_Filter(ref mTbHSPRBillUse);

                        // The seed (1=0) is false. If the lookup finds nothing, the clause becomes
                        // "and ( (1=0) )" and the search returns no rows rather than ignoring the
                        // bill number. Each record found adds " or (...)".
                        string strSqlEx = " (1=0) ";
                        int i = 0;
                        foreach (DataRow dr1 in dtCheck.Rows)
                        {
                            i++;
                            long lBillTypeID = AppGlobal.StrToLong(dr1["BillTypeID"].ToString());
                            string strBillsSign = dr1["BillsSign"].ToString();

                            strSqlEx += " or (BillTypeID = " + lBillTypeID.ToString() + " and '" + SqlEscape(strBillsSign) + "' between BeginSign and EndSign) ";

                            // i is raised before the test, so the loop stops after the eleventh
                            // record and at most eleven alternatives are added.
                            if (i > 10)
                            {
                                break;
                            }
                        }

                        dtCheck.Dispose();
                        strSql.Append("  and ( " + strSqlEx + " )");
                    }
                }
            }

            // nYear1 through nDay2 are read without Columns.Contains, so all six columns must
            // exist. CheckDateTime gets the first date with 0:0:0 and the second with 23:59:59, so
            // the end day is covered whole. The IssueDate range is added only when both results
            // are non-empty.
            int iStrYear1 = AppGlobal.StrToInt(dr["nYear1"].ToString());
            int iStrMonth1 = AppGlobal.StrToInt(dr["nMonth1"].ToString());
            int iStrDay1 = AppGlobal.StrToInt(dr["nDay1"].ToString());

            string strDateTime1 = AppGlobal.CheckDateTime(iStrYear1.ToString(), iStrMonth1.ToString(), iStrDay1.ToString(), "0", "0", "0");

            int iStrYear2 = AppGlobal.StrToInt(dr["nYear2"].ToString());
            int iStrMonth2 = AppGlobal.StrToInt(dr["nMonth2"].ToString());
            int iStrDay2 = AppGlobal.StrToInt(dr["nDay2"].ToString());

            string strDateTime2 = AppGlobal.CheckDateTime(iStrYear2.ToString(), iStrMonth2.ToString(), iStrDay2.ToString(), "23", "59", "59");

            if (strDateTime1 != "" && strDateTime2 != "")
            {
                strSql.Append(" and IssueDate between '" + strDateTime1 + "' and '" + strDateTime2 + "' ");
            }
            if (Data.Columns.Contains("ReceiveUserName"))
            {
                if (dr["ReceiveUserName"] != null)
                {
                    if (dr["ReceiveUserName"].ToString() != "")
                    {
                        // No % signs are added here, so the name matches whole unless the value
                        // holds its own wildcards. SearchBillData1 and SearchBillData2 wrap the
                        // name in % instead.
                        strSql.Append(" and ReceiveUserName like '" + AppGlobal.ChkStr(dr["ReceiveUserName"].ToString()) + "' ");
                    }
                }
            }
            string connstr = Bp.LoginSQLConnStr;
            string strCommIds = "";
            if (Data.Columns.Contains("CommID"))
            {
                if (!string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    strCommIds = dr["CommID"].ToString();
                    // The raw CommID text and Bp.LoginCorpID go to
                    // Libraries.核心.Burst.GetCommBurstConnectonStr, and the query then runs on the
                    // string it returns instead of Bp.LoginSQLConnStr.
                    connstr = Libraries.核心.Burst.GetCommBurstConnectonStr(strCommIds, Bp.LoginCorpID);
                }
            }
            strName = "view_HSPR_BillData_Filter";
            new BasePage().LoginExcelSQL = strSql.ToString();
            ds = BaseGetData.GetList(connstr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillID", 1, strName, "BillID");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// Deletes one issued bill range by BillID through HSPR_BillData_Base_Delete and logs the
        /// id. It uses the same "true|" or "false|" plus err.ToString() replies as DeleteBillType.
        /// </summary>
        private string DeleteBillData(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            string strBillID = "";
            try
            {
                if (Data.Columns.Contains("BillID"))
                {
                    if (dr["BillID"] != null && dr["BillID"].ToString() != "")
                    {
                        strBillID = dr["BillID"].ToString();
                    }
                }
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_BillData_Base_Delete(AppGlobal.StrToLong(strBillID));
                Bp.WriteLog("票据发放信息", "删除　" + strBillID + "　票据发放信息", "");
                return "true|删除成功！";
            }
            catch (Exception err)
            {
                return "false|" + err.ToString();
            }
        }

        /// <summary>
        /// Returns the purchase rows from HSPR_BillBuy_SearchNoIssue for one BillTypeID, without
        /// paging, as JSON from DataTableToEasyUiJson. BillTypeID is read directly, so the column
        /// must exist.
        /// </summary>
        private string SearchNoIssue(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            DataTable dt = new DataTable();
            long lBillTypeID = AppGlobal.StrToLong(dr["BillTypeID"].ToString());
            dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_BillBuy_SearchNoIssue(lBillTypeID);
            json = JSONHelper.DataTableToEasyUiJson(dt);
            return json;
        }
        /// <summary>
        /// Lists statistics rows from view_HSPR_BillStatist_Filter for the login user code and
        /// Bp.LoginOrganCorp. A CommID list narrows the rows through SqlIdList. The same list, as
        /// received, also chooses the connection through GetCommBurstConnectonStr. GetList gets 0
        /// as its flag.
        /// </summary>
        private string SearchBillStatist(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            string strName = "";
            strSql.Append(" and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' and OrganCode = '" + AppGlobal.ChkStr(Bp.LoginOrganCorp) + "' ");
            
           

            strName = "view_HSPR_BillStatist_Filter";
            new BasePage().LoginExcelSQL = strSql.ToString();

            string connstr = Bp.LoginSQLConnStr;
            string comms = "";
            if (Data.Columns.Contains("CommID"))
            {
                if (!string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    comms = dr["CommID"].ToString();
                    strSql.Append(" and CommID in (" + SqlIdList(comms) + ")");
                    connstr = Libraries.核心.Burst.GetCommBurstConnectonStr(comms, Bp.LoginCorpID);
                }
            }
            ds = BaseGetData.GetList(connstr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "StatID", 0, strName, "StatID");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// Lists the detail lines of one receipt from view_HSPR_FeesConSignDetail_Filter, skipping
        /// deleted lines. A non-zero CommID both filters the rows and picks the connection. Without
        /// one, the query runs on Bp.LoginSQLConnStr with no community condition. ReceID is read
        /// directly and must be present.
        /// </summary>
        private string SearchFeesReceipts(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            string strName = "";
            int iCommID = 0;

            if (Data.Columns.Contains("CommID"))
            {
                iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
            }
            if (iCommID != 0)
            {
                strSql.Append(" and CommID = " + AppGlobal.ChkStr(iCommID.ToString()) + " ");
            }

            strSql.Append(" and isnull(IsDelete,0) = 0  and ReceID = " + AppGlobal.StrToLong(dr["ReceID"].ToString()) + " ");


            strName = "view_HSPR_FeesConSignDetail_Filter";

            string connstr = Bp.LoginSQLConnStr;
            if (iCommID != 0)
            {
                connstr = Libraries.核心.Burst.GetCommBurstConnectonStr(iCommID.ToString(), Bp.LoginCorpID);
            }
            ds = BaseGetData.GetList(connstr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RecdID", 1, strName, "RecdID");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// Has the same shape as SearchFeesReceipts, on view_HSPR_PreCostsDetail_Filter and limited
        /// to SourceType 2. Because isnull counts a null source as 0, rows with no source are
        /// excluded.
        /// </summary>
        private string SearchPreCostsDetail(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            string strName = "";
            int iCommID = 0;

            if (Data.Columns.Contains("CommID"))
            {
                iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
            }
            if (iCommID != 0)
            {
                strSql.Append(" and CommID = " + AppGlobal.ChkStr(iCommID.ToString()) + " ");
            }

            strSql.Append("  and isnull(IsDelete,0) = 0 and isnull(SourceType,0) = 2 and ReceID = " + AppGlobal.StrToLong(dr["ReceID"].ToString()) + " ");

            strName = "view_HSPR_PreCostsDetail_Filter";
            
            string connstr = Bp.LoginSQLConnStr;
            if (iCommID != 0)
            {
                connstr = Libraries.核心.Burst.GetCommBurstConnectonStr(iCommID.ToString(), Bp.LoginCorpID);
            }
            ds = BaseGetData.GetList(connstr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RecdID", 1, strName, "RecdID");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// Has the same shape as SearchFeesReceipts, on view_HSPR_RefundFees_Filter, with RefundID
        /// as both field and key argument.
        /// </summary>
        private string SearchRefundFees(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            string strName = "";
            int iCommID = 0;

            if (Data.Columns.Contains("CommID"))
            {
                iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
            }
            if (iCommID != 0)
            {
                strSql.Append(" and CommID = " + AppGlobal.ChkStr(iCommID.ToString()) + " ");
            }

            strSql.Append("  and isnull(IsDelete,0) = 0 and ReceID = " + AppGlobal.StrToLong(dr["ReceID"].ToString()) + " ");

            strName = "view_HSPR_RefundFees_Filter";

            string connstr = Bp.LoginSQLConnStr;
            if (iCommID != 0)
            {
                connstr = Libraries.核心.Burst.GetCommBurstConnectonStr(iCommID.ToString(), Bp.LoginCorpID);
            }
            ds = BaseGetData.GetList(connstr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RefundID", 1, strName, "RefundID");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        //HSPR_AdvanceFeesDetail
        private string SearchAdvanceFeesDetail(DataTable Data)
        {
            // Has the same shape on view_HSPR_AdvanceFeesDetail_Filter, but adds no IsDelete
            // condition, unlike the three detail searches above.
            string json = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            string strName = "";
            int iCommID = 0;

            if (Data.Columns.Contains("CommID"))
            {
                iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
            }
            if (iCommID != 0)
            {
                strSql.Append(" and CommID = " + AppGlobal.ChkStr(iCommID.ToString()) + " ");
            }
            strSql.Append(" and ReceID = " + AppGlobal.StrToLong(dr["ReceID"].ToString()) + " ");
            strName = "view_HSPR_AdvanceFeesDetail_Filter";

            string connstr = Bp.LoginSQLConnStr;
            if (iCommID != 0)
            {
                connstr = Libraries.核心.Burst.GetCommBurstConnectonStr(iCommID.ToString(), Bp.LoginCorpID);
            }
            ds = BaseGetData.GetList(connstr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RecdID", 1, strName, "RecdID");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// Deletes one bill-use record by IID on the main charge connection. BillsSign is read only
        /// for the log text. A missing or blank IID leaves strIID empty, and that empty string
        /// still goes through StrToLong to the delete call.
        /// </summary>
        private string deleteBillssue(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            string strIID = "";
            string strBillsSign = "";
            try
            {
                if (Data.Columns.Contains("IID"))
                {
                    if (dr["IID"] != null && dr["IID"].ToString() != "")
                    {
                        strIID = dr["IID"].ToString();
                    }
                }
                if (Data.Columns.Contains("BillsSign"))
                {
                    if (dr["BillsSign"] != null && dr["BillsSign"].ToString() != "")
                    {
                        strBillsSign = dr["BillsSign"].ToString();
                    }
                }
                
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUse_Base_Delete(AppGlobal.StrToLong(strIID));
                Bp.WriteLog("票据登记", "删除票据的使用　" + strBillsSign + "　票据发放信息", "");
                return "true|删除成功！";
            }
            catch (Exception err)
            {
                return "false|" + err.ToString();
            }
        }

        /// <summary>
        /// AllData holds JSON that JSONHelper.JsonToDataTable turns into rows, and each row's IID
        /// is deleted in turn; no log entry is written. Every delete is a separate call with no
        /// transaction around the loop. If one throws, the loop stops, earlier deletes are not
        /// undone here, and the reply is "false|" plus the exception text.
        /// </summary>
        private string deleteAllBillssue(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            string strIID = "";

            try
            {
                DataTable dt = JSONHelper.JsonToDataTable(dr["AllData"].ToString());
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr1 in dt.Rows)
                    {
                        strIID = dr1["IID"].ToString();
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUse_Base_Delete(AppGlobal.StrToLong(strIID));
                    }
                }
                return "true|删除成功！";
            }
            catch (Exception err)
            {
                return "false|" + err.ToString();
            }
        }


        /// <summary>
        /// Lists issued bill ranges of the login community from view_HSPR_BillData_Filter on the
        /// main charge connection. The filters are kind, type, receiver name matched anywhere,
        /// number range, issue-date bounds, usage state, bill number and original bill number.
        /// </summary>
        private string SearchBillData1(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            string strName = "";
            strSql.Append(" and isnull(IsDelete,0) = 0 and CommID = " + Bp.LoginCommID + " ");
            if (Data.Columns.Contains("BillKind"))
            {
                if (dr["BillKind"] != null)
                {
                    if (dr["BillKind"].ToString() != "" && dr["BillKind"].ToString() != "全部")
                    {
                        strSql.Append(" and BillKind = " + AppGlobal.StrToInt(dr["BillKind"].ToString()) + " ");
                    }
                }
            }
            long lStrBillTypeID = 0;
            if (Data.Columns.Contains("BillTypeID"))
            {
                if (dr["BillTypeID"] != null)
                {
                    if (dr["BillTypeID"].ToString() != "" && dr["BillTypeID"].ToString() != "0")
                    {
                        lStrBillTypeID = AppGlobal.StrToLong(dr["BillTypeID"].ToString());
                        strSql.Append(" and BillTypeID = " + lStrBillTypeID.ToString() + " ");
                    }
                }
            }
            if (Data.Columns.Contains("ReceiveUserName"))
            {
                if (dr["ReceiveUserName"] != null)
                {
                    if (dr["ReceiveUserName"].ToString() != "")
                    {
                        strSql.Append(" And ReceiveUserName like '%" + AppGlobal.ChkStr(dr["ReceiveUserName"].ToString().Trim()) + "%' ");
                    }
                }
            }



            int iStrBeginNum = 0;
            int iStrEndNum = 0;
            if (Data.Columns.Contains("BeginNum"))
            {
                iStrBeginNum = AppGlobal.StrToInt(dr["BeginNum"].ToString());
            }
            if (Data.Columns.Contains("EndNum"))
            {
                iStrEndNum = AppGlobal.StrToInt(dr["EndNum"].ToString());
            }
            // Uses the same number-range rule as SearchBillData: either number inside the span
            // when both are given, otherwise the one given.
            if (iStrBeginNum > 0 && iStrEndNum > 0)
            {
                strSql.Append(" And (" + AppGlobal.ChkStr(iStrBeginNum.ToString()) + " between BeginNum and EndNum or " + AppGlobal.ChkStr(iStrEndNum.ToString()) + " between BeginNum and EndNum )");
            }
            else
            {
                if (iStrBeginNum > 0)
                {
                    strSql.Append(" And " + AppGlobal.ChkStr(iStrBeginNum.ToString()) + " between BeginNum and EndNum ");
                }
                if (iStrEndNum > 0)
                {
                    strSql.Append(" And " + AppGlobal.ChkStr(iStrEndNum.ToString()) + " between BeginNum and EndNum ");
                }

            }
            if (Data.Columns.Contains("BeginIssueDate"))
            {
                if (dr["BeginIssueDate"] != null)
                {
                    if (dr["BeginIssueDate"].ToString() != "")
                    {
                        // datediff(day, start, IssueDate) >= 0 keeps rows issued on or after the
                        // start day at any time of day. The end test <= 0 keeps rows on or before
                        // the end day. Both bounds are therefore whole days, and either may be
                        // given alone.
                        strSql.Append(" and datediff(day,'" + AppGlobal.StrDateToDate(dr["BeginIssueDate"].ToString()) + "',IssueDate) >= 0 ");
                    }
                }
            }
            if (Data.Columns.Contains("EndIssueDate"))
            {
                if (dr["EndIssueDate"] != null)
                {
                    if (dr["EndIssueDate"].ToString() != "")
                    {
                        strSql.Append(" and datediff(day,'" + AppGlobal.StrDateToDate(dr["EndIssueDate"].ToString()) + "',IssueDate) <= 0 ");
                    }
                }
            }

            // RdoValue is read without a column check and picks a usage state by comparing
            // HasCheckCount with HasCount, with nulls as 0. With HasCount 5, a HasCheckCount of 5
            // is all used, 3 is partly used and 0 is unused. Any other value adds no condition.
            string strRdoValue = dr["RdoValue"].ToString();

            if (strRdoValue == "IsUsedYesAll")
            {
                strSql.Append(" And isnull(HasCheckCount,0) > 0 and isnull(HasCheckCount,0) >= isnull(HasCount,0) ");
            }//全部已使用
            else if (strRdoValue == "IsUsedYesHalf")
            {
                strSql.Append(" And isnull(HasCheckCount,0) > 0 and isnull(HasCheckCount,0) < isnull(HasCount,0) ");
            }//部分已使用
            else if (strRdoValue == "IsUsedNo")
            {
                strSql.Append(" And isnull(HasCheckCount,0) = 0 ");
            }//未使用

            if (Data.Columns.Contains("BillsSign"))
            {
                if (dr["BillsSign"] != null)
                {
                    if (dr["BillsSign"].ToString() != "")
                    {
                        // This lookup runs on the main charge connection and accepts use records
                        // of the login community or of CommID 0. SearchBillData runs its lookup on
                        // the login connection with no community filter.
                        string strSqlExUse = " and (CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " or CommID = 0) ";
                        strSqlExUse += "  and BillsSign = '" + AppGlobal.ChkStr(dr["BillsSign"].ToString().Trim()) + "' ";
                        if (lStrBillTypeID != 0)
                        {
                            strSqlExUse += " and BillTypeID = " + lStrBillTypeID.ToString() + " ";
                        }

                        DBComTables.Charges.TbHSPRBillUse mTbHSPRBillUse = new DBComTables.Charges.TbHSPRBillUse();
                        mTbHSPRBillUse.SQLEx = strSqlExUse;

                        DataTable dtCheck = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUse_Base_Filter(ref mTbHSPRBillUse);

                        string strSqlEx = " (1=0) ";
                        int i = 0;
                        foreach (DataRow dr1 in dtCheck.Rows)
                        {
                            i++;
                            long lBillTypeID = AppGlobal.StrToLong(dr1["BillTypeID"].ToString());
                            string strBillsSign = dr1["BillsSign"].ToString();

                            strSqlEx += " or (BillTypeID = " + lBillTypeID.ToString() + " and '" + SqlEscape(strBillsSign) + "' between BeginSign and EndSign) ";

                            if (i > 10)
                            {
                                break;
                            }
                        }

                        dtCheck.Dispose();
                        strSql.Append("  and ( " + strSqlEx + " )");
                    }
                }
            }

            //以下判断票据使用情况中原票号开的票据
            if (Data.Columns.Contains("OldBillsSign"))
            {
                // Looks up replacement records for the original bill number. Exactly one match
                // narrows the list to that record's new BillsSign. Two or more matches, or none,
                // fall back to comparing the OldBillsSigns column with the number as typed.
                if (dr["OldBillsSign"] != null)
                {
                    if (dr["OldBillsSign"].ToString() != "")
                    {
                        string strSqlExUse = " and (CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " or CommID = 0) ";
                        strSqlExUse += " and OldBillsSign = '" + AppGlobal.ChkStr(dr["OldBillsSign"].ToString().Trim()) + "' ";
                        if (lStrBillTypeID != 0)
                        {
                            strSqlExUse += "  and BillTypeID = " + AppGlobal.ChkStr(lStrBillTypeID.ToString()) + " ";
                        }

                        DBComTables.Charges.TbHSPRBillUseInstead mTbHSPRBillUse = new DBComTables.Charges.TbHSPRBillUseInstead();
                        mTbHSPRBillUse.SQLEx = strSqlExUse;

                        DataTable dtCheck = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUseInstead_Base_Filter(ref mTbHSPRBillUse);

                        if (dtCheck.Rows.Count > 0)
                        {
                            DataRow dr1 = dtCheck.Rows[0];
                            if (dtCheck.Rows.Count > 1)
                            {
                                strSql.Append(" and OldBillsSigns = '" + AppGlobal.ChkStr(dr["OldBillsSign"].ToString()) + "' ");
                            }
                            else
                            {
                                strSql.Append(" and BillsSign = '" + AppGlobal.ChkStr(dr1["BillsSign"].ToString()) + "' ");
                            }
                        }
                        else
                        {
                            strSql.Append(" and OldBillsSigns = '" + AppGlobal.ChkStr(dr["OldBillsSign"].ToString()) + "' ");
                        }
                        dtCheck.Dispose();
                    }
                }
            }

            strName = "view_HSPR_BillData_Filter";
            new BasePage().LoginExcelSQL = strSql.ToString();
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillID", 1, strName, "BillID");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// Lists bill-use records of the login community from view_HSPR_BillUse_Filter, passing
        /// BillsSign as the field, 0 as the flag and IID as the key. pageCount and recordCount are
        /// declared inline in the GetList call.
        /// </summary>
        private string SearchBillUse(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
           
            string strName = "";
            strSql.Append(" and CommID = " + Bp.LoginCommID + " ");
            if (Data.Columns.Contains("BillID"))
            {
                if (dr["BillID"] != null)
                {
                    if (dr["BillID"].ToString() != "")
                    {
                        strSql.Append(" and BillID = " + AppGlobal.StrToLong(dr["BillID"].ToString()) + " ");
                    }
                }
            }
            long lStrBillTypeID = 0;
            if (Data.Columns.Contains("BillTypeID"))
            {
                if (dr["BillTypeID"] != null)
                {
                    if (dr["BillTypeID"].ToString() != "" && dr["BillTypeID"].ToString() != "0")
                    {
                        lStrBillTypeID = AppGlobal.StrToLong(dr["BillTypeID"].ToString());
                        strSql.Append(" and BillTypeID = " + lStrBillTypeID.ToString() + " ");
                    }
                }
            }
            if (Data.Columns.Contains("BillsSign1"))
            {
                if (dr["BillsSign1"] != null)
                {
                    if (dr["BillsSign1"].ToString() != "")
                    {
                        // BillsSign1 and BillsSign2 become numbers that bound BillSNum from below
                        // and above, and either may be given alone. For example, 100 and 150 give
                        // "BillSNum >= 100" and "BillSNum <= 150".
                        strSql.Append(" and BillSNum >= " + AppGlobal.StrToLong(dr["BillsSign1"].ToString()) + " ");
                    }
                }
            }
            if (Data.Columns.Contains("BillsSign2"))
            {
                if (dr["BillsSign2"] != null)
                {
                    if (dr["BillsSign2"].ToString() != "")
                    {
                        strSql.Append(" and BillSNum <= " + AppGlobal.StrToLong(dr["BillsSign2"].ToString()) + " ");
                    }
                }
            }
            if (Data.Columns.Contains("BillsSign"))
            {
                if (dr["BillsSign"] != null)
                {
                    if (dr["BillsSign"].ToString() != "")
                    {
                        strSql.Append(" and BillsSign like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["BillsSign"].ToString())) + "%' ");
                    }
                }
            }
            if (Data.Columns.Contains("IsDel"))
            {
                if (dr["IsDel"] != null)
                {
                    if (dr["IsDel"].ToString() != "")
                    {
                        // An IsDel of "1" keeps rows with BillUseCase -1. Any other non-empty
                        // value keeps every row whose BillUseCase is not -1. Blank adds nothing.
                        if (dr["IsDel"].ToString() == "1")
                        {
                            strSql.Append(" and BillUseCase = -1 ");
                        }
                        else
                        {
                            strSql.Append(" and BillUseCase <> -1 ");
                        }
                    }
                }
            }

            //以下判断票据使用情况中原票号开的票据
            if (Data.Columns.Contains("OldBillsSign"))
            {
                if (dr["OldBillsSign"] != null)
                {
                    if (dr["OldBillsSign"].ToString() != "")
                    {
                        // Unlike the lookups in SearchBillData1 and SearchBillData2, this one
                        // always adds BillTypeID, as 0 when no type was chosen. It also accepts
                        // only the login community, not CommID 0.
                        string strSqlExUse =  " and CommID = " + Bp.LoginCommID + " ";
                        strSqlExUse += " and BillTypeID = " + AppGlobal.ChkStr(lStrBillTypeID.ToString()) + " ";
                        strSqlExUse += " and OLdBillsSign = '" + AppGlobal.ChkStr(dr["OldBillsSign"].ToString()) + "' ";

                        DBComTables.Charges.TbHSPRBillUseInstead mTbHSPRBillUse = new DBComTables.Charges.TbHSPRBillUseInstead();
                        mTbHSPRBillUse.SQLEx = strSqlExUse;

                        DataTable dtCheck = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUseInstead_Base_Filter(ref mTbHSPRBillUse);

                        if (dtCheck.Rows.Count > 0)
                        {
                            DataRow dr1 = dtCheck.Rows[0];
                            if (dtCheck.Rows.Count > 1)
                            {
                                strSql.Append(" and OldBillsSigns = '" + AppGlobal.ChkStr(dr["OldBillsSign"].ToString()) + "' ");
                            }
                            else
                            {
                                strSql.Append(" and BillsSign = '" + AppGlobal.ChkStr(dr1["BillsSign"].ToString()) + "' ");
                            }
                        }
                        else
                        {
                            strSql.Append(" and OldBillsSigns = '" + AppGlobal.ChkStr(dr["OldBillsSign"].ToString()) + "' ");
                        }
                        dtCheck.Dispose();
                    }
                }
            }

            strName = "view_HSPR_BillUse_Filter";
            new BasePage().LoginExcelSQL = strSql.ToString();
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out Int32 pageCount, out Int32 recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillsSign", 0, strName, "IID");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// Lists issued bill ranges across the organisation: OrganCode must start with
        /// Bp.LoginOrganCorp through a prefix LIKE. An optional CommID narrows to one community and
        /// switches the connection. The remaining filters follow SearchBillData1, plus an IsUseOver
        /// filter on HasNotUsedCount.
        /// </summary>
        private string SearchBillData2(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            string strName = "";
            int iCommID = 0;

            if (Data.Columns.Contains("CommID"))
            {
                iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
            }
            strSql.Append(" and isnull(IsDelete,0) = 0 and isnull(OrganCode,'') like '" + Bp.LoginOrganCorp + "%' ");
            if (iCommID != 0)
            {
                strSql.Append(" and CommID = " + AppGlobal.ChkStr(iCommID.ToString()) + " ");
            }
            if (Data.Columns.Contains("BillKind"))
            {
                if (dr["BillKind"] != null)
                {
                    if (dr["BillKind"].ToString() != "" && dr["BillKind"].ToString() != "全部")
                    {
                        strSql.Append(" and BillKind = " + AppGlobal.StrToInt(dr["BillKind"].ToString()) + " ");
                    }
                }
            }
            long lStrBillTypeID = 0;
            if (Data.Columns.Contains("BillTypeID"))
            {
                if (dr["BillTypeID"] != null)
                {
                    if (dr["BillTypeID"].ToString() != "" && dr["BillTypeID"].ToString() != "0")
                    {
                        lStrBillTypeID = AppGlobal.StrToLong(dr["BillTypeID"].ToString());
                        strSql.Append(" and BillTypeID = " + lStrBillTypeID.ToString() + " ");
                    }
                }
            }
            int iStrBeginNum = 0;
            int iStrEndNum = 0;
            if (Data.Columns.Contains("BeginNum"))
            {
                iStrBeginNum = AppGlobal.StrToInt(dr["BeginNum"].ToString());
            }
            if (Data.Columns.Contains("EndNum"))
            {
                iStrEndNum = AppGlobal.StrToInt(dr["EndNum"].ToString());
            }
            if (iStrBeginNum > 0 && iStrEndNum > 0)
            {
                strSql.Append(" And (" + AppGlobal.ChkStr(iStrBeginNum.ToString()) + " between BeginNum and EndNum or " + AppGlobal.ChkStr(iStrEndNum.ToString()) + " between BeginNum and EndNum )");
            }
            else
            {
                if (iStrBeginNum > 0)
                {
                    strSql.Append(" And " + AppGlobal.ChkStr(iStrBeginNum.ToString()) + " between BeginNum and EndNum ");
                }
                if (iStrEndNum > 0)
                {
                    strSql.Append(" And " + AppGlobal.ChkStr(iStrEndNum.ToString()) + " between BeginNum and EndNum ");
                }

            }

            if (Data.Columns.Contains("BillsSign"))
            {
                if (dr["BillsSign"] != null)
                {
                    if (dr["BillsSign"].ToString() != "")
                    {
                        string strSqlExUse = " and (CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " or CommID = 0) ";
                        strSqlExUse += "  and BillsSign = '" + AppGlobal.ChkStr(dr["BillsSign"].ToString().Trim()) + "' ";
                        if (lStrBillTypeID != 0)
                        {
                            strSqlExUse += " and BillTypeID = " + lStrBillTypeID.ToString() + " ";
                        }

                        DBComTables.Charges.TbHSPRBillUse mTbHSPRBillUse = new DBComTables.Charges.TbHSPRBillUse();
                        mTbHSPRBillUse.SQLEx = strSqlExUse;

                        // The bill-use lookup runs on Bp.LoginSQLConnStr even when a CommID later
                        // switches the main query to the connection from GetCommBurstConnectonStr.
                        DataTable dtCheck = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_BillUse_Base_Filter(ref mTbHSPRBillUse);

                        string strSqlEx = " (1=0) ";
                        int i = 0;
                        foreach (DataRow dr1 in dtCheck.Rows)
                        {
                            i++;
                            long lBillTypeID = AppGlobal.StrToLong(dr1["BillTypeID"].ToString());
                            string strBillsSign = dr1["BillsSign"].ToString();

                            strSqlEx += " or (BillTypeID = " + lBillTypeID.ToString() + " and '" + SqlEscape(strBillsSign) + "' between BeginSign and EndSign) ";

                            if (i > 10)
                            {
                                break;
                            }
                        }

                        dtCheck.Dispose();
                        strSql.Append("  and ( " + strSqlEx + " )");
                    }
                }
            }
            // RdoValue is read directly, so the column must exist. It maps to the same three usage
            // states as in SearchBillData1.
            string strRdoValue = dr["RdoValue"].ToString();

            if (strRdoValue == "IsUsedYesAll")
            {
                strSql.Append(" And isnull(HasCheckCount,0) > 0 and isnull(HasCheckCount,0) >= isnull(HasCount,0) ");
            }//全部已使用
            else if (strRdoValue == "IsUsedYesHalf")
            {
                strSql.Append(" And isnull(HasCheckCount,0) > 0 and isnull(HasCheckCount,0) < isnull(HasCount,0) ");
            }//部分已使用
            else if (strRdoValue == "IsUsedNo")
            {
                strSql.Append(" And isnull(HasCheckCount,0) = 0 ");
            }//未使用

            if (Data.Columns.Contains("ReceiveUserName"))
            {
                if (dr["ReceiveUserName"] != null)
                {
                    if (dr["ReceiveUserName"].ToString() != "")
                    {
                        strSql.Append(" And ReceiveUserName like '%" + AppGlobal.ChkStr(dr["ReceiveUserName"].ToString().Trim()) + "%' ");
                    }
                }
            }
            if (Data.Columns.Contains("BeginIssueDate"))
            {
                if (dr["BeginIssueDate"] != null)
                {
                    if (dr["BeginIssueDate"].ToString() != "")
                    {
                        strSql.Append(" and datediff(day,'" + AppGlobal.StrDateToDate(dr["BeginIssueDate"].ToString()) + "',IssueDate) >= 0 ");
                    }
                }
            }
            if (Data.Columns.Contains("EndIssueDate"))
            {
                if (dr["EndIssueDate"] != null)
                {
                    if (dr["EndIssueDate"].ToString() != "")
                    {
                        strSql.Append(" and datediff(day,'" + AppGlobal.StrDateToDate(dr["EndIssueDate"].ToString()) + "',IssueDate) <= 0 ");
                    }
                }
            }

            string strIsUseOver = "";
            if (Data.Columns.Contains("IsUseOver"))
            {
                if (dr["IsUseOver"] != null)
                {
                    // An IsUseOver of "1" keeps ranges with HasNotUsedCount = 0. Any other value
                    // except blank and "0" keeps ranges with some bills left. "0" and blank add
                    // nothing.
                    if (dr["IsUseOver"].ToString() != "" && dr["IsUseOver"].ToString() != "0")
                    {
                        strIsUseOver = dr["IsUseOver"].ToString();
                        if (strIsUseOver == "1")
                        {
                            strSql.Append(" and HasNotUsedCount = 0 ");
                        }
                        else
                        {
                            strSql.Append(" and HasNotUsedCount > 0 ");
                        }
                    }
                }
            }

            strName = "view_HSPR_BillData_Filter";

            string connstr = Bp.LoginSQLConnStr;
            if (iCommID != 0)
            {
                connstr = Libraries.核心.Burst.GetCommBurstConnectonStr(iCommID.ToString(), Bp.LoginCorpID);
            }
            new BasePage().LoginExcelSQL = strSql.ToString();

            ds = BaseGetData.GetList(connstr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillID", 1, strName, "BillID");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal; for example
        /// AB'C becomes AB''C. Null gives an empty string. It leaves % and _ alone, so inside LIKE
        /// patterns those characters still act as wildcards.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only digits and commas, so "1, 2;x3" becomes "1,23": the space, semicolon and
        /// letter are removed and the digits on either side join. Null, or input with no digits or
        /// commas, gives an empty string.
        /// </summary>
        private static string SqlIdList(string value)
        {
            return value == null ? "" : Regex.Replace(value, "[^0-9,]", "");
        }
    }
}
