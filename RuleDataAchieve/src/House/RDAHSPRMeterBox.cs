/*
 * Builds DbParamters for the meter-box stored procedures from the record in Item, whose MeterBoxID
 * is text rather than a number. SQLParamters chooses the procedure and parameter list by
 * operation, including UpdateEQPath, which names only the ID and MeterBoxEQCodesPath. It then adds
 * the eight Item fields for every operation. GetFilterFields supplies the Filter condition,
 * doubling single quotes in the ID.
 */
using DBComTables;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.House
{
    public class RDAHSPRMeterBox
    {
        private DBComTables.House.TBHSPRMeterBox mItem;

        public RDAHSPRMeterBox()
        {
            // An empty record keeps Item non-null until a caller assigns one.
            this.Item = new DBComTables.House.TBHSPRMeterBox();
        }

        public DBComTables.House.TBHSPRMeterBox Item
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
                    Pmt.CommandText = "Proc_HSPR_MeterBox_Insert";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    // Insert leaves out @MeterBoxID while Update includes it. The names carry
                    // padding spaces inside the list.
                    Pmt.ProcParamters = " @MeterBoxNum  ,@CommID  ,@MeterBoxName  ,@MeterBoxAddress  ,@MeterBoxType  ,@MeterBoxEQCodesPath ,@IsDelete   ";

                    break;

                case DbParamtersEnum.Update:
                    Pmt.CommandText = "Proc_HSPR_MeterBox_Update";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = " @MeterBoxID,@MeterBoxNum  ,@CommID  ,@MeterBoxName  ,@MeterBoxAddress  ,@MeterBoxType  ,@MeterBoxEQCodesPath ,@IsDelete   ";

                    break;

                case DbParamtersEnum.Delete:
                    Pmt.CommandText = "Proc_HSPR_MeterBox_Delete";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    // Only the ID is named, so Item.MeterBoxID picks the box.
                    Pmt.ProcParamters = "@MeterBoxID";
                    break;

                case DbParamtersEnum.Filter:
                    Pmt.CommandText = "Proc_HSPR_MeterBox_Filter";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@SQLEx";
                    filterFields = GetFilterFields();
                    // SQLEx is added before the shared block, so it comes first in a Filter
                    // result.
                    Pmt.Add("SQLEx", filterFields, 1000);
                    break;

                case DbParamtersEnum.UpdateEQPath:
                    Pmt.CommandText = "Proc_HSPR_MeterBox_UpdateEQ";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    // Names just the ID and the path, so only those two Item values matter for
                    // this operation.
                    Pmt.ProcParamters = " @MeterBoxID ,@MeterBoxEQCodesPath";
                    break;
                // Recognised but empty: CommandText stays unset.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // MeterBoxID is added as UniqueIdentifier, although GetFilterFields handles it as a
            // string. The text fields here pass SqlDbType.NVarChar instead of the integer form
            // used in the other classes.
            Pmt.Add("MeterBoxID", Item.MeterBoxID, SqlDbType.UniqueIdentifier);
            Pmt.Add("CommID", Item.CommID, SqlDbType.Int);
            Pmt.Add("MeterBoxNum", Item.MeterBoxNum, SqlDbType.NVarChar);
            Pmt.Add("MeterBoxName", Item.MeterBoxName, SqlDbType.NVarChar);
            Pmt.Add("MeterBoxAddress", Item.MeterBoxAddress, SqlDbType.NVarChar);
            Pmt.Add("MeterBoxType", Item.MeterBoxType, SqlDbType.NVarChar);
            Pmt.Add("MeterBoxEQCodesPath", Item.MeterBoxEQCodesPath, SqlDbType.NVarChar);
            Pmt.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return Pmt;
        }

        /// <summary>
        /// Combines an optional ID condition with Item.SQLEx, in that order. An empty result means
        /// no extra filtering.
        /// </summary>
        private String GetFilterFields()
        {
            StringBuilder FilterFields = new StringBuilder("");

            // A null or empty ID adds no condition, the string counterpart of the 0 checks in the
            // numeric filters.
            if (!String.IsNullOrEmpty(mItem.MeterBoxID))
            {
                // Single quotes are doubled before quoting, so an ID of a'b becomes " And
                // MeterBoxID='a''b'".
                FilterFields.Append(" And MeterBoxID='" + mItem.MeterBoxID.ToString().Replace("'", "''") + "'");
            }
            // SQLEx is appended as given, after the ID condition.
            if (mItem.SQLEx != null)
            {
                FilterFields.Append(mItem.SQLEx.ToString());
            }
            return FilterFields.ToString();
        }
    }
}
