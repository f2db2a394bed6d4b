/*
 * Handles two model types through TableSql, Tb_Pm_PersonList and Tb_Pm_PersonList_1824, both keyed
 * on "Id", and also removes rows from Tb_Sys_User by login code with a parameterized DbHelperSQL
 * statement instead of TableSql. That delete maps a null login code to DBNull.Value and returns
 * the integer from ExecuteSql unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonList (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonList
    {
        public Tb_Pm_PersonList GetModel(string Id) { return TableSql.GetModel<Tb_Pm_PersonList>("Id", Id); }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_PersonList>(strWhere); }
        public bool Add(Tb_Pm_PersonList model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Pm_PersonList model) { return TableSql.Update(model, "Id") > 0; }
        /// <summary>
        /// The _1824 members mirror Add, Update and GetModel but work on the Tb_Pm_PersonList_1824
        /// model.
        /// </summary>
        public bool Add_1824(Tb_Pm_PersonList_1824 model) { return TableSql.Insert(model) > 0; }
        public bool Update_1824(Tb_Pm_PersonList_1824 model) { return TableSql.Update(model, "Id") > 0; }
        public Tb_Pm_PersonList_1824 GetModel_1824(string Id) { return TableSql.GetModel<Tb_Pm_PersonList_1824>("Id", Id); }
        /// <summary>Deletes the system user that signs in with this login code.</summary>
        public int DeleteUserByLoginCode(string LoginCode) { return DbHelperSQL.ExecuteSql("DELETE FROM Tb_Sys_User WHERE LoginCode=@LoginCode", new SqlParameter("@LoginCode", (object)LoginCode ?? DBNull.Value)); }
    }
}
