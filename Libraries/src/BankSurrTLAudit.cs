/*
 * Serves the offline audit screens for bank payment records held in Tb_HSPR_BankSurr, for the
 * communities the logged-in user has role data for. Operate routes each request type to a private
 * handler, which reads its parameters from the first row of the passed DataTable and returns a
 * string, usually EasyUI grid JSON or "true"/"false". The two search handlers list the user's
 * communities from view_Sys_User_RoleData_Filter, query each community's own connection and merge
 * the results. Saving an audit tells the matching payment platform (chosen by TrxID, or by OrderNo
 * plus bank name) and then marks the local record with status 1, while cancelling writes status -2
 * locally before the platform delete. For 银结通在线支付, YJTPay builds a JSON collection request from
 * the batch rows and the community's agent settings, posts it, logs request and response to
 * CommitContextYJT and sets the record state from the HTTP status.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Services;


using ELBELIA.DBUtility;
using BusinessRule;
using Newtonsoft.Json;
using DBComTables.House;
using System.Data.SqlClient;
using System.IO;
using System.Net;

namespace Libraries
{
    /// <summary>
    /// 银行流水线下审核
    /// </summary>
    public class BankSurrTLAudit : PubInfo
    {

        /// <summary>
        /// 根据操作类型分发处理
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = string.Empty;
            // Unknown OpType values fall through to default and return an empty string. Every
            // handler reads Data.Rows[0], so Data needs at least one row or the handler throws.
            switch (OpType)
            {
                case "search":
                    strResult = SearchBankSurrTLAudit(Data);
                    break;
                case "DetailSearch":
                    strResult = DetailSearch(Data);
                    break;
                case "SaveAuditDetail":
                    strResult = SaveAuditDetail(Data);
                    break;
                case "CancelAuditDetail":
                    strResult = CancelAuditDetail(Data);
                    break;
                case "BankSurrAudit":
                    strResult = BankSurrAudit(Data);
                    break;
                case "searchGroupComm"://批量查询时，查询小区名称
                    strResult = SearchBankSurrTLAuditGroupComm(Data);
                    break;
                default:
                    break;
            }
            return strResult;
        }

        //批量查询时统计小区名称
        private string SearchBankSurrTLAuditGroupComm(DataTable Data)
        {
            // Counts matching rows per community for batch search: each community with a non-empty
            // connection is queried with the same date and FromIndex filters, grouped by CommID
            // and CommName, and each result is merged into dsResult.
            string strResult = string.Empty;
            DataRow rowSel = Data.Rows[0];
            //创建返回值
            DataSet dsResult = new DataSet();
            // CommID > 0 drops role rows that carry no real community.
            string strComm = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            DataTable dtIn = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strComm).Tables[0];
            foreach (DataRow row in dtIn.Rows)
            {
                string strCommID = row["CommID"].ToString();
                string iConnStr = Bp.GetBurstConnection(strCommID, "Charge", "Main");
                // An empty connection string skips that community instead of raising an error.
                if (string.IsNullOrEmpty(iConnStr))
                {
                    continue;
                }
                else
                {
                    StringBuilder strSearch = new StringBuilder();
                    // Only rows that carry a platform transaction id or an order number are
                    // counted.
                    strSearch.Append(" and (TrxID > 0 or OrderNo > 0)");
                    if (Data.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(rowSel["BeginDate1"].ToString()))
                    {
                        // datediff(day, start, BeginDate) >= 0 keeps rows whose BeginDate falls on
                        // or after the start day, ignoring the time part; the <= 0 test below
                        // keeps rows on or before the end day.
                        strSearch.Append(string.Format(" and datediff(day,'{0}',BeginDate) >= 0 ", AppGlobal.ChkStr(rowSel["BeginDate1"].ToString())));
                    }
                    if (Data.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(rowSel["BeginDate2"].ToString()))
                    {
                        strSearch.Append(string.Format(" and datediff(day,'{0}',BeginDate) <= 0 ", AppGlobal.ChkStr(rowSel["BeginDate2"].ToString())));
                    }
                    string iCommID = Bp.LoginCommID;
                    // A FromIndex of "0" or an empty value adds no CommID condition, so every
                    // permitted community is counted.
                    if (rowSel.Table.Columns.Contains("FromIndex"))
                    {
                        string FromIndex = rowSel["FromIndex"].ToString();
                        if (!string.IsNullOrEmpty(FromIndex))
                        {
                            iCommID = FromIndex;
                            if (FromIndex != "0")
                                strSearch.Append(string.Format(" and CommID = {0}", AppGlobal.StrToInt(iCommID)));
                        }
                    }
                    // The subquery keeps only communities in this user's role data, read through
                    // the pms_base database.
                    strSearch.Append(" and CommID in ( select distinct CommID from pms_base..view_Sys_User_RoleData_Filter  where  usercode = '" + Bp.LoginUserCode + "')  ");
                    string strTableName = "view_HSPR_BankSurr_Filter";
                    // The GROUP BY is carried inside the condition string and matches the
                    // aggregate field list CommID,CommName,COUNT(*) below.
                    strSearch.Append(" GROUP BY CommId,CommName ");
                    string strFields = "CommID,CommName,COUNT(*) as Counts";
                    int iPageCount, iRecords;
                    // Requests page 1 with a page size of 100000 sorted by Counts, so one page is
                    // expected to hold every group.
                    DataSet dsSel = BaseGetData.GetList(iConnStr, out iPageCount, out iRecords, strSearch.ToString(), 1, 100000, "Counts", 1, strTableName, "IID", strFields);
                    // DataSet.Merge combines tables with the same name, so the groups from every
                    // community end up in one table handed to ToEasyUiGrid.
                    dsResult.Merge(dsSel);
                }
            }
                strResult = JSONHelper.ToEasyUiGrid(dsResult);

            return strResult;
        }

        /// <summary>
        /// 查询银行支付表信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankSurrTLAudit(DataTable Data)
        {
            // Builds one page of bank payment records per permitted community and merges them,
            // with the total being the sum of each community's record count. Example: two
            // communities with 30 and 15 matching rows, page 1 and rows 20, return 20 + 15 = 35
            // rows and a total of 45, since each community is paged on its own.
            string strResult = string.Empty;
            DataRow rowSel = Data.Rows[0];
            //创建返回值
            int iTotalRecords = 0;
            DataTable dtSel = new DataTable();
            string strComm = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            DataTable dtIn = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strComm).Tables[0];
            foreach(DataRow row in dtIn.Rows )
            {
                string strCommID = row["CommID"].ToString();
                string iConnStr = Bp.GetBurstConnection(strCommID, "Charge", "Main");
                if (string.IsNullOrEmpty(iConnStr))
                {
                    continue;
                }
                else
                {
                    StringBuilder strSearch = new StringBuilder();
                    // Each query is pinned to the loop's community. The optional CommID and
                    // FromIndex filters add a second equality, so any other community matches
                    // nothing: asking for CommID 205 while looping over 101 yields "CommID = 101
                    // and CommID = 205", which returns no rows.
                    strSearch.Append(string.Format(" and CommID = {0}", AppGlobal.StrToInt(strCommID)));
                    if (Data.Columns.Contains("CommID") && !string.IsNullOrEmpty(rowSel["CommID"].ToString()) && rowSel["CommID"].ToString() != "0")
                    {
                        strSearch.Append(string.Format(" and CommID = {0}", AppGlobal.StrToInt(rowSel["CommID"].ToString())));
                        strCommID = AppGlobal.StrToInt(rowSel["CommID"].ToString()).ToString();
                    }
                    if (Data.Columns.Contains("FromIndex") && !string.IsNullOrEmpty(rowSel["FromIndex"].ToString()) && rowSel["FromIndex"].ToString() != "0")
                    {
                        strSearch.Append(string.Format(" and CommID = {0}", AppGlobal.StrToInt(rowSel["FromIndex"].ToString()))); //不知道为什么是FromIndex
                        strCommID = AppGlobal.StrToInt(rowSel["FromIndex"].ToString()).ToString(); //不知道为什么是FromIndex
                    }
                    if (Data.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(rowSel["BeginDate1"].ToString()))
                    {
                        strSearch.Append(string.Format(" and datediff(day,'{0}',BeginDate) >= 0 ", AppGlobal.ChkStr(rowSel["BeginDate1"].ToString())));
                    }
                    if (Data.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(rowSel["BeginDate2"].ToString()))
                    {
                        strSearch.Append(string.Format(" and datediff(day,'{0}',BeginDate) <= 0 ", AppGlobal.ChkStr(rowSel["BeginDate2"].ToString())));
                    }
                    if (Data.Columns.Contains("IsAudit") && !string.IsNullOrEmpty(rowSel["IsAudit"].ToString()))
                    {
                        // isnull maps a missing audit flag to 0, so filtering on 0 also returns
                        // rows that were never audited.
                        strSearch.Append(" AND isnull(IsAudit,0) = " + AppGlobal.StrToInt(rowSel["IsAudit"].ToString()));
                    }
                    if (Data.Columns.Contains("AuditUser") && !string.IsNullOrEmpty(rowSel["AuditUser"].ToString()))
                    {
                        // Single quotes are doubled so a name containing a quote stays one SQL
                        // literal.
                        strSearch.Append(" AND AuditUserName = '" + rowSel["AuditUser"].ToString().Replace("'", "''") + "'");
                    }
                    if (Data.Columns.Contains("SurrID") && !string.IsNullOrEmpty(rowSel["SurrID"].ToString()))
                    {
                        // SurrID is converted to a number before it is written into the SQL.
                        strSearch.Append(" AND isnull(SurrID,0) = " + AppGlobal.StrToLong(rowSel["SurrID"].ToString()));
                    }
                    string strQuaType = "";
                    if (Data.Columns.Contains("IsSelect"))
                    {
                        strQuaType = rowSel["IsSelect"].ToString();
                    }
                    string connStr = "";
                    if (strQuaType == "0")
                    {
                        if (AppGlobal.StrToInt(strCommID) > 0)
                        {
                            connStr = Libraries.核心.Burst.GetCommBurstConnectonStr(strCommID, Bp.LoginCorpID);
                        }
                        else
                        {
                            connStr = Libraries.核心.Burst.GetCommBurstConnectonStr("601413", Bp.LoginCorpID);
                            // Appends an always-false condition, so this community's page comes
                            // back empty.
                            strSearch.Append(" and 1<0 ");
                        }
                    }
                    else
                    {
                        connStr = Libraries.核心.Burst.GetCommBurstConnectonStr(strCommID, Bp.LoginCorpID);
                    }
                    int PageCount = 0;
                    int RecordCount = 0;
                    BusinessRule.VelneRo rule = new VelneRo(iConnStr);
                    // Page and rows come from the request; both columns must exist in Data or the
                    // row indexer throws.
                    DataTable dtTemp = rule.HSPR_BankSurr_CutPage(out PageCount, out RecordCount, strSearch.ToString(), AppGlobal.StrToInt(rowSel["page"].ToString()), AppGlobal.StrToInt(rowSel["rows"].ToString()));
                    dtSel.Merge(dtTemp);
                    // The grid total is the sum of the per-community record counts, not the number
                    // of merged rows.
                    iTotalRecords += RecordCount;
                }
            }
            strResult = JSONHelper.DataTableToEasyUiJson(iTotalRecords, dtSel);
            return strResult;
        }

        /// <summary>
        /// 加载明细信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DetailSearch(DataTable Data)
        {
            // Loads one page of batch detail rows for a single SurrID and community through
            // Bp.ContionString_Burst_Charge_Main rather than a per-community lookup; CommID,
            // SurrID, page and rows must all be present in Data.
            string strResult = string.Empty;
            DataRow rowSel = Data.Rows[0];
            int PageCount = 0;
            int recordsCount = 0;
            StringBuilder sbWhere = new StringBuilder();

            sbWhere.Append(string.Format(" and CommID = {0}", AppGlobal.StrToInt(rowSel["CommID"].ToString()).ToString()));
            sbWhere.Append(string.Format(" and SurrID = {0}", AppGlobal.StrToLong(rowSel["SurrID"].ToString()).ToString()));

            // The using block disposes the DataTable once it has been serialized to EasyUI JSON.
            using (DataTable dt = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankRecordBatch_CutPage(out PageCount, out recordsCount, sbWhere.ToString(), AppGlobal.StrToInt(rowSel["page"].ToString()), AppGlobal.StrToInt(rowSel["rows"].ToString())))
            {
                strResult = JSONHelper.DataTableToEasyUiJson(dt);
            }
            return strResult;
        }

        /// <summary>
        /// 保存审核明细信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveAuditDetail(DataTable Data)
        {
            // Starts as "true", so a record with neither a positive TrxID nor a positive OrderNo,
            // or an OrderNo whose bank name matches no case, returns "true" without changing
            // anything.
            string strResult = "true";
            DataRow rowSel = Data.Rows[0];
            string strBankName = "";
            try
            {
                int iCommID = AppGlobal.StrToInt(rowSel["CommID"].ToString());
                long iSurrID = AppGlobal.StrToLong(rowSel["SurrID"].ToString());
                long iTrxID = AppGlobal.StrToLong(rowSel["TrxID"].ToString());
                strBankName = rowSel["BankName"].ToString();
                // The charge connection defaults to Bp.ContionString_Burst_Charge_Main and
                // switches to the community's own connection whenever CommID is non-empty.
                string iConnCharge = Bp.ContionString_Burst_Charge_Main;
                if (!string.IsNullOrEmpty(rowSel["CommID"].ToString()))
                {
                    iConnCharge = Bp.GetBurstConnection(iCommID.ToString(), "Charge", "Main");
                }
                // A positive TrxID takes priority over OrderNo. The transaction platform is called
                // first, so if that call throws, the local record keeps its state and the catch
                // reports "false".
                if (iTrxID > 0)
                {
                    new VelneRo((int)BasePage.eConn.Pms_Trans).TL_Info_CommAudit(iTrxID);//平台提交审核
                    new VelneRo(iConnCharge).HSPR_BankSurr_UpdateTrx(iCommID, iSurrID, iTrxID, 1);
                }
                else
                {
                    long iOrderNo = AppGlobal.StrToLong(rowSel["OrderNo"].ToString());
                    if (iOrderNo > 0)
                    {
                        // The bank name selects the platform connection and audit call; each of
                        // the first four cases then makes the same local order update with status
                        // 1.
                        switch (strBankName)
                        {
                            case "易极付":
                                new VelneRo((int)BasePage.eConn.Pms_YJF).YJF_Info_CommAudit(iOrderNo);//平台提交审核
                                new VelneRo(iConnCharge).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);
                                break;
                            case "中国银行":
                                new VelneRo((int)BasePage.eConn.Pms_ZGBank).ZGB_Info_CommAudit(iOrderNo);//平台提交审核
                                new VelneRo(iConnCharge).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);
                                break;
                            case "翼支付":
                                new VelneRo((int)BasePage.eConn.Pms_Bestpay).YZF_Info_CommAudit(iOrderNo);//平台提交审核
                                new VelneRo(iConnCharge).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);
                                break;
                            case "南昌银行":
                                new VelneRo((int)BasePage.eConn.Pms_ncbank).NCC_Info_CommAudit(iOrderNo);//平台提交审核
                                new VelneRo(iConnCharge).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);
                                break;
                            case "银结通在线支付":
                                // This bank goes through YJTPay, whose "true" or "false" becomes
                                // the result; YJTPay logs and absorbs exceptions raised inside its
                                // own try block.
                                strResult = YJTPay(iCommID, iSurrID, iOrderNo);
                                break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // A failure is logged to CommitContextYJT with Context "false" and a text naming
                // the bank, source and message, written through the default charge connection
                // rather than the community's, and the result becomes "false".
                string strInsertContextSql = string.Format(@"insert into CommitContextYJT (Context,ReturnContext,time) values ('{0}','{1}',getdate())", "false", ("异常支付方式："+ strBankName + "|异常方法：SaveAuditDetail"+ "|异常对像："+ ex.Source+ "|异常消息："+ ex.Message).Replace("'", "''"));
                new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(strInsertContextSql);
                strResult = "false";
            }
            return strResult;
        }

        /// <summary>
        /// 银结通在线支付
        /// </summary>
        /// <param name="iCommID"></param>
        /// <param name="iSurrID"></param>
        /// <param name="iOrderNo"></param>
        /// <returns></returns>
        private string YJTPay(int iCommID,long iSurrID,long iOrderNo)
        {
            // Sends the batch for SurrID to the 银结通 collection service and records the outcome; it
            // returns "true" only when the HTTP status is OK, otherwise "false".
            string iConnCharge = Bp.ContionString_Burst_Charge_Main;
            // An int always formats to a non-empty string, so the community's own connection is
            // always used.
            if (!string.IsNullOrEmpty(iCommID.ToString()))
            {
                iConnCharge = Bp.GetBurstConnection(iCommID.ToString(), "Charge", "Main");
            }
            string strResult = "false";
            try
            {
                header requestHeaderInfo = new header();
                
                // Header totals come from one aggregate over the batch rows. Without GROUP BY it
                // returns a single row even for an empty batch, giving count 0 and a DBNull Amount
                // that ToString turns into an empty string.
                string strSql = string.Format("select sum(ActAllDueAmount) as Amount,count(1) as count  from Tb_HSPR_BankRecordBatch where SurrID = {0}", iSurrID);
                DataTable dtBankInfo = new DbHelperSQLP(iConnCharge).Query(strSql).Tables[0];

                if (dtBankInfo.Rows.Count > 0)
                {
                    requestHeaderInfo.transactionSize = dtBankInfo.Rows[0]["count"].ToString();
                    requestHeaderInfo.totalAmount = dtBankInfo.Rows[0]["Amount"].ToString();
                }

                // Only the first non-deleted agent setting row is used; when there is none, the
                // exception below is caught at the end of this method, logged, and "false" is
                // returned.
                strSql = string.Format(@"select * from [dbo].[Tb_HSPR_BankYJTAgentSet] where commid='{0}' and ISNULL(isdelete,0)=0", iCommID);
                DataTable dt = new DbHelperSQLP(iConnCharge).Query(strSql).Tables[0];
                if (!(dt.Rows.Count > 0))
                {
                    throw new Exception("小区"+ iCommID.ToString() + "未配置银行信息");
                }

                DataRow detailInfoRow = dt.Rows[0];

                requestHeaderInfo.fileName = "";
                requestHeaderInfo.referenceFileName = "";
                requestHeaderInfo.initiateCode = detailInfoRow["initiateCode"].ToString();
                requestHeaderInfo.initiateDepositBankNumber = detailInfoRow["initiateDepositBankNumber"].ToString();
                requestHeaderInfo.initiateDepositBankAccount = detailInfoRow["initiateDepositBankAccount"].ToString();
                // Maps the bank codes used in this batch to clearing bank codes; with several
                // banks only the first returned ClearBankCode becomes receiverCode, and no match
                // leaves it empty.
                strSql = string.Format(@"SELECT ClearBankCode FROM Tb_YJT_BankAllocation WHERE BankCode IN(SELECT BankNo FROM Tb_HSPR_BankRecordBatch WHERE SurrID='{0}' GROUP BY BankNo)", iSurrID);
                dtBankInfo = new DbHelperSQLP(iConnCharge).Query(strSql).Tables[0];
                requestHeaderInfo.receiverCode = "";
                if (dtBankInfo.Rows.Count>0)
                {
                    requestHeaderInfo.receiverCode = dtBankInfo.Rows[0]["ClearBankCode"].ToString();
                }

                requestHeaderInfo.businessType = "00703";                   //委托收款
                requestHeaderInfo.transactionType = "105301";               //代理对象发起的一步式日间扣款
                requestHeaderInfo.messageType = "";
                requestHeaderInfo.currencyCode = "CNY";
                requestHeaderInfo.failedSize = "";
                requestHeaderInfo.failedAmount = "";
                requestHeaderInfo.responseCode = "";
                requestHeaderInfo.customizeMessage = "";
                requestHeaderInfo.customizeMessageLength = "";
                requestHeaderInfo.mac = "";

                // One body entry is built per row of the batch view, in the order the query
                // returns them.
                string strBankDetailSql = string.Format("select *  from view_HSPR_BankRecordBatch_Filter where SurrID = {0}", iSurrID);
                DataTable dtBank = new DbHelperSQLP(iConnCharge).Query(strBankDetailSql).Tables[0];
                List<body> requestMessageBodyList = new List<body>();

                for (int i = 0; i < dtBank.Rows.Count; i++)
                {
                    body requestMessageBodyInfo = new body();
                    // Serial numbers count up from 100000 by row index, so the third row gets
                    // 100002; they are unique only within this request.
                    requestMessageBodyInfo.serialNumber = (100000 + i).ToString();//100000
                    // The entrust date is the server's local date at the moment the request is
                    // built.
                    requestMessageBodyInfo.entrustDate = System.DateTime.Now.ToString("yyyy-MM-dd");
                    requestMessageBodyInfo.clearingDate = "";
                    requestMessageBodyInfo.userNumber = dtBank.Rows[i]["BankCustCode"].ToString();
                    requestMessageBodyInfo.initiateBranchCode = "";
                    requestMessageBodyInfo.receiverBranchCode = "";
                    requestMessageBodyInfo.payerAccount = dtBank.Rows[i]["BankAccount"].ToString();
                    requestMessageBodyInfo.payerName = dtBank.Rows[i]["BankIDs"].ToString();
                    requestMessageBodyInfo.payerContact = "";
                    requestMessageBodyInfo.agreementNumber = dtBank.Rows[i]["BankAgreement"].ToString();
                    requestMessageBodyInfo.amount = dtBank.Rows[i]["ActAllDueAmount"].ToString();
                    requestMessageBodyInfo.serviceFee = "0";
                    requestMessageBodyInfo.memo = "";
                    requestMessageBodyInfo.customizeMessage = "";
                    requestMessageBodyInfo.customizeMessageLength = "";
                    requestMessageBodyInfo.processingSerialNumber = "";
                    requestMessageBodyInfo.responseCode = "";
                    requestMessageBodyInfo.mac = "";
                    requestMessageBodyList.Add(requestMessageBodyInfo);
                }

                message requestMessage = new message();
                requestMessage.header = requestHeaderInfo;
                requestMessage.body = requestMessageBodyList;

                transaction transactionInfo = new transaction();
                transactionInfo.organCode = detailInfoRow["organCode"].ToString();
                transactionInfo.transactionTypeCode = detailInfoRow["transactionTypeCode"].ToString();
                transactionInfo.clearingBankNumber = detailInfoRow["clearingBankNumber"].ToString();
                transactionInfo.extraParameter = iSurrID.ToString();
                transactionInfo.message = requestMessage;

                Context context = new Context();
                context.clearing = "cfbs";
                context.transaction = transactionInfo;
                // A missing callbackurl setting makes AppSettings return null and ToString throw,
                // which lands in the catch below; the same holds for the yjt settings read further
                // down.
                context.callback = ConfigurationManager.AppSettings["callbackurl"].ToString();

                string content = Newtonsoft.Json.JsonConvert.SerializeObject(context);
                string resourceStr = "/transaction";
                Dictionary<String, String> httpHeaders = new Dictionary<String, String>();
                Dictionary<String, String> queries = new Dictionary<String, String>();
                Dictionary<String, String> bodys = new Dictionary<String, String>();
                List<String> signHeaderPrefixList = new List<String>();

                httpHeaders.Add("Content-Type", "application/json; charset=utf-8");
                httpHeaders.Add("Accept", "application/json; charset=utf-8");
                // Content-MD5 is the Base64 of the MD5 of the exact UTF-8 bytes of content, which
                // is also the body sent under the empty key; changing content after this line
                // would make the two disagree.
                httpHeaders.Add("Content-MD5", MessageDigestUtil.Base64AndMD5(Encoding.UTF8.GetBytes(content)));
                httpHeaders.Add("X-Proxy-BRATAREN-CorpId", "1853");
                bodys.Add("", content);
                signHeaderPrefixList.Add("X-Proxy-BRATAREN-CorpId");


                string httpResponseStatus = "";
                string httpResponseResult = "";
                
                // Status 2 is what the success branch writes; the failure branch replaces it with
                // 4.
                int IsAudit_Status = 2;

                var yjthost = ConfigurationManager.AppSettings["yjthost"].ToString();
                var yjtappKey = ConfigurationManager.AppSettings["yjtappKey"].ToString();
                var yjtappSecret = ConfigurationManager.AppSettings["yjtappSecret"].ToString();
                var yjtappStage = ConfigurationManager.AppSettings["yjtAppStage"].ToString();
                // The response is read to the end inside the using block, so it is disposed before
                // any database work starts.
                using (HttpWebResponse ResponseResult = HttpUtilYJT.HttpPost(yjthost, resourceStr, yjtappStage, yjtappKey, yjtappSecret, 30000, httpHeaders, queries, bodys, signHeaderPrefixList))
                {
                    // StatusCode.ToString() yields the enum name, so only 200 gives "OK"; a 202
                    // gives "Accepted" and takes the failure branch.
                    httpResponseStatus = ResponseResult.StatusCode.ToString();
                    Stream streamReceive = ResponseResult.GetResponseStream();
                    StreamReader streamReader = new StreamReader(streamReceive, Encoding.GetEncoding("utf-8"));
                    httpResponseResult = streamReader.ReadToEnd();
                }

                // Request and response are logged with the status before the outcome is applied,
                // with single quotes doubled to keep both inside their SQL literals.
                string strInsertContextSql = string.Format(@"insert into CommitContextYJT (Context,ReturnContext,time) values ('{0}','{1}',getdate())", content.Replace("'", "''"), (httpResponseResult + "|返回状态:" + httpResponseStatus).Replace("'", "''"));
                new DbHelperSQLP(iConnCharge).ExecuteSql(strInsertContextSql);

                if (httpResponseStatus != "OK")
                {
                    IsAudit_Status = 4;//发起银行代扣返回不成功，则将单据的审核状态做为 4：已冲正
                    // On failure the payment row is still marked audited with SurrState 4, the
                    // local order update runs with status 1, and each fee linked to this SurrID
                    // through Tb_HSPR_BankRecordDetail gets IsBank set back to 0.
                    string strUpdateInsertContextSql = string.Format("update Tb_HSPR_BankSurr set IsAudit=1,SurrState={0} where OrderNo={1}", IsAudit_Status,iOrderNo);
                    new DbHelperSQLP(iConnCharge).ExecuteSql(strUpdateInsertContextSql);
                    new VelneRo(iConnCharge).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);
                    strUpdateInsertContextSql = " update Tb_HSPR_Fees set IsBank=0 from Tb_HSPR_Fees as f inner join tb_HSPR_BankRecordDetail as d on f.FeesID = d.FeesID  where d.SurrID = " + iSurrID;
                    new DbHelperSQLP(iConnCharge).ExecuteSql(strUpdateInsertContextSql);
                }
                else
                {
                    // On OK the row is marked audited with SurrState 2 and the local order update
                    // runs before the result turns "true".
                    string strUpdateInsertContextSql = string.Format("update Tb_HSPR_BankSurr set IsAudit=1,SurrState={0} where OrderNo={1}", IsAudit_Status, iOrderNo);
                    new DbHelperSQLP(iConnCharge).ExecuteSql(strUpdateInsertContextSql);
                    new VelneRo(iConnCharge).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);
                    strResult = "true";
                }
            }
            catch(Exception ex)
            {
                // Errors are logged through the community connection and not rethrown, so the
                // method returns "false".
                string strInsertContextSql = string.Format(@"insert into CommitContextYJT (Context,ReturnContext,time) values ('{0}','{1}',getdate())", "false", ("异常方法：" + ex.Message + "|异常对像：" + ex.Source + "|异常消息：" + ex.Message).Replace("'", "''"));
                new DbHelperSQLP(iConnCharge).ExecuteSql(strInsertContextSql);
            }
            return strResult;
        }

        /// <summary>
        /// 取消审核
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CancelAuditDetail(DataTable Data)
        {
            // Reverses an audit by writing status -2, updating the local record before the
            // platform delete call, which is the opposite order to SaveAuditDetail. Any exception
            // is swallowed and reported as "false".
            string strResult = "true";
            DataRow rowSel = Data.Rows[0];
            try
            {
                int iCommID = AppGlobal.StrToInt(rowSel["CommID"].ToString());
                long iSurrID = AppGlobal.StrToLong(rowSel["SurrID"].ToString());
                long iTrxID = AppGlobal.StrToLong(rowSel["TrxID"].ToString());
                string strBankName = rowSel["BankName"].ToString();
                string iCommId = Bp.LoginCommID;
                // The connection follows FromIndex when it is non-empty and otherwise stays the
                // default charge connection; the CommID passed to the updates always comes from
                // the CommID column.
                string iConnStr = Bp.ContionString_Burst_Charge_Main;
                if (rowSel.Table.Columns.Contains("FromIndex"))
                {
                    string FromIndex = rowSel["FromIndex"].ToString();
                    if (!string.IsNullOrEmpty(FromIndex))
                    {
                        iCommId = FromIndex;
                        iConnStr = Bp.GetBurstConnection(FromIndex, "Charge", "Main");
                    }
                }
                // A positive TrxID again decides the path before OrderNo is read.
                if (iTrxID > 0)
                {
                    new VelneRo(iConnStr).HSPR_BankSurr_UpdateTrx(iCommID, iSurrID, iTrxID, -2);
                    new VelneRo((int)BasePage.eConn.Pms_Trans).TL_Info_CommDelete(iTrxID);//平台取消审核
                }
                else
                {
                    long iOrderNo = AppGlobal.StrToLong(rowSel["OrderNo"].ToString());
                    if (iOrderNo > 0)
                    {
                        switch (strBankName)
                        {
                            case "易极付":
                                new VelneRo(iConnStr).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, -2);
                                new VelneRo((int)BasePage.eConn.Pms_YJF).YJF_Info_CommDelete(iOrderNo);//平台取消审核
                                break;
                            case "中国银行":
                                new VelneRo(iConnStr).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, -2);
                                new VelneRo((int)BasePage.eConn.Pms_ZGBank).ZGB_Info_CommDelete(iOrderNo);//平台取消审核
                                break;
                            case "翼支付":
                                new VelneRo(iConnStr).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, -2);
                                new VelneRo((int)BasePage.eConn.Pms_Bestpay).YZF_Info_CommDelete(iOrderNo);//平台取消审核
                                break;
                            case "南昌银行":
                                new VelneRo(iConnStr).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, -2);
                                new VelneRo((int)BasePage.eConn.Pms_ncbank).NCC_Info_CommDelete(iOrderNo);//平台取消审核
                                break;
                            // Any other bank name, 银结通在线支付 included, gets only the local -2 update
                            // with no platform call.
                            default:
                                new VelneRo(iConnStr).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, -2);
                                break;
                        }
                    }
                }
            }
            catch
            {
                strResult = "false";
            }
            return strResult;
        }

        /// <summary>
        /// 直接更新HSPR_BankSurr的IsAudit
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankSurrAudit(DataTable Data)
        {
            // Runs Proc_HSPR_BankSurrAudit for one SurrID and returns the procedure's @IsAudit
            // output as text. There is no try/catch here, so database errors propagate to the
            // caller of Operate.
            string strResult = string.Empty;
            DataRow rowSel = Data.Rows[0];
            // SurrID and IsAuditOK default to empty strings when their columns are missing, and
            // are handed to the BigInt and Int parameters as strings.
            string strSurrID = "";
            if (Data.Columns.Contains("SurrID"))
            {
                strSurrID = rowSel["SurrID"].ToString();
            }
            string strIsAuditOK = "";
            if (Data.Columns.Contains("IsAuditOK"))
            {
                strIsAuditOK = rowSel["IsAuditOK"].ToString();
            }
            // The community defaults to the login community and the connection to the default
            // charge connection; a non-empty FromIndex replaces both.
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string iConnStr = Bp.ContionString_Burst_Charge_Main;
            if (rowSel.Table.Columns.Contains("FromIndex"))
            {
                string FromIndex = rowSel["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(FromIndex))
                {
                    iCommID = AppGlobal.StrToInt(FromIndex);
                    iConnStr = Bp.GetBurstConnection(FromIndex, "Charge", "Main");
                }
            }
            strResult = "";
            //调用存储过程[Proc_HSPR_BankSurrAudit]
            string strProcName = string.Empty;
            int oParm;
            // Values are assigned by index below, so this order matters; index 5 is the output
            // @IsAudit that is read back after the call.
            SqlParameter[] slSqlParams ={
                                             new SqlParameter("@SurrID", SqlDbType.BigInt),
                                             new SqlParameter("@IsAuditOK",SqlDbType.Int),
                                             new SqlParameter("@AuditUserCode",SqlDbType.VarChar,50),
                                             new SqlParameter("@UserRoles", SqlDbType.VarChar, 1000),
                                            new SqlParameter("@CommID",SqlDbType.Int),
                                            new SqlParameter("@IsAudit",SqlDbType.Int,4,ParameterDirection.Output,true,0,0,string.Empty,DataRowVersion.Default,null)};

            slSqlParams[0].Value = strSurrID;
            slSqlParams[1].Value = strIsAuditOK;
            slSqlParams[2].Value = Bp.LoginUserCode.ToString();
            // Single quotes are removed from the role list before it is passed to the procedure.
            slSqlParams[3].Value = Bp.LoginRoles.Replace("'", "");
            slSqlParams[4].Value = iCommID;
            strResult = "";

            new DbHelperSQLP(iConnStr).RunProcedure("Proc_HSPR_BankSurrAudit", slSqlParams, out oParm);

            // Value holds what the procedure set for @IsAudit once RunProcedure returns; a DBNull
            // output gives an empty string.
            strResult = slSqlParams[5].Value.ToString();

            return strResult;
        }

    }
}
