/*
 * Updates, loads and lists Tb_Pm_AnnualLeave rows through TableSql. It also deletes one year's
 * rows in a single check state with a parameterized DELETE through DbHelperSQL. DeleteYears needs
 * both CheckState and Years to match and returns DbHelperSQL's result as is.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_AnnualLeave (see TableSql).</summary>
    public class Bll_Tb_Pm_AnnualLeave
    {
        public bool Update(Tb_Pm_AnnualLeave model) { return TableSql.Update(model, "Id") > 0; }
        public Tb_Pm_AnnualLeave GetModel(string Id) { return TableSql.GetModel<Tb_Pm_AnnualLeave>("Id", Id); }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_AnnualLeave>(strWhere); }
        /// <summary>
        /// Top, strWhere and filedOrder reach TableSql.Select as where-text, Top, then order text;
        /// the one-argument GetList passes only the where-text.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) { return TableSql.Select<Tb_Pm_AnnualLeave>(strWhere, Top, filedOrder); }
        /// <summary>
        /// Looks the row up by the DelayFlowId column rather than by Id.
        /// </summary>
        public Tb_Pm_AnnualLeave GetDelayFlowModel(string DelayFlowId) { return TableSql.GetModel<Tb_Pm_AnnualLeave>("DelayFlowId", DelayFlowId); }
        /// <summary>Deletes the leave rows of a year in a check state.</summary>
        public int DeleteYears(string CheckState, int Years) { return DbHelperSQL.ExecuteSql("DELETE FROM Tb_Pm_AnnualLeave WHERE CheckState=@CheckState AND Years=@Years", new SqlParameter("@CheckState", (object)CheckState ?? DBNull.Value), new SqlParameter("@Years", Years)); }
    }
}
