/*
 * Builds the stored-procedure call for one dictionary entry held in Item, made of IID, DictType,
 * DictKey and DictValue. SQLParamters picks the procedure and its parameter names by operation.
 * For Filter it gets a condition string from GetFilterFields, and it then adds all four field
 * parameters for any operation.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.House;

namespace RuleDataAchieve.House
{
    public class RDAHSPRBankContractDict
    {
        /// <summary>
        /// The entry whose fields fill the parameters. GetFilterFields reads it directly.
        /// </summary>
        private TbHSPRBankContractDict mItem;
        public RDAHSPRBankContractDict()
        {
            Item = new TbHSPRBankContractDict();
        }
        public TbHSPRBankContractDict Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sqlstr = new StringBuilder("");
            DbParamters result = new DbParamters();
            string SQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    result.CommandText = "Proc_HSPR_BankContractDict_Insert";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same four fields, while Delete names only IID.
                    result.ProcParamters = "@IID,@DictType,@DictKey,@DictValue";

                    break;
                case DbParamtersEnum.Update:
                    result.CommandText = "Proc_HSPR_BankContractDict_Update";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@IID,@DictType,@DictKey,@DictValue";
                    break;
                case DbParamtersEnum.Delete:
                    result.CommandText = "Proc_HSPR_BankContractDict_Delete";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    result.CommandText = "Proc_HSPR_BankContractDict_Filter";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    result.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;

            }
            // Added after the switch, so these are present whatever Type was passed. A null Item
            // throws here.
            result.Add("IID", Item.IID, SqlDbType.BigInt);
            result.Add("DictType", Item.DictType, 20);
            result.Add("DictKey", Item.DictKey, 50);
            result.Add("DictValue", Item.DictValue, 50);
            return result;
        }
        private string GetFilterFields()
        {
            StringBuilder sqlstr = new StringBuilder("");
            // IID is numeric and goes in without quotes: IID 7 gives " And IID=7", and zero adds
            // no clause.
            if (mItem.IID != 0)
            {
                sqlstr.Append(" And IID=" + mItem.IID.ToString());
            }
            // SQLEx follows the IID clause unchanged. IID 7 with " And DictType='A'" gives " And
            // IID=7 And DictType='A'".
            if (mItem.SQLEx != null)
            {
                sqlstr.Append(mItem.SQLEx.ToString());
            }
            return sqlstr.ToString();
        }
    }
}
