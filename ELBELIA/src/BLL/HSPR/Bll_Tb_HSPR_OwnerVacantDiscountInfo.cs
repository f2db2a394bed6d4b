// ELBELIA BLL class : the methods on table Tb_HSPR_OwnerVacantDiscountInfo through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_OwnerVacantDiscountInfo
    {
        /// <summary>
        /// Holds no state.
        /// </summary>
        public Bll_Tb_HSPR_OwnerVacantDiscountInfo() { }

        public bool Add(Tb_HSPR_OwnerVacantDiscountInfo model)
        {
            // True only when TableSql's insert result is positive.
            return TableSql.Insert(model) > 0;
        }

        public bool Delete(string OwnerVacantDiscountID)
        {
            // Deletes by OwnerVacantDiscountID; false when TableSql reports zero.
            return TableSql.Delete<Tb_HSPR_OwnerVacantDiscountInfo>("OwnerVacantDiscountID", OwnerVacantDiscountID) > 0;
        }

        /// <summary>One page (1-based) in the order of SortField (SortType 1: descending); table 1 holds TotalSize.</summary>
        public DataSet GetList(out int PageCount, out int Counts, string strWhere, int PageIndex, int PageSize, string SortField, int SortType)
        {
            // OwnerVacantDiscountID is the key column given to the pager; the caller's out
            // variables receive PageCount and Counts in that order.
            return TablePage.PageWithTotal<Tb_HSPR_OwnerVacantDiscountInfo>(out PageCount, out Counts, strWhere, PageIndex, PageSize, SortField, SortType, "OwnerVacantDiscountID");
        }

        public bool Update(Tb_HSPR_OwnerVacantDiscountInfo model)
        {
            // Matches the row on OwnerVacantDiscountID; true only for a positive result.
            return TableSql.Update(model, "OwnerVacantDiscountID") > 0;
        }
    }
}
