/*
 * Lists, adds and updates Tb_Mt_MaterialType rows through TableSql; GetList hands strWhere on
 * unchanged, and Update matches on Id.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_MaterialType (see TableSql).</summary>
    public class Bll_Tb_Mt_MaterialType
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Mt_MaterialType>(strWhere); }
        public bool Update(Tb_Mt_MaterialType model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Mt_MaterialType model) { return TableSql.Insert(model) > 0; }
    }
}
