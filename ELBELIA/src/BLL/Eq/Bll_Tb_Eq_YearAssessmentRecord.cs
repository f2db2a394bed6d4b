/*
 * Inserts, updates and deletes Tb_Eq_YearAssessmentRecord rows through TableSql, all keyed on the
 * upper-case ID column, and each maps TableSql's int to true only when positive.
 */
using ELBELIA.Common;
using ELBELIA.Model.Eq;

namespace ELBELIA.BLL.Eq
{
    /// <summary>Rows of table Tb_Eq_YearAssessmentRecord (see TableSql).</summary>
    public class Bll_Tb_Eq_YearAssessmentRecord
    {
        public bool Add(Tb_Eq_YearAssessmentRecord model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Eq_YearAssessmentRecord model) { return TableSql.Update(model, "ID") > 0; }
        public bool Delete(string ID) { return TableSql.Delete<Tb_Eq_YearAssessmentRecord>("ID", ID) > 0; }
    }
}
