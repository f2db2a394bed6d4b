/*
 * Template items can be read as a typed list or a DataSet, and added, updated or deleted by "Id",
 * all through TableSql.
 */
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_SalaryTemplateItem (see TableSql).</summary>
    public class Bll_Tb_Pm_SalaryTemplateItem
    {
        /// <summary>
        /// ModelList returns a List of Tb_Pm_SalaryTemplateItem for the filter, whereas GetList
        /// returns a DataSet.
        /// </summary>
        public List<Tb_Pm_SalaryTemplateItem> GetModelList(string strWhere) { return TableSql.ModelList<Tb_Pm_SalaryTemplateItem>(strWhere); }
        public bool Add(Tb_Pm_SalaryTemplateItem model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Pm_SalaryTemplateItem model) { return TableSql.Update(model, "Id") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_SalaryTemplateItem>(strWhere); }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_SalaryTemplateItem>("Id", Id) > 0; }
        /// <summary>
        /// Top and filedOrder go to Select as its second and third arguments, after the filter.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) { return TableSql.Select<Tb_Pm_SalaryTemplateItem>(strWhere, Top, filedOrder); }
    }
}
