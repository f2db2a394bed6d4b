/*
 * Holds a workflow instance's state and the page's action flags in ViewState, works out which
 * approval buttons the logged-in user gets, and records approval actions through TWOAWorkFlow and
 * a stored procedure. A page sets the connection, instance type, instance id and user codes, then
 * calls WorkFlowInit to fill the flags. An action method only stores a pending operation;
 * SaveWorkFlow later writes it as a flow record and runs the matching callback. Callbacks are
 * found by reflection from ClassName and receive BussId or, if that is empty, InstanceId.
 */
using System;
using System.Data;
using System.Reflection;
using System.Web.UI.WebControls;
using BusinessRule;
using Common;
using KernelDev.DataAccess;

namespace M_Main.UserControl
{
    /// <summary>
    /// 流程控件(WorkFlow、BussListWorkFlow)共用部分：流程实例的状态、操作按钮的可用标志、审批操作与审批记录。
    /// 页面设定 ConnSql、InstanceTypeCode、InstanceId、LoginUserCode、StartUserCode 后调用 WorkFlowInit；
    /// 审批操作(WorkFlowPassCheck 等)记下操作，SaveWorkFlow 写入流程记录；WorkFlowNoticeNowUser 即时通知当前处理人；ClassName 为 Libraries 中的回调类。
    /// </summary>
    public class WorkFlowBase : System.Web.UI.UserControl
    {
        /// <summary>
        /// Optional grid for the approval history; BindRecordSource does nothing while it is null.
        /// </summary>
        protected GridView GridRecord;

        /// <summary>
        /// Every property below goes through these two. An unset key reads as "" and a null
        /// assignment is stored as "", so the comparisons with "" throughout this class never meet
        /// null.
        /// </summary>
        private string Get(string name) { return (string)ViewState[name] ?? ""; }
        private void Set(string name, string value) { ViewState[name] = value ?? ""; }

        public string ConnSql { get { return Get("ConnSql"); } set { Set("ConnSql", value); } }
        public string InstanceTypeCode { get { return Get("InstanceTypeCode"); } set { Set("InstanceTypeCode", value); } }
        public string LoginUserCode { get { return Get("LoginUserCode"); } set { Set("LoginUserCode", value); } }
        public string InstanceId { get { return Get("InstanceId"); } set { Set("InstanceId", value); } }
        public string InstanceInfoId { get { return Get("InstanceInfoId"); } set { Set("InstanceInfoId", value); } }
        public string InstanceTitle { get { return Get("InstanceTitle"); } set { Set("InstanceTitle", value); } }
        public string StartUserCode { get { return Get("StartUserCode"); } set { Set("StartUserCode", value); } }
        public string AdminControl { get { return Get("AdminControl"); } set { Set("AdminControl", value); } }
        public string DealResult { get { return Get("DealResult"); } set { Set("DealResult", value); } }
        public string BussId { get { return Get("BussId"); } set { Set("BussId", value); } }
        public string ClassName { get { return Get("ClassName"); } set { Set("ClassName", value); } }
        public string WorkFlowTypeId { get { return Get("WorkFlowTypeId"); } set { Set("WorkFlowTypeId", value); } }
        public string WorkFlowTypeName { get { return Get("WorkFlowTypeName"); } set { Set("WorkFlowTypeName", value); } }
        public string WorkFlowIsUpdate { get { return Get("WorkFlowIsUpdate"); } set { Set("WorkFlowIsUpdate", value); } }
        public string WorkFlowInfoId { get { return Get("WorkFlowInfoId"); } set { Set("WorkFlowInfoId", value); } }
        public string WorkFlowIsComplete { get { return Get("WorkFlowIsComplete"); } set { Set("WorkFlowIsComplete", value); } }
        public string FlowSort { get { return Get("FlowSort"); } set { Set("FlowSort", value); } }
        public string IsOpr { get { return Get("IsOpr"); } set { Set("IsOpr", value); } }
        public string CheckMethod { get { return Get("CheckMethod"); } set { Set("CheckMethod", value); } }
        public string CheckLevel { get { return Get("CheckLevel"); } set { Set("CheckLevel", value); } }
        public string CheckLevelType { get { return Get("CheckLevelType"); } set { Set("CheckLevelType", value); } }
        public string CheckLevelIsOpr { get { return Get("CheckLevelIsOpr"); } set { Set("CheckLevelIsOpr", value); } }

