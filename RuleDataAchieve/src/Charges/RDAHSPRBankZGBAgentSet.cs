/*
 * Maps one ZGBAgentSet record in Item onto the parameters of a stored-procedure call. The
 * operation given to SQLParamters picks the procedure name and its parameter-name list. Filter
 * additionally gets an SQLEx text from GetFilterFields. All nine columns are then added for every
 * operation. Item has to be filled before the call, since its values are read during it.
 */
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 实体类:TbHSPRBankZGBAgentSet
    /// 摘  要:中关村银行代理设置表数据访问实现类
    /// </summary>

    public class RDAHSPRBankZGBAgentSet
    {
        /// <summary>
        /// Backing field behind Item, also read directly by GetFilterFields.
        /// </summary>
        private DBComTables.Charges.TbHSPRBankZGBAgentSet mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRBankZGBAgentSet()
        {
            // Starts with an empty entity, so Item is not null before a caller assigns one.
            Item = new DBComTables.Charges.TbHSPRBankZGBAgentSet();
        }

        /// <summary>
        /// 实体类对象。
        /// </summary>
        public DBComTables.Charges.TbHSPRBankZGBAgentSet Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 根据操作类型枚举建立参数。
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {


            KernelDev.DataAccess.DbParamters Paramters = new KernelDev.DataAccess.DbParamters();
            // Assigned only in the Filter case.
            string GetFilterString = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_BankZGBAgentSet_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name all nine columns, in the same order as the Add calls
                    // that follow.
                    Paramters.ProcParamters = "@IID,@CommID,@ZGBUserName,@ZGBUserPass,@ZGBAccount,@MerchantID,@TradeOrganCode,@SigningCode,@HashEncrypt";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_BankZGBAgentSet_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID,@CommID,@ZGBUserName,@ZGBUserPass,@ZGBAccount,@MerchantID,@TradeOrganCode,@SigningCode,@HashEncrypt";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_BankZGBAgentSet_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only the key is named for a delete, so IID must be set; the remaining
                    // columns are still added.
                    Paramters.ProcParamters = "@IID";

                    break;

                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_BankZGBAgentSet_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";

                    // Takes IID and SQLEx from Item as they stand now, and adds the result before
                    // the columns.
                    GetFilterString = GetFilterFields();
                    Paramters.Add("SQLEx", GetFilterString, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Runs for every operation. Each name must match its ProcParamters entry without the
            // @.
            Paramters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            // The six 30-sized strings and HashEncrypt at 500 pass a size, not a SqlDbType.
            Paramters.Add("ZGBUserName", Item.ZGBUserName, 30);
            Paramters.Add("ZGBUserPass", Item.ZGBUserPass, 30);
            Paramters.Add("ZGBAccount", Item.ZGBAccount, 30);
            Paramters.Add("MerchantID", Item.MerchantID, 30);
            Paramters.Add("TradeOrganCode", Item.TradeOrganCode, 30);
            Paramters.Add("SigningCode", Item.SigningCode, 30);
            Paramters.Add("HashEncrypt", Item.HashEncrypt, 500);

            return Paramters;
        }


        /// <summary>
        /// 生成过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder stbWhere = new System.Text.StringBuilder("");
            // IID 0 skips the key condition; IID 12 gives " And IID=12".
            if (mItem.IID != 0)
            {
                stbWhere.Append(" And IID=" + mItem.IID.ToString());
            }
            // SQLEx follows with no separator added. IID 12 with " And CommID=1" yields " And
            // IID=12 And CommID=1".
            if (mItem.SQLEx != null)
            {
                stbWhere.Append(mItem.SQLEx.ToString());
            }
            // Empty when IID is 0 and SQLEx is null.
            return stbWhere.ToString();
        }
    }
}
