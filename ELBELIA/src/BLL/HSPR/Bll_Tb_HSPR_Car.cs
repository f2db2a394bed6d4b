// ELBELIA BLL class: cars of the customers (table Tb_HSPR_Car) on the caller's database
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
    /// Each instance is bound to the connection string given at construction; every method passes
    /// it to a new DbHelperSQLP or as TableSql's conn argument, unlike the static DbHelperSQL calls
    /// elsewhere.
    /// </summary>
    public class Bll_Tb_HSPR_Car
    {
        /// <summary>
        /// Set once in the constructor and used by every query.
        /// </summary>
        private readonly string conn;
        public Bll_Tb_HSPR_Car(string conn) { this.conn = conn; }

        public bool ExistsCarNum(int CommID, string CarNum)
        {
            // Rows whose IsDelete is NULL count as live through ISNULL. A null CarNum is searched
            // as "", and a null scalar converts to 0 and so to false.
            return Convert.ToInt32(new DbHelperSQLP(conn).GetSingle("SELECT COUNT(1) FROM Tb_HSPR_Car WHERE CommID=@CommID AND CarNum=@CarNum AND ISNULL(IsDelete,0)=0",
                new SqlParameter("@CommID", CommID), new SqlParameter("@CarNum", CarNum ?? ""))) > 0;
        }

        /// <summary>
        /// Writes through TableSql on this instance's connection; true only for a positive result.
        /// </summary>
        public bool Add(Tb_HSPR_Car model) { return TableSql.Insert(model, conn: conn) > 0; }

        public Tb_HSPR_Car GetModel(string CarID) { return TableSql.GetModel<Tb_HSPR_Car>("CarID", CarID, conn: conn); }

        /// <summary>
        /// Matches the row on CarID on the same connection.
        /// </summary>
        public bool Update(Tb_HSPR_Car model) { return TableSql.Update(model, "CarID", conn: conn) > 0; }

        /// <summary>Marks the car deleted with who deleted it and why.</summary>
        public bool Delete(string CarID, string UserCode, string DeleteReasonID)
        {
            // Soft delete: the row stays with IsDelete=1 and the user, reason and GETDATE() time
            // stored. Null arguments become "", so a null CarID touches only rows whose CarID is
            // empty.
            return new DbHelperSQLP(conn).ExecuteSql("UPDATE Tb_HSPR_Car SET IsDelete=1, DeleteUserCode=@UserCode, DeleteReasonID=@DeleteReasonID, DeleteDateTime=GETDATE() WHERE CarID=@CarID",
                new SqlParameter("@UserCode", UserCode ?? ""), new SqlParameter("@DeleteReasonID", DeleteReasonID ?? ""), new SqlParameter("@CarID", CarID ?? "")) > 0;
        }
    }
}