        /// <summary>
        /// Button flags are "1" when the action is offered and "0" otherwise; WorkFlowInit resets
        /// all six on each call.
        /// </summary>
        public string BtnSaveStartWorkFlow { get { return Get("BtnSaveStartWorkFlow"); } set { Set("BtnSaveStartWorkFlow", value); } }
        public string BtnReadOver { get { return Get("BtnReadOver"); } set { Set("BtnReadOver", value); } }
        public string BtnReturnPrevious { get { return Get("BtnReturnPrevious"); } set { Set("BtnReturnPrevious", value); } }
        public string BtnCheckNoPass { get { return Get("BtnCheckNoPass"); } set { Set("BtnCheckNoPass", value); } }
        public string BtnCheckPass { get { return Get("BtnCheckPass"); } set { Set("BtnCheckPass", value); } }
        public string BtnIsPrint { get { return Get("BtnIsPrint"); } set { Set("BtnIsPrint", value); } }

        /// <summary>流程记录所属的当前节点</summary>
        private string NodeInfoId { get { return Get("NodeInfoId"); } set { Set("NodeInfoId", value); } }
        /// <summary>待写入的审批操作</summary>
        private string PendingState { get { return Get("PendingState"); } set { Set("PendingState", value); } }

        /// <summary>
        /// Numeric form of InstanceId as AppGlobal.StrToInt gives it. It is used in every
        /// TWOAWorkFlow call that takes the instance id.
        /// </summary>
        private int Id { get { return AppGlobal.StrToInt(InstanceId); } }

        /// <summary>
        /// An instance counts as unsaved when its id is empty, "-1" or "0". For such instances
        /// WorkFlowInit, BindRecordSource, WorkFlowNoticeNowUser and the no-operation branch of
        /// SaveWorkFlow skip the database.
        /// </summary>
        private bool IsNew
        {
            get { return InstanceId == "" || InstanceId == "-1" || InstanceId == "0"; }
        }

        /// <summary>
        /// 读流程实例与当前用户的节点，定出各操作按钮是否可用("1"/"0")
        /// </summary>
        public void WorkFlowInit()
        {
            // All flags are cleared first because they live in ViewState; without this, a flag
            // granted on an earlier request would survive into this one.
            BtnSaveStartWorkFlow = "0";
            BtnReadOver = "0";
            BtnReturnPrevious = "0";
            BtnCheckNoPass = "0";
            BtnCheckPass = "0";
            BtnIsPrint = "0";
            // Unsaved instance: only save-and-start is offered, and to any user.
            if (IsNew)
            {
                FlowSort = "0";
                WorkFlowIsComplete = "0";
                BtnSaveStartWorkFlow = "1";
                return;
            }

            DataTable instance = new TWOAWorkFlow(ConnSql).OAWorkFlow_GetWorkFlowInstance_Filter(Id, InstanceTypeCode);
            // Example: InstanceId "25" with no instance row for InstanceTypeCode means the record
            // is saved but its flow has not started. Only the starter, or anyone when
            // StartUserCode is empty, may start it.
            if (instance == null || instance.Rows.Count == 0)
            {
                // 已保存、未启动：发起人可保存并启动
                FlowSort = "0";
                WorkFlowIsComplete = "0";
                BtnSaveStartWorkFlow = (StartUserCode == "" || StartUserCode == LoginUserCode) ? "1" : "0";
                return;
            }
            DataRow ins = instance.Rows[0];
            InstanceInfoId = ins.GetCellValue("InfoId");
            WorkFlowIsComplete = ins.GetCellValue("IsComplete");
            // The instance's flow sort id is taken only when present, so otherwise a value already
            // set by the page stays. A matching user node below can still replace it.
            if (ins.GetCellValue("Tb_WorkFlow_FlowSort_InfoId") != "") WorkFlowInfoId = ins.GetCellValue("Tb_WorkFlow_FlowSort_InfoId");
            // A blank FlowSort on a started instance reads as "1", while new and unstarted
            // instances use "0".
            FlowSort = ins.GetCellValue("FlowSort") == "" ? "1" : ins.GetCellValue("FlowSort");

            // IsComplete "1" or "2" marks a finished flow, which offers no approval actions; any
            // other value searches the nodes.
            if (WorkFlowIsComplete != "1" && WorkFlowIsComplete != "2")
            {
                DataTable nodes = new TWOAWorkFlow(ConnSql).OAWorkFlow_GetWorkFlowNode_Filter(Id, InstanceTypeCode);
                if (nodes != null)
                {
                    foreach (DataRow node in nodes.Rows)
                    {
                        // The first node assigned to the logged-in user that is not yet handled
                        // (IsOpr other than "1") becomes the current node, and its InfoId is what
                        // SaveWorkFlow records against. If there is no such node, the approval
                        // flags stay "0" and NodeInfoId keeps its earlier ViewState value.
                        if (node.GetCellValue("UserCode") != LoginUserCode) continue;
                        if (node.GetCellValue("IsOpr") == "1") continue;
                        NodeInfoId = node.GetCellValue("InfoId");
                        IsOpr = node.GetCellValue("IsOpr");
                        CheckMethod = node.GetCellValue("CheckMethod");
                        CheckLevel = node.GetCellValue("CheckLevel");
                        CheckLevelType = node.GetCellValue("CheckLevelType");
                        CheckLevelIsOpr = node.GetCellValue("CheckLevelIsOpr");
                        if (node.GetCellValue("WorkFlowInfoId") != "") WorkFlowInfoId = node.GetCellValue("WorkFlowInfoId");
                        BtnCheckPass = "1";
                        BtnCheckNoPass = "1";
                        BtnReturnPrevious = "1";
                        BtnReadOver = "1";
                        break;
                    }
                }
            }
            // The print flag depends only on the instance row's InfoId and the user, so it is set
            // whether or not the flow is complete.
            if (InstanceInfoId != "")
            {
                DataTable print = new TWOAWorkFlow(ConnSql).OAWorkFlow_OAWorkFlow_IsHavePrintCheck(AppGlobal.StrToInt(InstanceInfoId), LoginUserCode);
                BtnIsPrint = print != null && print.Rows.Count > 0 ? "1" : "0";
            }
        }

