/*
 * Training-management models are keyed by "TrainID" for read and update, and are listed by filter
 * or inserted as given through TableSql.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_TrainManage (see TableSql).</summary>
    public class Bll_Tb_Pm_TrainManage
    {
        public Tb_Pm_TrainManage GetModel(string TrainID) { return TableSql.GetModel<Tb_Pm_TrainManage>("TrainID", TrainID); }
        /// <summary>
        /// Update is true only for a positive TableSql.Update result.
        /// </summary>
        public bool Update(Tb_Pm_TrainManage model) { return TableSql.Update(model, "TrainID") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_TrainManage>(strWhere); }
        public bool Add(Tb_Pm_TrainManage model) { return TableSql.Insert(model) > 0; }
    }
}
