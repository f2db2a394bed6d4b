using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_City (see TableSql).</summary>
    public class Bll_Tb_City
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_City>(strWhere); }
    }
}
