/*
 * Generates push batches of bill records, lists them and their entries, deletes them, and copies a
 * submitted batch into tables reached through LoginSQLK3MidConnStr. Operate reads the first row of
 * Data, puts the community id and the connection string into fields, and then dispatches on the
 * operation name. The two Cre operations have the business layer generate a batch and echo its
 * status. PushSub checks and submits a batch, then calls SendRec, which writes header rows before
 * entry rows in multi-row INSERTs of at most 50 rows and records the outcome on the batch.
 */
using System;
using System.Data;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Linq;
using Common;

namespace Libraries
{
    /// <summary>
    /// 推送企业金蝶账单
    /// </summary>
    public class UFJDYPushFees : PubInfo
    {
        /// <summary>
        /// 业务工厂
        /// </summary>
        BasePage Bp = new BasePage();
        /// <summary>
        /// 连接字符串
        /// </summary>
        string ContionString = "";
        /// <summary>
        /// Community id for the current call. Operate sets it before dispatching, and PushDueCre,
        /// PushChargeCre and LoadPushBatch read it through this field.
        /// </summary>
        int CommID = 0;
        /// <summary>
        /// 业务处理
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string sRet = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();

            // Only the first row of Data is read. An empty table throws here, before any operation
            // is chosen.
            DataRow mDr = Data.Rows[0];
            System.Text.StringBuilder mSb = new System.Text.StringBuilder();

            string slocal_CommID = "";
            if (Data.Columns.Contains("CommID")) { slocal_CommID = mDr["CommID"].ToString(); }
            CommID = AppGlobal.StrToInt(slocal_CommID);
            // Example: a missing or '0' CommID falls back to the login community, while '12' keeps
            // 12.
            if (CommID == 0) { CommID = AppGlobal.StrToInt(Bp.LoginCommID); }

            string sVID = "";
            if (Data.Columns.Contains("VID")) { sVID = mDr["VID"].ToString(); }
            // This VID is used by the delete branch; PushSub and LoadPushEntry read the VID column
            // again from their own row.
            long iVID = AppGlobal.StrToLong(sVID);

            ContionString = Bp.LoginSQLConnStr;

            // Operation names are matched case-sensitively, and an unknown name returns an empty
            // string.
            switch (OpType)
            {
                case "DueCre": // 生成
                    sRet = PushDueCre(Data);
                    break;
                case "ChargeCre": // 生成
                    sRet = PushChargeCre(Data);
                    break;
                case "PushSub": // 提交推送
                    sRet = PushSub(Data);
                    break;
                case "LoadPushBatch": // 加载
                    sRet = LoadPushBatch(Data);
                    break;
                case "LoadPushEntry": // 加载
                    sRet = LoadPushEntry(Data);
                    break;
                case "delete":
                    // A missing or zero VID returns the 'nothing to delete' reply without calling
                    // the delete.
                    if(iVID > 0)
                    {
                        // No try block surrounds this call, so an exception from the batch delete
                        // propagates out of Operate.
                        new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Batch_Delete(iVID);
                        sRet = "true|删除成功";
                    }
                    else
                    {
                        sRet = "false|没有要删除的数据!";
                    }
                    break;
                default:
                    break;
            }

            return sRet;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Convert.ToString turns DBNull or null into an empty string, then single quotes are
            // doubled. For example, O'Neil becomes O''Neil. The caller must still wrap the result
            // in quotes.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 加载推送记录明细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadPushEntry(DataTable Data)
        {
            string sVID = "";
            DataRow dr = Data.Rows[0];
            if (Data.Columns.Contains("VID")) { sVID = dr["VID"].ToString(); }
            string sFBillNo = "";
            if (Data.Columns.Contains("FBillNo")) { sFBillNo = dr["FBillNo"].ToString(); }

            long iVID = AppGlobal.StrToLong(sVID);
            // Entries are filtered by their batch id. A non-numeric or missing id is converted by
            // StrToLong before it reaches the text.
            string mSqlWhere = " and VID = " + iVID.ToString() + " ";
            if (sFBillNo.ToString().Trim() != "")
            {
                // The bill number search is wrapped in % so that it matches anywhere in FBillNo.
                mSqlWhere += " And FBillNo like '%" + AppGlobal.ToWildcard(sFBillNo.ToString().Trim()) + "%'";
            }
            // When the VID column is missing or empty, the whole filter, including any bill number
            // condition, is replaced by the always-false 'and 1<0'. The grid then comes back empty
            // instead of listing entries from every batch.
            if (sVID == "")
            {
                mSqlWhere = " and 1<0";
            }
            // The final filter is stored on the page object before the query runs.
            Bp.LoginExcelSQL = mSqlWhere;
            int pageCount, recordCount;

            string sViewName = "view_UFJDYVoucher_Entry_Filter";
            // The page and rows columns are required; a missing column or non-numeric text throws.
            // Entries are sorted by FBillNo, then Entry_ID, with IID passed as the key column.
            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, mSqlWhere.ToString(),
                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "FBillNo,Entry_ID", 0,
                 sViewName, "IID");

