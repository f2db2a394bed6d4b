/*
 * Loads, lists, adds and updates Tb_Mt_ParameterBase rows through TableSql, with Id as the key for
 * GetModel and Update; writes return true only for a count above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_ParameterBase (see TableSql).</summary>
    public class Bll_Tb_Mt_ParameterBase
    {
        public bool Add(Tb_Mt_ParameterBase model) { return TableSql.Insert(model) > 0; }
        public Tb_Mt_ParameterBase GetModel(string Id) { return TableSql.GetModel<Tb_Mt_ParameterBase>("Id", Id); }
        public bool Update(Tb_Mt_ParameterBase model) { return TableSql.Update(model, "Id") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Mt_ParameterBase>(strWhere); }
        /// <summary>
        /// Makes the same call as GetList, with an empty where-text.
        /// </summary>
        public DataSet GetAllList() { return TableSql.Select<Tb_Mt_ParameterBase>(""); }
    }
}
