/*
 * Builds a KernelDev DbParamters object that sends the lease contract attachment held in Item to
 * one of five stored procedures: Proc_HSPR_LeaseContractAdjunct_Insert, _Update, _Delete,
 * _DeleteMain or _Filter. A caller fills or replaces Item, then calls SQLParamters with a
 * DbParamtersEnum value. The switch chooses the procedure and the parameter names it lists. After
 * that, every column of Item is added as a parameter, whichever value was passed. For Filter,
 * GetFilterFields first reads the same Item and builds a condition fragment, which travels as the
 * SQLEx parameter.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.TELTEVIA;
using KernelDev;
using KernelDev.DataAccess;
using System.Data;
namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRLeaseContractAdjunct
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads this field directly and SQLParamters goes
        /// through the property, so both work on the same entity.
        /// </summary>
        private TbHSPRLeaseContractAdjunct mItem;

        public RDAHSPRLeaseContractAdjunct()
        {
            // Starting with an empty entity keeps Item non-null, so SQLParamters can be called
            // right away. If null is assigned to Item later, both methods throw
            // NullReferenceException.
            Item = new TbHSPRLeaseContractAdjunct();
        }

        public TbHSPRLeaseContractAdjunct Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sSQLEx = new StringBuilder("");
            DbParamters dbParamters = new DbParamters();
            string fSQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractAdjunct_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same seven names, one for each column added after
                    // the switch.
                    dbParamters.ProcParamters = "@AdjunctCode,@CommID,@ContID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractAdjunct_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@AdjunctCode,@CommID,@ContID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractAdjunct_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@AdjunctCode";
                    break;
                case DbParamtersEnum.DeleteMain:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractAdjunct_DeleteMain";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // DeleteMain lists only @ContID, so it is keyed by the contract rather than by
                    // AdjunctCode as Delete is.
                    dbParamters.ProcParamters = "@ContID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractAdjunct_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // The fragment is added before the column parameters, so for Filter it is the
                    // first entry in the collection.
                    fSQLEx = GetFilterFields();
                    dbParamters.Add("SQLEx", fSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
                default:
                    break;
            }


            // These additions run for every Type, including values whose case sets no command. The
            // returned object therefore always holds all seven columns, while ProcParamters names
            // only what the chosen procedure lists. Text columns pass a number here in place of an
            // SqlDbType.
            dbParamters.Add("AdjunctCode", Item.AdjunctCode, 20); //  附件编号 
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int); //  公司标识 
            dbParamters.Add("ContID", Item.ContID, SqlDbType.BigInt); //  合同标识 
            dbParamters.Add("AdjunctName", Item.AdjunctName, 100); //  附件名称 
            dbParamters.Add("FilPath", Item.FilPath, 300); //  文件路径 
            dbParamters.Add("FileExName", Item.FileExName, 10); //  附件扩展名 
            dbParamters.Add("FileSize", Item.FileSize, SqlDbType.Decimal); //  文件大小（KB） 
            return dbParamters;
        }

        /// <summary>
        /// Joins an AdjunctCode clause and Item.SQLEx into one string. If neither is set, the
        /// result is an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");
            if (mItem.AdjunctCode != null)
            {
                // Single quotes are doubled so the value stays inside its literal: AdjunctCode A'1
                // becomes " And AdjunctCode='A''1'".
                strWhere.Append(" And AdjunctCode='" + mItem.AdjunctCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended verbatim with no separator, straight after the AdjunctCode
                // clause when there is one.
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return strWhere.ToString();
        }
     
    }
}
