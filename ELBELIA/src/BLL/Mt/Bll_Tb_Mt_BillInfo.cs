using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_BillInfo (see TableSql).</summary>
    public class Bll_Tb_Mt_BillInfo
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Mt_BillInfo>("Id", Id) > 0; }
    }
}
