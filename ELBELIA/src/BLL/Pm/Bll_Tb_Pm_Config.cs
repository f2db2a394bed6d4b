/*
 * Lists, updates and adds Tb_Pm_Config rows through TableSql; Update matches on the ID column, and
 * GetAllList passes an empty where-text.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_Config (see TableSql).</summary>
    public class Bll_Tb_Pm_Config
    {
        public DataSet GetAllList() { return TableSql.Select<Tb_Pm_Config>(""); }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_Config>(strWhere); }
        public bool Update(Tb_Pm_Config model) { return TableSql.Update(model, "ID") > 0; }
        public bool Add(Tb_Pm_Config model) { return TableSql.Insert(model) > 0; }
    }
}
