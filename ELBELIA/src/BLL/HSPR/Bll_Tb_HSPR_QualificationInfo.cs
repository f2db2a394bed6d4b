// ELBELIA BLL class : the methods on table Tb_HSPR_QualificationInfo through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_QualificationInfo
    {
        public Bll_Tb_HSPR_QualificationInfo() { }

        /// <summary>
        /// Returns the count from TableSql.Insert unchanged rather than a bool, so callers must
        /// compare it themselves.
        /// </summary>
        public int Add(Tb_HSPR_QualificationInfo model)
        {
            return TableSql.Insert(model);
        }

        /// <summary>
        /// True when at least one row with that QualificationID was removed.
        /// </summary>
        public bool Delete(string QualificationID)
        {
            return TableSql.Delete<Tb_HSPR_QualificationInfo>("QualificationID", QualificationID) > 0;
        }

        /// <summary>One page (1-based) in the order of SortField (SortType 1: descending); table 1 holds TotalSize.</summary>
        public DataSet GetList(out int PageCount, out int Counts, string strWhere, int PageIndex, int PageSize, string SortField, int SortType)
        {
            // QualificationID is the key column passed to TablePage. PageCount and Counts come
            // back through the out parameters.
            return TablePage.PageWithTotal<Tb_HSPR_QualificationInfo>(out PageCount, out Counts, strWhere, PageIndex, PageSize, SortField, SortType, "QualificationID");
        }

        public Tb_HSPR_QualificationInfo GetModel(string QualificationID)
        {
            // Looks the row up by its QualificationID column through TableSql.GetModel.
            return TableSql.GetModel<Tb_HSPR_QualificationInfo>("QualificationID", QualificationID);
        }

        public int Update(Tb_HSPR_QualificationInfo model)
        {
            // Matches the row on QualificationID and returns the raw affected count, unlike
            // Delete's bool.
            return TableSql.Update(model, "QualificationID");
        }
    }
}