        /// <summary>
        /// 审批记录
        /// </summary>
        public void BindRecordSource()
        {
            if (IsNew || GridRecord == null) return;
            GridRecord.DataSource = new TWOAWorkFlow(ConnSql).OAWorkFlow_GetWorkFlowNodeRecord_Filter(Id, InstanceTypeCode);
            GridRecord.DataBind();
        }

        /// <summary>
        /// 启动流程
        /// </summary>
        public void StartWorkFlow()
        {
            // Starts the flow for Id, then calls the callback's Start method. IsNew is not checked
            // here, so the instance must already be saved.
            new TWOAWorkFlow(ConnSql).OAWorkFlow_OAWorkFlow_StartWorkFlow(Id, InstanceTypeCode);
            CallBack("Start");
        }

        /// <summary>
        /// These methods only store the operation name in PendingState; nothing reaches the
        /// database until SaveWorkFlow. A second call before saving replaces the first, so only the
        /// last operation is written.
        /// </summary>
        public void WorkFlowPassCheck() { PendingState = "审批通过"; }
        public void WorkFlowNoPassCheck() { PendingState = "批退"; }
        public void WorkFlowReturnBack() { PendingState = "退回上一步"; }
        public void WorkFlowReadOver() { PendingState = "阅读完毕"; }
        public void WorkFlowJumpNext() { PendingState = "跳转下一步"; }
        public void WorkFlowDealInfo() { PendingState = "征求意见"; }
        public void WorkFlowCheckLevelOver() { PendingState = "会签完毕"; }

        /// <summary>
        /// 提醒当前处理人：流程中尚未处理的节点(IsOpr 不为 1)的处理人各得一条通知(TWOAWorkFlow.OAWorkFlow_NoticeUser_Insert)
        /// </summary>
        public void WorkFlowNoticeNowUser()
        {
            if (IsNew) return;
            DataTable nodes = new TWOAWorkFlow(ConnSql).OAWorkFlow_GetWorkFlowNode_Filter(Id, InstanceTypeCode);
            if (nodes == null) return;
            foreach (DataRow node in nodes.Rows)
            {
                // Each unhandled node row with a user yields its own notice, so a user holding two
                // such nodes gets two. The text falls back to the flow type name when
                // InstanceTitle is empty.
                if (node.GetCellValue("IsOpr") == "1" || node.GetCellValue("UserCode") == "") continue;
                DBComTables.OAWorkFlow.TbWorkFlowNoticeUser notice = new DBComTables.OAWorkFlow.TbWorkFlowNoticeUser();
                notice.Tb_Sys_User_UserCode = node.GetCellValue("UserCode");
                notice.NoticeContent = "请处理：" + (InstanceTitle != "" ? InstanceTitle : WorkFlowTypeName);
                notice.InstanceId = InstanceId;
                notice.Tb_Dictionary_InstanceType_DictionaryCode = InstanceTypeCode;
                new TWOAWorkFlow(ConnSql).OAWorkFlow_NoticeUser_Insert(ref notice);
            }
        }

