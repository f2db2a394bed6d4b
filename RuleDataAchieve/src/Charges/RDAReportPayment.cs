/*
 * Builds the stored-procedure call for a TbReportPayment record. SQLParamters chooses the
 * procedure name and parameter-name list by operation kind, then adds all thirteen record fields
 * from Item. Filter, GetMaxNum and DeleteMain each also add an SQLEx text sized 1000, which
 * GetFilterFields composes from Item.RepID and Item.SQLEx. Item must be set before the call, since
 * both methods read the same record. Rowdata and CommandData go as NText, so no size is given for
 * them.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Charges;
using System.Data.SqlClient;
using System.Data;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 缴费通知单
    /// </summary>
    public class RDAReportPayment
    {
        /// <summary>
        /// Shared by SQLParamters, through Item, and by GetFilterFields, directly. Replacing Item
        /// changes what both of them read.
        /// </summary>
        private TbReportPayment mItem = null;

        public RDAReportPayment()
        {
           mItem = new TbReportPayment();
        }

        public TbReportPayment Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
              StringBuilder ConStr  = new StringBuilder("");
              DbParamters Paramters  = new DbParamters();
              string strFilter = "";
			                    
              switch (Type)
              {
                    // 插入数据
                    case DbParamtersEnum.Insert:
                        Paramters.CommandText = "Proc_Report_Payment_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // Insert and Update share one list of thirteen names, matching the
                        // thirteen field parameters added after the switch.
                        Paramters.ProcParamters = "@RepID,@CommID,@CustID,@RoomID,@PrintDate,@FeesStateDate,@FeesEndDate,@IsEmpty,@Rowdata,@CommandData,@CreateMode,@UserCode,@UseRepID";
                    break;
                    // 修改一条记录
                    case DbParamtersEnum.Update:
                        Paramters.CommandText = "Proc_Report_Payment_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@RepID,@CommID,@CustID,@RoomID,@PrintDate,@FeesStateDate,@FeesEndDate,@IsEmpty,@Rowdata,@CommandData,@CreateMode,@UserCode,@UseRepID";
                    break;
                    // 删除一条记录
                    case DbParamtersEnum.Delete:
                        Paramters.CommandText = "Proc_Report_Payment_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // Delete names only @RepID, though the other field parameters are still
                        // attached below.
                        Paramters.ProcParamters = "@RepID";
                    break;
                    // 过滤查询
                    case DbParamtersEnum.Filter:
                        Paramters.CommandText = "Proc_Report_Payment_Filter";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";                        
                        strFilter = GetFilterFields();
                        Paramters.Add("SQLEx", strFilter, 1000);
                    break;
                    // 取最大号
                    case DbParamtersEnum.GetMaxNum:
                        Paramters.CommandText = "Proc_Report_Payment_GetMaxNum";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // GetMaxNum names @CommID besides @SQLEx. CommID is only added after the
                        // switch, so the order of the Add calls differs from the listed order.
                        Paramters.ProcParamters = "@CommID,@SQLEx";
                        strFilter = GetFilterFields();
                        Paramters.Add("SQLEx", strFilter, 1000);
                    break;
                    case DbParamtersEnum.DeleteMain:
                        Paramters.CommandText = "Proc_Report_Payment_DeleteMain";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // DeleteMain takes its scope only from the filter text, so a zero RepID
                        // with a null SQLEx passes an empty SQLEx.
                        Paramters.ProcParamters = "@SQLEx";
                        strFilter = GetFilterFields();
                        Paramters.Add("SQLEx", strFilter, 1000);
                    break;

    }

              Paramters.Add("RepID", Item.RepID, SqlDbType.BigInt );
              Paramters.Add("CommID", Item.CommID, SqlDbType.Int );
              Paramters.Add("CustID", Item.CustID, SqlDbType.BigInt );
              Paramters.Add("RoomID", Item.RoomID, SqlDbType.BigInt );
              Paramters.Add("PrintDate", Item.PrintDate, SqlDbType.DateTime );
              Paramters.Add("FeesStateDate", Item.FeesStateDate, SqlDbType.DateTime );
              Paramters.Add("FeesEndDate", Item.FeesEndDate, SqlDbType.DateTime );
              Paramters.Add("IsEmpty", Item.IsEmpty, SqlDbType.SmallInt );
              Paramters.Add("Rowdata", Item.Rowdata, SqlDbType.NText );
              Paramters.Add("CommandData", Item.CommandData, SqlDbType.NText );
              Paramters.Add("CreateMode", Item.CreateMode, SqlDbType.SmallInt );
              // UserCode is the only string field here and is sized 50.
              Paramters.Add("UserCode", Item.UserCode, 50);
              Paramters.Add("UseRepID", Item.UseRepID, SqlDbType.BigInt );
                        return Paramters;

        }

        //构造过滤条件
		private string GetFilterFields()
        {
            StringBuilder ConStr = new StringBuilder("");
            // A zero RepID adds nothing; otherwise the key is quoted. RepID 42 with SQLEx " And
            // CommID=7" yields " And RepID='42' And CommID=7". Each piece starts with " And" so
            // the pieces can follow one another.
            if (mItem.RepID != 0)
            {
                ConStr.Append(" And RepID='" + mItem.RepID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                ConStr.Append(mItem.SQLEx.ToString());
            }

            return ConStr.ToString();
        }
    }


}
