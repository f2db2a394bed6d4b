using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BusinessRule;
using DBComTables.Sys;
using ELBELIA.BLL;
using ELBELIA.BLL.Eq;
using ELBELIA.BLL.HSPR;
using ELBELIA.Common;
using ELBELIA.Model;
using ELBELIA.Model.Eq;
using ELBELIA.Model.Sys;

namespace Libraries
{
    public partial class CsEquipment : PubInfo
    {
        private int PageCount;

        private int Counts;

        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            DataRow dataRow = Data.Rows[0];
            switch (OpType)
            {
                case "SaveAuditSet":
                    result = SaveAuditSet(dataRow);
                    break;
                case "GetAuditSetDetail":
                    result = GetAuditSetDetail(dataRow);
                    break;
                case "DelAdutiSeting":
                    result = DelAdutiSeting(dataRow);
                    break;
                case "GetAuditSetList":
                    result = GetAuditSetList(dataRow);
                    break;
                case "GetDictionaryList":
                    result = GetDictionaryList(dataRow);
                    break;
                case "GetDictionaryById":
                    {
                        DataTable dataTable2 =
                            B_Dictionary.GetList("Id='" + AppGlobal.ChkStr(dataRow["Id"].ToString()) + "'").Tables[0];
                        result = JSONHelper.FromDataTable(dataTable2);
                        break;
                    }
                case "SaveDictionary":
                    result = SaveDictionary(dataRow);
                    break;
                case "DelDictionary":
                    result = DelDictionary(dataRow);
                    break;
                case "GetMaxSort":
                    result = GetMaxSort(dataRow);
                    break;
                case "BindDictionary":
                    result = BindDictionary(dataRow);
                    break;
                case "GetRankEasyUiTree":
                    result = GetRankEasyUiTree(dataRow);
                    break;
                case "SaveRank":
                    result = SaveRank(dataRow);
                    break;
                case "DelRank":
                    result = DelRank(dataRow);
                    break;
                case "GetSystem":
                    result = GetSystem(dataRow);
                    break;
                case "GetRankList":
                    result = GetRankList(dataRow);
                    break;
                case "SaveParameterSetting":
                    result = SaveParameterSetting(dataRow);
                    break;
                case "GetParameterSettingList":
                    result = GetParameterSettingList(dataRow);
                    break;
                case "GetParameterDetail":
                    result = GetParameterDetail(dataRow);
                    break;
                case "DelParameterSetting":
                    result = DelParameterSetting(dataRow);
                    break;
                case "CheckParameterSetting":
                    result = CheckParameterSetting(dataRow);
                    break;
                case "GetInspectionStandardList":
                    result = GetInspectionStandardList(dataRow);
                    break;
                case "GetInspectionStandardById":
                    result = GetInspectionStandardById(dataRow);
                    break;
                case "SaveInspectionStandard":
                    result = SaveInspectionStandard(dataRow);
                    break;
                case "DelInspectionStandard":
                    result = DelInspectionStandard(dataRow);
                    break;
                case "GetInspectionStandardDetailList":
                    result = GetInspectionStandardDetailList(dataRow);
                    break;
                case "GetInspectionStandardDetailById":
                    result = GetInspectionStandardDetailById(dataRow);
                    break;
                case "SaveInspectionStandardDetail":
                    result = SaveInspectionStandardDetail(dataRow);
                    break;
                case "DelInspectionStandardDetail":
                    result = DelInspectionStandardDetail(dataRow);
                    break;
                case "GetSysSpace":
                    result = GetSysSpace(dataRow);
                    break;
                case "GetInspectionStandardSpaceList":
                    result = GetInspectionStandardSpaceList(dataRow);
                    break;
                case "GetInspectionStandardSpaceById":
                    result = GetInspectionStandardSpaceById(dataRow);
                    break;
                case "SaveInspectionStandardSpace":
                    result = SaveInspectionStandardSpace(dataRow);
                    break;
                case "CanDelInspectionStandardSpace":
                    result = CanDelInspectionStandardSpace(dataRow);
                    break;
                case "DelInspectionStandardSpace":
                    result = DelInspectionStandardSpace(dataRow);
                    break;
                case "GetInspectionStandardDetailSpaceList":
                    result = GetInspectionStandardDetailSpaceList(dataRow);
                    break;
                case "GetInspectionStandardDetailSpaceById":
                    result = GetInspectionStandardDetailSpaceById(dataRow);
                    break;
                case "SaveInspectionStandardDetailSpace":
                    result = SaveInspectionStandardDetailSpace(dataRow);
                    break;
                case "DelInspectionStandardDetailSpace":
                    result = DelInspectionStandardDetailSpace(dataRow);
                    break;
                case "GetMaintenanceStandardList":
                    result = GetMaintenanceStandardList(dataRow);
                    break;
                case "GetMaintenanceStandardById":
                    result = GetMaintenanceStandardById(dataRow);
                    break;
                case "SaveMaintenanceStandard":
                    result = SaveMaintenanceStandard(dataRow);
                    break;
                case "DelMaintenanceStandard":
                    result = DelMaintenanceStandard(dataRow);
                    break;
                case "GetMaintenanceStandardDetailList":
                    result = GetMaintenanceStandardDetailList(dataRow);
                    break;
                case "GetMaintenanceStandardDetailById":
                    result = GetMaintenanceStandardDetailById(dataRow);
                    break;
                case "SaveMaintenanceStandardDetail":
                    result = SaveMaintenanceStandardDetail(dataRow);
                    break;
                case "DelMaintenanceStandardDetail":
                    result = DelMaintenanceStandardDetail(dataRow);
                    break;
                case "GetMaintenanceStandardSpaceList":
                    result = GetMaintenanceStandardSpaceList(dataRow);
                    break;
                case "GetMaintenanceStandardSpaceById":
                    result = GetMaintenanceStandardSpaceById(dataRow);
                    break;
                case "SaveMaintenanceStandardSpace":
                    result = SaveMaintenanceStandardSpace(dataRow);
                    break;
                case "CanDelMaintenanceStandardSpace":
                    result = CanDelMaintenanceStandardSpace(dataRow);
                    break;
                case "DelMaintenanceStandardSpace":
                    result = DelMaintenanceStandardSpace(dataRow);
                    break;
                case "GetMaintenanceStandardDetailSpaceList":
                    result = GetMaintenanceStandardDetailSpaceList(dataRow);
                    break;
                case "GetMaintenanceStandardDetailSpaceById":
                    result = GetMaintenanceStandardDetailSpaceById(dataRow);
                    break;
                case "SaveMaintenanceStandardDetailSpace":
                    result = SaveMaintenanceStandardDetailSpace(dataRow);
                    break;
                case "DelMaintenanceStandardDetailSpace":
                    result = DelMaintenanceStandardDetailSpace(dataRow);
                    break;
                case "GetListToDataGridSpace":
                    result = GetListToDataGridSpace(dataRow);
                    break;
                case "GetListSpace":
                    result = GetListSpace(dataRow);
                    break;
                case "GetModelSpace":
                    result = GetModelSpace(dataRow);
                    break;
                case "GetIsSortRepeatSpace":
                    result = GetIsSortRepeatSpace(dataRow, 0);
                    break;
                case "SaveSpace":
                    result = SaveSpace(dataRow);
                    break;
                case "DelSpace":
                    result = DelSpace(dataRow);
                    break;
                case "CanDelSpace":
                    result = CanDelSpace(dataRow);
                    break;
                case "GetIncidentArea":
                    result = GetIncidentArea(dataRow);
                    break;
                case "GetCommAddress":
                    result = GetCommAddress(dataRow);
                    break;
                case "GetEquipmentList":
                    result = GetEquipmentList(dataRow);
                    break;
                case "SaveEquipmentInformation":
                    result = SaveEquipmentInformation(dataRow);
                    break;
                case "DelEquipmentInformation":
                    result = DelEquipmentInformation(dataRow);
                    break;
                case "GetEquipmentInformationById":
                    result = GetEquipmentInformationById(dataRow);
                    break;
                case "GetEquipmentParameterSetting":
                    result = GetEquipmentParameterSetting(dataRow);
                    break;
                case "SaveEquipmentParameter":
                    result = SaveEquipmentParameter(dataRow);
                    break;
                case "GetEquipmentEInformationList":
                    result = GetEquipmentEInformationList(dataRow);
                    break;
                case "DelEquipmentEInformation":
                    result = DelEquipmentEInformation(dataRow);
                    break;
                case "SaveEquipmentEInformation":
                    result = SaveEquipmentEInformation(dataRow);
                    break;
                case "GetEquipmentEInformationById":
                    result = GetEquipmentEInformationById(dataRow);
                    break;
                case "GetEquipmentAccessoriesCardList":
                    result = GetEquipmentAccessoriesCardList(dataRow);
                    break;
                case "DelEquipmentAccessoriesCard":
                    result = DelEquipmentAccessoriesCard(dataRow);
                    break;
                case "SaveEquipmentAccessoriesCard":
                    result = SaveEquipmentAccessoriesCard(dataRow);
                    break;
                case "GetEquipmentAccessoriesCardById":
                    result = GetEquipmentAccessoriesCardById(dataRow);
                    break;
                case "GetEquipmentEventChronicleList":
                    result = GetEquipmentEventChronicleList(dataRow);
                    break;
                case "DelEquipmentEventChronicle":
                    result = DelEquipmentEventChronicle(dataRow);
                    break;
                case "SaveEquipmentEventChronicle":
                    result = SaveEquipmentEventChronicle(dataRow);
                    break;
                case "GetEquipmentEventChronicleById":
                    result = GetEquipmentEventChronicleById(dataRow);
                    break;
                case "EquipmentApprovalRecordList":
                    result = EquipmentApprovalRecordList(dataRow);
                    break;
                case "EquipmentInspectionRecordList":
                    result = EquipmentInspectionRecordList(dataRow);
                    break;
                case "EquipmentMaintenanceRecordList":
                    result = EquipmentMaintenanceRecordList(dataRow);
                    break;
                case "EquipmentIncidentRecordList":
                    result = EquipmentIncidentRecordList(dataRow);
                    break;
                case "GetEquipmentExternalMaintenance":
                    result = GetEquipmentExternalMaintenance(dataRow);
                    break;
                case "SaveEquipmentExternalMaintenance":
                    result = SaveEquipmentExternalMaintenance(dataRow);
                    break;
                case "GetEquipmentJoinExternalMaintenance":
                    result = GetEquipmentJoinExternalMaintenance(dataRow);
                    break;
                case "DelExternalMaintenance":
                    result = DelExternalMaintenance(dataRow);
                    break;
                case "GetEquipmentStatusList":
                    result = GetEquipmentStatusList(dataRow);
                    break;
                case "DelEquipmentStatus":
                    result = DelEquipmentStatus(dataRow);
                    break;
                case "SaveEquipmentStatus":
                    result = SaveEquipmentStatus(dataRow);
                    break;
                case "SaveYearAssessmentRecord":
                    result = SaveYearAssessmentRecord(dataRow);
                    break;
                case "DelYearAssessmentRecord":
                    result = DelYearAssessmentRecord(dataRow);
                    break;
                case "GetYearAssessmentRecordList":
                    result = GetYearAssessmentRecordList(dataRow);
                    break;
                case "GetEquipmentTransactionList":
                    result = GetEquipmentTransactionList(dataRow);
                    break;
                case "DeleteEquipmentChange":
                    result = DeleteEquipmentChange(dataRow);
                    break;
                case "GetPlanMaxSort_Inspection":
                    result = GetPlanMaxSort_Inspection(dataRow);
                    break;
                case "SavePlan_Inspection":
                    result = SavePlan_Inspection(dataRow);
                    break;
                case "GetPlan_Inspection":
                    result = GetPlan_Inspection(dataRow);
                    break;
                case "DelPlan_Inspection":
                    result = DelPlan_Inspection(dataRow);
                    break;
                case "EnablePlan_Inspection":
                    result = EnablePlan_Inspection(dataRow);
                    break;
                case "SavePlanTaskUserEdit_Inspection":
                    result = SavePlanTaskUserEdit_Inspection(dataRow);
                    break;
                case "ExaminePlan_Inspection":
                    result = ExaminePlan_Inspection(dataRow);
                    break;
                case "CheckPassPlan_Inspection":
                    result = CheckPassPlan_Inspection(dataRow);
                    break;
                case "GetPlan_Audit_Inspection":
                    result = GetPlan_Audit_Inspection(dataRow);
                    break;
                case "BindSysSpaceId_Inspection":
                    result = BindSysSpaceId_Inspection(dataRow);
                    break;
                case "GetPlanDetail_Inspection":
                    result = GetPlanDetail_Inspection(dataRow);
                    break;
                case "SelectEquipmentByPlanId_Inspection":
                    result = SelectEquipmentByPlanId_Inspection(dataRow);
                    break;
                case "PlanGetStandardList_Inspection":
                    result = PlanGetStandardList_Inspection(dataRow);
                    break;
                case "SavePlanDetail_Inspection":
                    result = SavePlanDetail_Inspection(dataRow);
                    break;
                case "EditPlanDetail_Inspection":
                    result = EditPlanDetail_Inspection(dataRow);
                    break;
                case "GetPlanDetailById_Inspection":
                    result = GetPlanDetailById_Inspection(dataRow);
                    break;
                case "DelPlanDetail_Inspection":
                    result = DelPlanDetail_Inspection(dataRow);
                    break;
                case "GetPlanDetail_Inspection_Space":
                    result = GetPlanDetail_Inspection_Space(dataRow);
                    break;
                case "DelPlanDetail_Inspection_Space":
                    result = DelPlanDetail_Inspection_Space(dataRow);
                    break;
                case "AddPlanDetail_Inspection_Space":
                    result = AddPlanDetail_Inspection_Space(dataRow);
                    break;
                case "EditPlanDetail_Inspection_Space":
                    result = EditPlanDetail_Inspection_Space(dataRow);
                    break;
                case "GetPlanDetailById_Inspection_Space":
                    result = GetPlanDetailById_Inspection_Space(dataRow);
                    break;
                case "GenerationGetPlan_Inspection":
                    result = GenerationGetPlan_Inspection(dataRow);
                    break;
                case "StartTask_Inspection":
                    result = StartTask_Inspection(dataRow);
                    break;
                case "TakeProgress_Inspection":
                    result = TakeProgress_Inspection(dataRow);
                    break;
                case "GeneratingTaskProduceCount_Inspection":
                    result = GeneratingTaskProduceCount_Inspection(dataRow);
                    break;
                case "GetTaskTempProblem_Inspection":
                    result = GetTaskTempProblem_Inspection(dataRow);
                    break;
                case "GetTaskProduceList_Inspection":
                    result = GetTaskProduceList_Inspection(dataRow);
                    break;
                case "GetTaskProduceCommList_Inspection":
                    result = GetTaskProduceCommList_Inspection(dataRow);
                    break;
                case "GetPlanGenerationDetailsList_Inspection":
                    result = GetPlanGenerationDetailsList_Inspection(dataRow);
                    break;
                case "IsTaskDid_Inspection":
                    result = IsTaskDid_Inspection(dataRow);
                    break;
                case "DelTask_Inspection":
                    result = DelTask_Inspection(dataRow);
                    break;
                case "IsTaskProduceImplement_Inspection":
                    result = IsTaskProduceImplement_Inspection(dataRow);
                    break;
                case "DelTaskProduce_Inspection":
                    result = DelTaskProduce_Inspection(dataRow);
                    break;
                case "TemporaryPlanGeneration_Inspection":
                    result = TemporaryPlanGeneration_Inspection(dataRow);
                    break;
                case "SelTaskMaintenanceEdit_Inspection":
                    result = SelTaskMaintenanceEdit_Inspection(dataRow);
                    break;
                case "SaveTaskMaintenanceEdit_Inspection":
                    result = SaveTaskMaintenanceEdit_Inspection(dataRow);
                    break;
                case "GetTaskMaintenanceEditHistory_Inspection":
                    result = GetTaskMaintenanceEditHistory_Inspection(dataRow);
                    break;
                case "DelTaskMaintenance_Inspection":
                    result = DelTaskMaintenance_Inspection(dataRow);
                    break;
                case "SaveTaskMaintenanceClose_Inspection":
                    result = SaveTaskMaintenanceClose_Inspection(dataRow);
                    break;
                case "GetTaskFollowUpList_Inspection":
                    result = GetTaskFollowUpList_Inspection(dataRow);
                    break;
                case "GetTaskFollowUpEquipmentList_Inspection":
                    result = GetTaskFollowUpEquipmentList_Inspection(dataRow);
                    break;
                case "GetTaskEquipmentLine_Inspection":
                    result = GetTaskEquipmentLine_Inspection(dataRow);
                    break;
                case "TaskEquipmentIncidentList_Inspection":
                    result = TaskEquipmentIncidentList_Inspection(dataRow);
                    break;
                case "GetTaskFollowUpSpaceList_Inspection":
                    result = GetTaskFollowUpSpaceList_Inspection(dataRow);
                    break;
                case "GetTaskSpaceLine_Inspection":
                    result = GetTaskSpaceLine_Inspection(dataRow);
                    break;
                case "GetPlanMaxSort_Maintenance":
                    result = GetPlanMaxSort_Maintenance(dataRow);
                    break;
                case "SavePlan_Maintenance":
                    result = SavePlan_Maintenance(dataRow);
                    break;
                case "GetPlan_Maintenance":
                    result = GetPlan_Maintenance(dataRow);
                    break;
                case "DelPlan_Maintenance":
                    result = DelPlan_Maintenance(dataRow);
                    break;
                case "EnablePlan_Maintenance":
                    result = EnablePlan_Maintenance(dataRow);
                    break;
                case "SavePlanTaskUserEdit_Maintenance":
                    result = SavePlanTaskUserEdit_Maintenance(dataRow);
                    break;
                case "ExaminePlan_Maintenance":
                    result = ExaminePlan_Maintenance(dataRow);
                    break;
                case "CheckPassPlan_Maintenance":
                    result = CheckPassPlan_Maintenance(dataRow);
                    break;
                case "GetPlan_Audit_Maintenance":
                    result = GetPlan_Audit_Maintenance(dataRow);
                    break;
                case "BindSysSpaceId_Maintenance":
                    result = BindSysSpaceId_Maintenance(dataRow);
                    break;
                case "GetPlanDetail_Maintenance":
                    result = GetPlanDetail_Maintenance(dataRow);
                    break;
                case "SelectEquipmentByPlanId_Maintenance":
                    result = SelectEquipmentByPlanId_Maintenance(dataRow);
                    break;
                case "PlanGetStandardList_Maintenance":
                    result = PlanGetStandardList_Maintenance(dataRow);
                    break;
                case "SavePlanDetail_Maintenance":
                    result = SavePlanDetail_Maintenance(dataRow);
                    break;
                case "EditPlanDetail_Maintenance":
                    result = EditPlanDetail_Maintenance(dataRow);
                    break;
                case "GetPlanDetailById_Maintenance":
                    result = GetPlanDetailById_Maintenance(dataRow);
                    break;
                case "DelPlanDetail_Maintenance":
                    result = DelPlanDetail_Maintenance(dataRow);
                    break;
                case "GetPlanDetail_Maintenance_Space":
                    result = GetPlanDetail_Maintenance_Space(dataRow);
                    break;
                case "DelPlanDetail_Maintenance_Space":
                    result = DelPlanDetail_Maintenance_Space(dataRow);
                    break;
                case "AddPlanDetail_Maintenance_Space":
                    result = AddPlanDetail_Maintenance_Space(dataRow);
                    break;
                case "EditPlanDetail_Maintenance_Space":
                    result = EditPlanDetail_Maintenance_Space(dataRow);
                    break;
                case "GetPlanDetailById_Maintenance_Space":
                    result = GetPlanDetailById_Maintenance_Space(dataRow);
                    break;
                case "GenerationGetPlan_Maintenance":
                    result = GenerationGetPlan_Maintenance(dataRow);
                    break;
                case "StartTask_Maintenance":
                    result = StartTask_Maintenance(dataRow);
                    break;
                case "TakeProgress_Maintenance":
                    result = TakeProgress_Maintenance(dataRow);
                    break;
                case "GeneratingTaskProduceCount_Maintenance":
                    result = GeneratingTaskProduceCount_Maintenance(dataRow);
                    break;
                case "GetTaskTempProblem_Maintenance":
                    result = GetTaskTempProblem_Maintenance(dataRow);
                    break;
                case "GetTaskProduceList_Maintenance":
                    result = GetTaskProduceList_Maintenance(dataRow);
                    break;
                case "GetTaskProduceCommList_Maintenance":
                    result = GetTaskProduceCommList_Maintenance(dataRow);
                    break;
                case "GetPlanGenerationDetailsList_Maintenance":
                    result = GetPlanGenerationDetailsList_Maintenance(dataRow);
                    break;
                case "IsTaskDid_Maintenance":
                    result = IsTaskDid_Maintenance(dataRow);
                    break;
                case "DelTask_Maintenance":
                    result = DelTask_Maintenance(dataRow);
                    break;
                case "IsTaskProduceImplement_Maintenance":
                    result = IsTaskProduceImplement_Maintenance(dataRow);
                    break;
                case "DelTaskProduce_Maintenance":
                    result = DelTaskProduce_Maintenance(dataRow);
                    break;
                case "TemporaryPlanGeneration_Maintenance":
                    result = TemporaryPlanGeneration_Maintenance(dataRow);
                    break;
                case "SelTaskMaintenanceEdit_Maintenance":
                    result = SelTaskMaintenanceEdit_Maintenance(dataRow);
                    break;
                case "SaveTaskMaintenanceEdit_Maintenance":
                    result = SaveTaskMaintenanceEdit_Maintenance(dataRow);
                    break;
                case "GetTaskMaintenanceEditHistory_Maintenance":
                    result = GetTaskMaintenanceEditHistory_Maintenance(dataRow);
                    break;
                case "TaskMaintenanceCheck_Maintenance":
                    result = TaskMaintenanceCheck_Maintenance(dataRow);
                    break;
                case "DelTaskMaintenance_Maintenance":
                    result = DelTaskMaintenance_Maintenance(dataRow);
                    break;
                case "SaveTaskMaintenanceClose_Maintenance":
                    result = SaveTaskMaintenanceClose_Maintenance(dataRow);
                    break;
                case "SaveTaskMaintenanceCheck_Maintenance":
                    result = SaveTaskMaintenanceCheck_Maintenance(dataRow);
                    break;
                case "GetTaskFollowUpList_Maintenance":
                    result = GetTaskFollowUpList_Maintenance(dataRow);
                    break;
                case "GetTaskFollowUpEquipmentList_Maintenance":
                    result = GetTaskFollowUpEquipmentList_Maintenance(dataRow);
                    break;
                case "GetTaskEquipmentLine_Maintenance":
                    result = GetTaskEquipmentLine_Maintenance(dataRow);
                    break;
                case "TaskEquipmentIncidentList_Maintenance":
                    result = TaskEquipmentIncidentList_Maintenance(dataRow);
                    break;
                case "GetTaskFollowUpSpaceList_Maintenance":
                    result = GetTaskFollowUpSpaceList_Maintenance(dataRow);
                    break;
                case "GetTaskSpaceLine_Maintenance":
                    result = GetTaskSpaceLine_Maintenance(dataRow);
                    break;
                case "GetEpquipmentReportList":
                    result = GetEpquipmentReportList(dataRow);
                    break;
                case "GetTaskReport_Inspection":
                    result = GetTaskReport_Inspection(dataRow);
                    break;
                case "GetTaskReport_Maintenance":
                    result = GetTaskReport_Maintenance(dataRow);
                    break;
                case "EquipmentFailureRateStatisticsSysList":
                    result = EquipmentFailureRateStatisticsSysList(dataRow);
                    break;
                case "EquipmentFailureRateStatisticsLevelList":
                    result = EquipmentFailureRateStatisticsLevelList(dataRow);
                    break;
                case "GetEquipmentIntactRateStatisticsSysList":
                    result = GetEquipmentIntactRateStatisticsSysList(dataRow);
                    break;
                case "GetEquipmentIntactRateStatisticsLevelList":
                    result = GetEquipmentIntactRateStatisticsLevelList(dataRow);
                    break;
                case "GetTaskSpaceLine_ReportList_Inspection":
                    result = GetTaskSpaceLine_ReportList_Inspection(dataRow);
                    break;
                case "GetTaskSpaceLine_ReportList_Maintenance":
                    result = GetTaskSpaceLine_ReportList_Maintenance(dataRow);
                    break;
                case "GetTaskSpaceLine_Report_TitleList_Inspection":
                    result = GetTaskSpaceLine_Report_TitleList_Inspection(dataRow);
                    break;
                case "GetTaskSpaceLine_Report_TitleList_Maintenance":
                    result = GetTaskSpaceLine_Report_TitleList_Maintenance(dataRow);
                    break;
                case "SelUser":
                    result = SelUser(dataRow);
                    break;
                case "DepMenuList":
                    result = DepMenuList(dataRow);
                    break;
                case "GetEquipmentFileList":
                    {
                        string strWhere2 = " AND ISNULL(IsDelete,0) = 0";
                        if (dataRow.Table.Columns.Contains("KeyId") && !string.IsNullOrEmpty(dataRow["KeyId"].ToString()))
                        {
                            strWhere2 += string.Format("AND KeyId ='{0}'", dataRow["KeyId"].ToString().Replace("'", "''"));
                        }
                        DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere2,
                            Convert.ToInt32(dataRow["page"]), int.Parse(dataRow["rows"].ToString()), "AddTime", 1,
                            "Tb_Eq_EquipmentFile", "Id");
                        result = JSONHelper.ToEasyUiGrid(list);
                        break;
                    }
                case "DelEquipmentFile":
                    try
                    {
                        if (dataRow.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(dataRow["Id"].ToString()))
                        {
                            string sql = " update Tb_Eq_EquipmentFile set IsDelete=1,DelUserId='" + bp.LoginUserCode +
                                         "',DelTime=getdate() where id ='" + dataRow["Id"].ToString().Replace("'", "''") + "'";
                            ELBELIA.DBUtility.DbHelperSQLP dbHelperSQLP = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr);
                            dbHelperSQLP.ExecuteSql(sql);
                        }
                        result = "true";
                    }
                    catch (Exception ex)
                    {
                        result = ex.Message.ToString();
                    }

