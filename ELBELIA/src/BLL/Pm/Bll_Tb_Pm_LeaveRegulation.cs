/*
 * Reads, updates, inserts and lists leave-regulation models through TableSql, with two GetList
 * overloads that differ by a Fields argument.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_LeaveRegulation (see TableSql).</summary>
    public class Bll_Tb_Pm_LeaveRegulation
    {
        public Tb_Pm_LeaveRegulation GetModel(string Id) { return TableSql.GetModel<Tb_Pm_LeaveRegulation>("Id", Id); }
        public bool Update(Tb_Pm_LeaveRegulation model) { return TableSql.Update(model, "Id") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_LeaveRegulation>(strWhere); }
        public bool Add(Tb_Pm_LeaveRegulation model) { return TableSql.Insert(model) > 0; }
        /// <summary>
        /// Passes 0 and null in the argument positions that the Top overloads elsewhere fill with
        /// Top and the order text, and hands Fields to Select as a fourth argument.
        /// </summary>
        public DataSet GetList(string Fields, string strWhere) { return TableSql.Select<Tb_Pm_LeaveRegulation>(strWhere, 0, null, Fields); }
    }
}
