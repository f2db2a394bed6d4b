/*
 * Lists, loads, updates and inserts Tb_HI_Dictionary rows through TableSql, keyed on Id.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.HI;

namespace ELBELIA.BLL.HI
{
    /// <summary>Rows of table Tb_HI_Dictionary (see TableSql).</summary>
    public class Bll_Tb_HI_Dictionary
    {
        /// <summary>
        /// strWhere is handed to TableSql unchanged, so it must already be condition text that
        /// TableSql accepts for this table.
        /// </summary>
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_HI_Dictionary>(strWhere); }
        public Tb_HI_Dictionary GetModel(string Id) { return TableSql.GetModel<Tb_HI_Dictionary>("Id", Id); }
        public bool Update(Tb_HI_Dictionary model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_HI_Dictionary model) { return TableSql.Insert(model) > 0; }
    }
}
