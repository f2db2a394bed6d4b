/*
 * Builds the stored-procedure parameters for one TLAgentSet record held in Item. SQLParamters sets
 * the procedure name and parameter-name list for the chosen operation. For Filter only, it adds an
 * SQLEx text from GetFilterFields. All ten columns of Item are then appended in every case. The
 * caller must fill Item before the call, because every value is read at that moment.
 */
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 实体类:TbHSPRBankTLAgentSet
    /// 摘  要:通联代理设置表数据访问实现类
    /// </summary>

    public class RDAHSPRBankTLAgentSet
    {
        /// <summary>
        /// Same entity that Item exposes; GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.Charges.TbHSPRBankTLAgentSet mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRBankTLAgentSet()
        {
            // Item begins as an empty entity rather than null.
            Item = new DBComTables.Charges.TbHSPRBankTLAgentSet();
        }

        /// <summary>
        /// 实体类对象。
        /// </summary>
        public DBComTables.Charges.TbHSPRBankTLAgentSet Item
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
            // Filled only in the Filter branch.
            string GetFilterString = "";
            switch (Type)
            {
                // Insert and Update name all ten columns in the same order as the Add calls after
                // the switch.
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_BankTLAgentSet_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID,@CommID,@TLUserName,@TLUserPass,@MerchantID,@CertiFilePwd,@CertiFileName,@HashEncrypt,@BusinessCode,@PublicCertiFileName";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_BankTLAgentSet_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID,@CommID,@TLUserName,@TLUserPass,@MerchantID,@CertiFilePwd,@CertiFileName,@HashEncrypt,@BusinessCode,@PublicCertiFileName";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_BankTLAgentSet_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the key, so IID must be set on Item, even though every
                    // column is still added below.
                    Paramters.ProcParamters = "@IID";

                    break;

                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_BankTLAgentSet_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";

                    // Built from the current IID and SQLEx, and added ahead of the column
                    // parameters.
                    GetFilterString = GetFilterFields();
                    Paramters.Add("SQLEx", GetFilterString, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Added for every operation, whether or not the chosen procedure names them. Names
            // here must match the ProcParamters entries without the @.
            Paramters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            // String columns pass a size (20, 30, 500 or 10) instead of a SqlDbType.
            Paramters.Add("TLUserName", Item.TLUserName, 20);
            Paramters.Add("TLUserPass", Item.TLUserPass, 20);
            Paramters.Add("MerchantID", Item.MerchantID, 20);
            Paramters.Add("CertiFilePwd", Item.CertiFilePwd, 20);
            Paramters.Add("CertiFileName", Item.CertiFileName, 30);
            Paramters.Add("HashEncrypt", Item.HashEncrypt, 500);
            Paramters.Add("BusinessCode", Item.BusinessCode, 10);
            Paramters.Add("PublicCertiFileName", Item.PublicCertiFileName, 30);

            return Paramters;
        }


        /// <summary>
        /// 生成过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder stbWhere = new System.Text.StringBuilder("");
            // A zero IID adds no key condition; IID 9 gives " And IID=9".
            if (mItem.IID != 0)
            {
                stbWhere.Append(" And IID=" + mItem.IID.ToString());
            }
            // SQLEx is appended verbatim with no separator added. For example, IID 9 plus " And
            // CommID=3" yields " And IID=9 And CommID=3".
            if (mItem.SQLEx != null)
            {
                stbWhere.Append(mItem.SQLEx.ToString());
            }
            // Empty string when IID is 0 and SQLEx is null.
            return stbWhere.ToString();
        }
    }
}
