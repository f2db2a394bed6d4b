/*
 * Builds DbParamters for the CustIntercomType stored procedures from the record in Item. The
 * operation passed to SQLParamters selects the procedure and parameter list, and Filter also takes
 * a condition from GetFilterFields. The five Item fields are added afterwards for every operation,
 * so Item must be filled before the call.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.House
{
    public class RDAHSPRCustIntercomType
    {
        private DBComTables.House.TbHSPRCustIntercomType mItem;

        public RDAHSPRCustIntercomType()
        {
            // A fresh record keeps Item non-null until a caller replaces it.
            this.Item = new DBComTables.House.TbHSPRCustIntercomType();
        }

        public DBComTables.House.TbHSPRCustIntercomType Item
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

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Temp = new StringBuilder("");

            DbParamters Pmt = new DbParamters();
            String filterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Pmt.CommandText = "Proc_HSPR_CustIntercomType_Insert";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share this five-name list.
                    Pmt.ProcParamters = "@IntercomTypeID,@CommID,@IntercomTypeName,@IntercomTypeNum,@IsDelete";

                    break;

                case DbParamtersEnum.Update:
                    Pmt.CommandText = "Proc_HSPR_CustIntercomType_Update";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@IntercomTypeID,@CommID,@IntercomTypeName,@IntercomTypeNum,@IsDelete";

                    break;

                case DbParamtersEnum.Delete:
                    Pmt.CommandText = "Proc_HSPR_CustIntercomType_Delete";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    // Only the type ID is named, so Item.IntercomTypeID selects the target.
                    Pmt.ProcParamters = "@IntercomTypeID";
                    break;

                case DbParamtersEnum.Filter:
                    Pmt.CommandText = "Proc_HSPR_CustIntercomType_Filter";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@SQLEx";
                    filterFields = GetFilterFields();
                    Pmt.Add("SQLEx", filterFields, 1000);
                    break;

                // Recognised but left empty: CommandText stays unset and only the field parameters
                // below are returned.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            Pmt.Add("IntercomTypeID", Item.IntercomTypeID, SqlDbType.BigInt);
            Pmt.Add("CommID", Item.CommID, SqlDbType.BigInt);
            Pmt.Add("IntercomTypeName", Item.IntercomTypeName, 50);
            // IntercomTypeNum uses the same integer-argument form of Add as the name field, not a
            // SqlDbType.
            Pmt.Add("IntercomTypeNum", Item.IntercomTypeNum, 50);
            Pmt.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            return Pmt;
        }

        /// <summary>
        /// Prefixes the column with Tb_HSPR_CustIntercomType, so the condition names its table.
        /// IntercomTypeID 3 gives " And Tb_HSPR_CustIntercomType.IntercomTypeID='3'", followed by
        /// any SQLEx text. An ID of 0 with a null SQLEx yields an empty string.
        /// </summary>
        private String GetFilterFields()
        {
            StringBuilder FilterFields = new StringBuilder("");
            if (mItem.IntercomTypeID != 0)
            {
                FilterFields.Append(" And Tb_HSPR_CustIntercomType.IntercomTypeID='" + mItem.IntercomTypeID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                FilterFields.Append(mItem.SQLEx.ToString());
            }
            return FilterFields.ToString();
        }
    }
}
