/*
 * Routes one request to a handler chosen by an operation-name string and returns that handler's
 * JSON text. Operate takes only the first row of the incoming table and runs it through a
 * sensitive-SQL check; if the check reports anything, it returns a failure message and no handler
 * runs. Otherwise a large string switch maps each OpType label to a handler, usually one that
 * receives that same row. Handler output is returned as it is, and a label that matches no case
 * returns an empty string. The cases are grouped into families by suffix: unsuffixed,
 * _Patrol/_PublicArea, _Safe and _Ambient.
 */
using Newtonsoft.Json;
using System.Data;
using System.Transactions;

namespace Libraries
{
    public partial class CpComPatrols : PubInfo
    {
        #region 接口

        /// <summary>
        /// Entry point for every patrol operation. Data must contain at least one row. Only Rows[0]
        /// is read, and only that row is passed to a handler, so any further rows in the table
        /// never reach one. The method returns a JSON string built by the selected handler, the
        /// ResultMsg text when the filter rejects the row, or "" when OpType matches no label.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            // Starts as "" so that an unmatched OpType gives the caller an empty string rather
            // than null. For example, OpType "savedictionary" in lowercase matches no label,
            // because string switches compare ordinally and are case-sensitive, so the result is
            // "".
            string json = "";
            DataSet ds = new DataSet();
            // Rows[0] throws IndexOutOfRangeException on a table with no rows, and a null Data
            // throws NullReferenceException. Either happens before the filter or any handler runs.
            // Operations whose handler ignores the row, such as CanSeeTaskLevel, still need at
            // least one row to get past this line.
            DataRow dr = Data.Rows[0];

            #region SQL防注入验证
            // The check scans the whole first row, with null as its second argument. An empty or
            // null return means the row passed; any other text is taken as the rejection reason.
            // It runs before the switch for every OpType, read or write, so no handler ever sees a
            // row that failed it. Moving this after the switch would let handlers run on unchecked
            // values.
            string sensitiveSqlFilterResult = Help.CheckParamSensitiveSqlFilter(dr, null);
            if (!string.IsNullOrEmpty(sensitiveSqlFilterResult))
            {
                // An early return skips the switch entirely. The rejection text is wrapped by
                // ResultMsg with false and an empty third argument, while successful handler
                // results further down are returned without that wrapping. Callers therefore have
                // to cope with both shapes.
                return this.ResultMsg(false, sensitiveSqlFilterResult, "");
            }
            #endregion

