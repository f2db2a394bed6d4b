/*
 * Inserts, updates and deletes salary-record models through TableSql, using "PsId" as the key
 * column for Update and Delete.
 */
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonSalaryRecord (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonSalaryRecord
    {
        public bool Add(Tb_Pm_PersonSalaryRecord model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Pm_PersonSalaryRecord model) { return TableSql.Update(model, "PsId") > 0; }
        /// <summary>
        /// Returns true when TableSql.Delete gives a positive result.
        /// </summary>
        public bool Delete(string PsId) { return TableSql.Delete<Tb_Pm_PersonSalaryRecord>("PsId", PsId) > 0; }
    }
}
