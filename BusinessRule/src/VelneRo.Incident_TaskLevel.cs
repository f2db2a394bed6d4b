/*
 * Incident task levels are inserted, updated, deleted, filtered and paged. Single-item methods
 * wrap the item in RDAIncidentTaskLevel, ask it for the parameters of the chosen operation, run
 * them through DAccess and call Dispose. The paging method passes fixed table, order and key
 * settings to GetProcCutPages along with the caller's condition text.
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
        /// 增加Incident任务级别
        /// </summary>
        public void Incident_TaskLevel_Insert(ref DBComTables.Incident.TbIncidentTaskLevel Item)
        {
            // The caller's item is handed over as is, so its fields become the insert values.
            RDAIncidentTaskLevel RData = new RDAIncidentTaskLevel();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 更新Incident任务级别
        /// </summary>
        public void Incident_TaskLevel_Update(ref DBComTables.Incident.TbIncidentTaskLevel Item)
        {
            RDAIncidentTaskLevel RData = new RDAIncidentTaskLevel();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 删除Incident任务级别
        /// </summary>
        public void Incident_TaskLevel_Delete(string TaskCode)
        {
            RDAIncidentTaskLevel RData = new RDAIncidentTaskLevel();
            // Only TaskCode is set, on the Item that the new RDA object already holds; the delete
            // parameters are built from it.
            RData.Item.TaskCode = TaskCode;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 查询Incident任务级别
        /// </summary>
        public DataTable Incident_TaskLevel_Filter(ref DBComTables.Incident.TbIncidentTaskLevel Item)
        {
            RDAIncidentTaskLevel RData = new RDAIncidentTaskLevel();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
            return Dt;
        }

        /// <summary>
        /// 分页查询Incident任务级别
        /// </summary>
        public DataTable Incident_TaskLevel_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dt = null;
            // Pages come straight from the table, not a view.
            string ProcTable = "Tb_Incident_TaskLevel";
            string ProcField = "*";
            // Rows are ordered by TaskType, then TaskSort, with order type 0 below.
            string ProcOrder = "TaskType,TaskSort";
            int ProcOrderType = 0;
            string ProcCondition = "";
            // TaskCode is the key field handed to the paging call.
            string ProcKeyFiled = "TaskCode";
            int ProcPageIndex = 0;

            // A leading space is followed by SQLEx exactly as given, so the caller's text is the
            // whole condition; an empty SQLEx leaves just the space.
            ProcCondition = " ";
            ProcCondition += SQLEx;
            // Counts and pageCount are passed in the reverse of this method's signature order, and
            // no Dispose call follows the query.
            Dt = GetProcCutPages(out Counts, out pageCount, ProcTable, ProcField, PageSize, PageNo, ProcOrder, ProcOrderType, ProcCondition, ProcKeyFiled, ProcPageIndex);
            return Dt;
        }
    }
}
