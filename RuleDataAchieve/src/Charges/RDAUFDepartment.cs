/*
 * Builds stored-procedure parameters for one row of the UF_Department table, which pairs DepCode
 * with DepName. A caller sets Item, then calls SQLParamters, whose switch sets the procedure and
 * @-name list and whose trailing Adds supply all four columns for every call. DeleteMain is keyed
 * by CommID, and Filter passes a SQLEx fragment built by GetFilterFields.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAUFDepartment
    {
        /// <summary>
        /// Row read by both SQLParamters and GetFilterFields.
        /// </summary>
        private DBComTables.Charges.TbUFDepartment mItem;

        /// <summary>
        /// A fresh row makes Item usable immediately.
        /// </summary>
        public RDAUFDepartment()
        {
            this.Item = new DBComTables.Charges.TbUFDepartment();
        }

        /// <summary>
        /// Parameter source row. A null value makes SQLParamters throw NullReferenceException.
        /// </summary>
        public DBComTables.Charges.TbUFDepartment Item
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
        /// All four columns are added whatever the Type. GetMaxNum, UpdateState and unlisted values
        /// reach no case that sets the procedure fields.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strFild = new StringBuilder("");
            DbParamters mDbParamters = new DbParamters();
            string filterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_UF_Department_Insert";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same four columns added below.
                    mDbParamters.ProcParamters = "@IID,@CommID,@DepCode,@DepName";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_UF_Department_Update";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@CommID,@DepCode,@DepName";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_UF_Department_Delete";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    mDbParamters.CommandText = "Proc_UF_Department_DeleteMain";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // DeleteMain passes only CommID instead of IID.
                    mDbParamters.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_UF_Department_Filter";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    filterFields = GetFilterFields();
                    // SQLEx is added with the integer 1000.
                    mDbParamters.Add("SQLEx", filterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            mDbParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            // DepCode and DepName are added with integers 20 and 30.
            mDbParamters.Add("DepCode", Item.DepCode, 20);
            mDbParamters.Add("DepName", Item.DepName, 30);
            return mDbParamters;
        }
        /// <summary>
        /// IID 3 with SQLEx " And DepCode='01'" gives " And IID='3' And DepCode='01'". A zero IID
        /// and a null SQLEx give an empty string.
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
