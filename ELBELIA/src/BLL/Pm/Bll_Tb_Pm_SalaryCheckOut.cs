/*
 * Offers a single read path: GetList passes the caller's filter to TableSql.Select and returns its
 * DataSet.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_SalaryCheckOut (see TableSql).</summary>
    public class Bll_Tb_Pm_SalaryCheckOut
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_SalaryCheckOut>(strWhere); }
    }
}
