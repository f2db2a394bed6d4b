/*
 * Handles Tb_Pm_Change and Tb_Pm_Change_1824 rows through parallel TableSql methods keyed on Id,
 * and applies role changes through direct SQL. SaveRoleChange stores one Tb_Pm_RoleChange row per
 * call. UpdateRole then rewrites Tb_Sys_UserRole from the rows saved under that ChangeID, so every
 * SaveRoleChange for a change must run first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_Change (see TableSql).</summary>
    public class Bll_Tb_Pm_Change
    {
        public bool Exists(string Id) { return TableSql.Exists<Tb_Pm_Change>("Id", Id); }
        public bool Update(Tb_Pm_Change model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Pm_Change model) { return TableSql.Insert(model) > 0; }
        public Tb_Pm_Change GetModel(string Id) { return TableSql.GetModel<Tb_Pm_Change>("Id", Id); }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_Change>(strWhere); }
        /// <summary>
        /// The _1824 methods repeat the ones above for the Tb_Pm_Change_1824 model, with the same
        /// Id key.
        /// </summary>
        public bool Update_1824(Tb_Pm_Change_1824 model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add_1824(Tb_Pm_Change_1824 model) { return TableSql.Insert(model) > 0; }
        public Tb_Pm_Change_1824 GetModel_1824(string Id) { return TableSql.GetModel<Tb_Pm_Change_1824>("Id", Id); }
        public DataSet GetList_1824(string strWhere) { return TableSql.Select<Tb_Pm_Change_1824>(strWhere); }
        /// <summary>Records one role/level change of a person change (Tb_Pm_RoleChange).</summary>
        public int SaveRoleChange(string ChangeID, string PId, string UserCode, string RoleCode, string OprLevelCode, string DepCode)
        {
            // Each null argument is stored as SQL NULL, and UpdateRole later skips any row whose
            // RoleCode is null or empty.
            return DbHelperSQL.ExecuteSql("INSERT INTO Tb_Pm_RoleChange (ChangeID, PId, UserCode, RoleCode, OprLevelCode, DepCode) VALUES (@ChangeID, @PId, @UserCode, @RoleCode, @OprLevelCode, @DepCode)",
                new SqlParameter("@ChangeID", (object)ChangeID ?? DBNull.Value), new SqlParameter("@PId", (object)PId ?? DBNull.Value), new SqlParameter("@UserCode", (object)UserCode ?? DBNull.Value), new SqlParameter("@RoleCode", (object)RoleCode ?? DBNull.Value), new SqlParameter("@OprLevelCode", (object)OprLevelCode ?? DBNull.Value), new SqlParameter("@DepCode", (object)DepCode ?? DBNull.Value));
        }
        /// <summary>Gives the user the roles recorded for a person change.</summary>
        public int UpdateRole(string ChangeID)
        {
            // The DELETE runs first: each user named by a row with a non-empty RoleCode loses all
            // user roles, then gets one new row per such RoleChange row. For example, rows
            // (U1,R1), (U1,R2), (U2,empty) leave U1 with R1 and R2 and U2 untouched. In the
            // reverse order the DELETE would also remove the rows just inserted.
            return DbHelperSQL.ExecuteSql("DELETE FROM Tb_Sys_UserRole WHERE UserCode IN (SELECT UserCode FROM Tb_Pm_RoleChange WHERE ChangeID=@ChangeID AND ISNULL(RoleCode,'')<>''); "
                + "INSERT INTO Tb_Sys_UserRole (UserRoleCode, UserCode, RoleCode) SELECT NEWID(), UserCode, RoleCode FROM Tb_Pm_RoleChange WHERE ChangeID=@ChangeID AND ISNULL(RoleCode,'')<>''", new SqlParameter("@ChangeID", (object)ChangeID ?? DBNull.Value));
        }
    }
}
