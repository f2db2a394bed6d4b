// ELBELIA BLL: Alipay order lines with their prepayments (same table)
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
    public partial class Bll_Tb_OL_AlipayDetail
    {
        public DataSet GetList_Prec(out int PageCount, out int Counts, string strWhere, int PageIndex, int PageSize, string SortField, int SortType)
        {
            // Makes the same call as GetList in the class's other part, with the same table and
            // the same key Id, so both return the same page for the same arguments.
            return TablePage.PageWithTotal<Tb_OL_AlipayDetail>(out PageCount, out Counts, strWhere, PageIndex, PageSize, SortField, SortType, "Id");
        }
    }
}
