/*
 * Builds the stored-procedure call for reservation and consumption records. Each record covers a
 * member and card, visit times, and the prestored, consumed, discount and refund amounts.
 * SQLParamters picks the Insert, Update, Delete or Filter procedure and, for Insert and Update, a
 * 24-name parameter list. After the switch it adds those same 24 fields from Item, so the list and
 * the added fields line up. Filter also receives a condition from GetFilterFields, built from
 * ReserveID and SQLEx.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubConsumeListReserve
    {
        /// <summary>
        /// Record holding every value the procedures receive. The constructor replaces the default
        /// with a new instance.
        /// </summary>
        private DBComTables.Club.TbClubConsumeListReserve mItem = default(DBComTables.Club.TbClubConsumeListReserve);
        public RDAClubConsumeListReserve()
        {
            Item = new DBComTables.Club.TbClubConsumeListReserve();
        }

        public DBComTables.Club.TbClubConsumeListReserve Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }
        }

        /// <summary>
        /// Creates a new parameter set for each call, reading Item without modifying it.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQL = new StringBuilder("");
            DbParamters dPara = new DbParamters();
            string strFilter = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dPara.CommandText = "Proc_Club_ConsumeListReserve_Insert";
                    dPara.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share the full list of all 24 names, in the same order as
                    // the Add calls below.
                    dPara.ProcParamters = "@ReserveID,@CommID,@ConsumeType,@ConsumeSign,@MemberID,@CardID,@IsReserve,@ConsumerName,@Telephone,@ReserveDate,@KeepDate,@OpenDate,@LeaveDate,@RegDate,@PreStoredAmount,@ConsAmount,@DiscountAmount,@RefundAmount,@ConsumeMemo,@IsAutoCancel,@MerchID,@UserCode,@DelDate,@IsDelete";

                    break;
                case DbParamtersEnum.Update:
                    dPara.CommandText = "Proc_Club_ConsumeListReserve_Update";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@ReserveID,@CommID,@ConsumeType,@ConsumeSign,@MemberID,@CardID,@IsReserve,@ConsumerName,@Telephone,@ReserveDate,@KeepDate,@OpenDate,@LeaveDate,@RegDate,@PreStoredAmount,@ConsAmount,@DiscountAmount,@RefundAmount,@ConsumeMemo,@IsAutoCancel,@MerchID,@UserCode,@DelDate,@IsDelete";

                    break;
                case DbParamtersEnum.Delete:
                    dPara.CommandText = "Proc_Club_ConsumeListReserve_Delete";
                    dPara.CommandType = CommandType.StoredProcedure;
                    // Delete lists only @ReserveID, so Item.ReserveID decides which reservation is
                    // removed.
                    dPara.ProcParamters = "@ReserveID";

                    break;
                case DbParamtersEnum.Filter:
                    dPara.CommandText = "Proc_Club_ConsumeListReserve_Filter";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@SQLEx";
                    strFilter = GetFilterFields();
                    // The filter condition is sent with a size of 1000.
                    dPara.Add("SQLEx", strFilter, 1000);

                    break;

                case DbParamtersEnum.UpdateState:
                    break;

            }

            // These are added for every operation. Identifiers go as BigInt, CommID as Int, and
            // flags such as IsReserve and IsAutoCancel as SmallInt.
            dPara.Add("ReserveID", Item.ReserveID, SqlDbType.BigInt);
            dPara.Add("CommID", Item.CommID, SqlDbType.Int);
            dPara.Add("ConsumeType", Item.ConsumeType, SqlDbType.SmallInt);
            dPara.Add("ConsumeSign", Item.ConsumeSign, 20);
            dPara.Add("MemberID", Item.MemberID, SqlDbType.BigInt);
            dPara.Add("CardID", Item.CardID, SqlDbType.BigInt);
            dPara.Add("IsReserve", Item.IsReserve, SqlDbType.SmallInt);
            dPara.Add("ConsumerName", Item.ConsumerName, 50);
            dPara.Add("Telephone", Item.Telephone, 50);
            // All five visit timestamps and RegDate go as DateTime.
            dPara.Add("ReserveDate", Item.ReserveDate, SqlDbType.DateTime);
            dPara.Add("KeepDate", Item.KeepDate, SqlDbType.DateTime);
            dPara.Add("OpenDate", Item.OpenDate, SqlDbType.DateTime);
            dPara.Add("LeaveDate", Item.LeaveDate, SqlDbType.DateTime);
            dPara.Add("RegDate", Item.RegDate, SqlDbType.DateTime);
            // The four money amounts go as Decimal and take their values straight from Item.
            dPara.Add("PreStoredAmount", Item.PreStoredAmount, SqlDbType.Decimal);
            dPara.Add("ConsAmount", Item.ConsAmount, SqlDbType.Decimal);
            dPara.Add("DiscountAmount", Item.DiscountAmount, SqlDbType.Decimal);
            dPara.Add("RefundAmount", Item.RefundAmount, SqlDbType.Decimal);
            // ConsumeMemo allows size 500, the largest text field in this record.
            dPara.Add("ConsumeMemo", Item.ConsumeMemo, 500);
            dPara.Add("IsAutoCancel", Item.IsAutoCancel, SqlDbType.SmallInt);
            dPara.Add("MerchID", Item.MerchID, SqlDbType.BigInt);
            dPara.Add("UserCode", Item.UserCode, 20);
            // DelDate and IsDelete are sent with the other fields on every operation.
            dPara.Add("DelDate", Item.DelDate, SqlDbType.DateTime);
            dPara.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return dPara;
        }

        /// <summary>
        /// A ReserveID of 0 adds no key condition. For example, ReserveID 204 with SQLEx " And
        /// IsDelete=0" yields " And ReserveID=204 And IsDelete=0": the key part comes first and
        /// SQLEx is appended as given.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            if (mItem.ReserveID != 0)
            {
                strSQL.Append(" And ReserveID=" + mItem.ReserveID.ToString() + "");
            }
            if (mItem.SQLEx != null)
            {
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }

    }

}
