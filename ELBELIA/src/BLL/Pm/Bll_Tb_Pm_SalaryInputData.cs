using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_SalaryInputData (see TableSql).</summary>
    public class Bll_Tb_Pm_SalaryInputData
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_SalaryInputData>("Id", Id) > 0; }
    }
}
