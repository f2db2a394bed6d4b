/*
 * Lists, updates by "Id" and inserts salary-operation models, each member being one TableSql call.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonSalaryoperation (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonSalaryoperation
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_PersonSalaryoperation>(strWhere); }
        /// <summary>
        /// Update gives true only for a TableSql.Update result above zero.
        /// </summary>
        public bool Update(Tb_Pm_PersonSalaryoperation model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Pm_PersonSalaryoperation model) { return TableSql.Insert(model) > 0; }
    }
}
