// ELBELIA BLL class : the methods on table Tb_HSPR_MarketingService through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_MarketingService
    {
        public Bll_Tb_HSPR_MarketingService() { }

        public int Add(Tb_HSPR_MarketingService model)
        {
            return TableSql.Insert(model);
        }

        public bool Delete(string MID)
        {
            return TableSql.Delete<Tb_HSPR_MarketingService>("MID", MID) > 0;
        }

        /// <summary>One page (1-based) in the order of SortField (SortType 1: descending); table 1 holds TotalSize.</summary>
        public DataSet GetList(out int PageCount, out int Counts, string strWhere, int PageIndex, int PageSize, string SortField, int SortType)
        {
            return TablePage.PageWithTotal<Tb_HSPR_MarketingService>(out PageCount, out Counts, strWhere, PageIndex, PageSize, SortField, SortType, "MID");
        }

        public int Update(Tb_HSPR_MarketingService model)
        {
            return TableSql.Update(model, "MID");
        }
    }
}
