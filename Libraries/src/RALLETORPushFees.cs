/*
 * Serves one dispatch entry point that builds, submits, lists and deletes voucher and customer
 * push records in a per-community database. Operate takes a one-row DataTable of request fields,
 * resolves the community ID and connection string into the instance fields CommID and
 * ContionString, and then routes on OpType to a private handler; every handler reads those two
 * fields, so Operate must run first. The generate handlers call BusinessRule.VelneRo to write a
 * head record and then re-read it to report its state. The submit handlers build bill text through
 * AppUFVoucher and mark the record referred, and the load handlers build a SQL filter for
 * BaseGetData.GetList and return grid JSON. Each operation answers with a string shaped as
 * "true|message" or "false|message".
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Dynamic;
using Model;
using ELBELIA.DBUtility;
using DBComTables;
using Common;

namespace Libraries
{
    /// <summary>
    /// Instances keep state for one request in Bp, ContionString and CommID; Operate fills the last
    /// two before any private handler runs, and the handlers rely on that order.
    /// </summary>
    public class RALLETORPushFees : PubInfo
    {
        /// <summary>
        /// 操作类型：如编辑、创建、删除等
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays empty when OpType matches no case, so an unknown operation returns an empty
            // string rather than a true or false message.
            string strResult = "";

            EasyUiTree easyTree = new EasyUiTree();
            DataSet ds = new DataSet();

            // Only the first row is read, and every handler reads it again; an empty table makes
            // Rows[0] throw IndexOutOfRangeException before any dispatch.
            DataRow row = Data.Rows[0];

            StringBuilder sb = new StringBuilder();

            //班组Id
            string TempStr = "";
            if (Data.Columns.Contains("CommID"))
            {
                TempStr = row["CommID"].ToString();
            }
            // A missing CommID column leaves TempStr empty, and a zero result falls back to the
            // login community on the next step.
            CommID = AppGlobal.StrToInt(TempStr);
            //默认就是自己的CommID
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(this.Bp.LoginCommID);
            }
            // This is the default connection; it is replaced only when a non-zero CommID was
            // resolved, so a CommID still 0 after the fallback keeps this main connection.
            ContionString = this.Bp.ContionString_Burst_Charge_Main;
            if (CommID != 0)
            {
                // Picks the connection for the resolved community and the login corp ID; every
                // query and write that follows in this instance goes through ContionString.
                ContionString = Libraries.核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), this.Bp.LoginCorpID);
            }

            // The case strings must match the client's OpType exactly, since switch on string is
            // case-sensitive; "delete" and "CustDelete" are handled inline, and every other case
            // delegates to one private method.
            switch (OpType)
            {
                case "DueCre":
                    strResult = PushDueCre(Data);
                    break;
                case "ChargeCre":
                    strResult = PushChargeCre(Data);
                    break;
                case "JournalCre":
                    strResult = PushJournalCre(Data);
                    break;
                case "CustCre":
                    strResult = PushCustCre(Data);
                    break;
                case "PushSub":
                    strResult = PushSub(Data);
                    break;
                case "PushSubJournal":
                    strResult = PushSubJournal(Data);
                    break;
                case "PushSubCust":
                    strResult = PushSubCust(Data);
                    break;
                case "LoadPushHead":
                    strResult = LoadPushHead(Data);
                    break;
                case "LoadPushEntry":
                    strResult = LoadPushEntry(Data);
                    break;
                case "LoadPushJournal":
                    strResult = LoadPushJournal(Data);
                    break;
                case "LoadCust":
                    strResult = LoadCust(Data);
                    break;
                case "LoadSendCust":
                    strResult = LoadSendCust(Data);
                    break;
                case "SearchNoPeriod":
                    strResult = SearchNoPeriod(Data);
                    break;
                case "BatchDelete":
                    strResult = BatchDelete(Data);
                    break;

                // Deletes a single voucher head; VID must parse above zero, otherwise no call is
                // made and a false message returns.
                case "delete":
                    string VID = "";
                    if (Data.Columns.Contains("VID"))
                    {
                        VID = row["VID"].ToString();
                    }
                    long lngVID = AppGlobal.StrToLong(VID);
                    if (lngVID > 0)
                    {
                        new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_DelRefer(lngVID);
                        strResult = "true|提交删除成功";
                    }
                    else
                    {
                        strResult = "false|没有要删除的数据!";
                    }
                    break;
                // Deletes one customer send record by SendID, with the same above-zero guard as
                // the voucher delete.
                case "CustDelete":
                    string SendID = "";
                    if (Data.Columns.Contains("SendID"))
                    {
                        SendID = row["SendID"].ToString();
                    }
                    long lngSendID = AppGlobal.StrToLong(SendID);
                    if (lngSendID > 0)
                    {
                        new BusinessRule.VelneRo(ContionString).RALLETORVoucher_SendCust_Delete(lngSendID);
                        strResult = "true|删除成功";
                    }
                    else
                    {
                        strResult = "false|没有要删除的数据!";
                    }
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// 加载tabsPushEntry内容
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadPushEntry(DataTable Data)
        {
            string VID = "";
            DataRow row = Data.Rows[0];
            if (Data.Columns.Contains("VID"))
            {
                VID = row["VID"].ToString();
            }
            long lngVID = AppGlobal.StrToLong(VID);

            // Limits the entry view to one voucher head; an absent or empty VID swaps in " and
            // 1<0", which matches no rows, so the grid comes back empty instead of listing every
            // entry.
            string strWhere = " and VID = " + lngVID.ToString() + " ";
            if (VID == "")
            {
                strWhere = " and 1<0";
            }
            // The same filter text is also stored in LoginExcelSQL.
            Bp.LoginExcelSQL = strWhere;
            int pageCount, recordCount;

            string viewName = "view_RALLETORVoucher_Entry_Filter";

            // page and rows come from the request row; a missing column throws ArgumentException
            // and a non-numeric value makes Convert.ToInt32 throw. Rows are sorted on Entry_ID,
            // and IID is passed as the key column.
            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, strWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Entry_ID", 0, viewName, "IID");

            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }

        /// <summary>
        /// 加载tabsPushEntry内容
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadPushJournal(DataTable Data)
        {
            string VID = "";
            DataRow row = Data.Rows[0];
            if (Data.Columns.Contains("VID"))
            {
                VID = row["VID"].ToString();
            }
            long lngVID = AppGlobal.StrToLong(VID);

            // Same empty-VID guard as LoadPushEntry, applied to the journal view, which is sorted
            // on BillID with IID as the key column.
            string strWhere = " and VID = " + lngVID.ToString() + " ";
            if (VID == "")
            {
                strWhere = " and 1<0";
            }
            Bp.LoginExcelSQL = strWhere;
            int pageCount, recordCount;

            string viewName = "view_RALLETORVoucher_Journal_Filter";

            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, strWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "BillID", 0, viewName, "IID");

            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }

        /// <summary>
        /// 加载客户客户列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadCust(DataTable Data)
        {
            DataRow row = Data.Rows[0];

            // Each optional filter is read only if its column exists; a missing or blank value
            // adds no condition, so an empty request lists every configured customer in scope.
            string UFCustName = "";
            if (Data.Columns.Contains("UFCustName"))
            {
                UFCustName = row["UFCustName"].ToString();
            }
            string CustTypeName = "";
            if (Data.Columns.Contains("CustTypeName"))
            {
                CustTypeName = row["CustTypeName"].ToString();
            }
            string UFCorpName = "";
            if (Data.Columns.Contains("UFCorpName"))
            {
                UFCorpName = row["UFCorpName"].ToString();
            }
            string IsSynch = "";
            if (Data.Columns.Contains("IsSynch"))
            {
                IsSynch = row["IsSynch"].ToString();
            }

            //按CommId取得相应的设置信息
            string strWhere = " ";
            string OrganCode = this.Bp.LoginOrganCorp;
            // CommID was set by Operate. A positive ID scopes rows to that community and the login
            // organisation, while zero selects rows stored with CommID 0; that branch compares
            // without isnull, so rows whose CommID is NULL are not returned.
            int ThisCommID = CommID;
            if (ThisCommID > 0)
            {
                strWhere = strWhere + " and isnull(CommID,0) = " + ThisCommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }
            else
            {
                strWhere = strWhere + " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }
            if (IsSynch.ToString().Trim() != "")
            {
                // IsSynch is compared as an integer after StrToInt, so the text is never placed
                // into the SQL as it came in.
                strWhere = strWhere + " and IsSynch = " + AppGlobal.StrToInt(IsSynch).ToString();
            }
            if (UFCustName.ToString().Trim() != "")
            {
                // The name goes through AppGlobal.ToWildcard and then has its single quotes
                // doubled before it is wrapped in '%...%', so it matches that text anywhere in
                // UFCustName.
                strWhere = strWhere + " And UFCustName like '%" + AppGlobal.ToWildcard(UFCustName.ToString().Trim()).Replace("'", "''") + "%'";
            }
            if (CustTypeName.ToString().Trim() != "")
            {
                strWhere = strWhere + " And CustTypeName like '%" + AppGlobal.ToWildcard(CustTypeName.ToString().Trim()).Replace("'", "''") + "%'";
            }
            if (UFCorpName.ToString().Trim() != "")
            {
                strWhere = strWhere + " And UFCorpName like '%" + AppGlobal.ToWildcard(UFCorpName.ToString().Trim()).Replace("'", "''") + "%'";
            }

            Bp.LoginExcelSQL = strWhere;
            int pageCount, recordCount;

            string viewName = "view_RALLETORVoucher_ConfigCust_Filter";

            //客户端按分页请求数据
            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, strWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CommID,CustID", 0, viewName, "ConfigID");

            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }

        /// <summary>
        /// 推送凭证:第下一步提交数据
        /// 1、先把数据写到临时表里去UFJDVoucher_Entry_Refer、其实作用是标记手动推送
        /// 2、检查是否重复推送
        /// 3、再计算写到UFJDVoucher_Entry_Refer里去(要防止再次推送)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PushSub(DataTable Data)
        {
            // Any exception in the steps below is swallowed and reported as a generic submit
            // failure, so the client never sees the exception text.
            try
            {
                DataRow row = Data.Rows[0];

                string strVID = "";
                if (Data.Columns.Contains("VID"))
                {
                    strVID = row["VID"].ToString();
                }
                // The VID identifies the voucher head generated earlier by PushDueCre,
                // PushChargeCre or PushJournalCre.
                long lngVID = AppGlobal.StrToLong(strVID.ToString());

                //记账日期
                string BillDate = "";
                if (Data.Columns.Contains("BillDate"))
                {
                    BillDate = row["BillDate"].ToString();
                }

                string organCode = "";
                int ThisCommID = 0;
                string BeginDate = "";
                string EndDate = "";
                int PushSetType = 1;

                int StatType = 0;
                string IsMonth = "";

                // Reads the head to get its organisation, community, date range and push-set type,
                // which the repeat check needs.
                string strWhere = " and VID = " + lngVID.ToString() + " ";
                DataTable thisDt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_Filter(strWhere);
                if (thisDt.Rows.Count > 0)
                {
                    DataRow thisRow = thisDt.Rows[0];
                    organCode = thisRow["OrganCode"].ToString();
                    ThisCommID = AppGlobal.StrToInt(thisRow["CommID"].ToString());
                    BeginDate = thisRow["BeginDate"].ToString();
                    EndDate = thisRow["EndDate"].ToString();
                    PushSetType = AppGlobal.StrToInt(thisRow["PushSetType"].ToString());

                    StatType = AppGlobal.StrToInt(thisRow["StatType"].ToString());
                    // StatType becomes the IsMonth argument of the repeat check: 11 or 21 give
                    // "1", 12 or 22 give "2", 23 gives "3", and any other value leaves it empty.
                    // For example, a head with StatType 22 is checked with IsMonth "2".
                    if (StatType == 21 || StatType == 11)
                    {
                        IsMonth = "1";
                    }
                    if (StatType == 22 || StatType == 12)
                    {
                        IsMonth = "2";
                    }
                    if (StatType == 23)
                    {
                        IsMonth = "3";
                    }
                }
                else
                {
                    // No head row for this VID means nothing has been generated yet, so submission
                    // stops before any write.
                    return "false|无数据，请先生成";
                }
                thisDt.Dispose();

                // A non-empty reply is the reason this period is blocked; it is returned as the
                // false message and nothing is marked referred.
                string str = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_CheckRepeat(organCode, ThisCommID, PushSetType, BeginDate, EndDate, IsMonth);
                if (str != "")
                {
                    return "false|" + str;
                }

                // The head is first marked referred with an empty bill string and BillDate; only
                // then are its entry rows read and turned into bill text, which a second Refer
                // call writes.
                new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_Refer(lngVID, BillDate, "");
                strWhere = " and VID = " + lngVID.ToString() + " ";
                DataTable dt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Entry_Filter(strWhere);

                // GetJDVoucherBills turns the entry rows into one bill string. An empty result
                // ends the submission with a no-data failure, but the earlier empty-bill Refer
                // call has already run by then.
                string StrBills = AppUFVoucher.GetJDVoucherBills(dt);
                dt.Dispose();

                if (StrBills != "")
                {
                    new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_Refer(lngVID, BillDate, StrBills);
                }
                else
                {
                    return "false|提交失败:无数据";
                }

                if (lngVID > 0)
                {
                    // Re-reads the head, this time requiring IsRefer = 1, to report what the Refer
                    // calls left; if that row is missing, the submit is reported as failed.
                    strWhere = " and VID = " + lngVID.ToString() + " and IsRefer = 1 ";
                    DataTable ntable = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_Filter(strWhere);
                    if (ntable.Rows.Count > 0)
                    {
                        DataRow nrow = ntable.Rows[0];
                        string strSendResult = "";

                        int IsSend = AppGlobal.StrToInt(nrow["IsSend"].ToString());
                        string omCode = nrow["ResultCode"].ToString();
                        string omMessage = nrow["ResultMessage"].ToString();
                        // IsSend 1 with ResultCode "1" adds a push-succeeded note, and IsSend 1
                        // with any other code adds ResultMessage as the failure reason. Any IsSend
                        // other than 1 adds an awaiting-push note, and all three still return true
                        // because the submission was recorded.
                        if (IsSend == 1)
                        {
                            if (omCode == "1")
                            {
                                strSendResult = strSendResult + "，推送成功";
                            }
                            else
                            {
                                strSendResult = strSendResult + "，推送失败:" + omMessage;
                            }
                        }
                        else
                        {
                            strSendResult = strSendResult + "，待推送";
                        }
                        return "true|提交成功" + strSendResult;
                    }
                    return "false|提交失败";
                }
                else
                {
                    return "true|提交成功";
                }
            }
            catch
            {
                return "false|提交失败";
            }
        }

        /// <summary>
        /// 推送凭证:第下一步提交数据
        /// 1、先把数据写到临时表里去UFJDVoucher_Entry_Refer、其实作用是标记手动推送
        /// 2、检查是否重复推送
        /// 3、再计算写到UFJDVoucher_Entry_Refer里去(要防止再次推送)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PushSubJournal(DataTable Data)
        {
            try
            {
                DataRow row = Data.Rows[0];

                string strVID = "";
                if (Data.Columns.Contains("VID"))
                {
                    strVID = row["VID"].ToString();
                }
                long lngVID = AppGlobal.StrToLong(strVID.ToString());

                //记账日期
                string BillDate = "";
                if (Data.Columns.Contains("BillDate"))
                {
                    BillDate = row["BillDate"].ToString();
                }

                string organCode = "";
                int ThisCommID = 0;
                string BeginDate = "";
                string EndDate = "";
                // This default is always overwritten from the head row, because the method returns
                // before the repeat check when no head exists.
                int PushSetType = 3;

                int StatType = 0;
                // IsMonth is never assigned in this method, so the journal repeat check always
                // receives an empty string whatever StatType holds.
                string IsMonth = "";

                string strWhere = " and VID = " + lngVID.ToString() + " ";
                DataTable thisDt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_Filter(strWhere);
                if (thisDt.Rows.Count > 0)
                {
                    DataRow thisRow = thisDt.Rows[0];
                    organCode = thisRow["OrganCode"].ToString();
                    ThisCommID = AppGlobal.StrToInt(thisRow["CommID"].ToString());
                    BeginDate = thisRow["BeginDate"].ToString();
                    EndDate = thisRow["EndDate"].ToString();
                    PushSetType = AppGlobal.StrToInt(thisRow["PushSetType"].ToString());

                    StatType = AppGlobal.StrToInt(thisRow["StatType"].ToString());
                }
                else
                {
                    return "false|无数据，请先生成";
                }
                thisDt.Dispose();

                string str = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_CheckRepeat(organCode, ThisCommID, PushSetType, BeginDate, EndDate, IsMonth);
                if (str != "")
                {
                    return "false|" + str;
                }

                strWhere = " and VID = " + lngVID.ToString() + " ";
                // Journal rows, not entry rows, feed the bill text, and Refer runs once, only
                // after the bill string is known to be non-empty; an empty bill string leaves the
                // head unmarked.
                DataTable dt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Journal_Filter(strWhere);

                string StrBills = AppUFVoucher.GetJournalBills(dt);
                dt.Dispose();

                if (StrBills != "")
                {
                    new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_Refer(lngVID, BillDate, StrBills);
                }
                else
                {
                    return "false|提交失败:无数据";
                }

                if (lngVID > 0)
                {
                    // Same report step as PushSub: the head must now carry IsRefer = 1, and its
                    // IsSend and ResultCode pick the appended note.
                    strWhere = " and VID = " + lngVID.ToString() + " and IsRefer = 1 ";
                    DataTable ntable = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_Filter(strWhere);
                    if (ntable.Rows.Count > 0)
                    {
                        DataRow nrow = ntable.Rows[0];
                        string strSendResult = "";

                        int IsSend = AppGlobal.StrToInt(nrow["IsSend"].ToString());
                        string omCode = nrow["ResultCode"].ToString();
                        string omMessage = nrow["ResultMessage"].ToString();
                        if (IsSend == 1)
                        {
                            if (omCode == "1")
                            {
                                strSendResult = strSendResult + "，推送成功";
                            }
                            else
                            {
                                strSendResult = strSendResult + "，推送失败:" + omMessage;
                            }
                        }
                        else
                        {
                            strSendResult = strSendResult + "，待推送";
                        }
                        return "true|提交成功" + strSendResult;
                    }
                    return "false|提交失败";
                }
                else
                {
                    return "true|提交成功";
                }
            }
            catch
            {
                return "false|提交失败";
            }
        }

        /// <summary>
        /// 更新客户信息:第下一步提交数据
        /// 1、先把数据写到临时表里去UFJDVoucher_Entry_Refer、其实作用是标记手动推送
        /// 2、检查是否重复推送
        /// 3、再计算写到UFJDVoucher_Entry_Refer里去(要防止再次推送)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PushSubCust(DataTable Data)
        {
            try
            {
                DataRow row = Data.Rows[0];

                string strSendID = "";
                if (Data.Columns.Contains("SendID"))
                {
                    strSendID = row["SendID"].ToString();
                }
                long lngSendID = AppGlobal.StrToLong(strSendID.ToString());

                string BillDate = "";
                if (Data.Columns.Contains("BillDate"))
                {
                    BillDate = row["BillDate"].ToString();
                }

                string SynchCode = "";
                // The send record supplies the SynchCode tag that says which configured customers
                // belong to this batch.
                string strWhere = " and SendID = " + lngSendID.ToString();
                DataTable dt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_SendCust_Filter(strWhere);
                if (dt.Rows.Count > 0)
                {
                    DataRow row1 = dt.Rows[0];
                    SynchCode = row1["SynchCode"].ToString();
                }
                else
                {
                    return "false|查无记录，请生成";
                }
                dt.Dispose();

                // A send row whose SynchCode is blank is treated the same as a missing row and
                // stops before any write.
                if (SynchCode == "")
                {
                    return "false|查无记录，请生成";
                }

                // Only customers in this batch that are still unsynchronised, with IsSynch NULL or
                // 0, are turned into bill text.
                strWhere = " and SynchCode = '" + SynchCode + "' and isnull(IsSynch,0) = 0 ";
                DataTable Ndt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ConfigCust_Filter(strWhere);
                // The bill string from GetCustBills is written by SendCust_Refer together with
                // BillDate even when it is empty; this method has no empty-bill stop like the one
                // in PushSub.
                string StrBills = AppUFVoucher.GetCustBills(Ndt);
                Ndt.Dispose();

                //记录BillDate
                new BusinessRule.VelneRo(ContionString).RALLETORVoucher_SendCust_Refer(lngSendID, BillDate, StrBills);

                if (lngSendID > 0)
                {
                    // Re-reads the send record, requiring IsRefer = 1, and reports its push state
                    // with the same three-way note as the voucher submits.
                    strWhere = " and SendID = " + lngSendID.ToString() + " and IsRefer = 1 ";
                    DataTable ntable = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_SendCust_Filter(strWhere);
                    if (ntable.Rows.Count > 0)
                    {
                        DataRow nrow = ntable.Rows[0];
                        string strSendResult = "";

                        int IsSend = AppGlobal.StrToInt(nrow["IsSend"].ToString());
                        string omCode = nrow["ResultCode"].ToString();
                        string omMessage = nrow["ResultMessage"].ToString();
                        if (IsSend == 1)
                        {
                            if (omCode == "1")
                            {
                                strSendResult = strSendResult + "，推送成功";
                            }
                            else
                            {
                                strSendResult = strSendResult + "，推送失败:" + omMessage;
                            }
                        }
                        else
                        {
                            strSendResult = strSendResult + "，待推送";
                        }
                        return "true|提交成功" + strSendResult;
                    }
                    return "false|提交失败";
                }
                else
                {
                    return "true|提交成功";
                }

            }
            catch
            {
                return "false|提交失败";
            }
        }

        /// <summary>
        /// 计提处理,(1-12月计提、01月-12月预提)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PushDueCre(DataTable Data)
        {
            // Generates the accrual voucher head for a date range; the response is built from the
            // stored head, not from the request values.
            DataRow row = Data.Rows[0];
            Int64 VID = 0;

            //取得相关信息
            string OrganCode = this.Bp.LoginOrganCorp;
            // Scope comes from the login organisation and the CommID resolved in Operate, not from
            // request columns.
            int ThisCommID = CommID;
            string User = this.Bp.LoginUserCode;

            //需要传入的条件有 CommID . FYear.Fmonth
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString();
            }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString();
            }
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }
            string PushType = "";
            if (Data.Columns.Contains("PushType"))
            {
                PushType = row["PushType"].ToString();
            }
            string SelCostType = "";
            if (Data.Columns.Contains("SelCostType"))
            {
                SelCostType = row["SelCostType"].ToString();
            }
            string FYear = "";
            if (Data.Columns.Contains("FYear"))
            {
                FYear = row["FYear"].ToString();
            }
            string FMonth = "";
            if (Data.Columns.Contains("FMonth"))
            {
                FMonth = row["FMonth"].ToString();
            }
            // FYear and FMonth give the voucher date as the first day of that month, formatted
            // yyyy-MM-dd through AppGlobal.CheckDate; for example, FMonth "3" yields a date ending
            // in -03-01.
            int intY = AppGlobal.StrToInt(FYear);
            int insM = AppGlobal.StrToInt(FMonth);
            string strFormatVoucherDate = AppGlobal.CheckDate(intY, insM, 1).ToString("yyyy-MM-dd");

            // Accrual heads use push-set type 1. The repeat check receives the edit date range and
            // PushType, and a non-empty reply blocks generation.
            int PushSetType = 1;
            string str = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_CheckRepeat(OrganCode, ThisCommID, PushSetType, EditBeginDate, EditEndDate, PushType);
            if (str != "")
            {
                return "false|" + str;
            }

            // The returned VID names the head to report, and a value of zero or less is reported
            // as a generation failure.
            VID = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_BatchInsUpdateDue(OrganCode, ThisCommID, User, EditBeginDate, EditEndDate, SelCostType, PushType,strFormatVoucherDate);
            if (VID > 0)
            {
                string devWhere = " and VID = " + VID.ToString() + " ";
                // Re-reads the head by VID so the response reflects the stored dates, amounts and
                // push state.
                DataTable CostDt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_Filter(devWhere);
                if (CostDt.Rows.Count > 0)
                {
                    DataRow CostDr = CostDt.Rows[0];
                    int IsRefer = AppGlobal.StrToInt(CostDr["IsRefer"].ToString());

                    int IsSend = AppGlobal.StrToInt(CostDr["IsSend"].ToString());
                    string osCode = CostDr["ResultCode"].ToString();
                    string osMessage = CostDr["ResultMessage"].ToString();
                    string strSendResult = "";
                    if (IsSend == 1)
                    {
                        if (osCode == "1")
                        {
                            strSendResult = strSendResult + "提交成功，推送成功";
                        }
                        else
                        {
                            strSendResult = strSendResult + "提交成功，推送失败:" + osMessage;
                        }
                    }
                    else
                    {
                        strSendResult = strSendResult + "提交成功，待推送";
                    }


                    // After the status text the payload is joined by commas in this order: VID,
                    // BeginDate, EndDate, PushAmount, CreditAmount, DebitAmount, PushDate, then
                    // the send note. A head with VID 57 therefore yields
                    // "57,<begin>,<end>,<push>,<credit>,<debit>,<date>,<note>".
                    string strResult = VID.ToString() + "," + CostDr["BeginDate"].ToString() + "," +
                    CostDr["EndDate"].ToString() + "," + CostDr["PushAmount"].ToString() + "," +
                    CostDr["CreditAmount"].ToString() + "," + CostDr["DebitAmount"].ToString() + "," +
                    CostDr["PushDate"].ToString() + "," + strSendResult;

                    // IsRefer 0 means newly generated and not yet submitted. Otherwise the status
                    // text tells whether the already-submitted head was sent (IsSend 1) or not,
                    // and all three cases still return true.
                    if (IsRefer == 0)
                    {
                        return "true|生成成功," + strResult;
                    }
                    else
                    {

                        if (IsSend == 1)
                        {
                            return "true|已经生成并提交已推送," + strResult;
                        }
                        else
                        {
                            return "true|已经生成并提交未推送," + strResult;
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
        /// Generates a charge voucher head for the edit range by passing CostIDs, hiChargeMode,
        /// PushType and the month-start voucher date to InsUpdateCharge. No repeat check runs
        /// before generation here, and the response uses the same comma payload and status rules as
        /// PushDueCre.
        /// </summary>
        private string PushChargeCre(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            Int64 VID = 0;

            //取得相关信息
            string OrganCode = this.Bp.LoginOrganCorp;
            int ThisCommID = CommID;
            string User = this.Bp.LoginUserCode;

            //需要传入的条件有 CommID . FYear.Fmonth
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString();
            }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString();
            }
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }
            string PushType = "";
            if (Data.Columns.Contains("PushType"))
            {
                PushType = row["PushType"].ToString();
            }
            string hiChargeMode = "";
            if (Data.Columns.Contains("hiChargeMode"))
            {
                hiChargeMode = row["hiChargeMode"].ToString();
            }
            string FYear = "";
            if (Data.Columns.Contains("FYear"))
            {
                FYear = row["FYear"].ToString();
            }
            string FMonth = "";
            if (Data.Columns.Contains("FMonth"))
            {
                FMonth = row["FMonth"].ToString();
            }
            int intY = AppGlobal.StrToInt(FYear);
            int insM = AppGlobal.StrToInt(FMonth);
            // Same month-start conversion as PushDueCre: the request's year and month become the
            // first day of that month.
            string strFormatVoucherDate = AppGlobal.CheckDate(intY, insM, 1).ToString("yyyy-MM-dd");

            // The returned VID selects the head to re-read, and a value of zero or less reports a
            // generation failure.
            VID = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_InsUpdateCharge(OrganCode, ThisCommID, User, EditBeginDate, EditEndDate, CostIDs, hiChargeMode, PushType, strFormatVoucherDate);
            if (VID > 0)
            {
                string devWhere = " and VID = " + VID.ToString() + " ";
                DataTable CostDt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_Filter(devWhere);
                if (CostDt.Rows.Count > 0)
                {
                    DataRow CostDr = CostDt.Rows[0];
                    int IsRefer = AppGlobal.StrToInt(CostDr["IsRefer"].ToString());


                    int IsSend = AppGlobal.StrToInt(CostDr["IsSend"].ToString());
                    string osCode = CostDr["ResultCode"].ToString();
                    string osMessage = CostDr["ResultMessage"].ToString();
                    string strSendResult = "";
                    if (IsSend == 1)
                    {
                        if (osCode == "1")
                        {
                            strSendResult = strSendResult + "提交成功，推送成功";
                        }
                        else
                        {
                            strSendResult = strSendResult + "提交成功，推送失败:" + osMessage;
                        }
                    }
                    else
                    {
                        strSendResult = strSendResult + "提交成功，待推送";
                    }

                    // Same field order as PushDueCre, so the client can split every generate
                    // response the same way.
                    string strResult = VID.ToString() + "," + CostDr["BeginDate"].ToString() + "," +
                        CostDr["EndDate"].ToString() + "," + CostDr["PushAmount"].ToString() + "," +
                        CostDr["CreditAmount"].ToString() + "," + CostDr["DebitAmount"].ToString() + "," + 
                        CostDr["PushDate"].ToString() + "," + strSendResult;

                    if (IsRefer == 0)
                    {
                        return "true|生成成功," + strResult;
                    }
                    else
                    {
                        
                        if (IsSend == 1)
                        {
                            return "true|已经生成并提交已推送," + strResult;
                        }
                        else
                        {
                            return "true|已经生成并提交未推送," + strResult;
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
        /// Journal variant of PushChargeCre: the request's PushType is not read, and
        /// InsUpdateJournal receives CostIDs, hiChargeMode and the voucher date. The response
        /// payload and status rules are the same.
        /// </summary>
        private string PushJournalCre(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            Int64 VID = 0;

            //取得相关信息
            string OrganCode = this.Bp.LoginOrganCorp;
            int ThisCommID = CommID;
            string User = this.Bp.LoginUserCode;

            //需要传入的条件有 CommID . FYear.Fmonth
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString();
            }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString();
            }
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }
            string hiChargeMode = "";
            if (Data.Columns.Contains("hiChargeMode"))
            {
                hiChargeMode = row["hiChargeMode"].ToString();
            }
            string FYear = "";
            if (Data.Columns.Contains("FYear"))
            {
                FYear = row["FYear"].ToString();
            }
            string FMonth = "";
            if (Data.Columns.Contains("FMonth"))
            {
                FMonth = row["FMonth"].ToString();
            }
            int intY = AppGlobal.StrToInt(FYear);
            int insM = AppGlobal.StrToInt(FMonth);
            string strFormatVoucherDate = AppGlobal.CheckDate(intY, insM, 1).ToString("yyyy-MM-dd");

            // As in the other generate handlers, a VID of zero or less skips the re-read and
            // reports a generation failure.
            VID = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_InsUpdateJournal(OrganCode, ThisCommID, User, EditBeginDate, EditEndDate, CostIDs, hiChargeMode, strFormatVoucherDate);
            if (VID > 0)
            {
                string devWhere = " and VID = " + VID.ToString() + " ";
                DataTable CostDt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_Filter(devWhere);
                if (CostDt.Rows.Count > 0)
                {
                    DataRow CostDr = CostDt.Rows[0];
                    int IsRefer = AppGlobal.StrToInt(CostDr["IsRefer"].ToString());


                    int IsSend = AppGlobal.StrToInt(CostDr["IsSend"].ToString());
                    string osCode = CostDr["ResultCode"].ToString();
                    string osMessage = CostDr["ResultMessage"].ToString();
                    string strSendResult = "";
                    if (IsSend == 1)
                    {
                        if (osCode == "1")
                        {
                            strSendResult = strSendResult + "提交成功，推送成功";
                        }
                        else
                        {
                            strSendResult = strSendResult + "提交成功，推送失败:" + osMessage;
                        }
                    }
                    else
                    {
                        strSendResult = strSendResult + "提交成功，待推送";
                    }

                    string strResult = VID.ToString() + "," + CostDr["BeginDate"].ToString() + "," +
                        CostDr["EndDate"].ToString() + "," + CostDr["PushAmount"].ToString() + "," +
                        CostDr["CreditAmount"].ToString() + "," + CostDr["DebitAmount"].ToString() + "," +
                        CostDr["PushDate"].ToString() + "," + strSendResult;

                    if (IsRefer == 0)
                    {
                        return "true|生成成功," + strResult;
                    }
                    else
                    {
                        
                        if (IsSend == 1)
                        {
                            return "true|已经生成并提交已推送," + strResult;
                        }
                        else
                        {
                            return "true|已经生成并提交未推送," + strResult;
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
        /// 推送客户
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PushCustCre(DataTable Data)
        {
            // Starts a new customer push batch: it tags matching configured customers with a fresh
            // SynchCode, inserts one send record for them and reports that record.
            DataRow row = Data.Rows[0];

            string UFCustName = "";
            if (Data.Columns.Contains("UFCustName"))
            {
                UFCustName = row["UFCustName"].ToString();
            }
            string CustTypeName = "";
            if (Data.Columns.Contains("CustTypeName"))
            {
                CustTypeName = row["CustTypeName"].ToString();
            }
            string UFCorpName = "";
            if (Data.Columns.Contains("UFCorpName"))
            {
                UFCorpName = row["UFCorpName"].ToString();
            }


            //检查还在同步中的客户
            string strWhere = " and IsRefer = 1 and ISNULL(SynchCode,'') <> '' and Resultcode <> '1' ";
            // An already-submitted send record with a SynchCode and a ResultCode other than "1"
            // blocks a new batch, and the client is told to delete it first. This filter carries
            // no community or organisation condition.
            DataTable dt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_SendCust_Filter(strWhere);
            if (dt.Rows.Count > 0)
            {
                return "false|有客户记录还在同步中，请删除";
            }
            dt.Dispose();

            //取得相关信息
            string OrganCode = this.Bp.LoginOrganCorp;
            // The batch tag built next is the local time as yyyyMMddHHmmss (14 digits) plus the
            // first 6 characters of a new GUID, 20 characters in all, so two batches started in
            // the same second differ unless those six characters match.
            int ThisCommID = CommID;
            //传入同步的CommID
            string SynchCode = System.DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString().Substring(0, 6);

            //同步之前先把ConfigCust里客户比约行的数据更新一次，防止新名称客户没有生成
            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_SendCust_UpdateSynch(OrganCode, ThisCommID, SynchCode,
                UFCustName, CustTypeName, UFCorpName);

            // Reads back the unsynchronised configured customers carrying the new tag; their count
            // is reported to the client as the second payload field.
            strWhere = " and SynchCode = '" + SynchCode + "' and ISNULL(IsSynch,0) = 0 ";
            DataTable Ndt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ConfigCust_Filter(strWhere);

            int rCount = Ndt.Rows.Count;

            string NBills = AppUFVoucher.GetCustBills(Ndt);
            // Only a non-empty bill string creates the send record; otherwise the tag stays on the
            // configured rows and a no-record failure returns.
            if (NBills != "")
            {
                //插入到发送表里
                new BusinessRule.VelneRo(ContionString).RALLETORVoucher_SendCust_Insert(OrganCode, ThisCommID, Bp.LoginUserCode,
                    SynchCode, NBills);
            }
            else
            {
                return "false|查无记录";
            }

            // Finds the send record just inserted by user, scope and the new SynchCode, not by an
            // ID returned from the insert.
            strWhere = " and UserCode = '" + Bp.LoginUserCode + "'";
            if (ThisCommID > 0)
            {
                strWhere = strWhere + " and isnull(CommID,0) = " + ThisCommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }
            else
            {
                strWhere = strWhere + " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }

            strWhere = strWhere + " and SynchCode = '" + SynchCode + "' ";
            Ndt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_SendCust_Filter(strWhere);

            if (Ndt.Rows.Count > 0)
            {
                DataRow row1 = Ndt.Rows[0];

                Int64 SendID = AppGlobal.StrToLong(row1["SendID"].ToString());
                int IsRefer = AppGlobal.StrToInt(row1["IsRefer"].ToString());


                int IsSend = AppGlobal.StrToInt(row1["IsSend"].ToString());
                string nsCode = row1["ResultCode"].ToString();
                string nsMessage = row1["ResultMessage"].ToString();
                string strSendResult = "";
                if (IsSend == 1)
                {
                    if (nsCode == "1")
                    {
                        strSendResult = strSendResult + "提交成功，推送成功";
                    }
                    else
                    {
                        strSendResult = strSendResult + "提交成功，推送失败:" + nsMessage;
                    }
                }
                else
                {
                    strSendResult = strSendResult + "提交成功，待推送";
                }

                // After the status text the payload is SendID, customer count, PushDate and send
                // note, joined by commas; for example, three tagged customers under SendID 9 give
                // "9,3,<date>,<note>".
                string strResult = SendID.ToString() + "," + rCount.ToString() + "," + row1["PushDate"].ToString() + 
                    "," + strSendResult;

                // Same status choice as the voucher generators: IsRefer 0 reads as newly
                // generated, otherwise IsSend picks sent or not sent.
                if (IsRefer == 0)
                {
                    return "true|生成成功," + strResult;
                }
                else
                {
                    if (IsSend == 1)
                    {
                        return "true|已经生成并提交已推送," + strResult;
                    }
                    else
                    {
                        return "true|已经生成并提交未推送," + strResult;
                    }
                }
            }
            return "false|查无记录";
        }

        /// <summary>
        /// 取得字段简写
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private string GetFItem(string strName, string strValue)
        {
            // Pairs labelled names with item values. For example, name "【A：x】【B：y】" and value
            // $<$item name="A"$>$1$<$/item$>$$<$item name="B"$>$2$<$/item$>$ become "A：x","B：y"
            // and "A---1","B---2", and the result is "A---1---x||B---2---y". Blank input returns
            // an empty string.
            string refStr = "";
            if (strName != "" && strValue != "")
            {
                // Existing ASCII commas become full-width commas first, so they cannot be confused
                // with the separators put in by the replacements that follow.
                strName = strName.Replace(",", "，");
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");

                string[] tNameArray = strName.Split(',');

                strValue = strValue.Replace(",", "，");
                // Each boundary between items becomes a comma; the outer tags are then stripped,
                // and the closing quote of the name turns into "---", which leaves name---value
                // per item.
                strValue = strValue.Replace("$<$/item$>$$<$item name=\"", ",");
                strValue = strValue.Replace("$<$item name=\"", "");
                strValue = strValue.Replace("$<$/item$>$", "");
                strValue = strValue.Replace("\"$>$", "---");

                string[] tValueArray = strValue.Split(',');

                // Names and values are paired by position only when both lists have the same
                // length; otherwise the result stays empty.
                if (tNameArray.Length == tValueArray.Length && tValueArray.Length > 0)
                {
                    for (int i = 0; i < tNameArray.Length; i++)
                    {
                        // A name with no full-width colon after its first character is skipped
                        // entirely and not copied through.
                        if (tNameArray[i].IndexOf("：") > 0)
                        {
                            // The value's own name is the text before "---". When it equals the
                            // text before the colon, the part after the colon is appended; a value
                            // without "---" makes Substring receive -1 and throw.
                            if (tNameArray[i].Substring(0, tNameArray[i].IndexOf("：")) == tValueArray[i].Substring(0, tValueArray[i].IndexOf("---")))
                            {
                                tValueArray[i] = tValueArray[i] + "---" + tNameArray[i].Substring(tNameArray[i].IndexOf("：") + 1);
                            }
                            if (refStr != "")
                            {
                                refStr = refStr + "||" + tValueArray[i];
                            }
                            else
                            {
                                refStr = tValueArray[i];
                            }
                        }
                    }
                }
            }
            return refStr;
        }
        /// <summary>
        /// Turns cash-flow cases into "---"-separated lines for one account. For example, one case
        /// $&lt;$cashflowcase$&gt;$$&lt;$money$&gt;$100$&lt;$/money$&gt;$$&lt;$moneyass$&gt;$0$&lt;$/moneyass$&gt;$$&lt;$moneymain$&gt;$100$&lt;$/moneymain$&gt;$$&lt;$pk_cashflow$&gt;$C1$&lt;$/pk_cashflow$&gt;$$&lt;$/cashflowcase$&gt;$
        /// collapses to "100：0：100：C1" and yields "0---&lt;code&gt;---C1---*---RMB---100---100".
        /// </summary>
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            string refStr = "";
            if (strCash != "")
            {
                // ASCII commas are made full-width first, because a plain comma is used below to
                // separate cases.
                strCash = strCash.Replace(",", "，");
                strCash = strCash.Replace("$<$/cashflowcase$>$$<$cashflowcase$>$", ",");
                strCash = strCash.Replace("$<$/money$>$$<$moneyass$>$", "：");
                strCash = strCash.Replace("$<$/moneyass$>$$<$moneymain$>$", "：");
                strCash = strCash.Replace("$<$/moneymain$>$$<$pk_cashflow$>$", "：");
                strCash = strCash.Replace("$<$money$>$", "");
                strCash = strCash.Replace("$<$/pk_cashflow$>$", "");
                strCash = strCash.Replace("$<$cashflowcase$>$", "");
                strCash = strCash.Replace("$<$/cashflowcase$>$", "");

                string[] tNameArray = strCash.Split(',');
                if (tNameArray.Length > 0)
                {
                    for (int i = 0; i < tNameArray.Length; i++)
                    {
                        // A case must split on the full-width colon into more than three parts.
                        // Parts 0 and 2 become the two amounts and part 3 the cash-flow key, part
                        // 1 is not used, and shorter cases are dropped.
                        string[] oNameArray = tNameArray[i].ToString().Split('：');
                        if (oNameArray.Length > 3)
                        {
                            // An empty cash-flow key is written as "*", so the output never holds
                            // an empty field in that position.
                            if (oNameArray[3] == "")
                            {
                                oNameArray[3] = "*";
                            }
                            // Cases are joined with commas, and each starts with "0---" followed
                            // by the account code.
                            if (refStr != "")
                            {
                                refStr = refStr + ",0---" + strAccount_Code + "---" + oNameArray[3] + "---*---RMB---" +
                                    oNameArray[0] + "---" + oNameArray[2];
                            }
                            else
                            {
                                refStr = "0---" + strAccount_Code + "---" + oNameArray[3] + "---*---RMB---" +
                                    oNameArray[0] + "---" + oNameArray[2];
                            }
                        }
                    }
                }
            }
            return refStr;
        }

        /// <summary>
        /// 加载推送记录tagsPushTitle内容
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadPushHead(DataTable Data)
        {
            //客户端查询条件
            DataRow row = Data.Rows[0];
            //查询时间段
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString();
            }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString();
            }
            string PushSetType = "";
            if (Data.Columns.Contains("PushSetType"))
            {
                PushSetType = row["PushSetType"].ToString();
            }
            string ResultCode = "";
            if (Data.Columns.Contains("ResultCode"))
            {
                ResultCode = row["ResultCode"].ToString();
            }
            string IsDel = "";
            if (Data.Columns.Contains("IsDel"))
            {
                IsDel = row["IsDel"].ToString();
            }

            string viewName = "";

            string strWhere = " ";
            string OrganCode = this.Bp.LoginOrganCorp;
            int ThisCommID = CommID;
            // Same community and organisation scoping as LoadCust, including the direct CommID = 0
            // comparison for the zero case.
            if (ThisCommID > 0)
            {
                strWhere = strWhere + " and isnull(CommID,0) = " + ThisCommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }
            else
            {
                strWhere = strWhere + " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }

            // Only submitted heads, with IsRefer 1, are ever listed.
            strWhere = strWhere + " and isnull(IsRefer,0) = 1 ";
           
            if (PushSetType != "")
            {
                strWhere = strWhere + " and PushSetType = " + AppGlobal.StrToInt(PushSetType).ToString() + " ";
            }
            // With IsDel "1" the ResultCode filter is left to the delete branch below, which
            // compares DelResultCode instead; with IsDel "1" and ResultCode "0", only
            // DelResultCode = '0' is applied.
            if (ResultCode != "" && IsDel != "1")
            {
                strWhere = strWhere + " and ResultCode = '" + ResultCode.Replace("'", "''") + "' ";
            }

            // The date filter applies only when both ends are given; SQL BETWEEN includes both end
            // values.
            if (!string.IsNullOrEmpty(EditBeginDate) && !string.IsNullOrEmpty(EditEndDate))
            {
                strWhere = strWhere + " AND PushDate BETWEEN '" + EditBeginDate.Replace("'", "''") + "' AND '" + EditEndDate.Replace("'", "''") + "' ";
            }

            //区分历史数据
            viewName = "view_RALLETORVoucher_Head_Filter";
            // IsDel "1" lists heads with a delete submitted and IsDel "0" lists heads without one.
            // With IsDel "0" the ResultCode condition is added a second time, which does not
            // change the rows returned.
            if (IsDel == "1")
            {
                viewName = "view_RALLETORVoucher_Head_Filter";
                strWhere = strWhere + " and IsDelRefer = 1 ";
                if (ResultCode != "")
                {
                    strWhere = strWhere + " and DelResultCode = '" + ResultCode.Replace("'", "''") + "' ";
                }
            }
            else if (IsDel == "0")
            {
                viewName = "view_RALLETORVoucher_Head_Filter";
                strWhere = strWhere + " and isnull(IsDelRefer,0) = 0 ";
                if (ResultCode != "")
                {
                    strWhere = strWhere + " and ResultCode = '" + ResultCode.Replace("'", "''") + "' ";
                }
            }
            else if (IsDel == "2")
            {
                // IsDel "2" switches to the history view and adds no delete condition; any other
                // IsDel value keeps the main view with no IsDelRefer condition.
                viewName = "view_RALLETORVoucher_HeadHis_Filter";
            }


            // Rows are sorted on VID with direction flag 1 and key column VID, unlike the other
            // grids, which pass 0.
            Bp.LoginExcelSQL = strWhere;
            int pageCount, recordCount;
            //客户端按分页请求数据
            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, strWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "VID", 1, viewName, "VID");

            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }

        /// <summary>
        /// 加载推送记录tagsPushTitle内容
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadSendCust(DataTable Data)
        {
            //客户端查询条件
            DataRow row = Data.Rows[0];
            //查询时间段
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString();
            }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString();
            }
            string ResultCode = "";
            if (Data.Columns.Contains("ResultCode"))
            {
                ResultCode = row["ResultCode"].ToString();
            }

            // Same community and organisation scoping as the voucher lists; only submitted send
            // records, with IsRefer 1, are included.
            string strWhere = " ";
            string OrganCode = this.Bp.LoginOrganCorp;
            int ThisCommID = CommID;
            if (ThisCommID > 0)
            {
                strWhere = strWhere + " and isnull(CommID,0) = " + ThisCommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }
            else
            {
                strWhere = strWhere + " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }
            strWhere = strWhere + " and isnull(IsRefer,0) = 1 ";
            if (ResultCode != "")
            {
                strWhere = strWhere + " and ResultCode = '" + ResultCode.Replace("'", "''") + "' ";
            }
            // Both dates are needed before the PushDate range is added, and quotes in them are
            // doubled.
            if (!string.IsNullOrEmpty(EditBeginDate) && !string.IsNullOrEmpty(EditEndDate))
            {
                strWhere = strWhere + " AND PushDate BETWEEN '" + EditBeginDate.Replace("'", "''") + "' AND '" + EditEndDate.Replace("'", "''") + "' ";
            }


            Bp.LoginExcelSQL = strWhere;
            int pageCount, recordCount;

            // Sorted by PushDate, with SendID as the key column.
            string viewName = "view_RALLETORVoucher_SendCust_Filter";
            //客户端按分页请求数据
            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, strWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "PushDate", 0, viewName, "SendID");

            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }

        /// <summary>
        /// Returns the BusinessRule result for the login organisation, the resolved CommID and the
        /// requested push-set type as grid JSON whose total equals the number of rows returned.
        /// </summary>
        private string SearchNoPeriod(DataTable Data)
        {
            DataRow row = Data.Rows[0];

            string OrganCode = this.Bp.LoginOrganCorp;
            int ThisCommID = CommID;

            //传入的推送类型
            string PushSetType = "";
            if (Data.Columns.Contains("PushSetType"))
            {
                PushSetType = row["PushSetType"].ToString();
            }
            int intType = AppGlobal.StrToInt(PushSetType);

            DataTable dt = new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_SearchNoPeriod(OrganCode, ThisCommID, intType);

            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }

        /// <summary>
        /// Deletes several voucher heads listed in the JSON array held in the AllData column, one
        /// DelRefer call per row.
        /// </summary>
        private string BatchDelete(DataTable Data)
        {
            string strResult = "";
            //客户端查询条件
            DataRow row = Data.Rows[0];

            //Rows集合Json字符串
            string cols = "";
            //判断子集Json字符串
            if (Data.Columns.Contains("AllData"))
            {
                cols = row["AllData"].ToString();
            }
            // A missing or empty AllData returns an empty string, not a true or false message.
            if (cols != "")
            {
                //转成新的表格插入到数据库中
                DataTable dt = JSONHelper.JsonToDataTable(cols);
                try
                {
                    foreach (DataRow jsonrow in dt.Rows)
                    {
                        // Every JSON row must have a VID field; a missing field throws inside the
                        // try and turns the whole call into a failure.
                        string strSV = jsonrow["VID"].ToString();
                        long lngSV = AppGlobal.StrToLong(strSV);

                        // A VID that does not parse above zero is skipped silently and does not
                        // fail the batch.
                        if (lngSV > 0)
                        {
                            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Head_DelRefer(lngSV);
                        }
                    }
                    strResult = "true|提交删除成功";
                }
                catch
                {
                    // A failure in mid-loop returns false, but heads already handled by earlier
                    // iterations are not restored by this method.
                    strResult = "false|提交删除失败";
                }
            }

            return strResult;
        }

        /// <summary>
        /// Maps VersionCode to a display name and stores both through
        /// RALLETORVoucher_Version_Insert. An unlisted code is stored with an empty name, and the
        /// method returns "true" whenever the insert does not throw.
        /// </summary>
        private string SaveVersion(DataTable Data)
        {
            DataRow row = Data.Rows[0];

            string VersionCode = "";
            if (Data.Columns.Contains("VersionCode"))
            {
                VersionCode = row["VersionCode"].ToString();
            }

            string VersionName = "";

            switch (VersionCode)
            {
                case "U8":
                    VersionName = "用友U8版";
                    break;
                case "T6":
                    VersionName = "用友T6版";
                    break;
                case "T6_2":
                    VersionName = "用友T6版2";
                    break;
                case "T_2B":
                    VersionName = "用友T+版";
                    break;
                case "NC":
                    VersionName = "用友NC版";
                    break;
                case "JD":
                    VersionName = "金蝶KIS";
                    break;
                case "JDW":
                    VersionName = "金蝶WIS";
                    break;
                case "JDE":
                    VersionName = "金蝶EAS";
                    break;
                case "JDS":
                    VersionName = "金蝶EAS版本2";
                    break;
                case "JDS7":
                    VersionName = "金蝶EAS7.5版本";
                    break;
                case "JDDBF":
                    VersionName = "金蝶EASS版本2(dbf)";
                    break;
                case "JDK":
                    VersionName = "金蝶K3";
                    break;
            }

            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Version_Insert(VersionCode, VersionName);

            return "true";
        }

        /// <summary>
        /// Its login values supply the user, organisation, corp and fallback community that every
        /// handler uses, and its LoginExcelSQL receives each grid filter.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Set by Operate on every call, either to the main connection or to the community's
        /// connection, and read by every handler for all queries and writes.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Resolved by Operate from the request, or from the login when the request gives 0.
        /// Handlers use it to scope filters and writes, with 0 selecting rows stored under CommID
        /// 0.
        /// </summary>
        private int CommID = 0;
    }
}
