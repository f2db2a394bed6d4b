using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Cp;

namespace ELBELIA.BLL.Cp
{
    /// <summary>Rows of table Tb_CP_TaskLevel (see TableSql).</summary>
    public class Bll_Tb_CP_TaskLevel
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_CP_TaskLevel>(strWhere); }
    }
}
