// ELBELIA BLL class : the methods on table Tb_HSPR_ReverseOverAccountApply through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_ReverseOverAccountApply
    {
        public Bll_Tb_HSPR_ReverseOverAccountApply() { }

        public int Add(Tb_HSPR_ReverseOverAccountApply model)
        {
            return TableSql.Insert(model);
        }

        public DataSet GetList(string strWhere)
        {
            return TableSql.Select<Tb_HSPR_ReverseOverAccountApply>(strWhere);
        }

        /// <summary>One page (1-based) in the order of SortField (SortType 1: descending); table 1 holds TotalSize.</summary>
        public DataSet GetList(ref int PageCount, ref int Counts, string strWhere, int PageIndex, int PageSize, string SortField, int SortType)
        {
            return TablePage.PageWithTotal<Tb_HSPR_ReverseOverAccountApply>(out PageCount, out Counts, strWhere, PageIndex, PageSize, SortField, SortType, "ID");
        }

        public int Update(Tb_HSPR_ReverseOverAccountApply model)
        {
            return TableSql.Update(model, "ID");
        }
    }
}
