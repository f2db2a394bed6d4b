/*
 * Turns one bank settlement record into the parameter set for a stored-procedure call on its
 * table. A caller fills Item, then calls SQLParamters with an operation kind. The switch picks the
 * procedure name and the names it uses, and for Filter and GetMaxNum it first adds an SQLEx text
 * that GetFilterFields builds from the same Item. Every column of Item is then added, whatever the
 * operation. Item is the only state, so the values it holds when SQLParamters runs are the ones
 * sent.
 */
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 实体类:TbHSPRBankSurr
    /// 摘  要:银行收费结算表数据访问实现类
    /// </summary>

    public class RDAHSPRBankSurr
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads this field directly, so it and Item always
        /// refer to the same entity.
        /// </summary>
        private DBComTables.Charges.TbHSPRBankSurr mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRBankSurr()
        {
            // Starts Item as a new empty entity, so SQLParamters can be called before any
            // assignment.
            Item = new DBComTables.Charges.TbHSPRBankSurr();
        }

        /// <summary>
        /// 实体类对象。
        /// </summary>
        public DBComTables.Charges.TbHSPRBankSurr Item
        {
            get { return mItem; }
            // Stores whatever is given, null included. Values are read only later, when
            // SQLParamters or GetFilterFields runs.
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
            // Stays empty unless the Filter or GetMaxNum branch fills it.
            string GetFilterString = "";
            switch (Type)
            {
                // Insert and Update list the same twenty names, and each one matches a column
                // added after the switch; only the procedure name differs.
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_BankSurr_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SurrID,@CommID,@BankID,@BeginDate,@ChargeDate,@SendFileName,@BackFileName,@UserCode,@Operator,@AllCounts1,@AllAmount1,@AllCounts2,@AllAmount2,@ChargeMode,@UseRepID,@BeginBillsSign,@BillUserCode,@IsAutoBill,@SurrState,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_BankSurr_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SurrID,@CommID,@BankID,@BeginDate,@ChargeDate,@SendFileName,@BackFileName,@UserCode,@Operator,@AllCounts1,@AllAmount1,@AllCounts2,@AllAmount2,@ChargeMode,@UseRepID,@BeginBillsSign,@BillUserCode,@IsAutoBill,@SurrState,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_BankSurr_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only the key is named, yet all twenty columns are still added below, so
                    // SurrID must be set on Item before a delete.
                    Paramters.ProcParamters = "@SurrID";

                    break;

                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_BankSurr_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";

                    // The filter text is built from Item at this point, so SurrID and SQLEx must
                    // already hold the wanted values. It is added before the columns, under the
                    // name that ProcParamters lists.
                    GetFilterString = GetFilterFields();
                    Paramters.Add("SQLEx", GetFilterString, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    Paramters.CommandText = "Proc_HSPR_BankSurr_GetMaxNum";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // CommID here is taken from the column added after the switch, so a GetMaxNum
                    // call needs Item.CommID set as well as the filter fields.
                    Paramters.ProcParamters = "@CommID,@SQLEx";

                    GetFilterString = GetFilterFields();
                    Paramters.Add("SQLEx", GetFilterString, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Runs for every operation, including those whose procedure names only one or two
            // parameters. Each name must match an entry in the ProcParamters strings above,
            // without the @.
            Paramters.Add("SurrID", Item.SurrID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Paramters.Add("BankID", Item.BankID, System.Data.SqlDbType.BigInt);
            Paramters.Add("BeginDate", Item.BeginDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("ChargeDate", Item.ChargeDate, System.Data.SqlDbType.DateTime);
            // Text columns pass a size (50 or 20 here) in place of a SqlDbType.
            Paramters.Add("SendFileName", Item.SendFileName, 50);
            Paramters.Add("BackFileName", Item.BackFileName, 50);
            Paramters.Add("UserCode", Item.UserCode, 20);
            Paramters.Add("Operator", Item.Operator, 20);
            Paramters.Add("AllCounts1", Item.AllCounts1, System.Data.SqlDbType.Int);
            Paramters.Add("AllAmount1", Item.AllAmount1, System.Data.SqlDbType.Decimal);
            Paramters.Add("AllCounts2", Item.AllCounts2, System.Data.SqlDbType.Int);
            Paramters.Add("AllAmount2", Item.AllAmount2, System.Data.SqlDbType.Decimal);
            Paramters.Add("ChargeMode", Item.ChargeMode, 20);
            Paramters.Add("UseRepID", Item.UseRepID, System.Data.SqlDbType.BigInt);
            Paramters.Add("BeginBillsSign", Item.BeginBillsSign, 20);
            Paramters.Add("BillUserCode", Item.BillUserCode, 20);
            Paramters.Add("IsAutoBill", Item.IsAutoBill, System.Data.SqlDbType.SmallInt);
            Paramters.Add("SurrState", Item.SurrState, System.Data.SqlDbType.SmallInt);
            Paramters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);

            // Each call returns a new object; nothing is kept on this class between calls.
            return Paramters;
        }


        /// <summary>
        /// 生成过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder stbWhere = new System.Text.StringBuilder("");
            // A zero key adds no key condition. SurrID 42 gives " And SurrID=42", with the number
            // unquoted.
            if (mItem.SurrID != 0)
            {
                stbWhere.Append(" And SurrID=" + mItem.SurrID.ToString());
            }
            // SQLEx is appended as given with no separator, so it must bring its own leading " And
            // ". With SurrID 42 and SQLEx " And CommID=7" the result is " And SurrID=42 And
            // CommID=7".
            if (mItem.SQLEx != null)
            {
                stbWhere.Append(mItem.SQLEx.ToString());
            }
            // Empty when SurrID is 0 and SQLEx is null.
            return stbWhere.ToString();
        }
    }
}
