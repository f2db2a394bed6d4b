// ELBELIA BLL class : the methods on table Tb_HSPR_AttendInfo through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_AttendInfo
    {
        public Bll_Tb_HSPR_AttendInfo() { }

        public bool Add(Tb_HSPR_AttendInfo model)
        {
            return TableSql.Insert(model) > 0;
        }

        public bool Delete(string AttendID)
        {
            return TableSql.Delete<Tb_HSPR_AttendInfo>("AttendID", AttendID) > 0;
        }

        /// <summary>One page (1-based) in the order of SortField (SortType 1: descending); table 1 holds TotalSize.</summary>
        public DataSet GetList(out int PageCount, out int Counts, string strWhere, int PageIndex, int PageSize, string SortField, int SortType)
        {
            return TablePage.PageWithTotal<Tb_HSPR_AttendInfo>(out PageCount, out Counts, strWhere, PageIndex, PageSize, SortField, SortType, "AttendID");
        }

        public bool Update(Tb_HSPR_AttendInfo model)
        {
            return TableSql.Update(model, "AttendID") > 0;
        }
    }
}