            return JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 同步中间库
        /// </summary>
        /// <param name="iVID"></param>
        /// <returns></returns>
        private string SendRec(long iVID)
        {
            // The result code starts as '0' but always ends as '1' when the try block completes,
            // or '2' after an exception. A batch id with no batch row still ends as '1'.
            string mRetVal = "0";
            string mResultMsg = "";

            // The same VID filter selects the batch, its header rows and its entry rows.
            string mSqlWhere = " and VID = " + iVID.ToString() + " ";
            try
            {
                System.Data.DataTable local_UFJDYVoucher_Batch = new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Batch_Filter(mSqlWhere);
                if (local_UFJDYVoucher_Batch.Rows.Count > 0)
                {
                    // Only the first batch row is used; its StatType picks which set of target
                    // tables both switches below write to.
                    DataRow batchDr = local_UFJDYVoucher_Batch.Rows[0];
                    DataTable local_UFJDYVoucher_Head = new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Head_Filter(mSqlWhere);
                    DataTable local_UFJDYVoucher_Entry = new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Entry_Filter(mSqlWhere);
                    //判断账单类型对应的中间库表
                    string SDataType = batchDr["StatType"].ToString();
                    // Rows are buffered and flushed every 50. Worked example: 120 header rows give
                    // INSERTs of 50 and 50 inside the loop, and the remaining 20 rows go out in
                    // the flush after the switch.
                    int npageSize = 50;
                    int i = 0;
                    string sType;
                    // Declared outside the loop, so for a header row whose SType matches none of
                    // the listed values, FMitigate repeats the previous row's value, or is empty
                    // if no earlier row set it.
                    string sMitigate = "";
                    string sInsertHead = "";
                    string sValuesHead = "";
                    string sSqlHead = "";
                    string sInsertEntry = "";
                    string sValuesEntry = "";
                    string sSqlEntry = "";
                    StringBuilder mtmpSbHead = new StringBuilder("");
                    StringBuilder mtmpSbEntry = new StringBuilder("");
                    // StatType '1', '2' and '3' select the Mid_AR_Receivable, MId_AR_ReceiveBill
                    // and Mid_AR_RefundBill header inserts. Any other value writes no rows in
                    // either switch, and the batch is still marked '1'.
                    switch (SDataType)
                    {
                        case "1":
                            sInsertHead = "INSERT INTO Mid_AR_Receivable(FBillNo,FDate,FEndDate,FSETTLEORGID,FPAYORGID,FSALEORGID,FCURRENCYID,FBillTypeID,FCUSTOMERID,FSALEDEPTID,FRemark,FSign,FMitigate) VALUES ";
                            i = 0;
                            foreach (DataRow hdr in local_UFJDYVoucher_Head.Rows)
                            {
                                i += 1;
                                sType = hdr["SType"].ToString();
                                // Due rows get '否' in FMitigate, and WaivOffset or WaivOffsetDel
                                // rows get '是'.
                                if (sType == "Due")
                                {
                                    sMitigate = "否";
                                }
                                if (sType == "WaivOffset" || sType == "WaivOffsetDel")
                                {
                                    sMitigate = "是";
                                }
                                // Every text value passes through SqlText and is quoted. FSign is
                                // written as the literal '0' on each row.
                                sValuesHead = "('" + SqlText(hdr["FBillNo"]) + "','" + SqlText(hdr["FDate"]) + "','" + SqlText(hdr["FEndDate"]) + "','" + SqlText(hdr["FSettleOrgID"]) + "','"
                                    + SqlText(hdr["FPayOrgID"]) + "','" + SqlText(hdr["FSaleOrgID"]) + "','" + SqlText(hdr["FCurrencyID"]) + "','" + SqlText(hdr["FBillTypeID"]) + "','"
                                    + SqlText(hdr["FCustomerID"]) + "','" + SqlText(hdr["FSaleDeptID"]) + "','" + SqlText(hdr["FRemark"]) + "','0','" + sMitigate + "')";
                                // A comma is added only between value groups, giving 'INSERT ...
                                // VALUES (...),(...)'.
                                if (mtmpSbHead.ToString() != "")
                                {
                                    mtmpSbHead.Append("," + sValuesHead);
                                }
                                else
                                {
                                    mtmpSbHead.Append(sValuesHead);
                                }
                                // On every 50th row the buffered statement is sent and a fresh
                                // buffer is started, so each statement holds at most 50 value
                                // groups.
                                if (i % npageSize == 0)
                                {
                                    sSqlHead = sInsertHead + mtmpSbHead.ToString();
                                    mtmpSbHead = new StringBuilder("");
                                    // Each flush is its own ExecuteNonQuery call against
                                    // LoginSQLK3MidConnStr, not against ContionString.
                                    AppSqlHelper.ExecuteNonQuery(Bp.LoginSQLK3MidConnStr, CommandType.Text, sSqlHead);
                                }
                            }
                            break;
                        case "2":
                            // Receipt headers carry contact unit and pay unit columns but have no
                            // FEndDate and no FMitigate, so SType is not read in this case.
                            sInsertHead = "INSERT INTO MId_AR_ReceiveBill(FBillNo,FDate,FSETTLEORGID,FSALEORGID,FPAYORGID,FCURRENCYID,FBillTypeID,FCONTACTUNITTYPE,FCONTACTUNIT,FPAYUNITTYPE,FPAYUNIT,FREMARK,FSign) VALUES ";
                            i = 0;
                            foreach (DataRow hdr in local_UFJDYVoucher_Head.Rows)
                            {
                                i += 1;
                                sValuesHead = "('" + SqlText(hdr["FBillNo"]) + "','" + SqlText(hdr["FDate"]) + "','" + SqlText(hdr["FSettleOrgID"]) + "','"
                                   + SqlText(hdr["FSaleOrgID"]) + "','" + SqlText(hdr["FPayOrgID"]) + "','" + SqlText(hdr["FCurrencyID"]) + "','" + SqlText(hdr["FBillTypeID"]) + "','"
                                   + SqlText(hdr["FContactUnitType"]) + "','" + SqlText(hdr["FContactUnit"]) + "','" + SqlText(hdr["FPayUnitType"]) + "','" + SqlText(hdr["FPayUnit"]) + "','"
                                   + SqlText(hdr["FRemark"]) + "','0')";
                                if (mtmpSbHead.ToString() != "")
                                {
                                    mtmpSbHead.Append("," + sValuesHead);
                                }
                                else
                                {
                                    mtmpSbHead.Append(sValuesHead);
                                }
                                if (i % npageSize == 0)
                                {
                                    sSqlHead = sInsertHead + mtmpSbHead.ToString();
                                    mtmpSbHead = new StringBuilder("");
                                    AppSqlHelper.ExecuteNonQuery(Bp.LoginSQLK3MidConnStr, CommandType.Text, sSqlHead);
                                }
                            }
                            break;
                        case "3":
                            // Refund headers carry the FRectUnit type and value columns in place
                            // of the pay unit columns.
                            sInsertHead = "INSERT INTO Mid_AR_RefundBill(FBillNo,FDate,FSETTLEORGID,FPAYORGID,FSALEORGID,FCURRENCYID,FBillTypeID,FRECTUNITTYPE,FRECTUNIT,FCONTACTUNITTYPE,FCONTACTUNIT,FREMARK,FSign) VALUES ";
                            i = 0;
                            foreach (DataRow hdr in local_UFJDYVoucher_Head.Rows)
                            {
                                i += 1;
                                sValuesHead = "('" + SqlText(hdr["FBillNo"]) + "','" + SqlText(hdr["FDate"]) + "','" + SqlText(hdr["FSettleOrgID"]) + "','" + SqlText(hdr["FPayOrgID"]) + "','"
                                    + SqlText(hdr["FSaleOrgID"]) + "','" + SqlText(hdr["FCurrencyID"]) + "','" + SqlText(hdr["FBillTypeID"]) + "','" + SqlText(hdr["FRectUnitType"]) + "','"
                                    + SqlText(hdr["FRectUnit"]) + "','" + SqlText(hdr["FContactUnitType"]) + "','" + SqlText(hdr["FContactUnit"]) + "','" + SqlText(hdr["FRemark"]) + "','0')";
                                if (mtmpSbHead.ToString() != "")
                                {
                                    mtmpSbHead.Append("," + sValuesHead);
                                }
                                else
                                {
                                    mtmpSbHead.Append(sValuesHead);
                                }
                                if (i % npageSize == 0)
                                {
                                    sSqlHead = sInsertHead + mtmpSbHead.ToString();
                                    mtmpSbHead = new StringBuilder("");
                                    AppSqlHelper.ExecuteNonQuery(Bp.LoginSQLK3MidConnStr, CommandType.Text, sSqlHead);
                                }
                            }
                            break;
                        default:
                            break;
                    }

                    // 写入表头
                    if (mtmpSbHead.ToString() != "")
                    {
                        sSqlHead = sInsertHead + mtmpSbHead.ToString();
                        mtmpSbHead = new StringBuilder("");
                        AppSqlHelper.ExecuteNonQuery(Bp.LoginSQLK3MidConnStr, CommandType.Text, sSqlHead);
                    }

                    // 写入表体
                    switch (SDataType)
                    {
                        case "1":
                            // Unlike the headers, each entry case does its own tail flush inside
                            // the case.
                            sInsertEntry = "INSERT INTO Mid_AR_ReceivableEntry(FBillNo,FNoTaxAmountFor_D,FEntryTaxRate,FTAXAMOUNTFOR_D,FALLAMOUNTFOR_D,FCOSTID,FCOSTDEPARTMENTID,FComment,F_ora_ywlx,F_ora_wybh,F_ora_ztqy,F_ora_HTBH,F_ora_SFXM,F_ora_TCQY,FPriceQty) VALUES ";
                            i = 0;
                            foreach (DataRow ery in local_UFJDYVoucher_Entry.Rows)
                            {
                                i += 1;
                                // The amount, tax rate and quantity values are appended unquoted
                                // through ToString, so they are written as numeric literals, while
                                // text columns are quoted through SqlText.
                                sValuesEntry = "('" + SqlText(ery["FBillNo"]) + "'," + ery["FNoTaxAmount"].ToString() + "," + ery["FTaxRate"].ToString() + "," + ery["FTaxAmount"].ToString() + ","
                                    + ery["FAllAmount"].ToString() + ",'" + SqlText(ery["FCostID"]) + "','" + SqlText(ery["FCostDepartmentID"]) + "','" + SqlText(ery["FComment"]) + "','"
                                    + SqlText(ery["F_Ora_YWLX"]) + "','" + SqlText(ery["F_Ora_WYBH"]) + "','" + SqlText(ery["F_Ora_ZTQY"]) + "','" + SqlText(ery["F_Ora_HTBH"]) + "','"
                                    + SqlText(ery["F_Ora_SFXM"]) + "','" + SqlText(ery["F_Ora_TCQY"]) + "'," + ery["FPriceQty"].ToString() + ")";

                                if (mtmpSbEntry.ToString() != "")
                                {
                                    mtmpSbEntry.Append("," + sValuesEntry);
                                }
                                else
                                {
                                    mtmpSbEntry.Append(sValuesEntry);
                                }
                                if (i % npageSize == 0)
                                {
                                    sSqlEntry = sInsertEntry + mtmpSbEntry.ToString();
                                    mtmpSbEntry = new StringBuilder("");
                                    AppSqlHelper.ExecuteNonQuery(Bp.LoginSQLK3MidConnStr, CommandType.Text, sSqlEntry);
                                }
                            }
                            // This sends the rows left over after the last full group of 50. For
                            // example, 73 entries give one INSERT of 50 in the loop and one of 23
                            // here.
                            if (mtmpSbEntry.ToString() != "")
                            {
                                sSqlEntry = sInsertEntry + mtmpSbEntry.ToString();
                                mtmpSbEntry = new StringBuilder("");
                                AppSqlHelper.ExecuteNonQuery(Bp.LoginSQLK3MidConnStr, CommandType.Text, sSqlEntry);
                            }
                            break;
                        case "2":
                            sInsertEntry = "INSERT INTO Mid_AR_ReceiveBillEntry(FBillNo,FSETTLETYPEID,FRECTOTALAMOUNTFOR,FREALRECAMOUNTFOR_D,FACCOUNTID,FCOSTID,F_ora_ywlx,F_ora_wybh,F_ora_ztqy,F_ora_HTBH,F_ora_SFXM,F_ora_TCQY,F_Ora_StartDate,F_Ora_EndDate,FREMARK) VALUES ";
                            i = 0;
                            foreach (DataRow ery in local_UFJDYVoucher_Entry.Rows)
                            {
                                i += 1;
                                // Receipt entries map FRecAmount to FRECTOTALAMOUNTFOR,
                                // FRealAmount to FREALRECAMOUNTFOR_D, and FComment to FREMARK; the
                                // two dates are written as quoted text.
                                sValuesEntry = "('" + SqlText(ery["FBillNo"]) + "','" + SqlText(ery["FSettleTypeID"]) + "'," + ery["FRecAmount"].ToString() + "," + ery["FRealAmount"].ToString() + ",'"
                                    + SqlText(ery["FAccountID"]) + "','" + SqlText(ery["FCostID"]) + "','" + SqlText(ery["F_Ora_YWLX"]) + "','" + SqlText(ery["F_Ora_WYBH"]) + "','"
                                    + SqlText(ery["F_Ora_ZTQY"]) + "','" + SqlText(ery["F_Ora_HTBH"]) + "','" + SqlText(ery["F_Ora_SFXM"]) + "','" + SqlText(ery["F_Ora_TCQY"]) + "','"
                                    + SqlText(ery["F_Ora_StartDate"]) + "','" + SqlText(ery["F_Ora_EndDate"]) + "','" + SqlText(ery["FComment"]) + "')";
                                if (mtmpSbEntry.ToString() != "")
                                {
                                    mtmpSbEntry.Append("," + sValuesEntry);
                                }
                                else
                                {
                                    mtmpSbEntry.Append(sValuesEntry);
                                }
                                if (i % npageSize == 0)
                                {
                                    sSqlEntry = sInsertEntry + mtmpSbEntry.ToString();
                                    mtmpSbEntry = new StringBuilder("");
                                    AppSqlHelper.ExecuteNonQuery(Bp.LoginSQLK3MidConnStr, CommandType.Text, sSqlEntry);
                                }
                            }
                            if (mtmpSbEntry.ToString() != "")
                            {
                                sSqlEntry = sInsertEntry + mtmpSbEntry.ToString();
                                mtmpSbEntry = new StringBuilder("");
                                AppSqlHelper.ExecuteNonQuery(Bp.LoginSQLK3MidConnStr, CommandType.Text, sSqlEntry);
                            }
                            break;
                        case "3":
                            sInsertEntry = "INSERT INTO Mid_AR_RefundBillEntry(FBillNo,FSETTLETYPEID,FREFUNDAMOUNTFOR,FREALREFUNDAMOUNTFOR_D,FACCOUNTID,FOPPOSITEBANKACCOUNT,FOPPOSITECCOUNTNAME,FNOTE,FCOSTID,FCOSTDEPARTMENTID,F_ora_ywlx,F_ora_wybh,F_ora_ztqy,F_ora_HTBH,F_ora_SFXM,F_ora_TCQY) VALUES ";
                            i = 0;
                            foreach (DataRow ery in local_UFJDYVoucher_Entry.Rows)
                            {
                                i += 1;
                                // Refund entries reuse the FRecAmount and FRealAmount source
                                // columns for the refund amount columns, and write FComment to
                                // FNOTE.
                                sValuesEntry = "('" + SqlText(ery["FBillNo"]) + "','" + SqlText(ery["FSettleTypeID"]) + "'," + ery["FRecAmount"].ToString() + "," + ery["FRealAmount"].ToString() + ",'"
                                    + SqlText(ery["FAccountID"]) + "','" + SqlText(ery["FOppositeBankAccount"]) + "','" + SqlText(ery["FOppositeCCountName"]) + "','" + SqlText(ery["FComment"]) + "','"
                                    + SqlText(ery["FCostID"]) + "','" + SqlText(ery["FCostDepartmentID"]) + "','" + SqlText(ery["F_Ora_YWLX"]) + "','" + SqlText(ery["F_Ora_WYBH"]) + "','"
                                    + SqlText(ery["F_Ora_ZTQY"]) + "','" + SqlText(ery["F_Ora_HTBH"]) + "','" + SqlText(ery["F_Ora_SFXM"]) + "','" + SqlText(ery["F_Ora_TCQY"]) + "')";
                                if (mtmpSbEntry.ToString() != "")
                                {
                                    mtmpSbEntry.Append("," + sValuesEntry);
                                }
                                else
                                {
                                    mtmpSbEntry.Append(sValuesEntry);
                                }
                                if (i % npageSize == 0)
                                {
                                    sSqlEntry = sInsertEntry + mtmpSbEntry.ToString();
                                    mtmpSbEntry = new StringBuilder("");
                                    AppSqlHelper.ExecuteNonQuery(Bp.LoginSQLK3MidConnStr, CommandType.Text, sSqlEntry);
                                }
                            }
                            if (mtmpSbEntry.ToString() != "")
                            {
                                sSqlEntry = sInsertEntry + mtmpSbEntry.ToString();
                                mtmpSbEntry = new StringBuilder("");
                                AppSqlHelper.ExecuteNonQuery(Bp.LoginSQLK3MidConnStr, CommandType.Text, sSqlEntry);
                            }
                            break;
                        default:
                            break;
                    }

                    // The head and entry tables are disposed only on the path that found a batch
                    // row; the batch table is disposed in both paths.
                    local_UFJDYVoucher_Entry.Dispose();
                    local_UFJDYVoucher_Head.Dispose();
                }
                local_UFJDYVoucher_Batch.Dispose();
                // This is reached only when nothing above threw, so partial writes followed by an
                // exception end as '2' instead.
                mRetVal = "1";
            }
            catch (Exception ex)
            {
                // The exception message becomes both the batch's result message and the return
                // value. On success the return value is an empty string.
                mRetVal = "2";
                mResultMsg = ex.Message.ToString();
            }

            // This runs for both outcomes. It sits outside the try block, so if it throws, the
            // exception reaches PushSub, whose catch answers 'false|提交失败'.
            new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Batch_UpdateSend(iVID, mRetVal, mResultMsg);
            return mResultMsg;
        }
        /// <summary>
        ///     推送账单推送
        /// </summary>
        /// <param name="Data">传入数据</param>
        /// <returns>推送结果</returns>
        private string PushSub(DataTable Data)
        {
            try
            {
                DataRow dr = Data.Rows[0];
                string sVID = "";
                if (Data.Columns.Contains("VID")) { sVID = dr["VID"].ToString(); }

                long iVID = AppGlobal.StrToLong(sVID.ToString());
                // Every row returned by the check is a blocking message. Example: rows 'A' and 'B'
                // give 'false|A,B,', and nothing is submitted.
                DataTable dt_ck = new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Batch_Check(iVID);
                StringBuilder sbck = new StringBuilder("");
                if (dt_ck.Rows.Count > 0)
                {
                    foreach (DataRow drck in dt_ck.Rows)
                    {
                        sbck.Append(drck["Msg"].ToString() + ",");
                    }

                }
                dt_ck.Dispose();
                if (sbck.ToString() != "")
                {
                    return "false|" + sbck.ToString();
                }
                // The batch is referred only after the check passes, and SendRec follows at once.
                // The status shown to the user is read back from the batch row below, not taken
                // from SendRec's message.
                new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Batch_Refer(iVID);
                string resMessage = SendRec(iVID);

                // 判断是否已推送
                if (iVID > 0)
                {
                    // Requiring IsRefer = 1 confirms the refer step took effect; if no such row
                    // exists, the submission is reported as failed.
                    string sWhere = " and VID = " + iVID.ToString() + " and IsRefer = 1 ";
                    System.Data.DataTable dt_batch = new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Batch_Filter(sWhere);
                    if (dt_batch.Rows.Count > 0)
                    {
                        DataRow batchDr = dt_batch.Rows[0];

                        string sRet = "";
                        int iIsSend = AppGlobal.StrToInt(batchDr["IsSend"].ToString());
                        string sResultCode = batchDr["ResultCode"].ToString();
                        string sResultMessage = batchDr["ResultMessage"].ToString();
                        // Example: IsSend 1 with ResultCode '2' and message 'timeout' gives
                        // 'true|提交成功，推送失败:timeout'. IsSend 0 appends '，待推送'.
                        if (iIsSend == 1)
                        {
                            if (sResultCode == "1")
                            {
                                sRet += "，推送成功";
                            }
                            else
                            {
                                sRet += "，推送失败:" + sResultMessage;
                            }
                        }
                        else
                        {
                            sRet += "，待推送";
                        }
                        return "true|提交成功" + sRet;
                    }
                    else
                    {
                        return "false|提交失败";
                    }
                }
                return "true|提交成功";
            }
            catch
            {
                // Any exception in this method, including one from SendRec's status update,
                // becomes 'false|提交失败'.
                return "false|提交失败";
            }
        }
        /// <summary>
        /// Asks UFJDYVoucher_Head_RunBatchDue for a batch id built from the community, login user,
        /// date range and cost ids in Data, where each value is optional and empty when absent. The
        /// batch is then read back and its state is reported. A non-positive id gives 'false|生成失败',
        /// and a positive id without a batch row gives 'false|查无记录'.
        /// </summary>
        private string PushDueCre(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            long iVID = 0;
            string sLoginOrganCode = Bp.LoginOrganCode;
            // Reads the community resolved by Operate, so this method must run through Operate.
            int iLoginCommID = this.CommID;
            string sLoginUserCode = Bp.LoginUserCode;

            string sEditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate")) { sEditBeginDate = dr["EditBeginDate"].ToString(); }
            string sEditEndDate = "";
            if (Data.Columns.Contains("EditEndDate")) { sEditEndDate = dr["EditEndDate"].ToString(); }
            string sCorpCostIDs = "";
            if (Data.Columns.Contains("CorpCostIDs")) { sCorpCostIDs = dr["CorpCostIDs"].ToString(); }

            iVID = new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Head_RunBatchDue(iLoginCommID, sLoginUserCode, sEditBeginDate, sEditEndDate, sCorpCostIDs);

            if (iVID > 0)
            {
                string sWhere = " and VID = " + iVID.ToString() + " ";
                System.Data.DataTable dt_batch = new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Batch_Filter(sWhere);
                if (dt_batch.Rows.Count > 0)
                {
                    DataRow batchDr = dt_batch.Rows[0];

                    int iIsRefer = AppGlobal.StrToInt(batchDr["IsRefer"].ToString());
                    int iIsSend = AppGlobal.StrToInt(batchDr["IsSend"].ToString());
                    string sResultCode = batchDr["ResultCode"].ToString();
                    string sResultMessage = batchDr["ResultMessage"].ToString();

                    string sStatus = "";
                    // sStatus is '提交成功' in every branch; the result message is appended only when
                    // IsSend is 1 and ResultCode is not '1'.
                    if (iIsSend == 1)
                    {
                        if (sResultCode == "1")
                        {
                            sStatus += "提交成功";
                        }
                        else
                        {
                            sStatus += "提交成功:" + sResultMessage;
                        }
                    }
                    else
                    {
                        sStatus += "提交成功";
                    }
                    // The reply is a comma-separated line of id, BeginDate, EndDate, PushAmount,
                    // PushDate and status, after the leading message. Example: an unreferred batch
                    // 87 gives 'true|生成成功,87,...,提交成功'.
                    string mSingleRow = iVID.ToString() + "," + batchDr["BeginDate"].ToString() + "," + batchDr["EndDate"].ToString()
                        + "," + batchDr["PushAmount"].ToString() + "," + batchDr["PushDate"].ToString() + "," + sStatus;
                    // IsRefer 0 means the batch was just generated and not yet submitted.
                    // Otherwise the message distinguishes submitted-and-sent from
                    // submitted-but-not-sent by IsSend.
                    if (iIsRefer == 0)
                    {
                        return "true|生成成功," + mSingleRow;
                    }
                    else
                    {
                        if (iIsSend == 1)
                        {
                            return "true|已经生成并提交已推送," + mSingleRow;
                        }
                        else
                        {
                            return "true|已经生成并提交未推送," + mSingleRow;
                        }
                    }
                }
                else
                {
                    return "false|查无记录";
                }
            }
            else
            {
                return "false|生成失败";
            }
        }
        /// <summary>
        /// Works like PushDueCre but calls UFJDYVoucher_Head_RunBatchPaid and also passes StatType
        /// from Data. The reply formats and failure messages are the same.
        /// </summary>
        private string PushChargeCre(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            long iVID = 0;
            string sLoginOrganCode = Bp.LoginOrganCode;
            int iLoginCommID = this.CommID;
            string sLoginUserCode = Bp.LoginUserCode;

            string sEditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate")) { sEditBeginDate = dr["EditBeginDate"].ToString(); }
            string sEditEndDate = "";
            if (Data.Columns.Contains("EditEndDate")) { sEditEndDate = dr["EditEndDate"].ToString(); }
            string sCorpCostIDs = "";
            if (Data.Columns.Contains("CorpCostIDs")) { sCorpCostIDs = dr["CorpCostIDs"].ToString(); }
            string sStatType = "";
            if (Data.Columns.Contains("StatType")) { sStatType = dr["StatType"].ToString(); }

            // StatType is passed on as the raw string from Data, or as an empty string when the
            // column is absent.
            iVID = new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Head_RunBatchPaid(iLoginCommID, sLoginUserCode, sEditBeginDate, sEditEndDate, sCorpCostIDs, sStatType);
            if (iVID > 0)
            {
                string sWhere = " and VID = " + iVID.ToString() + " ";
                System.Data.DataTable dt_batch = new BusinessRule.VelneRo(ContionString).UFJDYVoucher_Batch_Filter(sWhere);
                if (dt_batch.Rows.Count > 0)
                {
                    DataRow batchDr = dt_batch.Rows[0];

                    int iIsRefer = AppGlobal.StrToInt(batchDr["IsRefer"].ToString());
                    int iIsSend = AppGlobal.StrToInt(batchDr["IsSend"].ToString());
                    string sResultCode = batchDr["ResultCode"].ToString();
                    string sResultMessage = batchDr["ResultMessage"].ToString();
                    string sStatus = "";
                    if (iIsSend == 1)
                    {
                        if (sResultCode == "1")
                        {
                            sStatus += "提交成功";
                        }
                        else
                        {
                            sStatus += "提交成功:" + sResultMessage;
                        }
                    }
                    else
                    {
                        sStatus += "提交成功";
                    }
                    // The reply uses the same comma-separated layout as PushDueCre, so one reader
                    // can parse both replies.
                    string mSingleRow = iVID.ToString() + "," + batchDr["BeginDate"].ToString() + "," + batchDr["EndDate"].ToString()
                        + "," + batchDr["PushAmount"].ToString() + "," + batchDr["PushDate"].ToString() + "," + sStatus;

                    if (iIsRefer == 0)
                    {
                        return "true|生成成功," + mSingleRow;
                    }
                    else
                    {
                        if (iIsSend == 1)
                        {
                            return "true|已经生成并提交已推送," + mSingleRow;
                        }
                        else
                        {
                            return "true|已经生成并提交未推送," + mSingleRow;
                        }
                    }
                }
                else
                {
                    return "false|查无记录";
                }
            }
            else
            {
                return "false|生成失败";
            }
        }
        /// <summary>
        /// 加载推送批次记录
        /// </summary>
        /// <param name="Data">筛选条件</param>
        /// <returns></returns>
        private string LoadPushBatch(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            string sEditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate")) { sEditBeginDate = dr["EditBeginDate"].ToString(); }
            string sEditEndDate = "";
            if (Data.Columns.Contains("EditEndDate")) { sEditEndDate = dr["EditEndDate"].ToString(); }

            string sSearch_StatType = "";
            if (Data.Columns.Contains("StatType")) { sSearch_StatType = dr["StatType"].ToString(); }
            string sSearch_ResultCode = "";
            if (Data.Columns.Contains("ResultCode")) { sSearch_ResultCode = dr["ResultCode"].ToString(); }
            string sIsDel = "";
            if (Data.Columns.Contains("IsDel")) { sIsDel = dr["IsDel"].ToString(); }

            // Batches are scoped to the community and the login's OrganCorp value, with quotes
            // doubled. When CommID is 0, only rows whose CommID is exactly 0 match, not null ones.
            string mSqlWhere = " ";
            string sLoginOrgan = Bp.LoginOrganCorp;
            int iConditionCommID = this.CommID;
            if (iConditionCommID > 0)
            {
                mSqlWhere += " and isnull(CommID,0) = " + iConditionCommID.ToString() + " and isnull(OrganCode,'') = '" + SqlText(sLoginOrgan) + "' ";
            }
            else
            {
                mSqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + SqlText(sLoginOrgan) + "' ";
            }
            // Only submitted batches are listed; a null IsRefer counts as 0 and is excluded.
            mSqlWhere += " and isnull(IsRefer,0) = 1 ";
            if (sSearch_StatType != "")
            {
                // StatType is converted to an integer before concatenation, so only a number is
                // placed in the text.
                mSqlWhere += " and StatType = " + AppGlobal.StrToInt(sSearch_StatType).ToString() + " ";
            }
            if (sSearch_ResultCode != "")
            {
                mSqlWhere += " and ResultCode = '" + SqlText(sSearch_ResultCode) + "' ";
            }
            // The date range applies only when both ends are given; a single date is ignored.
            // BETWEEN includes both ends.
            if (!string.IsNullOrEmpty(sEditBeginDate) && !string.IsNullOrEmpty(sEditEndDate))
            {
                mSqlWhere += " AND PushDate BETWEEN '" + SqlText(sEditBeginDate) + "' AND '" + SqlText(sEditEndDate) + "' ";
            }
            Bp.LoginExcelSQL = mSqlWhere;
            int pageCount, recordCount;
            string sViewName = "view_UFJDYVoucher_Batch_Filter";
            // IsDel '1' switches to the history view; the same filter is applied to it.
            if (sIsDel == "1")
            {
                sViewName = "view_UFJDYVoucher_BatchHis_Filter";
            }
            // The page and rows columns are required. Rows are ordered by PushDate, with VID
            // passed as the key column.
            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, mSqlWhere.ToString(),
                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PushDate", 1,
                 sViewName, "VID");

            return JSONHelper.ToEasyUiGrid(ds);
        }
    }
}
