/*
 * Handles the headquarters audit of bank collection batches for several payment channels, selected
 * by an operation name and driven by the first row of the incoming DataTable. The search operation
 * asks each community the current user can see for one page of batch summaries and merges them
 * into one EasyUI JSON result. The approve and refuse operations update the community-side records
 * and the headquarters batch status, in opposite orders. For the 银结通在线支付 channel, approval instead
 * builds a JSON payment request from the batch rows, signs it with a Content-MD5 header, posts it,
 * logs the exchange and records the outcome on the batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Net;

using ELBELIA.DBUtility;
using DBComTables;
using BusinessRule;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace Libraries
{
    /// <summary>
    /// Each public entry goes through Operate, and each private handler returns a string: JSON for
    /// the searches, "true"/"false" for the approve and refuse actions, and a stored-procedure
    /// output value for BankSurrAudit.
    /// </summary>
    public class BankSurrTLAuditIndex : PubInfo
    {
        /// <summary>
        /// An unrecognised OpType matches no case and returns an empty string.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string strReturn = string.Empty;
            switch (OpType)
            {
                case "search":
                    strReturn = SearchBankSurrTLAudit(Data);
                    break;
                case "DetailSearch":
                    strReturn = DetailSearch(Data);
                    break;
                case "SaveAuditDetail":
                    strReturn = SaveAuditDetail(Data);
                    break;
                case "CancelAuditDetail":
                    strReturn = CancelAuditDetail(Data);
                    break;
                case "BankSurrAudit":
                    strReturn = BankSurrAudit(Data);
                    break;
                default:
                    break;
            }

            return strReturn;
        }

        /// <summary>
        /// 总部审核交易汇总查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankSurrTLAudit(System.Data.DataTable Data)
        {
            string strReturn = string.Empty;
            // Every handler reads only the first row, so an empty table throws
            // IndexOutOfRangeException here before any query runs.
            System.Data.DataRow dr = Data.Rows[0];

            int count = 0;
            System.Data.DataTable dtAll = new System.Data.DataTable();

            ELBELIA.DBUtility.DbHelperSQLP data = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr);

            // Loads the communities visible to the logged-in user code, with quotes doubled. Rows
            // with CommID of 0 or less are excluded, so they are never searched.
            string sql = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + (Bp.LoginUserCode ?? "").Replace("'", "''") + "' and CommID > 0";

            System.Data.DataTable dtComm = data.Query(sql).Tables[0];
            foreach (System.Data.DataRow dr1 in dtComm.Rows)
            {
                string sCommID = dr1["CommID"].ToString();
                string connstr = Bp.GetBurstConnection(sCommID, "Charge", "Main");

                // A community with no configured connection string is skipped silently and adds
                // nothing to the rows or the total.
                if (string.IsNullOrEmpty(connstr)) { continue; }

                System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
                // Each fragment begins with " and", so the combined string can be appended to an
                // existing condition. The CommID filter keeps each community's query to its own
                // rows.
                strWhere.Append(string.Format(" and CommID = {0}", AppGlobal.ChkStr(sCommID)));
                if (Data.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(dr["BeginDate1"].ToString()))
                {
                    // datediff(day, start, BeginDate) >= 0 compares calendar days only; with
                    // BeginDate1 = 2020-03-05, a BeginDate of 2020-03-05 23:00 still matches.
                    strWhere.Append(string.Format(" and datediff(day,'{0}',BeginDate) >= 0 ", AppGlobal.ChkStr(dr["BeginDate1"].ToString())));
                }
                if (Data.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(dr["BeginDate2"].ToString()))
                {
                    strWhere.Append(string.Format(" and datediff(day,'{0}',BeginDate) <= 0 ", AppGlobal.ChkStr(dr["BeginDate2"].ToString())));
                }
                if (Data.Columns.Contains("IsAudit") && !string.IsNullOrEmpty(dr["IsAudit"].ToString()))
                {
                    // isnull turns a NULL IsAudit into 0, so asking for IsAudit 0 also returns
                    // rows that were never given a status.
                    strWhere.Append(" AND isnull(IsAudit,0) = " + AppGlobal.StrToInt(dr["IsAudit"].ToString()).ToString());
                }
                if (Data.Columns.Contains("AuditUser") && !string.IsNullOrEmpty(dr["AuditUser"].ToString()))
                {
                    strWhere.Append(" AND AuditUserName = '" + dr["AuditUser"].ToString().Replace("'", "''") + "'");
                }
                if (Data.Columns.Contains("SurrID") && !string.IsNullOrEmpty(dr["SurrID"].ToString()))
                {
                    strWhere.Append(" AND isnull(SurrID,0) = " + AppGlobal.StrToLong(dr["SurrID"].ToString()).ToString());
                }
                //是否允许用户选择（卡同来、翼支付、易极付、中国银行、南昌银行）
                string isSelect = "";
                if (Data.Columns.Contains("IsSelect"))
                {
                    isSelect = dr["IsSelect"].ToString();
                }

                int pageCount = 0;
                int Count = 0;

                // The same page and rows values go to every community, so page 1 with 10 rows over
                // three communities can merge up to 30 rows into one page.
                System.Data.DataTable dtAudit = new VelneRo(connstr).HSPR_BankSurr_CutPage(out pageCount, out Count, strWhere.ToString(), AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString()));

                // dtAll starts with no columns and takes its schema from the first merged table.
                // Later tables append their rows.
                dtAll.Merge(dtAudit);

                // The total adds up each community's own row count, so the EasyUI pager sees the
                // size of all communities together, not the size of dtAll.
                count = count + Count;
            }

            strReturn = JSONHelper.DataTableToEasyUiJson(count, dtAll);
            return strReturn;
        }

        /// <summary>
        /// 查询代收详细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DetailSearch(System.Data.DataTable Data)
        {
            string strReturn = string.Empty;
            System.Data.DataRow dr = Data.Rows[0];

            int pageCount = 0;
            int count = 0;
            System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
            // CommID and SurrID are converted to numbers before being placed in the filter, so the
            // detail query reads one batch of one community.
            strWhere.Append(string.Format(" and CommID = {0}", AppGlobal.StrToInt(dr["CommID"].ToString()).ToString()));
            strWhere.Append(string.Format(" and SurrID = {0}", AppGlobal.StrToLong(dr["SurrID"].ToString()).ToString()));

            VelneRo rule = new VelneRo(Bp.ContionString_Burst_Charge_Main);
            using (DataTable dtAudit = rule.HSPR_BankRecordBatch_CutPage(out pageCount, out count, strWhere.ToString(), AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                // Unlike the summary search, no total count is passed, and the table is disposed
                // once its JSON is built.
                strReturn = JSONHelper.DataTableToEasyUiJson(dtAudit);
            }
            return strReturn;
        }

        /// <summary>
        /// 保存审核交易信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveAuditDetail(System.Data.DataTable Data)
        {
            // Starts as "true", so a request with neither a positive TrxID nor a positive OrderNo,
            // or with an unmatched bank name, also returns "true" without changing anything.
            string strReturn = "true";
            System.Data.DataRow dr = Data.Rows[0];
            string bankName = "";
            try
            {
                int iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                long iSurrID = AppGlobal.StrToLong(dr["SurrID"].ToString());
                long iTrxID = AppGlobal.StrToLong(dr["TrxID"].ToString());
                bankName = dr["BankName"].ToString();
                // A positive TrxID takes priority, and OrderNo is then never read. The community
                // audit runs first, so if it throws, the headquarters status is not set to 1.
                if (iTrxID > 0)//卡同来
                {
                    //1.审核小区代收流水
                    new VelneRo(2).TL_Info_CommAudit(iTrxID);

                    //2.总部审核流水，审核状态更新为成功
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateTrx(iCommID, iSurrID, iTrxID, 1);
                }
                else
                {
                    long iOrderNo = AppGlobal.StrToLong(dr["OrderNo"].ToString());
                    if (iOrderNo > 0)
                    {
                        switch (bankName)
                        {
                            case "易极付":
                                // For each order-based channel, the channel's community audit runs
                                // before the headquarters batch is marked audited with status 1.
                                new VelneRo(4).YJF_Info_CommAudit(iOrderNo);
                                //2.总部审核流水，审核状态更新为成功
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);
                                break;
                            case "中国银行":
                                new VelneRo(6).ZGB_Info_CommAudit(iOrderNo);
                                //2.总部审核流水，审核状态更新为成功
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);
                                break;
                            case "翼支付":
                                new VelneRo(5).YZF_Info_CommAudit(iOrderNo);
                                //2.总部审核流水，审核状态更新为成功
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);
                                break;
                            case "南昌银行":
                                new VelneRo(7).NCC_Info_CommAudit(iOrderNo);
                                //2.总部审核流水，审核状态更新为成功
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);
                                break;
                            case "银结通在线支付":
                                // This channel does not mark the batch here; YJTPay does it and
                                // returns its own "true"/"false", which becomes this method's
                                // result.
                                strReturn = YJTPay(iCommID, iSurrID, iOrderNo);
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged to the same CommitContextYJT table that YJTPay uses, with
                // Context "false" and the channel name in ReturnContext. Single quotes are doubled
                // so the message cannot break the literal.
                string insert = string.Format("insert into CommitContextYJT (Context,ReturnContext,time) values ('{0}','{1}',getdate())",
                    "false", ("异常支付方式：" + bankName + "|异常方法：SaveAuditDetail|异常对像：" + ex.Source + "|异常消息：" + ex.Message).Replace("'", "''"));
                new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(insert.ToString());
                strReturn = "false";
            }
            return strReturn;
        }

        /// <summary>
        /// 银结通支付
        /// </summary>
        /// <param name="iSurrID"></param>
        /// <returns></returns>
        private string YJTPay(int iCommID, long iSurrID, long iOrderNo)
        {
            // Stays "false" unless the remote call returns status OK and the success updates
            // finish. Any exception leaves it "false".
            string result = "false";

            try
            {
                //默认交易报文请求（message包括：header和body；body为多个）
                header head = new header();

                //header部分赋值
                string sql = string.Format("select sum(ActAllDueAmount) as Amount,count(1) as count  from Tb_HSPR_BankRecordBatch where SurrID = {0}", iSurrID);
                DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    head.transactionSize = dt.Rows[0]["count"].ToString();   //交易总笔数
                    head.totalAmount = dt.Rows[0]["Amount"].ToString();  //交易总金额
                }

                sql = string.Format("select * from [dbo].[Tb_HSPR_BankYJTAgentSet] where commid='{0}' and ISNULL(isdelete,0)=0", iCommID);
                DataTable dtset = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sql).Tables[0];
                //没有对应的配置关系不能进行交易
                if (!(dtset.Rows.Count > 0))
                {
                    // Thrown to the catch below, which logs the message and returns "false" before
                    // any request is sent.
                    throw new Exception("小区" + iCommID.ToString() + "未配置银行信息");
                }
                DataRow drset = dtset.Rows[0];

                head.fileName = "";
                head.referenceFileName = "";
                head.initiateCode = drset["initiateCode"].ToString();  //集团唯一编码
                head.initiateDepositBankNumber = drset["initiateDepositBankNumber"].ToString();  //归集户开户行（支行）编号
                head.initiateDepositBankAccount = drset["initiateDepositBankAccount"].ToString();  //归集户银行账户

                // If the batch rows map to several ClearBankCode values, only the first returned
                // row is used as receiverCode. If none match, it stays empty.
                sql = string.Format("SELECT ClearBankCode FROM Tb_YJT_BankAllocation WHERE BankCode IN(SELECT BankNo FROM Tb_HSPR_BankRecordBatch WHERE SurrID='{0}' GROUP BY BankNo)", iSurrID);
                dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sql).Tables[0];
                head.receiverCode = "";
                if (dt.Rows.Count > 0)
                {
                    head.receiverCode = dt.Rows[0]["ClearBankCode"].ToString();  //归集户开户银行（支行）编号
                }

                head.businessType = "00703";  //业务类型。00703(在线)  00704（离线）
                head.transactionType = "105301";  //交易类型。105202(提交代扣交易，主动代，需验证码)105301(发起代付交易，被动代，无需验证码)
                head.messageType = "";
                head.currencyCode = "CNY";
                head.failedSize = "";
                head.failedAmount = "";
                head.responseCode = "";
                head.customizeMessage = "";
                head.customizeMessageLength = "";
                head.mac = "";

                sql = string.Format("select *  from view_HSPR_BankRecordBatch_Filter where SurrID = {0}", iSurrID);
                DataTable dtDetail = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sql).Tables[0];

                List<body> bodys = new List<body>();
                for (int i = 0; i < dtDetail.Rows.Count; i++)
                {
                    body OneData = new body();

                    // Serial numbers are 100000 plus the row index, so three rows get "100000",
                    // "100001" and "100002". They are unique only within one request.
                    OneData.serialNumber = (100000 + i).ToString();  //交易唯一序列号
                    // The entrust date is the server's local date at send time, in yyyy-MM-dd
                    // form.
                    OneData.entrustDate = DateTime.Now.ToString("yyyy-MM-dd");  //委托日期
                    OneData.clearingDate = "";  //清算日期
                    OneData.userNumber = dtDetail.Rows[i]["BankCustCode"].ToString();  //集团客户在本银行的行内客户号
                    OneData.initiateBranchCode = "";  //归集户开户行（支行）编号
                    OneData.receiverBranchCode = "";  //扣款户开户银行（支行）编号
                    OneData.payerAccount = dtDetail.Rows[i]["BankAccount"].ToString();  //扣款户银行账户
                    OneData.payerName = dtDetail.Rows[i]["BankIDs"].ToString();  //扣款户名
                    OneData.payerContact = "";  //扣款户联系电话
                    OneData.agreementNumber = dtDetail.Rows[i]["BankAgreement"].ToString();  //签约协议号
                    OneData.amount = dtDetail.Rows[i]["ActAllDueAmount"].ToString(); //交易金额
                    OneData.serviceFee = "0";  //手续费
                    OneData.memo = "";  //备注
                    OneData.customizeMessage = "";  //自定义信息
                    OneData.customizeMessageLength = "";  //自定义信息长度
                    OneData.processingSerialNumber = "";  //处理方心跳处理流水号
                    OneData.responseCode = "";  //响应码
                    OneData.mac = "";  //报文校验

                    bodys.Add(OneData);
                }

                message mess = new message();
                mess.header = head;
                mess.body = bodys;

                transaction trans = new transaction();
                trans.organCode = drset["organCode"].ToString();  //机构编码
                trans.transactionTypeCode = drset["transactionTypeCode"].ToString();  //交易编码(见设计666页)
                trans.clearingBankNumber = drset["clearingBankNumber"].ToString();  //资金结算行(920为中国银行)
                // Carries the SurrID so an asynchronous reply can be matched back to this batch.
                trans.extraParameter = iSurrID.ToString();  //设置一个额外参数，用于异步返回时方便我们的程序找到具体的交易(传结算退补编号)
                trans.message = mess;

                Context cnt = new Context();
                cnt.clearing = "cfbs";  //服务端模块标识
                cnt.transaction = trans;
                // A missing callbackurl setting makes ToString throw NullReferenceException, which
                // ends in the logged "false" path. The yjt settings below behave the same way.
                cnt.callback = System.Configuration.ConfigurationManager.AppSettings["callbackurl"].ToString();

                // This exact string is hashed, sent and logged, so it must not be changed after
                // the Content-MD5 value is computed.
                string context = Newtonsoft.Json.JsonConvert.SerializeObject(cnt);
                string path = "/transaction";

                //Content-MD5的规则：Content-MD5=Base64(MD5(content))
                //Base64(MD5(content))先进行摘要内容MD5散列取最终128位的二进制数组，然后对该128位二进制进行Base64编码;
                //服务端验证Content-MD5时需要将content以utf-8格式转换成byte[]数组求Content-MD5用以和请求头的Content-MD5比较
                Dictionary<string, string> headerDic = new Dictionary<string, string>();
                Dictionary<string, string> formDic = new Dictionary<string, string>();
                Dictionary<string, string> bodyDic = new Dictionary<string, string>();
                List<string> headKey = new List<string>();
                headerDic.Add("Content-Type", "application/json; charset=utf-8");
                headerDic.Add("Accept", "application/json; charset=utf-8");
                //MD5散列转换base64方法用法
                //Content-MD5=Base64(MD5(content))
                //Base64(MD5(content))先进行摘要内容MD5散列取最终128位的二进制数组，然后对该128位二进制进行Base64编码;服务端验证Content-MD5时需将content以utf-8格式转换成byte[]数组求Content-MD5用以和请求头的Content-MD5比较
                headerDic.Add("Content-MD5", MessageDigestUtil.Base64AndMD5(Encoding.UTF8.GetBytes(context)));
                headerDic.Add("X-Proxy-BRATAREN-CorpId", "YOUR_CORP_ID");
                bodyDic.Add(string.Empty, context);
                headKey.Add("X-Proxy-BRATAREN-CorpId");
                string returnCode = "";  //返回编码
                string returnContent = "";  //返回内容
                // Keeps 2 on the success path and is set to 4 on the failure path before being
                // written to SurrState.
                int bankStatus = 2;

                string hosturl = System.Configuration.ConfigurationManager.AppSettings["yjthost"].ToString();
                string appKey = System.Configuration.ConfigurationManager.AppSettings["yjtappKey"].ToString();
                string appSecret = System.Configuration.ConfigurationManager.AppSettings["yjtappSecret"].ToString();
                string appstage = System.Configuration.ConfigurationManager.AppSettings["yjtAppStage"].ToString();

                //发送请求
                using (HttpWebResponse httpResponse = HttpUtilYJT.HttpPost(hosturl, path, appstage, appKey, appSecret, 30000, headerDic, formDic, bodyDic, headKey))
                {
                    // HttpStatusCode.ToString() gives the enum name, so only a 200 response yields
                    // "OK". For example, 201 gives "Created" and takes the failure branch.
                    returnCode = httpResponse.StatusCode.ToString();
                    //获取应答内容
                    using (Stream responseStream = httpResponse.GetResponseStream())
                    {
                        using (StreamReader read = new StreamReader(responseStream, Encoding.GetEncoding("utf-8")))
                        {
                            returnContent = read.ReadToEnd();
                        }
                    }
                }

                // The request and response are logged before any status update, so the log row
                // exists even if the later updates throw.
                string insert = string.Format("insert into CommitContextYJT (Context,ReturnContext,time) values ('{0}','{1}',getdate())",
                    context.Replace("'", "''"), (returnContent + "|返回状态:" + returnCode).Replace("'", "''"));
                new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(insert);

                // On a non-OK status, the batch is still marked audited, but with SurrState 4. The
                // fees linked to this SurrID through the detail rows then get IsBank reset to 0.
                if (returnCode != "OK")
                {
                    bankStatus = 4;
                    string updatesql = string.Format("update Tb_HSPR_BankSurr set IsAudit=1,SurrState={0} where OrderNo={1}", bankStatus, iOrderNo);
                    new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(updatesql);

                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);

                    updatesql = " update Tb_HSPR_Fees set IsBank=0 from Tb_HSPR_Fees as f inner join " +
                        "tb_HSPR_BankRecordDetail as d on f.FeesID = d.FeesID  where d.SurrID = " + iSurrID;
                    new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(updatesql);
                }
                else
                {
                    // On success, SurrState is 2, the headquarters order is marked 1, and only
                    // then is the result set to "true".
                    string updatesql = string.Format("update Tb_HSPR_BankSurr set IsAudit=1,SurrState={0} where OrderNo={1}", bankStatus, iOrderNo);
                    new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(updatesql);

                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, 1);

                    result = "true";
                }
            }
            catch (Exception ex)
            {
                // Updates made before the exception are not rolled back, so a failure after the
                // HTTP call can leave the request sent and logged but the batch status unchanged.
                string insert = string.Format("insert into CommitContextYJT (Context,ReturnContext,time) values ('{0}','{1}',getdate())",
                    "false", ("异常方法：" + ex.Message + "|异常对像：" + ex.Source + "|异常消息：" + ex.Message).Replace("'", "''"));
                new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(insert.ToString());
            }

            return result;
        }

        /// <summary>
        /// 拒绝总部审核交易
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CancelAuditDetail(System.Data.DataTable Data)
        {
            // Refusal sets the headquarters status to -2 first and clears the community records
            // afterwards. This is the opposite order to SaveAuditDetail.
            string strReturn = "true";
            System.Data.DataRow dr = Data.Rows[0];
            string bankName = "";
            try
            {
                int iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                long iSurrID = AppGlobal.StrToLong(dr["SurrID"].ToString());
                long iTrxID = AppGlobal.StrToLong(dr["TrxID"].ToString());
                bankName = dr["BankName"].ToString();
                if (iTrxID > 0)
                {
                    //2.1总部审核流水，审核状态更新为失败2
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateTrx(iCommID, iSurrID, iTrxID, -2);

                    //2.小区将之前的审核信息清空
                    new VelneRo(2).TL_Info_CommDelete(iTrxID);
                }
                else
                {
                    long iOrderNo = AppGlobal.StrToLong(dr["OrderNo"].ToString());
                    if (iOrderNo > 0)
                    {
                        switch (bankName)
                        {
                            case "易极付":
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, -2);
                                new VelneRo(4).YJF_Info_CommDelete(iOrderNo);
                                break;

                            case "中国银行":
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, -2);
                                new VelneRo(6).ZGB_Info_CommDelete(iOrderNo);
                                break;

                            case "翼支付":
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, -2);
                                new VelneRo(5).YZF_Info_CommDelete(iOrderNo);
                                break;
                            case "南昌银行":
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, -2);
                                new VelneRo(7).NCC_Info_CommDelete(iOrderNo);
                                break;
                            default:
                                // Any other bank name, including 银结通在线支付, still sets the
                                // headquarters status to -2 but clears no community-side records.
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_UpdateOrder(iCommID, iSurrID, iOrderNo, -2);
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Exceptions are swallowed without logging; the caller only sees "false".
                strReturn = "false";
            }
            return strReturn;
        }

        /// <summary>
        /// 总部审核操作
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankSurrAudit(System.Data.DataTable Data)
        {
            System.Data.DataRow dr = Data.Rows[0];

            string sSurrID = "";
            // A missing SurrID or IsAuditOK column leaves an empty string, which is passed to the
            // procedure as is.
            if (Data.Columns.Contains("SurrID"))
            {
                sSurrID = dr["SurrID"].ToString();           //代收编号
            }

            String sIsAuditOK = "";
            if (Data.Columns.Contains("IsAuditOK"))
            {
                sIsAuditOK = dr["IsAuditOK"].ToString();     //审核状态  0.未审核   1.已审核   -2.拒绝审核
            }

            string result = "";
            int corr;
            SqlParameter[] param = 
            {
                new SqlParameter("@SurrID",SqlDbType.BigInt),
                new SqlParameter("@IsAuditOK",SqlDbType.Int),
                new SqlParameter("@AuditUserCode",SqlDbType.VarChar,50),
                new SqlParameter("@UserRoles",SqlDbType.VarChar,1000),
                new SqlParameter("@CommID",SqlDbType.Int),
                new SqlParameter("@IsAudit",SqlDbType.Int, 4, ParameterDirection.Output, true, ((byte)(0)), ((byte)(0)), String.Empty, DataRowVersion.Default, null),
            };

            param[0].Value = sSurrID;
            param[1].Value = sIsAuditOK;
            param[2].Value = Bp.LoginUserCode.ToString();
            // Single quotes are removed from the roles string rather than doubled before it is
            // passed as a parameter.
            param[3].Value = Bp.LoginRoles.Replace("'", "");
            // The community ID comes from the login context, not from the request row.
            param[4].Value = AppGlobal.StrToInt(Bp.LoginCommID);
            new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).RunProcedure("Proc_HSPR_BankSurrAudit", param, out corr);
            result = param[5].Value.ToString();
            return result;
        }
    }
}
