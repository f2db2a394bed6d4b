/*
 * Turns one network-registration record into the stored-procedure call for a chosen operation. The
 * caller fills Item and calls SQLParamters with an operation kind. The switch sets the procedure
 * name and its parameter-name list, and then every field of Item is added whatever the operation.
 * Filter and GetMaxNum both send a condition string built by GetFilterFields from Item's key and
 * its SQLEx text, so one filter setup serves both lookups.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 网络注册处理
    /// </summary>
    public class RDAHSPRNetwork
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through Item, so both see the same record.
        /// </summary>
        private TbHSPRNetwork mItem;
        /// <summary>
        /// Starts with a new entity, so Item is not null unless a caller assigns null.
        /// </summary>
        public RDAHSPRNetwork()
        {
            this.Item = new TbHSPRNetwork();
        }
        public TbHSPRNetwork Item
        {
            get
            {
                return this.mItem;
            }
            set
            {
                this.mItem = value;
            }
        }

        /// <summary>
        /// Builds a fresh parameter set from the current Item on each call. Item must be non-null,
        /// because every branch reads its fields.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            DbParamters dbParamters = new DbParamters();
            string SQLWheres = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_HSPR_Network_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert lists NetwID along with the other fields, so whatever NetwID Item
                    // holds is part of the insert call. Update uses the same list, and Delete
                    // takes only NetwID.
                    dbParamters.ProcParamters = "@NetwID,@CommID,@RoomID,@CustID,@RoomSign,@ApplyDate,@InfoSource,@MobilePhone,@RegAccount,@IpAdress,@NetStartDate,@NetEndDate,@IsSubmit,@Handling,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_HSPR_Network_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@NetwID,@CommID,@RoomID,@CustID,@RoomSign,@ApplyDate,@InfoSource,@MobilePhone,@RegAccount,@IpAdress,@NetStartDate,@NetEndDate,@IsSubmit,@Handling,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_HSPR_Network_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@NetwID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_HSPR_Network_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // The condition is added before the field values, so SQLEx precedes them in
                    // the set.
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                // GetMaxNum reuses GetFilterFields, so the key and SQLEx conditions narrow the max
                // lookup the same way they narrow Filter. CommID is also listed for that
                // procedure.
                case DbParamtersEnum.GetMaxNum:
                    dbParamters.CommandText = "Proc_HSPR_Network_GetMaxNum";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@CommID,@SQLEx";
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                // UpdateState and any other unlisted value set no command text. Only the field
                // parameters below end up in the result.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Every field is added for every operation, and the ProcParamters string decides which
            // ones the procedure names. String fields pass a number as the third argument (100 for
            // Memo); others pass an SqlDbType.
            dbParamters.Add("NetwID", Item.NetwID, SqlDbType.BigInt);
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParamters.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            dbParamters.Add("CustID", Item.CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomSign", Item.RoomSign, 20);
            dbParamters.Add("ApplyDate", Item.ApplyDate, SqlDbType.DateTime);
            dbParamters.Add("InfoSource", Item.InfoSource, 20);
            dbParamters.Add("MobilePhone", Item.MobilePhone, 20);
            dbParamters.Add("RegAccount", Item.RegAccount, 30);
            dbParamters.Add("IpAdress", Item.IpAdress, 30);
            dbParamters.Add("NetStartDate", Item.NetStartDate, SqlDbType.DateTime);
            dbParamters.Add("NetEndDate", Item.NetEndDate, SqlDbType.DateTime);
            dbParamters.Add("IsSubmit", Item.IsSubmit, SqlDbType.SmallInt);
            dbParamters.Add("Handling", Item.Handling, 20);
            dbParamters.Add("Memo", Item.Memo, 100);
            return dbParamters;
        }

        /// <summary>
        /// Produces " And"-prefixed conditions, not a complete WHERE clause. With NetwID 7 and
        /// SQLEx " And CommID=2" the result is " And NetwID='7' And CommID=2". With NetwID 0 and
        /// SQLEx null it is empty.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            // A NetwID of zero is treated as unset, so no key condition is added.
            if (mItem.NetwID != 0)
            {
                SQLEx.Append(" And NetwID='" + mItem.NetwID.ToString() + "'");
            }
            // Item's SQLEx text is appended as given, after the key condition.
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
