// ELBELIA BLL: project basic information with its community (view View_HSPR_BasicInfoCom_Filter)
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.DBUtility;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_BasicInfoCom
    {
        public DataSet GetViewList(string strWhere)
        {
            // A null, empty or whitespace strWhere returns the whole view; otherwise it is
            // appended as SQL text, so "a=1" runs "... View_HSPR_BasicInfoCom_Filter WHERE a=1".
            return DbHelperSQL.Query("SELECT * FROM View_HSPR_BasicInfoCom_Filter" + (string.IsNullOrWhiteSpace(strWhere) ? "" : " WHERE " + strWhere));
        }
    }
}
