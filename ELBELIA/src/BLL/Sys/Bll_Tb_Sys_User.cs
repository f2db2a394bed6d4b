/*
 * Lists, loads, inserts and updates Tb_Sys_User rows through TableSql, with UserCode as the key.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Sys;

namespace ELBELIA.BLL.Sys
{
    /// <summary>Rows of table Tb_Sys_User (see TableSql).</summary>
    public class Bll_Tb_Sys_User
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Sys_User>(strWhere); }
        public Tb_Sys_User GetModel(string UserCode) { return TableSql.GetModel<Tb_Sys_User>("UserCode", UserCode); }
        public bool Add(Tb_Sys_User model) { return TableSql.Insert(model) > 0; }
        /// <summary>
        /// The row is chosen by the model's UserCode; every other property is written, with nulls
        /// stored as NULL.
        /// </summary>
        public bool Update(Tb_Sys_User model, string CorpID) { return TableSql.Update(model, "UserCode") > 0; }
    }
}
