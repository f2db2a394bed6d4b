// ELBELIA BLL class: cars parked in a parking space (table Tb_HSPR_Parking_Car_DatePeriod) on the caller's database
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.DBUtility;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    /// <summary>
    /// Every query and write goes to the database named by the connection string given at
    /// construction. Rows with IsDelete set to 1 are treated as gone by both lookups by CarID.
    /// </summary>
    public class Bll_Tb_HSPR_Parking_Car_DatePeriod
    {
        /// <summary>
        /// The connection string, passed on each call to DbHelperSQLP and to TableSql.
        /// </summary>
        private readonly string conn;
        public Bll_Tb_HSPR_Parking_Car_DatePeriod(string conn) { this.conn = conn; }

        public bool ExistsByCarID(string CarID)
        {
            // ISNULL(IsDelete,0)=0 also counts rows whose flag is NULL as live. A null CarID is
            // sent as an empty string.
            return Convert.ToInt32(new DbHelperSQLP(conn).GetSingle("SELECT COUNT(1) FROM Tb_HSPR_Parking_Car_DatePeriod WHERE CarID=@CarID AND ISNULL(IsDelete,0)=0",
                new SqlParameter("@CarID", CarID ?? ""))) > 0;
        }

        public bool Add(Tb_HSPR_Parking_Car_DatePeriod model) { return TableSql.Insert(model, conn: conn) > 0; }

        /// <summary>The car's current (not deleted) parking row.</summary>
        public Tb_HSPR_Parking_Car_DatePeriod GetModel(string CarID)
        {
            DataSet ds = new DbHelperSQLP(conn).Query("SELECT TOP 1 * FROM Tb_HSPR_Parking_Car_DatePeriod WHERE CarID=@CarID AND ISNULL(IsDelete,0)=0", new SqlParameter("@CarID", CarID ?? ""));
            // Returns null when the query yields no table or no row. If a car has several live
            // rows, TOP 1 without ORDER BY picks one with no fixed order.
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? TableSql.ToModel<Tb_HSPR_Parking_Car_DatePeriod>(ds.Tables[0].Rows[0]) : null;
        }

        /// <summary>
        /// Matches the row by Id, so the model must carry the Id of an existing row.
        /// </summary>
        public bool Update(Tb_HSPR_Parking_Car_DatePeriod model) { return TableSql.Update(model, "Id", conn: conn) > 0; }

        public bool Delete(string Id, string UserCode)
        {
            // Soft delete: the row stays, but ExistsByCarID and GetModel stop seeing it. Returns
            // false when no row has that Id.
            return new DbHelperSQLP(conn).ExecuteSql("UPDATE Tb_HSPR_Parking_Car_DatePeriod SET IsDelete=1, DeleteUserCode=@UserCode WHERE Id=@Id",
                new SqlParameter("@UserCode", UserCode ?? ""), new SqlParameter("@Id", Id ?? "")) > 0;
        }
    }
}
