/*
 * Lists, inserts and updates Tb_CP_SysStandard rows via TableSql; the filter text goes to Select
 * unchanged, and Update keys on SysStandId.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Cp;

namespace ELBELIA.BLL.Cp
{
    /// <summary>Rows of table Tb_CP_SysStandard (see TableSql).</summary>
    public class Bll_Tb_CP_SysStandard
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_CP_SysStandard>(strWhere); }
        public bool Add(Tb_CP_SysStandard model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_CP_SysStandard model) { return TableSql.Update(model, "SysStandId") > 0; }
    }
}
