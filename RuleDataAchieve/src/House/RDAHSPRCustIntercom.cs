/*
 * Maps the intercom record held in Item onto DbParamters for the CustIntercom stored procedures.
 * SQLParamters picks the procedure and parameter-name list by operation, and for Filter it takes
 * condition text from GetFilterFields. It then adds all eleven Item fields for every operation.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.House
{
    public class RDAHSPRCustIntercom
    {
        private DBComTables.House.TbHSPRCustIntercom mItem;

        /// <summary>
        /// Gives Item a fresh record so SQLParamters and GetFilterFields can read it without a
        /// prior assignment.
        /// </summary>
        public RDAHSPRCustIntercom()
        {
            this.Item = new DBComTables.House.TbHSPRCustIntercom();
        }

        public DBComTables.House.TbHSPRCustIntercom Item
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

        /// <summary>
        /// UpdateState matches a case but sets nothing. Like any unlisted Type, it returns the
        /// field parameters with no CommandText.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Temp = new StringBuilder("");

            DbParamters Pmt = new DbParamters();
            String filterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Pmt.CommandText = "Proc_HSPR_CustIntercom_Insert";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@IntercomID,@CommID,@IntercomTitle,@IntercomContent,@IntercomTypeID,@IntercomImgURL,@Remark,@IsPerson,@IssueDate,@UserCode,@IsDelete";

                    break;

                case DbParamtersEnum.Update:
                    Pmt.CommandText = "Proc_HSPR_CustIntercom_Update";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share this eleven-name list, so both read every field of
                    // Item.
                    Pmt.ProcParamters = "@IntercomID,@CommID,@IntercomTitle,@IntercomContent,@IntercomTypeID,@IntercomImgURL,@Remark,@IsPerson,@IssueDate,@UserCode,@IsDelete";

                    break;

                case DbParamtersEnum.Delete:
                    Pmt.CommandText = "Proc_HSPR_CustIntercom_Delete";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    // Only IntercomID is named. The remaining fields below are added but not
                    // listed.
                    Pmt.ProcParamters = "@IntercomID";
                    break;

                case DbParamtersEnum.Filter:
                    Pmt.CommandText = "Proc_HSPR_CustIntercom_Filter";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@SQLEx";
                    filterFields = GetFilterFields();
                    // Added before the shared block, so in a Filter result SQLEx comes first.
                    Pmt.Add("SQLEx", filterFields, 1000);
                    break;

                case DbParamtersEnum.UpdateState:
                    break;
            }
            // CommID is BigInt here and IsDelete is Int. Both come straight from Item.
            Pmt.Add("IntercomID", Item.IntercomID, SqlDbType.BigInt);
            Pmt.Add("CommID", Item.CommID, SqlDbType.BigInt);
            Pmt.Add("IntercomTitle", Item.IntercomTitle, 200);
            Pmt.Add("IntercomContent", Item.IntercomContent, 4000);
            Pmt.Add("IntercomTypeID", Item.IntercomTypeID, SqlDbType.BigInt);

            Pmt.Add("IntercomImgURL", Item.IntercomImgURL, 200);
            Pmt.Add("Remark", Item.Remark, 500);
            Pmt.Add("IsPerson", Item.IsPerson, SqlDbType.Bit);
            Pmt.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            Pmt.Add("UserCode", Item.UserCode, 50);
            Pmt.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            return Pmt;
        }

        /// <summary>
        /// IntercomID 5 with SQLEx " And IsDelete=0" gives " And IntercomID='5' And IsDelete=0". An
        /// ID of 0 with a null SQLEx gives an empty string.
        /// </summary>
        private String GetFilterFields()
        {
            StringBuilder FilterFields = new StringBuilder("");
            if (mItem.IntercomID != 0)
            {
                FilterFields.Append(" And IntercomID='" + mItem.IntercomID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                FilterFields.Append(mItem.SQLEx.ToString());
            }
            return FilterFields.ToString();
        }
    }
}
