/*
 * Deletes and adds Tb_Mt_SupplierWareHouse rows through TableSql, and checks whether a warehouse
 * and supplier pair is already stored.
 */
using System;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_SupplierWareHouse (see TableSql).</summary>
    public class Bll_Tb_Mt_SupplierWareHouse
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Mt_SupplierWareHouse>("Id", Id) > 0; }
        public bool Add(Tb_Mt_SupplierWareHouse model) { return TableSql.Insert(model) > 0; }
        /// <summary>
        /// True when GetModelWhere finds a row that matches both ids. A null id is sent as DBNull,
        /// which an = test in SQL does not match.
        /// </summary>
        public bool Exists(string WareHouseId, string SupplierId) { return TableSql.GetModelWhere<Tb_Mt_SupplierWareHouse>("WareHouseId=@WareHouseId AND SupplierId=@SupplierId", new SqlParameter("@WareHouseId", (object)WareHouseId ?? DBNull.Value), new SqlParameter("@SupplierId", (object)SupplierId ?? DBNull.Value)) != null; }
    }
}
