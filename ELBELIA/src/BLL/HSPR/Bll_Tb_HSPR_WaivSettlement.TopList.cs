// ELBELIA BLL: settlements of a waiver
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
    public partial class Bll_Tb_HSPR_WaivSettlement
    {
        /// <summary>
        /// Top limits the number of rows and filedOrder gives the ordering; both go to
        /// TableSql.Select along with the filter. The one-argument GetList passes only the filter.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) { return TableSql.Select<Tb_HSPR_WaivSettlement>(strWhere, Top, filedOrder); }
    }
}
