// ELBELIA BLL: UnionPay batch submissions (Tb_HSPR_UnionPay)
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.DBUtility;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_UnionPay
    {
        /// <summary>Records a submitted batch: community, request number, user and the file with the request.</summary>
        public bool Add(int CommID, string ReqSN, string UserCode, string XMLAdd)
        {
            return DbHelperSQL.ExecuteSql("INSERT INTO Tb_HSPR_UnionPay (CommID, ReqSN, UserCode, XMLAdd, SubmitDate) VALUES (@CommID, @ReqSN, @UserCode, @XMLAdd, GETDATE())",
                new SqlParameter("@CommID", CommID), new SqlParameter("@ReqSN", ReqSN ?? ""), new SqlParameter("@UserCode", UserCode ?? ""), new SqlParameter("@XMLAdd", XMLAdd ?? "")) > 0;
        }
    }
}
