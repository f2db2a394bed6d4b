/*
 * Incident task replies are inserted, updated, deleted, filtered and paged. Single-item methods
 * wrap the item in RDAIncidentTaskReply, ask it for the parameters of the chosen operation, run
 * them through DAccess and call Dispose. The paging method passes the reply table, its order and
 * its key to GetProcCutPages along with the caller's condition text.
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
        /// 增加Incident任务回复
        /// </summary>
        public void Incident_TaskReply_Insert(ref DBComTables.Incident.TbIncidentTaskReply Item)
        {
            // The caller's item is handed over as is, so its fields become the insert values.
            RDAIncidentTaskReply RData = new RDAIncidentTaskReply();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 更新Incident任务回复
        /// </summary>
        public void Incident_TaskReply_Update(ref DBComTables.Incident.TbIncidentTaskReply Item)
        {
            RDAIncidentTaskReply RData = new RDAIncidentTaskReply();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 删除Incident任务回复
        /// </summary>
        public void Incident_TaskReply_Delete(string ReplyID)
        {
            RDAIncidentTaskReply RData = new RDAIncidentTaskReply();
            // Only ReplyID, a string key, is set, on the Item that the new RDA object already
            // holds; the delete parameters are built from it.
            RData.Item.ReplyID = ReplyID;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
        }

        /// <summary>
        /// 查询Incident任务回复
        /// </summary>
        public DataTable Incident_TaskReply_Filter(ref DBComTables.Incident.TbIncidentTaskReply Item)
        {
            RDAIncidentTaskReply RData = new RDAIncidentTaskReply();
            RData.Item = Item;
            DbParamters ProcPara = RData.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
            return Dt;
        }

        /// <summary>
        /// 分页查询Incident任务回复
        /// </summary>
        public DataTable Incident_TaskReply_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dt = null;
            // Pages come straight from the reply table.
            string ProcTable = "Tb_Incident_TaskReply";
            string ProcField = "*";
            // Rows are ordered by ReplyCount alone, with order type 0.
            string ProcOrder = "ReplyCount";
            int ProcOrderType = 0;
            string ProcCondition = "";
            // ReplyID is the key field handed to the paging call.
            string ProcKeyFiled = "ReplyID";
            int ProcPageIndex = 0;

            // One space followed by SQLEx exactly as given makes up the condition; an empty SQLEx
            // leaves just the space.
            ProcCondition = " ";
            ProcCondition += SQLEx;
            // Counts and pageCount are passed in the reverse of this method's signature order; no
            // Dispose call follows.
            Dt = GetProcCutPages(out Counts, out pageCount, ProcTable, ProcField, PageSize, PageNo, ProcOrder, ProcOrderType, ProcCondition, ProcKeyFiled, ProcPageIndex);
            return Dt;
        }
    }
}
