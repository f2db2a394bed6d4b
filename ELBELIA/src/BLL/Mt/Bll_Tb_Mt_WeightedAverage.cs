/*
 * Lists Tb_Mt_WeightedAverage rows through TableSql, handing the caller's where-text on unchanged.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_WeightedAverage (see TableSql).</summary>
    public class Bll_Tb_Mt_WeightedAverage
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Mt_WeightedAverage>(strWhere); }
    }
}
