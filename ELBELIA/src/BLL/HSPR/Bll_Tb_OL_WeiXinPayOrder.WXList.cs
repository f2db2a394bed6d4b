// ELBELIA BLL: WeChat pay orders
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.DBUtility;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_OL_WeiXinPayOrder
    {
        public DataSet GetWXList(ref int PageCount, ref int Counts, string strWhere, int PageIndex, int PageSize, string SortField, int SortType)
        {
            // Forwards unchanged to GetList, which pages Tb_OL_WeiXinPayOrder by Id. The ref
            // values passed in are overwritten there.
            return GetList(ref PageCount, ref Counts, strWhere, PageIndex, PageSize, SortField, SortType);
        }
    }
}
