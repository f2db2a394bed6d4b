/*
 * Lists Tb_HI_SysObject rows by a caller-built condition and inserts rows, both through TableSql.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.HI;

namespace ELBELIA.BLL.HI
{
    /// <summary>Rows of table Tb_HI_SysObject (see TableSql).</summary>
    public class Bll_Tb_HI_SysObject
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_HI_SysObject>(strWhere); }
        public bool Add(Tb_HI_SysObject model) { return TableSql.Insert(model) > 0; }
    }
}
