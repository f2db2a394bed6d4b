using System.Data.SqlClient;
using System.Windows.Forms;
using BusinessRule;
using HM.BLL.wuye;
using HM.Model.wuye;
using HM.BLL.Project;
namespace Libraries
{
    /// <summary>
    /// 设备管理模块
    /// </summary>
    public partial class CsEquipment : PubInfo
    {

        BasePage bp = new BasePage();
        string SQLConnStr = "";
        //Model
        HM.Model.Eq.Tb_Eq_Dictionary M_Dictionary = new HM.Model.Eq.Tb_Eq_Dictionary();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_Dictionary B_Dictionary = new HM.BLL.Eq.Bll_Tb_Eq_Dictionary();
        //Model
        HM.Model.Eq.Tb_Eq_Rank ModelRank = new HM.Model.Eq.Tb_Eq_Rank();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_Rank BllRank = new HM.BLL.Eq.Bll_Tb_Eq_Rank();
        //Model
        HM.Model.Eq.Tb_Eq_InspectionStandard ModelInspectionStandard = new HM.Model.Eq.Tb_Eq_InspectionStandard();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_InspectionStandard BllInspectionStandard = new HM.BLL.Eq.Bll_Tb_Eq_InspectionStandard();
        //Model
        HM.Model.Eq.Tb_Eq_InspectionStandardDetail ModelInspectionStandardDetail = new HM.Model.Eq.Tb_Eq_InspectionStandardDetail();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_InspectionStandardDetail BllInspectionStandardDetail = new HM.BLL.Eq.Bll_Tb_Eq_InspectionStandardDetail();

        //Model
        HM.Model.Eq.Tb_Eq_InspectionStandard_Space ModelInspectionStandard_Space = new HM.Model.Eq.Tb_Eq_InspectionStandard_Space();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_InspectionStandard_Space BllInspectionStandard_Space = new HM.BLL.Eq.Bll_Tb_Eq_InspectionStandard_Space();
        //Model
        HM.Model.Eq.Tb_Eq_InspectionStandardDetail_Space ModelInspectionStandardDetail_Space = new HM.Model.Eq.Tb_Eq_InspectionStandardDetail_Space();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_InspectionStandardDetail_Space BllInspectionStandardDetail_Space = new HM.BLL.Eq.Bll_Tb_Eq_InspectionStandardDetail_Space();

        //Model
        HM.Model.Eq.Tb_Eq_MaintenanceStandard_Space ModelMaintenanceStandard_Space = new HM.Model.Eq.Tb_Eq_MaintenanceStandard_Space();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_MaintenanceStandard_Space BllMaintenanceStandard_Space = new HM.BLL.Eq.Bll_Tb_Eq_MaintenanceStandard_Space();
        //Model
        HM.Model.Eq.Tb_Eq_MaintenanceStandardDetail_Space ModelMaintenanceStandardDetail_Space = new HM.Model.Eq.Tb_Eq_MaintenanceStandardDetail_Space();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_MaintenanceStandardDetail_Space BllMaintenanceStandardDetail_Space = new HM.BLL.Eq.Bll_Tb_Eq_MaintenanceStandardDetail_Space();

        //Model
        HM.Model.Eq.Tb_Eq_MaintenanceStandard ModelMaintenanceStandard = new HM.Model.Eq.Tb_Eq_MaintenanceStandard();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_MaintenanceStandard BllMaintenanceStandard = new HM.BLL.Eq.Bll_Tb_Eq_MaintenanceStandard();
        //Model
        HM.Model.Eq.Tb_Eq_MaintenanceStandardDetail ModelMaintenanceStandardDetail = new HM.Model.Eq.Tb_Eq_MaintenanceStandardDetail();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_MaintenanceStandardDetail BllMaintenanceStandardDetail = new HM.BLL.Eq.Bll_Tb_Eq_MaintenanceStandardDetail();
        //Model
        HM.Model.Eq.Tb_Eq_EInformation ModelEInformation = new HM.Model.Eq.Tb_Eq_EInformation();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_EInformation BllEInformation = new HM.BLL.Eq.Bll_Tb_Eq_EInformation();

        //Model
        HM.Model.Eq.Tb_Eq_AccessoriesCard ModelAccessoriesCard = new HM.Model.Eq.Tb_Eq_AccessoriesCard();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_AccessoriesCard BllAccessoriesCard = new HM.BLL.Eq.Bll_Tb_Eq_AccessoriesCard();