                    break;
                case "GetEquipmentFileList_App":
                    {
                        SQLConnStr = bp.GetBurstConnection(dataRow["CommID"].ToString(), "EQ", "Read");
                        string strWhere3 = " AND ISNULL(IsDelete,0) = 0";
                        if (dataRow.Table.Columns.Contains("EquipmentId") &&
                            !string.IsNullOrEmpty(dataRow["EquipmentId"].ToString()))
                        {
                            strWhere3 += string.Format("AND EquipmentId ='{0}'", dataRow["EquipmentId"].ToString().Replace("'", "''"));
                        }

                        if (dataRow.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(dataRow["TaskId"].ToString()))
                        {
                            strWhere3 += string.Format("AND TaskId ='{0}'", dataRow["TaskId"].ToString().Replace("'", "''"));
                        }

                        DataSet list = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strWhere3,
                            Convert.ToInt32(dataRow["page"]), int.Parse(dataRow["rows"].ToString()), "PhotoTime", 1,
                            "Tb_Eq_TaskEquipmentFile", "FileId");
                        result = JSONHelper.ToEasyUiGrid(list);
                        break;
                    }
                case "SelFunc_Inspection":
                    result = SelFunc_Inspection(dataRow);
                    break;
                case "GetComm":
                    result = GetComm(dataRow);
                    break;
                case "GetOrganTreeByOrgan":
                    result = GetOrganTreeByOrgan(dataRow);
                    break;
                case "GetCommRoleList":
                    result = GetCommRoleList(dataRow);
                    break;
            }
            return result;
        }

        private string SelUser(DataRow Row)
        {
            int PageCount = 0;
            int int_GetTotalCount = 0;
            string strWhere = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("RoleCode") && Row["RoleCode"].ToString() != "")
            {
                strWhere = strWhere + " and UserCode in (SELECT UserCode FROM dbo.Tb_Sys_UserRole WHERE CHARINDEX(RoleCode,'" + Row["RoleCode"].ToString().Replace("'", "''") + "')>0)";
            }

            if (Row.Table.Columns.Contains("UserName") && Row["UserName"].ToString() != "")
            {
                strWhere = strWhere + " and UserName like '%" + AppGlobal.ToWildcard(Row["UserName"].ToString().Trim().Replace("'", "''")) +
                           "%'";
            }

            if (Row.Table.Columns.Contains("LoginCode") && Row["LoginCode"].ToString() != "")
            {
                strWhere = strWhere + " and LoginCode like '%" +
                           AppGlobal.ToWildcard(Row["LoginCode"].ToString().Trim().Replace("'", "''")) + "%'";
            }

            if (Row.Table.Columns.Contains("RoleName") && Row["RoleName"].ToString() != "")
            {
                strWhere = strWhere + " and UserRoleNames like '%" +
                           AppGlobal.ToWildcard(Row["RoleName"].ToString().Trim().Replace("'", "''")) + "%'";
            }

            if (Row.Table.Columns.Contains("SysRoleName") && Row["SysRoleName"].ToString() != "")
            {
                strWhere = strWhere + " and UserSysRoleNames like '%" +
                           AppGlobal.ToWildcard(Row["SysRoleName"].ToString().Trim().Replace("'", "''")) + "%'";
            }

            if (Row.Table.Columns.Contains("CkMobile") && Row["CkMobile"].ToString() != "")
            {
                strWhere += " and Isnull(isMobile,0) = 1 ";
            }

            if (Row.Table.Columns.Contains("CommID") && Row["CommID"].ToString() != "")
            {
                strWhere = strWhere + " AND UserCode in  (SELECT ur.UserCode FROM dbo.Tb_Sys_UserRole ur LEFT JOIN dbo.Tb_Sys_RoleData sr ON sr.RoleCode = ur.RoleCode WHERE sr.CommID='" + Row["CommID"].ToString().Replace("'", "''") + "')";
            }
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out int_GetTotalCount, strWhere.ToString(), Convert.ToInt32(Row["page"]), int.Parse(Row["rows"].ToString()), "UserCode", 0, "View_Tb_Eq_SysUserFilter", "UserCode");
            string result = JSONHelper.ToEasyUiGrid(list);
            return result;
        }

        private string DepMenuList(DataRow Row)
        {
            SqlParameter[] paras = new SqlParameter[2]
            {
                new SqlParameter("@UserCode", SqlDbType.VarChar, 3999),
                new SqlParameter("@OrganCode", SqlDbType.VarChar, 3999)
            };
            paras[0].Value = bp.LoginUserCode;
            paras[1].Value = "";
            DataTable dataTable =
                new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).RunProcedure("Proc_Tb_Sys_RoleData_BuildRoleView_Comm", paras, "dt")
                    .Tables[0];
            EasyUiTree easyUiTree = new EasyUiTree();
            string fieldKeys = "OrganCode,CommID,ParentCode,CommType";
            string result = easyUiTree.GetTreeJsonByTable(dataTable, "OrganCode", "OrganName", "ParentCode", "",
                fieldKeys);
            return result;
        }

        private string SelFunc_Inspection(DataRow Row)
        {
            string cmdText = "SELECT COUNT(1) FROM Tb_Sys_FunctionPope WHERE RoleCode in (" + bp.LoginRoles +
                             ") AND FunCode='" + Row["FunCode"].ToString().Replace("'", "''") + "'";
            string result = "false";
            int count = int.Parse(new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0].Rows[0][0].ToString());
            if (count > 0)
            {
                result = "true";
            }

            return result;
        }

        private string GetComm(DataRow Row)
        {
            StringBuilder stringBuilder = new StringBuilder();
            string result = "";
            string searchOrganCode = string.Empty;
            string searchCommName = string.Empty;
            if (Row.Table.Columns.Contains("hiSearchOrganCode"))
            {
                searchOrganCode = Row["hiSearchOrganCode"].ToString();
            }

            if (Row.Table.Columns.Contains("searchCommname"))
            {
                searchCommName = Row["searchCommname"].ToString();
            }

            stringBuilder.Append(" and isnull(community.IsDelete,0)!=1");
            string[] organCodes = searchOrganCode.Split(',');
            if (!string.IsNullOrEmpty(searchOrganCode))
            {
                if (!organCodes.Contains("01"))
                {
                    for (int i = 0; i < organCodes.Length; i++)
                    {
                        if (i == 0)
                        {
                            stringBuilder.Append(" and (community.OrganCode = '" + organCodes[i].Replace("'", "''") + "'");
                        }
                        else
                        {
                            stringBuilder.Append(" or community.OrganCode = '" + organCodes[i].Replace("'", "''") + "'");
                        }
                    }

                    stringBuilder.Append(" ) ");
                }
            }

            if (!string.IsNullOrEmpty(searchCommName))
            {
                stringBuilder.Append(" and community.CommName like '%" + searchCommName.Replace("'", "''") + "%' ");
            }

            stringBuilder.Append(" AND community.CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" +
                           Bp.LoginUserCode + "' )  ");
            result = JSONHelper.DataTableToEasyUiJson(
                new Bll_Tb_HSPR_Community().GetListJoin(stringBuilder.ToString()).Tables[0]);
            return result;
        }

        private string GetOrganTreeByOrgan(DataRow Row)
        {
            string SQLEx = string.Empty;
            TbSysOrgan tbSysOrgan = new TbSysOrgan();
            SQLEx = " AND OrganCode in ( select OrganCode from view_Sys_User_RoleData_Filter WHERE UserCode ='" +
                    Bp.LoginUserCode + "' )  ";
            tbSysOrgan.SQLEx = SQLEx;
            DataTable dataTable = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_Base_Filter(ref tbSysOrgan);
            EasyUiTree easyUiTree = new EasyUiTree();
            string result = easyUiTree.GetTreeJsonByTable(dataTable, "OrganCode", "OrganName", "PrentOrganCode", "",
                "OrganCode,PrentOrganCode");
            return result;
        }

        private string GetCommRoleList(DataRow Row)
        {
            int PageCount = 0;
            int recordCount = 0;
            string strWhere = " and isnull(DepCode,'') = ''";
            strWhere = strWhere + " And RoleName like '%" + Row["RoleName"].ToString().Trim().Replace("'", "''") + "%'";
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out recordCount, strWhere.ToString(),
                Convert.ToInt32(Row["page"]), int.Parse(Row["rows"].ToString()), "RoleCode", 0, "view_Sys_Role_Filter", "RoleCode");
            string result = JSONHelper.ToEasyUiGrid(list);
            return result;
        }
    }
}
