// ELBELIA BLL class : the methods on table Tb_HSPR_SingleConstruction through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_SingleConstruction
    {
        public Bll_Tb_HSPR_SingleConstruction() { }

        public int Add(Tb_HSPR_SingleConstruction model)
        {
            // Returns the raw count from TableSql.Insert rather than a bool.
            return TableSql.Insert(model);
        }

        public bool Delete(string SingleConstructionID)
        {
            // True when at least one row with that SingleConstructionID was removed.
            return TableSql.Delete<Tb_HSPR_SingleConstruction>("SingleConstructionID", SingleConstructionID) > 0;
        }

        /// <summary>One page (1-based) in the order of SortField (SortType 1: descending); table 1 holds TotalSize.</summary>
        public DataSet GetList(ref int PageCount, ref int Counts, string strWhere, int PageIndex, int PageSize, string SortField, int SortType)
        {
            // The ref parameters are passed on as out, so the values the caller passes in are
            // ignored and overwritten with the page count and row count.
            return TablePage.PageWithTotal<Tb_HSPR_SingleConstruction>(out PageCount, out Counts, strWhere, PageIndex, PageSize, SortField, SortType, "SingleConstructionID");
        }

        public int Update(Tb_HSPR_SingleConstruction model)
        {
            // Matches on SingleConstructionID and returns the raw affected count.
            return TableSql.Update(model, "SingleConstructionID");
        }
    }
}
