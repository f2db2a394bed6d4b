// ELBELIA BLL: VAT invoices (Tb_Bill_ValueAddedTax) and their lines (Tb_Bill_ValueAddedTaxDetail)
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.DBUtility;
using ELBELIA.Model.Bill;

namespace ELBELIA.BLL.Bill
{
    public partial class Bll_Tb_Bill_ValueAddedTax
    {
        /// <summary>Inserts the invoice; count holds the rows written.</summary>
        public void Add(Tb_Bill_ValueAddedTax model, ref int count) { count = TableSql.Insert(model); }

        public bool Add(Tb_Bill_ValueAddedTaxDetail model) { return TableSql.Insert(model) > 0; }

        public bool UpdateVat(string Id, int vatState)
        {
            return DbHelperSQL.ExecuteSql("UPDATE Tb_Bill_ValueAddedTax SET vatState=@vatState WHERE Id=@Id", new SqlParameter("@vatState", vatState), new SqlParameter("@Id", Id ?? "")) > 0;
        }
    }
}
