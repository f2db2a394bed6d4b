/*
 * Records the current user's online status. Operate maps the request type to a flag: CheckActive
 * sends 1 and CheckActiveOut sends 0. CheckActive passes that flag, the user code from
 * Bp.LoginUserCode and the current time to Proc_Tb_Sys_UserOnLine_Update. It returns "true" when
 * the procedure reports affected rows.
 */
using System;
using ELBELIA.DBUtility;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using DapperExtensions;
using Common;

namespace Libraries
{
    public class CheckUserActive : PubInfo
    {

        public override string Operate(string OpType, DataTable Data)
        {
            string rData = "";

            DataSet ds = new DataSet();
            // Reading Rows[0] throws when Data has no rows, even though neither case uses the row.
            DataRow dr = Data.Rows[0];

            switch (OpType)
            {
                case "CheckActive":
                    rData = CheckActive(1);
                    break;

                case "CheckActiveOut":
                    rData = CheckActive(0);
                    // The log call runs after the status update whether that update returned
                    // "true" or "false".
                    Bp.WriteLog("退出系统", "", "");
                    break;

            }
            return rData;
        }

        /// <summary>
        /// 查看是否在公司应用且更改活动时间
        /// </summary>
        /// <param name="isActive">1在线，0离线</param>
        /// <returns></returns>
        private string CheckActive(int isActive)
        {
            int outId;

            SqlParameter[] parameters = {
					        new SqlParameter("@UserCode", SqlDbType.VarChar, 50),
                            new SqlParameter("@DateTime", SqlDbType.VarChar, 50),
                            new SqlParameter("@IsActive", SqlDbType.VarChar, 50)};
            parameters[0].Value = Bp.LoginUserCode;
            parameters[1].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            parameters[2].Value = isActive;
            int rows = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Sys_UserOnLine_Update", parameters, out outId);
            // Only the procedure's row count decides the result: zero or fewer affected rows gives
            // "false".
            string strResult = rows > 0 ? "true" : "false";
            return strResult;
        }
    }
}
