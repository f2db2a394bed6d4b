/*
 * Stores incident receptions, tasks, task progress and compensation records, and runs the incident
 * statistics procedures. Each write or filter method passes the caller's item to a matching RDA
 * builder and asks it for the statement of one DbParamtersEnum operation. Writes run that
 * statement through DAccess.Excute and reads through DAccess.DataTable, after which the method
 * calls Dispose. Every statistics method goes through the private Stat helper. Stat turns a
 * comma-separated name list and a parallel array of values into a stored procedure call whose
 * parameters are all text.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Incident;
using DBComTables.Incident;

namespace BusinessRule
{
    /// <summary>
    /// 报事：接待、任务、任务进程、赔偿的维护，报事统计（Libraries.Reception 调用）
    /// </summary>
    public partial class TWIncident
    {
        public void ReceptionInsert(ref TbIncidentReception Item)
        {
            RDAIncidentReception rda = new RDAIncidentReception();
            rda.Item = Item;
            // The builder derives the insert from the item's properties. The item is handed over
            // as is and not reassigned here, even though it arrives by ref.
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void ReceptionUpdate(ref TbIncidentReception Item)
        {
            RDAIncidentReception rda = new RDAIncidentReception();
            rda.Item = Item;
            // Same pattern as the insert, with the Update statement; which row and columns change
            // is decided by RDAIncidentReception.
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        public DataTable ReceptionFilter(ref TbIncidentReception Item)
        {
            RDAIncidentReception rda = new RDAIncidentReception();
            rda.Item = Item;
            // Which properties act as filter criteria is decided by the builder from the values
            // set on Item. The table is taken before Dispose and then returned.
            DataTable DT = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Filter));
            this.Dispose();
            return DT;
        }

        public void TaskInsert(ref TbIncidentTask Item)
        {
            RDAIncidentTask rda = new RDAIncidentTask();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void TaskUpdate(ref TbIncidentTask Item)
        {
            RDAIncidentTask rda = new RDAIncidentTask();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        /// <summary>
        /// 退回：只改任务状态与退回原因（TaskCode、TaskState、AssignExitReason）
        /// </summary>
        public void TaskUpdateBack(ref TbIncidentTask Item)
        {
            RDAIncidentTask rda = new RDAIncidentTask();
            rda.Item = Item;
            // Uses the same builder as TaskUpdate but requests UpdateRefreshTime instead of
            // Update. The columns written are therefore whatever that builder emits for this
            // operation.
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.UpdateRefreshTime));
            this.Dispose();
        }

        public void TaskProcessUpdate(ref TbIncidentTaskProcess Item)
        {
            RDAIncidentTaskProcess rda = new RDAIncidentTaskProcess();
            rda.Item = Item;
            // Progress records follow the same write pattern, with RDAIncidentTaskProcess building
            // the update statement.
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        public void CompensateInsert(ref TbIncidentCompensate Item)
        {
            RDAIncidentCompensate rda = new RDAIncidentCompensate();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void CompensateUpdate(ref TbIncidentCompensate Item)
        {
            RDAIncidentCompensate rda = new RDAIncidentCompensate();
            rda.Item = Item;
            // Updates a compensation record through RDAIncidentCompensate; nothing is read back
            // into the item.
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        public void CompensateTaskInsert(ref TbIncidentCompensateTask Item)
        {
            RDAIncidentCompensateTask rda = new RDAIncidentCompensateTask();
            rda.Item = Item;
            // Compensation task rows go through their own builder, RDAIncidentCompensateTask,
            // separate from the compensation header.
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        /// <summary>
        /// 报事统计：存储过程 Proc_{Name}，参数同名（文本）
        /// </summary>
        private DataTable Stat(string ProcName, string Names, params string[] Values)
        {
            DbParamters P = new DbParamters();
            // ProcName is used verbatim as the stored procedure name, so callers pass the full
            // name with its Proc_ prefix.
            P.CommandText = ProcName;
            P.CommandType = CommandType.StoredProcedure;
            // Prefixes each name with @ to form the parameter list: "CommID,JGDate" becomes
            // "@CommID,@JGDate". Spaces are not trimmed, so the name string must contain none.
            P.ProcParamters = "@" + Names.Replace(",", ",@");
            // Names and Values are paired by index. A name without a matching value throws
            // IndexOutOfRangeException, and extra values are silently left out.
            string[] arrName = Names.Split(',');
            for (int i = 0; i < arrName.Length; i++)
            {
                // Every parameter is added as a string with size 3999, so dates and ids reach the
                // procedure as text in whatever format the caller used.
                P.Add(arrName[i], Values[i], 3999);
            }
            DataTable DT = DAccess.DataTable(P);
            // The table is filled before Dispose runs, and that filled table is what the caller
            // receives.
            this.Dispose();
            return DT;
        }

        public DataTable Incident_Stat(string CommID, string RoomTypeList, string JGStartDate, string JGEndDate, string BSStartDate, string BSEndDate, string WJStartDate, string WJEndDate)
        {
            // Eight name/value pairs. The name string and the argument list must stay in the same
            // order, because Stat pairs them by position.
            return Stat("Proc_Incident_Stat", "CommID,RoomTypeList,JGStartDate,JGEndDate,BSStartDate,BSEndDate,WJStartDate,WJEndDate", CommID, RoomTypeList, JGStartDate, JGEndDate, BSStartDate, BSEndDate, WJStartDate, WJEndDate);
        }

        public DataTable Incident_Stat1(string CommID, string RoomTypeList, string JGStartDate, string JGEndDate, string BSStartDate, string BSEndDate, string WJStartDate, string WJEndDate)
        {
            return Stat("Proc_Incident_Stat1", "CommID,RoomTypeList,JGStartDate,JGEndDate,BSStartDate,BSEndDate,WJStartDate,WJEndDate", CommID, RoomTypeList, JGStartDate, JGEndDate, BSStartDate, BSEndDate, WJStartDate, WJEndDate);
        }

        public DataTable Incident_Stat3(string JFStartDate, string JFEndDate, string CommID, string JGStartDate, string JGEndDate)
        {
            // JF dates come first and CommID third here, following the name list rather than the
            // order used by the other statistics methods.
            return Stat("Proc_Incident_Stat3", "JFStartDate,JFEndDate,CommID,JGStartDate,JGEndDate", JFStartDate, JFEndDate, CommID, JGStartDate, JGEndDate);
        }

        public DataTable Incident_Stat4(string JFStartDate, string JFEndDate, string CommID, string JGStartDate, string JGEndDate)
        {
            return Stat("Proc_Incident_Stat4", "JFStartDate,JFEndDate,CommID,JGStartDate,JGEndDate", JFStartDate, JFEndDate, CommID, JGStartDate, JGEndDate);
        }

        public DataTable Incident_Stat4_1(string CommID, string JGDate)
        {
            // Two-parameter call; JGDate goes through as the caller's text without being parsed.
            return Stat("Proc_Incident_Stat4_1", "CommID,JGDate", CommID, JGDate);
        }

        public DataTable Incident_Stat4_2(string CommID, string JGDate)
        {
            return Stat("Proc_Incident_Stat4_2", "CommID,JGDate", CommID, JGDate);
        }

        public DataTable Incident_Stat5(string StartDate, string EndDate)
        {
            return Stat("Proc_Incident_Stat5", "StartDate,EndDate", StartDate, EndDate);
        }

        public DataTable Incident_Stat6(string StartDate, string EndDate)
        {
            return Stat("Proc_Incident_Stat6", "StartDate,EndDate", StartDate, EndDate);
        }

        public DataTable Incident_Stat6_1(string OrganName, string StartDate, string EndDate, string SmallReasonName, string Type)
        {
            // Type is passed as plain text, and its accepted values are decided by the procedure.
            return Stat("Proc_Incident_Stat6_1", "OrganName,StartDate,EndDate,SmallReasonName,Type", OrganName, StartDate, EndDate, SmallReasonName, Type);
        }

        public DataTable Incident_Stat7(string StartDate, string EndDate)
        {
            return Stat("Proc_Incident_Stat7", "StartDate,EndDate", StartDate, EndDate);
        }

        public DataTable Incident_Stat7_1(string OrganName, string StartDate, string EndDate, string Type)
        {
            // Same shape as Incident_Stat6_1 without SmallReasonName; the two name lists differ
            // only by that entry.
            return Stat("Proc_Incident_Stat7_1", "OrganName,StartDate,EndDate,Type", OrganName, StartDate, EndDate, Type);
        }

        public DataTable Incident_Stat9(string CommID, string StartDate, string EndDate)
        {
            return Stat("Proc_Incident_Stat9", "CommID,StartDate,EndDate", CommID, StartDate, EndDate);
        }

        public DataTable Incident_Stat9_1(string CommName, string StartDate, string EndDate)
        {
            // This variant filters by CommName text instead of CommID.
            return Stat("Proc_Incident_Stat9_1", "CommName,StartDate,EndDate", CommName, StartDate, EndDate);
        }

        public DataTable Incident_Stat10(string CommID, string StartDate, string EndDate)
        {
            return Stat("Proc_Incident_Stat10", "CommID,StartDate,EndDate", CommID, StartDate, EndDate);
        }

        public DataTable Incident_Stat11(string StartDate, string EndDate, string YearStartDate, string YearEndDate, string AllStartDate, string AllEndDate, string PayStateName)
        {
            return Stat("Proc_Incident_Stat11", "StartDate,EndDate,YearStartDate,YearEndDate,AllStartDate,AllEndDate,PayStateName", StartDate, EndDate, YearStartDate, YearEndDate, AllStartDate, AllEndDate, PayStateName);
        }

        public DataTable Incident_Stat12(string StartDate, string EndDate, string MonthStartDate, string MonthEndDate, string YearStartDate, string YearEndDate, string AllStartDate, string AllEndDate, string PayStateName)
        {
            // The longest list here, with nine pairs. A new parameter must be added at the same
            // position in both the name string and the argument list.
            return Stat("Proc_Incident_Stat12", "StartDate,EndDate,MonthStartDate,MonthEndDate,YearStartDate,YearEndDate,AllStartDate,AllEndDate,PayStateName", StartDate, EndDate, MonthStartDate, MonthEndDate, YearStartDate, YearEndDate, AllStartDate, AllEndDate, PayStateName);
        }

        public DataTable Incident_Stat13(string StartDate, string EndDate, string CompleteStartDate, string CompleteEndDate, string ReturnStartDate, string ReturnEndDate)
        {
            // Three date ranges go in as six consecutive text parameters, each start followed by
            // its end.
            return Stat("Proc_Incident_Stat13", "StartDate,EndDate,CompleteStartDate,CompleteEndDate,ReturnStartDate,ReturnEndDate", StartDate, EndDate, CompleteStartDate, CompleteEndDate, ReturnStartDate, ReturnEndDate);
        }

        public DataTable Incident_Stat14(string StartDate, string EndDate, string PayStateName)
        {
            return Stat("Proc_Incident_Stat14", "StartDate,EndDate,PayStateName", StartDate, EndDate, PayStateName);
        }

        public DataTable Incident_Stat15(string StartDate, string EndDate, string PayStateName)
        {
            return Stat("Proc_Incident_Stat15", "StartDate,EndDate,PayStateName", StartDate, EndDate, PayStateName);
        }
    }
}
