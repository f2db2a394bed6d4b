/*
 * Lists and inserts person salary-template items through TableSql; the second GetList adds Top and
 * order arguments.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonSalaryTemplateItem (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonSalaryTemplateItem
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_PersonSalaryTemplateItem>(strWhere); }
        public bool Add(Tb_Pm_PersonSalaryTemplateItem model) { return TableSql.Insert(model) > 0; }
        /// <summary>
        /// Forwards Top and filedOrder as Select's second and third arguments, the same mapping the
        /// salary-template-item wrapper uses.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) { return TableSql.Select<Tb_Pm_PersonSalaryTemplateItem>(strWhere, Top, filedOrder); }
    }
}