        /// <summary>
        /// 保存流程：未有待写操作时写入流程数据；有操作时写入流程记录(处理意见 DealResult)，再按操作调用回调
        /// </summary>
        public void SaveWorkFlow()
        {
            string state = PendingState;
            // No pending operation: a saved instance has its flow data written through
            // InsertWorkFlowData, and an unsaved one does nothing.
            if (state == "")
            {
                if (!IsNew)
                {
                    new TWOAWorkFlow(ConnSql).OAPublicWork_WorkFlow_InsertWorkFlowData(Id, InstanceTypeCode);
                }
                return;
            }
            // Cleared before the write so the same operation is recorded at most once, even if
            // this method runs again or the write throws.
            PendingState = "";

            // The record ties the operation to NodeInfoId from WorkFlowInit, together with the
            // user's comment in DealResult and the current time. The user code, content and state
            // parameters are declared with lengths 20, 1000 and 20.
            DbParamters parms = new DbParamters();
            parms.CommandText = "Proc_WorkFlow_FlowRecord_Insert";
            parms.CommandType = CommandType.StoredProcedure;
            parms.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId,@UserCode,@RecordContent,@OprState,@WorkDate";
            parms.Add("Tb_WorkFlow_FlowNode_InfoId", AppGlobal.StrToInt(NodeInfoId), SqlDbType.Int);
            parms.Add("UserCode", LoginUserCode, 20);
            parms.Add("RecordContent", DealResult, 1000);
            parms.Add("OprState", state, 20);
            parms.Add("WorkDate", DateTime.Now, SqlDbType.DateTime);
            using (DataAccess access = new DataAccess(ConnSql))
            {
                access.DataTable(parms);
            }

            // Only pass, reject and return-to-previous trigger callbacks. Read-over, jump-next,
            // consult and countersign-complete are recorded without one.
            switch (state)
            {
                case "审批通过":
                    CallBack("CheckPass");
                    // The instance is read again after the pass is recorded. If IsComplete is then
                    // "1" or "2", Complete runs after CheckPass, and WorkFlowIsComplete keeps the
                    // new value.
                    DataTable instance = new TWOAWorkFlow(ConnSql).OAWorkFlow_GetWorkFlowInstance_Filter(Id, InstanceTypeCode);
                    if (instance != null && instance.Rows.Count > 0)
                    {
                        WorkFlowIsComplete = instance.Rows[0].GetCellValue("IsComplete");
                        if (WorkFlowIsComplete == "1" || WorkFlowIsComplete == "2") CallBack("Complete");
                    }
                    break;
                case "批退":
                    CallBack("CheckNoPass");
                    break;
                case "退回上一步":
                    CallBack("Reject");
                    break;
            }
        }

        /// <summary>
        /// ClassName 所指的 Libraries 回调类(OACallBack)的方法，以业务 Id(BussId，无则 InstanceId)调用
        /// </summary>
        private void CallBack(string method)
        {
            if (ClassName == "") return;
            // Example: ClassName "OACallBack" resolves "Libraries.OACallBack, Libraries". An empty
            // ClassName, a type that is not found, or no public method taking one string each make
            // the call do nothing.
            Type type = Type.GetType("Libraries." + ClassName + ", Libraries");
            if (type == null) return;
            // A new instance is created for each callback, which needs a public parameterless
            // constructor. Exceptions thrown inside the callback reach the caller wrapped in
            // TargetInvocationException.
            object target = Activator.CreateInstance(type);
            MethodInfo mi = type.GetMethod(method, new[] { typeof(string) });
            if (mi != null) mi.Invoke(target, new object[] { BussId != "" ? BussId : InstanceId });
        }
    }
}
