// ELBELIA BLL: communities with their organ
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.DBUtility;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_Community
    {
        public DataSet GetListJoin(string strWhere)
        {
            // The LEFT JOIN keeps communities with no matching organ, giving them a NULL
            // OrganName. A non-blank strWhere can refer to the aliases a and b.
            return DbHelperSQL.Query("SELECT a.*, b.OrganName FROM Tb_HSPR_Community a LEFT JOIN Tb_Sys_Organ b ON a.OrganCode=b.OrganCode"
                + (string.IsNullOrWhiteSpace(strWhere) ? "" : " WHERE " + strWhere));
        }
    }
}
