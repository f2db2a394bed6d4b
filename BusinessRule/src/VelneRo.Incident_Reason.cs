/*
 * Incident reasons are inserted, updated, deleted, filtered and paged. The four single-item
 * methods wrap the item in RDAIncidentReason, ask it for the parameters of the chosen operation
 * and run them through DAccess. Paging goes through GetProcCutPages instead, with fixed source,
 * order and key settings.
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
        /// 增加Incident原因部门
        /// </summary>
        public void Incident_Reason_Insert(ref DBComTables.Incident.TbIncidentReason Item)
        {
            // The caller's item is handed over as is, so its fields become the insert values.
            RDAIncidentReason RData = new RDAIncidentReason();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 更新Incident原因原因
        /// </summary>
        public void Incident_Reason_Update(ref DBComTables.Incident.TbIncidentReason Item)
        {
            RDAIncidentReason RData = new RDAIncidentReason();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 删除Incident原因部门
        /// </summary>
        public void Incident_Reason_Delete(string ReasonCode)
        {
            RDAIncidentReason RData = new RDAIncidentReason();
            // Only ReasonCode is set, on the Item that the new RDA object already holds; that code
            // is the delete key.
            RData.Item.ReasonCode = ReasonCode;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 查询Incident原因部门
        /// </summary>
        public DataTable Incident_Reason_Filter(ref DBComTables.Incident.TbIncidentReason Item)
        {
            RDAIncidentReason RData = new RDAIncidentReason();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
            return Dt;
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        public DataTable Incident_Reason_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dt = null;
            // Pages are read from a view rather than a table.
            string ProcTable = "View_Incident_Reason_Filter";
            string ProcField = "*";
            // Rows are ordered by Sort ascending, then by Scope.
            string ProcOrder = "Sort ASC,Scope";
            // Order type 1 is used here, where the other paged queries in this class pass 0.
            int ProcOrderType = 1;
            string ProcCondition = "";
            string ProcKeyFiled = "ReasonCode";
            int ProcPageIndex = 0;

            // The condition is one space followed by SQLEx exactly as given, so the caller writes
            // the whole filter text; an empty SQLEx leaves just the space.
            ProcCondition = " ";
            ProcCondition += SQLEx;
            // The outs are filled through Counts and pageCount, in that order, the reverse of this
            // method's own signature; no Dispose call follows the query.
            Dt = GetProcCutPages(out Counts, out pageCount, ProcTable, ProcField, PageSize, PageNo, ProcOrder, ProcOrderType, ProcCondition, ProcKeyFiled, ProcPageIndex);
            return Dt;
        }
    }
}
