/*
 * Builds the stored-procedure call for card type records. A caller fills Item and then asks
 * SQLParamters for an Insert, Update, Delete or Filter command. SQLParamters picks the procedure
 * name and the parameter-name list for that operation. For Filter only, it first asks
 * GetFilterFields to turn Item's code and its extra condition text into one condition string.
 * Every call then adds all five card type fields from Item as typed parameters, so Item has to be
 * filled before the call.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubCardType
    {
        /// <summary>
        /// Backing field for Item. The constructor replaces this default with a new record, so Item
        /// can be read as soon as the object exists.
        /// </summary>
        private DBComTables.Club.TbClubCardType mItem = default(DBComTables.Club.TbClubCardType);
        public RDAClubCardType()
        {
            Item = new DBComTables.Club.TbClubCardType();
        }

        public DBComTables.Club.TbClubCardType Item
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
        /// Builds a new DbParamters on each call, so nothing carries over between operations. The
        /// result depends only on Type and on Item's values at the moment of the call.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQL = new StringBuilder("");
            DbParamters dPara = new DbParamters();
            string strFilter = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dPara.CommandText = "Proc_Club_CardType_Insert";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@CardTypeCode,@CardTypeName,@SingleAmount,@ValidPeriod,@PeriodUnit";

                    break;
                case DbParamtersEnum.Update:
                    dPara.CommandText = "Proc_Club_CardType_Update";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@CardTypeCode,@CardTypeName,@SingleAmount,@ValidPeriod,@PeriodUnit";

                    break;
                case DbParamtersEnum.Delete:
                    dPara.CommandText = "Proc_Club_CardType_Delete";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@CardTypeCode";

                    break;
                case DbParamtersEnum.Filter:
                    dPara.CommandText = "Proc_Club_CardType_Filter";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@SQLEx";
                    // The filter is computed from Item at call time and is passed as SQLEx with a
                    // size of 1000.
                    strFilter = GetFilterFields();
                    dPara.Add("SQLEx", strFilter, 1000);

                    break;

                case DbParamtersEnum.UpdateState:
                    break;

            }

            // These are added after the switch for every operation. Delete and Filter therefore
            // carry all five fields as well, even though their ProcParamters lists name fewer.
            dPara.Add("CardTypeCode", Item.CardTypeCode, 10);
            dPara.Add("CardTypeName", Item.CardTypeName, 20);
            dPara.Add("SingleAmount", Item.SingleAmount, SqlDbType.Decimal);
            dPara.Add("ValidPeriod", Item.ValidPeriod, SqlDbType.Int);
            dPara.Add("PeriodUnit", Item.PeriodUnit, SqlDbType.SmallInt);
            return dPara;
        }

        /// <summary>
        /// Each part of the condition starts with " And ", so a record with no code and no SQLEx
        /// yields an empty string. For example, code O'K gives " And CardTypeCode='O''K'": each
        /// single quote is doubled so the value stays inside the quoted literal. SQLEx, when set,
        /// is appended after that exactly as given.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            if (mItem.CardTypeCode != null)
            {
                strSQL.Append(" And CardTypeCode='" + mItem.CardTypeCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }

    }

}
