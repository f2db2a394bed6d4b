/*
 * Lists, inserts and updates Tb_Qm_TaskParameterSetting rows through TableSql.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_TaskParameterSetting (see TableSql).</summary>
    public class Bll_Tb_Qm_TaskParameterSetting
    {
        /// <summary>
        /// The empty where-text makes TableSql add no WHERE clause, so every row of the table comes
        /// back.
        /// </summary>
        public DataSet GetAllList() { return TableSql.Select<Tb_Qm_TaskParameterSetting>(""); }
        public bool Update(Tb_Qm_TaskParameterSetting model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Qm_TaskParameterSetting model) { return TableSql.Insert(model) > 0; }
    }
}
