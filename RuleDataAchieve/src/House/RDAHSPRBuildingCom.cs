/*
 * Wraps one building record (Item) and turns it into a DbParamters object that names a stored
 * procedure and carries the record's values, chosen by the requested operation. Callers set Item's
 * fields first, then call SQLParamters with an operation. For Filter and GetMaxNum it also builds
 * condition text from BuildID and SQLEx through GetFilterFields. Item is the only state, so each
 * call reflects whatever fields were changed before it.
 */
using DBComTables;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.House
{
    public class RDAHSPRBuildingCom
    {
        /// <summary>
        /// Backing field for Item; the constructor fills it with an empty record, so
        /// GetFilterFields can read it without a null check unless a caller sets Item to null.
        /// </summary>
        private DBComTables.House.TbHSPRBuildingCom mItem;

        public RDAHSPRBuildingCom()
        {
            this.Item = new DBComTables.House.TbHSPRBuildingCom();
        }

        public DBComTables.House.TbHSPRBuildingCom Item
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

            // Each case sets the procedure name and the comma-separated parameter list for that
            // operation; a value matched by no case leaves CommandText unset, yet the six item
            // values below are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Pmt.CommandText = "Proc_HSPR_Building_Insert";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@BuildID,@CommID,@IsDelete,@BasicsID,@ConstUnitName";
                    break;

                case DbParamtersEnum.Update:
                    Pmt.CommandText = "Proc_HSPR_Building_Update";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@BuildID,@CommID,@IsDelete,@BasicsID,@ConstUnitName";
                    break;

                case DbParamtersEnum.Delete:
                    Pmt.CommandText = "Proc_HSPR_Building_Delete";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@BuildID";
                    break;

                case DbParamtersEnum.Filter:
                    Pmt.CommandText = "Proc_HSPR_Building_Filter";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@SQLEx";
                    // The condition text is added here, ahead of the item values, so SQLEx is the
                    // first parameter added for Filter and GetMaxNum.
                    filterFields = GetFilterFields();
                    Pmt.Add("SQLEx", filterFields, 1000);
                    break;

                case DbParamtersEnum.GetMaxNum:
                    Pmt.CommandText = "Proc_HSPR_Building_GetMaxNum";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@CommID,@SQLEx";
                    filterFields = GetFilterFields();
                    Pmt.Add("SQLEx", filterFields, 1000);
                    break;

                case DbParamtersEnum.GetSNum:
                    Pmt.CommandText = "Proc_HSPR_Building_GetSNum";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@CommID";
                    break;

                case DbParamtersEnum.CheckSNum:
                    Pmt.CommandText = "Proc_HSPR_Building_CheckSNum";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@CommID,@BuildID,@BuildSNum";
                    break;

                case DbParamtersEnum.GetPattern:
                    Pmt.CommandText = "Proc_HSPR_Building_GetPattern";
                    Pmt.CommandType = CommandType.StoredProcedure;
                    Pmt.ProcParamters = "@CommID,@BuildSNum";
                    break;
            }
            // All six values are added for every operation, even ones whose ProcParamters list
            // names fewer, such as Delete naming only @BuildID.
            Pmt.Add("BuildID", Item.BuildID, SqlDbType.BigInt);
            Pmt.Add("CommID", Item.CommID, SqlDbType.Int);
            Pmt.Add("BuildSNum", Item.BuildSNum, SqlDbType.Int);
            Pmt.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            Pmt.Add("BasicsID", Item.BasicsID, 100);
            Pmt.Add("ConstUnitName", Item.ConstUnitName, 100);
            return Pmt;
        }

        /// <summary>
        /// Builds extra condition text from the current item: a BuildID of zero adds nothing and a
        /// null SQLEx adds nothing, so an empty item yields "". For example, BuildID 42 and SQLEx "
        /// And CommID=5" give " And BuildID='42' And CommID=5".
        /// </summary>
        private String GetFilterFields()
        {
            StringBuilder FilterFields = new StringBuilder("");

            if (mItem.BuildID != 0)
            {
                // The id is written inside quotes after " And"; SQLEx below is appended as given,
                // with no separator added.
                FilterFields.Append(" And BuildID='" + mItem.BuildID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                FilterFields.Append(mItem.SQLEx.ToString());
            }
            return FilterFields.ToString();
        }
    }
}
