/*
 * Builds the stored-procedure call for a bank contract record held in Item. Insert names the
 * customer, room, certificate, account and contact fields together with the response fields.
 * Update and Delete identify the record by OrderSeq, and Filter takes a condition string from
 * GetFilterFields. Every field parameter is then added after the switch regardless of the
 * operation, so Item has to be filled, and not null, before SQLParamters runs.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.House;

namespace RuleDataAchieve.House
{
    public class RDAHSPRBankContract
    {
        /// <summary>
        /// The entity that both SQLParamters and GetFilterFields read their values from.
        /// </summary>
        private TbHSPRBankContract mItem;
        public RDAHSPRBankContract()
        {
            Item = new TbHSPRBankContract();
        }
        public TbHSPRBankContract Item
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
                    result.CommandText = "Proc_HSPR_BankContract_Insert";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert does not name OrderSeq, while Update and Delete use it as the key.
                    result.ProcParamters = "@CommID,@CustID,@RoomID,@AppFrom,@CertCode,@CertNo,@AccName,@BankArea,@BankCode,@BankInfo,@BankAcct,@CardFlag,@PrivateFlag,@ContactPhone,@ContactAddr,@CreditvalidTime,@CredivalidCode,@ResponseCode,@ResponseDesc,@ContractID";

                    break;
                case DbParamtersEnum.Update:
                    result.CommandText = "Proc_HSPR_BankContract_Update";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update names only OrderSeq and the response and contract fields. The
                    // customer and bank values added below are not listed for it.
                    result.ProcParamters = "@OrderSeq,@ResponseCode,@ResponseDesc,@ContractID";
                    break;
                case DbParamtersEnum.Delete:
                    result.CommandText = "Proc_HSPR_BankContract_Delete";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@OrderSeq";
                    break;
                case DbParamtersEnum.Filter:
                    result.CommandText = "Proc_HSPR_BankContract_Filter";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    result.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;

            }

            // Added for any Type, so the parameter set holds every field even when the chosen
            // procedure names only a few of them.
            result.Add("OrderSeq", Item.OrderSeq, 20);
            result.Add("CommID", Item.CommID, SqlDbType.Int);
            result.Add("CustID", Item.CustID, SqlDbType.BigInt);
            result.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            result.Add("AppFrom", Item.AppFrom, SqlDbType.BigInt);
            result.Add("CertCode", Item.CertCode, 20);
            result.Add("CertNo", Item.CertNo, 50);
            result.Add("AccName", Item.AccName, 20);
            result.Add("BankArea", Item.BankArea, 10);
            result.Add("BankCode", Item.BankCode, 50);
            result.Add("BankInfo", Item.BankInfo, 50);
            result.Add("BankAcct", Item.BankAcct, 100);
            result.Add("CardFlag", Item.CardFlag, SqlDbType.SmallInt);
            result.Add("PrivateFlag", Item.PrivateFlag, SqlDbType.SmallInt);
            result.Add("ContactPhone", Item.ContactPhone, 20);
            result.Add("ContactAddr", Item.ContactAddr, 100);
            result.Add("CreditvalidTime", Item.CreditvalidTime, 10);
            result.Add("CredivalidCode", Item.CredivalidCode, 10);
            result.Add("ResponseCode", Item.ResponseCode, 10);
            result.Add("ResponseDesc", Item.ResponseDesc, 200);
            result.Add("ContractID", Item.ContractID, 20);

            return result;
        }
        private string GetFilterFields()
        {
            StringBuilder sqlstr = new StringBuilder("");
            // OrderSeq is text, so null, not zero, means no key clause. Single quotes are doubled
            // so the value stays inside the literal: "A'1" becomes " And OrderSeq='A''1'".
            if (mItem.OrderSeq != null)
            {
                sqlstr.Append(" And OrderSeq='" + mItem.OrderSeq.ToString().Replace("'", "''") + "'");
            }
            // Caller text in SQLEx is appended unchanged after any OrderSeq clause, so it carries
            // its own leading " And ".
            if (mItem.SQLEx != null)
            {
                sqlstr.Append(mItem.SQLEx.ToString());
            }
            return sqlstr.ToString();
        }

    }

}
