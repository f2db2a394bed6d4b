using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_StandardDetail (see TableSql).</summary>
    public class Bll_Tb_Qm_StandardDetail
    {
        public bool Add(Tb_Qm_StandardDetail model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Qm_StandardDetail model) { return TableSql.Update(model, "Id") > 0; }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Qm_StandardDetail>("Id", Id) > 0; }
        /// <summary>The greatest Sort of the rows of a where-text (one row, one column).</summary>
        public DataSet GetMaxList(string strWhere) { return TableSql.Select<Tb_Qm_StandardDetail>(strWhere, 0, null, "MAX(Sort) AS Sort"); }
    }
}
