/*
 * Links between incident task levels and reasons are inserted, updated, deleted, filtered and
 * paged. Single-item methods wrap the item in RDAIncidentTaskLevelReason, ask it for the
 * parameters of the chosen operation, run them through DAccess and call Dispose. Paging reads a
 * view through GetProcCutPages, ordered the same way as the task level pages.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Incident;
using DBComTables.Incident;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 增加Incident任务级别对应原因
        /// </summary>
        public void Incident_TaskLevelReason_Insert(ref DBComTables.Incident.TbIncidentTaskLevelReason Item)
        {
            // The caller's item is handed over as is, so its fields become the insert values.
            RDAIncidentTaskLevelReason RData = new RDAIncidentTaskLevelReason();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 更新Incident任务级别对应原因
        /// </summary>
        public void Incident_TaskLevelReason_Update(ref DBComTables.Incident.TbIncidentTaskLevelReason Item)
        {
            RDAIncidentTaskLevelReason RData = new RDAIncidentTaskLevelReason();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 删除Incident任务级别对应原因
        /// </summary>
        public void Incident_TaskLevelReason_Delete(string RdCode)
        {
            RDAIncidentTaskLevelReason RData = new RDAIncidentTaskLevelReason();
            // Only RdCode is set, on the Item that the new RDA object already holds; that code is
            // the delete key.
            RData.Item.RdCode = RdCode;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 查询Incident任务级别对应原因
        /// </summary>
        public DataTable Incident_TaskLevelReason_Filter(ref DBComTables.Incident.TbIncidentTaskLevelReason Item)
        {
            RDAIncidentTaskLevelReason RData = new RDAIncidentTaskLevelReason();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
            return Dt;
        }

        /// <summary>
        /// 分页查询Incident任务级别对应原因
        /// </summary>
        public DataTable Incident_TaskLevelReason_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dt = null;
            // Pages come from a view, ordered below by TaskType and TaskSort like the task level
            // pages.
            string ProcTable = "View_Incident_TaskLevelReason";
            string ProcField = "*";
            string ProcOrder = "TaskType,TaskSort";
            int ProcOrderType = 0;
            string ProcCondition = "";
            // RdCode, the same key the delete uses, is the key field for paging.
            string ProcKeyFiled = "RdCode";
            int ProcPageIndex = 0;

            // The condition is one space followed by SQLEx exactly as given; an empty SQLEx leaves
            // just the space, and any filter has to be written by the caller.
            ProcCondition = " ";
            ProcCondition += SQLEx;
            // Counts and pageCount are passed in the reverse of this method's signature order; no
            // Dispose call follows.
            Dt = GetProcCutPages(out Counts, out pageCount, ProcTable, ProcField, PageSize, PageNo, ProcOrder, ProcOrderType, ProcCondition, ProcKeyFiled, ProcPageIndex);
            return Dt;
        }

    }
}
