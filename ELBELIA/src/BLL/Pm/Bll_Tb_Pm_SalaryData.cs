/*
 * Lists, inserts and loads salary-data models through TableSql, and fetches one value by five
 * matching columns through a parameterized filter. GetModelList returns typed models instead of a
 * DataSet for the same kind of filter text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_SalaryData (see TableSql).</summary>
    public class Bll_Tb_Pm_SalaryData
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_SalaryData>(strWhere); }
        public bool Add(Tb_Pm_SalaryData model) { return TableSql.Insert(model) > 0; }
        public List<Tb_Pm_SalaryData> GetModelList(string strWhere) { return TableSql.ModelList<Tb_Pm_SalaryData>(strWhere); }
        /// <summary>The salary value of one person, item, year, month and template.</summary>
        public Tb_Pm_SalaryData GetModelSalary(string PersonId, string SalaryId, string SalaryYear, string SalaryMonth, string SalaryTemplateCode)
        {
            // Each argument becomes its own SqlParameter, with null turned into DBNull.Value, and
            // all five columns must match; under standard SQL null comparison, a null argument
            // such as SalaryMonth matches no row.
            return TableSql.GetModelWhere<Tb_Pm_SalaryData>("PersonId=@PersonId AND SalaryId=@SalaryId AND SalaryYear=@SalaryYear AND SalaryMonth=@SalaryMonth AND SalaryTemplateCode=@SalaryTemplateCode",
                new SqlParameter("@PersonId", (object)PersonId ?? DBNull.Value), new SqlParameter("@SalaryId", (object)SalaryId ?? DBNull.Value), new SqlParameter("@SalaryYear", (object)SalaryYear ?? DBNull.Value), new SqlParameter("@SalaryMonth", (object)SalaryMonth ?? DBNull.Value), new SqlParameter("@SalaryTemplateCode", (object)SalaryTemplateCode ?? DBNull.Value));
        }
    }
}
