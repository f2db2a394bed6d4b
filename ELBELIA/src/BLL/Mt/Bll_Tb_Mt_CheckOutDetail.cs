/*
 * Reads, inserts and updates Tb_Mt_CheckOutDetail rows through TableSql, matching on the Id
 * column, and turns each write's returned count into a bool.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_CheckOutDetail (see TableSql).</summary>
    public class Bll_Tb_Mt_CheckOutDetail
    {
        public Tb_Mt_CheckOutDetail GetModel(string Id) { return TableSql.GetModel<Tb_Mt_CheckOutDetail>("Id", Id); }
        public bool Update(Tb_Mt_CheckOutDetail model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Mt_CheckOutDetail model) { return TableSql.Insert(model) > 0; }
        /// <summary>
        /// Passes 0 in the argument position where the Top overloads elsewhere put their Top value,
        /// with filedOrder as the order text.
        /// </summary>
        public DataSet GetList(string strWhere, string filedOrder) { return TableSql.Select<Tb_Mt_CheckOutDetail>(strWhere, 0, filedOrder); }
    }
}
