/*
 * Builds stored-procedure call data for one TbHSPRLeaseRoomDealin record. SQLParamters maps each
 * supported operation, including GetMaxNum, to a procedure name and parameter-name list. It then
 * adds every field of Item as a parameter. Filter and GetMaxNum also carry a SQLEx string built by
 * GetFilterFields from DealID and Item.SQLEx. Item must be filled before SQLParamters is called,
 * since all values are read from it then.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;


namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRLeaseRoomDealin
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it always sees the same
        /// object SQLParamters reads through the property.
        /// </summary>
        private TbHSPRLeaseRoomDealin mItem;

        /// <summary>
        /// Gives Item a fresh empty record so both methods can run without first assigning Item.
        /// </summary>
        public RDAHSPRLeaseRoomDealin()
        {
            Item = new TbHSPRLeaseRoomDealin();
        }

        /// <summary>
        /// 表 TbHSPRLeaseRoomDealin 的实例
        /// </summary>
         public TbHSPRLeaseRoomDealin Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取对象方法参数集合
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SB = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string strSQLEx = "";

            // Only the procedure name and name list vary by Type. All cases, UpdateState included,
            // continue to the same Add calls after the switch.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                     paramters.CommandText = "Proc_HSPR_LeaseRoomDealin_Insert";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update use identical name lists; a new column belongs in both and
                    // in the Add calls.
                    paramters.ProcParamters = "@DealID,@CommID,@LiveID,@CustID,@RoomID,@DealData,@DealContent,@DealMemo,@DealAmount,@FeesID";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_HSPR_LeaseRoomDealin_Update";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DealID,@CommID,@LiveID,@CustID,@RoomID,@DealData,@DealContent,@DealMemo,@DealAmount,@FeesID";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_HSPR_LeaseRoomDealin_Delete";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // A delete is keyed by DealID alone.
                    paramters.ProcParamters = "@DealID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_HSPR_LeaseRoomDealin_Filter";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    // Filter passes the composed condition as SQLEx, limited to size 1000.
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // GetMaxNum names @CommID and @SQLEx. It uses the same filter text as Filter, so
                // both CommID and any filter fields on Item should be set.
                case DbParamtersEnum.GetMaxNum:
                    paramters.CommandText = "Proc_HSPR_LeaseRoomDealin_GetMaxNum";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CommID,@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;

            }

            // Added in the same order as the Insert/Update list. DealContent and DealMemo are
            // sized 400, while IDs, date and amount use SqlDbType values.
            paramters.Add("DealID", Item.DealID, System.Data.SqlDbType.BigInt);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            paramters.Add("LiveID", Item.LiveID, System.Data.SqlDbType.BigInt);
            paramters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("DealData", Item.DealData, System.Data.SqlDbType.DateTime);
            paramters.Add("DealContent", Item.DealContent, 400);
            paramters.Add("DealMemo", Item.DealMemo, 400);
            paramters.Add("DealAmount", Item.DealAmount, System.Data.SqlDbType.Decimal);
            paramters.Add("FeesID", Item.FeesID, System.Data.SqlDbType.BigInt);
            return paramters;
        }

        /// <summary>
        /// 获取SQL语句过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder outFilterFields = new StringBuilder("");
            // The key is written without quotes. Example: DealID 15 gives " And DealID=15". A
            // DealID of 0 adds nothing, leaving only SQLEx, if any.
            if (mItem.DealID != 0)
            {
                outFilterFields.Append(" And DealID=" + mItem.DealID.ToString());
            }

            // A null SQLEx adds nothing; any other value is appended as is after the key clause.
            if (mItem.SQLEx != null)
            {
                outFilterFields.Append(mItem.SQLEx.ToString());
            }
            return outFilterFields.ToString();
        }
    }
}
