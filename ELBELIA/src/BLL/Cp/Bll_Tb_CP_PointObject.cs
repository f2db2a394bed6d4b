using ELBELIA.Common;
using ELBELIA.Model.Cp;

namespace ELBELIA.BLL.Cp
{
    /// <summary>Rows of table Tb_CP_PointObject (see TableSql).</summary>
    public class Bll_Tb_CP_PointObject
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_CP_PointObject>("Id", Id) > 0; }
    }
}
