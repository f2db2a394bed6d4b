/*
 * Reads and writes Tb_Qm_Standard rows through TableSql keyed on Id, and sets the IsUse flag on
 * many rows at once through DbHelperSQL.
 */
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_Standard (see TableSql).</summary>
    public class Bll_Tb_Qm_Standard
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Qm_Standard>(strWhere); }
        public bool Add(Tb_Qm_Standard model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Qm_Standard model) { return TableSql.Update(model, "Id") > 0; }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Qm_Standard>("Id", Id) > 0; }
        /// <summary>
        /// strWhere goes into the statement as written and has to be non-blank, since WHERE is
        /// always appended; the count of changed rows comes back, not a bool.
        /// </summary>
        public int updateIsUse(string strWhere, int IsUse) { return DbHelperSQL.ExecuteSql("UPDATE Tb_Qm_Standard SET IsUse=@IsUse WHERE " + strWhere, new SqlParameter("@IsUse", IsUse)); }
    }
}
