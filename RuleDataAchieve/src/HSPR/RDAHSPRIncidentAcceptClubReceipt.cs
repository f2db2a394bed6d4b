/*
 * Turns the club receipt record held in Item into a DbParamters set for one stored procedure. The
 * DbParamtersEnum value passed to SQLParamters picks the procedure. A caller assigns or fills Item
 * first, then calls SQLParamters. The switch sets the procedure name and its @-name list, and then
 * all four fields of Item are added as parameters. For Filter, GetFilterFields first builds a
 * condition string from Item and sends it as SQLEx.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRIncidentAcceptClubReceipt
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it must not be null when
        /// Filter is requested.
        /// </summary>
        private TbHSPRIncidentAcceptClubReceipt mItem;

        public RDAHSPRIncidentAcceptClubReceipt()
        {
            // Starts with an empty record so SQLParamters can be called before a caller assigns
            // Item.
            Item = new TbHSPRIncidentAcceptClubReceipt();
        }

        public TbHSPRIncidentAcceptClubReceipt Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLTxt = new StringBuilder("");
            DbParamters Parm = new DbParamters();

            String FilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_Club_Receipt_Insert";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@CommID,@IncidentID,@ReceiptSign";
                    break;
                case DbParamtersEnum.Update:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_Club_Receipt_Update";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IID,@CommID,@IncidentID,@ReceiptSign";
                    break;
                case DbParamtersEnum.Delete:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_Club_Receipt_Delete";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_Club_Receipt_Filter";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    Parm.Add("SQLEx", FilterFields, 1000);
                    break;
                // Leaves CommandText and CommandType unset, so only the field parameters below end
                // up in Parm.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All four fields are added in every case, even where ProcParamters names fewer of
            // them, as for Delete.
            Parm.Add("IID", Item.IID, SqlDbType.BigInt);
            Parm.Add("CommID", Item.CommID, SqlDbType.BigInt);
            Parm.Add("IncidentID", Item.IncidentID, SqlDbType.BigInt);
            Parm.Add("ReceiptSign", Item.ReceiptSign, 50);

            return Parm;
        }



        private string GetFilterFields()
        {
            StringBuilder SQLTxt = new StringBuilder("");

            // An IID of zero means no id and adds no condition. For example, IID 42 gives " And
            // IID='42'".
            if (mItem.IID != 0)
            {
                SQLTxt.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            // SQLEx is appended as given after the IID part. With IID 0 and SQLEx null the result
            // is an empty string.
            if (mItem.SQLEx != null)
            {
                SQLTxt.Append(mItem.SQLEx.ToString());
            }
            return SQLTxt.ToString();
        }

    }
}
