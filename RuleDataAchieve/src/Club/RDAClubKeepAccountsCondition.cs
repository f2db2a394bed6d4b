/*
 * Builds the stored-procedure call for rules that match an organisation, consumption type and
 * merchandise type kind with an IsProperty flag. SQLParamters sets the Insert, Update, Delete or
 * Filter procedure and its parameter-name list for the requested operation. It then adds fields
 * from Item, including its deletion details. Filter also gets a condition from GetFilterFields,
 * based on IID and SQLEx.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubKeepAccountsCondition
    {
        /// <summary>
        /// Record read for every parameter. The constructor assigns a new instance, so Item is
        /// usable at once.
        /// </summary>
        private DBComTables.Club.TbClubKeepAccountsCondition mItem = default(DBComTables.Club.TbClubKeepAccountsCondition);
        public RDAClubKeepAccountsCondition()
        {
            Item = new DBComTables.Club.TbClubKeepAccountsCondition();
        }

        public DBComTables.Club.TbClubKeepAccountsCondition Item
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
        /// Returns a fresh parameter set on each call.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQL = new StringBuilder("");
            DbParamters dPara = new DbParamters();
            string strFilter = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dPara.CommandText = "Proc_Club_KeepAccountsCondition_Insert";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@IID,@OrganCode,@ConsumeType,@MerchTypeKind,@IsProperty";

                    break;
                case DbParamtersEnum.Update:
                    dPara.CommandText = "Proc_Club_KeepAccountsCondition_Update";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@IID,@OrganCode,@ConsumeType,@MerchTypeKind,@IsProperty";

                    break;
                case DbParamtersEnum.Delete:
                    dPara.CommandText = "Proc_Club_KeepAccountsCondition_Delete";
                    dPara.CommandType = CommandType.StoredProcedure;
                    // Delete lists only @IID, so Item.IID selects the rule to remove.
                    dPara.ProcParamters = "@IID";

                    break;
                case DbParamtersEnum.Filter:
                    dPara.CommandText = "Proc_Club_KeepAccountsCondition_Filter";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@SQLEx";
                    strFilter = GetFilterFields();
                    // The filter string is sent with a size of 1000.
                    dPara.Add("SQLEx", strFilter, 1000);

                    break;

                case DbParamtersEnum.UpdateState:
                    break;

            }

            // These Add calls run for every operation. IID goes as BigInt, and the three
            // classification values go as SmallInt.
            dPara.Add("IID", Item.IID, SqlDbType.BigInt);
            dPara.Add("OrganCode", Item.OrganCode, 20);
            dPara.Add("ConsumeType", Item.ConsumeType, SqlDbType.SmallInt);
            dPara.Add("MerchTypeKind", Item.MerchTypeKind, SqlDbType.SmallInt);
            dPara.Add("IsProperty", Item.IsProperty, SqlDbType.SmallInt);
            // The deletion date, the user code (size 20) and the reason (size 100) come from Item
            // together with IsDelete.
            dPara.Add("DelDate", Item.DelDate, SqlDbType.DateTime);
            dPara.Add("DelUserCode", Item.DelUserCode, 20);
            dPara.Add("DelReason", Item.DelReason, 100);
            dPara.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return dPara;
        }

        /// <summary>
        /// An IID of 0 adds no key condition. For example, IID 3 gives " And IID=3", unquoted, and
        /// any SQLEx is appended after it as given.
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
