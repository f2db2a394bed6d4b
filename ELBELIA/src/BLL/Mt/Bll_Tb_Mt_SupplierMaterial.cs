/*
 * Deletes, adds, lists and updates Tb_Mt_SupplierMaterial rows through TableSql, passing this
 * instance's conn to every call so that all four use the same connection setting.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_SupplierMaterial (see TableSql).</summary>
    public class Bll_Tb_Mt_SupplierMaterial
    {
        /// <summary>
        /// Left null by the parameterless constructor, and still passed on to TableSql as the conn
        /// argument.
        /// </summary>
        readonly string conn;
        public Bll_Tb_Mt_SupplierMaterial() { }
        /// <summary>Rows read and written on the given connection string.</summary>
        public Bll_Tb_Mt_SupplierMaterial(string conn) { this.conn = conn; }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Mt_SupplierMaterial>("Id", Id, conn: conn) > 0; }
        public bool Add(Tb_Mt_SupplierMaterial model) { return TableSql.Insert(model, conn: conn) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Mt_SupplierMaterial>(strWhere, conn: conn); }
        public bool Update(Tb_Mt_SupplierMaterial model) { return TableSql.Update(model, "Id", conn: conn) > 0; }
    }
}
