/*
 * Builds stored-procedure parameters for one row of the UF_AccSubject table. A caller sets Item,
 * then calls SQLParamters with a DbParamtersEnum to get the procedure name, the @-name list and
 * every column as a parameter. DeleteMain names only CommID, and Filter adds a condition fragment
 * built by GetFilterFields from IID and SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAUFAccSubject
    {
        /// <summary>
        /// Row read by SQLParamters through Item and by GetFilterFields directly.
        /// </summary>
        private DBComTables.Charges.TbUFAccSubject mItem;

        /// <summary>
        /// A fresh row means Item is usable immediately after construction.
        /// </summary>
        public RDAUFAccSubject()
        {
            this.Item = new DBComTables.Charges.TbUFAccSubject();
        }

        /// <summary>
        /// Parameter source row. A null value makes SQLParamters throw NullReferenceException.
        /// </summary>
        public DBComTables.Charges.TbUFAccSubject Item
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
        /// Every Type receives all seven column parameters. GetMaxNum, UpdateState and any other
        /// unlisted value leave the procedure fields as the new DbParamters had them.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strFild = new StringBuilder("");
            DbParamters mDbParamters = new DbParamters();
            string filterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_UF_AccSubject_Insert";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same seven columns added below.
                    mDbParamters.ProcParamters = "@IID,@CommID,@SubjectType,@SubjectCode,@SubjectName,@SubjectLevel,@SubjectProperty";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_UF_AccSubject_Update";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@CommID,@SubjectType,@SubjectCode,@SubjectName,@SubjectLevel,@SubjectProperty";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_UF_AccSubject_Delete";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    mDbParamters.CommandText = "Proc_UF_AccSubject_DeleteMain";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // DeleteMain names only CommID, so whatever the procedure removes is selected
                    // by CommID rather than by IID.
                    mDbParamters.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_UF_AccSubject_Filter";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    filterFields = GetFilterFields();
                    // SQLEx goes in with the integer 1000 instead of a SqlDbType.
                    mDbParamters.Add("SQLEx", filterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // SubjectLevel and SubjectProperty are SmallInt. The code and name columns use
            // integers 20 and 50.
            mDbParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mDbParamters.Add("SubjectType", Item.SubjectType, 20);
            mDbParamters.Add("SubjectCode", Item.SubjectCode, 20);
            mDbParamters.Add("SubjectName", Item.SubjectName, 50);
            mDbParamters.Add("SubjectLevel", Item.SubjectLevel, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("SubjectProperty", Item.SubjectProperty, System.Data.SqlDbType.SmallInt);
            return mDbParamters;
        }
        /// <summary>
        /// IID 7 gives " And IID='7'" with the number quoted and no trailing space. A non-null
        /// SQLEx is appended directly, so " And CommID=3" yields " And IID='7' And CommID=3", while
        /// SQLEx without a leading space would run into the closing quote.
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
