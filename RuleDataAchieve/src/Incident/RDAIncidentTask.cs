/*
 * Turns the single incident task record held in Item into a DbParamters object that describes one
 * stored-procedure call for a chosen operation. SQLParamters picks the procedure name and the
 * @-name list from the DbParamtersEnum value, then appends every column of Item as a named, typed
 * parameter whatever the operation. For Filter it first asks GetFilterFields for a condition
 * string taken from Item.SQLEx and adds it as the SQLEx parameter. Callers fill Item before
 * calling SQLParamters, since every value is read from it at that moment.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Incident;

namespace RuleDataAchieve.Incident
{
    public class RDAIncidentTask
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly while SQLParamters goes
        /// through the property, so both see the same record.
        /// </summary>
        TbIncidentTask mItem;
        /// <summary>
        /// Starts with a new empty record so SQLParamters can be called before any column is set;
        /// unset columns go out with the record's initial values.
        /// </summary>
        public RDAIncidentTask()
        {
              Item = new TbIncidentTask();
        }
        /// <summary>
        /// Item must not be null when SQLParamters runs, because every column and SQLEx are read
        /// from it without a check.
        /// </summary>
        public TbIncidentTask Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SB = new StringBuilder("");

            DbParamters Prms = new DbParamters();
            // Holds the Filter condition; it stays empty for every other operation.
            string FilterSQLEx = "";
            switch (Type)
            {
                // Insert and Update name the full column list; the two cases differ only in the
                // procedure name.
                case DbParamtersEnum.Insert:
                     	Prms.CommandText = "Proc_Incident_Task_Insert";
                        Prms.CommandType = System.Data.CommandType.StoredProcedure;
                        Prms.ProcParamters = "@TaskCode,@ReceCode,@TaskType,@TaskNum,@BigReasonCode,@DealTime,@IsProduct,@TaskLevelCode,@AssignUser,@OrderDate,@TaskState,@TaskMemo,@AssignExitReason,@AssignExitDate,@SmallReasonCode,@LiableUser,@AgentUser,@LiableCompanyCode,@ThreeCompanyCode,@AssignDate,@CompanyWarranty,@IndustryWarranty,@CompanyRepair,@IndustryRepair,@TaskDocs,@DealExitReason,@DealExitDate,@TaskProcessState,@TaskTimeOutMemo,@TaskCompleteDate,@TaskDealDocs,@CompleteDate,@CloseType,@CloseMemo,@IsDesign,@ServiceEvaluation,@MaterialEvaluation,@ComplaintNature,@CustView,@IsCharge,@CompleteCancelReason,@CompleteCancelDate,@NetWorkAddr,@AnswerContent,@TaskDate,@OprUser,@DealSituation,@DealDate,@IsNotice,@IsComplete,@TaskIsComplaint,@TaskComplaintNature,@TaskComplaintLevel";
                     break;
                case DbParamtersEnum.Update:
                     	Prms.CommandText = "Proc_Incident_Task_Update";
                        Prms.CommandType = System.Data.CommandType.StoredProcedure;
                        Prms.ProcParamters = "@TaskCode,@ReceCode,@TaskType,@TaskNum,@BigReasonCode,@DealTime,@IsProduct,@TaskLevelCode,@AssignUser,@OrderDate,@TaskState,@TaskMemo,@AssignExitReason,@AssignExitDate,@SmallReasonCode,@LiableUser,@AgentUser,@LiableCompanyCode,@ThreeCompanyCode,@AssignDate,@CompanyWarranty,@IndustryWarranty,@CompanyRepair,@IndustryRepair,@TaskDocs,@DealExitReason,@DealExitDate,@TaskProcessState,@TaskTimeOutMemo,@TaskCompleteDate,@TaskDealDocs,@CompleteDate,@CloseType,@CloseMemo,@IsDesign,@ServiceEvaluation,@MaterialEvaluation,@ComplaintNature,@CustView,@IsCharge,@CompleteCancelReason,@CompleteCancelDate,@NetWorkAddr,@AnswerContent,@TaskDate,@OprUser,@DealSituation,@DealDate,@IsNotice,@IsComplete,@TaskIsComplaint,@TaskComplaintNature,@TaskComplaintLevel";
                     break;
                // UpdateDown names only the distribution columns: key, state, deal time, assignee,
                // small reason, liable user and companies, the warranty and repair counts, and
                // TaskDocs.
                case DbParamtersEnum.UpdateDown:
                      Prms.CommandText = "Proc_Incident_Task_UpdateDistrbution";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@TaskCode,@TaskState,@DealTime,@AssignUser,@SmallReasonCode,@LiableUser,@LiableCompanyCode,@ThreeCompanyCode,@CompanyWarranty,@IndustryWarranty,@CompanyRepair,@IndustryRepair,@TaskDocs";
                    break;
                // UpdateActiveTime needs only the key, the new TaskState and TaskDocs.
                case DbParamtersEnum.UpdateActiveTime:
                      Prms.CommandText = "Proc_Incident_Task_UpdateProsing";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@TaskCode,@TaskState,@TaskDocs";
                    break;
                // UpdatePW and UpdateDocType each go to their own procedure with a full-width
                // column list, so every field of Item should hold its current value before the
                // call.
                case DbParamtersEnum.UpdatePW:
                      Prms.CommandText = "Proc_Incident_Task_UpdateProsingFilish";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@TaskCode,@ReceCode,@TaskType,@TaskNum,@BigReasonCode,@DealTime,@IsProduct,@TaskLevelCode,@AssignUser,@OrderDate,@TaskState,@TaskMemo,@AssignExitReason,@AssignExitDate,@SmallReasonCode,@LiableUser,@AgentUser,@LiableCompanyCode,@ThreeCompanyCode,@AssignDate,@CompanyWarranty,@IndustryWarranty,@CompanyRepair,@IndustryRepair,@TaskDocs,@DealExitReason,@DealExitDate,@TaskProcessState,@TaskTimeOutMemo,@TaskCompleteDate,@TaskDealDocs,@CompleteDate,@CloseType,@CloseMemo,@IsDesign,@ServiceEvaluation,@MaterialEvaluation,@ComplaintNature,@CustView,@IsCharge,@CompleteCancelReason,@CompleteCancelDate,@NetWorkAddr,@AnswerContent,@TaskDate,@OprUser,@DealSituation,@DealDate,@IsNotice,@IsComplaint,@TaskIsComplaint,@TaskComplaintNature,@TaskComplaintLevel";
                    break;
                case DbParamtersEnum.UpdateDocType:
                     	Prms.CommandText = "Proc_Incident_Task_UpdateProsingControl";
                        Prms.CommandType = System.Data.CommandType.StoredProcedure;
                        Prms.ProcParamters = "@TaskCode,@ReceCode,@TaskType,@TaskNum,@BigReasonCode,@DealTime,@IsProduct,@TaskLevelCode,@AssignUser,@OrderDate,@TaskState,@TaskMemo,@AssignExitReason,@AssignExitDate,@SmallReasonCode,@LiableUser,@AgentUser,@LiableCompanyCode,@ThreeCompanyCode,@AssignDate,@CompanyWarranty,@IndustryWarranty,@CompanyRepair,@IndustryRepair,@TaskDocs,@DealExitReason,@DealExitDate,@TaskProcessState,@TaskTimeOutMemo,@TaskCompleteDate,@TaskDealDocs,@CompleteDate,@CloseType,@CloseMemo,@IsDesign,@ServiceEvaluation,@MaterialEvaluation,@ComplaintNature,@CustView,@IsCharge,@CompleteCancelReason,@CompleteCancelDate,@NetWorkAddr,@AnswerContent,@TaskDate,@OprUser,@DealSituation,@DealDate,@IsNotice,@IsComplete,@TaskIsComplaint,@TaskComplaintNature,@TaskComplaintLevel";
                    break;
                // UpdateRefreshTime sends the key, TaskState and AssignExitReason to the
                // state-update procedure.
                case DbParamtersEnum.UpdateRefreshTime:
                      Prms.CommandText = "Proc_Incident_Task_UpdateState";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@TaskCode,@TaskState,@AssignExitReason";
                    break;
                // Delete is keyed by TaskCode alone.
                case DbParamtersEnum.Delete:
                      Prms.CommandText = "Proc_Incident_Task_Delete";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@TaskCode";
                    break;
                // Filter passes one condition string in SQLEx with a length of 1000. It is added
                // before the column parameters, so it comes first in the collection.
                case DbParamtersEnum.Filter:
                      Prms.CommandText = "Proc_Incident_Task_Filter";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@SQLEx";
                      FilterSQLEx = GetFilterFields();
                      Prms.Add("SQLEx", FilterSQLEx,1000);
                    break;

            }
            // Every column is added after the switch for every operation. The names are the
            // ProcParamters entries without the leading @, so a new or renamed column needs a
            // change both here and in each list that should carry it. Text columns pass a length
            // as the third argument; numeric and date columns pass a SqlDbType instead.
            Prms.Add("TaskCode", Item.TaskCode, 36);
            Prms.Add("ReceCode", Item.ReceCode, 36);
            Prms.Add("TaskType", Item.TaskType, 36);
            Prms.Add("TaskNum", Item.TaskNum, 36);
            Prms.Add("BigReasonCode", Item.BigReasonCode, 36);
            Prms.Add("DealTime", Item.DealTime, System.Data.SqlDbType.Int);
            Prms.Add("IsProduct", Item.IsProduct, 2);
            Prms.Add("TaskLevelCode", Item.TaskLevelCode, 36);
            Prms.Add("AssignUser", Item.AssignUser, 36);
            Prms.Add("OrderDate", Item.OrderDate, System.Data.SqlDbType.DateTime);
            Prms.Add("TaskState", Item.TaskState, 36);
            Prms.Add("TaskMemo", Item.TaskMemo, 3999);
            Prms.Add("AssignExitReason", Item.AssignExitReason, 3999);
            Prms.Add("AssignExitDate", Item.AssignExitDate, System.Data.SqlDbType.DateTime);
            Prms.Add("SmallReasonCode", Item.SmallReasonCode, 36);
            Prms.Add("LiableUser", Item.LiableUser, 36);
            Prms.Add("AgentUser", Item.AgentUser, 36);
            Prms.Add("LiableCompanyCode", Item.LiableCompanyCode, 36);
            Prms.Add("ThreeCompanyCode", Item.ThreeCompanyCode, 36);
            Prms.Add("AssignDate", Item.AssignDate, System.Data.SqlDbType.DateTime);
            Prms.Add("CompanyWarranty", Item.CompanyWarranty, System.Data.SqlDbType.Int);
            Prms.Add("IndustryWarranty", Item.IndustryWarranty, System.Data.SqlDbType.Int);
            Prms.Add("CompanyRepair", Item.CompanyRepair, System.Data.SqlDbType.Int);
            Prms.Add("IndustryRepair", Item.IndustryRepair, System.Data.SqlDbType.Int);
            Prms.Add("TaskDocs", Item.TaskDocs, 3999);
            Prms.Add("DealExitReason", Item.DealExitReason, 3999);
            Prms.Add("DealExitDate", Item.DealExitDate, System.Data.SqlDbType.DateTime);
            Prms.Add("TaskProcessState", Item.TaskProcessState, 12);
            Prms.Add("TaskTimeOutMemo", Item.TaskTimeOutMemo, 3999);
            Prms.Add("TaskCompleteDate", Item.TaskCompleteDate, System.Data.SqlDbType.DateTime);
            Prms.Add("TaskDealDocs", Item.TaskDealDocs, 3999);
            Prms.Add("CompleteDate", Item.CompleteDate, System.Data.SqlDbType.DateTime);
            Prms.Add("CloseType", Item.CloseType, 12);
            Prms.Add("CloseMemo", Item.CloseMemo, 3999);
            Prms.Add("IsDesign", Item.IsDesign, 2);
            Prms.Add("ServiceEvaluation", Item.ServiceEvaluation, 36);
            Prms.Add("MaterialEvaluation", Item.MaterialEvaluation, 36);
            Prms.Add("ComplaintNature", Item.ComplaintNature, 36);
            Prms.Add("CustView", Item.CustView, 3999);
            Prms.Add("IsCharge", Item.IsCharge, 2);
            Prms.Add("CompleteCancelReason", Item.CompleteCancelReason, 3999);
            Prms.Add("CompleteCancelDate", Item.CompleteCancelDate, System.Data.SqlDbType.DateTime);
            Prms.Add("NetWorkAddr", Item.NetWorkAddr, 3999);
            Prms.Add("AnswerContent", Item.AnswerContent, 3999);
            // TaskDate and DealDate use the length overload like the code columns, rather than
            // SqlDbType.DateTime as the other date columns do.
            Prms.Add("TaskDate", Item.TaskDate, 36);
            Prms.Add("OprUser", Item.OprUser, 36);
            Prms.Add("DealSituation", Item.DealSituation, 36);
            Prms.Add("DealDate", Item.DealDate, 36);
            Prms.Add("IsComplete", Item.IsComplete, 36);
            Prms.Add("IsNotice", Item.IsNotice, 36);
            Prms.Add("IsComplaint", Item.IsComplaint, System.Data.SqlDbType.Int);
            Prms.Add("TaskIsComplaint", Item.TaskIsComplaint, 36);
            Prms.Add("TaskComplaintNature", Item.TaskComplaintNature, 36);
            Prms.Add("TaskComplaintLevel", Item.TaskComplaintLevel, 36);
         
            return Prms;
        }
        /// <summary>
        /// Returns the Filter condition: the text of Item.SQLEx when it is set, or an empty string
        /// when it is null. No key condition is added here, so a Filter call with SQLEx null sends
        /// an empty condition.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SB = new StringBuilder("");
            if (mItem.SQLEx != null)
            {
                SB.Append(mItem.SQLEx.ToString());
            }
            return SB.ToString();
        }
    }
}
