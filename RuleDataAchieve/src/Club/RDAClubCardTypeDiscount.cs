/*
 * Builds the stored-procedure call for the discount rows that tie a card type to a CorpStanID with
 * a discount rate. A caller sets Item and calls SQLParamters with an operation. SQLParamters
 * chooses the Insert, Update, Delete or Filter procedure and its parameter-name list. Filter also
 * gets a condition string from GetFilterFields, which is built from Item's IID and SQLEx. Every
 * operation then receives all four fields of Item as parameters.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubCardTypeDiscount
    {
        /// <summary>
        /// Holds the record that SQLParamters and GetFilterFields read. The constructor fills it,
        /// so Item is never left at its default after construction.
        /// </summary>
        private DBComTables.Club.TbClubCardTypeDiscount mItem = default(DBComTables.Club.TbClubCardTypeDiscount);
        public RDAClubCardTypeDiscount()
        {
            Item = new DBComTables.Club.TbClubCardTypeDiscount();
        }

        public DBComTables.Club.TbClubCardTypeDiscount Item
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
        /// Returns a fresh parameter set for each call and reads Item without changing it.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQL = new StringBuilder("");
            DbParamters dPara = new DbParamters();
            string strFilter = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dPara.CommandText = "Proc_Club_CardTypeDiscount_Insert";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@IID,@CardTypeCode,@CorpStanID,@DiscountRate";

                    break;
                case DbParamtersEnum.Update:
                    dPara.CommandText = "Proc_Club_CardTypeDiscount_Update";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@IID,@CardTypeCode,@CorpStanID,@DiscountRate";

                    break;
                case DbParamtersEnum.Delete:
                    dPara.CommandText = "Proc_Club_CardTypeDiscount_Delete";
                    dPara.CommandType = CommandType.StoredProcedure;
                    // Delete names only @IID, so the row to remove is picked by Item.IID.
                    dPara.ProcParamters = "@IID";

                    break;
                case DbParamtersEnum.Filter:
                    dPara.CommandText = "Proc_Club_CardTypeDiscount_Filter";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@SQLEx";
                    strFilter = GetFilterFields();
                    // The condition is built from Item's current values and sent with a size of
                    // 1000.
                    dPara.Add("SQLEx", strFilter, 1000);

                    break;

                case DbParamtersEnum.UpdateState:
                    break;

            }

            // IID and CorpStanID go as BigInt and DiscountRate as Decimal; CardTypeCode keeps the
            // size of 10 used for it elsewhere.
            dPara.Add("IID", Item.IID, SqlDbType.BigInt);
            dPara.Add("CardTypeCode", Item.CardTypeCode, 10);
            dPara.Add("CorpStanID", Item.CorpStanID, SqlDbType.BigInt);
            dPara.Add("DiscountRate", Item.DiscountRate, SqlDbType.Decimal);
            return dPara;
        }

        /// <summary>
        /// An IID of 0 adds no key condition, so Filter then depends on SQLEx alone. For example,
        /// IID 15 with no SQLEx gives " And IID=15", with no quotes because the value is numeric.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            if (mItem.IID != 0)
            {
                strSQL.Append(" And IID=" + mItem.IID.ToString() + "");
            }
            if (mItem.SQLEx != null)
            {
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }

    }

}
