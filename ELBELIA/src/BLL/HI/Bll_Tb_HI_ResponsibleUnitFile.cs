/*
 * Adds and updates Tb_HI_ResponsibleUnitFile rows through TableSql and marks rows deleted with a
 * direct UPDATE; all three return the raw int, not a bool.
 */
using System;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.HI;

namespace ELBELIA.BLL.HI
{
    /// <summary>Rows of table Tb_HI_ResponsibleUnitFile (see TableSql).</summary>
    public class Bll_Tb_HI_ResponsibleUnitFile
    {
        public int Add(Tb_HI_ResponsibleUnitFile model) { return TableSql.Insert(model); }
        public int Update(Tb_HI_ResponsibleUnitFile model) { return TableSql.Update(model, "Id"); }
        /// <summary>
        /// The row stays in the table: IsDelete becomes 1, DeletePid is recorded and DeleteDate
        /// takes the server's GETDATE(). A null argument is sent as DBNull, and under default NULL
        /// comparison a null Id matches no row.
        /// </summary>
        public int Delete(string Id, string DeletePid) { return DbHelperSQL.ExecuteSql("UPDATE Tb_HI_ResponsibleUnitFile SET IsDelete=1, DeletePid=@DeletePid, DeleteDate=GETDATE() WHERE Id=@Id", new SqlParameter("@DeletePid", (object)DeletePid ?? DBNull.Value), new SqlParameter("@Id", (object)Id ?? DBNull.Value)); }
    }
}
