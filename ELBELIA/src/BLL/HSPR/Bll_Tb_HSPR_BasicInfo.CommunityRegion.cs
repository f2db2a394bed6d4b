// ELBELIA BLL: project basic information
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
    public partial class Bll_Tb_HSPR_BasicInfo
    {
        /// <summary>
        /// Pages Tb_HSPR_BasicInfo on the given connection with BasicsID as key. The outs come
        /// RecordCount then PageCount, the reverse of PageWithTotal's PageCount, Counts order, and
        /// are mapped back here.
        /// </summary>
        public DataSet GetList(string conn, out int RecordCount, out int PageCount, string strWhere, int PageIndex, int PageSize, string SortField, int SortType)
        {
            return TablePage.PageWithTotal<Tb_HSPR_BasicInfo>(out PageCount, out RecordCount, strWhere, PageIndex, PageSize, SortField, SortType, "BasicsID", conn);
        }

        /// <summary>Writes the project's region to its community.</summary>
        public bool UpdateCommunity(int CommID, string Province, string City, string County)
        {
            // Writes to Tb_HSPR_Community, not the basic-info table, and County goes into the
            // Borough column. Null parts are stored as NULL, and an unknown CommID gives false.
            return DbHelperSQL.ExecuteSql("UPDATE Tb_HSPR_Community SET Province=@Province, City=@City, Borough=@County WHERE CommID=@CommID",
                new SqlParameter("@Province", (object)Province ?? DBNull.Value), new SqlParameter("@City", (object)City ?? DBNull.Value),
                new SqlParameter("@County", (object)County ?? DBNull.Value), new SqlParameter("@CommID", CommID)) > 0;
        }
    }
}
