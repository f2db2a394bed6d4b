/*
 * Routes a string operation code to handlers that check write-off eligibility, submit write-off
 * records through stored procedures, and read accounting-period settings for the logged-in
 * community. Input arrives as the first row of a DataTable, and every result goes back as a
 * string: "True"/"False", "true"/"false", "repeat", comma-joined dates, "1" or empty. All handlers
 * draw on the shared Bp login values for community ID, user code and connection strings. The
 * period readers also set the static BusinessRule.DbHelperSQL.ConnectionString, but run their own
 * queries through DbHelperSQLP on PubConstant.PrivateConnectionString.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using ELBELIA.DBUtility;
namespace Libraries
{
    public class WriteOff : PubInfo
    {
        /// <summary>
        /// Row is taken from Data.Rows[0] before the switch, so Data must hold at least one row
        /// even for operations that ignore it. An unrecognised OpType falls through and returns the
        /// empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string rValue = "";
            int IsAddMonth = 0;
            DataRow Row = Data.Rows[0];
            switch (OpType)
            {
                case "CheckIsWriteOff":
                    string CheckDates = Data.Rows[0]["CheckDates"].ToString();
                    // IsAddMonth stays 0 when the column is missing or its value is empty; a
                    // non-numeric value makes Convert.ToInt32 throw.
                    if (Data.Columns.Contains("IsAddMonth") && !string.IsNullOrEmpty(Row["IsAddMonth"].ToString()))
                    {
                        IsAddMonth = Convert.ToInt32(Row["IsAddMonth"].ToString());
                    }
                    rValue = CheckIsWriteOff(CheckDates, IsAddMonth);
                    break;
                case "AddOffsetPreDetailWriteOff":
                    return AddOffsetPreDetailWriteOff(Row);
                case "OffsetWaivDetailWriteOff":
                    return OffsetWaivDetailWriteOff(Row);
                case "GetDateByCommID":
                    return GetDateByCommID();
                case "GetDateByCommIDAndIsType":
                    return GetDateByCommIDAndIsType();
                case "GetOverAccountsSetInfoByCommID":
                    return GetOverAccountsSetInfoByCommID();
                case "NoAccountsCheckDate":
                    return NoAccountsCheckDate(Row);
                case "IsRefundOffset":
                    return IsRefundOffset(Row);
                case "GetDateByCommIDByTime":
                    rValue = GetDateByCommIDByTime(Row);
                    break;

            }

            return rValue;
        }
        /// <summary>
        /// Returns "False" when at least one refund-audit row for this FeesID is not deleted and
        /// has an audit state other than 2 (a null state counts as 0). Otherwise it returns "True".
        /// The count runs on the read connection.
        /// </summary>
        private string IsRefundOffset(DataRow Row)
        {
            using (IDbConnection db = new SqlConnection(Bp.ContionString_Burst_Charge_Read))
            {
                int count = db.Query<int>("select COUNT(1) from view_HSPR_RefundFees_Audit_Filter where IsDelete = 0  and ISNULL(IsAudit,0)<>2 and FeesID=@FeesID", new { FeesID = Row["FeesID"].ToString() }).FirstOrDefault();
                if (count > 0)
                {
                    return "False";
                }
                else
                {
                    return "True";
                }

            }
        }
        /// <summary>
        /// 检查勾选的收费到期日是否都在冻结期内
        /// </summary>
        public string CheckIsWriteOff(string CheckDates, int IsAddMonth = 0)
        {
            int rValue;

            string message = string.Empty;
            // The fourth parameter is an output value that the procedure fills; the other three
            // are inputs.
            SqlParameter[] parameter = {
                new SqlParameter("@CommID",SqlDbType.VarChar,50),
                new SqlParameter("@CheckDates",SqlDbType.NVarChar,8000),
                new SqlParameter("@IsAddMonth",SqlDbType.Int,4),
                new SqlParameter("@IsWriteOff",SqlDbType.Int,4,ParameterDirection.Output,true, 0, 0,string.Empty, DataRowVersion.Default, null)
     };
            parameter[0].Value = Bp.LoginCommID.ToString();
            parameter[1].Value = CheckDates;
            parameter[2].Value = IsAddMonth;
            new DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).RunProcedure("Proc_CheckIsWriteOff", parameter, out rValue);
            // The answer is taken from the @IsWriteOff output parameter rather than from rValue: 0
            // gives "False", any other value gives "True".
            if (Convert.ToInt32(parameter[3].Value) == 0)
            {
                message = "False";
            }
            else
            {
                message = "True";
            }

            return message;
        }
        /// <summary>
        /// 调用存储过程将当前单据写入到抵销预收明细冲销审核表(实际就是写入到冲销明细审核表)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string AddOffsetPreDetailWriteOff(DataRow Row)
        {
            // The result depends only on the integer RunProcedure passes back through rValue: a
            // positive value yields "true", zero or less yields "false".
            int rValue;
            SqlParameter[] parameter = {
                new SqlParameter("@KeyIDs",SqlDbType.VarChar),
                new SqlParameter("@SubmitterUserCode",SqlDbType.NVarChar,50),
                new SqlParameter("@ReferReason",SqlDbType.VarChar,200)
      };
            // OffsetPreDetailIIDs is passed to @KeyIDs as a single string. The parameter has no
            // declared size.
            parameter[0].Value = Row["OffsetPreDetailIIDs"].ToString();
            parameter[1].Value = Bp.LoginUserCode.ToString();
            parameter[2].Value = Row["ReferReason"].ToString();
            new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).RunProcedure("Proc_HSPR_Add_OffsetPreDetail_WriteOff", parameter, out rValue);
            if (rValue > 0)
                return "true";
            else
                return "false";

        }
        /// <summary>
        /// 根据退款冻结里的IsWriteOffID进行冲销
        /// </summary>
        /// <param name="Row"></param>
        public string OffsetWaivDetailWriteOff(DataRow Row)
        {
            // Before submitting, this counts pending write-off rows (not deleted, IsAudit = 0)
            // that share the IsWriteOffID of the waiver detail row whose IID equals WriteOffIID.
            // If any exist, the method returns "repeat" and the procedure is never called.
            int rValue = 0;
            using (IDbConnection db = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                int Count = db.Query<int>("select COUNT(1) from Tb_HSPR_OffsetWaivDetail_WriteOff where IsDelete = 0 and IsAudit = 0 and IsWriteOffID = (select IsWriteOffID from Tb_HSPR_OffsetWaivDetail where IID =@WriteOffIID)", new { WriteOffIID = Row["WriteOffIID"].ToString() }).FirstOrDefault();
                if (Count > 0)
                {
                    rValue = -1;
                }
            }
            if (rValue == -1)
                return "repeat";

            SqlParameter[] parameter = {
                new SqlParameter("@CommID",SqlDbType.VarChar,50),
                new SqlParameter("@SubmitterUserCode",SqlDbType.NVarChar,50),
                new SqlParameter("@ReferReason",SqlDbType.VarChar,200),
                new SqlParameter("@IIDs",SqlDbType.VarChar),
                new SqlParameter("@Reslut",SqlDbType.Int,4,ParameterDirection.Output,true, 0, 0,string.Empty, DataRowVersion.Default, null)
      };
            parameter[0].Value = Bp.LoginCommID.ToString();
            parameter[1].Value = Bp.LoginUserCode.ToString();
            parameter[2].Value = Row["ReferReason"].ToString();
            parameter[3].Value = Row["WriteOffIID"].ToString();
            // The return value is decided by rValue from RunProcedure, not by the @Reslut output
            // parameter declared above.
            new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).RunProcedure("Proc_HSPR_OffsetWaivDetail_WriteOff", parameter, out rValue);
            if (rValue > 0)
                return "true";
            else
                return "false";
        }
        #region 当前账期
        /// <summary>
        /// Returns "begin,end,set" built from the earliest begin date and the latest end and set
        /// dates across all of the community's period rows. The aggregate query always yields one
        /// row. With no matching rows, each value is DBNull, which prints as empty, so the result
        /// is ",,".
        /// </summary>
        public string GetDateByCommID()
        {
            string returnStr = string.Empty;

            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            string sql = @"SELECT MIN(OverAccountBeginDate) AS OverAccountBeginDate, 
                          MAX(OverAccountEndDate) AS OverAccountEndDate,
                          MAX(OverAccountSetDate) AS OverAccountSetDate
                          FROM
                          Tb_HSPR_FinanceOverAccountsSetInfo 
                          WHERE CommID = " + Bp.LoginCommID;
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                returnStr = dt.Rows[0]["OverAccountBeginDate"]?.ToString() + "," + dt.Rows[0]["OverAccountEndDate"]?.ToString() + "," + dt.Rows[0]["OverAccountSetDate"]?.ToString();
            }
            return returnStr;
        }
        //出纳反审时，获取账期的 
        public string GetDateByCommIDAndIsType()
        {
            string returnStr = string.Empty;

            // This assignment changes shared static state only; the query below uses
            // PubConstant.PrivateConnectionString.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append(@"SELECT MIN(OverAccountBeginDate) AS OverAccountBeginDate, 
                          MAX(OverAccountEndDate) AS OverAccountEndDate,
                          MAX(OverAccountSetDate) AS OverAccountSetDate
                          FROM
                          Tb_HSPR_FinanceOverAccountsSetInfo ");
            s.AppendFormat(" WHERE CommID ={0}", Bp.LoginCommID);
            // Only rows with IsEffect = 0 whose set date is already past are aggregated. When none
            // qualify, the result is ",,", as in GetDateByCommID.
            s.Append(" and IsEffect=0 and overAccountSetDate<GETDATE()");
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(s.ToString()).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                returnStr = dt.Rows[0]["OverAccountBeginDate"]?.ToString() + "," + dt.Rows[0]["OverAccountEndDate"]?.ToString() + "," + dt.Rows[0]["OverAccountSetDate"]?.ToString();
            }
            return returnStr;
        }
        //收款通知书业务日期
        public string GetDateByCommIDByTime(DataRow Row)
        {
            string returnStr = string.Empty;

            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            DateTime date = DateTime.Now;
            if (Row["CurChargeDate"].ToString() != "")
            {
                date = AppGlobal.StrToDate(Row["CurChargeDate"].ToString());

            }
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append(@"SELECT top 1 OverAccountBeginDate, OverAccountEndDate,OverAccountSetDate
                          FROM Tb_HSPR_FinanceOverAccountsSetInfo ");
            s.AppendFormat(" WHERE CommID ={0}", Bp.LoginCommID);
            // The comparisons are strict against a yyyy-MM-dd string, so a period that begins or
            // ends exactly on the charge day does not match. In that case no row comes back and
            // the method returns an empty string.
            s.Append(" and IsEffect=0 and OverAccountBeginDate <'" + date.ToString("yyyy-MM-dd") + "' and  OverAccountEndDate > '" + date.ToString("yyyy-MM-dd") + "' order by OverAccountMonth");
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(s.ToString()).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                returnStr = dt.Rows[0]["OverAccountBeginDate"]?.ToString() + "," + dt.Rows[0]["OverAccountEndDate"]?.ToString() + "," + dt.Rows[0]["OverAccountSetDate"]?.ToString();
            }
            return returnStr;
        }

        #endregion

        #region 隔账期部分
        /// <summary>
        /// Returns "1" when the community has any period-setting rows at all and an empty string
        /// when it has none.
        /// </summary>
        public string GetOverAccountsSetInfoByCommID()
        {
            int Count = 0;
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            string strsql = @"SELECT count(*)
                          FROM
                          Tb_HSPR_FinanceOverAccountsSetInfo 
                          WHERE CommID = " + Bp.LoginCommID;
            Count = Convert.ToInt32(new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(strsql));
            if (Count > 0)
            {
                return "1";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Builds a one-column string table with one row per array element. An empty array gives a
        /// table with the column and no rows. Operate does not call this method.
        /// </summary>
        public System.Data.DataTable ArrayToDataTable(string ColumnName, string[] Array)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(ColumnName, typeof(string));
            for (int i = 0; i < Array.Length; i++)
            {
                DataRow dr = dt.NewRow();
                dr[ColumnName] = Array[i].ToString();
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// 获取隔账期方式 
        /// </summary>
        public string NoAccountsCheckDate(DataRow Row)
        {
            string checkDate = "0";//用来做判断的日期是否在当前月(1表示收费日期大于当前月)
            DateTime FeesDate = AppGlobal.StrToDate(Row["FeesDueDate"].ToString());
            if (Row["IsAddMonth"].ToString() == "1")//先加1个月
            {
                string sql = string.Format("select ChargesMode from Tb_HSPR_CommunityChargesMode where CommID={0}", Bp.LoginCommID);
                //-1为出纳管理，其他为天快到期，账期管理
                int ChargesMode = Convert.ToInt32(new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(sql));
                //账期管理不加月
                if (ChargesMode == -1)
                {
                    // The shift decides boundary cases. With a due month of 12 of year Y and a
                    // current month of 1 of year Y+1, the shifted value equals the current month
                    // and gives "0". Without the shift, it would give "1".
                    FeesDate = FeesDate.AddMonths(1);
                    if ((FeesDate.Year * 100 + FeesDate.Month) < (DateTime.Now.Year * 100 + DateTime.Now.Month))
                    {
                        checkDate = "1";
                    }
                }
                else
                {
                    // Apart from the missing one-month shift, this branch makes the same
                    // comparison as the IsAddMonth = 0 path below.
                    if ((FeesDate.Year * 100 + FeesDate.Month) < (DateTime.Now.Year * 100 + DateTime.Now.Month))
                    {
                        checkDate = "1";
                    }
                }
            }
            else//判断该年月和当前年月是否相同，不相同 隔天快
            {
                if ((FeesDate.Year * 100 + FeesDate.Month) < (DateTime.Now.Year * 100 + DateTime.Now.Month))
                {
                    checkDate = "1";
                }
            }
            return checkDate;
        }
        #endregion
    }
}
