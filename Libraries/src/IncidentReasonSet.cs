/*
 * Backs the incident reason settings screens: Operate takes an operation name and a one-row
 * DataTable of form values, then passes them to one private handler. Handlers read optional
 * columns from row 0, using an empty string for any absent column, then build table objects or SQL
 * filter fragments and call VelneRo, TWIncident or BaseGetData on Bp.LoginSQLConnStr. Read
 * handlers return EasyUI grid or tree JSON. Most write handlers return "true|message" or
 * "false|exception text", while the detail-reason save returns the refreshed tree. Saving a
 * general reason writes its role lists through SaveReasonRole before the reason row itself.
 */
using DBComTables.Incident;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// Operate, the PubInfo override, is this class's only public method; every handler below is
    /// private and reached only through its switch.
    /// </summary>
    public class IncidentReasonSet : PubInfo
    {
        /// <summary>
        /// 所有操作入口
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays empty when OpType matches no case, so an unknown operation name returns an
            // empty string, not an error.
            string str = "";
            EasyUiTree easyUiTree = new EasyUiTree();
            DataSet dataSet = new DataSet();
            // Indexing row 0 here throws on a DataTable with no rows before any case runs, so
            // every operation needs at least one row, including GetReasonDetailsBrowerTree, which
            // never reads Data.
            DataRow dataRow = Data.Rows[0];
            StringBuilder reserve_where = new StringBuilder();
            // OpType must match a case label exactly, including case; each label is routed to the
            // handler of the same name.
            switch (OpType)
            {
                case "GetReasonGeneralBrowerData"://通用原因信息
                    str = GetReasonGeneralBrowerData(Data);
                    break;
                case "SaveReasonGeneralBrowerData"://通用原因信息
                    str =SaveReasonGeneralBrowerData(Data);
                    break;
                case "DeleteReasonGeneralBrowerData"://通用原因信息
                    str =DeleteReasonGeneralBrowerData(Data);
                    break;
                case "DeleteTaskLevelMainBrowerData"://报事级别
                    str = DeleteTaskLevelMainBrowerData(Data);
                    break;
                case "GetIncidentReplyBrowerData"://回复比例设置
                    str= GetIncidentReplyBrowerData(Data);
                    break;
                case "SaveIncidentReplyBrowerData"://回复比例设置
                    str = SaveIncidentReplyBrowerData(Data);
                    break;
                case "DeleteIncidentReplyBrowerData"://回复比例设置
                    str = DeleteIncidentReplyBrowerData(Data);
                    break;
                case "GetReasonDetailsBrowerTree": //明细原因设置
                    str = GetReasonDetailsBrowerTree();
                    break;
                case "GetReasonDetailsBrowerTreeItem":
                    str = GetReasonDetailsBrowerTreeItem(Data);
                    break;
                case "SaveReasonDetailsBrower":
                    str =SaveReasonDetailsBrower(Data);
                    break;
            }

            return str;
        }

        /// <summary>
        /// 获取通用原因信息数据
        /// </summary>
        private string GetReasonGeneralBrowerData(DataTable Data)
        {
            // Only row 0 is read. The Sea* filter columns are optional, but page and rows are read
            // unconditionally further down, and this handler has no try block, so a request
            // lacking either column throws out through Operate.
            DataRow dr = Data.Rows[0];

            string InfoContent = "";//查询条件报事摘要
            if (Data.Columns.Contains("SeaInfoContent"))
            {
                InfoContent = dr["SeaInfoContent"].ToString();
            }

            string SeaScope = "";//查询条件适用范围
            if (Data.Columns.Contains("SeaScope"))
            {
                SeaScope = dr["SeaScope"].ToString();
            }

            string SeaIsFastDeal = "";//查询条件是否快速处理
            if (Data.Columns.Contains("SeaIsFastDeal"))
            {
                SeaIsFastDeal = dr["SeaIsFastDeal"].ToString();
            }

            string SeaIsComplaint = "";//查询条件是否投诉
            if (Data.Columns.Contains("SeaIsComplaint"))
            {
                SeaIsComplaint = dr["SeaIsComplaint"].ToString();
            }

            // The base condition keeps only reasons whose ReasonSortCode is exactly four
            // characters long; every search filter below is appended to it with " and".
            string sql = " and Len(ReasonSortCode)=4";

            // Each non-empty filter adds one more clause, and single quotes are doubled so the
            // value stays inside its SQL literal, e.g. it's becomes 'it''s'.
            if (!string.IsNullOrEmpty(InfoContent))
            {
                // Wrapped in % on both sides, so the summary matches anywhere in InfoContent; a %
                // or _ typed by the user also acts as a LIKE wildcard.
                sql += " and InfoContent like '%" + InfoContent.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(SeaIsComplaint))
            {
                sql += " and IsComplaint ='" + SeaIsComplaint.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(SeaIsFastDeal))
            {
                sql += " and IsFastDeal = '" + SeaIsFastDeal.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(SeaScope))
            {
                sql += " and Scope='" + SeaScope.Replace("'", "''") + "'";
            }
            int pageCount;
            int totalCount;
            string view = "View_Incident_Reason_Filter";
            // page and rows go through Convert.ToInt32, so "2" and "20" ask for the second page of
            // twenty rows; a blank or non-numeric value throws FormatException here.
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "Scope", 1, view, "ReasonCode");

            // The DataSet from GetList is turned into EasyUI datagrid JSON for the caller.
            return Libraries.JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// 保存通用原因信息数据
        /// </summary>
        private string SaveReasonGeneralBrowerData(DataTable dt)
        {
            // Starts as the edit message and is replaced on insert or on an exception, so the
            // caller always gets a status before "|" and a message after it.
            string result = "true|编辑成功";
            try
            {
                DataRow dr = dt.Rows[0];

                string ReasonCode = "";//原因编码
                if (dt.Columns.Contains("ReasonCode"))
                {
                    ReasonCode = dr["ReasonCode"].ToString();
                }

                // A missing or empty ReasonCode means a new record: with ReasonCode "" the type
                // becomes insert and a fresh GUID becomes the key; any non-empty code is treated
                // as an edit of that code.
                string type = "edite";
                if (string.IsNullOrEmpty(ReasonCode))
                {
                    type = "insert";
                    // The GUID is created before SaveReasonRole runs so that new role rows and the
                    // new reason row share the same ReasonCode.
                    ReasonCode = Guid.NewGuid().ToString();
                    result = "true|新增成功";
                }

                string InfoContent = "";//报事摘要
                if (dt.Columns.Contains("InfoContent"))
                {
                    InfoContent = dr["InfoContent"].ToString();
                }

                string IsComplaint = "";//是否投诉
                if (dt.Columns.Contains("IsComplaint"))
                {
                    IsComplaint = dr["IsComplaint"].ToString();
                }

                string IsFastDeal = "";//是否是快速处理
                if (dt.Columns.Contains("IsFastDeal"))
                {
                    IsFastDeal = dr["IsFastDeal"].ToString();
                }

                string Scope = "";//适用范围
                if (dt.Columns.Contains("Scope"))
                {
                    Scope = dr["Scope"].ToString();
                }

                string Memo = "";//备注
                if (dt.Columns.Contains("Memo"))
                {
                    Memo = dr["Memo"].ToString();
                }

                string OrderNo = "";//排序
                // The form's Sort column is held in OrderNo and assigned to main.Sort below.
                if (dt.Columns.Contains("Sort"))
                {
                    OrderNo = dr["Sort"].ToString();
                }

                string AjiedanRoleCodeList = "";//甲接单
                if (dt.Columns.Contains("AjiedanRoleCodeList"))
                {
                    AjiedanRoleCodeList = dr["AjiedanRoleCodeList"].ToString();
                }

                string BjiedanRoleCodeList = "";//乙接单
                if (dt.Columns.Contains("BjiedanRoleCodeList"))
                {
                    BjiedanRoleCodeList = dr["BjiedanRoleCodeList"].ToString();
                }

                string AfenpaiRoleCodeList = "";//甲指派
                if (dt.Columns.Contains("AfenpaiRoleCodeList"))
                {
                    AfenpaiRoleCodeList = dr["AfenpaiRoleCodeList"].ToString();
                }

                string BfenpaiRoleCodeList = "";//乙指派
                if (dt.Columns.Contains("BfenpaiRoleCodeList"))
                {
                    BfenpaiRoleCodeList = dr["BfenpaiRoleCodeList"].ToString();
                }

                string AchuliRoleCodeList = "";//甲处理
                if (dt.Columns.Contains("AchuliRoleCodeList"))
                {
                    AchuliRoleCodeList = dr["AchuliRoleCodeList"].ToString();
                }

                string BchuliRoleCodeList = "";//乙处理
                if (dt.Columns.Contains("BchuliRoleCodeList"))
                {
                    BchuliRoleCodeList = dr["BchuliRoleCodeList"].ToString();
                }

                string NoPayRoleCodeList = "";//甲是否收费前人员
                if (dt.Columns.Contains("NoPayRoleCodeList"))
                {
                    NoPayRoleCodeList = dr["NoPayRoleCodeList"].ToString();
                }

                string YesPayRoleCodeList = "";//甲是否收费后人员
                if (dt.Columns.Contains("YesPayRoleCodeList"))
                {
                    YesPayRoleCodeList = dr["YesPayRoleCodeList"].ToString();
                }


                // Roles are written before the reason row. If a role insert throws, the reason is
                // never written; if the reason write throws, role rows already stored remain,
                // because these are separate calls.
                SaveReasonRole(AjiedanRoleCodeList, BjiedanRoleCodeList, AfenpaiRoleCodeList, BfenpaiRoleCodeList, AchuliRoleCodeList, BchuliRoleCodeList, NoPayRoleCodeList, YesPayRoleCodeList, ReasonCode, type);//报事处理角色

                TbIncidentReason main = new TbIncidentReason();
                main.ReasonCode = ReasonCode;
                main.IsComplaint = IsComplaint;
                main.IsFastDeal = IsFastDeal;
                main.Scope = Scope;
                main.Memo = Memo;
                main.InfoContent = InfoContent;
                // Sort is converted through AppGlobal.StrToInt; the string fields above are copied
                // as read, with an empty string for absent columns.
                main.Sort = AppGlobal.StrToInt(OrderNo);
                main.IsDelete = 0;
                // Only the two values set above can occur, so exactly one of insert or update
                // runs.
                switch (type)
                {

                    case "insert":
                        new VelneRo(Bp.LoginSQLConnStr).Incident_Reason_Insert(ref main);
                        break;
                    case "edite":
                        new VelneRo(Bp.LoginSQLConnStr).Incident_Reason_Update(ref main);
                        break;
                }

            }
            catch (Exception ex)
            {
                // The full exception text, including its stack trace, is returned after "false|"
                // for the caller to show.
                result = "false|" + ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// 删除通用原因信息数据
        /// </summary>
        private string DeleteReasonGeneralBrowerData(DataTable dt)
        {
            string result = "true|删除成功";
            try
            {
                DataRow dr = dt.Rows[0];

                string ReasonCode = "";//ID
                if (dt.Columns.Contains("ReasonCode"))
                {
                    ReasonCode = dr["ReasonCode"].ToString();
                }
                // Looks for any task whose BigReasonCode equals this reason's code; the code is
                // quote-doubled before being placed in the filter.
                DBComTables.Incident.TbIncidentTask task = new TbIncidentTask();
                task.SQLEx = " and BigReasonCode='" + ReasonCode.Replace("'", "''") + "'";
                DataTable dtTask = new TWIncident(Bp.LoginSQLConnStr).TaskFilter(ref task);
                // Deletes only when no task uses the reason. With no ReasonCode column the code is
                // "", so the lookup and delete both use an empty code.
                if (dtTask.Rows.Count == 0)
                {
                    new VelneRo(Bp.LoginSQLConnStr).Incident_Reason_Delete(ReasonCode);
                }
                else
                {
                    // The status prefix stays "true" when deletion is refused; only the message
                    // text differs from the success case.
                    result = "true|" + "报事原因已在报事中使用，无法删除!";
                }

            }
            catch (Exception ex)
            {
                result = "false|" + ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// 删除表【报事级别】的数据
        /// </summary>
        private string DeleteTaskLevelMainBrowerData(DataTable dt)
        {
            // Unlike the general reason delete, no task-usage check is made before the level
            // reason is removed.
            string result = "true|删除成功";
            try
            {
                DataRow dr = dt.Rows[0];

                string ReasonCode = "";//ID
                if (dt.Columns.Contains("ReasonCode"))
                {
                    ReasonCode = dr["ReasonCode"].ToString();
                }

                // The key is read from the ReasonCode column and handed to the level-reason delete
                // as is.
                new VelneRo(Bp.LoginSQLConnStr).Incident_TaskLevelReason_Delete(ReasonCode);

            }
            catch (Exception ex)
            {
                result = "false|" + ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// 保存通用原因处理角色数据
        /// </summary>
        private void SaveReasonRole(string AjiedanRoleCodeList, string BjiedanRoleCodeList, string AfenpaiRoleCodeList, string BfenpaiRoleCodeList, string AchuliRoleCodeList, string BchuliRoleCodeList, string NoPayRoleCodeList, string YesPayRoleCodeList, string ReasonCode,string type)
        {
            // True when at least one of the eight role lists is non-empty.
            bool IsEdite = AjiedanRoleCodeList != "" || BjiedanRoleCodeList != "" || AfenpaiRoleCodeList != "" || BfenpaiRoleCodeList != "" || AchuliRoleCodeList != "" || BchuliRoleCodeList != "" | NoPayRoleCodeList != "" || YesPayRoleCodeList != "";
            // On edit with any list supplied, every existing role of the reason is removed and
            // only the supplied lists are re-inserted. A list sent empty therefore loses its
            // roles, while an edit with all eight empty keeps the old roles untouched.
            if (type == "edite" && IsEdite)
            {
                new VelneRo(Bp.LoginSQLConnStr).Incident_ReasonRole_DeleteAll(ReasonCode);//先删除处理角色
            }
            //甲方接单角色
            if (!string.IsNullOrEmpty(AjiedanRoleCodeList))
            {
                // Lists are comma-separated role codes: "r1,r2" inserts two rows. Split keeps
                // empty entries, so "r1,,r2" yields three rows, one with an empty RoleCode.
                string[] aj = AjiedanRoleCodeList.Split(',');
                for (int i = 0; i < aj.Length; i++)
                {
                    TbIncidentReasonRole main = new TbIncidentReasonRole();
                    // Each role row gets its own GUID as DealCode, so repeated codes in a list
                    // create separate rows.
                    main.DealCode = Guid.NewGuid().ToString();
                    main.ReasonCode = ReasonCode;
                    // TypeCode tells which list a row came from. The blocks below repeat this loop
                    // with bj, af, bf, ac, bc, noht and yesht for the other seven lists.
                    main.TypeCode = "aj";
                    main.RoleCode = aj[i];
                    main.IsDelete = 0;
                    new VelneRo(Bp.LoginSQLConnStr).Incident_ReasonRole_Insert(ref main);
                }
            }

            //乙方接单角色
            if (!string.IsNullOrEmpty(BjiedanRoleCodeList))
            {
                // Same loop as above, storing rows under TypeCode bj.
                string[] aj = BjiedanRoleCodeList.Split(',');
                for (int i = 0; i < aj.Length; i++)
                {
                    TbIncidentReasonRole main = new TbIncidentReasonRole();
                    main.DealCode = Guid.NewGuid().ToString();
                    main.ReasonCode = ReasonCode;
                    main.TypeCode = "bj";
                    main.RoleCode = aj[i];
                    main.IsDelete = 0;
                    new VelneRo(Bp.LoginSQLConnStr).Incident_ReasonRole_Insert(ref main);
                }
            }

            //甲方指派角色
            if (!string.IsNullOrEmpty(AfenpaiRoleCodeList))
            {
                // Same loop, TypeCode af.
                string[] aj = AfenpaiRoleCodeList.Split(',');
                for (int i = 0; i < aj.Length; i++)
                {
                    TbIncidentReasonRole main = new TbIncidentReasonRole();
                    main.DealCode = Guid.NewGuid().ToString();
                    main.ReasonCode = ReasonCode;
                    main.TypeCode = "af";
                    main.RoleCode = aj[i];
                    main.IsDelete = 0;
                    new VelneRo(Bp.LoginSQLConnStr).Incident_ReasonRole_Insert(ref main);
                }
            }

            //乙方指派角色
            if (!string.IsNullOrEmpty(BfenpaiRoleCodeList))
            {
                string[] aj = BfenpaiRoleCodeList.Split(',');
                for (int i = 0; i < aj.Length; i++)
                {
                    TbIncidentReasonRole main = new TbIncidentReasonRole();
                    main.DealCode = Guid.NewGuid().ToString();
                    main.ReasonCode = ReasonCode;
                    main.TypeCode = "bf";
                    main.RoleCode = aj[i];
                    main.IsDelete = 0;
                    new VelneRo(Bp.LoginSQLConnStr).Incident_ReasonRole_Insert(ref main);
                }
            }

            //甲方处理角色
            if (!string.IsNullOrEmpty(AchuliRoleCodeList))
            {
                // Same loop, TypeCode ac.
                string[] aj = AchuliRoleCodeList.Split(',');
                for (int i = 0; i < aj.Length; i++)
                {
                    TbIncidentReasonRole main = new TbIncidentReasonRole();
                    main.DealCode = Guid.NewGuid().ToString();
                    main.ReasonCode = ReasonCode;
                    main.TypeCode = "ac";
                    main.RoleCode = aj[i];
                    main.IsDelete = 0;
                    new VelneRo(Bp.LoginSQLConnStr).Incident_ReasonRole_Insert(ref main);
                }
            }

            //乙方处理角色
            if (!string.IsNullOrEmpty(BchuliRoleCodeList))
            {
                string[] aj = BchuliRoleCodeList.Split(',');
                for (int i = 0; i < aj.Length; i++)
                {
                    TbIncidentReasonRole main = new TbIncidentReasonRole();
                    main.DealCode = Guid.NewGuid().ToString();
                    main.ReasonCode = ReasonCode;
                    main.TypeCode = "bc";
                    main.RoleCode = aj[i];
                    main.IsDelete = 0;
                    new VelneRo(Bp.LoginSQLConnStr).Incident_ReasonRole_Insert(ref main);
                }
            }

            //甲方收费前人员
            if (!string.IsNullOrEmpty(NoPayRoleCodeList))
            {
                // Same loop, TypeCode noht.
                string[] aj = NoPayRoleCodeList.Split(',');
                for (int i = 0; i < aj.Length; i++)
                {
                    TbIncidentReasonRole main = new TbIncidentReasonRole();
                    main.DealCode = Guid.NewGuid().ToString();
                    main.ReasonCode = ReasonCode;
                    main.TypeCode = "noht";
                    main.RoleCode = aj[i];
                    main.IsDelete = 0;
                    new VelneRo(Bp.LoginSQLConnStr).Incident_ReasonRole_Insert(ref main);
                }
            }

            //甲方收费后人员
            if (!string.IsNullOrEmpty(YesPayRoleCodeList))
            {
                // Same loop, TypeCode yesht.
                string[] aj = YesPayRoleCodeList.Split(',');
                for (int i = 0; i < aj.Length; i++)
                {
                    TbIncidentReasonRole main = new TbIncidentReasonRole();
                    main.DealCode = Guid.NewGuid().ToString();
                    main.ReasonCode = ReasonCode;
                    main.TypeCode = "yesht";
                    main.RoleCode = aj[i];
                    main.IsDelete = 0;
                    new VelneRo(Bp.LoginSQLConnStr).Incident_ReasonRole_Insert(ref main);
                }
            }
        }

        /// <summary>
        /// 获取回复比例设置
        /// </summary>
        private string GetIncidentReplyBrowerData(DataTable Data)
        {
            // Only page and rows are read from the request; there are no search filters for reply
            // settings.
            DataRow dr = Data.Rows[0];

            // A blank condition, so the paged query covers every reply setting.
            string sql = " ";

            int pageCount;
            int totalCount;
            // Both paging values must be numeric or Convert.ToInt32 throws; no try block surrounds
            // this handler.
            DataTable List = new VelneRo(Bp.LoginSQLConnStr).Incident_TaskReply_CutPage(out pageCount, out totalCount, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()));

            // totalCount is passed alongside the page rows so the EasyUI grid can show the full
            // record count and page count.
            return Libraries.JSONHelper.DataTableToEasyUiJson(totalCount, List);
        }

        /// <summary>
        /// 保存【回复比例设置】
        /// </summary>
        private string SaveIncidentReplyBrowerData(DataTable Data)
        {
            string result = "true|编辑成功";
            try
            {
                DataRow dr = Data.Rows[0];

                string ReplyID = "";//编码
                if (Data.Columns.Contains("ReplyID"))
                {
                    ReplyID = dr["ReplyID"].ToString();
                }

                // Same insert-or-edit choice as the general reason save: an empty or missing
                // ReplyID creates a new GUID key and switches the message to the insert text.
                string type = "edite";
                if (string.IsNullOrEmpty(ReplyID))
                {
                    type = "insert";
                    ReplyID = Guid.NewGuid().ToString();
                    result = "true|新增成功";
                }

                string ReplyCount = "";//回复量
                if (Data.Columns.Contains("ReplyCount"))
                {
                    ReplyCount = dr["ReplyCount"].ToString();
                }

                string ReplyHours = "";//回复时间
                if (Data.Columns.Contains("ReplyHours"))
                {
                    ReplyHours = dr["ReplyHours"].ToString();
                }

                TbIncidentTaskReply main = new TbIncidentTaskReply();
                main.ReplyID = ReplyID;
                // ReplyCount and ReplyHours arrive as text and are converted through
                // AppGlobal.StrToInt before saving.
                main.ReplyCount =AppGlobal.StrToInt( ReplyCount);
                main.ReplyHours = AppGlobal.StrToInt(ReplyHours);
                switch (type)
                {
                    case "insert":
                        new VelneRo(Bp.LoginSQLConnStr).Incident_TaskReply_Insert(ref main);
                        break;
                    case "edite":
                        new VelneRo(Bp.LoginSQLConnStr).Incident_TaskReply_Update(ref main);
                        break;
                }

            }
            catch (Exception ex)
            {
                result = "false|" + ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// 删除【回复比例设置】
        /// </summary>
        private string DeleteIncidentReplyBrowerData(DataTable dt)
        {
            string result = "true|删除成功";
            try
            {
                DataRow dr = dt.Rows[0];

                string ReplyID = "";//ID
                if (dt.Columns.Contains("ReplyID"))
                {
                    ReplyID = dr["ReplyID"].ToString();
                }
                // Deleted directly by ReplyID with no usage check; a missing ReplyID column passes
                // an empty ID.
                new VelneRo(Bp.LoginSQLConnStr).Incident_TaskReply_Delete(ReplyID);

            }
            catch (Exception ex)
            {
                result = "false|" + ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// 获取明细原因的树列表
        /// </summary>
        private string GetReasonDetailsBrowerTree()
        {
            TbIncidentReason main = new TbIncidentReason();
            // SQLEx carries only an ORDER BY, so every reason is returned, sorted by Sort and then
            // by Scope.
            main.SQLEx = " Order by Sort ASC,Scope ASC";
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Incident_Reason_Filter(ref main);
            // The ordered rows are handed to AppGlobal.FromDataTable, with null as the second
            // argument, to produce the tree JSON returned to the caller.
            string str = AppGlobal.FromDataTable(dt, null);
            return str;
        }

        /// <summary>
        /// 获取选中的明细原因的树节点的资料
        /// </summary>
        private string GetReasonDetailsBrowerTreeItem(DataTable Data)
        {
            // Returned as is when no code is given or no reason matches it.
            string result = "{\"Result\":\"False\"}";
            try
            {
                DataRow dr = Data.Rows[0];

                // The indexer throws if the ReasonSortCode column is absent, and that lands in the
                // catch below. A database null comes back as DBNull, whose ToString is empty, so
                // the empty-string check also rejects it.
                object ReasonSortCode = dr["ReasonSortCode"];
                if (ReasonSortCode != null && !string.IsNullOrEmpty(ReasonSortCode.ToString()))
                {
                    DBComTables.Incident.TbIncidentReason main = new DBComTables.Incident.TbIncidentReason();
                    // Matches the exact sort code, with single quotes doubled inside the literal.
                    main.SQLEx = " and ReasonSortCode='" + ReasonSortCode.ToString().Replace("'", "''") + "'";
                    System.Data.DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Incident_Reason_Filter(ref main);
                    // Only a non-empty result replaces the default; all matched rows are
                    // serialized, not just the first.
                    if (dt.Rows.Count > 0)
                    {
                        result = Libraries.JSONHelper.FromDataTableJson(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is returned without a "false|" prefix, unlike the save and
                // delete handlers.
                result = ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// 保存明细原因-基本信息编辑面板
        /// </summary>
        private string SaveReasonDetailsBrower(DataTable Data)
        {
            // This handler has no try block, so a failed read or write escapes through Operate
            // instead of returning a status string.
            DataRow dr = Data.Rows[0];

            string Memo = "";//备注
            if (Data.Columns.Contains("Memo"))
            {
                Memo = dr["Memo"].ToString();
            }

            string InfoContent = "";//明细原因
            if (Data.Columns.Contains("InfoContent"))
            {
                InfoContent = dr["InfoContent"].ToString();
            }

            string ReasonSortCode = "";//编号
            if (Data.Columns.Contains("ReasonSortCode"))
            {
                ReasonSortCode = dr["ReasonSortCode"].ToString();
            }

            string IsOralAssign = "";//处理方式
            if (Data.Columns.Contains("IsOralAssign"))
            {
                IsOralAssign = dr["IsOralAssign"].ToString();
            }

            string DealHours = "";//处理时限
            if (Data.Columns.Contains("DealHours"))
            {
                DealHours = dr["DealHours"].ToString();
            }

            string CompanyWarrantyPeriod = "";//公司保修期
            if (Data.Columns.Contains("CompanyWarrantyPeriod"))
            {
                CompanyWarrantyPeriod = dr["CompanyWarrantyPeriod"].ToString();
            }

            string ReasonCode = "";//原因编码
            if (Data.Columns.Contains("ReasonCode"))
            {
                ReasonCode = dr["ReasonCode"].ToString();
            }

            string IndustryWarrantyPeriod = "";//厂家保修期
            if (Data.Columns.Contains("IndustryWarrantyPeriod"))
            {
                IndustryWarrantyPeriod = dr["IndustryWarrantyPeriod"].ToString();
            }

            string CompanyRepairPeriod = "";//公司维修期
            if (Data.Columns.Contains("CompanyRepairPeriod"))
            {
                CompanyRepairPeriod = dr["CompanyRepairPeriod"].ToString();
            }

            string IndustryRepairPeriod = "";//厂家维修期
            if (Data.Columns.Contains("IndustryRepairPeriod"))
            {
                IndustryRepairPeriod = dr["IndustryRepairPeriod"].ToString();
            }

            string Sort = "";//排序
            if (Data.Columns.Contains("Sort"))
            {
                Sort = dr["Sort"].ToString();
            }

            // OPtype comes from the client and selects the write below; it is compared against
            // "insert" and "edit" exactly.
            string OPtype = "";
            if (Data.Columns.Contains("OPtype"))
            {
                OPtype = dr["OPtype"].ToString();
            }

            DBComTables.Incident.TbIncidentReason main = new DBComTables.Incident.TbIncidentReason();
            main.Memo = Memo;
            main.InfoContent = InfoContent;
            main.ReasonSortCode = ReasonSortCode;
            main.IsOralAssign = IsOralAssign;
            // The numeric fields (hours, warranty and repair periods, sort) all arrive as text and
            // are converted with AppGlobal.StrToInt.
            main.DealHours = AppGlobal.StrToInt(DealHours);
            main.CompanyWarrantyPeriod = AppGlobal.StrToInt(CompanyWarrantyPeriod);
            main.ReasonCode = ReasonCode;
            main.IndustryWarrantyPeriod = AppGlobal.StrToInt(IndustryWarrantyPeriod);
            main.CompanyRepairPeriod = AppGlobal.StrToInt(CompanyRepairPeriod);
            main.IndustryRepairPeriod = AppGlobal.StrToInt(IndustryRepairPeriod);
            main.Sort = AppGlobal.StrToInt(Sort);

            // Any other OPtype, including a missing one, writes nothing but still returns the
            // tree.
            switch (OPtype)
            {
                case "insert":

                    // On insert, any ReasonCode sent by the client is replaced by a new GUID
                    // before the row is written.
                    main.ReasonCode = Guid.NewGuid().ToString();
                    new VelneRo(Bp.LoginSQLConnStr).Incident_Reason_Insert(ref main);
                    break;

                case "edit":

                    new VelneRo(Bp.LoginSQLConnStr).Incident_Reason_Update(ref main);
                    break;

            }
            // Returns the whole reason tree, sorted by Sort and Scope, rather than a status
            // string, so the client can reload the tree after saving.
            return GetReasonDetailsBrowerTree();
        }

        
    }
}