        //Model
        HM.Model.Eq.Tb_Eq_EventChronicle ModelEventChronicle = new HM.Model.Eq.Tb_Eq_EventChronicle();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_EventChronicle BllEventChronicle = new HM.BLL.Eq.Bll_Tb_Eq_EventChronicle();

        //Model
        HM.Model.Eq.Tb_Eq_EquipmentStatus ModelEquipmentStatus = new HM.Model.Eq.Tb_Eq_EquipmentStatus();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_EquipmentStatus BllEquipmentStatus = new HM.BLL.Eq.Bll_Tb_Eq_EquipmentStatus();

        //Model
        HM.Model.Eq.Tb_Eq_EquipmentFile ModelEquipmentFile = new HM.Model.Eq.Tb_Eq_EquipmentFile();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_EquipmentFile BllEquipmentFile = new HM.BLL.Eq.Bll_Tb_Eq_EquipmentFile();

        //Model
        HM.Model.Eq.Tb_Eq_Equipment ModelEquipment = new HM.Model.Eq.Tb_Eq_Equipment();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_Equipment BllEquipment = new HM.BLL.Eq.Bll_Tb_Eq_Equipment();

        //Model
        HM.Model.Eq.Tb_Eq_YearAssessmentRecord ModelYearAssessmentRecord = new HM.Model.Eq.Tb_Eq_YearAssessmentRecord();
        //BLL
        HM.BLL.Eq.Bll_Tb_Eq_YearAssessmentRecord BllYearAssessmentRecord = new HM.BLL.Eq.Bll_Tb_Eq_YearAssessmentRecord();

        //Model
        HM.Model.Eq.Tb_Eq_Plan_Inspection M_Plan_Inspection = new HM.Model.Eq.Tb_Eq_Plan_Inspection();
        private HM.BLL.Eq.Bll_Tb_Eq_Plan_Inspection B_Plan_Inspection = new HM.BLL.Eq.Bll_Tb_Eq_Plan_Inspection();

        //Modle
        private HM.Model.Eq.Tb_Eq_PlanDetail_Inspection M_PlanDetail_Inspection = new HM.Model.Eq.Tb_Eq_PlanDetail_Inspection();
        //BLL
        private HM.BLL.Eq.Bll_Tb_Eq_PlanDetail_Inspection B_PlanDetail_Inspection = new HM.BLL.Eq.Bll_Tb_Eq_PlanDetail_Inspection();

        //Modle
        private HM.Model.Eq.Tb_Eq_PlanDetail_Inspection_Space M_PlanDetail_Inspection_Space = new HM.Model.Eq.Tb_Eq_PlanDetail_Inspection_Space();
        //BLL
        private HM.BLL.Eq.Bll_Tb_Eq_PlanDetail_Inspection_Space B_PlanDetail_Inspection_Space = new HM.BLL.Eq.Bll_Tb_Eq_PlanDetail_Inspection_Space();


        //Model
        HM.Model.Eq.Tb_Eq_Plan_Maintenance M_Plan_Maintenance = new HM.Model.Eq.Tb_Eq_Plan_Maintenance();

        //BLL
        private HM.BLL.Eq.Bll_Tb_Eq_Plan_Maintenance B_Plan_Maintenance = new HM.BLL.Eq.Bll_Tb_Eq_Plan_Maintenance();

        //Modle
        private HM.Model.Eq.Tb_Eq_PlanDetail_Maintenance M_PlanDetail_Maintenance = new HM.Model.Eq.Tb_Eq_PlanDetail_Maintenance();
        //BLL
        private HM.BLL.Eq.Bll_Tb_Eq_PlanDetail_Maintenance B_PlanDetail_Maintenance = new HM.BLL.Eq.Bll_Tb_Eq_PlanDetail_Maintenance();
        //Modle
        private HM.Model.Eq.Tb_Eq_PlanDetail_Maintenance_Space M_PlanDetail_Maintenance_Space = new HM.Model.Eq.Tb_Eq_PlanDetail_Maintenance_Space();
        //BLL
        private HM.BLL.Eq.Bll_Tb_Eq_PlanDetail_Maintenance_Space B_PlanDetail_Maintenance_Space = new HM.BLL.Eq.Bll_Tb_Eq_PlanDetail_Maintenance_Space();

        //Modle
        private HM.Model.Eq.Tb_Eq_EquipmentChange M_EquimentChange_Yd = new HM.Model.Eq.Tb_Eq_EquipmentChange();
        //BLL
        private HM.BLL.Eq.Bll_Tb_Eq_EquipmentChange B_EquimentChange_Yd = new HM.BLL.Eq.Bll_Tb_Eq_EquipmentChange();
    }
}
