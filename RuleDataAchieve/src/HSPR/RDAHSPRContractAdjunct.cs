/*
 * Turns one contract attachment record into a stored-procedure call description. SQLParamters
 * picks a procedure name and an @-name template by operation, then adds the record's seven fields
 * as typed parameters for every operation. Filter also passes filter text from GetFilterFields.
 * The Delete template names only @AdjunctCode, while DeleteMain names only @ContID.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRContractAdjunct
    {
        private DBComTables.TELTEVIA.TbHSPRContractAdjunct mItem;
        /// <summary>
        /// Starts with an empty record. Item must not be set to null before SQLParamters, which
        /// reads the record's fields directly.
        /// </summary>
        public RDAHSPRContractAdjunct()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRContractAdjunct();
        }

        public DBComTables.TELTEVIA.TbHSPRContractAdjunct Item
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


        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder vStr = new StringBuilder("");
            DbParamters vRes = new DbParamters();
            string vFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    vRes.CommandText = "Proc_HSPR_ContractAdjunct_Insert";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // Insert and Update share this template. The key is the text field
                    // AdjunctCode, added with 20 as its number below, not a numeric id as in the
                    // other record types.
                    vRes.ProcParamters = "@AdjunctCode,@CommID,@ContID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    #endregion
                    break;
                case DbParamtersEnum.Update:

                    vRes.CommandText = "Proc_HSPR_ContractAdjunct_Update";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@AdjunctCode,@CommID,@ContID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    #endregion
                    break;
                case DbParamtersEnum.Delete:

                    vRes.CommandText = "Proc_HSPR_ContractAdjunct_Delete";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@AdjunctCode";
                    #endregion
                    break;
                case DbParamtersEnum.DeleteMain:

                    vRes.CommandText = "Proc_HSPR_ContractAdjunct_DeleteMain";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // Uses the same procedure family as Delete, but is keyed by ContID instead of
                    // AdjunctCode.
                    vRes.ProcParamters = "@ContID";
                    #endregion
                    break;

                case DbParamtersEnum.Filter:
                    vRes.CommandText = "Proc_HSPR_ContractAdjunct_Filter";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@SQLEx";
                    vFilter = GetFilterFields();
                    vRes.Add("SQLEx", vFilter, 1000);
                    #endregion
                    break; case DbParamtersEnum.UpdateState:

                    break;
            }

            #region Item model
            vRes.Add("AdjunctCode", mItem.AdjunctCode, 20);
            vRes.Add("CommID", mItem.CommID, SqlDbType.Int);
            vRes.Add("ContID", mItem.ContID, SqlDbType.BigInt);
            vRes.Add("AdjunctName", mItem.AdjunctName, 100);
            vRes.Add("FilPath", mItem.FilPath, 300);
            vRes.Add("FileExName", mItem.FileExName, 10);
            vRes.Add("FileSize", mItem.FileSize, SqlDbType.Decimal);


            #endregion


            return vRes;
        }
        private string GetFilterFields()
        {
            StringBuilder vStr = new StringBuilder("");
            if (mItem.AdjunctCode != null)
            {
                // Single quotes in the code are doubled so the value stays inside the quoted
                // literal.
                vStr.Append(" And AdjunctCode='" + mItem.AdjunctCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                vStr.Append(mItem.SQLEx.ToString());
            }
            return vStr.ToString();
        }
    }
}
