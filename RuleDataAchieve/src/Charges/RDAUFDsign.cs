/*
 * Builds stored-procedure parameters for one row of the UF_Dsign table, which pairs DsignSeq with
 * DsignName. A caller sets Item, then calls SQLParamters. The switch picks the procedure and
 * @-name list, with DeleteMain keyed by CommID, and the four columns are added afterwards for
 * every call. Filter also passes a SQLEx fragment that GetFilterFields builds from IID and SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAUFDsign
    {
        /// <summary>
        /// Row shared by SQLParamters and GetFilterFields.
        /// </summary>
        private DBComTables.Charges.TbUFDsign mItem;

        /// <summary>
        /// A fresh row lets SQLParamters run straight after construction.
        /// </summary>
        public RDAUFDsign()
        {
            this.Item = new DBComTables.Charges.TbUFDsign();
        }

        /// <summary>
        /// Parameter source row. Null leads to NullReferenceException in SQLParamters.
        /// </summary>
        public DBComTables.Charges.TbUFDsign Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }
        /// <summary>
        /// The column Adds run for every Type. GetMaxNum, UpdateState and unlisted values leave the
        /// procedure fields as the new DbParamters had them.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strFild = new StringBuilder("");
            DbParamters mDbParamters = new DbParamters();
            string filterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_UF_Dsign_Insert";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same four columns added below.
                    mDbParamters.ProcParamters = "@IID,@CommID,@DsignSeq,@DsignName";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_UF_Dsign_Update";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@CommID,@DsignSeq,@DsignName";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_UF_Dsign_Delete";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    mDbParamters.CommandText = "Proc_UF_Dsign_DeleteMain";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // DeleteMain is keyed by CommID alone.
                    mDbParamters.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_UF_Dsign_Filter";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    filterFields = GetFilterFields();
                    // Added with the integer 1000, ahead of the column parameters.
                    mDbParamters.Add("SQLEx", filterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            mDbParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            // DsignSeq uses the integer 10 and DsignName uses 20.
            mDbParamters.Add("DsignSeq", Item.DsignSeq, 10);
            mDbParamters.Add("DsignName", Item.DsignName, 20);
            return mDbParamters;
        }
        /// <summary>
        /// IID 9 gives " And IID='9'" with no trailing space, and zero adds nothing. A non-null
        /// SQLEx follows immediately, so it should start with a space.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFild = new StringBuilder("");
            if (mItem.IID != 0)
            {
                strFild.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                strFild.Append(mItem.SQLEx.ToString() + "");
            }
            return strFild.ToString();
        }
    }
}
