/*
 * Prepares DbParamters for the CustIntercomUser stored procedures from a record holding CustID,
 * RoomID and IntercomID. SQLParamters sets the procedure and parameter-name list by operation,
 * including a DeleteAll keyed by IntercomID. For Filter, it takes condition text from
 * GetFilterFields. It then adds all six Item fields whatever the operation.
 */
using DBComTables;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.House
{
    public class RDAHSPRCustIntercomUser
    {
        private DBComTables.House.TbHSPRCustIntercomUser mItem;

        public RDAHSPRCustIntercomUser()
        {
            // Ensures Item exists before any caller sets its fields.
            this.Item = new DBComTables.House.TbHSPRCustIntercomUser();
        }

        public DBComTables.House.TbHSPRCustIntercomUser Item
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
                    Pmt.CommandText = "Proc_HSPR_CustIntercomUser_Insert";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@IntercomUserID,@CommID,@CustID,@RoomID,@IntercomID,@IsDelete";

                    break;

                case DbParamtersEnum.Update:
                    Pmt.CommandText = "Proc_HSPR_CustIntercomUser_Update";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    // Same six names as Insert.
                    Pmt.ProcParamters = "@IntercomUserID,@CommID,@CustID,@RoomID,@IntercomID,@IsDelete";

                    break;

                case DbParamtersEnum.Delete:
                    Pmt.CommandText = "Proc_HSPR_CustIntercomUser_Delete";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    // Removes by the row's own IntercomUserID.
                    Pmt.ProcParamters = "@IntercomUserID";
                    break;
                // DeleteAll is keyed by IntercomID rather than IntercomUserID, so it needs
                // Item.IntercomID set, not the row ID.
                case DbParamtersEnum.DeleteAll:
                    Pmt.CommandText = "Proc_HSPR_CustIntercomUser_DeleteAll";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@IntercomID";
                    break;     

                case DbParamtersEnum.Filter:
                    Pmt.CommandText = "Proc_HSPR_CustIntercomUser_Filter";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@SQLEx";
                    filterFields = GetFilterFields();
                    // Added ahead of the shared block, so SQLEx precedes the field parameters in a
                    // Filter result.
                    Pmt.Add("SQLEx", filterFields, 1000);
                    break;

                // Does nothing, so CommandText stays unset and only the field parameters are
                // returned.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Every field but IsDelete is a BigInt ID, and each one is added whatever Type was
            // given.
            Pmt.Add("IntercomUserID", Item.IntercomUserID, SqlDbType.BigInt);
            Pmt.Add("CommID", Item.CommID, SqlDbType.BigInt);
            Pmt.Add("CustID", Item.CustID, SqlDbType.BigInt);
            Pmt.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            Pmt.Add("IntercomID", Item.IntercomID, SqlDbType.BigInt);
            Pmt.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            return Pmt;
        }

        /// <summary>
        /// IntercomUserID 8 gives " And Tb_HSPR_CustIntercomUser.IntercomUserID='8'", with SQLEx
        /// appended unchanged after it. An ID of 0 and a null SQLEx give an empty string.
        /// </summary>
        private String GetFilterFields()
        {
            StringBuilder FilterFields = new StringBuilder("");
            if (mItem.IntercomUserID != 0)
            {
                FilterFields.Append(" And Tb_HSPR_CustIntercomUser.IntercomUserID='" + mItem.IntercomUserID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                FilterFields.Append(mItem.SQLEx.ToString());
            }
            return FilterFields.ToString();
        }
    }
}
