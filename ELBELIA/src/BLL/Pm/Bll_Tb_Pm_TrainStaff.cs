using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_TrainStaff (see TableSql).</summary>
    public class Bll_Tb_Pm_TrainStaff
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_TrainStaff>("Id", Id) > 0; }
    }
}
