/*
 * Builds stored-procedure calls for the NCC agreement row in Item. SQLParamters maps the operation
 * to a procedure name and declared parameter names, then attaches all eleven fields of Item
 * regardless of operation. On Filter it first attaches the condition text made by GetFilterFields
 * from Item.IID and Item.SQLEx. Item must hold the intended row when SQLParamters is called.
 */
using System;
using System.Data;
using System.Text;
using KernelDev;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;


/// <summary>
/// 银行NCC委托协议表
/// </summary>
namespace RuleDataAchieve.Charges
{
    public class RDAHSPRBankNCCAgentSet
    {
        #region Private Field...
        private TbHSPRBankNCCAgentSet mItem;
        #endregion Private Field...
        public RDAHSPRBankNCCAgentSet()
        {
            // Starts with an empty row so Item can be read straight away. Setting it to null later
            // makes SQLParamters throw at Item.IID.
            Item = new TbHSPRBankNCCAgentSet();
        }
        #region Atrribute...
        public TbHSPRBankNCCAgentSet Item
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
        #endregion Atrribute...
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQL = new StringBuilder("");
            DbParamters dbpSQL = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbpSQL.CommandText = "Proc_HSPR_BankNCCAgentSet_Insert";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Insert and Update declare the same eleven names, matching the order of the
                    // Add calls after the switch.
                    dbpSQL.ProcParamters = "@IID,@CommID,@NCCUserName,@NCCUserPass,@NCCAccount,@MerchantID,@MerchantKey,@SubProduct,@TradeOrganCode,@SigningCode,@HashEncrypt";
                    break;
                case DbParamtersEnum.Update:
                    dbpSQL.CommandText = "Proc_HSPR_BankNCCAgentSet_Update";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@IID,@CommID,@NCCUserName,@NCCUserPass,@NCCAccount,@MerchantID,@MerchantKey,@SubProduct,@TradeOrganCode,@SigningCode,@HashEncrypt";
                    break;
                case DbParamtersEnum.Delete:
                    dbpSQL.CommandText = "Proc_HSPR_BankNCCAgentSet_Delete";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Delete declares @IID alone, while every field parameter is still attached
                    // after the switch.
                    dbpSQL.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbpSQL.CommandText = "Proc_HSPR_BankNCCAgentSet_Filter";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@SQLEx";
                    // The condition reflects Item at this moment, since GetFilterFields reads
                    // mItem, the same backing field.
                    SQLEx = GetFilterFields();
                    // Placed before the field parameters, so SQLEx is first in the list on the
                    // Filter path.
                    dbpSQL.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Attached for every Type. IID is BigInt and CommID is Int. Most text fields pass 30,
            // MerchantKey passes 50, SubProduct passes 20 and HashEncrypt passes 500.
            dbpSQL.Add("IID", Item.IID, SqlDbType.BigInt);
            dbpSQL.Add("CommID", Item.CommID, SqlDbType.Int);
            dbpSQL.Add("NCCUserName", Item.NCCUserName, 30);
            dbpSQL.Add("NCCUserPass", Item.NCCUserPass, 30);
            dbpSQL.Add("NCCAccount", Item.NCCAccount, 30);
            dbpSQL.Add("MerchantID", Item.MerchantID, 30);
            dbpSQL.Add("MerchantKey", Item.MerchantKey, 50);
            dbpSQL.Add("SubProduct", Item.SubProduct, 20);
            dbpSQL.Add("TradeOrganCode", Item.TradeOrganCode, 30);
            dbpSQL.Add("SigningCode", Item.SigningCode, 30);
            dbpSQL.Add("HashEncrypt", Item.HashEncrypt, 500);
            return dbpSQL;
        }
        /// <summary>
        /// Returns an empty string when IID is 0 and SQLEx is null. Otherwise it returns the IID
        /// fragment followed by SQLEx.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            if (mItem.IID != 0)
            {
                // Unquoted id: IID 21 produces " And IID=21".
                sbSQL.Append(" And IID=" + mItem.IID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // Example: IID 21 with SQLEx " And CommID=4" yields " And IID=21 And CommID=4".
                sbSQL.Append(mItem.SQLEx.ToString());
            }
            return sbSQL.ToString();
        }
    }
}
