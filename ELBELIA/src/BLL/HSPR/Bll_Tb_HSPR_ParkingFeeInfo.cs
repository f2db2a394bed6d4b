// ELBELIA BLL class : the methods on table Tb_HSPR_ParkingFeeInfo through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_ParkingFeeInfo
    {
        public Bll_Tb_HSPR_ParkingFeeInfo() { }

        public bool Add(Tb_HSPR_ParkingFeeInfo model)
        {
            return TableSql.Insert(model) > 0;
        }

        public bool Delete(string ParkChargeID)
        {
            return TableSql.Delete<Tb_HSPR_ParkingFeeInfo>("ParkChargeID", ParkChargeID) > 0;
        }

        /// <summary>One page (1-based) in the order of SortField (SortType 1: descending); table 1 holds TotalSize.</summary>
        public DataSet GetList(ref int PageCount, ref int Counts, string strWhere, int PageIndex, int PageSize, string SortField, int SortType)
        {
            return TablePage.PageWithTotal<Tb_HSPR_ParkingFeeInfo>(out PageCount, out Counts, strWhere, PageIndex, PageSize, SortField, SortType, "ParkChargeID");
        }

        public bool Update(Tb_HSPR_ParkingFeeInfo model)
        {
            return TableSql.Update(model, "ParkChargeID") > 0;
        }
    }
}
