/*
 * Builds the stored-procedure call description for HSPR_CustomerMeter, a meter attached to a room.
 * A caller fills Item, then SQLParamters picks the procedure and its parameter-name list for the
 * requested kind. Filter and GetMaxNum take a where-fragment from GetFilterFields. Every kind gets
 * all 13 meter columns from the common block, and each list names the ones that procedure takes.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;
namespace RuleDataAchieve.House
{
    /// <summary>
    /// HSPR_CustomerMeter
    /// </summary>
    public class RDAHSPRCustomerMeter
    {
        /// <summary>
        /// Read by SQLParamters through Item and by GetFilterFields directly. A null assigned
        /// through Item makes both throw NullReferenceException.
        /// </summary>
        private TbHSPRCustomerMeter mItem;
        public RDAHSPRCustomerMeter()
        {
            // A fresh row has MeterID 0, so filters start without a key test.
            Item = new TbHSPRCustomerMeter();
        }
        public TbHSPRCustomerMeter Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// 返回 CommandText,CommandType, ProcParamters对象实例
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SBSQLEx = new StringBuilder("");
            DbParamters DP = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DP.CommandText = "Proc_HSPR_CustomerMeter_Insert";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Insert and update list the same 13 names, in the order of the common block.
                    DP.ProcParamters = "@MeterID,@RoomID,@CommID,@MeterSign,@MeterName,@IsReverse,@InitAmount,@MeterType,@StanID,@Ratio,@IsDelete,@MeterTabClass,@MeterBoxID";
                    break;
                case DbParamtersEnum.Update:
                    DP.CommandText = "Proc_HSPR_CustomerMeter_Update";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@MeterID,@RoomID,@CommID,@MeterSign,@MeterName,@IsReverse,@InitAmount,@MeterType,@StanID,@Ratio,@IsDelete,@MeterTabClass,@MeterBoxID";
                    break;
                case DbParamtersEnum.Delete:
                    DP.CommandText = "Proc_HSPR_CustomerMeter_Delete";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@MeterID";
                    break;
                case DbParamtersEnum.Filter:
                    DP.CommandText = "Proc_HSPR_CustomerMeter_Filter";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    DP.CommandText = "Proc_HSPR_CustomerMeter_GetMaxNum";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Like Filter, but CommID is also listed, taken from Item.
                    DP.ProcParamters = "@CommID,@SQLEx";
                    SQLEx = GetFilterFields();
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetSNum:
                    DP.CommandText = "Proc_HSPR_CustomerMeter_GetSNum";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Takes RoomID, CommID and MeterType from Item and no where-fragment.
                    DP.ProcParamters = "@RoomID,@CommID,@MeterType";
                    break;
                case DbParamtersEnum.InsUpdate:
                    DP.CommandText = "Proc_HSPR_CustomerMeter_InsUpdate";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Lists every column except MeterID and IsDelete, so this kind is keyed by
                    // room, community and meter fields rather than by meter id.
                    DP.ProcParamters = "@RoomID,@CommID,@MeterSign,@MeterName,@IsReverse,@InitAmount,@MeterType,@StanID,@Ratio,@MeterTabClass,@MeterBoxID";
                    break;
                // Unknown kinds return no CommandText but still carry the columns.
                default:
                    break;
            }
            #region *非复合查询*
            DP.Add("MeterID", Item.MeterID, SqlDbType.BigInt);
            DP.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            DP.Add("CommID", Item.CommID, SqlDbType.Int);
            // MeterSign passes 10 and MeterName passes 50 where other columns pass a SqlDbType.
            DP.Add("MeterSign", Item.MeterSign, 10);
            DP.Add("MeterName", Item.MeterName, 50);
            DP.Add("IsReverse", Item.IsReverse, SqlDbType.SmallInt);
            DP.Add("InitAmount", Item.InitAmount, SqlDbType.Decimal);
            DP.Add("MeterType", Item.MeterType, SqlDbType.SmallInt);
            DP.Add("StanID", Item.StanID, SqlDbType.BigInt);
            DP.Add("Ratio", Item.Ratio, SqlDbType.Decimal);
            DP.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            // These two pass VarChar with no number, unlike the other text columns.
            DP.Add("MeterTabClass", Item.MeterTabClass, SqlDbType.VarChar);
            DP.Add("MeterBoxID", Item.MeterBoxID, SqlDbType.VarChar);
            #endregion

            return DP;
        }

        /// <summary>
        /// 为Filter过程构造查询关键字
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {

            StringBuilder SBSQLEx = new StringBuilder("");
            // For example, MeterID 7 and Item.SQLEx " And CommID=2" give " And MeterID='7' And
            // CommID=2". MeterID 0 with a null SQLEx gives "".
            if (mItem.MeterID != 0)
            {
                SBSQLEx.Append(" And MeterID='" + mItem.MeterID + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Added after the key test exactly as written.
                SBSQLEx.Append(mItem.SQLEx);
            }
            return SBSQLEx.ToString();
        }
    }
}
