/*
 * Produces the stored-procedure call description for one detail row in Item, which carries both
 * its own DetailID and a TrxID. SQLParamters maps the operation to a procedure name and an @-name
 * list, then adds all twenty-four Item fields whatever the operation. For Filter it first adds an
 * SQLEx text that GetFilterFields builds from DetailID and Item.SQLEx. The Insert and Update name
 * lists follow the same field order as the Add calls after the switch.
 */
using KernelDev.DataAccess;
using System;
using System.Text;
using DBComTables.TL;

namespace RuleDataAchieve.TL
{
    /// <summary>
    /// 通联明细信息子类
    /// </summary>
    public class RDATLInfoDetail
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields; it must be non-null when
        /// SQLParamters is called.
        /// </summary>
        private TbTLInfoDetail mItem;
        public RDATLInfoDetail()
        {
            // An empty row gives both methods an object to read before a caller assigns one.
            Item = new TbTLInfoDetail();
        }
        public TbTLInfoDetail Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 返回相应的操作存储过程参数
        /// <summary>
        /// 返回相应的操作存储过程参数
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbField = new StringBuilder("");
            DbParamters myParamters = new DbParamters();
            string szFilterFields = "";
            // Delete names only @DetailID, so a delete targets one row by its own ID rather than
            // by TrxID. UpdateState and unlisted values leave the procedure unset.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myParamters.CommandText = "Proc_TL_InfoDetail_Insert";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@DetailID,@TrxID,@Sn,@EUserCode,@BankCode,@AccountType,@AccountNo,@AccountName,@Province,@City,@BankName,@AccountProp,@Amount,@Currency,@Protocol,@ProtocolUserID,@IDType,@ID,@Tel,@CustUserID,@Remark,@RetCode,@ErrMsg,@HashEncrypt";
                    break;
                case DbParamtersEnum.Update:
                    myParamters.CommandText = "Proc_TL_InfoDetail_Update";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@DetailID,@TrxID,@Sn,@EUserCode,@BankCode,@AccountType,@AccountNo,@AccountName,@Province,@City,@BankName,@AccountProp,@Amount,@Currency,@Protocol,@ProtocolUserID,@IDType,@ID,@Tel,@CustUserID,@Remark,@RetCode,@ErrMsg,@HashEncrypt";
                    break;
                case DbParamtersEnum.Delete:
                    myParamters.CommandText = "Proc_TL_InfoDetail_Delete";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@DetailID";
                    break;
                case DbParamtersEnum.Filter:
                    myParamters.CommandText = "Proc_TL_InfoDetail_Filter";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@SQLEx";
                    // Built from the current Item at call time; because the result is a string,
                    // changing Item later does not alter the text already added.
                    szFilterFields = GetFilterFields();
                    myParamters.Add("SQLEx", szFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

            // Every field is added whatever the operation. When a column is added or removed, this
            // list and the two identical name lists in the switch have to change together.
            myParamters.Add("DetailID", Item.DetailID, System.Data.SqlDbType.BigInt);
            myParamters.Add("TrxID", Item.TrxID, System.Data.SqlDbType.BigInt);
            myParamters.Add("Sn", Item.Sn, 4);
            myParamters.Add("EUserCode", Item.EUserCode, 20);
            myParamters.Add("BankCode", Item.BankCode, 3);
            myParamters.Add("AccountType", Item.AccountType, 2);
            myParamters.Add("AccountNo", Item.AccountNo, 32);
            myParamters.Add("AccountName", Item.AccountName, 60);
            myParamters.Add("Province", Item.Province, 20);
            myParamters.Add("City", Item.City, 20);
            myParamters.Add("BankName", Item.BankName, 60);
            myParamters.Add("AccountProp", Item.AccountProp, 1);
            // Amount is the only Decimal value here; both ID fields use BigInt, and the rest pass
            // an integer with the text value.
            myParamters.Add("Amount", Item.Amount, System.Data.SqlDbType.Decimal);
            myParamters.Add("Currency", Item.Currency, 3);
            myParamters.Add("Protocol", Item.Protocol, 60);
            myParamters.Add("ProtocolUserID", Item.ProtocolUserID, 30);
            myParamters.Add("IDType", Item.IDType, 1);
            myParamters.Add("ID", Item.ID, 22);
            myParamters.Add("Tel", Item.Tel, 13);
            myParamters.Add("CustUserID", Item.CustUserID, 20);
            myParamters.Add("Remark", Item.Remark, 50);
            myParamters.Add("RetCode", Item.RetCode, 4);
            myParamters.Add("ErrMsg", Item.ErrMsg, 256);
            myParamters.Add("HashEncrypt", Item.HashEncrypt, 100);
            return myParamters;
        }

        /// <summary>
        /// 得到查询字段
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder filterStrBuilder = new StringBuilder("");
            // A DetailID of zero means no ID filter; 55 gives " And DetailID=55", without quotes.
            if (mItem.DetailID != 0)
            {
                filterStrBuilder.Append(" And DetailID=" + mItem.DetailID.ToString());
            }
            // Appending after the ID clause keeps a caller fragment such as " And TrxID=1001"
            // chainable, giving " And DetailID=55 And TrxID=1001". With both unset the result is
            // an empty string.
            if (mItem.SQLEx != null)
            {
                filterStrBuilder.Append(mItem.SQLEx.ToString());
            }
            return filterStrBuilder.ToString();
        }
        #endregion
    }
}
