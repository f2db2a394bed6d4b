/*
 * Inserts Tb_Mt_SupplierMaterialUpdateRecord rows through TableSql, returning true only when the
 * count is above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_SupplierMaterialUpdateRecord (see TableSql).</summary>
    public class Bll_Tb_Mt_SupplierMaterialUpdateRecord
    {
        public bool Add(Tb_Mt_SupplierMaterialUpdateRecord model) { return TableSql.Insert(model) > 0; }
    }
}
