/*
 * Routes lease contract operations by a type string and keeps stored room lists current. Operate
 * reads the first row of the passed table and, for "ContractRenew", hands it to ContractRenew,
 * which runs a stored procedure and returns the new contract id or "false". ContractRent performs
 * a move-out through VelneRo, then rebuilds the HTML room list for both the customer and the lease
 * contract. It uses the contract id that it fetched before the move-out call. The two rebuild
 * methods format each room row the same way.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// 处理租赁合同操作。
    /// 首先依据合同操作类型，调用相应的业务方法。
    /// </summary>
    public class ContractManage : PubInfo
    {
        /// <summary>
        /// 合同业务模块后台业务方法挂接处.
        /// </summary>
        /// <param name="OpType">接口类型</param>
        /// <param name="Data">Data,用于传递参数的DataTable[0]:Model数据[1]:子Model数据</param>
        /// <returns>处理结果</returns>
        override public string Operate(string OpType, DataTable Data)
        {
            string rtn = "";

            // Only the first row is read; an empty table makes this indexer throw before any
            // operation runs.
            DataRow Row = Data.Rows[0];

            DataSet ds = new DataSet();

            string Operator = string.Empty;
            System.Text.StringBuilder LogContent = new System.Text.StringBuilder();
            string Title = string.Empty;
            string Potential = string.Empty;
            string Undertaker = string.Empty;
            if (Data.Columns.Contains("Undertaker"))
            {
                Undertaker = Row["Undertaker"].ToString();
            }
            // Any OpType other than "ContractRenew" falls through, and the method returns the
            // empty string.
            switch (OpType)
            {              
                case "ContractRenew":              
                    rtn = ContractRenew(Row);                  
                    break;              
            }

            return rtn;
        }

        /// <summary>
        /// 租赁合同续约后台业务方法.
        /// </summary>
        /// <param name="Row">传入参数</param>
        /// <returns>处理结果</returns>
        private string ContractRenew(DataRow Row)
        {
            int TmpCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            long TmpCustID = AppGlobal.StrToLong(Row["CustID"].ToString());
            long TmpContID = AppGlobal.StrToLong(Row["ContID"].ToString());

            // This is the value returned to the caller when the procedure does not report a
            // positive result.
            string strNewContID = "false";

            SqlParameter[] parameters = {					
					new SqlParameter("@CommID", SqlDbType.Int,4),
					new SqlParameter("@ContID", SqlDbType.BigInt),
					new SqlParameter("@UserCode", SqlDbType.NVarChar,50),					
					new SqlParameter("@NewContID", SqlDbType.BigInt,20, ParameterDirection.Output, true,0,0,string.Empty, DataRowVersion.Default , null)};
            parameters[0].Value = Bp.LoginCommID;
            parameters[1].Value = TmpContID;
            parameters[2].Value = Bp.LoginUserCode;

            int reslut;
            string strTemp;
            ELBELIA.DBUtility.DbHelperSQL.RunProcedure("[Proc_HSPR_ContractRenewal]", parameters, out reslut);
            // The output value is read whether or not the call succeeded, but it is only kept when
            // the reported result is positive; for example, result 1 with @NewContID 1005 returns
            // "1005", and result 0 returns "false".
            strTemp = parameters[3].Value.ToString();

            if (reslut > 0)
            {
                strNewContID = strTemp;
            }

            return strNewContID;
        }

        #region 最新开发的方式
        /// <summary>
        /// 退租
        /// </summary>
        /// <param name="Commid"></param>
        /// <param name="LiveID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomState"></param>
        public void ContractRent(int Commid, int LiveID, int CustID, int RoomState)
        {
            // The lease contract id is looked up from the live record before the move-out call, so
            // the contract refresh below uses the id read at this point.
            long ContID = AppGlobal.StrToLong(Convert.ToString(new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle("SELECT LeaseContID FROM view_HSPR_CustomerLive_Filter WHERE LiveID = @LiveID", new SqlParameter("@LiveID", LiveID))));
            // The move-out is recorded with today's short date string and the caller's RoomState.
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContract_ReletQuit(Commid, LiveID, "房屋退租", DateTime.Now.ToShortDateString(), RoomState);
            // Both refreshes pass IsDelLive 0.
            Customer_UpdateRoomSigns(Commid, CustID, 0, Bp.LoginSQLConnStr);
            LeaseContract_UpdateRoomSigns(Commid, ContID, 0, Bp.LoginSQLConnStr);
        }

        /// <summary>
        /// 客户更新房间列表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="CustID"></param>
        /// <param name="IsDelLive"></param>
        /// <param name="SQLConnStr"></param>
        public void Customer_UpdateRoomSigns(int CommID, Int64 CustID, int IsDelLive, string SQLConnStr)
        {
            // A zero customer id skips the query and leaves the stored list untouched.
            if (CustID == 0) return;

            string RoomSigns = "";
            int smallTotalNum = 0;
            BusinessRule.VelneRo cst = new BusinessRule.VelneRo(SQLConnStr);
            DataTable dt = cst.HSPR_CustomerRoomSigns_Seach(CustID, IsDelLive);
            // When the query returns no rows, the customer's stored list is not written at all,
            // unlike the contract version, which writes an empty list.
            if (dt.Rows.Count > 0)
            {
                smallTotalNum = dt.Rows.Count;
                foreach (DataRow dr in dt.Rows)
                {
                    string RoomSign = dr["RoomSign"].ToString();
                    string BuildArea = dr["BuildArea"].ToString();
                    string RoomStateName = dr["RoomStateName"].ToString();

                    // Example: RoomSign A-101 with BuildArea 85.5 and no state gives A-101<font
                    // color=red>[85.5]</font>; a non-empty state adds a green bracket after it.
                    if (RoomStateName == "")
                    {
                        RoomSign = RoomSign + "<font color=red>[" + BuildArea + "]</font>";
                    }
                    else
                    {
                        RoomSign = RoomSign + "<font color=red>[" + BuildArea + "]</font><font color=green>[" + RoomStateName + "]</font>";
                    }

                    // Entries are joined with <br> only between items, so the list has no leading
                    // separator.
                    if (RoomSigns != "")
                    {
                        RoomSigns = RoomSigns + "<br>" + RoomSign;
                    }
                    else
                    {
                        RoomSigns = RoomSign;
                    }
                }
                // The row count is stored with the list as the room total.
                cst.HSPR_Customer_UpdateRoomSigns(CommID, CustID, RoomSigns, smallTotalNum);
            }
            dt.Dispose();
        }

        /// <summary>
        /// 合同更新房间列表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ContID"></param>
        /// <param name="IsDelLive"></param>
        /// <param name="SQLConnStr"></param>
        public static void LeaseContract_UpdateRoomSigns(int CommID, Int64 ContID, int IsDelLive, string SQLConnStr)
        {
            // A zero contract id returns before any query or write.
            if (ContID == 0) return;

            string RoomSigns = "";
            int smallTotalNum = 0;
            BusinessRule.VelneRo cst = new BusinessRule.VelneRo(SQLConnStr);
            DataTable dt = cst.HSPR_LeaseContract_RoomSignsSeach(ContID, IsDelLive);
            if (dt.Rows.Count > 0)
            {
                smallTotalNum = dt.Rows.Count;
                foreach (DataRow dr in dt.Rows)
                {
                    string RoomSign = dr["RoomSign"].ToString();
                    string BuildArea = dr["BuildArea"].ToString();
                    string RoomStateName = dr["RoomStateName"].ToString();

                    if (RoomStateName == "")
                    {
                        RoomSign = RoomSign + "<font color=red>[" + BuildArea + "]</font>";
                    }
                    else
                    {
                        RoomSign = RoomSign + "<font color=red>[" + BuildArea + "]</font><font color=green>[" + RoomStateName + "]</font>";
                    }

                    if (RoomSigns != "")
                    {
                        RoomSigns = RoomSigns + "<br>" + RoomSign;
                    }
                    else
                    {
                        RoomSigns = RoomSign;
                    }
                }
            }
            dt.Dispose();

            // This write runs even when there are no rows, and then stores an empty list with a
            // count of 0.
            BusinessRule.VelneRo rule = new BusinessRule.VelneRo(SQLConnStr);
            rule.HSPR_LeaseContract_UpdateRoomSigns(CommID, ContID, RoomSigns, smallTotalNum);
        }
        #endregion
    }
}
