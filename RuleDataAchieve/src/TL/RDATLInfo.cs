/*
 * Produces the stored-procedure call description for one transaction row in Item. SQLParamters
 * maps the operation to a procedure name and a list of @-names, then adds all sixteen Item fields
 * as values whatever the operation. For Filter it first adds an SQLEx text that GetFilterFields
 * assembles from TrxID and Item.SQLEx. Values are read from Item when SQLParamters is called, so
 * Item must be filled in first.
 */
using KernelDev.DataAccess;
using System;
using System.Text;
using DBComTables.TL;

namespace RuleDataAchieve.TL
{
    /// <summary>
    /// 通联明细信息主类
    /// </summary>
    public class RDATLInfo
    {
        /// <summary>
        /// Backing field behind Item. GetFilterFields reads it directly rather than through the
        /// property.
        /// </summary>
        private TbTLInfo mItem;
        public RDATLInfo()
        {
            // Supplies an empty row so both methods can run before a caller assigns Item.
            Item = new TbTLInfo();
        }
        public TbTLInfo Item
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
            // Insert and Update share the same sixteen-name list, Delete names only @TrxID, and
            // Filter names only @SQLEx. UpdateState and unlisted values set no procedure but still
            // receive the field values below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myParamters.CommandText = "Proc_TL_Info_Insert";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@TrxID,@TrxCode,@Version,@DataType,@Levels,@UserName,@UserPass,@ReqSn,@BusinessCode,@MerchantID,@SummitTime,@TotalItem,@TotalSum,@RetCode,@ErrMsg,@HashEncrypt";
                    break;
                case DbParamtersEnum.Update:
                    myParamters.CommandText = "Proc_TL_Info_Update";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@TrxID,@TrxCode,@Version,@DataType,@Levels,@UserName,@UserPass,@ReqSn,@BusinessCode,@MerchantID,@SummitTime,@TotalItem,@TotalSum,@RetCode,@ErrMsg,@HashEncrypt";
                    break;
                case DbParamtersEnum.Delete:
                    myParamters.CommandText = "Proc_TL_Info_Delete";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@TrxID";
                    break;
                case DbParamtersEnum.Filter:
                    myParamters.CommandText = "Proc_TL_Info_Filter";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@SQLEx";
                    // The filter text is added before the field values, so for Filter SQLEx is the
                    // first entry in the collection.
                    szFilterFields = GetFilterFields();
                    myParamters.Add("SQLEx", szFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

            // Added whatever the operation, regardless of which names the chosen procedure lists.
            // Numeric columns pass a SqlDbType (BigInt, SmallInt, Int, Decimal), while text
            // columns pass an integer instead, for example 20 for TrxCode.
            myParamters.Add("TrxID", Item.TrxID, System.Data.SqlDbType.BigInt);
            myParamters.Add("TrxCode", Item.TrxCode, 20);
            myParamters.Add("Version", Item.Version, 2);
            myParamters.Add("DataType", Item.DataType, System.Data.SqlDbType.SmallInt);
            myParamters.Add("Levels", Item.Levels, System.Data.SqlDbType.SmallInt);
            myParamters.Add("UserName", Item.UserName, 20);
            myParamters.Add("UserPass", Item.UserPass, 20);
            myParamters.Add("ReqSn", Item.ReqSn, 16);
            myParamters.Add("BusinessCode", Item.BusinessCode, 6);
            myParamters.Add("MerchantID", Item.MerchantID, 10);
            myParamters.Add("SummitTime", Item.SummitTime, 14);
            myParamters.Add("TotalItem", Item.TotalItem, System.Data.SqlDbType.Int);
            myParamters.Add("TotalSum", Item.TotalSum, System.Data.SqlDbType.Decimal);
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
            // A TrxID of zero adds no clause. Otherwise the ID is written without quotes, so 1001
            // gives " And TrxID=1001".
            if (mItem.TrxID != 0)
            {
                filterStrBuilder.Append(" And TrxID=" + mItem.TrxID.ToString());
            }
            // Each piece starts with " And ", so the pieces chain: TrxID 1001 plus SQLEx " And
            // DataType=1" gives " And TrxID=1001 And DataType=1". An unset TrxID and a null SQLEx
            // yield an empty string.
            if (mItem.SQLEx != null)
            {
                filterStrBuilder.Append(mItem.SQLEx.ToString());
            }
            return filterStrBuilder.ToString();
        }
        #endregion
    }
}
