// ELBELIA BLL class : the methods on table Tb_HSPR_ApprovalRecordInfoItem through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_ApprovalRecordInfoItem
    {
        /// <summary>
        /// Holds no state, so any instance can be used.
        /// </summary>
        public Bll_Tb_HSPR_ApprovalRecordInfoItem() { }

        /// <summary>
        /// Returns TableSql's int as is, so the caller decides what counts as success.
        /// </summary>
        public int Add(Tb_HSPR_ApprovalRecordInfoItem model)
        {
            return TableSql.Insert(model);
        }

        /// <summary>
        /// Deletes by the ApprovalRecordInfoItemID key; true only for a positive TableSql result.
        /// </summary>
        public bool Delete(string ApprovalRecordInfoItemID)
        {
            return TableSql.Delete<Tb_HSPR_ApprovalRecordInfoItem>("ApprovalRecordInfoItemID", ApprovalRecordInfoItemID) > 0;
        }

        /// <summary>One page (1-based) in the order of SortField (SortType 1: descending); table 1 holds TotalSize.</summary>
        public DataSet GetList(ref int PageCount, ref int Counts, string strWhere, int PageIndex, int PageSize, string SortField, int SortType)
        {
            // The ref arguments are passed on as out, so whatever the caller puts in PageCount and
            // Counts is overwritten, never read.
            return TablePage.PageWithTotal<Tb_HSPR_ApprovalRecordInfoItem>(out PageCount, out Counts, strWhere, PageIndex, PageSize, SortField, SortType, "ApprovalRecordInfoItemID");
        }

        /// <summary>
        /// Updates the row matched on ApprovalRecordInfoItemID and returns TableSql's raw int.
        /// </summary>
        public int Update(Tb_HSPR_ApprovalRecordInfoItem model)
        {
            return TableSql.Update(model, "ApprovalRecordInfoItemID");
        }
    }
}
