/*
 * Routes supervision requests by operation name and returns each handler's string reply. Operate
 * takes the first row of the incoming DataTable and runs Help.CheckParamSensitiveSqlFilter over
 * it; if that returns text, the request fails with a ResultMsg and no handler runs. Otherwise a
 * switch on OpType calls one handler with that row. Most handlers copy row columns into
 * SqlParameter arrays and run a stored procedure through DbHelperSQLP.RunProcedureEQ. They reply
 * with EasyUI grid, tree or plain JSON, the first cell of the result, or an empty string after
 * writes. Task-execution handlers first point the shared SQLConnStr field at a per-community
 * connection from the row's CommId, most other handlers use PubConstant.PrivateConnectionString,
 * and several picker handlers build WHERE text for list helpers instead of calling a procedure.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using ELBELIA.BLL;
using ELBELIA.Model;
using ELBELIA.DBUtility;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;

using ELBELIA.BLL.Sys;
using ELBELIA.Model.Sys;

using ELBELIA.BLL.HSPR;
using ELBELIA.Model.HSPR;

using BusinessRule;
using DBComTables;
using DBComTables.Sys;
using System.Web.Security;
using System.Linq;
using TWTools;
using DapperExtensions;
using Dapper;
using System.Transactions;
using System.Data.OleDb;

namespace Libraries
{
    /// <summary>
    /// Overrides PubInfo.Operate. Holds a BasePage in bp, which supplies the login user code and
    /// name and resolves per-community connections through GetBurstConnection. SQLConnStr is
    /// instance state; each handler that uses it assigns it at its start, so no value carries over
    /// from an earlier call into the query.
    /// </summary>
    public class CSSupervision : PubInfo
    {
        /// <summary>
        /// Reads only Data.Rows[0], so an empty table makes that indexer throw before any
        /// filtering. The reply comes straight from the chosen handler, so its shape (grid JSON,
        /// tree JSON, one cell or an empty string) depends on the operation. An OpType that matches
        /// no case leaves Result empty, and that empty string is returned.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            //操作类型
            string Result = "";
            //数据参数
            DataSet ds = new DataSet();
            // Every case passes this same row, so the columns a caller must send depend on the
            // operation. A handler that indexes a column the table lacks throws ArgumentException
            // from the DataRow indexer.
            DataRow Row = Data.Rows[0];
            ////数据过滤
            string checkSql = Help.CheckParamSensitiveSqlFilter(Row);
            // Any non-empty text from the filter ends the request with a failure ResultMsg
            // carrying that text, so no handler or procedure runs.
            if (!string.IsNullOrEmpty(checkSql))
            {
                return ResultMsg(false, checkSql, "");
            }

            // Case labels are compared exactly and case-sensitively. A misspelled operation name
            // gets an empty string back rather than an error.
            switch (OpType)
            {
                //获取数据字典列表
                case "GetDictionaryList":
                    Result = GetDictionaryList(Row);
                    break;
                //获取数据字典详情
                case "GetDictionaryInfo":
                    Result = GetDictionaryInfo(Row);
                    break;
                //保存数据字典
                case "SaveDictionary":
                    Result = SaveDictionary(Row);
                    break;
                //根据dtype获取数据字典信息
                case "GetDictionaryByDType":
                    Result = GetDictionaryByDType(Row);
                    break;

                //获取检查类型列表
                case "GetCheckTypeList":
                    Result = GetCheckTypeList(Row);
                    break;
                //获取检查类型详情
                case "GetCheckTypeInfo":
                    Result = GetCheckTypeInfo(Row);
                    break;
                //检查标准是否可设置
                case "CheckStandardCanSet":
                    Result = CheckStandardCanSet(Row);
                    break;
                //检查类型是否可编辑
                case "CheckTypeCanEdit":
                    Result = CheckTypeCanEdit(Row);
                    break;
                // The plan and presentation examine lists take only CheckTypeId and are not paged.
                case "GetPlanExamineList":
                    Result = GetPlanExamineList(Row);
                    break; 
                case "GetPresentationExamineList":
                    Result = GetPresentationExamineList(Row);
                    break;
                //保存检查类型
                case "SaveCheckType":
                    Result = SaveCheckType(Row);
                    break;
                //查询检查类型
                case "BindCheckType":
                    Result = BindCheckType(Row);
                    break;
                //查询检查类型_根据检查计划可制定人员角色筛选
                case "BindCheckType_ByPlanCompilation":
                    Result = BindCheckType_ByPlanCompilation(Row);
                    break;
                //获取检查标准列表
                case "GetCheckStandardList":
                    Result = GetCheckStandardList(Row);
                    break;
                //从达标检查选择引用检查标准列表
                case "SelCheckStandard":
                    Result = SelCheckStandard(Row);
                    break;
                //检查标准是否可编辑
                case "CheckStandardCanEdit":
                    Result = CheckStandardCanEdit(Row);
                    break;
                //引用检查标准
                case "QuoteCheckStandard":
                    Result = QuoteCheckStandard(Row);
                    break;
                //从达标检查复制引用检查标准列表
                case "ReloadScore_Bz":
                    Result = ReloadScore_Bz(Row);
                    break;
                //检查标准管理加载
                case "CheckStandard_LoadCombobox":
                    Result = CheckStandard_LoadCombobox(Row);
                    break;
                //获取评分类型列表
                case "GetScoreTypeList":
                    Result = GetScoreTypeList(Row);
                    break;
                //获取评分类型详情
                case "GetScoreTypeInfo":
                    Result = GetScoreTypeInfo(Row);
                    break;
                //保存评分类型
                case "SaveScoreType":
                    Result = SaveScoreType(Row);
                    break;
                //查询评分类型_根据检查类型
                case "BindScoreType_ByCheckType":
                    Result = BindScoreType_ByCheckType(Row);
                    break;
                //查询评分类型_根据检查计划id
                case "BindScoreType_ByPlanId":
                    Result = BindScoreType_ByPlanId(Row);
                    break;
                //获取评分项目列表
                case "GetScoreItemList":
                    Result = GetScoreItemList(Row);
                    break;
                //获取评分项目详情
                case "GetScoreItemInfo":
                    Result = GetScoreItemInfo(Row);
                    break;
                //保存评分项目
                case "SaveScoreItem":
                    Result = SaveScoreItem(Row);
                    break;
                //查询评分项目
                case "BindScoreItem":
                    Result = BindScoreItem(Row);
                    break;
                //评分项目是否可删除
                case "CanDelScoreItem":
                    Result = CanDelScoreItem(Row);
                    break;
                //检查标准管理_查询检查项目树
                case "GetCheckItemTree":
                    Result = GetCheckItemTree(Row);
                    break;
                //保存检查项目
                case "SaveCheckItem":
                    Result = SaveCheckItem(Row);
                    break;
                //查询检查项目详情
                case "GetCheckItemInfo":
                    Result = GetCheckItemInfo(Row);
                    break;
                //删除检查项目树
                case "DelCheckItemTree":
                    Result = DelCheckItemTree(Row);
                    break;
                //获取检查项目排序
                case "GetCheckItemSort":
                    Result = GetCheckItemSort(Row);
                    break;
                //检查标准智能引用_获取检查标准列表
                case "CheckStandard_GetCheckStandardList":
                    Result = CheckStandard_GetCheckStandardList(Row);
                    break;
                //检查标准智能引用_保存检查标准
                case "CheckStandard_SaveCheckStandard":
                    Result = CheckStandard_SaveCheckStandard(Row);
                    break;
                //检查标准智能引用_查询检查标准详情
                case "CheckStandard_GetCheckStandardInfo":
                    Result = CheckStandard_GetCheckStandardInfo(Row);
                    break;
                //检查标准智能引用_检查标准选择器
                case "CheckStandard_CheckStandardSel":
                    Result = CheckStandard_CheckStandardSel(Row);
                    break;
                //检查标准智能引用_检查标准选择器_计算总分
                case "CheckStandard_CheckStandardSel_SumScore":
                    Result = CheckStandard_CheckStandardSel_SumScore(Row);
                    break;
                //获取检查计划列表
                case "GetPlanList":
                    Result = GetPlanList(Row);
                    break;
                //查询检查计划详情
                case "GetPlanInfo":
                    Result = GetPlanInfo(Row);
                    break;
                //保存检查计划
                case "SavePlan":
                    Result = SavePlan(Row);
                    break;
                //检查计划是否可编辑(服务端校验用这个)
                case "CheckPlanCanEdit":
                    Result = CheckPlanCanEdit(Row);
                    break;
                //检查计划是否可编辑(显示检查计划编辑页时的前台校验用这个)
                case "CheckPlanCanEditCheck":
                    Result = CheckPlanCanEditCheck(Row);
                    break;
                //更新检查计划状态
                case "UpdatePlanCheck":
                    Result = UpdatePlanCheck(Row);
                    break;
                //复制检查计划
                case "CopyPlan":
                    Result = CopyPlan(Row);
                    break;
                //查询检查频次(工作周期)_根据检查类型
                case "BindFrequency_ByCheckType":
                    Result = BindFrequency_ByCheckType(Row);
                    break;
                //检查计划管理_查询检查项目树
                case "Plan_GetCheckItemTree":
                    Result = Plan_GetCheckItemTree(Row);
                    break;
                //检查计划管理_获取检查标准列表
                case "Plan_GetCheckStandardList":
                    Result = Plan_GetCheckStandardList(Row);
                    break;
                //检查计划管理_重新加载检查标准
                case "Plan_ReloadStandard":
                    Result = Plan_ReloadStandard(Row);
                    break;
                //检查计划管理_删除检查标准
                case "Plan_DelStandard":
                    Result = Plan_DelStandard(Row);
                    break;
                //检查计划管理_检查标准选择器
                case "Plan_CheckStandardSel":
                    Result = Plan_CheckStandardSel(Row);
                    break;
                //检查计划管理_检查标准选择器_计算总分
                case "Plan_CheckStandardSel_SumScore":
                    Result = Plan_CheckStandardSel_SumScore(Row);
                    break;
                //获取计划预警设置详情
                case "GetPlanEarlyWarningInfo":
                    Result = GetPlanEarlyWarningInfo(Row);
                    break;
                //获取计划预警设置列表
                case "GetPlanEarlyWarningList":
                    Result = GetPlanEarlyWarningList(Row);
                    break;
                //保存计划预警设置
                case "SavePlanEarlyWarning":
                    Result = SavePlanEarlyWarning(Row);
                    break;
                //检查计划提交审查
                case "Plan_SubmitExamine":
                    Result = Plan_SubmitExamine(Row);
                    break;
                //修改检查计划审查状态(1审查通过，2审查退回)
                case "Plan_Examine":
                    Result = Plan_Examine(Row);
                    break;
                //获取检查计划审查列表
                case "Plan_GetExamineList":
                    Result = Plan_GetExamineList(Row);
                    break;
                //获取检查计划审查详情
                case "Plan_GetExamineInfo":
                    Result = Plan_GetExamineInfo(Row);
                    break;
                //获取检查任务列表
                case "TaskList":
                    Result = TaskList(Row);
                    break;
                //获取检查任务生成列表
                case "TaskProduceList":
                    Result = TaskProduceList(Row);
                    // Per-community task lists use the row's CommId to pick a database, while the
                    // generation batch lists here run on the private connection.
                    break;
                //获取检查任务生成分中心列表
                case "TaskProduce_CommList":
                    Result = TaskProduce_CommList(Row);
                    break;

                //执行任务-生成检查任务
                case "TaskGeneration_CreateJob":
                    // Generation runs as a job started here; its progress, errors and failed plans
                    // are read through the three cases that follow, all keyed on the login user.
                    Result = TaskGeneration_CreateJob(Row);
                    break;

                //执行任务-实时获取生成进度
                case "TaskGeneration_GetCurr":
                    Result = TaskGeneration_GetCurr(Row);
                    break;

                //执行任务-判断是否有异常
                case "TaskGeneration_IsErr":
                    Result = TaskGeneration_IsErr(Row);
                    break;

                //执行任务-产生时异常的计划列表
                case "TaskGeneration_TaskTempProblemList":
                    Result = TaskGeneration_TaskTempProblemList(Row);
                    break;

                //查询检查计划_选择器
                case "GetSelPlanList":
                    Result = GetSelPlanList(Row);
                    break;

                //检查任务生成-删除可删除
                case "TaskProduce_CanDel":
                    Result = TaskProduce_CanDel(Row);
                    break;

                //检查任务生成-删除
                case "TaskProduce_Del":
                    Result = TaskProduce_Del(Row);
                    break;

                //检查任务生成-删除
                case "DelTask":
                    Result = DelTask(Row);
                    break;
                //检查任务是否可以编辑
                case "CheckTaskCanEdit":
                    Result = CheckTaskCanEdit(Row);
                    break;
                //检查任务是否可以删除、关闭
                case "CheckTaskCanDelOrClose":
                    Result = CheckTaskCanDelOrClose(Row);
                    break;
                //临时检查任务-执行任务-生成检查任务
                case "TempTaskGeneration_CreateJob":
                    // The temporary-task generation pair mirrors the regular CreateJob/GetCurr
                    // pair but also carries task role and user assignments.
                    Result = TempTaskGeneration_CreateJob(Row);
                    break;

                //临时检查任务-执行任务-实时获取生成进度
                case "TempTaskGeneration_GetCurr":
                    Result = TempTaskGeneration_GetCurr(Row);
                    break;

                //检查任务设置-修改
                case "UpdateTask":
                    Result = UpdateTask(Row);
                    break;

                //检查任务设置-关闭
                case "CloseTask":
                    Result = CloseTask(Row);
                    break;

                //执行过程-获取检查项目树
                case "TaskItemTree":
                    Result = TaskItemTree(Row);
                    break;
                //执行过程-获取检查标准列表
                case "TaskStandardList":
                    Result = TaskStandardList(Row);
                    break;
                //执行过程-扣分项列表
                case "TaskDeductionItemList":
                    Result = TaskDeductionItemList(Row);
                    break;
                //执行过程-查询扣分项详情
                case "TaskDeductionItemInfo":
                    Result = TaskDeductionItemInfo(Row);
                    break;
                //执行过程-保存扣分项
                case "SaveTaskDeductionItem":
                    Result = SaveTaskDeductionItem(Row);
                    break;
                //执行过程-获取扣分项最大排序
                case "TaskDeductionItemMaxSort":
                    Result = TaskDeductionItemMaxSort(Row);
                    break;
                //执行过程-删除扣分项
                case "DelTaskDeduction":
                    Result = DelTaskDeduction(Row);
                    break;

                //执行过程-附件列表
                case "FilesList":
                    Result = FilesList(Row);
                    break;
                //执行过程-删除附件
                case "DelFiles":
                    Result = DelFiles(Row);
                    break;

                //执行过程-获取整改报告信息
                case "GetTaskRectificationInfo":
                    Result = GetTaskRectificationInfo(Row);
                    break;
                //执行过程-保存整改报告
                case "SaveTaskRectification":
                    Result = SaveTaskRectification(Row);
                    break;
                //执行过程-整改重点问题列表
                case "TaskRectificationDeductionItemList":
                    Result = TaskRectificationDeductionItemList(Row);
                    break;
                //执行过程-查询整改重点问题详情
                case "TaskRectificationDeductionItemInfo":
                    Result = TaskRectificationDeductionItemInfo(Row);
                    break;
                //执行过程-保存亮点
                case "SaveTaskRectificationServiceHighlights":
                    Result = SaveTaskRectificationServiceHighlights(Row);
                    break;
                //执行过程-获取亮点
                case "GetTaskRectificationServiceHighlights":
                    Result = GetTaskRectificationServiceHighlights(Row);
                    break;
                //执行过程-保存整改建议
                case "SaveTaskRectificationSuggestions":
                    Result = SaveTaskRectificationSuggestions(Row);
                    break;
                //执行过程-获取整改建议
                case "GetTaskRectificationSuggestions":
                    Result = GetTaskRectificationSuggestions(Row);
                    break;

                //提交审查
                case "TaskRectification_SubmitExamine":
                    Result = TaskRectification_SubmitExamine(Row);
                    break;
                //修改审查状态
                case "TaskRectification_Examine":
                    Result = TaskRectification_Examine(Row);
                    break;
                //检查任务完成审查列表
                case "TaskRectification_GetExamineList":
                    Result = TaskRectification_GetExamineList(Row);
                    break;
                //检查任务完成审查详情
                case "TaskRectification_GetExamineInfo":
                    Result = TaskRectification_GetExamineInfo(Row);
                    break;

                //获取是否可以撰写报告
                case "CanReportWriting":
                    Result = CanReportWriting(Row);
                    break;
                //获取是否可以问题整改
                case "CanRectificationOfProblems":
                    Result = CanRectificationOfProblems(Row);
                    break;

                //执行过程-保存问题整改
                case "TaskRectificationDeductionItem_SaveRectification":
                    Result = TaskRectificationDeductionItem_SaveRectification(Row);
                    break;
                //执行过程-保存问题验收
                case "TaskRectificationDeductionItem_SaveAccepted":
                    Result = TaskRectificationDeductionItem_SaveAccepted(Row);
                    break;

                //删除数据
                case "Del":
                    // Generic delete: the table name and id both come from the request row.
                    Result = Del(Row);
                    break;

                //选择用户
                case "SelUser":
                    Result = SelUser(Row);
                    break;
                //选择机构
                case "SelOrgan":
                    Result = SelOrgan(Row);
                    break;
                //获取角色树
                case "DepMenuList":
                    Result = DepMenuList(Row);
                    break;
                //选择小区
                case "GetComm":
                    Result = GetComm(Row);
                    break;
                // Organ tree scoped to the login user; the row is not read.
                case "GetOrganTreeByOrgan":
                    Result = GetOrganTreeByOrgan(Row);
                    break;
                
                // System role list, paged; needs RoleName, page and rows columns.
                case "GetSysRoleList":
                    Result = GetSysRoleList(Row);
                    break;
            }
            //返回值
            return Result;
        }

        //删除数据
        private string Del(DataRow Row)
        {
            #region SQL

            // One procedure serves deletes for several tables: the table name and id come from the
            // request and the login user code goes with them. The procedure's DataSet is not read,
            // and the caller gets an empty string whatever happened.
            SqlParameter[] parameters = {
				new SqlParameter("@TableName", Row["TableName"].ToString().Trim()),
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
    			new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Runs on the private connection string, not on a per-community SQLConnStr like the
            // task handlers further down.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_Del", parameters, "RetDataSet");

            #endregion

            return "";
        }
        //选择用户
        private string SelUser(DataRow Row)
        {
            #region 获取 组件 列表
            //where条件
            string where = " AND ISNULL(IsDelete,0)=0";
             
            //角色筛选
            if (Row.Table.Columns.Contains("RoleCode")
              && Row["RoleCode"].ToString() != "")
            {
                where += " and UserCode in (SELECT UserCode FROM dbo.Tb_Sys_UserRole WHERE CHARINDEX(RoleCode,'" + Row["RoleCode"].ToString().Replace("'", "''") + "')>0)";
            }
            
            // Each optional filter here, including the role filter above, checks Columns.Contains
            // first, so a caller may omit the column; an empty value also skips it. The role
            // filter uses CHARINDEX(RoleCode, input)>0, so a user matches when one of their role
            // codes occurs anywhere in the supplied text: input 'R01,R02' matches roles R01 and
            // R02.
            if (Row.Table.Columns.Contains("UserName")
                && Row["UserName"].ToString() != "")
            {
                where += " and UserName like '%" + AppGlobal.ToWildcard(Row["UserName"].ToString().Trim()).Replace("'", "''") + "%'";
            }

            // Login code is a substring match: the input is trimmed and passed through
            // AppGlobal.ToWildcard, then its single quotes are doubled so the text stays inside
            // the '%...%' literal.
            if (Row.Table.Columns.Contains("LoginCode")
                && Row["LoginCode"].ToString() != "")
            {
                where += " and LoginCode like '%" + AppGlobal.ToWildcard(Row["LoginCode"].ToString().Trim()).Replace("'", "''") + "%'";
            }

            // RoleName matches against the view's UserRoleNames text, so a partial name such as
            // 'Insp' keeps any user whose text contains it.
            if (Row.Table.Columns.Contains("RoleName")
                && Row["RoleName"].ToString() != "")
            {
                where += " and UserRoleNames like '%" + AppGlobal.ToWildcard(Row["RoleName"].ToString().Trim()).Replace("'", "''") + "%'";
            }


            // The same substring match, applied to UserSysRoleNames, a separate column from
            // UserRoleNames.
            if (Row.Table.Columns.Contains("SysRoleName")
               && Row["SysRoleName"].ToString() != "")
            {
                where += " and UserSysRoleNames like '%" + AppGlobal.ToWildcard(Row["SysRoleName"].ToString().Trim()).Replace("'", "''") + "%'";
            }


            // Only the presence of a non-empty CkMobile value matters; its content is not read. It
            // keeps users whose isMobile is 1, and ISNULL treats a NULL isMobile as 0, so those
            // users are dropped.
            if (Row.Table.Columns.Contains("CkMobile")
              && Row["CkMobile"].ToString() != "")
            {
                where += " and Isnull(isMobile,0) = 1 ";
            }
            // Keeps users who hold at least one role whose Tb_Sys_RoleData row carries this
            // CommID, joining user roles to role data by RoleCode.
            if (Row.Table.Columns.Contains("CommID")
              && Row["CommID"].ToString() != "")
            {
                where += " AND UserCode in  (SELECT ur.UserCode FROM dbo.Tb_Sys_UserRole ur LEFT JOIN dbo.Tb_Sys_RoleData sr ON sr.RoleCode = ur.RoleCode WHERE sr.CommID='" + Row["CommID"].ToString().Replace("'", "''") + "')";
            }


            //分页
            int pageCount, recordCount;
        

            
     
            // page and rows are not guarded by Contains and go through Convert.ToInt32, so a
            // missing column throws ArgumentException and a blank or non-numeric value throws. The
            // fragment begins with ' AND' and has no WHERE keyword; the view is
            // View_Tb_Supervision_SysUserFilter and UserCode fills both column arguments.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,out recordCount,where.ToString(),
                System.Convert.ToInt32(Row["page"]), System.Convert.ToInt32(Row["rows"].ToString()), 
                "UserCode", 0, "View_Tb_Supervision_SysUserFilter", "UserCode" );

            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            #endregion

            // The reply is the grid JSON that ToEasyUiGrid builds from the whole DataSet GetList
            // returned.
            return Result;
        }

        //选择机构
        private string SelOrgan(DataRow Row)
        {
            #region 获取 组件 列表
            //where条件
            string where = " AND ISNULL(IsDelete,0)=0";


            //分页
            int pageCount, recordCount;




            // No request filters apply here. The only condition drops organs flagged IsDelete
            // (NULL counts as 0), and the row supplies just page and rows for Tb_Sys_Organ, with
            // OrganCode given for both column arguments.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, where,
                System.Convert.ToInt32(Row["page"]), System.Convert.ToInt32(Row["rows"].ToString()),
                "OrganCode", 0, "Tb_Sys_Organ", "OrganCode");

            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            #endregion

            return Result;
        }
        //获取角色权限组织架构
        private string DepMenuList(DataRow Row)
        {
            #region SQL
            // Assigns a connection string on the DbHelperSQL type itself, so the value is shared
            // by everything that reads DbHelperSQL.ConnectionString. The procedure call below
            // opens its own DbHelperSQLP on bp.LoginSQLConnStr.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            // The procedure receives the login user code and an empty organ code; nothing from the
            // row is sent.
            SqlParameter[] parameters = {
				new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@OrganCode", "")
                                        };
            DbHelperSQLP cp = new DbHelperSQLP(bp.LoginSQLConnStr);
            // Only the first table of the result is kept.
            DataTable dt = cp.RunProcedure("Proc_Tb_Sys_RoleData_BuildRoleView_Comm", parameters,
                "dt").Tables[0];
            EasyUiTree strEasyUiTree = new EasyUiTree();
            string otherList = "OrganCode,CommID,ParentCode,CommType";
            // Passes OrganCode, OrganName and ParentCode as the id, text and parent columns, an
            // empty fourth argument, and the comma list of further columns (OrganCode, CommID,
            // ParentCode, CommType).
            string EasyUiTreeEdit = strEasyUiTree.GetTreeJsonByTable(dt, "OrganCode", "OrganName", "ParentCode", "", otherList);
            return EasyUiTreeEdit;
            #endregion
        }

        //选择小区
        private string GetComm(DataRow Row)
        {
            #region 获取 组件 列表
            //where条件
            StringBuilder where = new StringBuilder();
            // The fragment below is built in order: deleted communities are excluded, then the
            // optional organ and name filters are added, then the login-user scope.
            string Result = "";
            
            string OrganCode = string.Empty;
            string Commname = string.Empty;
         
            // Both search columns are optional; when absent, their strings stay empty and their
            // filters are skipped. hiSearchOrganCode may hold several organ codes separated by
            // commas.
            if (Row.Table.Columns.Contains("hiSearchOrganCode"))
            {
                OrganCode = Row["hiSearchOrganCode"].ToString();
            }

            if (Row.Table.Columns.Contains("searchCommname"))
            {
                Commname = Row["searchCommname"].ToString();
            }

          
            where.Append(" and isnull(community.IsDelete,0)!=1");
                // Split runs even when OrganCode is empty and yields one empty entry, but the
                // IsNullOrEmpty check below keeps that entry from becoming a filter.
                string[] aOrganCode = OrganCode.Split(',');
                if (!string.IsNullOrEmpty(OrganCode))
                {
                    // When any entry equals '01', no organ condition is added for the request at
                    // all.
                    if (!aOrganCode.Contains("01"))
                    {
                        // Builds one parenthesised OR group. For '0101,0102' the loop appends "
                        // and (community.OrganCode = '0101'" then " or community.OrganCode =
                        // '0102'", and the closing ' ) ' follows the loop, so the group is one AND
                        // term.
                        for (int i = 0; i < aOrganCode.Length; i++)
                        {
                            // The first entry opens the group with 'and (' and each later entry
                            // joins with 'or'. Reordering these branches would leave the
                            // parenthesis unbalanced.
                            if (i == 0)
                            {
                                where.Append(" and (community.OrganCode = '" + aOrganCode[i].Replace("'", "''") + "'");
                            }
                            else
                            {
                                where.Append(" or community.OrganCode = '" + aOrganCode[i].Replace("'", "''") + "'");
                            }
                        }
                        where.Append(" ) ");
                    }

                }
                // Community name is a substring LIKE with doubled quotes. Unlike SelUser, the
                // value is not trimmed and not passed through AppGlobal.ToWildcard.
                if (!string.IsNullOrEmpty(Commname))
                {
                    where.Append(" and community.CommName like '%" + Commname.Replace("'", "''") + "%' ");
                }

            where.Append(" AND community.CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "' )  ");
            // The last clause keeps only CommIds listed for the login user in
            // view_Sys_User_RoleData_Filter. The whole fragment goes to
            // Bll_Tb_HSPR_Community.GetListJoin, and its first table becomes EasyUI JSON.
            DataSet ds = new Bll_Tb_HSPR_Community().GetListJoin(where.ToString());
            Result = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);

            #endregion

            return Result;
        }
        /// <summary>
        /// Does not read the row: organs are scoped by the login user through
        /// view_Sys_User_RoleData_Filter, and that text goes in as the SQLEx property of a
        /// TbSysOrgan object.
        /// </summary>
        private string GetOrganTreeByOrgan(DataRow Row)
        {
            string Result = string.Empty;
            TbSysOrgan where = new TbSysOrgan();
            string sql = string.Empty;
            sql = " AND OrganCode in ( select OrganCode from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "' )  ";
            where.SQLEx = sql;
            // The filter object is passed by ref, so Sys_Organ_Base_Filter may replace or change
            // it; only the returned DataTable is used afterwards.
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_Base_Filter(ref where);
            EasyUiTree strEasyUiTree = new EasyUiTree();
            
            // The parent column is spelled PrentOrganCode in this table, and the tree call and its
            // extra-column list use that exact name.
            Result = strEasyUiTree.GetTreeJsonByTable(dt, "OrganCode", "OrganName", "PrentOrganCode", "", "OrganCode,PrentOrganCode");
            
            return Result;
        }

        /// <summary>
        /// Reads RoleName, page and rows without Columns.Contains checks, so all three must be
        /// present. An empty RoleName gives LIKE '%%', which matches every role with a non-NULL
        /// name. Only roles whose DepCode is empty or NULL are listed from view_Sys_Role_Filter.
        /// </summary>
        private string GetSysRoleList(DataRow Row )
        {
            #region 获取 组件 列表
            //where条件
            string where = " and isnull(DepCode,'') = ''";

            where += " And RoleName like '%" + Row["RoleName"].ToString().Trim().Replace("'", "''") + "%'";
            



            //分页
            int pageCount, recordCount;
            // Same GetList call shape as SelUser, with RoleCode for both column arguments.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,out recordCount,where.ToString(),
                System.Convert.ToInt32(Row["page"]), System.Convert.ToInt32(Row["rows"].ToString()), 
                "RoleCode", 0, "view_Sys_Role_Filter", "RoleCode");

            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            #endregion

            return Result;
        }

        //检查任务是否可以编辑
        public string CheckTaskCanEdit(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Sends the check type id and login user to the private database. The answer is the
            // first cell of the first table through ToString, so a NULL cell comes back as an
            // empty string and an empty result set throws IndexOutOfRangeException.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckTaskCanEdit", parameters, "RetDataSet");
          
            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }

        //检查任务是否可以删除、关闭
        public string CheckTaskCanDelOrClose(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Same inputs and first-cell reply as CheckTaskCanEdit, asking a different procedure.
            // Both key on CheckTypeId rather than on a task id.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckTaskCanDelOrClose", parameters, "RetDataSet");
          
            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }

		/***临时检查任务开始***/
        //临时检查任务-执行任务-生成检查任务
        public string TempTaskGeneration_CreateJob(DataRow Row)
        {

            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@PlanIds", Row["PlanIds"].ToString().Trim()),
				new SqlParameter("@BeginTime", Row["BeginTime"].ToString().Trim()),
				new SqlParameter("@EndTime", Row["EndTime"].ToString().Trim()),
				new SqlParameter("@TaskRoleCode", Row["TaskRoleCode"].ToString().Trim()),
				new SqlParameter("@TaskUserCode", Row["TaskUserCode"].ToString().Trim()),
				new SqlParameter("@TaskRoleName", Row["TaskRoleName"].ToString().Trim()),
				new SqlParameter("@TaskUserName", Row["TaskUserName"].ToString().Trim()),
				new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Sends the plan ids as one trimmed string, the begin and end times, and the task role
            // and user codes and names, which the regular TaskGeneration_CreateJob does not take.
            // The procedure's DataSet is dropped and an empty string returned, so progress is read
            // separately through TempTaskGeneration_GetCurr.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TempTaskGeneration_CreateJob", parameters, "RetDataSet");

            return "";

            #endregion
        }

        //临时检查任务-执行任务-实时获取生成进度
        public string TempTaskGeneration_GetCurr(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Progress is keyed only on the login user code, with no plan or job id, and the first
            // table is returned as JSON.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TempTaskGeneration_GetCurr", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        /***临时检查任务结束***/

        //检查任务设置-修改
        public string UpdateTask(DataRow Row)
        {
            // Resolves the connection for the 'Supervision'/'Main' pair from the row's CommId and
            // stores it in SQLConnStr before the parameters are built. The CommId string is passed
            // on untrimmed.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskIds", Row["TaskIds"].ToString().Trim()),
				new SqlParameter("@TaskRoleCode", string.IsNullOrWhiteSpace(Row["TaskRoleCode"].ToString().Trim()) ? null : Row["TaskRoleCode"].ToString().Trim()),
				new SqlParameter("@TaskUserCode", string.IsNullOrWhiteSpace(Row["TaskUserCode"].ToString().Trim()) ? null : Row["TaskUserCode"].ToString().Trim()),
				new SqlParameter("@TaskRoleName", string.IsNullOrWhiteSpace(Row["TaskRoleName"].ToString().Trim()) ? null : Row["TaskRoleName"].ToString().Trim()),
				new SqlParameter("@TaskUserName", string.IsNullOrWhiteSpace(Row["TaskUserName"].ToString().Trim()) ? null : Row["TaskUserName"].ToString().Trim()),
			    new SqlParameter("@BeginTime", string.IsNullOrWhiteSpace(Row["BeginTime"].ToString().Trim()) ? null : Row["BeginTime"].ToString().Trim()),
				new SqlParameter("@EndTime", string.IsNullOrWhiteSpace(Row["EndTime"].ToString().Trim()) ? null : Row["EndTime"].ToString().Trim())
                                        };

            // Every field besides TaskIds is given a null Value when blank. SqlClient does not
            // send a parameter whose Value is null, so the procedure uses its declared default for
            // it. Sending only TaskUserCode and TaskUserName leaves the role fields and both times
            // unsent.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_UpdateTask", parameters, "RetDataSet");

            return "";

            #endregion
        }

        //检查任务设置-关闭
        public string CloseTask(DataRow Row)
        {
            // Same connection resolution as UpdateTask. The close reason, its display name and the
            // remark go as trimmed strings (blank stays ''), with the login user code and name
            // from bp.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskIds", Row["TaskIds"].ToString().Trim()),
				new SqlParameter("@UserCode",bp.LoginUserCode),
				new SqlParameter("@UserName",bp.LoginUserName),
				new SqlParameter("@CloseReason", Row["CloseReason"].ToString().Trim()),
				new SqlParameter("@CloseReasonName", Row["CloseReasonName"].ToString().Trim()),
				new SqlParameter("@CloseRemark", Row["CloseRemark"].ToString().Trim())
                                        };

            // The C# side makes no permission check before closing; CheckTaskCanDelOrClose is the
            // separate query for that. The reply is empty.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CloseTask", parameters, "RetDataSet");

            return "";

            #endregion
        }

		/***执行过程开始***/
        //执行过程-获取检查项目树
        public string TaskItemTree(DataRow Row)
        {
            // Reads a task-scoped item tree from the community database chosen by CommId.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim())
                                        };

            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskItemTree", parameters, "RetDataSet");
            EasyUiTree strEasyUiTree = new EasyUiTree();

            string otherList = "ItemId,ItemName,ParentId,DeductionNature";
            // Nodes key on ItemId and ParentId, unlike the standard and plan trees, which key on
            // Id. The extra list carries DeductionNature but not ItemNameAll.
            string EasyUiTreeEdit = strEasyUiTree.GetTreeJsonByTable(ds.Tables[0], "ItemId", "ItemName", "ParentId", "", otherList);
            return EasyUiTreeEdit;

            #endregion
        }
        //执行过程-获取检查标准列表
        public string TaskStandardList(DataRow Row)
        {
            // page and rows are converted from their string form with Convert.ToInt32, so a blank
            // or non-numeric value throws FormatException before the database is reached.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim()),
				new SqlParameter("@ItemId", Row["ItemId"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Filters by task and check item; the whole DataSet, not only its first table, goes to
            // ToEasyUiGrid.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskStandardList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //执行过程-扣分项列表
        public string TaskDeductionItemList(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskStandardId", Row["TaskStandardId"].ToString().Trim()),
				new SqlParameter("@CheckPlace", Row["CheckPlace"].ToString().Trim()),
				new SqlParameter("@Content", Row["Content"].ToString().Trim()),
				new SqlParameter("@ProblemId", Row["ProblemId"].ToString().Trim()),
				new SqlParameter("@IsNeedRectification", string.IsNullOrWhiteSpace(Row["IsNeedRectification"].ToString().Trim()) ? null : Row["IsNeedRectification"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Only IsNeedRectification is nulled when blank; CheckPlace, Content and ProblemId go
            // as '' so the procedure sees empty strings instead of missing parameters. For
            // example, IsNeedRectification '  ' trims to '', becomes null and is not sent.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskDeductionItemList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //执行过程-查询扣分项详情
        public string TaskDeductionItemInfo(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskDeductionItemId", Row["TaskDeductionItemId"].ToString().Trim())
                                        };

            // Reads a single deduction item by TaskDeductionItemId and returns the first table as
            // JSON.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskDeductionItemInfo", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //执行过程-保存扣分项
        public string SaveTaskDeductionItem(DataRow Row)
        {
            // The row's own OpType column is forwarded as @OpType. It is a different value from
            // the Operate argument that routed the request here.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OpType", Row["OpType"].ToString().Trim()),
				new SqlParameter("@TaskDeductionItemId", Row["TaskDeductionItemId"].ToString().Trim()),
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim()),
				new SqlParameter("@TaskStandardId", Row["TaskStandardId"].ToString().Trim()),
				new SqlParameter("@Sort", Row["Sort"].ToString().Trim()),
				new SqlParameter("@CheckPlace", Row["CheckPlace"].ToString().Trim()),
				new SqlParameter("@Content", Row["Content"].ToString().Trim()),
				new SqlParameter("@DeductionScore", Row["DeductionScore"].ToString().Trim()),
				new SqlParameter("@ProblemId", Row["ProblemId"].ToString().Trim()),
				new SqlParameter("@ProblemName", Row["ProblemName"].ToString().Trim()),
				new SqlParameter("@IsNeedRectification", Row["IsNeedRectification"].ToString().Trim()),
				new SqlParameter("@RectificationExplain", Row["RectificationExplain"].ToString().Trim()),
				new SqlParameter("@RectificationTimeLimit", string.IsNullOrWhiteSpace(Row["RectificationTimeLimit"].ToString().Trim()) ? null : Row["RectificationTimeLimit"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@UserName", bp.LoginUserName)
                                        };

            // Only RectificationTimeLimit is nulled when blank. Sort, DeductionScore and
            // IsNeedRectification go as strings even when empty, and SQL Server converts them to
            // whatever types the procedure declares. The login user code and name are attached.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SaveTaskDeductionItem", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //执行过程-获取扣分项最大排序
        public string TaskDeductionItemMaxSort(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskStandardId", Row["TaskStandardId"].ToString().Trim())
            };

            // Unlike GetCheckItemSort, which returns just the first cell, this returns the whole
            // first table as JSON, so the caller reads the sort value out of the JSON.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskDeductionItemMaxSort", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;
            #endregion
        }

        //执行过程-删除扣分项
        public string DelTaskDeduction(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskDeductionItemId", Row["TaskDeductionItemId"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Only the item id and the login user code are forwarded; the procedure's reply is
            // dropped.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_DelTaskDeduction", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //执行过程-附件列表
        public string FilesList(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@KeyId", Row["KeyId"].ToString().Trim()),
				new SqlParameter("@Type", Row["Type"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Files are looked up by KeyId together with Type, so one key id can return different
            // sets depending on the Type the caller sends. Paged like the other grids.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_FilesList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //执行过程-删除附件
        public string DelFiles(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@FileId", Row["FileId"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Deletes one file record by FileId with the login user code; the reply is empty.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_DelFiles", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //执行过程-获取整改报告信息
        public string GetTaskRectificationInfo(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OpType", Row["OpType"].ToString().Trim()),
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim())
                                        };

            // The row's OpType column goes along with the task id, so what comes back depends on
            // how the procedure treats it. The first table is returned as JSON.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetTaskRectificationInfo", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //执行过程-保存整改报告
        public string SaveTaskRectification(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OpType", Row["OpType"].ToString().Trim()),
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim()),
				new SqlParameter("@RectificationName", Row["RectificationName"].ToString().Trim()),
				new SqlParameter("@RectificationNo", Row["RectificationNo"].ToString().Trim()),
				new SqlParameter("@CheckDate", Row["CheckDate"].ToString().Trim()),
				new SqlParameter("@ProfessionalLineScore", string.IsNullOrWhiteSpace(Row["ProfessionalLineScore"].ToString().Trim()) ? null : Row["ProfessionalLineScore"].ToString().Trim()),
				new SqlParameter("@CategoryDimensionScore", string.IsNullOrWhiteSpace(Row["CategoryDimensionScore"].ToString().Trim()) ? null : Row["CategoryDimensionScore"].ToString().Trim()),
				new SqlParameter("@DepartmentScore", string.IsNullOrWhiteSpace(Row["DepartmentScore"].ToString().Trim()) ? null : Row["DepartmentScore"].ToString().Trim()),
				new SqlParameter("@IsNeedRectification", Row["IsNeedRectification"].ToString().Trim()),
				new SqlParameter("@RectificationTimeLimit", string.IsNullOrWhiteSpace(Row["RectificationTimeLimit"].ToString().Trim()) ? null : Row["RectificationTimeLimit"].ToString().Trim()),
				new SqlParameter("@IsAccepted", Row["IsAccepted"].ToString().Trim()),
				new SqlParameter("@AcceptedDate", string.IsNullOrWhiteSpace(Row["AcceptedDate"].ToString().Trim()) ? null : Row["AcceptedDate"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@UserName", bp.LoginUserName)
                                        };

            // The three dimension scores and the dates RectificationTimeLimit and AcceptedDate are
            // left unsent when blank. CheckDate, RectificationName, RectificationNo,
            // IsNeedRectification and IsAccepted go as strings even when empty:
            // ProfessionalLineScore '' is not sent, but CheckDate '' arrives as an empty string.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SaveTaskRectification", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //执行过程-整改重点问题列表
        public string TaskRectificationDeductionItemList(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim()),
				new SqlParameter("@CheckPlace", Row["CheckPlace"].ToString().Trim()),
				new SqlParameter("@Content", Row["Content"].ToString().Trim()),
				new SqlParameter("@ProblemId", Row["ProblemId"].ToString().Trim()),
				new SqlParameter("@IsNeedRectification", string.IsNullOrWhiteSpace(Row["IsNeedRectification"].ToString().Trim()) ? null : Row["IsNeedRectification"].ToString().Trim()),
				new SqlParameter("@IsRectification", string.IsNullOrWhiteSpace(Row["IsRectification"].ToString().Trim()) ? null : Row["IsRectification"].ToString().Trim()),
				new SqlParameter("@IsAccepted", string.IsNullOrWhiteSpace(Row["IsAcceptedDeductionItem"].ToString().Trim()) ? null : Row["IsAcceptedDeductionItem"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Maps the row column IsAcceptedDeductionItem onto @IsAccepted, so callers must send
            // the longer name. Three flag filters are nulled when blank, while the text filters
            // stay ''. It filters by TaskId, not by TaskStandardId as TaskDeductionItemList does.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskRectificationDeductionItemList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }

        //执行过程-查询整改重点问题详情
        public string TaskRectificationDeductionItemInfo(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskRectificationDeductionItemId", Row["TaskRectificationDeductionItemId"].ToString().Trim())
                                        };

            // Keyed by TaskRectificationDeductionItemId, which is a different id from the
            // TaskDeductionItemId used by TaskDeductionItemInfo.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskRectificationDeductionItemInfo", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //执行过程-保存亮点
        public string SaveTaskRectificationServiceHighlights(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim()),
				new SqlParameter("@Content", Row["Content"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@UserName", bp.LoginUserName)
                                        };

            // Sends one Content text for the task per call, with the login user code and name; the
            // reply is empty.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SaveTaskRectificationServiceHighlights", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //执行过程-获取亮点
        public string GetTaskRectificationServiceHighlights(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim())
                                        };

            // Reads highlights by TaskId alone on the same community connection the save uses.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetTaskRectificationServiceHighlights", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }

        //执行过程-保存整改建议
        public string SaveTaskRectificationSuggestions(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim()),
				new SqlParameter("@Content", Row["Content"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@UserName", bp.LoginUserName)
                                        };

            // Same shape as the highlights save, using its own procedure.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SaveTaskRectificationSuggestions", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //执行过程-获取整改建议
        public string GetTaskRectificationSuggestions(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim())
                                        };

            // Same shape as the highlights read, using its own procedure.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetTaskRectificationSuggestions", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //提交审查
        public string TaskRectification_SubmitExamine(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Returns the first cell, so the procedure's reply text is what the caller shows. The
            // task's state is not checked in C# before submitting.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskRectification_SubmitExamine", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //修改审查状态
        public string TaskRectification_Examine(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim()),
				new SqlParameter("@IsPass", Row["IsPass"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // IsPass goes as the trimmed row string; which values count as pass or return is
            // decided by the procedure.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskRectification_Examine", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //检查任务完成审查列表
        public string TaskRectification_GetExamineList(DataRow Row)
        {
            // CommId serves twice: it picks the community database and is sent again as the
            // @CommId filter.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskProduceId", Row["TaskProduceId"].ToString().Trim()),
				new SqlParameter("@TPCId", Row["TPCId"].ToString().Trim()),
				new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@PlanName", Row["PlanName"].ToString().Trim()),
				new SqlParameter("@Frequency", Row["Frequency"].ToString().Trim()),
				new SqlParameter("@TaskNo", Row["TaskNo"].ToString().Trim()),
				new SqlParameter("@TaskSource", Row["TaskSource"].ToString().Trim()),
				new SqlParameter("@TaskBeginTimeBg", Row["TaskBeginTimeBg"].ToString().Trim()),
				new SqlParameter("@TaskBeginTimeEnd", Row["TaskBeginTimeEnd"].ToString().Trim()),
				new SqlParameter("@TaskEndTimeBg", Row["TaskEndTimeBg"].ToString().Trim()),
				new SqlParameter("@TaskEndTimeEnd", Row["TaskEndTimeEnd"].ToString().Trim()),
				new SqlParameter("@DidBeginTimeBg", Row["DidBeginTimeBg"].ToString().Trim()),
				new SqlParameter("@DidBeginTimeEnd", Row["DidBeginTimeEnd"].ToString().Trim()),
				new SqlParameter("@DidEndTimeBg", Row["DidEndTimeBg"].ToString().Trim()),
				new SqlParameter("@DidEndTimeEnd", Row["DidEndTimeEnd"].ToString().Trim()),
				new SqlParameter("@IsScore", string.IsNullOrWhiteSpace(Row["IsScore"].ToString().Trim()) ? null : Row["IsScore"].ToString().Trim()),
				new SqlParameter("@CompositeScoreBg", string.IsNullOrWhiteSpace(Row["CompositeScoreBg"].ToString().Trim()) ? null : Row["CompositeScoreBg"].ToString().Trim()),
				new SqlParameter("@CompositeScoreEnd", string.IsNullOrWhiteSpace(Row["CompositeScoreEnd"].ToString().Trim()) ? null : Row["CompositeScoreEnd"].ToString().Trim()),
				new SqlParameter("@TaskState", string.IsNullOrWhiteSpace(Row["TaskState"].ToString().Trim()) ? null : Row["TaskState"].ToString().Trim()),
				new SqlParameter("@IsOverDue", string.IsNullOrWhiteSpace(Row["IsOverDue"].ToString().Trim()) ? null : Row["IsOverDue"].ToString().Trim()),
				new SqlParameter("@IsClose", string.IsNullOrWhiteSpace(Row["IsClose"].ToString().Trim()) ? null : Row["IsClose"].ToString().Trim()),
				new SqlParameter("@CloseUserName", Row["CloseUserName"].ToString().Trim()),
				new SqlParameter("@CloseDateBg", Row["CloseDateBg"].ToString().Trim()),
				new SqlParameter("@CloseDateEnd", Row["CloseDateEnd"].ToString().Trim()),
				new SqlParameter("@CloseReason", Row["CloseReason"].ToString().Trim()),
				new SqlParameter("@CloseRemark", Row["CloseRemark"].ToString().Trim()),
				new SqlParameter("@IsSubmitExamine", string.IsNullOrWhiteSpace(Row["IsSubmitExamine"].ToString().Trim()) ? null : Row["IsSubmitExamine"].ToString().Trim()),
				new SqlParameter("@ExamineState", string.IsNullOrWhiteSpace(Row["ExamineState"].ToString().Trim()) ? null : Row["ExamineState"].ToString().Trim()),
				new SqlParameter("@IsAccepted", string.IsNullOrWhiteSpace(Row["IsAccepted"].ToString().Trim()) ? null : Row["IsAccepted"].ToString().Trim()),
				new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Most filters mirror TaskList. Blank flags and score bounds are nulled, while dates,
            // names and close fields go as ''. The login user code is also sent here, which
            // TaskList does not send.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskRectificationExamineList", parameters, "RetDataSet");

            // Although page and rows are sent, the reply comes from the first table only through
            // DataTableToEasyUiJson, not from ToEasyUiGrid on the whole DataSet, so later tables
            // are not included.
            string Result = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);

            return Result;

            #endregion
        }
        //检查任务完成审查详情
        public string TaskRectification_GetExamineInfo(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim())
                                        };

            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskRectification_GetExamineInfo", parameters, "RetDataSet");

            string Result = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);

            return Result;

            #endregion
        }

		/***执行过程结束***/


        //获取是否可以撰写报告
        public string CanReportWriting(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Runs on the private connection with a generic Id and the login user, and the first
            // cell is the answer. It does not read CommId, unlike the task-execution handlers
            // around it.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CanReportWriting", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }

        //获取是否可以问题整改
        public string CanRectificationOfProblems(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Same inputs, connection and first-cell reply as CanReportWriting, asking a different
            // procedure.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CanRectificationOfProblems", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }

        //执行过程-保存问题整改
        public string TaskRectificationDeductionItem_SaveRectification(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskRectificationDeductionItemId", Row["TaskRectificationDeductionItemId"].ToString().Trim()),
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim()),
				new SqlParameter("@IsRectification", Row["IsRectification"].ToString().Trim()),
				new SqlParameter("@RectificationRemark", Row["RectificationRemark"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@UserName", bp.LoginUserName)
                                        };

            // IsRectification and RectificationRemark go as plain strings, blank included. TaskId
            // is sent alongside the item id, and the reply is empty.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskRectificationDeductionItem_SaveRectification", parameters, "RetDataSet");

            return "";

            #endregion
        }

        //执行过程-保存问题验收
        public string TaskRectificationDeductionItem_SaveAccepted(DataRow Row)
        {
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskRectificationDeductionItemId", Row["TaskRectificationDeductionItemId"].ToString().Trim()),
				new SqlParameter("@TaskId", Row["TaskId"].ToString().Trim()),
				new SqlParameter("@IsAccepted", Row["IsAccepted"].ToString().Trim()),
				new SqlParameter("@AcceptedRemark", Row["AcceptedRemark"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@UserName", bp.LoginUserName)
                                        };

            // Same shape as the rectification save, sending IsAccepted and AcceptedRemark instead.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskRectificationDeductionItem_SaveAccepted", parameters, "RetDataSet");

            return "";

            #endregion
        }


        //获取数据字典列表
        public string GetDictionaryList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@DType", Row["DType"].ToString().Trim()),
				new SqlParameter("@Name", Row["Name"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Filters by dictionary type and name, paged through page and rows like the other grid
            // handlers.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetDictionaryList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //获取数据字典详情
        public string GetDictionaryInfo(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // One dictionary entry by Id, as JSON from the first table.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetDictionaryInfo", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //保存数据字典
        public string SaveDictionary(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OpType", Row["OpType"].ToString().Trim()),
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@DType", Row["DType"].ToString().Trim()),
				new SqlParameter("@Name", Row["Name"].ToString().Trim()),
				new SqlParameter("@Code", Row["Code"].ToString().Trim()),
				new SqlParameter("@Sort", Row["Sort"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // The OpType here is the row column, forwarded as given. Sort goes as a string even
            // when blank, and the reply is empty.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SaveDictionary", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //根据dtype获取数据字典信息
        public string GetDictionaryByDType(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@DType", Row["DType"].ToString().Trim())
                                        };

            // Unpaged list for one DType, returned as plain JSON from the first table.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetDictionaryByDType", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }

        //获取检查类型列表
        public string GetCheckTypeList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OrganCode", Row["OrganCode"].ToString().Trim()),
				new SqlParameter("@LevelId", Row["LevelId"].ToString().Trim()),
				new SqlParameter("@Nature", string.IsNullOrWhiteSpace(Row["Nature"].ToString().Trim()) ? null : Row["Nature"].ToString().Trim()),
				new SqlParameter("@IsSelfChecking", string.IsNullOrWhiteSpace(Row["IsSelfChecking"].ToString().Trim()) ? null : Row["IsSelfChecking"].ToString().Trim()),
				new SqlParameter("@TypeName", Row["TypeName"].ToString().Trim()),
				new SqlParameter("@Frequency", Row["Frequency"].ToString().Trim()),
				new SqlParameter("@IsScore", string.IsNullOrWhiteSpace(Row["IsScore"].ToString().Trim()) ? null : Row["IsScore"].ToString().Trim()),
				new SqlParameter("@ScoreType", string.IsNullOrWhiteSpace(Row["ScoreType"].ToString().Trim()) ? null : Row["ScoreType"].ToString().Trim()),
				new SqlParameter("@IsDiscard", string.IsNullOrWhiteSpace(Row["IsDiscard"].ToString().Trim()) ? null : Row["IsDiscard"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Nature, IsSelfChecking, IsScore, ScoreType and IsDiscard are nulled when blank,
            // while OrganCode, LevelId, TypeName and Frequency go as ''. The login user code is
            // also sent.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetCheckTypeList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //获取检查类型详情
        public string GetCheckTypeInfo(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // One check type by Id, as JSON from the first table.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetCheckTypeInfo", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //检查标准是否可设置
        public string CheckStandardCanSet(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // Takes only Id, with no user code, unlike CheckStandardCanEdit; the first cell is
            // returned.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckStandardCanSet", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //检查类型是否可以编辑
        public string CheckTypeCanEdit(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // Same Id-only input and first-cell reply as CheckStandardCanSet, asking a different
            // procedure.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckTypeCanEdit", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        /// <summary>
        /// Lists by CheckTypeId with no paging and formats only the first table.
        /// </summary>
        public string GetPlanExamineList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim())
                                        };

            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetPlanExamineList", parameters, "RetDataSet");

            string Result = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);

            return Result;

            #endregion
        }
        /// <summary>
        /// Same input and output as GetPlanExamineList, calling the presentation procedure.
        /// </summary>
        public string GetPresentationExamineList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim())
                                        };

            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetPresentationExamineList", parameters, "RetDataSet");

            string Result = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);

            return Result;

            #endregion
        }
        //保存检查类型
        public string SaveCheckType(DataRow Row)
        {
            #region dt

            // Json1 and Json2 are parsed into DataTables before the parameter array is built; a
            // parse failure ends the call before the database is reached.
            string json1 = Row["Json1"].ToString();
            DataTable Data1 = JSONHelper.JsonToDataTable(json1);

            string json2 = Row["Json2"].ToString();
            DataTable Data2 = JSONHelper.JsonToDataTable(json2);
            #endregion

            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OpType", Row["OpType"].ToString().Trim()),
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@OrganCode", Row["OrganCode"].ToString().Trim()),
				new SqlParameter("@LevelId", Row["LevelId"].ToString().Trim()),
				new SqlParameter("@Nature", Row["Nature"].ToString().Trim()),
				new SqlParameter("@IsSelfChecking", Row["IsSelfChecking"].ToString().Trim()),
				new SqlParameter("@TypeName", Row["TypeName"].ToString().Trim()),

                new SqlParameter("@SetRoleCode", Row["SetRoleCode"].ToString().Trim()),
				new SqlParameter("@PlanCompilationRoleCode", Row["PlanCompilationRoleCode"].ToString().Trim()),
				new SqlParameter("@GenerateRoleCode", Row["GenerateRoleCode"].ToString().Trim()),
				
                new SqlParameter("@DeleteRoleCode", Row["DeleteRoleCode"].ToString().Trim()),
				new SqlParameter("@ExecuteRoleCode", Row["ExecuteRoleCode"].ToString().Trim()),
				new SqlParameter("@FollowUpRoleCode", Row["FollowUpRoleCode"].ToString().Trim()),
				new SqlParameter("@ReportWritingRoleCode", Row["ReportWritingRoleCode"].ToString().Trim()),
				new SqlParameter("@RectificationOfProblemsRoleCode", Row["RectificationOfProblemsRoleCode"].ToString().Trim()),
				new SqlParameter("@ProblemAcceptanceRoleCode", Row["ProblemAcceptanceRoleCode"].ToString().Trim()),
				new SqlParameter("@Frequency", Row["Frequency"].ToString().Trim()),
				new SqlParameter("@IsScore", Row["IsScore"].ToString().Trim()),
				new SqlParameter("@ScoreType", Row["ScoreType"].ToString().Trim()),
				new SqlParameter("@IsDiscard", Row["IsDiscard"].ToString().Trim()),
				new SqlParameter("@Remark", Row["Remark"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@dt1", Data1),
				new SqlParameter("@dt2", Data2),
				new SqlParameter("@havePlanExamine", Row["havePlanExamine"].ToString().Trim()),
				new SqlParameter("@havePresentationExamine", Row["havePresentationExamine"].ToString().Trim())
                                        };

            // A DataTable value makes SqlClient infer a table-valued parameter for @dt1 and @dt2,
            // and table-valued parameter columns are matched by position. The column order
            // JsonToDataTable produces must therefore line up with the procedure's table types.
            // The role codes and the havePlanExamine and havePresentationExamine flags go as
            // trimmed strings.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SaveCheckType", parameters, "RetDataSet");

            // The reply is empty whatever the procedure returned.
            return "";

            #endregion
        }
        //查询检查类型
        public string BindCheckType(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
                    
                                        };

            // The parameter array is empty: this list depends on neither the row nor the login
            // user.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_BindCheckType", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //查询检查类型_根据检查计划可制定人员角色筛选
        public string BindCheckType_ByPlanCompilation(DataRow Row)
        {
            #region SQL
            
            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Only the login user code is sent, so the list varies by user and not by anything in
            // the row.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_BindCheckType_ByPlanCompilation", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //获取检查标准列表
        public string GetCheckStandardList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OrganCode", Row["OrganCode"].ToString().Trim()),
				new SqlParameter("@TypeName", Row["TypeName"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Filters by OrganCode and TypeName with the login user code, paged through page and
            // rows.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetCheckStandardList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //从达标检查选择引用检查标准列表
        public string SelCheckStandard(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@OrganCode", Row["OrganCode"].ToString().Trim()),
				new SqlParameter("@TypeName", Row["TypeName"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Adds Id to the inputs of GetCheckStandardList and sends the same OrganCode,
            // TypeName, user code and paging.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SelCheckStandard", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }

        //检查标准是否可编辑
        public string CheckStandardCanEdit(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Id plus the login user code; the first cell is the answer.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckStandardCanEdit", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //引用检查标准
        public string QuoteCheckStandard(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
                new SqlParameter("@QuoteCheckTypeId", Row["QuoteCheckTypeId"].ToString().Trim())
            };

            // Sends CheckTypeId and QuoteCheckTypeId as given. The reply is empty, so the caller
            // gets no result of the reference back from this call.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_QuoteCheckStandard", parameters, "RetDataSet");

            return "";

            #endregion
        }

        //从达标检查复制引用检查标准列表
        public string ReloadScore_Bz(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim())
                                        };

            // Takes only CheckTypeId, and the reply is empty.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckStandard_ReloadScore_Bz", parameters, "RetDataSet");

            return "";

            #endregion
        }

        //检查标准管理加载
        public string CheckStandard_LoadCombobox(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // Returns the first cell of the first table as the whole reply, so whatever text the
            // procedure puts there reaches the caller unchanged.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckStandard_LoadCombobox", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }

        //获取评分类型列表
        public string GetScoreTypeList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Score types for a check type, paged; the whole DataSet goes to ToEasyUiGrid.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetCheckStandard_ScoreTypeList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //获取评分类型详情
        public string GetScoreTypeInfo(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // One score type by Id, as JSON from the first table.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetCheckStandard_ScoreTypeInfo", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //保存评分类型
        public string SaveScoreType(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OpType", Row["OpType"].ToString().Trim()),
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@ScoreType", Row["ScoreType"].ToString().Trim()),
				new SqlParameter("@FullMarks", string.IsNullOrWhiteSpace(Row["FullMarks"].ToString().Trim()) ? null : Row["FullMarks"].ToString().Trim()),
				new SqlParameter("@CalculationRule", Row["CalculationRule"].ToString().Trim()),
				new SqlParameter("@Remark", Row["Remark"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Only FullMarks is nulled when blank. Unlike SaveScoreItem, this save returns the
            // procedure's first cell, so its reply text reaches the caller.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SaveCheckStandard_ScoreType", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //查询评分类型_根据检查类型
        public string BindScoreType_ByCheckType(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim())
                                        };

            // Unpaged score types for one CheckTypeId, as plain JSON.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_BindScoreType_ByCheckType", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //查询评分类型_根据检查计划id
        public string BindScoreType_ByPlanId(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // Same reply shape as BindScoreType_ByCheckType, keyed by the row's Id column.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_BindScoreType_ByPlanId", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //获取评分项目列表
        public string GetScoreItemList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@ScoreTypeId", Row["ScoreTypeId"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Filters by both CheckTypeId and ScoreTypeId, paged.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetCheckStandard_ScoreItemList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //获取评分项目详情
        public string GetScoreItemInfo(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // One score item by Id, as JSON from the first table.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetCheckStandard_ScoreItemInfo", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //保存评分项目
        public string SaveScoreItem(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OpType", Row["OpType"].ToString().Trim()),
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@ScoreTypeId", Row["ScoreTypeId"].ToString().Trim()),
				new SqlParameter("@ScoreItem", Row["ScoreItem"].ToString().Trim()),
				new SqlParameter("@ItemScore", string.IsNullOrWhiteSpace(Row["ItemScore"].ToString().Trim()) ? null : Row["ItemScore"].ToString().Trim()),
				new SqlParameter("@Weighting", string.IsNullOrWhiteSpace(Row["Weighting"].ToString().Trim()) ? null : Row["Weighting"].ToString().Trim()),
				new SqlParameter("@Remark", Row["Remark"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // ItemScore and Weighting are nulled when blank; the row's OpType goes as given. The
            // procedure's result is dropped.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SaveCheckStandard_ScoreItem", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //查询评分项目
        public string BindScoreItem(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@ScoreType", Row["ScoreType"].ToString().Trim())
                                        };

            // Sends ScoreType, not the ScoreTypeId used by GetScoreItemList, together with
            // CheckTypeId.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckStandard_BindScoreItem", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //评分项目是否可删除
        public string CanDelScoreItem(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // Id only; the first cell is the answer.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckStandard_CanDelScoreItem", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //检查标准管理_查询检查项目树
        public string GetCheckItemTree(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim())
                                        };

            // The standard item tree is read from the private database by CheckTypeId.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetCheckStandard_CheckItemTree", parameters, "RetDataSet");
            EasyUiTree strEasyUiTree = new EasyUiTree();

            // Nodes key on Id and ParentId, and the extra columns include ItemNameAll, the same
            // list Plan_GetCheckItemTree uses.
            string otherList = "Id,ItemName,ParentId,ItemNameAll,DeductionNature";
            string EasyUiTreeEdit = strEasyUiTree.GetTreeJsonByTable(ds.Tables[0], "Id", "ItemName", "ParentId", "", otherList);
            return EasyUiTreeEdit;

            #endregion
        }
        //保存检查项目
        public string SaveCheckItem(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OpType", Row["OpType"].ToString().Trim()),
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@Sort", Row["Sort"].ToString().Trim()),
				new SqlParameter("@ItemName", Row["ItemName"].ToString().Trim()),
				new SqlParameter("@ItemCode", Row["ItemCode"].ToString().Trim()),
				new SqlParameter("@IsSetScore", Row["IsSetScore"].ToString().Trim()),
				new SqlParameter("@ItemScore", string.IsNullOrWhiteSpace(Row["ItemScore"].ToString().Trim()) ? null : Row["ItemScore"].ToString().Trim()),
				new SqlParameter("@DeductionNature", Row["DeductionNature"].ToString().Trim()),

                new SqlParameter("@ProfessionalLine", Row["ProfessionalLine"].ToString().Trim()),
                new SqlParameter("@CategoryDimension", Row["CategoryDimension"].ToString().Trim()),
                new SqlParameter("@Department", Row["Department"].ToString().Trim()),

                new SqlParameter("@Remark", Row["Remark"].ToString().Trim()),
				new SqlParameter("@ParentId", Row["ParentId"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Only ItemScore is nulled when blank. IsSetScore, DeductionNature, the three
            // classification fields and ParentId go as strings, and the first cell is returned.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SaveCheckStandard_CheckItem", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //查询检查项目详情
        public string GetCheckItemInfo(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // One check item by Id, as JSON from the first table.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetCheckStandard_CheckItemInfo", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //删除检查项目树
        public string DelCheckItemTree(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Id plus the login user code; the reply is empty.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckStandard_DelCheckItemTree", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //获取检查项目排序
        public string GetCheckItemSort(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@ParentId", Row["ParentId"].ToString().Trim()),
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim())
                                        };

            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            string Result;
            // The call and the indexing are chained in one expression, so an empty result set
            // throws IndexOutOfRangeException here. Otherwise the first cell's text is returned as
            // is.
            Result = cp.RunProcedureEQ("Proc_Supervision_CheckStandard_GetCheckItemSort", parameters, "RetDataSet").Tables[0].Rows[0][0].ToString();

            return Result;

            #endregion
        }
        //检查标准智能引用_获取检查标准列表
        public string CheckStandard_GetCheckStandardList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@CheckItemId", Row["CheckItemId"].ToString().Trim()),
				new SqlParameter("@StandardCode", Row["StandardCode"].ToString().Trim()),
				new SqlParameter("@Content", Row["Content"].ToString().Trim()),
				new SqlParameter("@CheckScenario", Row["CheckScenario"].ToString().Trim()),
				new SqlParameter("@CheckMethod", Row["CheckMethod"].ToString().Trim()),
				new SqlParameter("@SamplingStandard", Row["SamplingStandard"].ToString().Trim()),
				new SqlParameter("@MarkStandard", Row["MarkStandard"].ToString().Trim()),
				new SqlParameter("@StandardScoreBg", string.IsNullOrWhiteSpace(Row["StandardScoreBg"].ToString().Trim()) ? null : Row["StandardScoreBg"].ToString().Trim()),
				new SqlParameter("@StandardScoreEnd", string.IsNullOrWhiteSpace(Row["StandardScoreEnd"].ToString().Trim()) ? null : Row["StandardScoreEnd"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // StandardScoreBg and StandardScoreEnd are each left unsent when blank, so a caller
            // can send a lower bound such as 5 with an empty upper bound. The other text filters
            // go as ''.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetCheckStandard_CheckStandardList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //检查标准智能引用_保存检查标准
        public string CheckStandard_SaveCheckStandard(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OpType", Row["OpType"].ToString().Trim()),
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@CheckItemId", Row["CheckItemId"].ToString().Trim()),
				new SqlParameter("@StandardCode", Row["StandardCode"].ToString().Trim()),
				new SqlParameter("@Content", Row["Content"].ToString().Trim()),
				new SqlParameter("@CheckScenario", Row["CheckScenario"].ToString().Trim()),
				new SqlParameter("@CheckMethod", Row["CheckMethod"].ToString().Trim()),
				new SqlParameter("@SamplingStandard", Row["SamplingStandard"].ToString().Trim()),
				new SqlParameter("@MarkStandard", Row["MarkStandard"].ToString().Trim()),
                
				new SqlParameter("@StandardScore", string.IsNullOrWhiteSpace(Row["StandardScore"].ToString().Trim()) ? null : Row["StandardScore"].ToString().Trim()),
				new SqlParameter("@IsAllowFloat", Row["IsAllowFloat"].ToString().Trim()),
				new SqlParameter("@MaximumFloatingScore", string.IsNullOrWhiteSpace(Row["MaximumFloatingScore"].ToString().Trim()) ? null : Row["MaximumFloatingScore"].ToString().Trim()),

				new SqlParameter("@DeductionNature", Row["DeductionNature"].ToString().Trim()),

                new SqlParameter("@ProfessionalLine", Row["ProfessionalLine"].ToString().Trim()),
                new SqlParameter("@CategoryDimension", Row["CategoryDimension"].ToString().Trim()),
                new SqlParameter("@Department", Row["Department"].ToString().Trim()),

                new SqlParameter("@Remark", Row["Remark"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // StandardScore and MaximumFloatingScore are left unsent when blank, while
            // IsAllowFloat and the classification fields go as strings even if empty. The reply is
            // empty.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SaveCheckStandard_CheckStandard", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //检查标准智能引用_查询检查标准详情
        public string CheckStandard_GetCheckStandardInfo(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // One standard by Id, as JSON from the first table.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetCheckStandard_CheckStandardInfo", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //检查标准智能引用_检查标准选择器
        public string CheckStandard_CheckStandardSel(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@CheckStandard_ScoreType", Row["CheckStandard_ScoreType"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Keyed by CheckTypeId and the CheckStandard_ScoreType column, paged.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckStandard_CheckStandardSel", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //检查标准智能引用_检查标准选择器_计算总分
        public string CheckStandard_CheckStandardSel_SumScore(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@CheckStandard_ScoreType", Row["CheckStandard_ScoreType"].ToString().Trim())
                                        };

            // Same two keys as the selector, without paging; the first cell is returned as text.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckStandard_CheckStandardSel_SumScore", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }

        //获取检查计划列表
        public string GetPlanList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OrganCode", Row["OrganCode"].ToString().Trim()),
				new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@PlanName", Row["PlanName"].ToString().Trim()),
				new SqlParameter("@Frequency", Row["Frequency"].ToString().Trim()),
				new SqlParameter("@EntrustState", string.IsNullOrWhiteSpace(Row["EntrustState"].ToString().Trim()) ? null : Row["EntrustState"].ToString().Trim()),

                
				new SqlParameter("@GenerateType", string.IsNullOrWhiteSpace(Row["GenerateType"].ToString().Trim()) ? null : Row["GenerateType"].ToString().Trim()),
				new SqlParameter("@IsEnable", string.IsNullOrWhiteSpace(Row["IsEnable"].ToString().Trim()) ? null : Row["IsEnable"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // EntrustState, GenerateType and IsEnable are left unsent when blank. OrganCode,
            // CommId, CheckTypeId, PlanName and Frequency go as ''.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetPlanList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //查询检查计划详情
        public string GetPlanInfo(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // One plan by Id, as JSON from the first table.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetPlanInfo", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //保存检查计划
        public string SavePlan(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OpType", Row["OpType"].ToString().Trim()),
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@PlanName", Row["PlanName"].ToString().Trim()),
				new SqlParameter("@CheckMethod", Row["CheckMethod"].ToString().Trim()),
				new SqlParameter("@Frequency", Row["Frequency"].ToString().Trim()),
				new SqlParameter("@WorkTime", Row["WorkTime"].ToString().Trim()),
				new SqlParameter("@WorkWeek", Row["WorkWeek"].ToString().Trim()),
				new SqlParameter("@WorkMonth", Row["WorkMonth"].ToString().Trim()),
				new SqlParameter("@DidMonth", Row["DidMonth"].ToString().Trim()),
				new SqlParameter("@ExecutionCheckRoleCode", Row["ExecutionCheckRoleCode"].ToString().Trim()),
				new SqlParameter("@ExecutionCheckUserCode", Row["ExecutionCheckUserCode"].ToString().Trim()),
				new SqlParameter("@ReportRoleCode", Row["ReportRoleCode"].ToString().Trim()),
				new SqlParameter("@ReportUserCode", Row["ReportUserCode"].ToString().Trim()),
				new SqlParameter("@OverdueRoleCode", Row["OverdueRoleCode"].ToString().Trim()),
				new SqlParameter("@OverdueUserCode", Row["OverdueUserCode"].ToString().Trim()),
				new SqlParameter("@GenerateType", Row["GenerateType"].ToString().Trim()),
				new SqlParameter("@IsEnable", Row["IsEnable"].ToString().Trim()),
				new SqlParameter("@Remark", Row["Remark"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // No field is nulled: a blank WorkTime, WorkWeek, WorkMonth or DidMonth reaches the
            // procedure as ''. The result is dropped.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SavePlan", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //检查计划是否可编辑(服务端校验用这个)
        public string CheckPlanCanEdit(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Id plus the login user code; the first cell is the answer.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckPlanCanEdit", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //检查计划是否可编辑(显示检查计划编辑页时的前台校验用这个)
        public string CheckPlanCanEditCheck(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Same inputs as CheckPlanCanEdit, sent to a different procedure, with a first-cell
            // reply.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CheckPlanCanEditCheck", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //更新检查计划状态
        public string UpdatePlanCheck(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@Code", Row["Code"].ToString().Trim()),
				new SqlParameter("@Name", Row["Name"].ToString().Trim()),
				new SqlParameter("@Type", Row["Type"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Sends Id, Code, Name and Type as trimmed strings with the user code; the first cell
            // is returned.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_UpdatePlanCheck", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //复制检查计划
        public string CopyPlan(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Sends the plan Id and a CommId with the login user code; the reply is empty.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_CopyPlan", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //查询检查频次(工作周期)_根据检查类型
        public string BindFrequency_ByCheckType(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim())
                                        };

            // Unpaged frequency list for one CheckTypeId, as plain JSON.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_BindFrequency_ByCheckType", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //检查计划管理_查询检查项目树
        public string Plan_GetCheckItemTree(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // The plan item tree is keyed by the row's Id and read from the private database.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_Plan_GetCheckItemTree", parameters, "RetDataSet");
            EasyUiTree strEasyUiTree = new EasyUiTree();

            // Same node columns and extra list as GetCheckItemTree, so both trees reach the client
            // in one shape.
            string otherList = "Id,ItemName,ParentId,ItemNameAll,DeductionNature";
            string EasyUiTreeEdit = strEasyUiTree.GetTreeJsonByTable(ds.Tables[0], "Id", "ItemName", "ParentId", "", otherList);
            return EasyUiTreeEdit;

            #endregion
        }
        //检查计划管理_获取检查标准列表
        public string Plan_GetCheckStandardList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@CheckItemId", Row["CheckItemId"].ToString().Trim()),
				new SqlParameter("@StandardCode", Row["StandardCode"].ToString().Trim()),
				new SqlParameter("@Content", Row["Content"].ToString().Trim()),
				new SqlParameter("@CheckScenario", Row["CheckScenario"].ToString().Trim()),
				new SqlParameter("@CheckMethod", Row["CheckMethod"].ToString().Trim()),
				new SqlParameter("@SamplingStandard", Row["SamplingStandard"].ToString().Trim()),
				new SqlParameter("@MarkStandard", Row["MarkStandard"].ToString().Trim()),
				new SqlParameter("@StandardScoreBg", string.IsNullOrWhiteSpace(Row["StandardScoreBg"].ToString().Trim()) ? null : Row["StandardScoreBg"].ToString().Trim()),
				new SqlParameter("@StandardScoreEnd", string.IsNullOrWhiteSpace(Row["StandardScoreEnd"].ToString().Trim()) ? null : Row["StandardScoreEnd"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Same filters as CheckStandard_GetCheckStandardList, keyed by the row's Id instead of
            // CheckTypeId.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_Plan_GetCheckStandardList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //检查计划管理_重新加载检查标准
        public string Plan_ReloadStandard(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // Id only; the reply is empty.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_Plan_ReloadStandard", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //检查计划管理_删除检查标准
        public string Plan_DelStandard(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // Id only; the reply is empty.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_Plan_DelStandard", parameters, "RetDataSet");

            return "";

            #endregion
        }
        //检查计划管理_检查标准选择器
        public string Plan_CheckStandardSel(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@PlanId", Row["Id"].ToString().Trim()),
				new SqlParameter("@CheckStandard_ScoreType", Row["CheckStandard_ScoreType"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // The row's Id column is sent as @PlanId, so callers put the plan id in Id.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_Plan_CheckStandardSel", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //检查计划管理_检查标准选择器_计算总分
        public string Plan_CheckStandardSel_SumScore(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@PlanId", Row["Id"].ToString().Trim()),
				new SqlParameter("@CheckStandard_ScoreType", Row["CheckStandard_ScoreType"].ToString().Trim())
                                        };

            // Id again goes as @PlanId together with the score type; the first cell is returned.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_Plan_CheckStandardSel_SumScore", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //获取计划预警设置详情
        public string GetPlanEarlyWarningInfo(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // One warning setting by Id, as JSON from the first table.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetPlanEarlyWarningInfo", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }
        //获取计划预警设置列表
        public string GetPlanEarlyWarningList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@PlanId", Row["PlanId"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Warning settings for one PlanId, paged.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetPlanEarlyWarningList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }

        //保存计划预警设置
        public string SavePlanEarlyWarning(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@OpType", Row["OpType"].ToString().Trim()),
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@PlanId", Row["PlanId"].ToString().Trim()),
				new SqlParameter("@Sort", string.IsNullOrWhiteSpace(Row["Sort"].ToString().Trim()) ? null : Row["Sort"].ToString().Trim()),
				new SqlParameter("@WarningMinute", string.IsNullOrWhiteSpace(Row["WarningMinute"].ToString().Trim()) ? null : Row["WarningMinute"].ToString().Trim()),
				new SqlParameter("@WarningDays", string.IsNullOrWhiteSpace(Row["WarningDays"].ToString().Trim()) ? null : Row["WarningDays"].ToString().Trim()),
				new SqlParameter("@WarningRole", Row["WarningRole"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Sort, WarningMinute and WarningDays are left unsent when blank, while WarningRole
            // goes as ''. The row's OpType is forwarded.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_SavePlanEarlyWarning", parameters, "RetDataSet");

            return "";

            #endregion
        }



        /***执行任务开始***/

        //获取检查任务列表
        public string TaskList(DataRow Row)
        {
            // Picks the community database from CommId, which is also sent as a filter below.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskProduceId", Row["TaskProduceId"].ToString().Trim()),
				new SqlParameter("@TPCId", Row["TPCId"].ToString().Trim()),
				new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@PlanName", Row["PlanName"].ToString().Trim()),
				new SqlParameter("@Frequency", Row["Frequency"].ToString().Trim()),
				new SqlParameter("@TaskNo", Row["TaskNo"].ToString().Trim()),
				new SqlParameter("@TaskSource", Row["TaskSource"].ToString().Trim()),
				new SqlParameter("@TaskBeginTimeBg", Row["TaskBeginTimeBg"].ToString().Trim()),
				new SqlParameter("@TaskBeginTimeEnd", Row["TaskBeginTimeEnd"].ToString().Trim()),
				new SqlParameter("@TaskEndTimeBg", Row["TaskEndTimeBg"].ToString().Trim()),
				new SqlParameter("@TaskEndTimeEnd", Row["TaskEndTimeEnd"].ToString().Trim()),
				new SqlParameter("@DidBeginTimeBg", Row["DidBeginTimeBg"].ToString().Trim()),
				new SqlParameter("@DidBeginTimeEnd", Row["DidBeginTimeEnd"].ToString().Trim()),
				new SqlParameter("@DidEndTimeBg", Row["DidEndTimeBg"].ToString().Trim()),
				new SqlParameter("@DidEndTimeEnd", Row["DidEndTimeEnd"].ToString().Trim()),
				new SqlParameter("@IsScore", string.IsNullOrWhiteSpace(Row["IsScore"].ToString().Trim()) ? null : Row["IsScore"].ToString().Trim()),
				new SqlParameter("@CompositeScoreBg", string.IsNullOrWhiteSpace(Row["CompositeScoreBg"].ToString().Trim()) ? null : Row["CompositeScoreBg"].ToString().Trim()),
				new SqlParameter("@CompositeScoreEnd", string.IsNullOrWhiteSpace(Row["CompositeScoreEnd"].ToString().Trim()) ? null : Row["CompositeScoreEnd"].ToString().Trim()),
				new SqlParameter("@TaskState", string.IsNullOrWhiteSpace(Row["TaskState"].ToString().Trim()) ? null : Row["TaskState"].ToString().Trim()),
				new SqlParameter("@IsOverDue", string.IsNullOrWhiteSpace(Row["IsOverDue"].ToString().Trim()) ? null : Row["IsOverDue"].ToString().Trim()),
				new SqlParameter("@IsClose", string.IsNullOrWhiteSpace(Row["IsClose"].ToString().Trim()) ? null : Row["IsClose"].ToString().Trim()),
				new SqlParameter("@CloseUserName", Row["CloseUserName"].ToString().Trim()),
				new SqlParameter("@CloseDateBg", Row["CloseDateBg"].ToString().Trim()),
				new SqlParameter("@CloseDateEnd", Row["CloseDateEnd"].ToString().Trim()),
				new SqlParameter("@CloseReason", Row["CloseReason"].ToString().Trim()),
				new SqlParameter("@CloseRemark", Row["CloseRemark"].ToString().Trim()),
				new SqlParameter("@IsSubmitExamine", string.IsNullOrWhiteSpace(Row["IsSubmitExamine"].ToString().Trim()) ? null : Row["IsSubmitExamine"].ToString().Trim()),
				new SqlParameter("@ExamineState", string.IsNullOrWhiteSpace(Row["ExamineState"].ToString().Trim()) ? null : Row["ExamineState"].ToString().Trim()),
				new SqlParameter("@IsAccepted", string.IsNullOrWhiteSpace(Row["IsAccepted"].ToString().Trim()) ? null : Row["IsAccepted"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Blank flags and score bounds are nulled while dates and text go as ''. Unlike
            // TaskRectification_GetExamineList, no user code is sent.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskList", parameters, "RetDataSet");

            // Only the first table is formatted, through DataTableToEasyUiJson, even though page
            // and rows are passed to the procedure.
            string Result = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);

            return Result;

            #endregion
        }

        //检查计划提交审查
        public string Plan_SubmitExamine(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Id plus the login user code; the first cell carries the reply text.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_Plan_SubmitExamine", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //修改检查计划审查状态(1审查通过，2审查退回)
        public string Plan_Examine(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim()),
				new SqlParameter("@IsPass", Row["IsPass"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // IsPass goes as the trimmed row string, and the first cell is returned.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_Plan_Examine", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }
        //获取检查计划审查列表
        public string Plan_GetExamineList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
                new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@PlanName", Row["PlanName"].ToString().Trim()),
				new SqlParameter("@Frequency", Row["Frequency"].ToString().Trim()),
				new SqlParameter("@GenerateType", Row["GenerateType"].ToString().Trim()),
				new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // GenerateType goes as '' when blank here, whereas GetPlanList and GetSelPlanList
            // leave it unsent. The whole DataSet feeds ToEasyUiGrid.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_Plan_GetExamineList", parameters, "RetDataSet");

            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //获取检查计划审查详情
        public string Plan_GetExamineInfo(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@Id", Row["Id"].ToString().Trim())
                                        };

            // One plan by Id, formatted from the first table with DataTableToEasyUiJson.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_Plan_GetExamineInfo", parameters, "RetDataSet");

            string Result = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);

            return Result;

            #endregion
        }

        //获取检查任务生成列表
        public string TaskProduceList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@AddPName", Row["AddPName"].ToString().Trim()),
				new SqlParameter("@AddTimeBeginBg", Row["AddTimeBeginBg"].ToString().Trim()),
				new SqlParameter("@AddTimeBeginEnd", Row["AddTimeBeginEnd"].ToString().Trim()),
				new SqlParameter("@BeginTimeBg", Row["BeginTimeBg"].ToString().Trim()),
				new SqlParameter("@BeginTimeEnd", Row["BeginTimeEnd"].ToString().Trim()),
				new SqlParameter("@EndTimeBg", Row["EndTimeBg"].ToString().Trim()),
				new SqlParameter("@EndTimeEnd", Row["EndTimeEnd"].ToString().Trim()),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // The added-time, begin and end range filters go as strings, blank included, and the
            // list is paged.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskProduceList", parameters, "RetDataSet");

            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }
        //获取检查任务生成分中心
        public string TaskProduce_CommList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskProduceId", Row["TaskProduceId"].ToString().Trim())
                                        };

            // Communities for one generation batch, from the first table, unpaged.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskProduce_CommList", parameters, "RetDataSet");

            string Result = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);

            return Result;

            #endregion
        }

        //执行任务-生成检查任务
        public string TaskGeneration_CreateJob(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@PlanIds", Row["PlanIds"].ToString().Trim()),
				new SqlParameter("@BeginTime", Row["BeginTime"].ToString().Trim()),
				new SqlParameter("@EndTime", Row["EndTime"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Sends only PlanIds, the time window and the login user, with no task role or user
            // fields. The reply is empty, and progress is read through TaskGeneration_GetCurr.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskGeneration_CreateJob", parameters, "RetDataSet");

            return "";

            #endregion
        }

        //执行任务-实时获取生成进度
        public string TaskGeneration_GetCurr(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Keyed only on the login user code; the first table is returned as JSON.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskGeneration_GetCurr", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.FromDataTable(ds.Tables[0]);

            return Result;

            #endregion
        }

        //执行任务-判断是否有异常
        public string TaskGeneration_IsErr(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Same user-only key; the first cell tells whether generation hit a problem.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskGeneration_IsErr", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }

        //执行任务-产生时异常的计划列表
        public string TaskGeneration_TaskTempProblemList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Same user-only key; the first table is formatted with DataTableToEasyUiJson.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskGeneration_TaskTempProblemList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);

            return Result;

            #endregion
        }

        //查询检查计划_选择器
        public string GetSelPlanList(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
				new SqlParameter("@CheckTypeId", Row["CheckTypeId"].ToString().Trim()),
				new SqlParameter("@PlanName", Row["PlanName"].ToString().Trim()),
				new SqlParameter("@Frequency", Row["Frequency"].ToString().Trim()),
				new SqlParameter("@GenerateType", string.IsNullOrWhiteSpace(Row["GenerateType"].ToString().Trim()) ? null : Row["GenerateType"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode),
				new SqlParameter("@PageIndex", System.Convert.ToInt32(Row["page"].ToString())),
				new SqlParameter("@PageSize", System.Convert.ToInt32(Row["rows"].ToString()))
                                        };

            // Only GenerateType is nulled when blank; paged with the login user code.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_GetSelPlanList", parameters, "RetDataSet");
            //组装前端json
            string Result = JSONHelper.ToEasyUiGrid(ds);

            return Result;

            #endregion
        }

        //检查任务生成-删除可删除
        public string TaskProduce_CanDel(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskProduceId", Row["TaskProduceId"].ToString().Trim())
                                        };

            // TaskProduceId only; the first cell is the answer.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskProduce_CanDel", parameters, "RetDataSet");

            return ds.Tables[0].Rows[0][0].ToString();

            #endregion
        }

        //检查任务生成-删除
        public string TaskProduce_Del(DataRow Row)
        {
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskProduceId", Row["TaskProduceId"].ToString().Trim()),
                new SqlParameter("@UserCode", bp.LoginUserCode)
                                        };

            // Runs on the private connection with the login user code; the reply is empty.
            DbHelperSQLP cp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_TaskProduce_Del", parameters, "RetDataSet");

            return "";

            #endregion
        }

        //检查任务生成-删除
        public string DelTask(DataRow Row)
        {
            // Unlike TaskProduce_Del, this resolves the community database from CommId first. It
            // sends TaskIds, TaskProduceId and TPCId and no user code.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "Supervision", "Main");
            #region SQL

            //初始化参数
            SqlParameter[] parameters = {
				new SqlParameter("@TaskIds", Row["TaskIds"].ToString().Trim()),
				new SqlParameter("@TaskProduceId", Row["TaskProduceId"].ToString().Trim()),
				new SqlParameter("@TPCId", Row["TPCId"].ToString().Trim())
                                        };

            // The procedure's result is dropped and an empty string returned.
            DbHelperSQLP cp = new DbHelperSQLP(SQLConnStr);
            DataSet ds = cp.RunProcedureEQ("Proc_Supervision_DelTask", parameters, "RetDataSet");

            return "";

            #endregion
        }  
        /***执行任务结束***/

        private BasePage bp = new BasePage();
        /// <summary>
        /// Set from bp.GetBurstConnection at the start of each task-execution handler and read by
        /// the DbHelperSQLP it creates; other handlers neither read nor write it.
        /// </summary>
        private string SQLConnStr = "";
    }
}
