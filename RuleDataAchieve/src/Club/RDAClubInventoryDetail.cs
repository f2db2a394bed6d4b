/*
 * Builds the stored-procedure call for stock-take detail lines. Each line holds an item's recorded
 * and counted quantities and money values, their differences, and a flag named IsPayFor.
 * SQLParamters picks the procedure and parameter-name list for Insert, Update, Delete or Filter.
 * It also handles a second filter, FilterInventoryOrgan, that calls a different procedure. Both
 * filters send the same condition from GetFilterFields. All eleven fields of Item are added on
 * every call.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubInventoryDetail
    {
        /// <summary>
        /// Record supplying every parameter value. It is replaced with a new instance in the
        /// constructor.
        /// </summary>
        private DBComTables.Club.TbClubInventoryDetail mItem = default(DBComTables.Club.TbClubInventoryDetail);
        public RDAClubInventoryDetail()
        {
            Item = new DBComTables.Club.TbClubInventoryDetail();
        }

        public DBComTables.Club.TbClubInventoryDetail Item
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
        /// Creates a new DbParamters per call. Item is read but not changed.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQL = new StringBuilder("");
            DbParamters dPara = new DbParamters();
            string strFilter = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dPara.CommandText = "Proc_Club_InventoryDetail_Insert";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@InfoId,@InventoryId,@MerchID,@Account,@AccountMoney,@CtAccount,@CtAccountMoney,@DifferenceAccount,@DifferenceMoney,@Mark,@IsPayFor";

                    break;
                case DbParamtersEnum.Update:
                    dPara.CommandText = "Proc_Club_InventoryDetail_Update";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@InfoId,@InventoryId,@MerchID,@Account,@AccountMoney,@CtAccount,@CtAccountMoney,@DifferenceAccount,@DifferenceMoney,@Mark,@IsPayFor";

                    break;
                case DbParamtersEnum.Delete:
                    dPara.CommandText = "Proc_Club_InventoryDetail_Delete";
                    dPara.CommandType = CommandType.StoredProcedure;
                    // Delete lists only @InfoId, so Item.InfoId chooses the line.
                    dPara.ProcParamters = "@InfoId";

                    break;
                case DbParamtersEnum.Filter:
                    dPara.CommandText = "Proc_Club_InventoryDetail_Filter";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@SQLEx";
                    strFilter = GetFilterFields();
                    dPara.Add("SQLEx", strFilter, 1000);

                    break;
                // This filter builds the same condition text as Filter and sends it as SQLEx, but
                // calls the Organ filter procedure. The two differ only in the procedure they
                // call.
                case DbParamtersEnum.FilterInventoryOrgan:
                    dPara.CommandText = "Proc_Club_InventoryDetailOrgan_Filter";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@SQLEx";
                    strFilter = GetFilterFields();
                    dPara.Add("SQLEx", strFilter, 1000);

                    break;
                
                case DbParamtersEnum.UpdateState:
                    break;

            }

            // All three identifiers go as BigInt, and these Add calls run whatever the operation.
            dPara.Add("InfoId", Item.InfoId, SqlDbType.BigInt);
            dPara.Add("InventoryId", Item.InventoryId, SqlDbType.BigInt);
            dPara.Add("MerchID", Item.MerchID, SqlDbType.BigInt);
            // The two quantities, the money values and the two differences all go as Decimal. Each
            // is taken from Item as stored; nothing here computes the differences.
            dPara.Add("Account", Item.Account, SqlDbType.Decimal);
            dPara.Add("AccountMoney", Item.AccountMoney, SqlDbType.Decimal);
            dPara.Add("CtAccount", Item.CtAccount, SqlDbType.Decimal);
            dPara.Add("CtAccountMoney", Item.CtAccountMoney, SqlDbType.Decimal);
            dPara.Add("DifferenceAccount", Item.DifferenceAccount, SqlDbType.Decimal);
            dPara.Add("DifferenceMoney", Item.DifferenceMoney, SqlDbType.Decimal);
            dPara.Add("Mark", Item.Mark, 200);
            // IsPayFor is the one field sent as Bit.
            dPara.Add("IsPayFor", Item.IsPayFor, SqlDbType.Bit);
            return dPara;
        }

        /// <summary>
        /// An InfoId of 0 adds no key test. For example, InfoId 7 gives " And
        /// Tb_Club_InventoryDetail.InfoId='7'", a table-qualified column with a quoted value,
        /// followed by SQLEx when it is set.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            if (mItem.InfoId != 0)
            {
                strSQL.Append(" And Tb_Club_InventoryDetail.InfoId='" + mItem.InfoId.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }

    }

}
