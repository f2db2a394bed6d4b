/*
 * Adds, updates and lists Tb_Mt_ParameterPurchase rows through TableSql, and Update matches on Id.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_ParameterPurchase (see TableSql).</summary>
    public class Bll_Tb_Mt_ParameterPurchase
    {
        public bool Add(Tb_Mt_ParameterPurchase model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Mt_ParameterPurchase model) { return TableSql.Update(model, "Id") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Mt_ParameterPurchase>(strWhere); }
        /// <summary>
        /// Makes the same call as GetList, but with an empty where-text instead of filter text from
        /// the caller.
        /// </summary>
        public DataSet GetAllList() { return TableSql.Select<Tb_Mt_ParameterPurchase>(""); }
    }
}
