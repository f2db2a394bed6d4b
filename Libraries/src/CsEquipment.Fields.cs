/*
 * Declares the per-instance state of CsEquipment, a PubInfo subclass. The state is a BasePage, a
 * connection-string field, and a matched pair of objects for each equipment table: a model object
 * to hold one row and a BLL object to operate on that table. The tables include the dictionary,
 * ranks, inspection and maintenance standards with their details and _Space variants, equipment
 * information, accessories cards, event chronicles, status, files, equipment, yearly assessment
 * records, inspection and maintenance plans with their details, and equipment changes. Every field
 * is created by an initializer, so each new instance owns its own set and nothing here is static.
 */
using System.Data.SqlClient;
using BusinessRule;
namespace Libraries
{
    /// <summary>
    /// 设备管理模块
    /// </summary>
    public partial class CsEquipment : PubInfo
    {

        /// <summary>
        /// Field initializers run before any constructor body, so every CsEquipment that is created
        /// also constructs its own BasePage, and any work BasePage does when it is built happens at
        /// that moment.
        /// </summary>
        BasePage bp = new BasePage();
        /// <summary>
        /// Starts as an empty string and is never assigned in this file, so code that reads it gets
        /// that empty value until something in the class sets it.
        /// </summary>
        string SQLConnStr = "";
        //Model
        ELBELIA.Model.Eq.Tb_Eq_Dictionary M_Dictionary = new ELBELIA.Model.Eq.Tb_Eq_Dictionary();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_Dictionary B_Dictionary = new ELBELIA.BLL.Eq.Bll_Tb_Eq_Dictionary();
        //Model
        ELBELIA.Model.Eq.Tb_Eq_Rank ModelRank = new ELBELIA.Model.Eq.Tb_Eq_Rank();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_Rank BllRank = new ELBELIA.BLL.Eq.Bll_Tb_Eq_Rank();
        //Model
        ELBELIA.Model.Eq.Tb_Eq_InspectionStandard ModelInspectionStandard = new ELBELIA.Model.Eq.Tb_Eq_InspectionStandard();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_InspectionStandard BllInspectionStandard = new ELBELIA.BLL.Eq.Bll_Tb_Eq_InspectionStandard();
        //Model
        ELBELIA.Model.Eq.Tb_Eq_InspectionStandardDetail ModelInspectionStandardDetail = new ELBELIA.Model.Eq.Tb_Eq_InspectionStandardDetail();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_InspectionStandardDetail BllInspectionStandardDetail = new ELBELIA.BLL.Eq.Bll_Tb_Eq_InspectionStandardDetail();

        //Model
        ELBELIA.Model.Eq.Tb_Eq_InspectionStandard_Space ModelInspectionStandard_Space = new ELBELIA.Model.Eq.Tb_Eq_InspectionStandard_Space();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_InspectionStandard_Space BllInspectionStandard_Space = new ELBELIA.BLL.Eq.Bll_Tb_Eq_InspectionStandard_Space();
        //Model
        ELBELIA.Model.Eq.Tb_Eq_InspectionStandardDetail_Space ModelInspectionStandardDetail_Space = new ELBELIA.Model.Eq.Tb_Eq_InspectionStandardDetail_Space();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_InspectionStandardDetail_Space BllInspectionStandardDetail_Space = new ELBELIA.BLL.Eq.Bll_Tb_Eq_InspectionStandardDetail_Space();

        //Model
        ELBELIA.Model.Eq.Tb_Eq_MaintenanceStandard_Space ModelMaintenanceStandard_Space = new ELBELIA.Model.Eq.Tb_Eq_MaintenanceStandard_Space();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_MaintenanceStandard_Space BllMaintenanceStandard_Space = new ELBELIA.BLL.Eq.Bll_Tb_Eq_MaintenanceStandard_Space();
        //Model
        ELBELIA.Model.Eq.Tb_Eq_MaintenanceStandardDetail_Space ModelMaintenanceStandardDetail_Space = new ELBELIA.Model.Eq.Tb_Eq_MaintenanceStandardDetail_Space();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_MaintenanceStandardDetail_Space BllMaintenanceStandardDetail_Space = new ELBELIA.BLL.Eq.Bll_Tb_Eq_MaintenanceStandardDetail_Space();

        //Model
        ELBELIA.Model.Eq.Tb_Eq_MaintenanceStandard ModelMaintenanceStandard = new ELBELIA.Model.Eq.Tb_Eq_MaintenanceStandard();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_MaintenanceStandard BllMaintenanceStandard = new ELBELIA.BLL.Eq.Bll_Tb_Eq_MaintenanceStandard();
        //Model
        ELBELIA.Model.Eq.Tb_Eq_MaintenanceStandardDetail ModelMaintenanceStandardDetail = new ELBELIA.Model.Eq.Tb_Eq_MaintenanceStandardDetail();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_MaintenanceStandardDetail BllMaintenanceStandardDetail = new ELBELIA.BLL.Eq.Bll_Tb_Eq_MaintenanceStandardDetail();
        //Model
        ELBELIA.Model.Eq.Tb_Eq_EInformation ModelEInformation = new ELBELIA.Model.Eq.Tb_Eq_EInformation();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_EInformation BllEInformation = new ELBELIA.BLL.Eq.Bll_Tb_Eq_EInformation();