            // Dispatches on OpType with an exact, case-sensitive match. The compiler rejects
            // duplicate case labels, so each label reaches exactly one handler. The #region
            // markers only fold code in the editor and have no runtime effect, which is why the
            // repeated region titles below do not clash. To add an operation, add a case whose
            // label equals the string clients send, and keep it unique.
            switch (OpType)
            {
                #region 基础数据

                #region 数据字典

                // Data dictionary queries and edits. Like most cases here, it hands the
                // already-filtered first row to a handler and stores the returned text in json.
                // The handler reads its own parameters from the row's columns.
                case "PatrolDictionariesQuery":
                    {
                        json = PatrolDictionariesQuery(dr);
                    }
                    break;
                case "SaveDictionary":
                    {
                        // Save goes through the same single-row contract as the queries. Whatever
                        // success or failure text the handler builds is passed back untouched,
                        // because the dispatcher adds no wrapper on this path.
                        json = SaveDictionary(dr);
                    }
                    break;
                case "SelDictionary":
                    {
                        // Handled inline rather than by a helper method. The braces around each
                        // case body give it its own scope, which lets both this case and
                        // BindTaskLevel declare a local named dt. The row must have an Id column,
                        // or the DataRow indexer throws. A DBNull Id turns into "" through
                        // ToString, so the filter becomes Id=''. For example, Id 15 becomes the
                        // filter Id='15' after passing through AppGlobal.ChkStr. Tables[0] relies
                        // on GetList returning at least one table.
                        DataTable dt = B_Dictionary.GetList("Id='" + AppGlobal.ChkStr(dr["Id"].ToString()) + "'").Tables[0];
                        // Serialises the matched dictionary rows as they are. An Id that matches
                        // nothing yields whatever FromDataTable produces for an empty table, not
                        // an error message.
                        json = JSONHelper.FromDataTable(dt);
                    }
                    break;
                case "DelDictionary":
                    {
                        // Deletion is dispatched the same way as the queries. Any checks on
                        // whether the entry may be removed happen in the handler.
                        json = DelDictionary(dr);
                    }
                    break;
                case "BindDictionary":
                    {
                        // Bind returns data to populate a selection control. It still goes through
                        // the row filter above even though it may read few or no parameters.
                        json = BindDictionary(dr);
                    }
                    break;

                #endregion

                #region 巡检等级设置

                // Patrol level settings. GetPatrolLevelList and GetPatrolLevelList_Role are
                // distinct labels with distinct handlers, so a client must pick the one it needs;
                // neither falls back to the other.
                case "GetPatrolLevelList":
                    {
                        json = GetPatrolLevelList(dr);
                    }
                    break;
                case "GetPatrolLevelList_Role":
                    {
                        json = GetPatrolLevelList_Role(dr);
                    }
                    break;
                case "SavePatrolLevel":
                    {
                        // Save for patrol levels. Sort-uniqueness is checked by a separate label,
                        // GetIsSortRepeat, so a client that wants that check must send it as its
                        // own request before saving.
                        json = SavePatrolLevel(dr);
                    }
                    break;
                case "GetIsSortRepeat":
                    {
                        // On this route the second argument is fixed at the literal 0 for every
                        // request. Any other value the handler accepts can only come from calls
                        // made outside this switch.
                        json = GetIsSortRepeat(dr, 0);
                    }
                    break;
                case "SelPatrolLevel":
                    {
                        // Reads a single patrol level. It takes the same row as the list query, so
                        // parameter names are shared through the row's columns rather than through
                        // separate arguments.
                        json = SelPatrolLevel(dr);
                    }
                    break;
                case "DelPatrolLevel":
                    {
                        json = DelPatrolLevel(dr);
                    }
                    break;

                #endregion

                #region 考核方案

                case "ExaminePlanTemplateGetAuditing":
                    {
                        // Plan-template approval checks. The single and batch labels below call
                        // separate handlers that both receive only this one row. Any list of
                        // several items therefore has to be carried inside that row's column
                        // values.
                        json = ExaminePlanTemplateGetAuditing(dr);
                    }
                    break;
                case "ExaminePlanTemplateGetAuditingBatch":
                    {
                        json = ExaminePlanTemplateGetAuditingBatch(dr);
                    }
                    break;
                case "ExaminePlanTemplateGetCheck":
                    {
                        // Third approval-related label. It is a separate request from the two
                        // above, so a client combining them makes several round trips, and each
                        // one passes the filter on its own.
                        json = ExaminePlanTemplateGetCheck(dr);
                    }
                    break;

                #endregion

                #endregion

                #region 风险等级设置

                case "BindTaskLevel":
                    {
                        // Handled inline. It keeps rows whose IsDelete is NULL or 0 and orders by
                        // Sort cast to INT, so the Sort values "1", "2" and "10" come back as 1,
                        // 2, 10 rather than the text order 1, 10, 2. Every Sort value must
                        // therefore hold integer text, because SQL Server's CONVERT raises an
                        // error on anything else. The request row is not used here, apart from
                        // having had to pass the filter.
                        DataTable dt = B_TaskLevel.GetList(" ISNULL(IsDelete,0)=0 ORDER BY CONVERT(INT,Sort) ").Tables[0];
                        // The result is the raw serialised rows, with no success flag wrapper, so
                        // consumers read the array directly.
                        json = JSONHelper.FromDataTable(dt);
                    }
                    break;
                case "CanSeeTaskLevel":
                    {
                        // The only handler in the switch called with no arguments. Its result
                        // cannot depend on anything in the request row, yet the request still
                        // needs a non-empty table that passes the filter.
                        json = CanSeeTaskLevel();
                    }
                    break;
                case "GetListRiskLevel":
                    {
                        // Risk-level list. Its maintenance labels (save, sort check, single read
                        // and delete) follow the same layout as the patrol-level group above but
                        // are routed to their own handlers.
                        json = GetListRiskLevel(dr);
                    }
                    break;
                case "SaveRiskLevel":
                    {
                        json = SaveRiskLevel(dr);
                    }
                    break;
                case "CheckSortRepeatRiskLevel":
                    {
                        // Same fixed 0 second argument as GetIsSortRepeat. This is a separate
                        // sort-repeat check for risk levels and does not share the patrol-level
                        // handler.
                        json = CheckSortRepeatRiskLevel(dr, 0);
                    }
                    break;
                case "GetModelRiskLevel":
                    {
                        // Single-record read for a risk level, identified by whatever key the
                        // handler takes from the row.
                        json = GetModelRiskLevel(dr);
                    }
                    break;
                case "DelRiskLevel":
                    {
                        // Risk-level removal. The dispatcher passes on the handler's text, so any
                        // refusal message reaches the client unchanged.
                        json = DelRiskLevel(dr);
                    }
                    break;

                #endregion

                #region 巡检点配置管理

                // 空置房巡检点
                case "GetListProjectPoint_VacantRoom":
                    {
                        // The vacant-room point labels carry the _VacantRoom suffix, while
                        // GetListRegion, GetListSysPoint and GetListDataTableSysPointObject in
                        // this block have none. Only the exact label decides which handler runs,
                        // not the block a case sits in.
                        json = GetListProjectPoint_VacantRoom(dr);
                    }
                    break;
                case "GetListDataTableSysPointObject_VacantRoom":
                    {
                        json = GetListDataTableSysPointObject_VacantRoom(dr);
                    }
                    break;
                case "GetListProjectPointObject_VacantRoom":
                    {
                        json = GetListProjectPointObject_VacantRoom(dr);
                    }
                    break;
                case "GetListRegion":
                    {
                        // An unsuffixed label placed among the vacant-room cases. It routes to its
                        // own handler like any other case, whatever its position.
                        json = GetListRegion(dr);
                    }
                    break;
                case "GetListSysPoint":
                    {
                        json = GetListSysPoint(dr);
                    }
                    break;
                case "GetListDataTableSysPointObject":
                    {
                        json = GetListDataTableSysPointObject(dr);
                    }
                    break;
                case "GetModelProjectPoint_VacantRoom":
                    {
                        json = GetModelProjectPoint_VacantRoom(dr);
                    }
                    break;
                case "SaveProjectPoint_VacantRoom":
                    {
                        // Save for vacant-room points. It is paired with
                        // GetModelProjectPoint_VacantRoom, which a client would call to load a
                        // record before editing.
                        json = SaveProjectPoint_VacantRoom(dr);
                    }
                    break;

                // 装修房巡检点
                case "GetListDataTableSysPointObject_RenovationRoom":
                    {
                        // The renovation-room labels use the _RenovationRoom suffix and form a set
                        // parallel to the vacant-room one, each with its own handler. Changing one
                        // family's handler does not affect the other.
                        json = GetListDataTableSysPointObject_RenovationRoom(dr);
                    }
                    break;
                case "GetListProjectPoint_RenovationRoom":
                    {
                        json = GetListProjectPoint_RenovationRoom(dr);
                    }
                    break;
                case "GetListProjectPointObject_RenovationRoom":
                    {
                        json = GetListProjectPointObject_RenovationRoom(dr);
                    }
                    break;
                case "GetModelProjectPoint_RenovationRoom":
                    {
                        json = GetModelProjectPoint_RenovationRoom(dr);
                    }
                    break;
                case "SaveProjectPoint_RenovationRoom":
                    {
                        // Save for renovation-room points, dispatched exactly like its vacant-room
                        // counterpart.
                        json = SaveProjectPoint_RenovationRoom(dr);
                    }
                    break;

                //二维码生成日
                case "GetListQrCodeGenerateDate":
                    {
                        // The QR-code generation-date list and save are a pair of separate
                        // requests; nothing in the dispatcher ties one to the other.
                        json = GetListQrCodeGenerateDate(dr);
                    }
                    break;
                case "SaveQrCodeGenerateDate":
                    {
                        json = SaveQrCodeGenerateDate(dr);
                    }
                    break;

                // 大巡检巡检点
                case "GetListProjectPoint":
                    {
                        // Large-patrol project points. GetListDataTablebProjectPoint has a b
                        // before ProjectPoint, and clients must send that exact spelling because
                        // labels are matched character for character.
                        json = GetListProjectPoint(dr);
                    }
                    break;
                case "GetListDataTablebProjectPoint":
                    {
                        json = GetListDataTablebProjectPoint(dr);
                    }
                    break;
                case "GetModelProjectPoint":
                    {
                        // Single project-point read, used alongside the sort-repeat check and the
                        // save below.
                        json = GetModelProjectPoint(dr);
                    }
                    break;
                case "GetIsSortRepeatProjectPoint":
                    {
                        // The third sort-repeat route. As with the other two, the second argument
                        // is fixed at 0 when the request arrives through this switch.
                        json = GetIsSortRepeatProjectPoint(dr, 0);
                    }
                    break;

                case "SaveProjectPoint":
                    {
                        // Saves a project point. Sort uniqueness is only checked if the client
                        // separately sent GetIsSortRepeatProjectPoint, because the dispatcher does
                        // not chain the two.
                        json = SaveProjectPoint(dr);
                    }
                    break;
                case "DelProjectPoint":
                    {
                        json = DelProjectPoint(dr);
                    }
                    break;
                case "BindImportPointTemplate":
                    {
                        // Returns data for the point import template. The import itself is a
                        // different request.
                        json = BindImportPointTemplate(dr);
                    }
                    break;

                // 小型巡检(大巡检的巡检区域，区分楼栋、公共区域等)
                case "GetIncidentArea":
                    {
                        // Per-area cases inside the large patrol, dispatched like the others with
                        // the filtered row.
                        json = GetIncidentArea(dr);
                    }
                    break;
                case "GetListProjectPointObject":
                    {
                        json = GetListProjectPointObject(dr);
                    }
                    break;
                case "DelProjectPointObject":
                    {
                        json = DelProjectPointObject(dr);
                    }
                    break;
                case "SaveProjectPointObject":
                    {
                        // Saves project point objects. It is paired with DelProjectPointObject and
                        // GetListProjectPointObject above, each a separate label.
                        json = SaveProjectPointObject(dr);
                    }
                    break;
                case "GetListDialogSysPointFilter":
                    {
                        // Filtered system-point lists for dialogs. The point and point-object
                        // variants are separate labels with separate handlers.
                        json = GetListDialogSysPointFilter(dr);
                    }
                    break;
                case "GetListDialogSysPointObjectFilter":
                    {
                        json = GetListDialogSysPointObjectFilter(dr);
                    }
                    break;

                #endregion

                #region 标准管理

                // 专项巡检
                case "GetModelCommType":
                    {
                        // Special patrol category read and save. The two labels are independent
                        // requests.
                        json = GetModelCommType(dr);
                    }
                    break;
                case "SaveCommType":
                    {
                        json = SaveCommType(dr);
                    }
                    break;

                // 让 项目管理员维护标准
                case "SaveGeneralStandardSettingEdit":
                    {
                        // Project-maintained standards. Edit save, list, single read and delete
                        // each have their own label, so the edit workflow spans several requests.
                        json = SaveGeneralStandardSettingEdit(dr);
                    }
                    break;
                case "GetGeneralStandardSettingEditList":
                    {
                        json = GetGeneralStandardSettingEditList(dr);
                    }
                    break;
                case "SelGeneralStandardSettingEdit":
                    {
                        json = SelGeneralStandardSettingEdit(dr);
                    }
                    break;
                case "DelGeneralStandardSettingEdit":
                    {
                        json = DelGeneralStandardSettingEdit(dr);
                    }
                    break;
                case "GeneralStandardSearch_Project":
                    {
                        // Standard searches scoped by project or by role. Each scope is a separate
                        // label, and the client chooses which one to call.
                        json = GeneralStandardSearch_Project(dr);
                    }
                    break;
                case "GeneralStandardSearch_Role":
                    {
                        json = GeneralStandardSearch_Role(dr);
                    }
                    break;
                case "SpecificStandardsSearch_Project":
                    {
                        // Specific-standard searches, again split into project and role variants
                        // that mirror the general-standard searches.
                        json = SpecificStandardsSearch_Project(dr);
                    }
                    break;
                case "SpecificStandardsSearch_Role":
                    {
                        json = SpecificStandardsSearch_Role(dr);
                    }
                    break;
                case "LoadTaskLevelCombobox":
                    {
                        // Combobox loaders. They return option data for form fields and take the
                        // same single filtered row as everything else.
                        json = LoadTaskLevelCombobox(dr);
                    }
                    break;
                case "LoadProfessionalNameCombobox":
                    {
                        json = LoadProfessionalNameCombobox(dr);
                    }
                    break;
                case "PointNameCombobox":
                    {
                        json = PointNameCombobox(dr);
                    }
                    break;
                case "CheckPatrolsIs":
                    {
                        // Check and save labels for the standard editor. CheckPatrolsIs and
                        // SavePoint are separate requests, so any check-before-save order has to
                        // be kept by the client.
                        json = CheckPatrolsIs(dr);
                    }
                    break;
                case "SavePoint":
                    {
                        json = SavePoint(dr);
                    }
                    break;
                case "IsJudgeRule":
                    {
                        // IsJudgeRule and updateIsUse are matched exactly as written, including
                        // the lowercase first letter of updateIsUse, so "UpdateIsUse" would fall
                        // through to the empty result.
                        json = IsJudgeRule(dr);
                    }
                    break;
                case "updateIsUse":
                    {
                        json = updateIsUse(dr);
                    }
                    break;
                case "GetStandardRuleList":
                    {
                        // Standard rules: list, save, detail and delete each map to their own
                        // handler.
                        json = GetStandardRuleList(dr);
                    }
                    break;
                case "SaveStandardRule":
                    {
                        json = SaveStandardRule(dr);
                    }
                    break;
                case "SelRuleDetail":
                    {
                        json = SelRuleDetail(dr);
                    }
                    break;
                case "DelStandardRule":
                    {
                        json = DelStandardRule(dr);
                    }
                    break;
                case "ImportGeneralStandardSettingt":
                    {
                        // The label ImportGeneralStandardSettingt ends in "Settingt" and matches
                        // the handler name. Clients must send this exact string, so renaming the
                        // label or the method on one side only would break the route.
                        json = ImportGeneralStandardSettingt(dr);
                    }
                    break;
                case "BindImportStandardTemplate":
                    {
                        // Import template data for standards. It is separate from the import
                        // request above.
                        json = BindImportStandardTemplate(dr);
                    }
                    break;

                // 巡检点*
                case "SaveSysPoint":
                    {
                        // System point maintenance. Single and list deletes of points and of point
                        // objects use separate labels, so a client deleting several records picks
                        // the List variant.
                        json = SaveSysPoint(dr);
                    }
                    break;
                case "GetSysPointList":
                    {
                        json = GetSysPointList(dr);
                    }
                    break;
                case "GetSysPointListById":
                    {
                        json = GetSysPointListById(dr);
                    }
                    break;
                case "SaveSysPointObject":
                    {
                        // Save for a system point object. It is the counterpart to the list,
                        // multiselect and by-id reads that follow.
                        json = SaveSysPointObject(dr);
                    }
                    break;
                case "GetSysPointObjectList":
                    {
                        json = GetSysPointObjectList(dr);
                    }
                    break;
                case "DeleteSysPointObjByIdList":
                    {
                        // Deletes several point objects at once. The identifiers have to arrive
                        // inside the single row, because the dispatcher forwards nothing else.
                        json = DeleteSysPointObjByIdList(dr);
                    }
                    break;
                case "GetMultiselectSysPointObjectList":
                    {
                        json = GetMultiselectSysPointObjectList(dr);
                    }
                    break;
                case "GetSysPointObjectListById":
                    {
                        json = GetSysPointObjectListById(dr);
                    }
                    break;
                case "DeleteSysPointObjectById":
                    {
                        // Single-record deletes for point objects and for points. They run on
                        // separate handlers from the list deletes.
                        json = DeleteSysPointObjectById(dr);
                    }
                    break;
                case "DeleteSysPointById":
                    {
                        json = DeleteSysPointById(dr);
                    }
                    break;
                case "DeleteSysPointByIdList":
                    {
                        json = DeleteSysPointByIdList(dr);
                    }
                    break;

                // 巡检项
                case "GetPointList":
                    {
                        // Patrol item cases: list, read, save object, delete object, delete and
                        // import save.
                        json = GetPointList(dr);
                    }
                    break;
                case "SelPoint":
                    {
                        json = SelPoint(dr);
                    }
                    break;
                case "SavePointObject":
                    {
                        json = SavePointObject(dr);
                    }
                    break;
                case "DelPointObject":
                    {
                        json = DelPointObject(dr);
                    }
                    break;
                case "DelPoint":
                    {
                        json = DelPoint(dr);
                    }
                    break;
                case "SavePointObjectImport":
                    {
                        // The import save for point objects is its own label, apart from the
                        // ordinary SavePointObject above.
                        json = SavePointObjectImport(dr);
                    }
                    break;

                case "HeadquartersBasicQuery_sysStandardSearch":
                    {
                        // The headquarters standard search is matched with the lowercase "sys"
                        // inside the label, exactly as written here.
                        json = HeadquartersBasicQuery_sysStandardSearch(dr);
                    }
                    break;
                #endregion

                #region 巡检计划

                #region 巡检计划-大巡检
                case "ExaminePlanTemplateById":
                    {
                        // Large-patrol plan templates. Approval and its reversal (the Back
                        // variant) are two separate labels.
                        json = ExaminePlanTemplateById(dr);
                    }
                    break;
                case "ExaminePlanTemplateByIdBack":
                    {
                        json = ExaminePlanTemplateByIdBack(dr);
                    }
                    break;
                case "DelPlanTemplateList":
                    {
                        // The template list, delete and enable operations each dispatch
                        // independently.
                        json = DelPlanTemplateList(dr);
                    }
                    break;
                case "EnablePlanTemplateById":
                    {
                        json = EnablePlanTemplateById(dr);
                    }
                    break;
                case "GetPlanTemplateList":
                    {
                        json = GetPlanTemplateList(dr);
                    }
                    break;
                case "SavePlanTemplate":
                    {
                        // Saves a plan template. Point refresh, point list, delete, percentage and
                        // ordering are later, separate requests against the same template.
                        json = SavePlanTemplate(dr);
                    }
                    break;
                case "SavePlanTaskUserEdit":
                    {
                        json = SavePlanTaskUserEdit(dr);
                    }
                    break;
                case "RefreshPoint":
                    {
                        // RefreshPoint and GetPlanTemplatePoint are distinct requests. A client
                        // that wants the refreshed list has to send the second after the first.
                        json = RefreshPoint(dr);
                    }
                    break;
                case "GetPlanTemplatePoint":
                    {
                        json = GetPlanTemplatePoint(dr);
                    }
                    break;
                case "DelPlanPoint":
                    {
                        json = DelPlanPoint(dr);
                    }
                    break;
                case "SavePercentage":
                    {
                        // Percentage-related labels for plan points: save, read other points'
                        // percentage, reload, list, a check for whether it has been set, and a
                        // check for whether other points exist. Each is routed on its own.
                        json = SavePercentage(dr);
                    }
                    break;
                case "SetPlanPointGo":
                    {
                        // Ordering operations for plan points and for sort values. Both go through
                        // the filter with the rest of their parameters in the row.
                        json = SetPlanPointGo(dr);
                    }
                    break;
                case "SetSortGo":
                    {
                        json = SetSortGo(dr);
                    }
                    break;
                case "GetOtherPointPercentageByPlanId":
                    {
                        json = GetOtherPointPercentageByPlanId(dr);
                    }
                    break;
                case "GetPlanTemplateList_GenerationTask":
                    {
                        // The template list used when generating tasks is a different label from
                        // the ordinary template list, and it routes to its own handler.
                        json = GetPlanTemplateList_GenerationTask(dr);
                    }
                    break;
                case "GetPlanRoute":
                    {
                        json = GetPlanRoute(dr);
                    }
                    break;
                case "ReloadOtherPointPercentage":
                    {
                        json = ReloadOtherPointPercentage(dr);
                    }
                    break;
                case "PlanPointPercentageList":
                    {
                        json = PlanPointPercentageList(dr);
                    }
                    break;
                case "IsSetOtherPointPercentage":
                    {
                        json = IsSetOtherPointPercentage(dr);
                    }
                    break;
                case "HaveOtherPoint":
                    {
                        json = HaveOtherPoint(dr);
                    }
                    break;
                #endregion

                #region 任务生成-大巡检
                case "StartTask":
                    {
                        // Large-patrol task generation. StartTask, TakeProgress and the
                        // produce-count label are independent requests. The dispatcher keeps no
                        // state between calls, so anything that links them has to be carried in
                        // the row or held by the handlers.
                        json = StartTask(dr);
                    }
                    break;
                case "TakeProgress":
                    {
                        json = TakeProgress(dr);
                    }
                    break;
                case "GeneratingTaskProduceCount":
                    {
                        json = GeneratingTaskProduceCount(dr);
                    }
                    break;
                case "GetTaskProduceList":
                    {
                        // Reads of generated task data: the produce list, its community list and
                        // temporary problems.
                        json = GetTaskProduceList(dr);
                    }
                    break;
                case "GetTaskProduceCommList":
                    {
                        json = GetTaskProduceCommList(dr);
                    }
                    break;
                case "GetTaskTempProblem":
                    {
                        json = GetTaskTempProblem(dr);
                    }
                    break;
                case "IsTaskProduceImplement":
                    {
                        // The implementation checks and the matching deletes are separate labels,
                        // so the client sends the check and the delete as two requests.
                        json = IsTaskProduceImplement(dr);
                    }
                    break;
                case "DelTaskProduce":
                    {
                        json = DelTaskProduce(dr);
                    }
                    break;
                case "GetPatrolPlanDetailsList":
                    {
                        json = GetPatrolPlanDetailsList(dr);
                    }
                    break;
                case "IsPlanImplement":
                    {
                        json = IsPlanImplement(dr);
                    }
                    break;
                case "DelTask":
                    {
                        json = DelTask(dr);
                    }
                    break;
                #endregion

                #region 巡检计划维护-大巡检
                case "GetInspectionPlanMaintenance":
                    {
                        // Plan maintenance for the large patrol: list, temporary task build, read,
                        // edit save, history, delete and close.
                        json = GetInspectionPlanMaintenance(dr);
                    }
                    break;
                case "BuildTaskTemp":
                    {
                        json = BuildTaskTemp(dr);
                    }
                    break;
                case "SelInspectionPlanMaintenance":
                    {
                        json = SelInspectionPlanMaintenance(dr);
                    }
                    break;
                case "SaveInspectionPlanMaintenanceEdit":
                    {
                        json = SaveInspectionPlanMaintenanceEdit(dr);
                    }
                    break;
                case "SeeHistory":
                    {
                        json = SeeHistory(dr);
                    }
                    break;
                case "DelInspectionPlanMaintenance":
                    {
                        json = DelInspectionPlanMaintenance(dr);
                    }
                    break;
                case "SaveInspectionPlanMaintenanceColse":
                    {
                        // The close label ends in "Colse" and must be sent exactly as written,
                        // like every other label here.
                        json = SaveInspectionPlanMaintenanceColse(dr);
                    }
                    break;
                case "GetInspectionPlanMaintenanceRoleList":
                    {
                        // A role-scoped list that exists only in the unsuffixed maintenance group.
                        // The _Patrol, _Safe and _Ambient maintenance groups have no matching
                        // label.
                        json = GetInspectionPlanMaintenanceRoleList(dr);
                    }
                    break;
                #endregion

                #region 任务巡检-大巡检
                case "GetCpPlanTaskList":
                    {
                        // Large-patrol task inspection: task, point and file lists, then
                        // standards, files and incidents.
                        json = GetCpPlanTaskList(dr);
                    }
                    break;
                case "GetCpPlanTaskPointList":
                    {
                        json = GetCpPlanTaskPointList(dr);
                    }
                    break;
                case "GetCpPlanTaskFilesList":
                    {
                        json = GetCpPlanTaskFilesList(dr);
                    }
                    break;
                case "GetTaskOtherPointPercentageList":
                    {
                        json = GetTaskOtherPointPercentageList(dr);
                    }
                    break;
                case "GetPlanTaskStandard":
                    {
                        json = GetPlanTaskStandard(dr);
                    }
                    break;
                case "DelCpFile":
                    {
                        json = DelCpFile(dr);
                    }
                    break;
                case "TaskPointIncident":
                    {
                        json = TaskPointIncident(dr);
                    }
                    break;
                case "CheckTaskVerificationRepor":
                    {
                        // The label CheckTaskVerificationRepor ends without a final "t", and its
                        // list counterpart GetTaskVerificationReporList does the same. Clients
                        // must match both exactly.
                        json = CheckTaskVerificationRepor(dr);
                    }
                    break;
                case "CheckIsJurisdiction":
                    {
                        // The permission and audit checks are separate labels from the operations
                        // they guard, so the switch itself enforces nothing between them.
                        json = CheckIsJurisdiction(dr);
                    }
                    break;
                case "CheckIsAudit":
                    {
                        json = CheckIsAudit(dr);
                    }
                    break;
                case "GetTaskRoute":
                    {
                        json = GetTaskRoute(dr);
                    }
                    break;
                case "GetUnqualifiedDeductionList":
                    {
                        // Deduction, professional-inspection and rectification lists. The
                        // rectification delete is by id.
                        json = GetUnqualifiedDeductionList(dr);
                    }
                    break;
                case "GetTaskProfessionalInspectionList":
                    {
                        json = GetTaskProfessionalInspectionList(dr);
                    }
                    break;
                case "GetTaskRectificationRequirementsList":
                    {
                        json = GetTaskRectificationRequirementsList(dr);
                    }
                    break;
                case "DeleteTaskRectificationRequirementsById":
                    {
                        json = DeleteTaskRectificationRequirementsById(dr);
                    }
                    break;
                case "GetTaskVerificationReporList":
                    {
                        json = GetTaskVerificationReporList(dr);
                    }
                    break;
                #endregion

                #region 大型项目-数据统计与分析
                case "CpTaskStatistics_TaskLevel":
                    {
                        // Large-project statistics: task, problem and rectification breakdowns,
                        // each under its own label.
                        json = CpTaskStatistics_TaskLevel(dr);
                    }
                    break;
                case "CpTaskStatistics_TaskUser":
                    {
                        json = CpTaskStatistics_TaskUser(dr);
                    }
                    break;
                case "CpProblemStatistics_Profession":
                    {
                        json = CpProblemStatistics_Profession(dr);
                    }
                    break;
                case "CpProblemStatistics_TaskType":
                    {
                        json = CpProblemStatistics_TaskType(dr);
                    }
                    break;
                case "CpProblemStatistics_SysPoint":
                    {
                        json = CpProblemStatistics_SysPoint(dr);
                    }
                    break;
                case "CpRectification_ProblemType":
                    {
                        json = CpRectification_ProblemType(dr);
                    }
                    break;
                case "CpRectification_Incident":
                    {
                        json = CpRectification_Incident(dr);
                    }
                    break;
                case "CpTaskPointDidCount_TaskLevel":
                    {
                        json = CpTaskPointDidCount_TaskLevel(dr);
                    }
                    break;
                case "CpPlanNum_Tasklevel":
                    {
                        json = CpPlanNum_Tasklevel(dr);
                    }
                    break;
                case "CpTaskStandard_FwGl":
                    {
                        // Last of the large-project statistics labels.
                        json = CpTaskStandard_FwGl(dr);
                    }
                    break;

                #endregion

                #region 公开场所巡检（小型巡检）
                case "ExaminePlanTemplateById_Patrol":
                    {
                        // This block mixes the _Patrol and _PublicArea suffixes. The plan-template
                        // labels use _Patrol, while the point-level labels from
                        // RefreshPoint_PublicArea onward use _PublicArea. Clients must use the
                        // suffix shown on each case.
                        json = ExaminePlanTemplateById_Patrol(dr);
                    }
                    break;
                case "ExaminePlanTemplateByIdBack_Patrol":
                    {
                        json = ExaminePlanTemplateByIdBack_Patrol(dr);
                    }
                    break;
                case "DelPlanTemplateList_Patrol":
                    {
                        json = DelPlanTemplateList_Patrol(dr);
                    }
                    break;
                case "EnablePlanTemplateById_Patrol":
                    {
                        json = EnablePlanTemplateById_Patrol(dr);
                    }
                    break;
                case "GetPlanTemplateList_Patrol":
                    {
                        json = GetPlanTemplateList_Patrol(dr);
                    }
                    break;
                case "SavePlanTemplate_Patrol":
                    {
                        json = SavePlanTemplate_Patrol(dr);
                    }
                    break;
                case "SavePlanTaskUserEdit_Patrol":
                    {
                        json = SavePlanTaskUserEdit_Patrol(dr);
                    }
                    break;
                case "SavePercentage_Patrol":
                    {
                        // The percentage save uses the _Patrol suffix, while the related read,
                        // reload, list and check labels below use _PublicArea.
                        json = SavePercentage_Patrol(dr);
                    }
                    break;

                case "RefreshPoint_PublicArea":
                    {
                        // Public-area point operations parallel to the large-patrol ones, each
                        // with its own handler.
                        json = RefreshPoint_PublicArea(dr);
                    }
                    break;
                case "GetPlanTemplatePoint_PublicArea":
                    {
                        json = GetPlanTemplatePoint_PublicArea(dr);
                    }
                    break;
                case "DelPlanPoint_PublicArea":
                    {
                        json = DelPlanPoint_PublicArea(dr);
                    }
                    break;
                case "SetPlanPointGo_PublicArea":
                    {
                        json = SetPlanPointGo_PublicArea(dr);
                    }
                    break;
                case "SetSortGo_PublicArea":
                    {
                        json = SetSortGo_PublicArea(dr);
                    }
                    break;
                case "GetOtherPointPercentageByPlanId_PublicArea":
                    {
                        json = GetOtherPointPercentageByPlanId_PublicArea(dr);
                    }
                    break;
                case "GetPlanTemplateList_GenerationTask_Patrol":
                    {
                        // The generation-task template list for this family keeps the _Patrol
                        // suffix.
                        json = GetPlanTemplateList_GenerationTask_Patrol(dr);
                    }
                    break;
                case "GetPlanRoute_PublicArea":
                    {
                        json = GetPlanRoute_PublicArea(dr);
                    }
                    break;
                case "ReloadOtherPointPercentage_PublicArea":
                    {
                        json = ReloadOtherPointPercentage_PublicArea(dr);
                    }
                    break;
                case "PlanPointPercentageList_PublicArea":
                    {
                        json = PlanPointPercentageList_PublicArea(dr);
                    }
                    break;
                case "IsSetOtherPointPercentage_PublicArea":
                    {
                        json = IsSetOtherPointPercentage_PublicArea(dr);
                    }
                    break;
                case "HaveOtherPoint_PublicArea":
                    {
                        json = HaveOtherPoint_PublicArea(dr);
                    }
                    break;

                // 小循环-可进入检查巡检-维护
                case "BindRoomState_VacantRoom":
                    {
                        // Maintenance for the small enterable-room loop. Vacant-room and
                        // renovation labels form two parallel sets covering room state or point
                        // save, rooms by task user, and building, unit and floor lists.
                        json = BindRoomState_VacantRoom(dr);
                    }
                    break;
                case "SaveVacantRoomPoint":
                    {
                        json = SaveVacantRoomPoint(dr);
                    }
                    break;
                case "GetRoomListByTaskUser_VacantRoom":
                    {
                        json = GetRoomListByTaskUser_VacantRoom(dr);
                    }
                    break;
                case "GetBuildList_VacantRoom":
                    {
                        // The building, unit and floor lists are separate labels. A client
                        // drilling down sends one request per level.
                        json = GetBuildList_VacantRoom(dr);
                    }
                    break;
                case "GetUnitList_VacantRoom":
                    {
                        json = GetUnitList_VacantRoom(dr);
                    }
                    break;
                case "GetFloorList_VacantRoom":
                    {
                        json = GetFloorList_VacantRoom(dr);
                    }
                    break;
                case "SaveRenovationPoint":
                    {
                        // The renovation save and lists mirror the vacant-room ones but have no
                        // room-state binding label.
                        json = SaveRenovationPoint(dr);
                    }
                    break;
                case "GetRoomListByTaskUser_Renovation":
                    {
                        json = GetRoomListByTaskUser_Renovation(dr);
                    }
                    break;
                case "GetBuildList_Renovation":
                    {
                        json = GetBuildList_Renovation(dr);
                    }
                    break;
                case "GetUnitList_Renovation":
                    {
                        json = GetUnitList_Renovation(dr);
                    }
                    break;
                case "GetFloorList_Renovation":
                    {
                        json = GetFloorList_Renovation(dr);
                    }
                    break;

                #endregion

                #region 任务生成-小型巡检
                case "StartTask_Patrol":
                    {
                        // Task generation for the _Patrol family. It has the same set of labels as
                        // the unsuffixed generation group, each with the _Patrol suffix.
                        json = StartTask_Patrol(dr);
                    }
                    break;
                case "TakeProgress_Patrol":
                    {
                        json = TakeProgress_Patrol(dr);
                    }
                    break;
                case "GeneratingTaskProduceCount_Patrol":
                    {
                        json = GeneratingTaskProduceCount_Patrol(dr);
                    }
                    break;
                case "GetTaskProduceList_Patrol":
                    {
                        json = GetTaskProduceList_Patrol(dr);
                    }
                    break;
                case "GetTaskProduceCommList_Patrol":
                    {
                        json = GetTaskProduceCommList_Patrol(dr);
                    }
                    break;
                case "GetTaskTempProblem_Patrol":
                    {
                        json = GetTaskTempProblem_Patrol(dr);
                    }
                    break;
                case "IsTaskProduceImplement_Patrol":
                    {
                        json = IsTaskProduceImplement_Patrol(dr);
                    }
                    break;
                case "DelTaskProduce_Patrol":
                    {
                        json = DelTaskProduce_Patrol(dr);
                    }
                    break;
                case "GetPatrolPlanDetailsList_Patrol":
                    {
                        json = GetPatrolPlanDetailsList_Patrol(dr);
                    }
                    break;
                case "IsPlanImplement_Patrol":
                    {
                        json = IsPlanImplement_Patrol(dr);
                    }
                    break;
                case "DelTask_Patrol":
                    {
                        json = DelTask_Patrol(dr);
                    }
                    break;

                #endregion

                #region 巡检计划维护-小型巡检

                case "GetInspectionPlanMaintenance_Patrol":
                    {
                        // Plan maintenance for the _Patrol family, without the role list found in
                        // the unsuffixed group.
                        json = GetInspectionPlanMaintenance_Patrol(dr);
                    }
                    break;
                case "BuildTaskTemp_Patrol":
                    {
                        json = BuildTaskTemp_Patrol(dr);
                    }
                    break;
                case "SelInspectionPlanMaintenance_Patrol":
                    {
                        json = SelInspectionPlanMaintenance_Patrol(dr);
                    }
                    break;
                case "SaveInspectionPlanMaintenanceEdit_Patrol":
                    {
                        json = SaveInspectionPlanMaintenanceEdit_Patrol(dr);
                    }
                    break;
                case "SeeHistory_Patrol":
                    {
                        json = SeeHistory_Patrol(dr);
                    }
                    break;
                case "DelInspectionPlanMaintenance_Patrol":
                    {
                        json = DelInspectionPlanMaintenance_Patrol(dr);
                    }
                    break;
                case "SaveInspectionPlanMaintenanceColse_Patrol":
                    {
                        json = SaveInspectionPlanMaintenanceColse_Patrol(dr);
                    }
                    break;

                #endregion

                #region 任务巡检-小型巡检
                case "GetTaskPointLog_Patrol":
                    {
                        // GetTaskPointLog_Patrol has no unsuffixed counterpart anywhere in this
                        // switch.
                        json = GetTaskPointLog_Patrol(dr);
                    }
                    break;
                case "GetCpPlanTaskList_Patrol":
                    {
                        json = GetCpPlanTaskList_Patrol(dr);
                    }
                    break;
                case "GetCpPlanTaskPointList_Patrol":
                    {
                        json = GetCpPlanTaskPointList_Patrol(dr);
                    }
                    break;
                case "GetCpPlanTaskFilesList_Patrol":
                    {
                        json = GetCpPlanTaskFilesList_Patrol(dr);
                    }
                    break;
                case "GetTaskOtherPointPercentageList_PublicArea":
                    {
                        // This family's other-point percentage list for tasks uses the _PublicArea
                        // suffix, as does the task route below.
                        json = GetTaskOtherPointPercentageList_PublicArea(dr);
                    }
                    break;
                case "GetPlanTaskStandard_Patrol":
                    {
                        json = GetPlanTaskStandard_Patrol(dr);
                    }
                    break;
                case "DelCpFile_Patrol":
                    {
                        json = DelCpFile_Patrol(dr);
                    }
                    break;
                case "TaskPointIncident_Patrol":
                    {
                        json = TaskPointIncident_Patrol(dr);
                    }
                    break;
                case "GetTaskRoute_PublicArea":
                    {
                        json = GetTaskRoute_PublicArea(dr);
                    }
                    break;

                #endregion


                #region 大型项目-数据统计与分析
                case "PatrolsTaskStatistics_TaskLevel":
                    {
                        // Statistics labels for the _Patrol family use a "Patrols" prefix instead
                        // of a suffix.
                        json = PatrolsTaskStatistics_TaskLevel(dr);
                    }
                    break;
                case "PatrolsProblemStatistics_Profession":
                    {
                        json = PatrolsProblemStatistics_Profession(dr);
                    }
                    break;
                case "PatrolsProblemStatistics_TaskType":
                    {
                        json = PatrolsProblemStatistics_TaskType(dr);
                    }
                    break;
                case "PatrolsProblemStatistics_SysPoint":
                    {
                        json = PatrolsProblemStatistics_SysPoint(dr);
                    }
                    break;

                #endregion


                #region 安全（温湿度等巡检）

                #region 巡检计划-安全（温湿度等巡检）
                case "ExaminePlanTemplateById_Safe":
                    {
                        // Plan templates for the _Safe family. These labels parallel the
                        // large-patrol plan group but have no reload, list, set-check or
                        // has-other-point percentage labels.
                        json = ExaminePlanTemplateById_Safe(dr);
                    }
                    break;
                case "ExaminePlanTemplateByIdBack_Safe":
                    {
                        json = ExaminePlanTemplateByIdBack_Safe(dr);
                    }
                    break;
                case "DelPlanTemplateList_Safe":
                    {
                        json = DelPlanTemplateList_Safe(dr);
                    }
                    break;
                case "EnablePlanTemplateById_Safe":
                    {
                        json = EnablePlanTemplateById_Safe(dr);
                    }
                    break;
                case "GetPlanTemplateList_Safe":
                    {
                        json = GetPlanTemplateList_Safe(dr);
                    }
                    break;
                case "SavePlanTemplate_Safe":
                    {
                        json = SavePlanTemplate_Safe(dr);
                    }
                    break;
                case "SavePlanTaskUserEdit_Safe":
                    {
                        json = SavePlanTaskUserEdit_Safe(dr);
                    }
                    break;
                case "RefreshPoint_Safe":
                    {
                        // Point operations for _Safe plans. They dispatch like the large-patrol
                        // ones, to separate handlers.
                        json = RefreshPoint_Safe(dr);
                    }
                    break;
                case "GetPlanTemplatePoint_Safe":
                    {
                        json = GetPlanTemplatePoint_Safe(dr);
                    }
                    break;
                case "DelPlanPoint_Safe":
                    {
                        json = DelPlanPoint_Safe(dr);
                    }
                    break;
                case "SavePercentage_Safe":
                    {
                        json = SavePercentage_Safe(dr);
                    }
                    break;
                case "SetPlanPointGo_Safe":
                    {
                        json = SetPlanPointGo_Safe(dr);
                    }
                    break;
                case "SetSortGo_Safe":
                    {
                        json = SetSortGo_Safe(dr);
                    }
                    break;
                case "GetOtherPointPercentageByPlanId_Safe":
                    {
                        json = GetOtherPointPercentageByPlanId_Safe(dr);
                    }
                    break;
                case "GetPlanTemplateList_GenerationTask_Safe":
                    {
                        json = GetPlanTemplateList_GenerationTask_Safe(dr);
                    }
                    break;
                case "GetPlanRoute_Safe":
                    {
                        json = GetPlanRoute_Safe(dr);
                    }
                    break;
                #endregion
                #region 任务生成-安全（温湿度等巡检）
                case "StartTask_Safe":
                    {
                        // Task generation for the _Safe family, with the same set of labels as the
                        // unsuffixed group.
                        json = StartTask_Safe(dr);
                    }
                    break;
                case "TakeProgress_Safe":
                    {
                        json = TakeProgress_Safe(dr);
                    }
                    break;
                case "GeneratingTaskProduceCount_Safe":
                    {
                        json = GeneratingTaskProduceCount_Safe(dr);
                    }
                    break;
                case "GetTaskProduceList_Safe":
                    {
                        json = GetTaskProduceList_Safe(dr);
                    }
                    break;
                case "GetTaskProduceCommList_Safe":
                    {
                        json = GetTaskProduceCommList_Safe(dr);
                    }
                    break;
                case "GetTaskTempProblem_Safe":
                    {
                        json = GetTaskTempProblem_Safe(dr);
                    }
                    break;
                case "IsTaskProduceImplement_Safe":
                    {
                        json = IsTaskProduceImplement_Safe(dr);
                    }
                    break;
                case "DelTaskProduce_Safe":
                    {
                        json = DelTaskProduce_Safe(dr);
                    }
                    break;
                case "GetPatrolPlanDetailsList_Safe":
                    {
                        json = GetPatrolPlanDetailsList_Safe(dr);
                    }
                    break;
                case "IsPlanImplement_Safe":
                    {
                        json = IsPlanImplement_Safe(dr);
                    }
                    break;
                case "DelTask_Safe":
                    {
                        json = DelTask_Safe(dr);
                    }
                    break;
                #endregion

                #region 巡检计划维护-安全（温湿度等巡检）
                case "GetInspectionPlanMaintenance_Safe":
                    {
                        // Plan maintenance for the _Safe family.
                        json = GetInspectionPlanMaintenance_Safe(dr);
                    }
                    break;
                case "BuildTaskTemp_Safe":
                    {
                        json = BuildTaskTemp_Safe(dr);
                    }
                    break;
                case "SelInspectionPlanMaintenance_Safe":
                    {
                        json = SelInspectionPlanMaintenance_Safe(dr);
                    }
                    break;
                case "SaveInspectionPlanMaintenanceEdit_Safe":
                    {
                        json = SaveInspectionPlanMaintenanceEdit_Safe(dr);
                    }
                    break;
                case "SeeHistory_Safe":
                    {
                        json = SeeHistory_Safe(dr);
                    }
                    break;
                case "DelInspectionPlanMaintenance_Safe":
                    {
                        json = DelInspectionPlanMaintenance_Safe(dr);
                    }
                    break;
                case "SaveInspectionPlanMaintenanceColse_Safe":
                    {
                        json = SaveInspectionPlanMaintenanceColse_Safe(dr);
                    }
                    break;
                #endregion

                #region 任务巡检-安全（温湿度等巡检）
                case "GetCpPlanTaskList_Safe":
                    {
                        // Task inspection for _Safe has fewer labels than the large-patrol group:
                        // there are no verification, audit, deduction or rectification routes.
                        json = GetCpPlanTaskList_Safe(dr);
                    }
                    break;
                case "GetCpPlanTaskPointList_Safe":
                    {
                        json = GetCpPlanTaskPointList_Safe(dr);
                    }
                    break;
                case "GetCpPlanTaskFilesList_Safe":
                    {
                        json = GetCpPlanTaskFilesList_Safe(dr);
                    }
                    break;
                case "GetPlanTaskStandard_Safe":
                    {
                        json = GetPlanTaskStandard_Safe(dr);
                    }
                    break;
                case "DelCpFile_Safe":
                    {
                        json = DelCpFile_Safe(dr);
                    }
                    break;
                case "TaskPointIncident_Safe":
                    {
                        json = TaskPointIncident_Safe(dr);
                    }
                    break;
                case "GetTaskRoute_Safe":
                    {
                        json = GetTaskRoute_Safe(dr);
                    }
                    break;
                #endregion
                #region 大型项目-数据统计与分析
                case "SafeTaskStatistics_TaskLevel":
                    {
                        // SafeTaskStatistics_TaskLevel is the only statistics label for the _Safe
                        // family.
                        json = SafeTaskStatistics_TaskLevel(dr);
                    }
                    break;
                #endregion

                #endregion


                #region 环境（气体等巡检）

                #region 巡检计划-安全（气体等巡检）
                case "ExaminePlanTemplateById_Ambient":
                    {
                        // The region titles in this block say 安全, but every label carries the
                        // _Ambient suffix. Routing follows the labels only.
                        json = ExaminePlanTemplateById_Ambient(dr);
                    }
                    break;
                case "ExaminePlanTemplateByIdBack_Ambient":
                    {
                        json = ExaminePlanTemplateByIdBack_Ambient(dr);
                    }
                    break;
                case "DelPlanTemplateList_Ambient":
                    {
                        json = DelPlanTemplateList_Ambient(dr);
                    }
                    break;
                case "EnablePlanTemplateById_Ambient":
                    {
                        json = EnablePlanTemplateById_Ambient(dr);
                    }
                    break;
                case "GetPlanTemplateList_Ambient":
                    {
                        json = GetPlanTemplateList_Ambient(dr);
                    }
                    break;
                case "SavePlanTemplate_Ambient":
                    {
                        json = SavePlanTemplate_Ambient(dr);
                    }
                    break;
                case "SavePlanTaskUserEdit_Ambient":
                    {
                        json = SavePlanTaskUserEdit_Ambient(dr);
                    }
                    break;
                case "RefreshPoint_Ambient":
                    {
                        // Point operations for _Ambient plans, parallel to those of _Safe.
                        json = RefreshPoint_Ambient(dr);
                    }
                    break;
                case "GetPlanTemplatePoint_Ambient":
                    {
                        json = GetPlanTemplatePoint_Ambient(dr);
                    }
                    break;
                case "DelPlanPoint_Ambient":
                    {
                        json = DelPlanPoint_Ambient(dr);
                    }
                    break;
                case "SavePercentage_Ambient":
                    {
                        json = SavePercentage_Ambient(dr);
                    }
                    break;
                case "SetPlanPointGo_Ambient":
                    {
                        json = SetPlanPointGo_Ambient(dr);
                    }
                    break;
                case "SetSortGo_Ambient":
                    {
                        json = SetSortGo_Ambient(dr);
                    }
                    break;
                case "GetOtherPointPercentageByPlanId_Ambient":
                    {
                        json = GetOtherPointPercentageByPlanId_Ambient(dr);
                    }
                    break;
                case "GetPlanTemplateList_GenerationTask_Ambient":
                    {
                        json = GetPlanTemplateList_GenerationTask_Ambient(dr);
                    }
                    break;
                case "GetPlanRoute_Ambient":
                    {
                        json = GetPlanRoute_Ambient(dr);
                    }
                    break;
                #endregion
                #region 任务生成-安全（气体等巡检）
                case "StartTask_Ambient":
                    {
                        // Task generation for the _Ambient family.
                        json = StartTask_Ambient(dr);
                    }
                    break;
                case "TakeProgress_Ambient":
                    {
                        json = TakeProgress_Ambient(dr);
                    }
                    break;
                case "GeneratingTaskProduceCount_Ambient":
                    {
                        json = GeneratingTaskProduceCount_Ambient(dr);
                    }
                    break;
                case "GetTaskProduceList_Ambient":
                    {
                        json = GetTaskProduceList_Ambient(dr);
                    }
                    break;
                case "GetTaskProduceCommList_Ambient":
                    {
                        json = GetTaskProduceCommList_Ambient(dr);
                    }
                    break;
                case "GetTaskTempProblem_Ambient":
                    {
                        json = GetTaskTempProblem_Ambient(dr);
                    }
                    break;
                case "IsTaskProduceImplement_Ambient":
                    {
                        json = IsTaskProduceImplement_Ambient(dr);
                    }
                    break;
                case "DelTaskProduce_Ambient":
                    {
                        json = DelTaskProduce_Ambient(dr);
                    }
                    break;
                case "GetPatrolPlanDetailsList_Ambient":
                    {
                        json = GetPatrolPlanDetailsList_Ambient(dr);
                    }
                    break;
                case "IsPlanImplement_Ambient":
                    {
                        json = IsPlanImplement_Ambient(dr);
                    }
                    break;
                case "DelTask_Ambient":
                    {
                        json = DelTask_Ambient(dr);
                    }
                    break;
                #endregion

                #region 巡检计划维护-安全（气体等巡检）
                case "GetInspectionPlanMaintenance_Ambient":
                    {
                        // Plan maintenance for the _Ambient family.
                        json = GetInspectionPlanMaintenance_Ambient(dr);
                    }
                    break;
                case "BuildTaskTemp_Ambient":
                    {
                        json = BuildTaskTemp_Ambient(dr);
                    }
                    break;
                case "SelInspectionPlanMaintenance_Ambient":
                    {
                        json = SelInspectionPlanMaintenance_Ambient(dr);
                    }
                    break;
                case "SaveInspectionPlanMaintenanceEdit_Ambient":
                    {
                        json = SaveInspectionPlanMaintenanceEdit_Ambient(dr);
                    }
                    break;
                case "SeeHistory_Ambient":
                    {
                        json = SeeHistory_Ambient(dr);
                    }
                    break;
                case "DelInspectionPlanMaintenance_Ambient":
                    {
                        json = DelInspectionPlanMaintenance_Ambient(dr);
                    }
                    break;
                case "SaveInspectionPlanMaintenanceColse_Ambient":
                    {
                        json = SaveInspectionPlanMaintenanceColse_Ambient(dr);
                    }
                    break;
                #endregion

                #region 任务巡检-安全（气体等巡检）
                case "GetCpPlanTaskList_Ambient":
                    {
                        // Task inspection for _Ambient, the same subset as the _Safe family.
                        json = GetCpPlanTaskList_Ambient(dr);
                    }
                    break;
                case "GetCpPlanTaskPointList_Ambient":
                    {
                        json = GetCpPlanTaskPointList_Ambient(dr);
                    }
                    break;
                case "GetCpPlanTaskFilesList_Ambient":
                    {
                        json = GetCpPlanTaskFilesList_Ambient(dr);
                    }
                    break;
                case "GetPlanTaskStandard_Ambient":
                    {
                        json = GetPlanTaskStandard_Ambient(dr);
                    }
                    break;
                case "DelCpFile_Ambient":
                    {
                        json = DelCpFile_Ambient(dr);
                    }
                    break;
                case "TaskPointIncident_Ambient":
                    {
                        json = TaskPointIncident_Ambient(dr);
                    }
                    break;
                case "GetTaskRoute_Ambient":
                    {
                        json = GetTaskRoute_Ambient(dr);
                    }
                    break;
                #endregion
                #region 大型项目-数据统计与分析
                case "AmbientTaskStatistics_TaskLevel":
                    {
                        // AmbientTaskStatistics_TaskLevel is the only statistics label for
                        // _Ambient.
                        json = AmbientTaskStatistics_TaskLevel(dr);
                    }
                    break;
                #endregion
                #endregion

                #region 公共Comm

                // 公共（巡检--项目选择。角色选择，地址选择、小区组件、部门组件，用户组件）
                case "GetCommRoleList":
                    {
                        // Shared lookups used across all the families: roles, addresses, spaces,
                        // the maximum sort value, users, departments, communities and the
                        // organisation tree.
                        json = GetCommRoleList(dr);
                    }
                    break;
                case "GetCommAddress":
                    {
                        json = GetCommAddress(dr);
                    }
                    break;
                case "GetListSpace":
                    {
                        json = GetListSpace(dr);
                    }
                    break;
                case "GetMaxSort":
                    {
                        // GetMaxSort is a separate request. A client that reads it and then saves
                        // a record with the next value makes two calls, and the dispatcher holds
                        // nothing between them.
                        json = GetMaxSort(dr);
                    }
                    break;
                case "SelUser":
                    {
                        json = SelUser(dr);
                    }
                    break;
                case "DepMenuList":
                    {
                        json = DepMenuList(dr);
                    }
                    break;
                case "GetComm":
                    {
                        json = GetComm(dr);
                    }
                    break;
                case "GetOrganTreeByOrgan":
                    {
                        json = GetOrganTreeByOrgan(dr);
                    }
                    break;

                #endregion

                #endregion

            }
            // Reached after any case or after no match at all. It returns the handler's text, or
            // the initial "" when OpType matched no label.
            return json;
        }
        #endregion
    }
}
