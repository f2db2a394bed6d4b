/*
 * Routes one request to an incident-reception operation chosen by the OpType string and returns
 * that operation's output as a string, mostly JSON built by JSONHelper. Write cases copy columns
 * from the first row of Data into Tb model objects and pass them to PubCaller.TWIncident insert,
 * update or filter calls, often adding a TaskProcess row that records who acted and when. Search
 * cases build a SQL condition text in strWhereEx, one AND clause per non-empty input, add a
 * role-based CommID limit and hand it with paging values to a list method. Report cases fetch
 * statistics tables, and several add per-organisation subtotal rows and a grand total whose
 * percentages are recomputed from summed counts.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Transactions;
using System.Runtime.InteropServices;
using ELBELIA.DBUtility;
using Model;
using DBComTables.Incident;

namespace Libraries
{
    public partial class Reception : PubInfo
    {       
        /// <summary>
        /// Every case reads its inputs from the first row only, so Data must hold at least one row;
        /// indexing Rows[0] of an empty table throws. Columns are read by name and a missing column
        /// throws, so each OpType expects its own fixed set of columns, apart from the few checked
        /// with Columns.Contains. An OpType that matches no case, and every case that never assigns
        /// result, returns the empty string. No exception is caught anywhere in this method, so any
        /// failure from a data call reaches the caller.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            // Starts empty and is the return value: the write-only cases (SaveReplay, PayCancel,
            // PaySubmit, SavePay, SaveLitigation, SaveNegotiation, the three visit saves,
            // ReturnVisitReturnLast and TaskSubmitRepeat) never assign it, so their caller always
            // receives an empty string.
            string result="";
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            DataTable dt;
            // Shared condition text for the search cases. Only one case runs per call, so it
            // always starts empty; cases that begin with an assignment replace it, and
            // CompensateList, GetControlList and GetUsualInfoList (when UsualType is null) append
            // to the empty start. Every clause added begins with AND, a few without a leading
            // space, so the text is a chain of extra conditions rather than a complete WHERE
            // clause.
            string strWhereEx = "";
            int pageCount, recordCount;
            // Key of the compensation record SavePay writes; the task links it inserts are
            // attached to whatever value this holds after the insert or update branch.
            string strCompensateCode = "";
            // Filled from the optional hiIsSQLData column by the report cases; the exact text "-1"
            // makes them return a placeholder table instead of querying, and any other value, or
            // no column, runs the real query.
            string srcResult = "";
            int payTaskPageCount;
            int payTaskRecordCount;
            // Reused by SaveLitigation and SaveNegotiation for the split lists of recipient codes;
            // each use overwrites it with a new array.
            string[] strDataList;

            string strCodeList = "";
            // OpType is compared with each case label by exact, case-sensitive string equality.
            switch (OpType)
            {
                case "SaveReplay":
                    // ReplayUser, ReplayDate and ReplayContent are joined with &nbsp; entities and
                    // closed with <br>, so the text passed on is an HTML fragment holding one
                    // reply line.
                    string sReplayContent = dr["ReplayUser"].ToString() + "&nbsp;" + dr["ReplayDate"].ToString() + "&nbsp;" + dr["ReplayContent"].ToString() + "<br>";
                    // ReplayContent receives the ProcessCode and the fragment; this case sets no
                    // result, so the caller gets the empty string.
                    ReplayContent(dr["ProcessCode"].ToString(), sReplayContent);
                    break;
                case "PayTaskList":
                    // SelTaskCode is a comma-joined list of task codes chosen by the caller.
                    string selTaskCode = dr["SelTaskCode"].ToString();
                    TbIncidentTask objIncidentTaskList20 = new TbIncidentTask();
                    // CHARINDEX(TaskCode, list) > 0 keeps each task whose code occurs anywhere
                    // inside the list text, so "A,B" selects tasks A and B without splitting the
                    // list in C#. Single quotes in the list are doubled so the whole list stays
                    // one SQL string literal. Because it is a substring test, a short code that
                    // happens to lie inside a longer listed code also matches.
                    objIncidentTaskList20.SQLEx = " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_Task WHERE CHARINDEX(TaskCode,'" + selTaskCode.Replace("'", "''") + "')>0) ";
                    DataTable dt20 = this.PubCaller.TWIncident.TaskFilter(ref objIncidentTaskList20);
                    // The filtered table is serialised whole with FromDataTable, with no paging.
                    result = JSONHelper.FromDataTable(dt20);
                    break;
                case "PayCancel":
                    // The compensation key goes to PayCancel; result is not assigned, so the
                    // caller always sees an empty string from this case.
                    PayCancel(dr["CompensateCode"].ToString());
                    break;
                case "PaySubmit":
                    // Same shape as PayCancel, passing the key to PaySubmit and returning an empty
                    // string.
                    PaySubmit(dr["CompensateCode"].ToString());
                    break;
                case "SavePay":
                    // A fresh GUID is produced on every call; the insert branch keeps it as the
                    // new compensation key, and the update branch replaces it with the caller's
                    // CompensateCode before anything else uses it.
                    strCompensateCode = System.Guid.NewGuid().ToString();
                    TbIncidentCompensate itemDetails = new TbIncidentCompensate();
                    itemDetails.CompensateCode = strCompensateCode.ToString();
                    itemDetails.CompensateReason = dr["CompensateReason"].ToString();
                    itemDetails.Calculate = dr["Calculate"].ToString();
                    itemDetails.Operator = dr["Operator"].ToString();
                    // CommID is parsed twice: AppGlobal.StrToLong for the stored CommID and
                    // AppGlobal.StrToInt for the numbering call below, both from the same text.
                    itemDetails.CommID = AppGlobal.StrToLong(dr["CommID"].ToString());
                    // Num comes from GetReceptionSign with type "0003" and the community; in this
                    // method "0001" is used for reception numbers, "0002" for standard task
                    // numbers, "0004" for quick-flow task numbers and "0003" only here. Num is
                    // computed before the Type check, so an update also receives a newly generated
                    // number.
                    itemDetails.Num = GetReceptionSign("0003", AppGlobal.StrToInt(dr["CommID"].ToString())).ToString();
                    itemDetails.BigReasonCode = dr["BigReasonCode"].ToString();
                    // Money passes through AppGlobal.StrToDec and back to text, so the stored
                    // string is that decimal's own formatting rather than the raw input.
                    itemDetails.Money = AppGlobal.StrToDec(dr["Money"].ToString()).ToString();
                    itemDetails.IsDesign = dr["IsDesign"].ToString();
                    itemDetails.SubmitDate = dr["SubmitDate"].ToString();
                    itemDetails.Docs = dr["Docs"].ToString();
                    itemDetails.ExpertsView = dr["ExpertsView"].ToString();
                    itemDetails.ReasonAnalysis = dr["ReasonAnalysis"].ToString();
                    itemDetails.Result = dr["Result"].ToString();
                    // Only the exact lower-case text "insert" creates a record; any other value,
                    // including an empty one, takes the update branch keyed by the caller's
                    // CompensateCode.
                    if (dr["Type"].ToString() == "insert")
                    {
                        // CompensateInsert takes the model by ref; the key used for the links
                        // below is strCompensateCode, which already equals the model's
                        // CompensateCode here.
                        this.PubCaller.TWIncident.CompensateInsert(ref itemDetails);
                    }
                    else
                    {
                        // The chained assignment sets both the model's key and strCompensateCode,
                        // so the task links written below attach to the updated record and the
                        // GUID made above is dropped.
                        itemDetails.CompensateCode = strCompensateCode = dr["CompensateCode"].ToString();
                        this.PubCaller.TWIncident.CompensateUpdate(ref itemDetails);                       
                    }
                    // Task links are rewritten only when SelTaskCode is non-empty; with an empty
                    // list CompensateDelete is not called, so this case removes no links.
                    if(dr["SelTaskCode"].ToString()!="")
                    {
                        // CompensateDelete runs with the key before any link is inserted, so
                        // whatever it removes for this key cannot include the links this loop is
                        // about to add.
                        CompensateDelete(strCompensateCode.ToString());
                        // Splitting on ',' gives one part per comma-separated code; "T1,T2," gives
                        // "T1", "T2" and a trailing empty part.
                        string[] arrTaskCode = dr["SelTaskCode"].ToString().Split(',');
                        for (int i = 0; i < arrTaskCode.Length; i++)
                        {
                            // Empty parts, as from a trailing or doubled comma in "A,,B,", are
                            // skipped, so each non-empty code gets exactly one link row.
                            if(arrTaskCode[i].ToString()!="")
                            {
                                TbIncidentCompensateTask itemDetails1 = new TbIncidentCompensateTask();
                                // Each link row gets its own RdCode GUID, so saving the same list
                                // twice produces new link keys each time.
                                itemDetails1.RdCode = System.Guid.NewGuid().ToString();
                                itemDetails1.CompensateCode = strCompensateCode.ToString();
                                itemDetails1.TaskCode = arrTaskCode[i].ToString();
                                // Links are inserted one call at a time in list order; a failure
                                // part way leaves the links already inserted.
                                this.PubCaller.TWIncident.CompensateTaskInsert(ref itemDetails1);
                            }
                        }
                    }
                    break;
                case "PasyTaskSel":
                    // Starts from tasks in any state other than 已登记未提交, replacing the empty
                    // initial text.
                    strWhereEx = " AND (TaskState<>'已登记未提交')";
                    if (dr["CommID"].ToString() != "")
                    {
                        // An exact CommID match; the value passes through AppGlobal.ChkStr before
                        // being wrapped in quotes, as do all the text filters in this case.
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }
                    // BuildName must match exactly here, unlike the search cases further down that
                    // accept a comma list of buildings.
                    if (dr["BuildName"].ToString() != "")
                    {
                        strWhereEx += " AND BuildName='" + AppGlobal.ChkStr(dr["BuildName"].ToString()) + "'";
                    }
                    if (dr["RoomSign"].ToString() != "")
                    {
                        // LIKE '%value%' matches the value anywhere inside RoomSign; CustName and
                        // LinkmanTel below use the same contains-match.
                        strWhereEx += " AND RoomSign LIKE '%" + AppGlobal.ChkStr(dr["RoomSign"].ToString()) + "%'";
                    }
                    if (dr["CustName"].ToString() != "")
                    {
                        strWhereEx += " AND CustName LIKE '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'";
                    }
                    if (dr["LinkmanTel"].ToString() != "")
                    {
                        strWhereEx += " AND LinkmanTel LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%'";
                    }
                    //根据当前用户的角色列出可操作项目
                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles+ "))";

                    // Paging comes from List_1_CurrPage and List_1_PageSize rather than the page
                    // and rows columns most grids here use; Convert.ToInt32 throws when either is
                    // empty or not a whole number. Tasks are ordered by TaskNum with flag 0, and
                    // the fixed column list ends with InfoFromName. The page and record counts
                    // land in payTaskPageCount and payTaskRecordCount.
                    ds = GetTaskList(out payTaskPageCount, out payTaskRecordCount, strWhereEx, Convert.ToInt32(dr["List_1_CurrPage"]), Convert.ToInt32(dr["List_1_PageSize"].ToString()), "TaskNum", 0, "[TaskCode],[ReceCode],[TaskType],[TaskNum],[BigReasonCode],[DealTime],[IsProduct],[TaskLevelCode],[AssignUser],[OrderDate],[TaskState],[TaskMemo],[AssignExitReason],[AssignExitDate],[SmallReasonCode],[LiableUser],[AgentUser],[LiableCompanyCode],[ThreeCompanyCode],[AssignDate],[CompanyWarranty],[IndustryWarranty],[CompanyRepair],[IndustryRepair],[TaskDocs],[DealExitReason],[DealExitDate],[TaskProcessState],[TaskTimeOutMemo],[TaskCompleteDate],[TaskDealDocs],[CompleteDate],[CloseType],[CloseMemo],[IsDesign],[ServiceEvaluation],[MaterialEvaluation],[ComplaintNature],[CustView],[IsCharge],[CompleteCancelReason],[CompleteCancelDate],[NetWorkAddr],[AnswerContent],[TaskDate],[OprUser],[DealSituation],[DealDate],[IsNotice],[ReceNum],[CustHoldID],[PostItUser],[PostItMobile],[PostItTel],[ReceState],[InfoFrom],[RegUser],[ReceDate],[ReceMemo],[IncidentFlow],[MemberName],[RoomSign],[BuildSNum],[CommID],[CommName],[IsDelete],[TaskLevelName],[BigReasonName],[SmallReasonName],[Addr],[OrganName],AllReasonName,IsReturn,AssignUserName,InfoFromName");
                    // FromDataSet serialises the whole DataSet, whereas the page-and-rows grids
                    // further down use ToEasyUiGrid.
                    result = JSONHelper.FromDataSet(ds);
                    break;
                case "CompensateList":
                    // CompensateList appends every clause to the still-empty strWhereEx, so with
                    // no inputs the only condition is the role limit added at the end.
                    if (dr["CommID"].ToString() != "")
                    {
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }
                    if (dr["RoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign LIKE '%" + AppGlobal.ChkStr(dr["RoomSign"].ToString()) + "%'";
                    }
                    // Num is a contains-match, so a partial compensation number finds every record
                    // whose Num includes it.
                    if (dr["Num"].ToString() != "")
                    {
                        strWhereEx += " AND Num LIKE '%" + AppGlobal.ChkStr(dr["Num"].ToString()) + "%'";
                    }
                    if (dr["Operator"].ToString() != "")
                    {
                        strWhereEx += " AND Operator LIKE '%" + AppGlobal.ChkStr(dr["Operator"].ToString()) + "%'";
                    }
                    // The input column and the database column are both spelled PosItUser.
                    if (dr["PosItUser"].ToString() != "")
                    {
                        strWhereEx += " AND PosItUser LIKE '%" + AppGlobal.ChkStr(dr["PosItUser"].ToString()) + "%'";
                    }
                    //根据当前用户的角色列出可操作项目
                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles + "))";
                    // Paging reads a column named Page and a column named rows; records sort by
                    // Num with flag 0, and "*" requests every column of the compensation list.
                    ds = Compensate_CutPage(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["Page"]), Convert.ToInt32(dr["rows"].ToString()), "Num", 0, "*");
                    result = JSONHelper.FromDataSet(ds);
                    break;
                case "SaveLitigation":
                    // Records a litigation notice as a TaskProcess row and then optionally sends
                    // work messages and SMS to the listed users; the case returns an empty string.
                    TbIncidentTaskProcess objIncidentTaskProcess10 = new TbIncidentTaskProcess();
                    // The new ProcessCode GUID is set before the Type check, so it is the key
                    // passed to both TaskProcessInsert and TaskProcessUpdate.
                    objIncidentTaskProcess10.ProcessCode = System.Guid.NewGuid().ToString();
                    objIncidentTaskProcess10.TaskCode = dr["TaskCode"].ToString();
                    objIncidentTaskProcess10.BussType = ProcessState.诉讼通知;
                    // InfoType is a short headline naming the login user in 【】 brackets;
                    // ProcessContent below holds the memo itself.
                    objIncidentTaskProcess10.InfoType = "【" + AppGlobal.LoginUserName.ToString() + "】发出诉讼通知";                   
                    // The timestamp is read once and reused for ProcessDate and for every work
                    // message, so the record and its notices carry identical text;
                    // DateTime.ToString formats it in the current culture.
                    string mProcessDate1 = System.DateTime.Now.ToString();
                    // ProcessContent and LitigationMemo both receive the LitigationMemo input.
                    objIncidentTaskProcess10.ProcessContent = dr["LitigationMemo"].ToString();
                    objIncidentTaskProcess10.ProcessUser = AppGlobal.LoginUserName.ToString();
                    objIncidentTaskProcess10.ProcessDate = mProcessDate1;

                    objIncidentTaskProcess10.LitigationStartDate = dr["LitigationStartDate"].ToString();
                    objIncidentTaskProcess10.LitigationMemo = dr["LitigationMemo"].ToString();
                    objIncidentTaskProcess10.NetAddr = dr["NetAddr"].ToString();
                    objIncidentTaskProcess10.LitigationDocs = dr["LitigationDocs"].ToString();
                    objIncidentTaskProcess10.LitigationNoticeUser = dr["LitigationNoticeUser"].ToString();
                    objIncidentTaskProcess10.LitigationNoticeUserCode = dr["LitigationNoticeUserCode"].ToString();
                    // The notice flags are stored as received and also decide below which notices
                    // go out; only the exact text "1" turns a channel on.
                    objIncidentTaskProcess10.NegotiationNoticeSys = dr["NegotiationNoticeSys"].ToString();
                    objIncidentTaskProcess10.NegotiationNoticeMsg = dr["NegotiationNoticeMsg"].ToString();
                    objIncidentTaskProcess10.LitigationStartUser = dr["LitigationStartUser"].ToString();                   
                    // Only the exact text "insert" inserts; any other Type value calls
                    // TaskProcessUpdate with the GUID set above.
                    if (dr["Type"].ToString() == "insert")
                    {                        
                        this.PubCaller.TWIncident.TaskProcessInsert(ref objIncidentTaskProcess10);
                    }
                    else
                    {                        
                        this.PubCaller.TWIncident.TaskProcessUpdate(ref objIncidentTaskProcess10);
                    }
                    // Both notice loops split this one comma list of user codes, so work messages
                    // and SMS reach the same people.
                    string mLitigationNoticeUserCode = dr["LitigationNoticeUserCode"].ToString();

                    //系统通知工作信息
                    if (dr["NegotiationNoticeSys"].ToString() == "1")
                    {
                        // Splitting an empty list yields one empty element, so with no codes
                        // MsgSend_1 is still called once with an empty code.
                        strDataList = mLitigationNoticeUserCode.Split(',');
                        for (int i = 0; i < strDataList.Length; i++)
                        {
                            // Each call gets the task code, one user code, the shared timestamp
                            // text and a fixed "1".
                            MsgSend_1(dr["TaskCode"].ToString(), strDataList[i].ToString(), mProcessDate1.ToString(), "1");
                        }
                    }
                    //发送短信                   
                    if (dr["NegotiationNoticeMsg"].ToString() == "1")
                    {                        
                        // The SMS loop splits the list again rather than reusing strDataList, so
                        // it runs the same way whether or not the work-message branch ran.
                        string[] mLitigationNoticeUserCode2 = mLitigationNoticeUserCode.Split(',');
                        for (int i = 0; i < mLitigationNoticeUserCode2.Length; i++)
                        {
                            // Every recipient receives the same text built from the login user's
                            // name; the memo itself is not part of the SMS.
                            SmsSend("【" + AppGlobal.LoginUserName.ToString() + "】发出诉讼通知", mLitigationNoticeUserCode2[i].ToString());
                        }
                    }                   
                    break;
                case "SaveNegotiation":
                    // Records a negotiation escalation, applies the task level, then notifies the
                    // negotiation recipients and the copy list separately; the case returns an
                    // empty string.
                    TbIncidentTaskProcess objIncidentTaskProcess11 = new TbIncidentTaskProcess();
                    objIncidentTaskProcess11.ProcessCode = System.Guid.NewGuid().ToString();
                    objIncidentTaskProcess11.TaskCode = dr["TaskCode"].ToString();
                    // The ProcessState value stored here is also the BussType text the searches
                    // below test with 协商升级.
                    objIncidentTaskProcess11.BussType = ProcessState.协商升级;
                    objIncidentTaskProcess11.InfoType = "【" + AppGlobal.LoginUserName.ToString() + "】发出协商升级";                  
                    // Read once and reused for ProcessDate and every work message, so the record
                    // and its notices share the same text.
                    string mProcessDate = System.DateTime.Now.ToString();
                    objIncidentTaskProcess11.ProcessContent = dr["NegotiationContent"].ToString();                    
                    objIncidentTaskProcess11.ProcessUser = AppGlobal.LoginUserName.ToString();
                    objIncidentTaskProcess11.ProcessDate = mProcessDate;
                    // The level code is stored on the process row and is the same value applied to
                    // the task by TaskLevelDirectUpdate below.
                    objIncidentTaskProcess11.TaskLevelCode = dr["TaskLevelCode"].ToString();                    
                    objIncidentTaskProcess11.Negotiation = dr["Negotiation"].ToString();
                    objIncidentTaskProcess11.CC = dr["CC"].ToString();
                    objIncidentTaskProcess11.NegotiationContent = dr["NegotiationContent"].ToString();
                    objIncidentTaskProcess11.NegotiationDocs = dr["NegotiationDocs"].ToString();
                    objIncidentTaskProcess11.NegotiationScope = dr["NegotiationScope"].ToString();
                    objIncidentTaskProcess11.NegotiationNoticeUser = dr["NegotiationNoticeUser"].ToString();
                    // The start user is always the login user, not an input column.
                    objIncidentTaskProcess11.NegotiationStartUser = AppGlobal.LoginUserName.ToString();
                    // NegotiationStartDate takes a second DateTime.Now reading, so it can differ
                    // from ProcessDate by the time between the two calls.
                    objIncidentTaskProcess11.NegotiationStartDate = System.DateTime.Now.ToString();
                    objIncidentTaskProcess11.NegotiationNoticeSys = dr["NegotiationNoticeSys"].ToString();
                    objIncidentTaskProcess11.NegotiationNoticeMsg = dr["NegotiationNoticeMsg"].ToString();
                    objIncidentTaskProcess11.NegotiationCode = dr["NegotiationCode"].ToString();
                    objIncidentTaskProcess11.CCCode = dr["CCCode"].ToString();
                    // The coded lists NegotiationCode, CCCode and NegotiationNoticeUserCode are
                    // stored as well as used below to address the notices.
                    objIncidentTaskProcess11.NegotiationNoticeUserCode = dr["NegotiationNoticeUserCode"].ToString();
                    if (dr["Type"].ToString() == "insert")
                    {                       
                        this.PubCaller.TWIncident.TaskProcessInsert(ref objIncidentTaskProcess11);
                    }
                    else
                    {
                        // On update the caller's ProcessCode replaces the fresh GUID, so the
                        // existing process record is the one changed.
                        objIncidentTaskProcess11.ProcessCode = dr["ProcessCode"].ToString();
                        this.PubCaller.TWIncident.TaskProcessUpdate(ref objIncidentTaskProcess11);
                    }

                    // Runs after the process record is saved, on both branches, with the same
                    // TaskCode and TaskLevelCode stored on the record.
                    TaskLevelDirectUpdate(dr["TaskCode"].ToString(), dr["TaskLevelCode"].ToString());

                    //系统通知工作信息
                    string mNegotiationNoticeUserCode = dr["NegotiationCode"].ToString();
                    // The recipient list is NegotiationCode followed by NegotiationNoticeUserCode
                    // when that is non-empty; "U1" and "U2,U3" give "U1,U2,U3". The copy list
                    // CCCode stays separate so it can be messaged with other flags.
                    if (dr["NegotiationNoticeUserCode"].ToString() != "")
                        mNegotiationNoticeUserCode += "," + dr["NegotiationNoticeUserCode"].ToString();
                    string mNegotiationNoticeUserCode1 = dr["CCCode"].ToString();
                    // With the system flag "1", recipients get MsgSend with flags "1","0" and the
                    // copy list gets "0","1"; an empty copy list still makes one call with an
                    // empty code, because Split returns one empty element.
                    if (dr["NegotiationNoticeSys"].ToString() == "1")
                    {
                        // strDataList is reassigned for the copy list further down, so each loop
                        // works on its own split.
                        strDataList = mNegotiationNoticeUserCode.Split(',');
                        for (int i = 0; i < strDataList.Length; i++)
                        {
                            MsgSend(dr["TaskCode"].ToString(), strDataList[i].ToString(), mProcessDate.ToString(), "1","0");
                        }
                        strDataList = mNegotiationNoticeUserCode1.Split(',');
                        for (int i = 0; i < strDataList.Length; i++)
                        {
                            MsgSend(dr["TaskCode"].ToString(), strDataList[i].ToString(), mProcessDate.ToString(), "0","1");
                        }
                    }
                    //发送短信                   
                    if (dr["NegotiationNoticeMsg"].ToString() == "1")
                    {
                        string[] mNegotiationNoticeUserCode2 = mNegotiationNoticeUserCode.Split(',');
                        for (int i = 0; i < mNegotiationNoticeUserCode2.Length; i++)
                        {
                            // Recipients and copy list receive the same text naming the login
                            // user.
                            SmsSend("【" + AppGlobal.LoginUserName.ToString() + "】发出协商升级", mNegotiationNoticeUserCode2[i].ToString());
                        }
                        string[] mNegotiationNoticeUserCode3 = mNegotiationNoticeUserCode1.Split(',');                        
                        for (int i = 0; i < mNegotiationNoticeUserCode3.Length; i++)
                        {
                            SmsSend("【" + AppGlobal.LoginUserName.ToString() + "】发出协商升级", mNegotiationNoticeUserCode3[i].ToString());
                        }
                    }                   
                    break;                
                case "GetTaskLevelUserHistory":
                    // Returns the level-history user list for one task as a plain JSON table.
                    DataTable dt46 = GetTaskLevelHistoryUserList(dr["TaskCode"].ToString());
                    result = JSONHelper.FromDataTable(dt46);
                    break;
                case "GetTaskLevelUser":                    
                    // Passes the level code, the login roles as a string and the CustHoldID input
                    // to GetTaskLevelUserList.
                    DataTable dt47 = GetTaskLevelUserList(dr["TaskLevelCode"].ToString(), AppGlobal.LoginRoles.ToString(), dr["CustHoldID"].ToString());
                    result = JSONHelper.FromDataTable(dt47);
                    break;
                case "SaveReturnVisite":
                    // Appends a successful-visit process row. The three visit cases differ only in
                    // the ProcessState value and the wording of InfoType and ProcessContent; each
                    // call inserts a new record with a new ProcessCode, with no update branch.
                    TbIncidentTaskProcess objIncidentTaskProcess42 = new TbIncidentTaskProcess();
                    objIncidentTaskProcess42.ProcessCode = System.Guid.NewGuid().ToString();
                    objIncidentTaskProcess42.TaskCode = dr["TaskCode"].ToString();
                    objIncidentTaskProcess42.BussType = ProcessState.回访人成功回访;
                    // InfoType and ProcessContent name the VisitUser input, while ProcessUser
                    // below is the login user, so the two can differ when one user records
                    // another's visit.
                    objIncidentTaskProcess42.InfoType = "【" + dr["VisitUser"].ToString() + "】成功回访";                    
                    // This timestamp goes into ProcessContent and ProcessDate; VisitDate is taken
                    // from the input column and is not tied to it.
                    string mDate42 = System.DateTime.Now.ToString();
                    objIncidentTaskProcess42.ProcessContent = "【" + dr["VisitUser"].ToString() + "】于【" + mDate42 + "】成功回访。";
                    objIncidentTaskProcess42.ProcessUser = AppGlobal.LoginUserName.ToString();
                    objIncidentTaskProcess42.ProcessDate = mDate42;

                    // The nine Visit* fields are copied as text in the same order in all three
                    // visit cases.
                    objIncidentTaskProcess42.VisitUser = dr["VisitUser"].ToString();
                    objIncidentTaskProcess42.VisitDate=dr["VisitDate"].ToString();
	                objIncidentTaskProcess42.VisitedUser=dr["VisitedUser"].ToString();
                    objIncidentTaskProcess42.VisiteMemo=dr["VisiteMemo"].ToString();
                    objIncidentTaskProcess42.VisiteIsTimely=dr["VisiteIsTimely"].ToString();
                    objIncidentTaskProcess42.VisiteIsSolve=dr["VisiteIsSolve"].ToString();
                    objIncidentTaskProcess42.VisiteIsCharge=dr["VisiteIsCharge"].ToString();
                    objIncidentTaskProcess42.VisiteEvaluation=dr["VisiteEvaluation"].ToString();
                    objIncidentTaskProcess42.VisiteSuggest=dr["VisiteSuggest"].ToString();
                    // No check for an earlier visit row is made, so repeated calls add one record
                    // each.
                    this.PubCaller.TWIncident.TaskProcessInsert(ref objIncidentTaskProcess42);                    
                    break;
                case "SaveLostReturnVisite":
                    // Same field mapping as SaveReturnVisite with the unsuccessful-visit state.
                    // ReturnLostVisitList lists a task once such a row exists and until a close or
                    // success row is added.
                    TbIncidentTaskProcess objIncidentTaskProcess48 = new TbIncidentTaskProcess();
                    objIncidentTaskProcess48.ProcessCode = System.Guid.NewGuid().ToString();
                    objIncidentTaskProcess48.TaskCode = dr["TaskCode"].ToString();
                    objIncidentTaskProcess48.BussType = ProcessState.回访人不成功回访;
                    objIncidentTaskProcess48.InfoType = "【" + dr["VisitUser"].ToString() + "】不成功回访";                   
                    string mDate48 = System.DateTime.Now.ToString();
                    objIncidentTaskProcess48.ProcessContent = "【" + dr["VisitUser"].ToString() + "】于【" + mDate48 + "】不成功回访。";
                    objIncidentTaskProcess48.ProcessUser = AppGlobal.LoginUserName.ToString();
                    objIncidentTaskProcess48.ProcessDate = mDate48;

                    objIncidentTaskProcess48.VisitUser = dr["VisitUser"].ToString();
                    objIncidentTaskProcess48.VisitDate = dr["VisitDate"].ToString();
                    objIncidentTaskProcess48.VisitedUser = dr["VisitedUser"].ToString();
                    objIncidentTaskProcess48.VisiteMemo = dr["VisiteMemo"].ToString();
                    objIncidentTaskProcess48.VisiteIsTimely = dr["VisiteIsTimely"].ToString();
                    objIncidentTaskProcess48.VisiteIsSolve = dr["VisiteIsSolve"].ToString();
                    objIncidentTaskProcess48.VisiteIsCharge = dr["VisiteIsCharge"].ToString();
                    objIncidentTaskProcess48.VisiteEvaluation = dr["VisiteEvaluation"].ToString();
                    objIncidentTaskProcess48.VisiteSuggest = dr["VisiteSuggest"].ToString();
                    this.PubCaller.TWIncident.TaskProcessInsert(ref objIncidentTaskProcess48);
                    break;
                case "SaveLostCloseVisite":
                    // Closes the visit with a 关闭回访 row; once one exists ReturnLostVisitList stops
                    // listing the task, and ReturnVisitList skips it while that row is the task's
                    // latest process row.
                    TbIncidentTaskProcess objIncidentTaskProcess50 = new TbIncidentTaskProcess();
                    objIncidentTaskProcess50.ProcessCode = System.Guid.NewGuid().ToString();
                    objIncidentTaskProcess50.TaskCode = dr["TaskCode"].ToString();
                    objIncidentTaskProcess50.BussType = ProcessState.关闭回访;
                    objIncidentTaskProcess50.InfoType = "【" + dr["VisitUser"].ToString() + "】关闭回访";
                    string mDate50 = System.DateTime.Now.ToString();
                    objIncidentTaskProcess50.ProcessContent = "【" + dr["VisitUser"].ToString() + "】于【" + mDate50 + "】关闭回访。";
                    objIncidentTaskProcess50.ProcessUser = AppGlobal.LoginUserName.ToString();
                    objIncidentTaskProcess50.ProcessDate = mDate50;

                    objIncidentTaskProcess50.VisitUser = dr["VisitUser"].ToString();
                    objIncidentTaskProcess50.VisitDate = dr["VisitDate"].ToString();
                    objIncidentTaskProcess50.VisitedUser = dr["VisitedUser"].ToString();
                    objIncidentTaskProcess50.VisiteMemo = dr["VisiteMemo"].ToString();
                    objIncidentTaskProcess50.VisiteIsTimely = dr["VisiteIsTimely"].ToString();
                    objIncidentTaskProcess50.VisiteIsSolve = dr["VisiteIsSolve"].ToString();
                    objIncidentTaskProcess50.VisiteIsCharge = dr["VisiteIsCharge"].ToString();
                    objIncidentTaskProcess50.VisiteEvaluation = dr["VisiteEvaluation"].ToString();
                    objIncidentTaskProcess50.VisiteSuggest = dr["VisiteSuggest"].ToString();
                    this.PubCaller.TWIncident.TaskProcessInsert(ref objIncidentTaskProcess50);
                    break;
                case "ReturnVisitReturnLast":
                    // The whole table is passed rather than its first row, so this case needs no
                    // columns of its own here.
                    ReturnVisitReturnLast(Data);
                    break;                
                case "TaskSubmitRepeat":
                    // Holds the optional reason text appended to the process content.
                    string repeatReason = "";
                    // Only RepeatContent is checked with Columns.Contains, so a missing
                    // RepeatContent leaves the reason empty while a missing TaskCode still throws.
                    if (Data.Columns.Contains("RepeatContent"))
                    {
                        repeatReason = dr["RepeatContent"].ToString();
                    }

                    TbIncidentTask objRepeatTaskList = new TbIncidentTask();
                    // The task is read back to take its RegUser for the log text; quotes in the
                    // code are doubled so it stays inside the literal.
                    objRepeatTaskList.SQLEx = " AND TaskCode='" + dr["TaskCode"].ToString().Replace("'", "''") + "'";
                    DataTable dt10 = this.PubCaller.TWIncident.TaskFilter(ref objRepeatTaskList);
                    // If no task matches, no process row is written and the case returns an empty
                    // string, the same as after a successful write.
                    if (dt10.Rows.Count > 0)
                    {
                        DataRow dr101 = dt10.Rows[0];
                        TbIncidentTaskProcess objIncidentTaskProcess3 = new TbIncidentTaskProcess();
                        objIncidentTaskProcess3.ProcessCode = System.Guid.NewGuid().ToString();
                        objIncidentTaskProcess3.TaskCode = dr["TaskCode"].ToString();
                        objIncidentTaskProcess3.BussType = ProcessState.业主重复报事;
                        // Both texts name the task's RegUser from the loaded row, not the login
                        // user, who is stored as ProcessUser.
                        objIncidentTaskProcess3.InfoType = "【"+dr101["RegUser"].ToString()+"】接到业主重复报事。";
                        // The reason is appended straight after the fixed sentence with no
                        // separator; ProcessContent and ProcessDate use two separate DateTime.Now
                        // readings.
                        objIncidentTaskProcess3.ProcessContent = "【"+dr101["RegUser"].ToString()+"】于【"+System.DateTime.Now.ToString()+"】接到业主重复报事。"+repeatReason;
                        objIncidentTaskProcess3.ProcessUser = AppGlobal.LoginUserName.ToString();
                        string mProcessDate3 = System.DateTime.Now.ToString();
                        objIncidentTaskProcess3.ProcessDate = mProcessDate3;
                        this.PubCaller.TWIncident.TaskProcessInsert(ref objIncidentTaskProcess3);                    
                    }
                    break;
                case "TaskSubmit":
                    // result carries TaskSubmit's return value; the log row below is written
                    // whenever the task is found, whatever that value is.
                    result = TaskSubmit(dr["TaskCode"].ToString());                    
                    TbIncidentTask objIncidentTaskList3 = new TbIncidentTask();
                    // The task is read after TaskSubmit, so the names and fields quoted in the log
                    // come from the row as it stands once TaskSubmit has run.
                    objIncidentTaskList3.SQLEx = " AND TaskCode='" + dr["TaskCode"].ToString().Replace("'", "''") + "'";
                    DataTable dt3 = this.PubCaller.TWIncident.TaskFilter(ref objIncidentTaskList3);
                    if (dt3.Rows.Count > 0)
                    {
                        DataRow dr301 = dt3.Rows[0];
                        TbIncidentTaskProcess objIncidentTaskProcess3 = new TbIncidentTaskProcess();
                        objIncidentTaskProcess3.ProcessCode = System.Guid.NewGuid().ToString();
                        objIncidentTaskProcess3.TaskCode = dr["TaskCode"].ToString();
                        objIncidentTaskProcess3.BussType = ProcessState.接待人提交分派人;
                        // InfoType names the login user and the task's AssignUserName from the
                        // loaded row.
                        objIncidentTaskProcess3.InfoType = "【" + AppGlobal.LoginUserName.ToString() + "】提交任务到【" + dr301["AssignUserName"].ToString() + "】";
                        // ProcessContent lists OrganName, CommName, RoomSign and TaskMemo, each in
                        // 【】 brackets, after the submit time.
                        objIncidentTaskProcess3.ProcessContent = "【" + AppGlobal.LoginUserName.ToString() + "】于【" + System.DateTime.Now.ToString() + "】提交如下待分派工作：【" + dr301["OrganName"].ToString() + "】，【" + dr301["CommName"].ToString() + "】，【" + dr301["RoomSign"].ToString() + "】，【" + dr301["TaskMemo"].ToString() + "】。";
                        objIncidentTaskProcess3.ProcessUser = AppGlobal.LoginUserName.ToString();
                        string mProcessDate3 = System.DateTime.Now.ToString();
                        objIncidentTaskProcess3.ProcessDate = mProcessDate3;
                        this.PubCaller.TWIncident.TaskProcessInsert(ref objIncidentTaskProcess3);                    
                    }
                    break;
                case "TaskCancel":
                    // Returns TaskCancel's result unchanged; no process row is written by this
                    // case.
                    result = TaskCancel(dr["TaskCode"].ToString());
                    break;                
                case "GetCustomer":
                    // Customer residence rows from View_HSPR_CustomerLive_Filter; ISNULL(...,0)=0
                    // treats a NULL IsDelete or IsDelLive flag as not set, so such rows stay
                    // visible.
                    strWhereEx = " AND ISNULL(IsDelete,0)=0 AND ISNULL(IsDelLive,0)=0";
                    if (dr["CommID"].ToString() != "")
                    {
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }
                    if (dr["BuildName"].ToString() != "")
                    {
                        strWhereEx += " AND BuildName='" + AppGlobal.ChkStr(dr["BuildName"].ToString()) + "'";
                    }
                    if (dr["RoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign LIKE '%" + AppGlobal.ChkStr(dr["RoomSign"].ToString()) + "%'";
                    }
                    if (dr["CustName"].ToString() != "")
                    {
                        strWhereEx += " AND CustName LIKE '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'";
                    }
                    if (dr["LinkmanTel"].ToString() != "")
                    {
                        strWhereEx += " AND LinkmanTel LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%'";
                    }
                    //根据当前用户的角色列出可操作项目
                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles + "))";
                    string strView = "View_HSPR_CustomerLive_Filter";
                    // GetList receives the connection string, the filter, page and rows read from
                    // lower-case columns, sort CustName with flag 0, the view name and LiveID as
                    // last argument; ToEasyUiGrid shapes the DataSet for the grid.
                    ds = BaseGetData.GetList(AppGlobal.LoginSQLConnStr, out pageCount, out recordCount, strWhereEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CustName", 0, strView, "LiveID");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "GetAllCust":                    
                    // Household lookup; only IsDelete is tested here, not IsDelLive as in
                    // GetCustomer.
                    strWhereEx = " AND ISNULL(IsDelete,0)=0";
                    if (dr["CommID"].ToString() != "")
                    {
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }

                    // CustID and SelRoomSign are exact matches and CustName a contains-match;
                    // these three double single quotes directly instead of passing through
                    // AppGlobal.ChkStr.
                    if (dr["CustID"].ToString() != "")
                    {
                        strWhereEx += " AND CustID='" + dr["CustID"].ToString().Replace("'", "''") + "'";
                    }

                    if (dr["SelRoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign='" + dr["SelRoomSign"].ToString().Replace("'", "''") + "'";
                    }
                    if (dr["CustName"].ToString() != "")
                    {
                        strWhereEx += " AND CustName LIKE '%" + dr["CustName"].ToString().Replace("'", "''") + "%'";
                    }
                    // ISNULL(CustName,'')<>'' drops rows with a NULL or empty name, whatever the
                    // inputs are.
                    strWhereEx += " AND ISNULL(CustName,'')<>''";

                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles + "))";
                    string strView1 = "View_HSPR_Household_Filter";
                    // Same call shape as GetCustomer but over View_HSPR_Household_Filter with
                    // CustID as last argument.
                    ds = BaseGetData.GetList(AppGlobal.LoginSQLConnStr, out pageCount, out recordCount, strWhereEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CustName", 0, strView1, "CustID");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
               
                case "GetCustReceList":
                    // Receptions of one household or room; every filter is optional, so with no
                    // inputs only the role limit applies.
                    strWhereEx = "";
                    if (dr["CustHoldID"].ToString() != "")
                    {
                        strWhereEx += " AND CustHoldID='" + dr["CustHoldID"].ToString().Replace("'", "''") + "'";
                    }

                    // SelRoomSign and RoomSign each add an equality on RoomSign, so when both are
                    // given with different values no row can match.
                    if (dr["SelRoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign='" + dr["SelRoomSign"].ToString().Replace("'", "''") + "'";
                    }
                    if (dr["RoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign='" + dr["RoomSign"].ToString().Replace("'", "''") + "'";
                    }
                    if (dr["ReceState"].ToString() != "")
                    {
                        // ReceState is compared after ISNULL, and the clause is added only for a
                        // non-empty input, so rows with a NULL state never match it.
                        strWhereEx += " AND ISNULL(ReceState,'')='" + dr["ReceState"].ToString().Replace("'", "''") + "'";
                    }
                    if (dr["CommID"].ToString() != "")
                    {
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }
                    //根据当前用户的角色列出可操作项目
                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles + "))";
                    // Sorted by ReceDate with flag 1; the fixed column list includes BuildArea,
                    // RoomTypeName, ActualSubDate and StayTime.
                    ds = GetCustomerReceList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReceDate", 1,"Id,ReceCode,TaskType,PostItUser,TaskMemo,TaskState,TaskNum,IncidentFlow,RegUser,ReceDate,ReceMemo,ReceState,ReceNum,BuildArea,RoomTypeName,ActualSubDate,StayTime");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;                
                case "SaveReception":
                    // Only IncidentFlow "0001" is handled: it creates a reception and one
                    // quick-flow task in one request and returns "true". Any other flow value
                    // writes nothing and returns an empty string.
                    if (dr["IncidentFlow"].ToString() == "0001")
                    {
                        TbIncidentReception objIncidentReceptionList10 = new TbIncidentReception();
                        //基本信息
                        objIncidentReceptionList10.ReceCode = System.Guid.NewGuid().ToString();
                        // GetReceptionSign with type "0001" numbers the reception; the task below
                        // is numbered with type "0004".
                        objIncidentReceptionList10.ReceNum = GetReceptionSign("0001", AppGlobal.StrToInt(dr["CommID"].ToString())).ToString();
                        // CustHoldID is parsed to long by AppGlobal.StrToLong; PostItMobile and
                        // PostItTel come from the MobilePhone and FixedTel inputs.
                        objIncidentReceptionList10.CustHoldID = AppGlobal.StrToLong(dr["CustHoldID"].ToString());
                        objIncidentReceptionList10.PostItUser = dr["PostItUser"].ToString();
                        objIncidentReceptionList10.PostItMobile = dr["MobilePhone"].ToString();
                        objIncidentReceptionList10.PostItTel = dr["FixedTel"].ToString();
                        objIncidentReceptionList10.ReceState = dr["ReceState"].ToString();
                        objIncidentReceptionList10.InfoFrom = dr["InfoFrom"].ToString();
                        objIncidentReceptionList10.RegUser = dr["RegUser"].ToString();
                        objIncidentReceptionList10.ReceDate = System.DateTime.Now.ToString();
                        objIncidentReceptionList10.ReceMemo = dr["ReceMemo"].ToString();
                        // This overwrites the ReceState set from the input a few lines up, so the
                        // input value never reaches the record and quick-flow receptions are
                        // stored as 已处理.
                        objIncidentReceptionList10.ReceState = IncidentReceptionState.已处理.ToString();
                        // The enum name text is stored, the same text the searches match when they
                        // filter IncidentFlow or TaskType.
                        objIncidentReceptionList10.IncidentFlow = IncidentType.快速处理流程.ToString();
                        objIncidentReceptionList10.Addr = dr["NetWorkAddr"].ToString();
                        objIncidentReceptionList10.ReceDocs = dr["ReceDocs"].ToString();
                        // The reception is inserted first so its ReceCode exists before the task
                        // that refers to it.
                        this.PubCaller.TWIncident.ReceptionInsert(ref objIncidentReceptionList10);

                        TbIncidentTask objIncidentTaskList10 = new TbIncidentTask();
                        objIncidentTaskList10.TaskCode = System.Guid.NewGuid().ToString();
                        // The task's ReceCode is taken from the model just inserted, tying the two
                        // records together.
                        objIncidentTaskList10.ReceCode = objIncidentReceptionList10.ReceCode.ToString();
                        objIncidentTaskList10.TaskType = IncidentType.快速处理流程.ToString();
                        objIncidentTaskList10.TaskNum = GetReceptionSign("0004", AppGlobal.StrToInt(dr["CommID"].ToString())).ToString();
                        objIncidentTaskList10.NetWorkAddr = dr["NetWorkAddr"].ToString();
                        // ReasonCodeList goes to SmallReasonCode here, whereas SaveTask stores the
                        // same input in BigReasonCode.
                        objIncidentTaskList10.SmallReasonCode = dr["ReasonCodeList"].ToString();
                        objIncidentTaskList10.TaskMemo = dr["ReceMemo"].ToString();
                        objIncidentTaskList10.AnswerContent = dr["AnswerContent"].ToString();
                        objIncidentTaskList10.TaskDate = System.DateTime.Now.ToString();
                        // IsOralAssign "1" leaves the task open in state 已分派未完成; any other value
                        // completes it at once, with CompleteDate set to the current time.
                        if (dr["IsOralAssign"].ToString() == "1")
                        {
                            objIncidentTaskList10.TaskState = IncidentState.已分派未完成.ToString();
                        }
                        else
                        {
                            objIncidentTaskList10.TaskState = IncidentState.已完结.ToString();
                            objIncidentTaskList10.CompleteDate = System.DateTime.Now.ToString();
                        }
                        this.PubCaller.TWIncident.TaskInsert(ref objIncidentTaskList10);                        
                        // result becomes "true" only when both inserts return without throwing.
                        result = "true";
                    }
                    break;                
                case "GetUsualInfoList_1":
                    // A DataRow indexer returns DBNull, not null, for an empty cell, so this test
                    // passes whenever the column exists; a DBNull UsualType then filters on
                    // InfoType=''.
                    if (dr["UsualType"] != null)
                    {
                        strWhereEx = " AND InfoType='" + dr["UsualType"].ToString().Replace("'", "''") + "'";
                    }
                    // A login with a positive CommID sees shared entries (CommID NULL or 0) plus
                    // its own community's; otherwise only shared ones. LoginCommID "12" gives
                    // ISNULL(CommID,0)=0 OR ISNULL(CommID,0)='12'.
                    if (AppGlobal.StrToInt(AppGlobal.LoginCommID) > 0)
                    {
                        strWhereEx += " AND (ISNULL(CommID,0)=0 OR ISNULL(CommID,0)='" + AppGlobal.LoginCommID.ToString() + "')";
                    }
                    else
                    {
                        strWhereEx += " AND ISNULL(CommID,0)=0";
                    }
                    // Paging falls back to page 1 with 20 rows when the List_2 columns are absent.
                    int iPageIndex_kpi_1 = 1;
                    int iPageSize_kpi_1 = 20;
                    // Each paging column is checked on its own, so one may be supplied without the
                    // other.
                    if (Data.Columns.Contains("List_2_CurrPage"))
                    {
                        iPageIndex_kpi_1 = Convert.ToInt32(dr["List_2_CurrPage"]);
                    }
                    if (Data.Columns.Contains("List_2_PageSize"))
                    {
                        iPageSize_kpi_1 = Convert.ToInt32(dr["List_2_PageSize"]);
                    }
                    
                    // Sorting on ISNULL(CommID,0) ASC puts shared entries before community ones,
                    // then orders by InfoSort; flag 0 follows the sort text.
                    ds = GetUsualInfoList(out pageCount, out recordCount, strWhereEx, iPageIndex_kpi_1, iPageSize_kpi_1, "ISNULL(CommID,0) ASC,InfoSort", 0);
                    result = JSONHelper.FromDataSet(ds);
                    break;
                case "GetUsualInfoList":
                    // Same filter as GetUsualInfoList_1, including the null test that passes
                    // whenever the column exists.
                    if (dr["UsualType"] != null)
                    {
                        strWhereEx = " AND InfoType='" + dr["UsualType"].ToString().Replace("'", "''") + "'";
                    }
                    if (AppGlobal.StrToInt(AppGlobal.LoginCommID) > 0)
                    {
                        strWhereEx += " AND (ISNULL(CommID,0)=0 OR ISNULL(CommID,0)='"+AppGlobal.LoginCommID.ToString()+"')";
                    }
                    else
                    {
                        strWhereEx += " AND ISNULL(CommID,0)=0";
                    }
                    // Paging comes from the required List_1 columns; Convert.ToInt32 throws when
                    // they are empty or not numbers.
                    ds = GetUsualInfoList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["List_1_CurrPage"]), Convert.ToInt32(dr["List_1_PageSize"].ToString()), "ISNULL(CommID,0) ASC,InfoSort", 0);
                    result = JSONHelper.FromDataSet(ds);
                    break;
                case "SaveReceptionTask":
                    // Saves a standard-flow reception, always in state 未处理, and returns it
                    // reloaded by ReceCode.
                    TbIncidentReception objIncidentReceptionList = new TbIncidentReception();
                    // The caller's ReceNum is kept on update but replaced by a generated number on
                    // insert.
                    objIncidentReceptionList.ReceNum = dr["ReceNum"].ToString();
                    objIncidentReceptionList.CustHoldID = AppGlobal.StrToLong(dr["CustHoldID"].ToString());
                    objIncidentReceptionList.PostItUser = dr["PostItUser"].ToString();
                    objIncidentReceptionList.PostItMobile = dr["MobilePhone"].ToString();
                    objIncidentReceptionList.PostItTel = dr["FixedTel"].ToString();
                    objIncidentReceptionList.ReceState = dr["ReceState"].ToString();
                    objIncidentReceptionList.InfoFrom = dr["InfoFrom"].ToString();
                    objIncidentReceptionList.RegUser = dr["RegUser"].ToString();
                    objIncidentReceptionList.ReceDate = System.DateTime.Now.ToString();
                    objIncidentReceptionList.ReceMemo = dr["ReceMemo"].ToString();                    
                    // Overwrites the ReceState set from the input above, so every save through
                    // this case stores 未处理, updates included.
                    objIncidentReceptionList.ReceState = IncidentReceptionState.未处理.ToString();
                    objIncidentReceptionList.IncidentFlow = IncidentType.标准处理流程.ToString();
                    objIncidentReceptionList.Addr = dr["NetWorkAddr"].ToString();
                    objIncidentReceptionList.ReceDocs = dr["ReceDocs"].ToString();
                    if (dr["Type"].ToString() == "insert")
                    {
                        objIncidentReceptionList.ReceCode = System.Guid.NewGuid().ToString();
                        // On insert the reception gets a new GUID key and a number from
                        // GetReceptionSign type "0001" for the row's community.
                        objIncidentReceptionList.ReceNum = GetReceptionSign("0001",AppGlobal.StrToInt(dr["CommID"].ToString())).ToString();
                        this.PubCaller.TWIncident.ReceptionInsert(ref objIncidentReceptionList);
                    }
                    else
                    {
                        // On update the caller's ReceCode selects the record; ReceNum stays as
                        // sent.
                        objIncidentReceptionList.ReceCode = dr["ReceCode"].ToString();
                        this.PubCaller.TWIncident.ReceptionUpdate(ref objIncidentReceptionList);
                    }
                    // The same model is reused for the read-back: SQLEx is set after the save, so
                    // it selects the just-saved row by its ReceCode, the new GUID on insert or the
                    // caller's key on update.
                    objIncidentReceptionList.SQLEx = " AND ReceCode='" + objIncidentReceptionList.ReceCode.ToString().Replace("'", "''") + "'";
                    dt = this.PubCaller.TWIncident.ReceptionFilter(ref objIncidentReceptionList);
                    // Serialised with FromDataTable; the result is a table of the matching rows
                    // rather than a single object.
                    result = JSONHelper.FromDataTable(dt);

                    break;
                case "GetTaskList":
                    TbIncidentTask objIncidentTaskList = new TbIncidentTask();
                    // Every task of one reception, unpaged.
                    objIncidentTaskList.SQLEx = "AND ReceCode='" + dr["ReceCode"].ToString().Replace("'", "''") + "'";
                    DataTable dt2 = this.PubCaller.TWIncident.TaskFilter(ref objIncidentTaskList);
                    result = JSONHelper.FromDataTable(dt2);
                    break;
                case "SaveTask":
                    // Saves a standard-flow task and returns every task of the same reception.
                    TbIncidentTask objIncidentTaskList2 = new TbIncidentTask();
                    objIncidentTaskList2.ReceCode = dr["ReceCode"].ToString();
                    objIncidentTaskList2.TaskType = IncidentType.标准处理流程.ToString();
                    objIncidentTaskList2.TaskNum = dr["TaskNum"].ToString();
                    // ReasonCodeList is stored as BigReasonCode for standard tasks.
                    objIncidentTaskList2.BigReasonCode = dr["ReasonCodeList"].ToString();                    
                    objIncidentTaskList2.IsProduct = dr["IsProduct"].ToString();
                    objIncidentTaskList2.TaskLevelCode=dr["TaskLevelCode"].ToString();
                    objIncidentTaskList2.OprUser=dr["OprUser"].ToString();
                    objIncidentTaskList2.TaskDate=System.DateTime.Now.ToString();
                    objIncidentTaskList2.OrderDate=dr["OrderDate"].ToString();
                    // State 已登记未提交 is passed on both branches, so an update through this case also
                    // sends that state to TaskUpdate.
                    objIncidentTaskList2.TaskState = IncidentState.已登记未提交.ToString();
                    objIncidentTaskList2.TaskMemo = dr["TaskMemo"].ToString();
                    objIncidentTaskList2.AssignUser = dr["AssignUser"].ToString();
                    objIncidentTaskList2.TaskIsComplaint = dr["TaskIsComplaint"].ToString();
                    if (dr["Type"].ToString() == "insert")
                    {
                        // On insert TaskNum is replaced by GetReceptionSign type "0002" and a new
                        // TaskCode GUID; on update the caller's TaskNum and TaskCode are kept.
                        objIncidentTaskList2.TaskNum =GetReceptionSign("0002",AppGlobal.StrToInt(dr["CommID"].ToString())).ToString();                        
                        objIncidentTaskList2.TaskCode = System.Guid.NewGuid().ToString();
                        this.PubCaller.TWIncident.TaskInsert(ref objIncidentTaskList2);
                    }
                    else
                    {
                        objIncidentTaskList2.TaskCode = dr["TaskCode"].ToString();
                        this.PubCaller.TWIncident.TaskUpdate(ref objIncidentTaskList2);
                    }
                    TbIncidentTask objIncidentTaskList1 = new TbIncidentTask();
                    // The reload filters on the ReceCode input, so the returned list covers the
                    // reception's tasks, including the one just saved.
                    objIncidentTaskList1.SQLEx = "AND ReceCode='" + dr["ReceCode"].ToString().Replace("'", "''") + "'";
                    DataTable dt1 = this.PubCaller.TWIncident.TaskFilter(ref objIncidentTaskList1);
                    result = JSONHelper.FromDataTable(dt1);
                    break;
                case "WaitTaskList":
                    // Registered but unsubmitted tasks with no assignment exit: both
                    // AssignExitReason and AssignExitDate must be empty or NULL. GetExitTaskList
                    // takes the same state with both filled, so a task with only one of the two
                    // set appears in neither list.
                    strWhereEx ="AND (TaskState='已登记未提交') AND  ISNULL(AssignExitReason,'')='' AND ISNULL(AssignExitDate,'')=''";
                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles + "))";
                    // CommID narrows the list only when AppGlobal.StrToInt gives a value above 0;
                    // otherwise every community allowed by the role limit stays in.
                    if (AppGlobal.StrToInt(dr["CommID"].ToString()) > 0)
                    {
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }
                    // Page and rows come from lower-case columns; tasks sort by TaskNum with flag
                    // 0.
                    ds = GetTaskList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TaskNum", 0, "[TaskCode],[ReceCode],[TaskType],[TaskNum],[BigReasonCode],[DealTime],[IsProduct],[TaskLevelCode],[AssignUser],[OrderDate],[TaskState],[TaskMemo],[AssignExitReason],[AssignExitDate],[SmallReasonCode],[LiableUser],[AgentUser],[LiableCompanyCode],[ThreeCompanyCode],[AssignDate],[CompanyWarranty],[IndustryWarranty],[CompanyRepair],[IndustryRepair],[TaskDocs],[DealExitReason],[DealExitDate],[TaskProcessState],[TaskTimeOutMemo],[TaskCompleteDate],[TaskDealDocs],[CompleteDate],[CloseType],[CloseMemo],[IsDesign],[ServiceEvaluation],[MaterialEvaluation],[ComplaintNature],[CustView],[IsCharge],[CompleteCancelReason],[CompleteCancelDate],[NetWorkAddr],[AnswerContent],[TaskDate],[OprUser],[DealSituation],[DealDate],[IsNotice],[ReceNum],[CustHoldID],[PostItUser],[PostItMobile],[PostItTel],[ReceState],[InfoFrom],[RegUser],[ReceDate],[ReceMemo],[IncidentFlow],[MemberName],[RoomSign],[BuildSNum],[CommID],[CommName],[IsDelete],[TaskLevelName],[BigReasonName],[SmallReasonName],[Addr],[OrganName],AllReasonName,IsReturn,AssignUserName");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "GetReasonDetail":
                    TbIncidentReason itemHSPR_Bas_Reason1 = new TbIncidentReason();
                    // One reason looked up by ReasonCode through
                    // PubCaller.VelneRo.Incident_Reason_Filter and returned as a plain table.
                    itemHSPR_Bas_Reason1.SQLEx = " AND ReasonCode='" + dr["ReasonCode"].ToString().Replace("'", "''") + "'";
                    DataTable dtHSPR_Bas_Reason1 = this.PubCaller.VelneRo.Incident_Reason_Filter(ref itemHSPR_Bas_Reason1);
                    result = JSONHelper.FromDataTable(dtHSPR_Bas_Reason1);
                    break;
                case "GetExitTaskList":
                    // Tasks still 已登记未提交 whose assignment was exited, with both the exit reason
                    // and date filled.
                    strWhereEx = "AND TaskState='已登记未提交'  AND ISNULL(AssignExitReason,'')<>'' AND ISNULL(AssignExitDate,'')<>''";
                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles + "))";
                    if (AppGlobal.StrToInt(dr["CommID"].ToString()) > 0)
                    {
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }
                    // Same column list and paging as WaitTaskList but with sort flag 1 on TaskNum.
                    ds = GetTaskList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TaskNum", 1, "[TaskCode],[ReceCode],[TaskType],[TaskNum],[BigReasonCode],[DealTime],[IsProduct],[TaskLevelCode],[AssignUser],[OrderDate],[TaskState],[TaskMemo],[AssignExitReason],[AssignExitDate],[SmallReasonCode],[LiableUser],[AgentUser],[LiableCompanyCode],[ThreeCompanyCode],[AssignDate],[CompanyWarranty],[IndustryWarranty],[CompanyRepair],[IndustryRepair],[TaskDocs],[DealExitReason],[DealExitDate],[TaskProcessState],[TaskTimeOutMemo],[TaskCompleteDate],[TaskDealDocs],[CompleteDate],[CloseType],[CloseMemo],[IsDesign],[ServiceEvaluation],[MaterialEvaluation],[ComplaintNature],[CustView],[IsCharge],[CompleteCancelReason],[CompleteCancelDate],[NetWorkAddr],[AnswerContent],[TaskDate],[OprUser],[DealSituation],[DealDate],[IsNotice],[ReceNum],[CustHoldID],[PostItUser],[PostItMobile],[PostItTel],[ReceState],[InfoFrom],[RegUser],[ReceDate],[ReceMemo],[IncidentFlow],[MemberName],[RoomSign],[BuildSNum],[CommID],[CommName],[IsDelete],[TaskLevelName],[BigReasonName],[SmallReasonName],[Addr],[OrganName],AllReasonName,IsReturn,AssignUserName");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "GetOralList":
                    // Processed receptions with oral assignment set and not completed;
                    // ISNULL(IsComplete,'')<>'已完结' also keeps rows whose IsComplete is NULL.
                    strWhereEx = "AND ReceState='已处理' AND ISNULL(IsComplete,'')<>'已完结' AND ISNULL(IsOralAssign,0)=1";
                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles + "))";
                    if (AppGlobal.StrToInt(dr["CommID"].ToString()) > 0)
                    {
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }
                    // The column list adds IsComplete, which the pending oral grid needs to show
                    // completion.
                    ds = GetTaskList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TaskNum", 0, "[TaskCode],[ReceCode],[TaskType],[TaskNum],[BigReasonCode],[DealTime],[IsProduct],[TaskLevelCode],[AssignUser],[OrderDate],[TaskState],[TaskMemo],[AssignExitReason],[AssignExitDate],[SmallReasonCode],[LiableUser],[AgentUser],[LiableCompanyCode],[ThreeCompanyCode],[AssignDate],[CompanyWarranty],[IndustryWarranty],[CompanyRepair],[IndustryRepair],[TaskDocs],[DealExitReason],[DealExitDate],[TaskProcessState],[TaskTimeOutMemo],[TaskCompleteDate],[TaskDealDocs],[CompleteDate],[CloseType],[CloseMemo],[IsDesign],[ServiceEvaluation],[MaterialEvaluation],[ComplaintNature],[CustView],[IsCharge],[CompleteCancelReason],[CompleteCancelDate],[NetWorkAddr],[AnswerContent],[TaskDate],[OprUser],[DealSituation],[DealDate],[IsNotice],[ReceNum],[CustHoldID],[PostItUser],[PostItMobile],[PostItTel],[ReceState],[InfoFrom],[RegUser],[ReceDate],[ReceMemo],[IncidentFlow],[MemberName],[RoomSign],[BuildSNum],[CommID],[CommName],[IsDelete],[TaskLevelName],[BigReasonName],[SmallReasonName],[Addr],[OrganName],IsComplete,AllReasonName,IsReturn,AssignUserName");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "RemindersList":
                    // Open tasks in one of the three unfinished states that have at least one
                    // process row with BussType 报事催办; the subquery correlates through A.TaskCode.
                    strWhereEx = "AND (TaskState='已登记未提交'  OR TaskState='已提交未分派' OR TaskState='已分派未完成') AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='报事催办')";                    
                    if (AppGlobal.StrToInt(dr["CommID"].ToString()) > 0)
                    {
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }
                    //根据当前用户的角色列出可操作项目
                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles + "))";
                    // The column list matches PasyTaskSel's, ending with InfoFromName; sort
                    // TaskNum with flag 0.
                    ds = GetTaskList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TaskNum", 0, "[TaskCode],[ReceCode],[TaskType],[TaskNum],[BigReasonCode],[DealTime],[IsProduct],[TaskLevelCode],[AssignUser],[OrderDate],[TaskState],[TaskMemo],[AssignExitReason],[AssignExitDate],[SmallReasonCode],[LiableUser],[AgentUser],[LiableCompanyCode],[ThreeCompanyCode],[AssignDate],[CompanyWarranty],[IndustryWarranty],[CompanyRepair],[IndustryRepair],[TaskDocs],[DealExitReason],[DealExitDate],[TaskProcessState],[TaskTimeOutMemo],[TaskCompleteDate],[TaskDealDocs],[CompleteDate],[CloseType],[CloseMemo],[IsDesign],[ServiceEvaluation],[MaterialEvaluation],[ComplaintNature],[CustView],[IsCharge],[CompleteCancelReason],[CompleteCancelDate],[NetWorkAddr],[AnswerContent],[TaskDate],[OprUser],[DealSituation],[DealDate],[IsNotice],[ReceNum],[CustHoldID],[PostItUser],[PostItMobile],[PostItTel],[ReceState],[InfoFrom],[RegUser],[ReceDate],[ReceMemo],[IncidentFlow],[MemberName],[RoomSign],[BuildSNum],[CommID],[CommName],[IsDelete],[TaskLevelName],[BigReasonName],[SmallReasonName],[Addr],[OrganName],AllReasonName,IsReturn,AssignUserName,InfoFromName");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;                
                case "IncidentSearchReception":
                    // Reception search: each non-empty input adds one clause, and the finished
                    // text is also kept in AppGlobal.LoginExcelSQL.
                    strWhereEx = "";
                    if (dr["OrganCode"].ToString() != "")
                    {
                        // OrganCode is a prefix match (value followed by %), so a parent code also
                        // selects every code that starts with it.
                        strWhereEx += " AND OrganCode LIKE '" + AppGlobal.ChkStr(dr["OrganCode"].ToString()) + "%'";
                    }
                    if (dr["CommID"].ToString() != "")
                    {
                        // CommID accepts a comma list; ToNumberList keeps only parts that parse as
                        // long, so "3, 7,x" becomes IN(3,7).
                        strWhereEx += " AND CommID in(" + ToNumberList(dr["CommID"].ToString()) + ")";
                    }
                    if (dr["RegionName"].ToString() != "")
                    {
                        strWhereEx += " AND RegionName LIKE '%" + AppGlobal.ChkStr(dr["RegionName"].ToString()) + "%'";
                    }
                    if (dr["BuildName"].ToString() != "")
                    {
                        // Each comma part is passed through AppGlobal.ChkStr and quoted, then the
                        // leading comma is cut: "B1,B2" builds ",'B1','B2'" and Substring(1)
                        // leaves "'B1','B2'". The outer check guarantees at least one part, so the
                        // text is never empty when Substring runs.
                        string[] strBuildName = dr["BuildName"].ToString().Split(',');
                        string BuildName = "";
                        foreach (string build in strBuildName)
                        {
                            string mbuildName = build.ToString();
                            BuildName += ",'"+AppGlobal.ChkStr(mbuildName) + "'";
                        }
                        BuildName = BuildName.Substring(1,BuildName.Length-1);
                        strWhereEx += " AND BuildName IN (" + BuildName + ")";
                    }
                    if (dr["RoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign LIKE '%" + AppGlobal.ChkStr(dr["RoomSign"].ToString()) + "%'";
                    }
                    if (dr["CustName"].ToString() != "")
                    {
                        strWhereEx += " AND CustName LIKE '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'";
                    }
                    if (dr["LinkmanTel"].ToString() != "")
                    {
                        // One phone input matches either the mobile or the fixed number; ISNULL
                        // turns NULL numbers into '' so the OR does not become unknown.
                        strWhereEx += " AND (ISNULL(PostItMobile,'') LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%' OR ISNULL(PostItTel,'') LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%')";
                    }
                    // The value 已处理并完结 selects processed receptions with no task in any state
                    // other than 已完结. Any other value, an empty one included, becomes a
                    // contains-match, and LIKE '%%' keeps every row whose ReceState is not NULL.
                    if (dr["ReceState"].ToString() == "已处理并完结")
                    {
                        strWhereEx += " AND ReceState='已处理' AND ReceCode NOT IN ( SELECT ReceCode FROM Tb_Incident_Task WHERE ReceCode=A.ReceCode AND TaskState<>'已完结')";
                    }
                    else
                    {
                        strWhereEx += " AND ReceState LIKE '%" + AppGlobal.ChkStr(dr["ReceState"].ToString()) + "%'";
                    }
                    if (dr["InfoFrom"].ToString() != "")
                    {
                        strWhereEx += " AND InfoFrom='" + AppGlobal.ChkStr(dr["InfoFrom"].ToString()) + "'";
                    }
                    if (dr["ReceNum"].ToString() != "")
                    {
                        // ReceNum is trimmed before the contains-match, so stray spaces around a
                        // pasted number do not block it.
                        strWhereEx += " AND ReceNum LIKE '%" + AppGlobal.ChkStr(dr["ReceNum"].ToString().Trim()) + "%'";
                    }
                    if (dr["RegUser"].ToString() != "")
                    {
                        strWhereEx += " AND RegUser LIKE '%" + AppGlobal.ChkStr(dr["RegUser"].ToString()) + "%'";
                    }
                    // JSR adds a second contains-match on RegUser, so when both RegUser and JSR
                    // are given a row must contain both texts.
                    if (dr["JSR"].ToString() != "")
                    {
                        strWhereEx += " AND RegUser LIKE '%" + AppGlobal.ChkStr(dr["JSR"].ToString()) + "%'";
                    }
                    if (dr["ReceStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND ReceDate>='" + AppGlobal.ChkStr(dr["ReceStartDate"].ToString()) + "'";
                    }
                    if (dr["ReceEndDate"].ToString() != "")
                    {
                        // End dates get " 23:59:59" appended so the whole end day is included;
                        // start dates are compared as given, which a bare date reads as midnight.
                        strWhereEx += " AND ReceDate<='" + AppGlobal.ChkStr(dr["ReceEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["ReasonSortCode"].ToString() != "")
                    {
                        // ReasonSortCode is a prefix match tested through the reception's tasks in
                        // View_Incident_Task_Filter, so one matching task is enough to keep the
                        // reception.
                        strWhereEx += " AND ReceCode IN (SELECT ReceCode FROM View_Incident_Task_Filter WHERE ReceCode=A.ReceCode AND  ReasonSortCode LIKE '" + AppGlobal.ChkStr(dr["ReasonSortCode"].ToString()) + "%')";
                    }
                    if (dr["PayStateName"].ToString() != "")
                    {
                        strWhereEx += " AND PayStateName LIKE '%" + AppGlobal.ChkStr(dr["PayStateName"].ToString()) + "%'";
                    }
                    if (dr["RoomTypeList"].ToString() != "")
                    {
                        // The literal list is never NULL, so ISNULL returns it, and CHARINDEX
                        // keeps rows whose RoomType text occurs inside it: list "1,3" keeps
                        // RoomType 1 and 3. As a substring test, RoomType 1 would also match a
                        // list "10,2".
                        strWhereEx += " AND CHARINDEX(CAST(RoomType AS VARCHAR(36)),ISNULL('" + dr["RoomTypeList"].ToString().Replace("'", "''") + "',RoomType))>0";
                    }
                    if (dr["JGStartDate"].ToString() != "")
                    {
                        // The JG pair bounds TakeOverDate and the JGZG pair bounds
                        // getHouseStartDate, each with the same end-of-day rule.
                        strWhereEx += " AND TakeOverDate >= '" + AppGlobal.ChkStr(dr["JGStartDate"].ToString()) + "'";
                    }
                    if (dr["JGZGStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND getHouseStartDate>='" + AppGlobal.ChkStr(dr["JGZGStartDate"].ToString()) + "'";
                    }
                    if (dr["JGZGEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND getHouseStartDate<='" + AppGlobal.ChkStr(dr["JGZGEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["JGEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND TakeOverDate <= '" + AppGlobal.ChkStr(dr["JGEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["TaskType"].ToString() != "")
                    {
                        // TaskType is matched against the reception's IncidentFlow column with a
                        // contains-match.
                        strWhereEx += " AND IncidentFlow LIKE '%" + AppGlobal.ChkStr(dr["TaskType"].ToString()) + "%'";
                    }
                    if (dr["IsOralAssign"].ToString() != "")
                    {
                        // IsOralAssign is a contains-match tested through the reception's tasks,
                        // so one matching task keeps the reception.
                        strWhereEx += " AND ReceCode IN (SELECT ReceCode FROM View_Incident_Task_Filter WHERE ReceCode=A.ReceCode AND  IsOralAssign LIKE '%" + AppGlobal.ChkStr(dr["IsOralAssign"].ToString()) + "%')";
                    }
                    // Sorted by ReceDate with flag 1; the filter is stored in LoginExcelSQL only
                    // after the query returns, so a failing query leaves the previous value there.
                    ds = GetReceptionList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReceDate", 1, "*");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    AppGlobal.LoginExcelSQL = strWhereEx.ToString();
                    break;
                case "TaskProgressSearch":
                    // Task progress search over GetTaskProcessList; the filters mirror
                    // IncidentSearch, with the differences noted below.
                    strWhereEx = "";
                    if (dr["OrganCode"].ToString() != "")
                    {
                        strWhereEx += " AND OrganCode LIKE '" + AppGlobal.ChkStr(dr["OrganCode"].ToString()) + "%'";
                    }
                    if (dr["CommID"].ToString() != "")
                    {
                        // Same ToNumberList rule as the reception search: non-numeric parts are
                        // dropped, and a list with none left becomes IN(NULL).
                        strWhereEx += " AND CommID in(" + ToNumberList(dr["CommID"].ToString()) + ")";
                    }
                    if (dr["BuildName"].ToString() != "")
                    {
                        string[] strBuildName = dr["BuildName"].ToString().Split(',');
                        string BuildName = "";
                        foreach (string build in strBuildName)
                        {
                            string mbuildName = build.ToString();
                            BuildName += ",'" + AppGlobal.ChkStr(mbuildName) + "'";
                        }
                        BuildName = BuildName.Substring(1, BuildName.Length - 1);
                        strWhereEx += " AND BuildName IN (" + BuildName + ")";
                    }
                    if (dr["RoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign LIKE '%" + AppGlobal.ChkStr(dr["RoomSign"].ToString()) + "%'";
                    }
                    if (dr["CustName"].ToString() != "")
                    {
                        strWhereEx += " AND CustName LIKE '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'";
                    }
                    if (dr["HFR"].ToString() != "")
                    {
                        // HFR here filters the list's own ProcessUser and VisiteMemo columns,
                        // whereas IncidentSearch tests HFR through a TaskProcess subquery; quotes
                        // are doubled directly instead of passing through ChkStr.
                        strWhereEx += " AND ProcessUser LIKE '%" + dr["HFR"].ToString().Replace("'", "''") + "%' AND (VisiteMemo='成功回访' OR VisiteMemo='不成功回访' OR VisiteMemo='关闭回访')";
                    }
                    if (dr["LinkmanTel"].ToString() != "")
                    {
                        strWhereEx += " AND (ISNULL(PostItMobile,'') LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%' OR ISNULL(PostItTel,'') LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%')";
                    }
                    if (dr["ReceState"].ToString() != "")
                    {
                        strWhereEx += " AND ReceState='" + AppGlobal.ChkStr(dr["ReceState"].ToString()) + "'";
                    }
                    if (dr["TaskState"].ToString() != "")
                    {
                        // 未完结 stands for every state other than 已完结 and 已撤销; any other value must
                        // equal TaskState exactly.
                        if (dr["TaskState"].ToString() == "未完结")
                        {
                            strWhereEx += " AND TaskState<>'已完结' AND TaskState<>'已撤销'";
                        }
                        else
                        {
                            strWhereEx += " AND TaskState='" + AppGlobal.ChkStr(dr["TaskState"].ToString()) + "'";
                        }
                    }
                    if (dr["TaskType"].ToString() != "")
                    {
                        strWhereEx += " AND TaskType='" + AppGlobal.ChkStr(dr["TaskType"].ToString()) + "'";
                    }
                    if (dr["InfoFrom"].ToString() != "")
                    {
                        strWhereEx += " AND InfoFrom='" + AppGlobal.ChkStr(dr["InfoFrom"].ToString()) + "'";
                    }
                    if (dr["ReceNum"].ToString() != "")
                    {
                        strWhereEx += " AND ReceNum LIKE '%" + AppGlobal.ChkStr(dr["ReceNum"].ToString().Trim()) + "%'";
                    }
                    if (dr["TaskNum"].ToString() != "")
                    {
                        // TaskNum is not trimmed here, unlike ReceNum and unlike TaskNum in
                        // IncidentSearch.
                        strWhereEx += " AND TaskNum LIKE '%" + AppGlobal.ChkStr(dr["TaskNum"].ToString()) + "%'";
                    }
                    if (dr["RegUser"].ToString() != "")
                    {
                        strWhereEx += " AND RegUser LIKE '%" + AppGlobal.ChkStr(dr["RegUser"].ToString()) + "%'";
                    }
                    if (dr["ReceStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND ReceDate>='" + AppGlobal.ChkStr(dr["ReceStartDate"].ToString()) + "'";
                    }
                    if (dr["ReceEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND ReceDate<='" + AppGlobal.ChkStr(dr["ReceEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["TaskStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskDate>='" + AppGlobal.ChkStr(dr["TaskStartDate"].ToString()) + "'";
                    }
                    if (dr["TaskEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskDate<='" + AppGlobal.ChkStr(dr["TaskEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["RegUser"].ToString() != "")
                    {
                        strWhereEx += " AND RegUser LIKE '%" + AppGlobal.ChkStr(dr["RegUser"].ToString()) + "%'";
                    }
                    if (dr["AssignUserName"].ToString() != "")
                    {
                        strWhereEx += " AND AssignUserName LIKE '%" + AppGlobal.ChkStr(dr["AssignUserName"].ToString()) + "%'";
                    }
                    if (dr["LiableUserName"].ToString() != "")
                    {
                        strWhereEx += " AND LiableUserName LIKE '%" + AppGlobal.ChkStr(dr["LiableUserName"].ToString()) + "%'";
                    }
                    if (dr["ReasonSortCode"].ToString() != "")
                    {
                        // ReasonSortCode is a prefix match on the list's own column, not through a
                        // subquery as in the reception search.
                        strWhereEx += " AND ReasonSortCode LIKE '" + AppGlobal.ChkStr(dr["ReasonSortCode"].ToString()) + "%'";
                    }
                    if (dr["IsProduct"].ToString() != "")
                    {
                        strWhereEx += " AND IsProduct LIKE '%" + AppGlobal.ChkStr(dr["IsProduct"].ToString()) + "%'";
                    }
                    // IsRemind, IsNegotiation and IsLitigation each take three values: "是"
                    // requires a process row of that BussType, "否" requires none, and any other
                    // value adds no clause.
                    if (dr["IsRemind"].ToString() == "是")
                    {
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='报事催办')";
                    }
                    if (dr["IsRemind"].ToString() == "否")
                    {
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='报事催办')";
                    }
                    if (dr["IsNegotiation"].ToString() == "是")
                    {
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='协商升级')";
                    }
                    if (dr["IsNegotiation"].ToString() == "否")
                    {
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='协商升级')";
                    }
                    if (dr["IsLitigation"].ToString() == "是")
                    {
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='诉讼通知')";
                    }
                    if (dr["IsLitigation"].ToString() == "否")
                    {
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='诉讼通知')";
                    }
                    if (dr["IsVisite"].ToString() == "是")
                    {
                        // The subquery is left open so the optional VisitDate bounds land inside
                        // it and apply to the visit rows themselves; the closing parenthesis is
                        // added only after them. With only a start date the text ends "... OR
                        // BussType='关闭回访') AND VisitDate >= 'S')".
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND (BussType='回访人成功回访' OR BussType='回访人不成功回访' OR BussType='关闭回访')";
                        if (dr["VisitStartDate"].ToString() != "")
                        {
                            strWhereEx += " AND VisitDate >= '" + AppGlobal.ChkStr(dr["VisitStartDate"].ToString()) + "'";
                        }
                        if (dr["VisitEndDate"].ToString() != "")
                        {
                            strWhereEx += " AND VisitDate <= '" + AppGlobal.ChkStr(dr["VisitEndDate"].ToString()) + " 23:59:59'";
                        }
                        strWhereEx += ")";
                    }
                    if (dr["IsVisite"].ToString() == "否")
                    {
                        // "否" excludes tasks with any of the three visit-outcome rows; the visit
                        // date inputs are not applied on this branch.
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND (BussType='回访人成功回访' OR BussType='回访人不成功回访' OR BussType='关闭回访'))";
                    }
                    if (dr["PayStateName"].ToString() != "")
                    {
                        strWhereEx += " AND PayStateName LIKE '%" + AppGlobal.ChkStr(dr["PayStateName"].ToString()) + "%'";
                    }
                    if (dr["RoomTypeList"].ToString() != "")
                    {
                        strWhereEx += " AND CHARINDEX(CAST(RoomType AS VARCHAR(36)),ISNULL('" + dr["RoomTypeList"].ToString().Replace("'", "''") + "',RoomType))>0";
                    }
                    if (dr["VisiteMemo"].ToString() != "")
                    {
                        // VisiteMemo must equal the list's own column exactly here, whereas
                        // IncidentSearch tests it through the task's process rows.
                        strWhereEx += " AND VisiteMemo='" + AppGlobal.ChkStr(dr["VisiteMemo"].ToString()) + "'";
                    }
                    if (dr["CloseType"].ToString() != "")
                    {
                        strWhereEx += " AND CloseType LIKE '%" + AppGlobal.ChkStr(dr["CloseType"].ToString()) + "%'";
                    }
                    if (dr["JGStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND TakeOverDate >= '" + AppGlobal.ChkStr(dr["JGStartDate"].ToString()) + "'";
                    }
                    if (dr["JGEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND TakeOverDate <= '" + AppGlobal.ChkStr(dr["JGEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["WJStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskCompleteDate >= '" + AppGlobal.ChkStr(dr["WJStartDate"].ToString()) + "'";
                    }
                    if (dr["WJEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskCompleteDate <= '" + AppGlobal.ChkStr(dr["WJEndDate"].ToString()) + " 23:59:59'";
                    }
                    // In this case IsCharge takes "是" or "否", whereas IncidentSearch and
                    // ReturnReplySearch take "1" or "0"; ISNULL counts a NULL IsCharge as not
                    // charged.
                    if (dr["IsCharge"].ToString() != "")
                    {
                        if (dr["IsCharge"].ToString() == "是")
                        {
                            strWhereEx += " AND ISNULL(IsCharge,0)=1";
                        }
                        if (dr["IsCharge"].ToString() == "否")
                        {
                            strWhereEx += " AND ISNULL(IsCharge,0)<>1";
                        }
                    }
                    if (dr["IsOralAssign"].ToString() != "")
                    {
                        // The contains-match runs on ISNULL(IsOralAssign,0), so input "0" also
                        // matches rows whose IsOralAssign is NULL.
                        strWhereEx += " AND ISNULL(IsOralAssign,0) LIKE '%" + AppGlobal.ChkStr(dr["IsOralAssign"].ToString()) + "%'";
                    }
                    if (dr["IsOntimeReoly"].ToString() != "")
                    {
                        if (dr["IsOntimeReoly"].ToString() == "1")
                        {
                            // The inner set holds tasks in 已分派未完成 whose count of 任务处理-实施中 rows
                            // differs from a TaskReply row's ReplyCount while more hours than its
                            // ReplyHours have passed since OrderDate. Ordered 30 hours ago, one
                            // such row, ReplyCount 2 and ReplyHours 24 puts a task in the set; "1"
                            // removes such tasks and "0" keeps only them.
                            strWhereEx += " and TaskCode Not in (select A.TaskCode FROM View_Incident_Task_Filter A,Tb_Incident_TaskReply B WHERE A.TaskState='已分派未完成'  AND (select COUNT(*) from Tb_Incident_TaskProcess WHERE BussType='任务处理-实施中' AND TaskCode=A.TaskCode)!=B.ReplyCount AND datediff(hour,A.OrderDate,GETDATE())>B.ReplyHours )";
                        }
                        else if (dr["IsOntimeReoly"].ToString() == "0")
                        {
                            strWhereEx += " and TaskCode in (select A.TaskCode FROM View_Incident_Task_Filter A,Tb_Incident_TaskReply B WHERE A.TaskState='已分派未完成'  AND (select COUNT(*) from Tb_Incident_TaskProcess WHERE BussType='任务处理-实施中' AND TaskCode=A.TaskCode)!=B.ReplyCount AND datediff(hour,A.OrderDate,GETDATE())>B.ReplyHours )";
                        }
                    }
                    // Sort text "TaskNum DESC,TaskDate" is passed whole with flag 1 and all
                    // columns; the filter is stored for LoginExcelSQL before serialisation.
                    ds = GetTaskProcessList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TaskNum DESC,TaskDate", 1, "*");
                    AppGlobal.LoginExcelSQL = strWhereEx.ToString();
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "IncidentSearch":
                    // Main task search over GetTaskList, with the largest filter set in this
                    // method; the finished text is also kept in LoginExcelSQL.
                    strWhereEx = "";
                    if (dr["OrganCode"].ToString() != "")
                    {
                        strWhereEx += " AND OrganCode LIKE '" + AppGlobal.ChkStr(dr["OrganCode"].ToString()) + "%'";
                    }
                    if (dr["CommID"].ToString() != "")
                    {
                        strWhereEx += " AND CommID in (" + ToNumberList(dr["CommID"].ToString()) + ")";
                    }
                    if (dr["RegionName"].ToString() != "")
                    {
                        strWhereEx += " AND RegionName LIKE '%" + AppGlobal.ChkStr(dr["RegionName"].ToString()) + "%'";
                    }
                    if (dr["BuildName"].ToString() != "")
                    {
                        string[] strBuildName = dr["BuildName"].ToString().Split(',');
                        string BuildName = "";
                        foreach (string build in strBuildName)
                        {
                            string mbuildName = build.ToString();
                            BuildName += ",'" + AppGlobal.ChkStr(mbuildName) + "'";
                        }
                        BuildName = BuildName.Substring(1, BuildName.Length - 1);
                        strWhereEx += " AND BuildName IN (" + BuildName + ")";
                    }
                    if (dr["RoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign LIKE '%" + AppGlobal.ChkStr(dr["RoomSign"].ToString()) + "%'";
                    }
                    if (dr["CustName"].ToString() != "")
                    {
                        strWhereEx += " AND CustName LIKE '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'";
                    }
                    if (dr["LinkmanTel"].ToString() != "")
                    {
                        strWhereEx += " AND (ISNULL(PostItMobile,'') LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%' OR ISNULL(PostItTel,'') LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%')";
                    }
                    if (dr["ReceState"].ToString() != "")
                    {
                        strWhereEx += " AND ReceState='" + AppGlobal.ChkStr(dr["ReceState"].ToString()) + "'";
                    }
                    if (dr["TaskState"].ToString() != "")
                    {
                        if (dr["TaskState"].ToString() == "未完结")
                        {
                            strWhereEx += " AND TaskState<>'已完结' AND TaskState<>'已撤销'";
                        }
                        else
                        {
                            strWhereEx += " AND TaskState='" + AppGlobal.ChkStr(dr["TaskState"].ToString()) + "'";
                        }
                    }
                    if (dr["TaskType"].ToString() != "")
                    {
                        strWhereEx += " AND TaskType='" + AppGlobal.ChkStr(dr["TaskType"].ToString()) + "'";
                    }
                    if (dr["InfoFrom"].ToString() != "")
                    {
                        strWhereEx += " AND InfoFrom='" + AppGlobal.ChkStr(dr["InfoFrom"].ToString()) + "'";
                    }
                    if (dr["ReceNum"].ToString() != "")
                    {
                        strWhereEx += " AND ReceNum LIKE '%" + AppGlobal.ChkStr(dr["ReceNum"].ToString().Trim()) + "%'";
                    }
                    if (dr["TaskNum"].ToString() != "")
                    {
                        // TaskNum is trimmed before the contains-match here, as ReceNum is.
                        strWhereEx += " AND TaskNum LIKE '%" + AppGlobal.ChkStr(dr["TaskNum"].ToString().Trim()) + "%'";
                    }
                    if (dr["RegUser"].ToString() != "")
                    {
                        strWhereEx += " AND RegUser LIKE '%" + AppGlobal.ChkStr(dr["RegUser"].ToString()) + "%'";
                    }
                    if (dr["ReceStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND ReceDate>='" + AppGlobal.ChkStr(dr["ReceStartDate"].ToString()) + "'";
                    }
                    if (dr["ReceEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND ReceDate<='" + AppGlobal.ChkStr(dr["ReceEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["TaskStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskDate>='" + AppGlobal.ChkStr(dr["TaskStartDate"].ToString()) + "'";
                    }
                    if (dr["TaskEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskDate<='" + AppGlobal.ChkStr(dr["TaskEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["RegUser"].ToString() != "")
                    {
                        strWhereEx += " AND RegUser LIKE '%" + AppGlobal.ChkStr(dr["RegUser"].ToString()) + "%'";
                    }
                    if (dr["AssignUserName"].ToString() != "")
                    {
                        strWhereEx += " AND AssignUserName LIKE '%" + AppGlobal.ChkStr(dr["AssignUserName"].ToString()) + "%'";
                    }
                    if (dr["LiableUserName"].ToString() != "")
                    {
                        strWhereEx += " AND LiableUserName LIKE '%" + AppGlobal.ChkStr(dr["LiableUserName"].ToString()) + "%'";
                    }
                    if (dr["JSR"].ToString() != "")
                    {
                        // JSR matches when any one of RegUser, AssignUserName or LiableUserName
                        // contains the text.
                        strWhereEx += " AND (RegUser LIKE '%" + AppGlobal.ChkStr(dr["JSR"].ToString()) + "%' OR AssignUserName LIKE '%" + AppGlobal.ChkStr(dr["JSR"].ToString()) + "%' OR LiableUserName LIKE '%" + AppGlobal.ChkStr(dr["JSR"].ToString()) + "%')";
                    }
                    if (dr["HFR"].ToString() != "")
                    {
                        // The HFR subquery is not tied to the outer task row; it collects every
                        // task with a visit-outcome row whose ProcessUser contains the text.
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess where  ProcessUser LIKE '%" + AppGlobal.ChkStr(dr["HFR"].ToString()) + "%' AND (VisiteMemo='成功回访' OR VisiteMemo='不成功回访' OR VisiteMemo='关闭回访'))";
                    }
                    if (dr["ReasonSortCode"].ToString() != "")
                    {
                        strWhereEx += " AND ReasonSortCode LIKE '" + AppGlobal.ChkStr(dr["ReasonSortCode"].ToString()) + "%'";
                    }
                    if (dr["IsProduct"].ToString() != "")
                    {
                        strWhereEx += " AND IsProduct LIKE '%" + AppGlobal.ChkStr(dr["IsProduct"].ToString()) + "%'";
                    }
                    if (dr["IsRemind"].ToString() == "是")
                    {
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='报事催办')";
                    }
                    if (dr["IsRemind"].ToString() == "否")
                    {
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='报事催办')";
                    }
                    if (dr["IsNegotiation"].ToString() == "是")
                    {
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='协商升级')";
                    }
                    if (dr["IsNegotiation"].ToString() == "否")
                    {
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='协商升级')";
                    }
                    if (dr["IsLitigation"].ToString() == "是")
                    {
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='诉讼通知')";
                    }
                    if (dr["IsLitigation"].ToString() == "否")
                    {
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='诉讼通知')";
                    }
                    if (dr["IsVisite"].ToString() == "是")
                    {
                        // Same open-subquery pattern as TaskProgressSearch: the optional visit
                        // date bounds go inside before the closing parenthesis is added.
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND (BussType='回访人成功回访' OR BussType='回访人不成功回访' OR BussType='关闭回访')";
                        if (dr["VisitStartDate"].ToString() != "")
                        {
                            strWhereEx += " AND VisitDate >= '" + AppGlobal.ChkStr(dr["VisitStartDate"].ToString()) + "'";
                        }
                        if (dr["VisitEndDate"].ToString() != "")
                        {
                            strWhereEx += " AND VisitDate <= '" + AppGlobal.ChkStr(dr["VisitEndDate"].ToString()) + " 23:59:59'";
                        }
                        strWhereEx += ")";
                    }
                    if (dr["IsVisite"].ToString() == "否")
                    {
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND (BussType='回访人成功回访' OR BussType='回访人不成功回访' OR BussType='关闭回访'))";
                    }
                    if (dr["PayStateName"].ToString() != "")
                    {
                        strWhereEx += " AND PayStateName LIKE '%" + AppGlobal.ChkStr(dr["PayStateName"].ToString()) + "%'";
                    }
                    if (dr["RoomTypeList"].ToString() != "")
                    {
                        strWhereEx += " AND CHARINDEX(CAST(RoomType AS VARCHAR(36)),ISNULL('" + dr["RoomTypeList"].ToString().Replace("'", "''") + "',RoomType))>0";
                    }
                    if (dr["VisiteMemo"].ToString() != "")
                    {
                        // VisiteMemo must match one of the task's process rows exactly, so a task
                        // keeps qualifying after later rows with other memos are added.
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND (VisiteMemo='" + dr["VisiteMemo"].ToString().Replace("'", "''") + "'))";
                    }
                    if (dr["CloseType"].ToString() != "")
                    {
                        strWhereEx += " AND CloseType LIKE '%" + AppGlobal.ChkStr(dr["CloseType"].ToString()) + "%'";
                    }
                    if (dr["JGStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND TakeOverDate >= '" + AppGlobal.ChkStr(dr["JGStartDate"].ToString()) + "'";
                    }
                    if (dr["JGEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND TakeOverDate <= '" + AppGlobal.ChkStr(dr["JGEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["JGZGStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND getHouseStartDate>='" + AppGlobal.ChkStr(dr["JGZGStartDate"].ToString()) + "'";
                    }
                    if (dr["JGZGEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND getHouseStartDate<='" + AppGlobal.ChkStr(dr["JGZGEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["WJStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskCompleteDate >= '" + AppGlobal.ChkStr(dr["WJStartDate"].ToString()) + "'";
                    }
                    if (dr["WJEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskCompleteDate <= '" + AppGlobal.ChkStr(dr["WJEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["IsCharge"].ToString() != "")
                    {
                        // IsCharge takes "1" or "0" here; any other non-empty value adds no
                        // clause.
                        if (dr["IsCharge"].ToString() == "1")
                        {
                            strWhereEx += " AND ISNULL(IsCharge,0)=1";
                        }
                        if (dr["IsCharge"].ToString() == "0")
                        {
                            strWhereEx += " AND ISNULL(IsCharge,0)<>1";
                        }
                    }
                    if (dr["IsOralAssign"].ToString() != "")
                    {
                        strWhereEx += " AND ISNULL(IsOralAssign,0) LIKE '%" + AppGlobal.ChkStr(dr["IsOralAssign"].ToString()) + "%'";
                    }
                    if (dr["IsOntimeReoly"].ToString() != "")
                    {
                        if (dr["IsOntimeReoly"].ToString() == "1")
                        {
                            // Same overdue-reply set as TaskProgressSearch: "1" removes the
                            // overdue tasks and "0" keeps only them.
                            strWhereEx += " and TaskCode Not in (select A.TaskCode FROM View_Incident_Task_Filter A,Tb_Incident_TaskReply B WHERE A.TaskState='已分派未完成'  AND (select COUNT(*) from Tb_Incident_TaskProcess WHERE BussType='任务处理-实施中' AND TaskCode=A.TaskCode)!=B.ReplyCount AND datediff(hour,A.OrderDate,GETDATE())>B.ReplyHours )";
                        }
                        else if (dr["IsOntimeReoly"].ToString() == "0")
                        {
                            strWhereEx += " and TaskCode in (select A.TaskCode FROM View_Incident_Task_Filter A,Tb_Incident_TaskReply B WHERE A.TaskState='已分派未完成'  AND (select COUNT(*) from Tb_Incident_TaskProcess WHERE BussType='任务处理-实施中' AND TaskCode=A.TaskCode)!=B.ReplyCount AND datediff(hour,A.OrderDate,GETDATE())>B.ReplyHours )";
                        }
                    }
                    if (dr["TaskLevelCode"].ToString() != "")
                    {
                        // The four complaint and level filters are exact matches, present only in
                        // this search.
                        strWhereEx += " AND TaskLevelCode='" + AppGlobal.ChkStr(dr["TaskLevelCode"].ToString()) + "'";
                    }
                    if (dr["TaskComplaintNature"].ToString() != "")
                    {
                        strWhereEx += " AND TaskComplaintNature='" + AppGlobal.ChkStr(dr["TaskComplaintNature"].ToString()) + "'";
                    }
                    if (dr["TaskComplaintLevel"].ToString() != "")
                    {
                        strWhereEx += " AND TaskComplaintLevel='" + AppGlobal.ChkStr(dr["TaskComplaintLevel"].ToString()) + "'";
                    }
                    if (dr["TaskIsComplaint"].ToString() != "")
                    {
                        strWhereEx += " AND TaskIsComplaint='" + AppGlobal.ChkStr(dr["TaskIsComplaint"].ToString()) + "'";
                    }
                    // Sorted by TaskDate with flag 1 and "*" for all columns; LoginExcelSQL
                    // receives the same filter text afterwards.
                    ds = GetTaskList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TaskDate", 1, "*");
                    AppGlobal.LoginExcelSQL = strWhereEx.ToString();
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "ReturnReplySearch":
                    // Same filter set as IncidentSearch, fixed to rows whose VisiteMemo is 回访退回
                    // and read through GetReturnReplyList.
                    strWhereEx = " AND VisiteMemo = '回访退回' ";
                    if (dr["OrganCode"].ToString() != "")
                    {
                        strWhereEx += " AND OrganCode LIKE '" + AppGlobal.ChkStr(dr["OrganCode"].ToString()) + "%'";
                    }
                    if (dr["CommID"].ToString() != "")
                    {
                        strWhereEx += " AND CommID in(" + ToNumberList(dr["CommID"].ToString()) + ")";
                    }
                    if (dr["RegionName"].ToString() != "")
                    {
                        strWhereEx += " AND RegionName LIKE '%" + AppGlobal.ChkStr(dr["RegionName"].ToString()) + "%'";
                    }
                    if (dr["BuildName"].ToString() != "")
                    {
                        string[] strBuildName = dr["BuildName"].ToString().Split(',');
                        string BuildName = "";
                        foreach (string build in strBuildName)
                        {
                            string mbuildName = build.ToString();
                            BuildName += ",'" + AppGlobal.ChkStr(mbuildName) + "'";
                        }
                        BuildName = BuildName.Substring(1, BuildName.Length - 1);
                        strWhereEx += " AND BuildName IN (" + BuildName + ")";
                    }
                    if (dr["RoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign LIKE '%" + AppGlobal.ChkStr(dr["RoomSign"].ToString()) + "%'";
                    }
                    if (dr["CustName"].ToString() != "")
                    {
                        strWhereEx += " AND CustName LIKE '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'";
                    }
                    if (dr["LinkmanTel"].ToString() != "")
                    {
                        strWhereEx += " AND (ISNULL(PostItMobile,'') LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%' OR ISNULL(PostItTel,'') LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%')";
                    }
                    if (dr["ReceState"].ToString() != "")
                    {
                        strWhereEx += " AND ReceState='" + AppGlobal.ChkStr(dr["ReceState"].ToString()) + "'";
                    }
                    if (dr["TaskState"].ToString() != "")
                    {
                        if (dr["TaskState"].ToString() == "未完结")
                        {
                            strWhereEx += " AND TaskState<>'已完结' AND TaskState<>'已撤销'";
                        }
                        else
                        {
                            strWhereEx += " AND TaskState='" + AppGlobal.ChkStr(dr["TaskState"].ToString()) + "'";
                        }
                    }
                    if (dr["TaskType"].ToString() != "")
                    {
                        strWhereEx += " AND TaskType='" + AppGlobal.ChkStr(dr["TaskType"].ToString()) + "'";
                    }
                    if (dr["InfoFrom"].ToString() != "")
                    {
                        strWhereEx += " AND InfoFrom='" + AppGlobal.ChkStr(dr["InfoFrom"].ToString()) + "'";
                    }
                    if (dr["ReceNum"].ToString() != "")
                    {
                        strWhereEx += " AND ReceNum LIKE '%" + AppGlobal.ChkStr(dr["ReceNum"].ToString().Trim()) + "%'";
                    }
                    if (dr["TaskNum"].ToString() != "")
                    {
                        strWhereEx += " AND TaskNum LIKE '%" + AppGlobal.ChkStr(dr["TaskNum"].ToString().Trim()) + "%'";
                    }
                    if (dr["RegUser"].ToString() != "")
                    {
                        strWhereEx += " AND RegUser LIKE '%" + AppGlobal.ChkStr(dr["RegUser"].ToString()) + "%'";
                    }
                    if (dr["ReceStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND ReceDate>='" + AppGlobal.ChkStr(dr["ReceStartDate"].ToString()) + "'";
                    }
                    if (dr["ReceEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND ReceDate<='" + AppGlobal.ChkStr(dr["ReceEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["TaskStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskDate>='" + AppGlobal.ChkStr(dr["TaskStartDate"].ToString()) + "'";
                    }
                    if (dr["TaskEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskDate<='" + AppGlobal.ChkStr(dr["TaskEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["RegUser"].ToString() != "")
                    {
                        strWhereEx += " AND RegUser LIKE '%" + AppGlobal.ChkStr(dr["RegUser"].ToString()) + "%'";
                    }
                    if (dr["AssignUserName"].ToString() != "")
                    {
                        strWhereEx += " AND AssignUserName LIKE '%" + AppGlobal.ChkStr(dr["AssignUserName"].ToString()) + "%'";
                    }
                    if (dr["LiableUserName"].ToString() != "")
                    {
                        strWhereEx += " AND LiableUserName LIKE '%" + AppGlobal.ChkStr(dr["LiableUserName"].ToString()) + "%'";
                    }
                    if (dr["JSR"].ToString() != "")
                    {
                        strWhereEx += " AND (RegUser LIKE '%" + AppGlobal.ChkStr(dr["JSR"].ToString()) + "%' OR AssignUserName LIKE '%" + AppGlobal.ChkStr(dr["JSR"].ToString()) + "%' OR LiableUserName LIKE '%" + AppGlobal.ChkStr(dr["JSR"].ToString()) + "%')";
                    }
                    if (dr["HFR"].ToString() != "")
                    {
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess where  ProcessUser LIKE '%" + AppGlobal.ChkStr(dr["HFR"].ToString()) + "%' AND (VisiteMemo='成功回访' OR VisiteMemo='不成功回访' OR VisiteMemo='关闭回访'))";
                    }
                    if (dr["ReasonSortCode"].ToString() != "")
                    {
                        strWhereEx += " AND ReasonSortCode LIKE '" + AppGlobal.ChkStr(dr["ReasonSortCode"].ToString()) + "%'";
                    }
                    if (dr["IsProduct"].ToString() != "")
                    {
                        strWhereEx += " AND IsProduct LIKE '%" + AppGlobal.ChkStr(dr["IsProduct"].ToString()) + "%'";
                    }
                    if (dr["IsRemind"].ToString() == "是")
                    {
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='报事催办')";
                    }
                    if (dr["IsRemind"].ToString() == "否")
                    {
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='报事催办')";
                    }
                    if (dr["IsNegotiation"].ToString() == "是")
                    {
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='协商升级')";
                    }
                    if (dr["IsNegotiation"].ToString() == "否")
                    {
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='协商升级')";
                    }
                    if (dr["IsLitigation"].ToString() == "是")
                    {
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='诉讼通知')";
                    }
                    if (dr["IsLitigation"].ToString() == "否")
                    {
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='诉讼通知')";
                    }
                    if (dr["IsVisite"].ToString() == "是")
                    {
                        // Unlike the other two searches, this IsVisite "是" branch closes the
                        // subquery at once and takes no visit date bounds.
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND (BussType='回访人成功回访' OR BussType='回访人不成功回访' OR BussType='关闭回访'))";
                    }
                    if (dr["IsVisite"].ToString() == "否")
                    {
                        strWhereEx += " AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND (BussType='回访人成功回访' OR BussType='回访人不成功回访' OR BussType='关闭回访'))";
                    }
                    if (dr["PayStateName"].ToString() != "")
                    {
                        strWhereEx += " AND PayStateName LIKE '%" + AppGlobal.ChkStr(dr["PayStateName"].ToString()) + "%'";
                    }
                    if (dr["RoomTypeList"].ToString() != "")
                    {
                        strWhereEx += " AND CHARINDEX(CAST(RoomType AS VARCHAR(36)),ISNULL('" + dr["RoomTypeList"].ToString().Replace("'", "''") + "',RoomType))>0";
                    }
                    if (dr["VisiteMemo"].ToString() != "")
                    {
                        strWhereEx += " AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND (VisiteMemo='" + dr["VisiteMemo"].ToString().Replace("'", "''") + "'))";
                    }
                    if (dr["CloseType"].ToString() != "")
                    {
                        strWhereEx += " AND CloseType LIKE '%" + AppGlobal.ChkStr(dr["CloseType"].ToString()) + "%'";
                    }
                    if (dr["JGStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND TakeOverDate >= '" + AppGlobal.ChkStr(dr["JGStartDate"].ToString()) + "'";
                    }
                    if (dr["JGEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND TakeOverDate <= '" + AppGlobal.ChkStr(dr["JGEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["WJStartDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskCompleteDate >= '" + AppGlobal.ChkStr(dr["WJStartDate"].ToString()) + "'";
                    }
                    if (dr["WJEndDate"].ToString() != "")
                    {
                        strWhereEx += " AND TaskCompleteDate <= '" + AppGlobal.ChkStr(dr["WJEndDate"].ToString()) + " 23:59:59'";
                    }
                    if (dr["IsCharge"].ToString() != "")
                    {
                        if (dr["IsCharge"].ToString() == "1")
                        {
                            strWhereEx += " AND ISNULL(IsCharge,0)=1";
                        }
                        if (dr["IsCharge"].ToString() == "0")
                        {
                            strWhereEx += " AND ISNULL(IsCharge,0)<>1";
                        }
                    }
                    if (dr["IsOralAssign"].ToString() != "")
                    {
                        strWhereEx += " AND ISNULL(IsOralAssign,0) LIKE '%" + AppGlobal.ChkStr(dr["IsOralAssign"].ToString()) + "%'";
                    }
                    if (dr["IsOntimeReoly"].ToString() != "")
                    {
                        if (dr["IsOntimeReoly"].ToString() == "1")
                        {
                            strWhereEx += " and TaskCode Not in (select A.TaskCode FROM View_Incident_Task_Filter A,Tb_Incident_TaskReply B WHERE A.TaskState='已分派未完成'  AND (select COUNT(*) from Tb_Incident_TaskProcess WHERE BussType='任务处理-实施中' AND TaskCode=A.TaskCode)!=B.ReplyCount AND datediff(hour,A.OrderDate,GETDATE())>B.ReplyHours )";
                        }
                        else if (dr["IsOntimeReoly"].ToString() == "0")
                        {
                            strWhereEx += " and TaskCode in (select A.TaskCode FROM View_Incident_Task_Filter A,Tb_Incident_TaskReply B WHERE A.TaskState='已分派未完成'  AND (select COUNT(*) from Tb_Incident_TaskProcess WHERE BussType='任务处理-实施中' AND TaskCode=A.TaskCode)!=B.ReplyCount AND datediff(hour,A.OrderDate,GETDATE())>B.ReplyHours )";
                        }
                    }
                    // Sorted by TaskDate with flag 1; the filter is stored in LoginExcelSQL after
                    // the query, as in IncidentSearch.
                    ds = GetReturnReplyList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TaskDate", 1, "*");
                    AppGlobal.LoginExcelSQL = strWhereEx.ToString();
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                
                //口头通知工作信息
                case "OralAssignList":
                    // Quick-flow tasks with IsOralAssign '1'.
                    strWhereEx = "AND TaskType='快速处理流程' AND ISNULL(IsOralAssign,0)='1'";
                    if (dr["IsComplete"].ToString() != "")
                    {
                        // "已完结" keeps completed rows, "未完结" keeps every other row including a NULL
                        // IsComplete, and any other value adds no clause.
                        if (dr["IsComplete"].ToString() == "已完结")
                        {
                            strWhereEx += " AND ISNULL(IsComplete,'')='已完结'";
                        }
                        if (dr["IsComplete"].ToString() == "未完结")
                        {
                            strWhereEx += " AND ISNULL(IsComplete,'')<>'已完结'";
                        }
                    }
                    if (dr["CommID"].ToString() != "")
                    {
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }
                    if (dr["BuildName"].ToString() != "")
                    {
                        // AppGlobal.replaceStr's output is placed directly inside IN ( ), so it
                        // must already be a quoted SQL list.
                        strWhereEx += " AND BuildName in (" + AppGlobal.replaceStr(dr["BuildName"].ToString()) + ")";
                    }
                    if (dr["RoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign LIKE '%" + AppGlobal.ChkStr(dr["RoomSign"].ToString()) + "%'";
                    }
                    if (dr["CustName"].ToString() != "")
                    {
                        strWhereEx += " AND CustName LIKE '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'";
                    }
                    if (dr["LinkmanTel"].ToString() != "")
                    {
                        strWhereEx += " AND LinkmanTel LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%'";
                    }
                    //根据当前用户的角色列出可操作项目
                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles + "))";
                    // Sort TaskNum with flag 1; the column list includes IsComplete for the oral
                    // grid.
                    ds = GetTaskList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TaskNum", 1, "[TaskCode],[ReceCode],[TaskType],[TaskNum],[BigReasonCode],[DealTime],[IsProduct],[TaskLevelCode],[AssignUser],[OrderDate],[TaskState],[TaskMemo],[AssignExitReason],[AssignExitDate],[SmallReasonCode],[LiableUser],[AgentUser],[LiableCompanyCode],[ThreeCompanyCode],[AssignDate],[CompanyWarranty],[IndustryWarranty],[CompanyRepair],[IndustryRepair],[TaskDocs],[DealExitReason],[DealExitDate],[TaskProcessState],[TaskTimeOutMemo],[TaskCompleteDate],[TaskDealDocs],[CompleteDate],[CloseType],[CloseMemo],[IsDesign],[ServiceEvaluation],[MaterialEvaluation],[ComplaintNature],[CustView],[IsCharge],[CompleteCancelReason],[CompleteCancelDate],[NetWorkAddr],[AnswerContent],[TaskDate],[OprUser],[DealSituation],[DealDate],[IsNotice],[ReceNum],[CustHoldID],[PostItUser],[PostItMobile],[PostItTel],[ReceState],[InfoFrom],[RegUser],[ReceDate],[ReceMemo],[IncidentFlow],[MemberName],[RoomSign],[BuildSNum],[CommID],[CommName],[IsDelete],[TaskLevelName],[BigReasonName],[SmallReasonName],[Addr],[OrganName],IsComplete,AllReasonName,IsReturn,AssignUserName");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "OralNotice":
                    // Each selected task is marked through OralAssignSign with type "0001", status
                    // 已通知 and the one DealSituation text; an empty SelTaskCode does nothing.
                    if (dr["SelTaskCode"].ToString() != "")
                    {
                        // Empty parts are not skipped here, so "A,,B" also calls OralAssignSign
                        // with an empty code.
                        string[] strTaskCode = dr["SelTaskCode"].ToString().Split(',');
                        for (int i = 0; i < strTaskCode.Length; i++)
                        {
                            OralAssignSign("0001", strTaskCode[i].ToString(), "已通知", dr["DealSituation"].ToString(), "");
                        }
                    }
                    // The result is reset to an empty string explicitly, the same value it would
                    // have had anyway.
                    result = "";
                    break;
                case "OralComplete":
                    // Completes each selected task through OralAssignSign with type "0002" and
                    // status 已完结.
                    if (dr["SelTaskCode"].ToString() != "")
                    {
                        string[] strTaskCode = dr["SelTaskCode"].ToString().Split(',');
                        // One LiableUserCode and one DealSituation are applied to every selected
                        // task alike.
                        string mLiableUserCode = dr["LiableUserCode"].ToString();
                        for (int i = 0; i < strTaskCode.Length; i++)
                        {
                            OralAssignSign("0002", strTaskCode[i].ToString(), "已完结", dr["DealSituation"].ToString(), mLiableUserCode);
                        }
                    }
                    result = "";
                    break;
                case "GetLiableUser":
                    // Stays empty when TaskCode is empty or matches no task, and that empty text
                    // is what the caller receives.
                    string mOption = "";
                    if (dr["TaskCode"].ToString() != "")
                    {
                        string TaskCode = dr["TaskCode"].ToString();
                        string strWhereEx3 = " and TaskCode='" + TaskCode.Replace("'", "''") + "'";
                        TbIncidentTask objIncidentTaskList4 = new TbIncidentTask();
                        objIncidentTaskList4.SQLEx = strWhereEx3;
                        DataTable dt4 = this.PubCaller.TWIncident.TaskFilter(ref objIncidentTaskList4);
                        if (dt4.Rows.Count > 0)
                        {
                            // getChuliPerson receives the task's BigReasonCode, PayStateName and
                            // CommID from TaskFilter's output, so that output must include
                            // PayStateName.
                            mOption = getChuliPerson(dt4.Rows[0]["BigReasonCode"].ToString(), dt4.Rows[0]["PayStateName"].ToString(), dt4.Rows[0]["CommID"].ToString());
                        }
                    }                    
                    result = mOption;
                    break;
                case "ReturnVisitList":
                    // Completed standard-flow tasks with RoomType 1 not closed as 非正常关闭; the <>
                    // test also drops a NULL CloseType. The subquery added next excludes a task
                    // only while its latest process row by ProcessDate is a visit outcome, so a
                    // task whose last row is 回访人不成功回访 leaves the list but returns once any later
                    // row of another type is added.
                    strWhereEx = "AND TaskType='标准处理流程' AND TaskState='" + IncidentState.已完结.ToString() + "' AND RoomType=1 AND CloseType <>'非正常关闭'";
                    //回访周期
                    strWhereEx += " AND TaskCode NOT IN (SELECT TaskCode FROM Tb_Incident_TaskProcess AS B "+
                                    " WHERE ProcessDate = (select max(ProcessDate) FROM Tb_Incident_TaskProcess WHERE TaskCode = B.TaskCode) "+
                                    " AND(BussType = '回访人不成功回访' OR BussType = '回访人成功回访' OR BussType = '关闭回访') "+
                                    " AND TaskCode = A.TaskCode)  ";
                    if (dr["CommID"].ToString() != "")
                    {
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }
                    if (dr["BuildName"].ToString() != "")
                    {
                        strWhereEx += " AND BuildName='" + AppGlobal.ChkStr(dr["BuildName"].ToString()) + "'";
                    }
                    if (dr["RoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign LIKE '%" + AppGlobal.ChkStr(dr["RoomSign"].ToString()) + "%'";
                    }
                    if (dr["CustName"].ToString() != "")
                    {
                        strWhereEx += " AND CustName LIKE '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'";
                    }
                    if (dr["LinkmanTel"].ToString() != "")
                    {
                        strWhereEx += " AND (ISNULL(PostItMobile,'') LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%' OR ISNULL(PostItTel,'') LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%')";
                    }

                    //是否收费
                    if (dr["IsCharge"].ToString() != "")
                    {
                        // A contains-match on ISNULL(IsCharge,0), so input "0" also matches rows
                        // whose IsCharge is NULL.
                        strWhereEx += " AND ISNULL(IsCharge,0) LIKE '%" + AppGlobal.ChkStr(dr["IsCharge"].ToString()) + "%'";
                    }
                    //根据当前用户的角色列出可操作项目
                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles + "))";
                    // Sorted by CompleteDate with flag 1; CustName and InfoFromName are added to
                    // the usual column list.
                    ds = GetTaskList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CompleteDate", 1, "[TaskCode],[ReceCode],[TaskType],[TaskNum],[BigReasonCode],[DealTime],[IsProduct],[TaskLevelCode],[AssignUser],[OrderDate],[TaskState],[TaskMemo],[AssignExitReason],[AssignExitDate],[SmallReasonCode],[LiableUser],[AgentUser],[LiableCompanyCode],[ThreeCompanyCode],[AssignDate],[CompanyWarranty],[IndustryWarranty],[CompanyRepair],[IndustryRepair],[TaskDocs],[DealExitReason],[DealExitDate],[TaskProcessState],[TaskTimeOutMemo],[TaskCompleteDate],[TaskDealDocs],[CompleteDate],[CloseType],[CloseMemo],[IsDesign],[ServiceEvaluation],[MaterialEvaluation],[ComplaintNature],[CustView],[IsCharge],[CompleteCancelReason],[CompleteCancelDate],[NetWorkAddr],[AnswerContent],[TaskDate],[OprUser],[DealSituation],[DealDate],[IsNotice],[ReceNum],[CustHoldID],[PostItUser],[PostItMobile],[PostItTel],[ReceState],[InfoFrom],[RegUser],[ReceDate],[ReceMemo],[IncidentFlow],[MemberName],[RoomSign],[BuildSNum],[CommID],[CommName],[IsDelete],[TaskLevelName],[BigReasonName],[SmallReasonName],[Addr],[OrganName],IsComplete,AllReasonName,IsReturn,AssignUserName,CustName,InfoFromName");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "ReturnLostVisitList":
                    // Completed standard-flow tasks with at least one 回访人不成功回访 row and no 关闭回访 or
                    // 回访人成功回访 row. ISNULL keeps a NULL CloseType but drops a NULL RoomType, unlike
                    // ReturnVisitList.
                    strWhereEx = " AND TaskState='" + IncidentState.已完结.ToString() + "' AND TaskType='标准处理流程' AND TaskCode IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND BussType='回访人不成功回访') AND ISNULL(CloseType,'')<>'非正常关闭' AND TaskCode NOT IN(SELECT TaskCode FROM Tb_Incident_TaskProcess WHERE TaskCode=A.TaskCode AND (BussType='关闭回访' OR BussType='回访人成功回访')) AND ISNULL(RoomType,0)=1";
                    if (dr["CommID"].ToString() != "")
                    {
                        strWhereEx += " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                    }
                    if (dr["BuildName"].ToString() != "")
                    {
                        strWhereEx += " AND BuildName='" + AppGlobal.ChkStr(dr["BuildName"].ToString()) + "'";
                    }
                    if (dr["RoomSign"].ToString() != "")
                    {
                        strWhereEx += " AND RoomSign LIKE '%" + AppGlobal.ChkStr(dr["RoomSign"].ToString()) + "%'";
                    }
                    if (dr["CustName"].ToString() != "")
                    {
                        strWhereEx += " AND CustName LIKE '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'";
                    }
                    if (dr["LinkmanTel"].ToString() != "")
                    {
                        strWhereEx += " AND LinkmanTel LIKE '%" + AppGlobal.ChkStr(dr["LinkmanTel"].ToString()) + "%'";
                    }
                    //是否收费
                    if (dr["IsCharge"].ToString() != "")
                    {
                        strWhereEx += " AND ISNULL(IsCharge,0) LIKE '%" + AppGlobal.ChkStr(dr["IsCharge"].ToString()) + "%'";
                    }
                    //根据当前用户的角色列出可操作项目
                    strWhereEx += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + AppGlobal.LoginRoles + "))";
                    // Sorted by "RoomSign ASC,IsComplete" with flag 0; LastProcessDate and
                    // VisitCount are requested as well.
                    ds = GetLostVistTaskList(out pageCount, out recordCount, strWhereEx, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RoomSign ASC,IsComplete", 0, "[TaskCode],[ReceCode],[TaskType],[TaskNum],[BigReasonCode],[DealTime],[IsProduct],[TaskLevelCode],[AssignUser],[OrderDate],[TaskState],[TaskMemo],[AssignExitReason],[AssignExitDate],[SmallReasonCode],[LiableUser],[AgentUser],[LiableCompanyCode],[ThreeCompanyCode],[AssignDate],[CompanyWarranty],[IndustryWarranty],[CompanyRepair],[IndustryRepair],[TaskDocs],[DealExitReason],[DealExitDate],[TaskProcessState],[TaskTimeOutMemo],[TaskCompleteDate],[TaskDealDocs],[CompleteDate],[CloseType],[CloseMemo],[IsDesign],[ServiceEvaluation],[MaterialEvaluation],[ComplaintNature],[CustView],[IsCharge],[CompleteCancelReason],[CompleteCancelDate],[NetWorkAddr],[AnswerContent],[TaskDate],[OprUser],[DealSituation],[DealDate],[IsNotice],[ReceNum],[CustHoldID],[PostItUser],[PostItMobile],[PostItTel],[ReceState],[InfoFrom],[RegUser],[ReceDate],[ReceMemo],[IncidentFlow],[MemberName],[RoomSign],[BuildSNum],[CommID],[CommName],[IsDelete],[TaskLevelName],[BigReasonName],[SmallReasonName],[Addr],[OrganName],IsComplete,AllReasonName,IsReturn,AssignUserName,CustName,LastProcessDate,VisitCount,InfoFromName");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "GetAssignUserList":
                    strCodeList = dr["ReasonCodeList"].ToString();
                    // The reason code list, RoomState and the parsed CommID are passed to
                    // GetAssignUserList unchanged.
                    dt = GetAssignUserList(strCodeList, dr["RoomState"].ToString(),AppGlobal.StrToInt(dr["CommID"].ToString()));
                    result = JSONHelper.FromDataTable(dt);
                    break;
                case "CancelReception":
                    result = CancelReception(dr["ReceCode"].ToString());
                    // "0" from CancelReception becomes an "error:" message; any other return value
                    // goes to the caller as it is.
                    if (result=="0") result = "error:"+"无法撤销";
                    break;
                case "GetControlList":
                    // Completed tasks in View_Incident_Task_Filter. Each filter below tests for
                    // null first, but a DataRow indexer returns DBNull for an empty cell, so the
                    // non-empty text check is what decides.
                    strWhereEx = strWhereEx.ToString() + " and TaskState='" + IncidentState.已完结.ToString() + "'";

                    if (dr["CommID"] != null && dr["CommID"].ToString() != "")
                    {
                        strWhereEx = strWhereEx.ToString() + " and CommID='" + dr["CommID"].ToString().Replace("'", "''") + "'";
                    }

                    if (dr["BuildSNum"] != null && dr["BuildSNum"].ToString() != "")
                    {
                        strWhereEx = strWhereEx.ToString() + " and BuildSNum='" + dr["BuildSNum"].ToString().Replace("'", "''") + "'";
                    }

                    if (dr["TaskNum"] != null && dr["TaskNum"].ToString() != "")
                    {
                        strWhereEx = strWhereEx.ToString() + " and TaskNum like '%" + dr["TaskNum"].ToString().Replace("'", "''") + "%'";
                    }

                    if (dr["TaskLevelCode"] != null && dr["TaskLevelCode"].ToString() != "")
                    {
                        strWhereEx = strWhereEx.ToString() + " and TaskLevelCode ='" + dr["TaskLevelCode"].ToString().Replace("'", "''") + "'";
                    }

                    if (dr["IsProduct"] != null && dr["IsProduct"].ToString() != "")
                    {
                        // IsProduct and IsDesign treat NULL as 否, so choosing 否 also selects rows
                        // where the flag was never set.
                        strWhereEx = strWhereEx.ToString() + " and Isnull(IsProduct,'否') ='" + dr["IsProduct"].ToString().Replace("'", "''") + "'";
                    }
                                        
                    if (dr["IsDesign"] != null && dr["IsDesign"].ToString() != "")
                    {
                        strWhereEx = strWhereEx.ToString() + " and Isnull(IsDesign,'否') ='" + dr["IsDesign"].ToString().Replace("'", "''") + "'";
                    }


                    if (dr["BigReasonCode"] != null && dr["BigReasonCode"].ToString() != "")
                    {
                        strWhereEx = strWhereEx.ToString() + " and BigReasonCode ='" + dr["BigReasonCode"].ToString().Replace("'", "''") + "'";
                    }

                    if (dr["SmallReasonCode"] != null && dr["SmallReasonCode"].ToString() != "")
                    {
                        strWhereEx = strWhereEx.ToString() + " and SmallReasonCode ='" + dr["SmallReasonCode"].ToString().Replace("'", "''") + "'";
                    }

                    if (dr["LiableCompanyCode"] != null && dr["LiableCompanyCode"].ToString() != "")
                    {
                        // The chosen company must appear among the task's Tb_Incident_TaskCompany
                        // rows; the subquery refers to View_Incident_Task_Filter.TaskCode, the
                        // same view passed as the list source below.
                        strWhereEx = strWhereEx.ToString() + " and '" + dr["LiableCompanyCode"].ToString().Replace("'", "''") + "' in(select CompanyCode from Tb_Incident_TaskCompany where TaskCode=View_Incident_Task_Filter.TaskCode)";
                    }

                    if (dr["LiableUser"] != null && dr["LiableUser"].ToString() != "")
                    {
                        // Presence is tested on LiableUser while the clause reads LiableUserName,
                        // so both columns must exist in the row.
                        strWhereEx = strWhereEx.ToString() + " and LiableUserName like '%" + dr["LiableUserName"].ToString().Replace("'", "''") + "%'";
                    }

                    if (dr["PostItUser"] != null && dr["PostItUser"].ToString() != "")
                    {
                        strWhereEx = strWhereEx.ToString() + " and PostItUser like '%" + dr["PostItUser"].ToString().Replace("'", "''") + "%'";
                    }

                    if (dr["RegUser"] != null && dr["RegUser"].ToString() != "")
                    {
                        strWhereEx = strWhereEx.ToString() + " and RegUser like '%" + dr["RegUser"].ToString().Replace("'", "''") + "%'";
                    }

                    if (dr["AssignUser"] != null && dr["AssignUser"].ToString() != "")
                    {
                        // The AssignUser input is matched against AssignUserName.
                        strWhereEx = strWhereEx.ToString() + " and AssignUserName like '%" + dr["AssignUser"].ToString().Replace("'", "''") + "%'";
                    }

                    if (dr["TaskType"] != null && dr["TaskType"].ToString() != "")
                    {
                        strWhereEx = strWhereEx.ToString() + " and TaskType ='" + dr["TaskType"].ToString().Replace("'", "''") + "'";
                    }

                    //工程部控制工作质量标志，物业只能把已交付的工作完结
                    //取得当前用户所属机构类型
                    if (dr["loginDepType"] != null && dr["loginDepType"].ToString() != "" && dr["loginDepType"].ToString() == "1")
                    {
                        // loginDepType "1" limits the list to PayStateName 已交付 and "2" to 未交付; any
                        // other or empty value applies neither, so both kinds appear.
                        strWhereEx = strWhereEx.ToString() + " AND ISNULL(PayStateName,'')='已交付'";
                    }
                    else if (dr["loginDepType"] != null && dr["loginDepType"].ToString() != "" && dr["loginDepType"].ToString() == "2")
                    {
                        strWhereEx +=" AND ISNULL(PayStateName,'')='未交付'";
                    }
                    string strView5 = "View_Incident_Task_Filter";
                    // GetList over the view with TaskCode as last argument, sorted by TaskNum with
                    // flag 1.
                    ds = BaseGetData.GetList(AppGlobal.LoginSQLConnStr, out pageCount, out recordCount, strWhereEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TaskNum", 1, strView5, "TaskCode");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "GetControUpdRecordlList":                    
                    // Process rows of one task with BussType 控制修改, read directly from
                    // Tb_Incident_TaskProcess and sorted by ProcessDate with flag 1.
                    strWhereEx = " and TaskCode= '" + dr["TaskCode"].ToString().Replace("'", "''") + "' and BussType='控制修改'";                   
                    string strView6 = "Tb_Incident_TaskProcess";
                    ds = BaseGetData.GetList(AppGlobal.LoginSQLConnStr, out pageCount, out recordCount, strWhereEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ProcessDate", 1, strView6, "ProcessCode");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "IncidentStat1"://报事核心指标表
                    DataTable dt1_1 = new DataTable();                    
                    // Eight filter texts go to Incident_Stat in a fixed order: CommID,
                    // RoomTypeList, then the JG, BS and WJ start and end pairs.
                    dt1_1 = this.PubCaller.TWIncident.Incident_Stat(dr["CommID"].ToString(), dr["RoomTypeList"].ToString(), dr["JGStartDate"].ToString(), dr["JGEndDate"].ToString(), dr["BSStartDate"].ToString(), dr["BSEndDate"].ToString(), dr["WJStartDate"].ToString(), dr["WJEndDate"].ToString());
                    result = JSONHelper.FromDataTable(dt1_1);
                    break;
                case "IncidentStat2"://交付质量统计表
                    DataTable dt1_2 = new DataTable();
                    // Same eight arguments in the same order, sent to Incident_Stat1.
                    dt1_2 = this.PubCaller.TWIncident.Incident_Stat1(dr["CommID"].ToString(), dr["RoomTypeList"].ToString(), dr["JGStartDate"].ToString(), dr["JGEndDate"].ToString(), dr["BSStartDate"].ToString(), dr["BSEndDate"].ToString(), dr["WJStartDate"].ToString(), dr["WJEndDate"].ToString());
                    result = JSONHelper.FromDataTable(dt1_2);
                    break;
                case "IncidentStat3"://交付质量统计一览表
                    DataTable dt1_3 = new DataTable();
                    // Columns.Contains keeps hiIsSQLData optional; without it srcResult keeps its
                    // empty start and the real query runs.
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }

                    if (srcResult == "-1")
                    {
                        // On "-1" the case returns the report's column names with one row of empty
                        // strings and makes no database call.
                        dt1_3.Columns.Add("OrganName", typeof(string));
                        dt1_3.Columns.Add("CommName", typeof(string));
                        dt1_3.Columns.Add("交付批次", typeof(string));
                        dt1_3.Columns.Add("Renovation", typeof(string));
                        dt1_3.Columns.Add("BuildTypeName", typeof(string));
                        dt1_3.Columns.Add("应交户数", typeof(string));
                        dt1_3.Columns.Add("已交户数", typeof(string));
                        dt1_3.Columns.Add("交付率", typeof(string));
                        dt1_3.Columns.Add("一次性交付成功率", typeof(string));
                        dt1_3.Columns.Add("报事完结率", typeof(string));
                        DataRow dr1_3 = dt1_3.NewRow();
                        dr1_3["OrganName"] = "";
                        dr1_3["CommName"] = "";
                        dr1_3["交付批次"] = "";
                        dr1_3["Renovation"] = "";
                        dr1_3["BuildTypeName"] = "";
                        dr1_3["应交户数"] = "";
                        dr1_3["已交户数"] = "";
                        dr1_3["交付率"] = "";
                        dr1_3["一次性交付成功率"] = "";
                        dr1_3["报事完结率"] = "";
                        dt1_3.Rows.Add(dr1_3);
                    }
                    else
                    {
                        // Argument order is JF start and end, CommID, then JG start and end,
                        // differing from the first two reports.
                        dt1_3 = this.PubCaller.TWIncident.Incident_Stat3(dr["JFStartDate"].ToString(), dr["JFEndDate"].ToString(), dr["CommID"].ToString(), dr["JGStartDate"].ToString(), dr["JGEndDate"].ToString());
                    }
                    // Only this report uses DataTableToEasyUiJson with the row count, which is 1
                    // for the placeholder.
                    result = JSONHelper.DataTableToEasyUiJson(dt1_3.Rows.Count, dt1_3);
                    break;
                case "IncidentStat4"://交付质量统计明细表
                    DataTable dt1_4 = new DataTable();
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }
                    if (srcResult == "-1")
                    {
                        // The placeholder lists the detail report's columns, a wider set than
                        // IncidentStat3's.
                        dt1_4.Columns.Add("OrganName", typeof(string));
                        dt1_4.Columns.Add("CommName", typeof(string));
                        dt1_4.Columns.Add("交付批次", typeof(string));
                        dt1_4.Columns.Add("Renovation", typeof(string));
                        dt1_4.Columns.Add("集中交付日开始", typeof(string));
                        dt1_4.Columns.Add("集中交付日结束", typeof(string));
                        dt1_4.Columns.Add("BuildTypeName", typeof(string));
                        dt1_4.Columns.Add("应交户数", typeof(string));
                        dt1_4.Columns.Add("已交户数", typeof(string));
                        dt1_4.Columns.Add("交付率", typeof(string));
                        dt1_4.Columns.Add("一次性交付成功率", typeof(string));
                        dt1_4.Columns.Add("户均报事量", typeof(string));
                        dt1_4.Columns.Add("总报事条数", typeof(string));
                        dt1_4.Columns.Add("报事完结条数", typeof(string));
                        dt1_4.Columns.Add("总报事户数", typeof(string));
                        dt1_4.Columns.Add("报事完结户数", typeof(string));
                        dt1_4.Columns.Add("报事完结率条", typeof(string));
                        dt1_4.Columns.Add("缺陷发生率", typeof(string));
                        dt1_4.Columns.Add("报事完结率户", typeof(string));
                        DataRow dr1_4 = dt1_4.NewRow();
                        dr1_4["OrganName"] = "";
                        dr1_4["CommName"] = "";
                        dr1_4["交付批次"] = "";
                        dr1_4["Renovation"] = "";
                        dr1_4["集中交付日开始"] = "";
                        dr1_4["集中交付日结束"] = "";
                        dr1_4["BuildTypeName"] = "";
                        dr1_4["应交户数"] = "";
                        dr1_4["已交户数"] = "";
                        dr1_4["交付率"] = "";
                        dr1_4["一次性交付成功率"] = "";
                        dr1_4["户均报事量"] = "";
                        dr1_4["总报事条数"] = "";
                        dr1_4["报事完结条数"] = "";
                        dr1_4["总报事户数"] = "";
                        dr1_4["报事完结户数"] = "";
                        dr1_4["报事完结率条"] = "";
                        dr1_4["缺陷发生率"] = "";
                        dr1_4["报事完结率户"] = "";
                        dt1_4.Rows.Add(dr1_4);
                    }
                    else
                    {
                        dt1_4 = this.PubCaller.TWIncident.Incident_Stat4(dr["JFStartDate"].ToString(), dr["JFEndDate"].ToString(), dr["CommID"].ToString(), dr["JGStartDate"].ToString(), dr["JGEndDate"].ToString());
                    }
                    // Both branches are serialised with FromDataTable.
                    result = JSONHelper.FromDataTable(dt1_4);
                    break;
                case "IncidentStat4_1":
                    DataTable dt1_4_1 = new DataTable();
                    // A plain pass-through of CommID and JGDate with no placeholder branch.
                    dt1_4_1 = this.PubCaller.TWIncident.Incident_Stat4_1(dr["CommID"].ToString(), dr["JGDate"].ToString());
                    result = JSONHelper.FromDataTable(dt1_4_1);
                    break;
                case "IncidentStat4_2":
                    DataTable dt1_4_2 = new DataTable();
                    dt1_4_2 = this.PubCaller.TWIncident.Incident_Stat4_2(dr["CommID"].ToString(), dr["JGDate"].ToString());
                    result = JSONHelper.FromDataTable(dt1_4_2);
                    break;
                case "IncidentStat5"://满意度
                    DataTable dt1_5 = new DataTable();
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }

                    if (srcResult == "-1")
                    {
                        // Placeholder columns for the complaint report, by organisation and
                        // reason, with month and year counts and rates.
                        dt1_5.Columns.Add("OrganName", typeof(string));
                        dt1_5.Columns.Add("BigReasonName", typeof(string));
                        dt1_5.Columns.Add("SmallReasonName", typeof(string));
                        dt1_5.Columns.Add("有效投诉本月", typeof(string));
                        dt1_5.Columns.Add("有效投诉本年", typeof(string));
                        dt1_5.Columns.Add("无效投诉本月", typeof(string));
                        dt1_5.Columns.Add("无效投诉本年", typeof(string));
                        dt1_5.Columns.Add("投诉总量本月", typeof(string));
                        dt1_5.Columns.Add("投诉总量本年", typeof(string));
                        dt1_5.Columns.Add("有效投诉本月完结率", typeof(string));
                        dt1_5.Columns.Add("有效投诉本年完结率", typeof(string));
                        dt1_5.Columns.Add("无效投诉本月完结率", typeof(string));
                        dt1_5.Columns.Add("无效投诉本年完结率", typeof(string));
                        DataRow dr1_5 = dt1_5.NewRow();
                        dr1_5["OrganName"] = "";
                        dr1_5["BigReasonName"] = "";
                        dr1_5["SmallReasonName"] = "";
                        dr1_5["有效投诉本月"] = "";
                        dr1_5["有效投诉本年"] = "";
                        dr1_5["无效投诉本月"] = "";
                        dr1_5["无效投诉本年"] = "";
                        dr1_5["投诉总量本月"] = "";
                        dr1_5["投诉总量本年"] = "";
                        dr1_5["有效投诉本月完结率"] = "";
                        dr1_5["有效投诉本年完结率"] = "";
                        dr1_5["无效投诉本月完结率"] = "";
                        dr1_5["无效投诉本年完结率"] = "";
                        dt1_5.Rows.Add(dr1_5);
                    }
                    else
                    {
                        // The live report takes only the StartDate and EndDate texts.
                        dt1_5 = this.PubCaller.TWIncident.Incident_Stat5(dr["StartDate"].ToString(), dr["EndDate"].ToString());
                    }
                    result = JSONHelper.FromDataTable(dt1_5);
                    break;
                case "IncidentStat6"://明细
                    DataTable dt1_6 = new DataTable();
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }

                    if (srcResult == "-1")
                    {
                        // Same placeholder shape as IncidentStat5, though the rate columns put 本月
                        // and 本年 in a different position in their names.
                        dt1_6.Columns.Add("OrganName", typeof(string));
                        dt1_6.Columns.Add("BigReasonName", typeof(string));
                        dt1_6.Columns.Add("SmallReasonName", typeof(string));
                        dt1_6.Columns.Add("有效投诉本月", typeof(string));
                        dt1_6.Columns.Add("有效投诉本年", typeof(string));
                        dt1_6.Columns.Add("无效投诉本月", typeof(string));
                        dt1_6.Columns.Add("无效投诉本年", typeof(string));
                        dt1_6.Columns.Add("投诉总量本月", typeof(string));
                        dt1_6.Columns.Add("投诉总量本年", typeof(string));
                        dt1_6.Columns.Add("有效投诉完结率本月", typeof(string));
                        dt1_6.Columns.Add("有效投诉完结率本年", typeof(string));
                        dt1_6.Columns.Add("无效投诉完结率本月", typeof(string));
                        dt1_6.Columns.Add("无效投诉完结率本年", typeof(string));
                        DataRow dr1_6 = dt1_6.NewRow();
                        dr1_6["OrganName"] = "";
                        dr1_6["BigReasonName"] = "";
                        dr1_6["SmallReasonName"] = "";
                        dr1_6["有效投诉本月"] = "";
                        dr1_6["有效投诉本年"] = "";
                        dr1_6["无效投诉本月"] = "";
                        dr1_6["无效投诉本年"] = "";
                        dr1_6["投诉总量本月"] = "";
                        dr1_6["投诉总量本年"] = "";
                        dr1_6["有效投诉完结率本月"] = "";
                        dr1_6["有效投诉完结率本年"] = "";
                        dr1_6["无效投诉完结率本月"] = "";
                        dr1_6["无效投诉完结率本年"] = "";
                        dt1_6.Rows.Add(dr1_6);
                    }
                    else
                    {
                        dt1_6 = this.PubCaller.TWIncident.Incident_Stat6(dr["StartDate"].ToString(), dr["EndDate"].ToString());
                    }
                    result = JSONHelper.FromDataTable(dt1_6);
                    break;
                case "IncidentStat6_1":
                    DataTable dt1_6_1 = new DataTable();
                    // Type here is a report argument passed to Incident_Stat6_1, not the
                    // insert/update switch the save cases read.
                    dt1_6_1 = this.PubCaller.TWIncident.Incident_Stat6_1(dr["OrganName"].ToString(), dr["StartDate"].ToString(), dr["EndDate"].ToString(), dr["SmallReasonName"].ToString(), dr["Type"].ToString());
                    result = JSONHelper.FromDataTable(dt1_6_1);
                    break;
                case "IncidentStat7"://疑难杂症
                    DataTable dt1_7 = new DataTable();
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }

                    if (srcResult == "-1")
                    {
                        // Placeholder columns for the organisation-level report; the live table
                        // comes from Incident_Stat7.
                        dt1_7.Columns.Add("OrganName", typeof(string));
                        dt1_7.Columns.Add("累计集团级报事", typeof(string));
                        dt1_7.Columns.Add("本月新增集团级报事完结率", typeof(string));
                        dt1_7.Columns.Add("本年集团级报事完结率", typeof(string));
                        dt1_7.Columns.Add("累计集团级报事完结率", typeof(string));
                        dt1_7.Columns.Add("本月新增集团级报事", typeof(string));
                        dt1_7.Columns.Add("本年集团级报事", typeof(string));
                        DataRow dr1_7 = dt1_7.NewRow();
                        dr1_7["OrganName"] = "";
                        dr1_7["累计集团级报事"] = "";
                        dr1_7["本月新增集团级报事完结率"] = "";
                        dr1_7["本年集团级报事完结率"] = "";
                        dr1_7["累计集团级报事完结率"] = "";
                        dr1_7["本月新增集团级报事"] = "";
                        dr1_7["本年集团级报事"] = "";
                        dt1_7.Rows.Add(dr1_7);
                    }
                    else
                    {
                        dt1_7 = this.PubCaller.TWIncident.Incident_Stat7(dr["StartDate"].ToString(), dr["EndDate"].ToString());
                    }
                    result = JSONHelper.FromDataTable(dt1_7);
                    break;
                case "IncidentStat8"://报事分类
                    DataTable dt1_8 = new DataTable();
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }

                    if (srcResult == "-1")
                    {
                        dt1_8.Columns.Add("OrganName", typeof(string));
                        dt1_8.Columns.Add("本月新增集团级报事", typeof(string));
                        dt1_8.Columns.Add("本年集团级报事", typeof(string));
                        dt1_8.Columns.Add("累计集团级报事", typeof(string));
                        dt1_8.Columns.Add("本月新增集团级报事完结率", typeof(string));
                        dt1_8.Columns.Add("本年集团级报事完结率", typeof(string));
                        dt1_8.Columns.Add("累计集团级报事完结率", typeof(string));
                        dt1_8.Columns.Add("本月新增工程质量报事", typeof(string));
                        dt1_8.Columns.Add("本月新增研发设计报事", typeof(string));
                        dt1_8.Columns.Add("本月新增销售服务报事", typeof(string));
                        dt1_8.Columns.Add("本月新增销售承诺报事", typeof(string));
                        dt1_8.Columns.Add("本月新增造价采购报事", typeof(string));
                        dt1_8.Columns.Add("本月新增物业类采购报事", typeof(string));
                        DataRow dr1_8 = dt1_8.NewRow();
                        dr1_8["OrganName"] = "";
                        dr1_8["本月新增集团级报事"] = "";
                        dr1_8["本年集团级报事"] = "";
                        dr1_8["累计集团级报事"] = "";
                        dr1_8["本月新增集团级报事完结率"] = "";
                        dr1_8["本年集团级报事完结率"] = "";
                        dr1_8["累计集团级报事完结率"] = "";
                        dr1_8["本月新增工程质量报事"] = "";
                        dr1_8["本月新增研发设计报事"] = "";
                        dr1_8["本月新增销售服务报事"] = "";
                        dr1_8["本月新增销售承诺报事"] = "";
                        dr1_8["本月新增造价采购报事"] = "";
                        dr1_8["本月新增物业类采购报事"] = "";
                        dt1_8.Rows.Add(dr1_8);
                    }
                    else
                    {
                        // Fetches through Incident_Stat7 with the same two dates IncidentStat7
                        // uses; the placeholder columns are where the two cases differ.
                        dt1_8 = this.PubCaller.TWIncident.Incident_Stat7(dr["StartDate"].ToString(), dr["EndDate"].ToString());
                    }
                    result = JSONHelper.FromDataTable(dt1_8);
                    break;
                case "IncidentStat8_1"://报事分类
                    DataTable dt1_8_1 = new DataTable();
                    // Passes OrganName, the dates and Type to Incident_Stat7_1.
                    dt1_8_1 = this.PubCaller.TWIncident.Incident_Stat7_1(dr["OrganName"].ToString(), dr["StartDate"].ToString(), dr["EndDate"].ToString(), dr["Type"].ToString());
                    result = JSONHelper.FromDataTable(dt1_8_1);
                    break;
                case "IncidentStat9":
                    DataTable dt1_9 = new DataTable();
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }
                    if (srcResult == "-1")
                    {
                        dt1_9.Columns.Add("OrganName", typeof(string));                        
                        dt1_9.Columns.Add("ContractType", typeof(string));
                        dt1_9.Columns.Add("Subcontractor", typeof(string));
                        dt1_9.Columns.Add("ContractNum", typeof(string));
                        dt1_9.Columns.Add("报事总量", typeof(string));
                        dt1_9.Columns.Add("报事量排名", typeof(string));
                        dt1_9.Columns.Add("户均报事量", typeof(string));
                        dt1_9.Columns.Add("户均报事量排名", typeof(string));
                        dt1_9.Columns.Add("报事完结率", typeof(string));
                        dt1_9.Columns.Add("报事完结率排名", typeof(string));
                        DataRow dr1_9 = dt1_9.NewRow();
                        dr1_9["OrganName"] = "";                        
                        dr1_9["ContractType"] = "";
                        dr1_9["Subcontractor"] = "";
                        dr1_9["ContractNum"] = "";
                        dr1_9["报事总量"] = "";
                        dr1_9["报事量排名"] = "";
                        dr1_9["户均报事量"] = "";
                        dr1_9["户均报事量排名"] = "";
                        dr1_9["报事完结率"] = "";
                        dr1_9["报事完结率排名"] = "";
                        dt1_9.Rows.Add(dr1_9);
                    }
                    else
                    {
                        // The live report takes CommID and the two dates.
                        dt1_9 = this.PubCaller.TWIncident.Incident_Stat9(dr["CommID"].ToString(), dr["StartDate"].ToString(), dr["EndDate"].ToString());
                    }
                    result = JSONHelper.FromDataTable(dt1_9);
                    break;
                case "IncidentStat9_1":
                    DataTable dt1_9_1 = new DataTable();
                    // The drill-down is keyed by CommName rather than CommID.
                    dt1_9_1 = this.PubCaller.TWIncident.Incident_Stat9_1(dr["CommName"].ToString(), dr["StartDate"].ToString(), dr["EndDate"].ToString());
                    result = JSONHelper.FromDataTable(dt1_9_1);
                    break;
                case "IncidentStat10":
                    DataTable dt1_9_2 = new DataTable();
                    // No placeholder branch: the query always runs.
                    dt1_9_2 = this.PubCaller.TWIncident.Incident_Stat10(dr["CommID"].ToString(), dr["StartDate"].ToString(), dr["EndDate"].ToString());
                    result = JSONHelper.FromDataTable(dt1_9_2);
                    break;
                case "IncidentStat11":
                    DataTable dt1_10 = new DataTable();
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }
                    if (srcResult == "-1")
                    {
                        dt1_10.Columns.Add("OrganName", typeof(string));
                        dt1_10.Columns.Add("CommName", typeof(string));                        
                        dt1_10.Columns.Add("应交户数", typeof(string));
                        dt1_10.Columns.Add("已交户数", typeof(string));
                        dt1_10.Columns.Add("本月户数", typeof(string));
                        dt1_10.Columns.Add("本月完结率", typeof(string));
                        dt1_10.Columns.Add("本年户数", typeof(string));
                        dt1_10.Columns.Add("本年完结率", typeof(string));
                        dt1_10.Columns.Add("累计户数", typeof(string));
                        dt1_10.Columns.Add("累计完结率", typeof(string));
                        dt1_10.Columns.Add("逾期90180日报事条数", typeof(string));
                        dt1_10.Columns.Add("逾期90180日完结率", typeof(string));
                        dt1_10.Columns.Add("逾期181日及以上报事条数", typeof(string));
                        dt1_10.Columns.Add("逾期181完结率", typeof(string)); 
                        DataRow dr1_10 = dt1_10.NewRow();
                        dr1_10["OrganName"] = "";
                        dr1_10["CommName"] = ""; 
                        dr1_10["应交户数"] = "";
                        dr1_10["已交户数"] = "";
                        dr1_10["本月户数"] = "";
                        dr1_10["本月完结率"] = "";
                        dr1_10["本年户数"] = "";
                        dr1_10["本年完结率"] = "";
                        dr1_10["累计户数"] = "";
                        dr1_10["累计完结率"] = "";
                        dr1_10["逾期90180日报事条数"] = "";
                        dr1_10["逾期90180日完结率"] = "";
                        dr1_10["逾期181日及以上报事条数"] = "";
                        dr1_10["逾期181完结率"] = "";
                        dt1_10.Rows.Add(dr1_10);
                        // The placeholder result is assigned inside this branch, because the live
                        // branch builds its own result from an augmented table.
                        result = JSONHelper.FromDataTable(dt1_10);
                    }
                    else
                    {
                        int dt112_rowsNum;
                        int dt112_completeNum;
                        // Seven texts: the month range as StartDate and EndDate, the year range,
                        // the all-time range and PayStateName.
                        dt1_10 = this.PubCaller.TWIncident.Incident_Stat11(dr["StartDate"].ToString(), dr["EndDate"].ToString(), dr["YearStartDate"].ToString(), dr["YearEndDate"].ToString(), dr["AllStartDate"].ToString(), dr["AllEndDate"].ToString(), dr["PayStateName"].ToString());
                        // Clone copies the columns but no rows, giving an empty table of the same
                        // shape to receive detail, subtotal and total rows; the JSON is built
                        // inside the using block, before the table is disposed.
                        using (DataTable dt1_10_add=dt1_10.Clone())
                        {
                            if (dt1_10.Rows.Count > 0)
                            {
                                // GroupBy keeps groups in order of each OrganName's first
                                // appearance, so each organisation's detail rows come out together
                                // followed by its 小计 row, and the 全部/合计 row is added last.
                                var query = dt1_10.AsEnumerable().GroupBy(o => o["OrganName"]);
                                // The grand-total row is created before the loop and collects sums
                                // across all groups, but is added to the table only after every
                                // group.
                                DataRow drsum1_10 = dt1_10_add.NewRow();
                                drsum1_10["OrganName"] = "全部";
                                drsum1_10["CommName"] = "合计";
                                foreach (var upg in query)
                                {
                                    // A new subtotal row per organisation, filled as that group's
                                    // detail rows are copied.
                                    DataRow dr112 = dt1_10_add.NewRow();
                                    foreach (var up1 in upg)
                                    {
                                        DataRow dr112_add = dt1_10_add.NewRow();
                                        dr112["OrganName"] = up1["OrganName"].ToString();
                                        dr112["CommName"] = "小计";
                                        // Each detail row is copied column by column as text;
                                        // every column other than OrganName, CommName and CommID
                                        // is added through AppGlobal.StrToInt into both the
                                        // subtotal and the grand total. Rate columns are summed
                                        // too but overwritten after the loop.
                                        foreach (DataColumn dt112_col in dt1_10.Columns)
                                        {
                                            dr112_add[dt112_col.ColumnName] = up1[dt112_col.ColumnName].ToString();
                                            switch (dt112_col.ColumnName)
                                            {
                                                case "OrganName":
                                                case "CommName":
                                                case "CommID":
                                                    break;
                                                default:
                                                    // Read then write: the running total is parsed from
                                                    // the cell and the incoming value added; a newly
                                                    // created row's cells are DBNull, so the first
                                                    // addition parses empty text.
                                                    dt112_rowsNum = AppGlobal.StrToInt(drsum1_10[dt112_col.ColumnName].ToString());
                                                    dt112_completeNum = AppGlobal.StrToInt(dr112[dt112_col.ColumnName].ToString());
                                                    dr112[dt112_col.ColumnName] = dt112_completeNum + AppGlobal.StrToInt(up1[dt112_col.ColumnName].ToString());
                                                    drsum1_10[dt112_col.ColumnName] = dt112_rowsNum + AppGlobal.StrToInt(up1[dt112_col.ColumnName].ToString());
                                                    break;
                                            }
                                        }
                                        dt1_10_add.Rows.Add(dr112_add);
                                    }
                                    // Rates come from summed counts, not averaged rates: rows with
                                    // 本月报事完结户数 3 and 5 and 本月户数 4 and 6 give 100*8/10 = 80.00%.
                                    // Decimal division keeps the fraction, "f2" rounds to two
                                    // places, and a zero denominator gives "0.00%" instead of
                                    // dividing.
                                    decimal up11_10 = 100 * AppGlobal.StrToDec(dr112["本月报事完结户数"].ToString());
                                    int up12_10 = AppGlobal.StrToInt(dr112["本月户数"].ToString());
                                    if (up12_10 == 0)
                                    {
                                        dr112["本月完结率"] = "0.00%";
                                    }
                                    else
                                    {
                                        dr112["本月完结率"] = (up11_10 / up12_10).ToString("f2") + "%";
                                    }

                                    decimal up21_10 = 100 * AppGlobal.StrToDec(dr112["本年报事完结户数"].ToString());
                                    int up22_10 = AppGlobal.StrToInt(dr112["本年户数"].ToString());
                                    if (up22_10 == 0)
                                    {
                                        dr112["本年完结率"] = "0.00%";
                                    }
                                    else
                                    {
                                        dr112["本年完结率"] = (up21_10 / up22_10).ToString("f2") + "%";
                                    }
                                    decimal up31_10 = 100 * AppGlobal.StrToDec(dr112["累计报事完结户数"].ToString());
                                    int up32_10 = AppGlobal.StrToInt(dr112["累计户数"].ToString());
                                    if (up32_10 == 0)
                                    {
                                        dr112["累计完结率"] = "0.00%";
                                    }
                                    else
                                    {
                                        dr112["累计完结率"] = (up31_10 / up32_10).ToString("f2") + "%";
                                    }
                                    // The overdue rates divide completed items by total items,
                                    // where the other rates above divide households.
                                    decimal up41_10 = 100 * AppGlobal.StrToDec(dr112["逾期90180日报事完结条数"].ToString());
                                    int up42_10 = AppGlobal.StrToInt(dr112["逾期90180日报事条数"].ToString());
                                    if (up42_10 == 0)
                                    {
                                        dr112["逾期90180日完结率"] = "0.00%";
                                    }
                                    else
                                    {
                                        dr112["逾期90180日完结率"] = (up41_10 / up42_10).ToString("f2") + "%";
                                    }

                                    decimal up51_10 = 100 * AppGlobal.StrToDec(dr112["逾期181日及以上报事完结条数"].ToString());
                                    int up52_10 = AppGlobal.StrToInt(dr112["逾期181日及以上报事条数"].ToString());
                                    if (up52_10 == 0)
                                    {
                                        dr112["逾期181完结率"] = "0.00%";
                                    }
                                    else
                                    {
                                        dr112["逾期181完结率"] = (up51_10 / up52_10).ToString("f2") + "%";
                                    }
                                    // The subtotal goes in after its group's detail rows, giving
                                    // detail, detail, 小计 for each organisation.
                                    dt1_10_add.Rows.Add(dr112);
                                    
                                }
                                // The grand total repeats the same five rate formulas over counts
                                // summed across every organisation.
                                decimal sup11_10 = 100 * AppGlobal.StrToDec(drsum1_10["本月报事完结户数"].ToString());
                                int sup12_10 = AppGlobal.StrToInt(drsum1_10["本月户数"].ToString());
                                if (sup12_10 == 0)
                                {
                                    drsum1_10["本月完结率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_10["本月完结率"] = (sup11_10 / sup12_10).ToString("f2") + "%";
                                }

                                decimal sup21_10 = 100 * AppGlobal.StrToDec(drsum1_10["本年报事完结户数"].ToString());
                                int sup22_10 = AppGlobal.StrToInt(drsum1_10["本年户数"].ToString());
                                if (sup22_10 == 0)
                                {
                                    drsum1_10["本年完结率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_10["本年完结率"] = (sup21_10 / sup22_10).ToString("f2") + "%";
                                }
                                decimal sup31_10 = 100 * AppGlobal.StrToDec(drsum1_10["累计报事完结户数"].ToString());
                                int sup32_10 = AppGlobal.StrToInt(drsum1_10["累计户数"].ToString());
                                if (sup32_10 == 0)
                                {
                                    drsum1_10["累计完结率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_10["累计完结率"] = (sup31_10 / sup32_10).ToString("f2") + "%";
                                }

                                decimal sup41_10 = 100 * AppGlobal.StrToDec(drsum1_10["逾期90180日报事完结条数"].ToString());
                                int sup42_10 = AppGlobal.StrToInt(drsum1_10["逾期90180日报事条数"].ToString());
                                if (sup42_10 == 0)
                                {
                                    drsum1_10["逾期90180日完结率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_10["逾期90180日完结率"] = (sup41_10 / sup42_10).ToString("f2") + "%";
                                }

                                decimal sup51_10 = 100 * AppGlobal.StrToDec(drsum1_10["逾期181日及以上报事完结条数"].ToString());
                                int sup52_10 = AppGlobal.StrToInt(drsum1_10["逾期181日及以上报事条数"].ToString());
                                if (sup52_10 == 0)
                                {
                                    drsum1_10["逾期181完结率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_10["逾期181完结率"] = (sup51_10 / sup52_10).ToString("f2") + "%";
                                }
                                // The 全部/合计 row is always the last row of the output.
                                dt1_10_add.Rows.Add(drsum1_10);
                            }
                            else
                            {
                                // Both tables are empty here; the assignment after the if/else
                                // then replaces this value with the serialised empty clone.
                                result = JSONHelper.FromDataTable(dt1_10);
                            }
                            result = JSONHelper.FromDataTable(dt1_10_add);
                        }
                    }
                    break;
                case "IncidentStat12":
                    DataTable dt1_11 = new DataTable();
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }
                    if (srcResult == "-1")
                    {
                        dt1_11.Columns.Add("OrganName", typeof(string));
                        dt1_11.Columns.Add("CommName", typeof(string));                        
                        dt1_11.Columns.Add("应交户数", typeof(string));
                        dt1_11.Columns.Add("已交户数", typeof(string));
                        dt1_11.Columns.Add("本日总量", typeof(string));
                        dt1_11.Columns.Add("本日户数", typeof(string));
                        dt1_11.Columns.Add("本日报事完结条数", typeof(string));
                        dt1_11.Columns.Add("本日报事完结户数", typeof(string));
                        dt1_11.Columns.Add("本日完结率条", typeof(string));
                        dt1_11.Columns.Add("本日完结率户", typeof(string));
                        dt1_11.Columns.Add("本日催办条数", typeof(string));
                        dt1_11.Columns.Add("本日催办率", typeof(string));
                        dt1_11.Columns.Add("本月总量", typeof(string));
                        dt1_11.Columns.Add("本月户数", typeof(string));
                        dt1_11.Columns.Add("本月报事完结条数", typeof(string));
                        dt1_11.Columns.Add("本月报事完结户数", typeof(string));
                        dt1_11.Columns.Add("本月完结率条", typeof(string));
                        dt1_11.Columns.Add("本月完结率户", typeof(string));
                        dt1_11.Columns.Add("本月催办条数", typeof(string));
                        dt1_11.Columns.Add("本月催办率", typeof(string));
                        dt1_11.Columns.Add("本年总量", typeof(string));
                        dt1_11.Columns.Add("本年户数", typeof(string));
                        dt1_11.Columns.Add("本年报事完结条数", typeof(string));
                        dt1_11.Columns.Add("本年报事完结户数", typeof(string));
                        dt1_11.Columns.Add("本年完结率条", typeof(string));
                        dt1_11.Columns.Add("本年完结率户", typeof(string));
                        dt1_11.Columns.Add("本年催办条数", typeof(string));
                        dt1_11.Columns.Add("本年催办率", typeof(string));
                        dt1_11.Columns.Add("累计总量", typeof(string));
                        dt1_11.Columns.Add("累计户数", typeof(string));
                        dt1_11.Columns.Add("累计报事完结条数", typeof(string));
                        dt1_11.Columns.Add("累计报事完结户数", typeof(string));
                        dt1_11.Columns.Add("累计完结率条", typeof(string));
                        dt1_11.Columns.Add("累计完结率户", typeof(string));
                        
                        DataRow dr1_11 = dt1_11.NewRow();
                        dr1_11["OrganName"] = "";
                        dr1_11["CommName"] = "";                        
                        dr1_11["应交户数"] = "";
                        dr1_11["已交户数"] = "";
                        dr1_11["本日总量"] = "";
                        dr1_11["本日户数"] = "";
                        dr1_11["本日报事完结条数"] = "";
                        dr1_11["本日报事完结户数"] = "";
                        dr1_11["本日完结率条"] = "";
                        dr1_11["本日完结率户"] = "";
                        dr1_11["本日催办条数"] = "";
                        dr1_11["本日催办率"] = "";
                        dr1_11["本月总量"] = "";
                        dr1_11["本月户数"] = "";
                        dr1_11["本月报事完结条数"] = "";
                        dr1_11["本月报事完结户数"] = "";
                        dr1_11["本月完结率条"] = "";
                        dr1_11["本月完结率户"] = "";
                        dr1_11["本月催办条数"] = "";
                        dr1_11["本月催办率"] = "";
                        dr1_11["本年总量"] = "";
                        dr1_11["本年户数"] = "";
                        dr1_11["本年报事完结条数"] = "";
                        dr1_11["本年报事完结户数"] = "";
                        dr1_11["本年完结率条"] = "";
                        dr1_11["本年完结率户"] = "";
                        dr1_11["本年催办条数"] = "";
                        dr1_11["本年催办率"] = "";
                        dr1_11["累计总量"] = "";
                        dr1_11["累计户数"] = "";
                        dr1_11["累计报事完结条数"] = "";
                        dr1_11["累计报事完结户数"] = "";
                        dr1_11["累计完结率条"] = "";
                        dr1_11["累计完结率户"] = "";
                        dt1_11.Rows.Add(dr1_11);                        
                        result = JSONHelper.FromDataTable(dt1_11);
                    }
                    else
                    {
                        int iRowsNum;
                        int iCompleteNum;
                        // Nine texts: day range, month range, year range, all-time range and
                        // PayStateName.
                        dt1_11 = this.PubCaller.TWIncident.Incident_Stat12(dr["StartDate"].ToString(), dr["EndDate"].ToString(), dr["MonthStartDate"].ToString(), dr["MonthEndDate"].ToString(), dr["YearStartDate"].ToString(), dr["YearEndDate"].ToString(), dr["AllStartDate"].ToString(), dr["AllEndDate"].ToString(), dr["PayStateName"].ToString());
                        // Same clone, group and sum pattern as IncidentStat11, with day, month,
                        // year and cumulative columns.
                        using (DataTable dt1_11_add = dt1_11.Clone())
                        {
                            if (dt1_11.Rows.Count > 0)
                            {
                                var query = dt1_11.AsEnumerable().GroupBy(o => o["OrganName"]);
                                DataRow drsum1_11 = dt1_11_add.NewRow();
                                drsum1_11["OrganName"] = "全部";
                                drsum1_11["CommName"] = "合计";
                                foreach (var upg in query)
                                {
                                    DataRow drup = dt1_11_add.NewRow();
                                    foreach (var up in upg)
                                    {
                                        DataRow drdd = dt1_11_add.NewRow();
                                        drup["OrganName"] = up["OrganName"].ToString();
                                        drup["CommName"] = "小计";
                                        foreach (DataColumn dtColumn in dt1_11.Columns)
                                        {
                                            drdd[dtColumn.ColumnName] = up[dtColumn.ColumnName].ToString();
                                            switch (dtColumn.ColumnName)
                                            {
                                                case "OrganName":
                                                case "CommName":
                                                case "CommID":
                                                    break;
                                                default:
                                                    iRowsNum = AppGlobal.StrToInt(drsum1_11[dtColumn.ColumnName].ToString());
                                                    iCompleteNum = AppGlobal.StrToInt(drup[dtColumn.ColumnName].ToString());
                                                    drup[dtColumn.ColumnName] = iCompleteNum + AppGlobal.StrToInt(up[dtColumn.ColumnName].ToString());
                                                    drsum1_11[dtColumn.ColumnName] = iRowsNum + AppGlobal.StrToInt(up[dtColumn.ColumnName].ToString());
                                                    break;
                                            }

                                        }
                                        dt1_11_add.Rows.Add(drdd);
                                    }
                                    // Each period has three rates: items completed over 总量,
                                    // households completed over 户数, and reminders (催办条数) over 总量.
                                    // 2 reminders in 8 items gives 25.00%; a zero denominator
                                    // gives "0.00%".
                                    decimal up0 = 100 * AppGlobal.StrToDec(drup["本日报事完结条数"].ToString());
                                    int up01 = AppGlobal.StrToInt(drup["本日总量"].ToString());
                                    if (up01 == 0)
                                    {
                                        drup["本日完结率条"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["本日完结率条"] = (up0 / up01).ToString("f2") + "%";
                                    }

                                    decimal up1 = 100 * AppGlobal.StrToDec(drup["本日报事完结户数"].ToString());
                                    int up2 = AppGlobal.StrToInt(drup["本日户数"].ToString());
                                    if (up2 == 0)
                                    {
                                        drup["本日完结率户"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["本日完结率户"] = (up1 / up2).ToString("f2") + "%";
                                    }

                                    decimal up10 = 100 * AppGlobal.StrToDec(drup["本日催办条数"].ToString());
                                    int up20 = AppGlobal.StrToInt(drup["本日总量"].ToString());
                                    if (up20 == 0)
                                    {
                                        drup["本日催办率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["本日催办率"] = (up10 / up20).ToString("f2") + "%";
                                    }
                                    decimal up01_11 = 100 * AppGlobal.StrToDec(drup["本月报事完结条数"].ToString());
                                    int up011 = AppGlobal.StrToInt(drup["本月总量"].ToString());
                                    if (up011 == 0)
                                    {
                                        drup["本月完结率条"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["本月完结率条"] = (up01_11 / up011).ToString("f2") + "%";
                                    }

                                    decimal up11 = 100 * AppGlobal.StrToDec(drup["本月报事完结户数"].ToString());
                                    int up21 = AppGlobal.StrToInt(drup["本月户数"].ToString());
                                    if (up21 == 0)
                                    {
                                        drup["本月完结率户"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["本月完结率户"] = (up11 / up21).ToString("f2") + "%";
                                    }

                                    decimal up101 = 100 * AppGlobal.StrToDec(drup["本月催办条数"].ToString());
                                    int up201 = AppGlobal.StrToInt(drup["本月总量"].ToString());
                                    if (up201 == 0)
                                    {
                                        drup["本月催办率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["本月催办率"] = (up101 / up201).ToString("f2") + "%";
                                    }
                                    decimal up01_10 = 100 * AppGlobal.StrToDec(drup["本年报事完结条数"].ToString());
                                    int up011_10 = AppGlobal.StrToInt(drup["本年总量"].ToString());
                                    if (up011_10 == 0)
                                    {
                                        drup["本年完结率条"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["本年完结率条"] = (up01_10 / up011_10).ToString("f2") + "%";
                                    }

                                    decimal up11_10 = 100 * AppGlobal.StrToDec(drup["本年报事完结户数"].ToString());
                                    int up21_10 = AppGlobal.StrToInt(drup["本年户数"].ToString());
                                    if (up21_10 == 0)
                                    {
                                        drup["本年完结率户"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["本年完结率户"] = (up11_10 / up21_10).ToString("f2") + "%";
                                    }

                                    decimal up101_10 = 100 * AppGlobal.StrToDec(drup["本年催办条数"].ToString());
                                    int up201_10 = AppGlobal.StrToInt(drup["本年总量"].ToString());
                                    if (up201_10 == 0)
                                    {
                                        drup["本年催办率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["本年催办率"] = (up101_10 / up201_10).ToString("f2") + "%";
                                    }
                                    decimal up01_12 = 100 * AppGlobal.StrToDec(drup["累计报事完结条数"].ToString());
                                    int up011_12 = AppGlobal.StrToInt(drup["累计总量"].ToString());
                                    if (up011_12 == 0)
                                    {
                                        drup["累计完结率条"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["累计完结率条"] = (up01_12 / up011_12).ToString("f2") + "%";
                                    }

                                    decimal up11_12 = 100 * AppGlobal.StrToDec(drup["累计报事完结户数"].ToString());
                                    int up21_12 = AppGlobal.StrToInt(drup["累计户数"].ToString());
                                    if (up21_12 == 0)
                                    {
                                        drup["累计完结率户"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["累计完结率户"] = (up11_12 / up21_12).ToString("f2") + "%";
                                    }

                                    // Added after that organisation's detail rows, as in
                                    // IncidentStat11.
                                    dt1_11_add.Rows.Add(drup);
                                }
                                // Grand-total rates use the same formulas on the sums over all
                                // organisations; no cumulative reminder rate is computed.
                                decimal upsum01 = 100 * AppGlobal.StrToDec(drsum1_11["本日报事完结条数"].ToString());
                                int upsum011 = AppGlobal.StrToInt(drsum1_11["本日总量"].ToString());
                                if (upsum011 == 0)
                                {
                                    drsum1_11["本日完结率条"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["本日完结率条"] = (upsum01 / upsum011).ToString("f2") + "%";
                                }

                                decimal upsum11 = 100 * AppGlobal.StrToDec(drsum1_11["本日报事完结户数"].ToString());
                                int upsum21 = AppGlobal.StrToInt(drsum1_11["本日户数"].ToString());
                                if (upsum21 == 0)
                                {
                                    drsum1_11["本日完结率户"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["本日完结率户"] = (upsum11 / upsum21).ToString("f2") + "%";
                                }

                                decimal upsum101 = 100 * AppGlobal.StrToDec(drsum1_11["本日催办条数"].ToString());
                                int upsum201 = AppGlobal.StrToInt(drsum1_11["本日总量"].ToString());
                                if (upsum201 == 0)
                                {
                                    drsum1_11["本日催办率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["本日催办率"] = (upsum101 / upsum201).ToString("f2") + "%";
                                }
                                decimal upsum01_10 = 100 * AppGlobal.StrToDec(drsum1_11["本月报事完结条数"].ToString());
                                int upsum011_10 = AppGlobal.StrToInt(drsum1_11["本月总量"].ToString());
                                if (upsum011_10 == 0)
                                {
                                    drsum1_11["本月完结率条"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["本月完结率条"] = (upsum01_10 / upsum011_10).ToString("f2") + "%";
                                }

                                decimal upsum11_10 = 100 * AppGlobal.StrToDec(drsum1_11["本月报事完结户数"].ToString());
                                int upsum21_10 = AppGlobal.StrToInt(drsum1_11["本月户数"].ToString());
                                if (upsum21_10 == 0)
                                {
                                    drsum1_11["本月完结率户"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["本月完结率户"] = (upsum11_10 / upsum21_10).ToString("f2") + "%";
                                }

                                decimal upsum101_10 = 100 * AppGlobal.StrToDec(drsum1_11["本月催办条数"].ToString());
                                int upsum201_10 = AppGlobal.StrToInt(drsum1_11["本月总量"].ToString());
                                if (upsum201_10 == 0)
                                {
                                    drsum1_11["本月催办率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["本月催办率"] = (upsum101_10 / upsum201_10).ToString("f2") + "%";
                                }
                                decimal upsum01_11 = 100 * AppGlobal.StrToDec(drsum1_11["本年报事完结条数"].ToString());
                                int upsum011_11 = AppGlobal.StrToInt(drsum1_11["本年总量"].ToString());
                                if (upsum011_11 == 0)
                                {
                                    drsum1_11["本年完结率条"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["本年完结率条"] = (upsum01_11 / upsum011_11).ToString("f2") + "%";
                                }

                                decimal upsum11_11 = 100 * AppGlobal.StrToDec(drsum1_11["本年报事完结户数"].ToString());
                                int upsum21_11 = AppGlobal.StrToInt(drsum1_11["本年户数"].ToString());
                                if (upsum21_11 == 0)
                                {
                                    drsum1_11["本年完结率户"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["本年完结率户"] = (upsum11_11 / upsum21_11).ToString("f2") + "%";
                                }

                                decimal upsum101_11 = 100 * AppGlobal.StrToDec(drsum1_11["本年催办条数"].ToString());
                                int upsum201_11 = AppGlobal.StrToInt(drsum1_11["本年总量"].ToString());
                                if (upsum201_11 == 0)
                                {
                                    drsum1_11["本年催办率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["本年催办率"] = (upsum101_11 / upsum201_11).ToString("f2") + "%";
                                }
                                decimal upsum01_12 = 100 * AppGlobal.StrToDec(drsum1_11["累计报事完结条数"].ToString());
                                int upsum011_12 = AppGlobal.StrToInt(drsum1_11["累计总量"].ToString());
                                if (upsum011_12 == 0)
                                {
                                    drsum1_11["累计完结率条"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["累计完结率条"] = (upsum01_12 / upsum011_12).ToString("f2") + "%";
                                }

                                decimal upsum11_12 = 100 * AppGlobal.StrToDec(drsum1_11["累计报事完结户数"].ToString());
                                int upsum21_12 = AppGlobal.StrToInt(drsum1_11["累计户数"].ToString());
                                if (upsum21_12 == 0)
                                {
                                    drsum1_11["累计完结率户"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["累计完结率户"] = (upsum11_12 / upsum21_12).ToString("f2") + "%";
                                }
                                // The total row is appended last; the JSON below includes it only
                                // when the source had rows.
                                dt1_11_add.Rows.Add(drsum1_11);
                            }
                            else
                            {
                                result = JSONHelper.FromDataTable(dt1_11);
                            }
                            result = JSONHelper.FromDataTable(dt1_11_add);
                        }
                    }
                    break;
                case "IncidentStat13":
                    DataTable dt1_12 = new DataTable();
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }
                    if (srcResult == "-1")
                    {
                        dt1_12.Columns.Add("OrganName", typeof(string));
                        dt1_12.Columns.Add("CommName", typeof(string));                        
                        dt1_12.Columns.Add("户内报事完结总量", typeof(string));
                        dt1_12.Columns.Add("实际回访量", typeof(string));
                        dt1_12.Columns.Add("实际回访率", typeof(string));
                        dt1_12.Columns.Add("成功回访量", typeof(string));
                        dt1_12.Columns.Add("成功回访率", typeof(string));
                        dt1_12.Columns.Add("关闭回访量", typeof(string));
                        dt1_12.Columns.Add("关闭回访率", typeof(string));
                        dt1_12.Columns.Add("回访退单率", typeof(string));
                        dt1_12.Columns.Add("告知未处理量", typeof(string));
                        dt1_12.Columns.Add("对处理结果不认可量", typeof(string));
                        dt1_12.Columns.Add("回退原因分类其它量", typeof(string));
                        dt1_12.Columns.Add("服务总体评价", typeof(string));
                        dt1_12.Columns.Add("服务及时性", typeof(string));
                        dt1_12.Columns.Add("收费标准出示", typeof(string));
                        dt1_12.Columns.Add("问题解决率", typeof(string));
                        dt1_12.Columns.Add("逾期回访量", typeof(string));
                        dt1_12.Columns.Add("逾期回访率", typeof(string));

                        DataRow dr1_12 = dt1_12.NewRow();
                        dr1_12["OrganName"] = "";
                        dr1_12["CommName"] = "";
                        dr1_12["户内报事完结总量"] = "";
                        dr1_12["实际回访量"] = "";
                        dr1_12["实际回访率"] = "";
                        dr1_12["成功回访量"] = "";
                        dr1_12["成功回访率"] = "";
                        dr1_12["关闭回访量"] = "";
                        dr1_12["关闭回访率"] = "";
                        dr1_12["回访退单率"] = "";
                        dr1_12["告知未处理量"] = "";
                        dr1_12["对处理结果不认可量"] = "";
                        dr1_12["回退原因分类其它量"] = "";
                        dr1_12["服务总体评价"] = "";
                        dr1_12["服务及时性"] = "";
                        dr1_12["收费标准出示"] = "";
                        dr1_12["问题解决率"] = "";
                        dr1_12["逾期回访量"] = "";
                        dr1_12["逾期回访率"] = "";
                        dt1_12.Rows.Add(dr1_12);
                        result = JSONHelper.FromDataTable(dt1_12);
                    }
                    else
                    {
                        int iRowsNum;
                        int iCompleteNum;
                        // Six texts: visit period, completion period and return period start and
                        // end.
                        dt1_12 = this.PubCaller.TWIncident.Incident_Stat13(dr["StartDate"].ToString(), dr["EndDate"].ToString(), dr["CompleteStartDate"].ToString(), dr["CompleteEndDate"].ToString(), dr["ReturnStartDate"].ToString(), dr["ReturnEndDate"].ToString());
                        using (DataTable dt1_12_add = dt1_12.Clone())
                        {
                            if (dt1_12.Rows.Count > 0)
                            {
                                var up_query = dt1_12.AsEnumerable().GroupBy(o => o["OrganName"]);
                                DataRow drsum_up = dt1_12_add.NewRow();
                                drsum_up["OrganName"] = "全部";
                                drsum_up["CommName"] = "合计";
                                foreach (var up1 in up_query)
                                {
                                    DataRow drup_up = dt1_12_add.NewRow();
                                    foreach (var up2 in up1)
                                    {
                                        DataRow drdd = dt1_12_add.NewRow();
                                        drup_up["OrganName"] = up2["OrganName"].ToString();
                                        drup_up["CommName"] = "小计";
                                        foreach (DataColumn dtColumn in dt1_12.Columns)
                                        {
                                            drdd[dtColumn.ColumnName] = up2[dtColumn.ColumnName].ToString();
                                            switch (dtColumn.ColumnName)
                                            {
                                                case "OrganName":
                                                case "CommName":
                                                case "CommID":
                                                    break;
                                                default:
                                                    iRowsNum = AppGlobal.StrToInt(drsum_up[dtColumn.ColumnName].ToString());
                                                    iCompleteNum = AppGlobal.StrToInt(drup_up[dtColumn.ColumnName].ToString());
                                                    drup_up[dtColumn.ColumnName] = iCompleteNum + AppGlobal.StrToInt(up2[dtColumn.ColumnName].ToString());
                                                    drsum_up[dtColumn.ColumnName] = iRowsNum + AppGlobal.StrToInt(up2[dtColumn.ColumnName].ToString());
                                                    break;
                                            }
                                        }
                                        dt1_12_add.Rows.Add(drdd);


                                    }
                                    // Denominators differ: 实际回访率 over 户内报事完结总量; 成功, 关闭, 退单 and 逾期
                                    // rates over 实际回访量; 问题解决率, 服务总体评价 and 服务及时性 over 成功回访量; 收费标准出示
                                    // over 已回访收费报事总量. 40 visits of 50 completions gives 80.00%,
                                    // and 30 successes of those 40 gives 75.00%.
                                    decimal up_7 = 100 * AppGlobal.StrToDec(drup_up["实际回访量"].ToString());
                                    int up_6 = AppGlobal.StrToInt(drup_up["户内报事完结总量"].ToString());
                                    if (up_6 == 0)
                                    {
                                        drup_up["实际回访率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup_up["实际回访率"] = (up_7 / up_6).ToString("f2") + "%";
                                    }
                                    decimal up_1_7 = 100 * AppGlobal.StrToDec(drup_up["成功回访量"].ToString());
                                    int up_1_6 = AppGlobal.StrToInt(drup_up["实际回访量"].ToString());
                                    if (up_1_6 == 0)
                                    {
                                        drup_up["成功回访率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup_up["成功回访率"] = (up_1_7 / up_1_6).ToString("f2") + "%";
                                    }
                                    decimal up_2_7 = 100 * AppGlobal.StrToDec(drup_up["关闭回访量"].ToString());
                                    int up_2_6 = AppGlobal.StrToInt(drup_up["实际回访量"].ToString());
                                    if (up_2_6 == 0)
                                    {
                                        drup_up["关闭回访率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup_up["关闭回访率"] = (up_2_7 / up_2_6).ToString("f2") + "%";
                                    }

                                    // 回访退单量, 问题解决量, 评价量, 服务及时量, 收费标准出示量 and 已回访收费报事总量 are read
                                    // from the live table, which must contain them although the
                                    // placeholder does not list them.
                                    decimal up_3_7 = 100 * AppGlobal.StrToDec(drup_up["回访退单量"].ToString());
                                    int up_3_6 = AppGlobal.StrToInt(drup_up["实际回访量"].ToString());
                                    if (up_3_6 == 0)
                                    {
                                        drup_up["回访退单率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup_up["回访退单率"] = (up_3_7 / up_3_6).ToString("f2") + "%";
                                    }
                                    decimal up_4_7 = 100 * AppGlobal.StrToDec(drup_up["问题解决量"].ToString());
                                    int up_4_6 = AppGlobal.StrToInt(drup_up["成功回访量"].ToString());
                                    if (up_4_6 == 0)
                                    {
                                        drup_up["问题解决率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup_up["问题解决率"] = (up_4_7 / up_4_6).ToString("f2") + "%";
                                    }
                                    decimal up_5_7 = 100 * AppGlobal.StrToDec(drup_up["逾期回访量"].ToString());
                                    int up_5_6 = AppGlobal.StrToInt(drup_up["实际回访量"].ToString());
                                    if (up_5_6 == 0)
                                    {
                                        drup_up["逾期回访率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup_up["逾期回访率"] = (up_5_7 / up_5_6).ToString("f2") + "%";
                                    }
                                    decimal up_6_7 = 100 * AppGlobal.StrToDec(drup_up["评价量"].ToString());
                                    int up_6_6 = AppGlobal.StrToInt(drup_up["成功回访量"].ToString());
                                    if (up_6_6 == 0)
                                    {
                                        drup_up["服务总体评价"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup_up["服务总体评价"] = (up_6_7 / up_6_6).ToString("f2") + "%";
                                    }

                                    decimal up_7_7 = 100 * AppGlobal.StrToDec(drup_up["服务及时量"].ToString());
                                    int up_7_6 = AppGlobal.StrToInt(drup_up["成功回访量"].ToString());
                                    if (up_7_6 == 0)
                                    {
                                        drup_up["服务及时性"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup_up["服务及时性"] = (up_7_7 / up_7_6).ToString("f2") + "%";
                                    }

                                    decimal up_8_7 = 100 * AppGlobal.StrToDec(drup_up["收费标准出示量"].ToString());
                                    int up_8_6 = AppGlobal.StrToInt(drup_up["已回访收费报事总量"].ToString());
                                    if (up_8_6 == 0)
                                    {
                                        drup_up["收费标准出示"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup_up["收费标准出示"] = (up_8_7 / up_8_6).ToString("f2") + "%";
                                    }

                                    dt1_12_add.Rows.Add(drup_up);
                                }

                                // The grand total applies the same nine formulas to the summed
                                // counts.
                                decimal upsum_7 = 100 * AppGlobal.StrToDec(drsum_up["实际回访量"].ToString());
                                int upsum_6 = AppGlobal.StrToInt(drsum_up["户内报事完结总量"].ToString());
                                if (upsum_6 == 0)
                                {
                                    drsum_up["实际回访率"] = "0.00%";
                                }
                                else
                                {
                                    drsum_up["实际回访率"] = (upsum_7 / upsum_6).ToString("f2") + "%";
                                }
                                decimal upsum_1_7 = 100 * AppGlobal.StrToDec(drsum_up["成功回访量"].ToString());
                                int upsum_1_6 = AppGlobal.StrToInt(drsum_up["实际回访量"].ToString());
                                if (upsum_1_6 == 0)
                                {
                                    drsum_up["成功回访率"] = "0.00%";
                                }
                                else
                                {
                                    drsum_up["成功回访率"] = (upsum_1_7 / upsum_1_6).ToString("f2") + "%";
                                }
                                decimal upsum_2_7 = 100 * AppGlobal.StrToDec(drsum_up["关闭回访量"].ToString());
                                int upsum_2_6 = AppGlobal.StrToInt(drsum_up["实际回访量"].ToString());
                                if (upsum_2_6 == 0)
                                {
                                    drsum_up["关闭回访率"] = "0.00%";
                                }
                                else
                                {
                                    drsum_up["关闭回访率"] = (upsum_2_7 / upsum_2_6).ToString("f2") + "%";
                                }

                                decimal upsum_3_7 = 100 * AppGlobal.StrToDec(drsum_up["回访退单量"].ToString());
                                int upsum_3_6 = AppGlobal.StrToInt(drsum_up["实际回访量"].ToString());
                                if (upsum_3_6 == 0)
                                {
                                    drsum_up["回访退单率"] = "0.00%";
                                }
                                else
                                {
                                    drsum_up["回访退单率"] = (upsum_3_7 / upsum_3_6).ToString("f2") + "%";
                                }
                                decimal upsum_4_7 = 100 * AppGlobal.StrToDec(drsum_up["问题解决量"].ToString());
                                int upsum_4_6 = AppGlobal.StrToInt(drsum_up["成功回访量"].ToString());
                                if (upsum_4_6 == 0)
                                {
                                    drsum_up["问题解决率"] = "0.00%";
                                }
                                else
                                {
                                    drsum_up["问题解决率"] = (upsum_4_7 / upsum_4_6).ToString("f2") + "%";
                                }
                                decimal upsum_5_7 = 100 * AppGlobal.StrToDec(drsum_up["逾期回访量"].ToString());
                                int upsum_5_6 = AppGlobal.StrToInt(drsum_up["实际回访量"].ToString());
                                if (upsum_5_6 == 0)
                                {
                                    drsum_up["逾期回访率"] = "0.00%";
                                }
                                else
                                {
                                    drsum_up["逾期回访率"] = (upsum_5_7 / upsum_5_6).ToString("f2") + "%";
                                }
                                decimal upsum_6_7 = 100 * AppGlobal.StrToDec(drsum_up["评价量"].ToString());
                                int upsum_6_6 = AppGlobal.StrToInt(drsum_up["成功回访量"].ToString());
                                if (upsum_6_6 == 0)
                                {
                                    drsum_up["服务总体评价"] = "0.00%";
                                }
                                else
                                {
                                    drsum_up["服务总体评价"] = (upsum_6_7 / upsum_6_6).ToString("f2") + "%";
                                }

                                decimal upsum_7_7 = 100 * AppGlobal.StrToDec(drsum_up["服务及时量"].ToString());
                                int upsum_7_6 = AppGlobal.StrToInt(drsum_up["成功回访量"].ToString());
                                if (upsum_7_6 == 0)
                                {
                                    drsum_up["服务及时性"] = "0.00%";
                                }
                                else
                                {
                                    drsum_up["服务及时性"] = (upsum_7_7 / upsum_7_6).ToString("f2") + "%";
                                }

                                decimal upsum_8_7 = 100 * AppGlobal.StrToDec(drsum_up["收费标准出示量"].ToString());
                                int upsum_8_6 = AppGlobal.StrToInt(drsum_up["已回访收费报事总量"].ToString());
                                if (upsum_8_6 == 0)
                                {
                                    drsum_up["收费标准出示"] = "0.00%";
                                }
                                else
                                {
                                    drsum_up["收费标准出示"] = (upsum_8_7 / upsum_8_6).ToString("f2") + "%";
                                }
                                dt1_12_add.Rows.Add(drsum_up);
                            }
                            else 
                            {
                                result = JSONHelper.FromDataTable(dt1_12);
                            }
                            result = JSONHelper.FromDataTable(dt1_12_add);
                        }
                    }
                    break;
                case "IncidentStat14":
                    DataTable dt1_13 = new DataTable();
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }
                    if (srcResult == "-1")
                    {
                        dt1_13.Columns.Add("OrganName", typeof(string));
                        dt1_13.Columns.Add("CommName", typeof(string));
                        dt1_13.Columns.Add("逾期90180日报事条数", typeof(string));
                        dt1_13.Columns.Add("逾期90180日完结率", typeof(string));
                        dt1_13.Columns.Add("逾期181日及以上报事条数", typeof(string));
                        dt1_13.Columns.Add("逾期181完结率", typeof(string));
                        DataRow dr1_13 = dt1_13.NewRow();
                        dr1_13["OrganName"] = "";
                        dr1_13["CommName"] = "";                        
                        dr1_13["逾期90180日报事条数"] = "";
                        dr1_13["逾期90180日完结率"] = "";
                        dr1_13["逾期181日及以上报事条数"] = "";
                        dr1_13["逾期181完结率"] = "";
                        dt1_13.Rows.Add(dr1_13);
                        result = JSONHelper.FromDataTable(dt1_13);
                    }
                    else
                    {
                        int iRowsNum;
                        int iCompleteNum;
                        // Three texts: start date, end date and PayStateName.
                        dt1_13 = this.PubCaller.TWIncident.Incident_Stat14(dr["StartDate"].ToString(), dr["EndDate"].ToString(), dr["PayStateName"].ToString());
                        using (DataTable dt1_13_add = dt1_13.Clone())
                        {
                            if (dt1_13.Rows.Count > 0)
                            {
                                var query = dt1_13.AsEnumerable().GroupBy(o => o["OrganName"]);
                                DataRow drsum1_11 = dt1_13_add.NewRow();
                                drsum1_11["OrganName"] = "全部";
                                drsum1_11["CommName"] = "合计";
                                foreach (var upg in query)
                                {
                                    DataRow drup = dt1_13_add.NewRow();
                                    foreach (var up in upg)
                                    {
                                        DataRow drdd = dt1_13_add.NewRow();
                                        drup["OrganName"] = up["OrganName"].ToString();
                                        drup["CommName"] = "小计";
                                        foreach (DataColumn dtColumn in dt1_13.Columns)
                                        {
                                            drdd[dtColumn.ColumnName] = up[dtColumn.ColumnName].ToString();
                                            switch (dtColumn.ColumnName)
                                            {
                                                case "OrganName":
                                                case "CommName":
                                                case "CommID":
                                                    break;
                                                default:
                                                    iRowsNum = AppGlobal.StrToInt(drsum1_11[dtColumn.ColumnName].ToString());
                                                    iCompleteNum = AppGlobal.StrToInt(drup[dtColumn.ColumnName].ToString());
                                                    drup[dtColumn.ColumnName] = iCompleteNum + AppGlobal.StrToInt(up[dtColumn.ColumnName].ToString());
                                                    drsum1_11[dtColumn.ColumnName] = iRowsNum + AppGlobal.StrToInt(up[dtColumn.ColumnName].ToString());
                                                    break;
                                            }

                                        }
                                        dt1_13_add.Rows.Add(drdd);
                                    }
                                    // Two rates per row: completed over total items for the 90–180
                                    // day band and for the 181-day-and-over band, each "0.00%"
                                    // when the band has no items.
                                    decimal up0 = 100 * AppGlobal.StrToDec(drup["逾期90180日报事完结条数"].ToString());
                                    int up01 = AppGlobal.StrToInt(drup["逾期90180日报事条数"].ToString());
                                    if (up01 == 0)
                                    {
                                        drup["逾期90180日完结率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["逾期90180日完结率"] = (up0 / up01).ToString("f2") + "%";
                                    }

                                    decimal up1 = 100 * AppGlobal.StrToDec(drup["逾期181日及以上报事完结条数"].ToString());
                                    int up2 = AppGlobal.StrToInt(drup["逾期181日及以上报事条数"].ToString());
                                    if (up2 == 0)
                                    {
                                        drup["逾期181完结率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["逾期181完结率"] = (up1 / up2).ToString("f2") + "%";
                                    }

                                    dt1_13_add.Rows.Add(drup);
                                }

                                // The grand-total rates use the same two formulas on the summed
                                // bands.
                                decimal up01_11 = 100 * AppGlobal.StrToDec(drsum1_11["逾期90180日报事完结条数"].ToString());
                                int up011 = AppGlobal.StrToInt(drsum1_11["逾期90180日报事条数"].ToString());
                                if (up011 == 0)
                                {
                                    drsum1_11["逾期90180日完结率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["逾期90180日完结率"] = (up01_11 / up011).ToString("f2") + "%";
                                }

                                decimal up11 = 100 * AppGlobal.StrToDec(drsum1_11["逾期181日及以上报事完结条数"].ToString());
                                int up21 = AppGlobal.StrToInt(drsum1_11["逾期181日及以上报事条数"].ToString());
                                if (up21 == 0)
                                {
                                    drsum1_11["逾期181完结率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_11["逾期181完结率"] = (up11 / up21).ToString("f2") + "%";
                                }
                                dt1_13_add.Rows.Add(drsum1_11);
                            }
                            else
                            {
                                result = JSONHelper.FromDataTable(dt1_13);
                            }
                            result = JSONHelper.FromDataTable(dt1_13_add);
                        }
                    }                
                    break;
                case "IncidentStat15":
                    DataTable dt1_14 = new DataTable();
                    if (dr.Table.Columns.Contains("hiIsSQLData"))
                    {
                        srcResult = dr["hiIsSQLData"].ToString();
                    }
                    if (srcResult == "-1")
                    {
                        dt1_14.Columns.Add("OrganName", typeof(string));
                        dt1_14.Columns.Add("CommName", typeof(string));
                        dt1_14.Columns.Add("逾期3060日报事条数", typeof(string));
                        dt1_14.Columns.Add("逾期3060日完结率", typeof(string));
                        dt1_14.Columns.Add("逾期6190日报事条数", typeof(string));
                        dt1_14.Columns.Add("逾期6190日完结率", typeof(string));
                        dt1_14.Columns.Add("逾期91180日报事条数", typeof(string));
                        dt1_14.Columns.Add("逾期91180日完结率", typeof(string));
                        dt1_14.Columns.Add("逾期181日及以上报事条数", typeof(string));
                        dt1_14.Columns.Add("逾期181完结率", typeof(string));
                        DataRow dr1_14 = dt1_14.NewRow();
                        dr1_14["OrganName"] = "";
                        dr1_14["CommName"] = "";
                        dr1_14["逾期3060日报事条数"] = "";
                        dr1_14["逾期3060日完结率"] = "";
                        dr1_14["逾期6190日报事条数"] = "";
                        dr1_14["逾期6190日完结率"] = "";
                        dr1_14["逾期91180日报事条数"] = "";
                        dr1_14["逾期91180日完结率"] = "";
                        dr1_14["逾期181日及以上报事条数"] = "";
                        dr1_14["逾期181完结率"] = "";
                        dt1_14.Rows.Add(dr1_14);
                        result = JSONHelper.FromDataTable(dt1_14);
                    }
                    else
                    {
                        int iRowsNum;
                        int iCompleteNum;
                        // Same pattern as IncidentStat14 with four overdue bands instead of two.
                        dt1_14 = this.PubCaller.TWIncident.Incident_Stat15(dr["StartDate"].ToString(), dr["EndDate"].ToString(), dr["PayStateName"].ToString());
                        using (DataTable dt1_14_add = dt1_14.Clone())
                        {
                            if (dt1_14.Rows.Count > 0)
                            {
                                var query = dt1_14.AsEnumerable().GroupBy(o => o["OrganName"]);
                                DataRow drsum1_14 = dt1_14_add.NewRow();
                                drsum1_14["OrganName"] = "全部";
                                drsum1_14["CommName"] = "合计";
                                foreach (var upg in query)
                                {
                                    DataRow drup = dt1_14_add.NewRow();
                                    foreach (var up in upg)
                                    {
                                        DataRow drdd = dt1_14_add.NewRow();
                                        drup["OrganName"] = up["OrganName"].ToString();
                                        drup["CommName"] = "小计";
                                        foreach (DataColumn dtColumn in dt1_14.Columns)
                                        {
                                            drdd[dtColumn.ColumnName] = up[dtColumn.ColumnName].ToString();
                                            switch (dtColumn.ColumnName)
                                            {
                                                case "OrganName":
                                                case "CommName":
                                                case "CommID":
                                                    break;
                                                default:
                                                    iRowsNum = AppGlobal.StrToInt(drsum1_14[dtColumn.ColumnName].ToString());
                                                    iCompleteNum = AppGlobal.StrToInt(drup[dtColumn.ColumnName].ToString());
                                                    drup[dtColumn.ColumnName] = iCompleteNum + AppGlobal.StrToInt(up[dtColumn.ColumnName].ToString());
                                                    drsum1_14[dtColumn.ColumnName] = iRowsNum + AppGlobal.StrToInt(up[dtColumn.ColumnName].ToString());
                                                    break;
                                            }

                                        }
                                        dt1_14_add.Rows.Add(drdd);
                                    }
                                    // One rate per band, completed items over total items, with
                                    // the same zero-denominator rule; 3 completed of 12 gives
                                    // 25.00%.
                                    decimal up0 = 100 * AppGlobal.StrToDec(drup["逾期3060日报事完结条数"].ToString());
                                    int up01 = AppGlobal.StrToInt(drup["逾期3060日报事条数"].ToString());
                                    if (up01 == 0)
                                    {
                                        drup["逾期3060日完结率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["逾期3060日完结率"] = (up0 / up01).ToString("f2") + "%";
                                    }

                                    decimal up1 = 100 * AppGlobal.StrToDec(drup["逾期6190日报事完结条数"].ToString());
                                    int up2 = AppGlobal.StrToInt(drup["逾期6190日报事条数"].ToString());
                                    if (up2 == 0)
                                    {
                                        drup["逾期6190日完结率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["逾期6190日完结率"] = (up1 / up2).ToString("f2") + "%";
                                    }

                                    decimal up3 = 100 * AppGlobal.StrToDec(drup["逾期91180日报事完结条数"].ToString());
                                    int up4 = AppGlobal.StrToInt(drup["逾期91180日报事条数"].ToString());
                                    if (up4 == 0)
                                    {
                                        drup["逾期91180日完结率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["逾期91180日完结率"] = (up3 / up4).ToString("f2") + "%";
                                    }

                                    decimal up5 = 100 * AppGlobal.StrToDec(drup["逾期181日及以上报事完结条数"].ToString());
                                    int up6 = AppGlobal.StrToInt(drup["逾期181日及以上报事条数"].ToString());
                                    if (up6 == 0)
                                    {
                                        drup["逾期181完结率"] = "0.00%";
                                    }
                                    else
                                    {
                                        drup["逾期181完结率"] = (up5 / up6).ToString("f2") + "%";
                                    }

                                    dt1_14_add.Rows.Add(drup);
                                }

                                // The grand total computes the four band rates from the summed
                                // counts.
                                decimal sum0 = 100 * AppGlobal.StrToDec(drsum1_14["逾期3060日报事完结条数"].ToString());
                                int sum01 = AppGlobal.StrToInt(drsum1_14["逾期3060日报事条数"].ToString());
                                if (sum01 == 0)
                                {
                                    drsum1_14["逾期3060日完结率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_14["逾期3060日完结率"] = (sum0 / sum01).ToString("f2") + "%";
                                }

                                decimal sum1 = 100 * AppGlobal.StrToDec(drsum1_14["逾期6190日报事完结条数"].ToString());
                                int sum2 = AppGlobal.StrToInt(drsum1_14["逾期6190日报事条数"].ToString());
                                if (sum2 == 0)
                                {
                                    drsum1_14["逾期6190日完结率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_14["逾期6190日完结率"] = (sum1 / sum2).ToString("f2") + "%";
                                }

                                decimal sum3 = 100 * AppGlobal.StrToDec(drsum1_14["逾期91180日报事完结条数"].ToString());
                                int sum4 = AppGlobal.StrToInt(drsum1_14["逾期91180日报事条数"].ToString());
                                if (sum4 == 0)
                                {
                                    drsum1_14["逾期91180日完结率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_14["逾期91180日完结率"] = (sum3 / sum4).ToString("f2") + "%";
                                }

                                decimal sum5 = 100 * AppGlobal.StrToDec(drsum1_14["逾期181日及以上报事完结条数"].ToString());
                                int sum6 = AppGlobal.StrToInt(drsum1_14["逾期181日及以上报事条数"].ToString());
                                if (sum6 == 0)
                                {
                                    drsum1_14["逾期181完结率"] = "0.00%";
                                }
                                else
                                {
                                    drsum1_14["逾期181完结率"] = (sum5 / sum6).ToString("f2") + "%";
                                }
                                dt1_14_add.Rows.Add(drsum1_14);
                            }
                            else
                            {
                                result = JSONHelper.FromDataTable(dt1_14);
                            }
                            result = JSONHelper.FromDataTable(dt1_14_add);
                        }
                    }                    
                    break;
                
            }
            // Returns whatever the chosen case left in result, an empty string when it set
            // nothing.
            return result;
        }

        /// <summary>
        /// Turns a comma list into a numeric list for the CommID IN clauses, keeping only parts
        /// that parse as long after trimming.
        /// </summary>
        private static string ToNumberList(string value)
        {
            System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
            foreach (string part in value.Split(','))
            {
                long id;
                // long.TryParse drops non-numeric parts and values beyond long's range;
                // id.ToString writes back the parsed number, so "007" becomes "7".
                if (long.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            // With no valid part the text "NULL" is returned, making the clause CommID IN(NULL),
            // which matches no row because a comparison with NULL is never true; input ",x"
            // therefore yields an empty result rather than an empty IN list.
            return ids.Count > 0 ? string.Join(",", ids) : "NULL";
        }
    }
}
