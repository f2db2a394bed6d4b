/*
 * Builds stored-procedure parameters for one row of the UF_Customer table, which links CustID and
 * RoomID to customer codes and names. A caller sets Item, then calls SQLParamters. The switch
 * chooses the procedure and @-name list, including a DeleteMain call keyed only by CommID, and all
 * eight columns are then added. Filter sends a SQLEx fragment that GetFilterFields builds from IID
 * and SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAUFCustomer
    {
        /// <summary>
        /// Row shared by SQLParamters and GetFilterFields.
        /// </summary>
        private DBComTables.Charges.TbUFCustomer mItem;

        /// <summary>
        /// A fresh row lets SQLParamters run without further setup.
        /// </summary>
        public RDAUFCustomer()
        {
            this.Item = new DBComTables.Charges.TbUFCustomer();
        }

        /// <summary>
        /// Parameter source row. Null leads to NullReferenceException in SQLParamters.
        /// </summary>
        public DBComTables.Charges.TbUFCustomer Item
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
        /// Column Adds after the switch run for every Type. GetMaxNum, UpdateState and unlisted
        /// values leave the procedure fields as the new DbParamters had them.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strFild = new StringBuilder("");
            DbParamters mDbParamters = new DbParamters();
            string filterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_UF_Customer_Insert";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same eight columns added below.
                    mDbParamters.ProcParamters = "@IID,@CommID,@CustID,@RoomID,@CustCode,@CustName,@CustAbbName,@RoomSign";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_UF_Customer_Update";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@CommID,@CustID,@RoomID,@CustCode,@CustName,@CustAbbName,@RoomSign";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_UF_Customer_Delete";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    mDbParamters.CommandText = "Proc_UF_Customer_DeleteMain";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // DeleteMain uses CommID rather than IID, so it is not limited to the single
                    // row in Item.
                    mDbParamters.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_UF_Customer_Filter";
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
            // CustID and RoomID are BigInt. The text columns use integers 20, 100 and 60.
            mDbParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mDbParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("CustCode", Item.CustCode, 20);
            mDbParamters.Add("CustName", Item.CustName, 100);
            mDbParamters.Add("CustAbbName", Item.CustAbbName, 60);
            mDbParamters.Add("RoomSign", Item.RoomSign, 20);
            return mDbParamters;
        }
        /// <summary>
        /// IID 5 gives " And IID='5'", and zero adds nothing. A non-null SQLEx is appended with no
        /// separator, so it needs its own leading space.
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