        //Model
        ELBELIA.Model.Eq.Tb_Eq_AccessoriesCard ModelAccessoriesCard = new ELBELIA.Model.Eq.Tb_Eq_AccessoriesCard();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_AccessoriesCard BllAccessoriesCard = new ELBELIA.BLL.Eq.Bll_Tb_Eq_AccessoriesCard();

        //Model
        ELBELIA.Model.Eq.Tb_Eq_EventChronicle ModelEventChronicle = new ELBELIA.Model.Eq.Tb_Eq_EventChronicle();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_EventChronicle BllEventChronicle = new ELBELIA.BLL.Eq.Bll_Tb_Eq_EventChronicle();

        //Model
        ELBELIA.Model.Eq.Tb_Eq_EquipmentStatus ModelEquipmentStatus = new ELBELIA.Model.Eq.Tb_Eq_EquipmentStatus();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_EquipmentStatus BllEquipmentStatus = new ELBELIA.BLL.Eq.Bll_Tb_Eq_EquipmentStatus();

        //Model
        ELBELIA.Model.Eq.Tb_Eq_EquipmentFile ModelEquipmentFile = new ELBELIA.Model.Eq.Tb_Eq_EquipmentFile();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_EquipmentFile BllEquipmentFile = new ELBELIA.BLL.Eq.Bll_Tb_Eq_EquipmentFile();

        //Model
        ELBELIA.Model.Eq.Tb_Eq_Equipment ModelEquipment = new ELBELIA.Model.Eq.Tb_Eq_Equipment();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_Equipment BllEquipment = new ELBELIA.BLL.Eq.Bll_Tb_Eq_Equipment();

        //Model
        ELBELIA.Model.Eq.Tb_Eq_YearAssessmentRecord ModelYearAssessmentRecord = new ELBELIA.Model.Eq.Tb_Eq_YearAssessmentRecord();
        //BLL
        ELBELIA.BLL.Eq.Bll_Tb_Eq_YearAssessmentRecord BllYearAssessmentRecord = new ELBELIA.BLL.Eq.Bll_Tb_Eq_YearAssessmentRecord();

        //Model
        ELBELIA.Model.Eq.Tb_Eq_Plan_Inspection M_Plan_Inspection = new ELBELIA.Model.Eq.Tb_Eq_Plan_Inspection();
        /// <summary>
        /// Only some fields here carry an explicit private modifier, but a C# class field with no
        /// modifier is already private. The mix therefore changes nothing, and none of these model
        /// or BLL objects can be reached from outside the class.
        /// </summary>
        private ELBELIA.BLL.Eq.Bll_Tb_Eq_Plan_Inspection B_Plan_Inspection = new ELBELIA.BLL.Eq.Bll_Tb_Eq_Plan_Inspection();

        //Modle
        private ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Inspection M_PlanDetail_Inspection = new ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Inspection();
        //BLL
        private ELBELIA.BLL.Eq.Bll_Tb_Eq_PlanDetail_Inspection B_PlanDetail_Inspection = new ELBELIA.BLL.Eq.Bll_Tb_Eq_PlanDetail_Inspection();

        //Modle
        private ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Inspection_Space M_PlanDetail_Inspection_Space = new ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Inspection_Space();
        //BLL
        private ELBELIA.BLL.Eq.Bll_Tb_Eq_PlanDetail_Inspection_Space B_PlanDetail_Inspection_Space = new ELBELIA.BLL.Eq.Bll_Tb_Eq_PlanDetail_Inspection_Space();


        //Model
        ELBELIA.Model.Eq.Tb_Eq_Plan_Maintenance M_Plan_Maintenance = new ELBELIA.Model.Eq.Tb_Eq_Plan_Maintenance();

        //BLL
        private ELBELIA.BLL.Eq.Bll_Tb_Eq_Plan_Maintenance B_Plan_Maintenance = new ELBELIA.BLL.Eq.Bll_Tb_Eq_Plan_Maintenance();

        //Modle
        private ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Maintenance M_PlanDetail_Maintenance = new ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Maintenance();
        //BLL
        private ELBELIA.BLL.Eq.Bll_Tb_Eq_PlanDetail_Maintenance B_PlanDetail_Maintenance = new ELBELIA.BLL.Eq.Bll_Tb_Eq_PlanDetail_Maintenance();
        //Modle
        private ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Maintenance_Space M_PlanDetail_Maintenance_Space = new ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Maintenance_Space();
        //BLL
        private ELBELIA.BLL.Eq.Bll_Tb_Eq_PlanDetail_Maintenance_Space B_PlanDetail_Maintenance_Space = new ELBELIA.BLL.Eq.Bll_Tb_Eq_PlanDetail_Maintenance_Space();

        //Modle
        private ELBELIA.Model.Eq.Tb_Eq_EquipmentChange M_EquimentChange_Yd = new ELBELIA.Model.Eq.Tb_Eq_EquipmentChange();
        //BLL
        private ELBELIA.BLL.Eq.Bll_Tb_Eq_EquipmentChange B_EquimentChange_Yd = new ELBELIA.BLL.Eq.Bll_Tb_Eq_EquipmentChange();
    }
}
