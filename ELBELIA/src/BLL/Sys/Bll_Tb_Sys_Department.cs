/*
 * Works on Tb_Sys_Department rows through TableSql, keyed on DepCode rather than Id: load one,
 * list all or by where-text, insert and update.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Sys;

namespace ELBELIA.BLL.Sys
{
    /// <summary>Rows of table Tb_Sys_Department (see TableSql).</summary>
    public class Bll_Tb_Sys_Department
    {
        public Tb_Sys_Department GetModel(string DepCode) { return TableSql.GetModel<Tb_Sys_Department>("DepCode", DepCode); }
        /// <summary>
        /// An empty where-text adds no WHERE clause, so this selects every row.
        /// </summary>
        public DataSet GetAllList() { return TableSql.Select<Tb_Sys_Department>(""); }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Sys_Department>(strWhere); }
        public bool Update(Tb_Sys_Department model) { return TableSql.Update(model, "DepCode") > 0; }
        public bool Add(Tb_Sys_Department model) { return TableSql.Insert(model) > 0; }
        /// <summary>
        /// Runs the same select as GetList: rows of Tb_Sys_Department only, filtered by the
        /// where-text.
        /// </summary>
        public DataSet GetDepPersonList(string strWhere) { return TableSql.Select<Tb_Sys_Department>(strWhere); }
    }
}
