/*
 * Serves the contract handling screens: a filtered list of contracts for the login community, plus
 * check-in and rent-out of contract rooms. Both actions pass a list of contract-room IDs, a time
 * and the login user to a stored procedure on PubConstant.PrivateConnectionString. They then read
 * its ErrorMessage output parameter: any text there means failure with that message, and empty
 * text means success. Results come back as ExecResult JSON.
 */
using System;
using System.Data;

using ELBELIA.DBUtility;

using Model.SystemBase;

using Common.SystemBase;
using System.Data.SqlClient;
using Libraries.SystemBase;

namespace Libraries
{

  	/// <summary>
    /// 租赁合同处理-Libraries
    /// </summary>
    public class Renting_ContractHandle : BaseClass
    	{

        /// <summary>
        /// Sets the contract table, the handling view and the key used by the inherited BaseClass
        /// members.
        /// </summary>
        public Renting_ContractHandle()
        {
            TableName = "Tb_Renting_Contract";
            TableView = "View_Tb_Renting_ContractHandleFilter";
            Key = "ID";
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {
            ExportModel Export = GetListSqlWhere(dr);
            return GetList(dr, Export.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetListSqlWhere(DataRow dr)
        {
            // UtilsSqlHelper.GetSearchSql builds conditions from the listed dr columns, each
            // paired with its comparison kind: like for text, date>= for Start bounds and date<=
            // for End bounds.
            ExportModel Export = new ExportModel();
            //本页查询条件
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]{
                    {"TenantryCustName","like"},
                    {"RoomSign","like"},
                    {"ContractName","like"},
                    {"ContractSign","like"},
                    {"TenantryConnectpeople","like"},
                    {"TenantryConnectTel","like"},
                    {"StartRentBeginTime","date>="},
                    {"EndRentBeginTime","date<="},
                    {"StartRentEndTime","date>="},
                    {"EndRentEndTime","date<="},
                    {"StartRentFreeEndTime","date>="},
                    {"EndRentFreeEndTime","date<="},
                    {"StartPostPoneBeginTime","date>="},
                    {"EndPostPoneBeginTime","date<="},
                    {"StartCheckInTime","date>="},
                    {"EndCheckInTime","date<="},
                    {"StartRentOutTime","date>="},
                    {"EndRentOutTime","date<="},
                    {"CheckInUserName","like"},
                    {"RentOutUserName","like"},
                 });

            // SearchFlag picks a stay state. Wait has neither a check-in nor a rent-out time.
            // Complete is checked in, not rented out, with RentEndTime still ahead. WaitExist is
            // the same but with RentEndTime already reached, and CompleteExist has both times. Any
            // other value adds no state filter.
            switch (dr["SearchFlag"].ToString())
            {
                case "Wait"://待入住
                    strWhere += @" AND ISNULL(CheckInTime,'')='' AND ISNULL(RentOutTime,'')=''";
                    break;
                case "Complete"://已入住
                    strWhere += @" AND ISNULL(CheckInTime,'')<> '' AND ISNULL(RentOutTime,'')='' AND RentEndTime>GETDATE() ";
                    break;
                case "WaitExist"://待退租
                    strWhere += @" AND ISNULL(CheckInTime,'')<> '' AND ISNULL(RentOutTime,'')='' AND RentEndTime<=GETDATE() ";
                    break;
                case "CompleteExist"://已退租
                    strWhere += @" AND ISNULL(CheckInTime,'')<> '' AND ISNULL(RentOutTime,'')<>'' ";
                    break;
            }
            // Undeleted rows of the login community are always required, whatever the search
            // fields hold.
            strWhere +=  " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "' ";
            Export.Field = " *";
            Export.SqlWhere = strWhere;
            Export.View = TableView;
            Export.BaseConfig = LoginSQLConnStr;
            return Export;
        }

        /// <summary>
        /// 入住
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ContractRoomCheckIn(DataRow dr)
        {
            ExecResult info = new ExecResult();
            try
            {
                string strContractRoomIDs = dr["ContractRoomIDs"].ToString();
                string strCheckInTime = dr["CheckInTime"].ToString();

                // The time text is bound as DateTime and converted on execution, so a value that
                // cannot parse throws and is reported as 程序异常.
                SqlParameter[] sqlParams = new SqlParameter[] {
                    new SqlParameter("@ContractRoomIDs",SqlDbType.VarChar),
                    new SqlParameter("@CheckInTime",SqlDbType.DateTime),
                    new SqlParameter("@CheckInUserCode",SqlDbType.VarChar,50),
                    new SqlParameter("@ErrorMessage",SqlDbType.VarChar,500){Direction = ParameterDirection.Output}
                                        };
                sqlParams[0].Value = strContractRoomIDs;
                sqlParams[1].Value = strCheckInTime;
                sqlParams[2].Value = LoginUserCode;
                new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).
                         RunProcedure("Proc_Tb_Renting_ContractRoomCheckIn_FirstValidate", sqlParams, "RetDataSet");
                // The output parameter is read after the call. If the procedure leaves it NULL,
                // DBNull turns into an empty string and the check-in counts as successful.
                string strError = sqlParams[3].Value.ToString();
                if (strError != "")
                {
                    info.msg = strError;
                }
                else
                {
                    info.result = true;
                }
            }
            catch (Exception e)
            {
                info.msg = "程序异常!";
                info.data = e.ToString();
            }
            return info.ToJson();
        }

        /// <summary>
        /// 退租
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ContractRoomRentOut(DataRow dr)
        {
            ExecResult info = new ExecResult();
            try
            {
                string strContractRoomIDs = dr["ContractRoomIDs"].ToString();
                string strRentOutTime = dr["RentOutTime"].ToString();
                string strRentOutReason = dr["RentOutReason"].ToString();

                // Follows the same flow as ContractRoomCheckIn with an added reason of up to 3999
                // characters; the error output here is at index 4.
                SqlParameter[] sqlParams = new SqlParameter[] {
                    new SqlParameter("@ContractRoomIDs",SqlDbType.VarChar),
                    new SqlParameter("@RentOutTime",SqlDbType.DateTime),
                    new SqlParameter("@RentOutUserCode",SqlDbType.VarChar,50),
                    new SqlParameter("@RentOutReason",SqlDbType.VarChar,3999),
                    new SqlParameter("@ErrorMessage",SqlDbType.VarChar,500){Direction = ParameterDirection.Output}
                                        };
                sqlParams[0].Value = strContractRoomIDs;
                sqlParams[1].Value = strRentOutTime;
                sqlParams[2].Value = LoginUserCode; 
                sqlParams[3].Value = strRentOutReason;
                new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).
                         RunProcedure("Proc_Tb_Renting_ContractRoomRentOut_FirstValidate", sqlParams, "RetDataSet");
                string strError = sqlParams[4].Value.ToString();
                if (strError != "")
                {
                    info.msg = strError;
                }
                else
                {
                    info.result = true;
                }
            }
            catch (Exception e)
            {
                info.msg = "程序异常!";
                info.data = e.ToString();
            }
            return info.ToJson();
        }
    }
}
