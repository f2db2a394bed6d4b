/*
 * Insert, update, delete and filter operations on incident crew type records. Each one goes
 * through an RDAHSPRIncidentCrewType helper that turns a DbParamtersEnum action into a DbParamters
 * run by DAccess.DataTable, and each calls Dispose() afterwards.
 */
using System;
using System.Data;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 安全事件班组类别(安全事件班组)

        /// <summary>
        /// Unlike the crew insert, this sets no TypeID before building the statement. Item goes to
        /// the helper exactly as the caller filled it.
        /// </summary>
        public void HSPR_IncidentCrewType_Insert(ref TbHSPRIncidentCrewType Item)
        {

            RDAHSPRIncidentCrewType RDAHSPRIncidentCrewType = new RDAHSPRIncidentCrewType();
            RDAHSPRIncidentCrewType.Item = Item;
            //返回SQL语句，参数集合
            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentCrewType.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            //执行SQL语句
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
        }
        /// <summary>
        /// Runs the Update action and discards the table returned by DAccess.DataTable.
        /// </summary>
        public void HSPR_IncidentCrewType_Update(ref TbHSPRIncidentCrewType Item)
        {

            RDAHSPRIncidentCrewType RDAHSPRIncidentCrewType = new RDAHSPRIncidentCrewType();
            RDAHSPRIncidentCrewType.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentCrewType.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="TypeID">安全事件班组类别编号</param>
        public void HSPR_IncidentCrewType_Delete(Int64 TypeID)
        {

            RDAHSPRIncidentCrewType RDAHSPRIncidentCrewType = new RDAHSPRIncidentCrewType();
            // Only TypeID is set on the fresh helper item used for the Delete statement.
            RDAHSPRIncidentCrewType.Item.TypeID = TypeID;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentCrewType.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        /// <summary>
        /// Returns the result table to the caller, who owns it. Dispose() has already run by then.
        /// </summary>
        public DataTable HSPR_IncidentCrewType_Filter(ref TbHSPRIncidentCrewType Item)
        {
            RDAHSPRIncidentCrewType RDAHSPRIncidentCrewType = new RDAHSPRIncidentCrewType();
            RDAHSPRIncidentCrewType.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentCrewType.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
            return DataTable;
        }

        #endregion
    }
}
