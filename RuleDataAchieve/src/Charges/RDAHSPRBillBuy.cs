/*
 * Turns one BillBuy record in Item into the parameters of a stored-procedure call. SQLParamters
 * chooses the procedure and parameter-name list for the operation kind. Filter and GetMaxNum get
 * an extra SQLEx condition from GetFilterFields, added first. All thirteen columns of Item are
 * then added for every operation. Item must therefore be filled before the call; nothing is read
 * from it earlier or later.
 */
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 实体类:TbHSPRBillBuy
    /// 摘  要:单据进货信息数据访问实现类
    /// </summary>

    public class RDAHSPRBillBuy
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields.
        /// </summary>
        private DBComTables.Charges.TbHSPRBillBuy mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRBillBuy()
        {
            // Starts Item with a new entity so it is not null on first use.
            Item = new DBComTables.Charges.TbHSPRBillBuy();
        }

        /// <summary>
        /// 实体类对象。
        /// </summary>
        public DBComTables.Charges.TbHSPRBillBuy Item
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
            // Assigned only by the Filter and GetMaxNum branches.
            string GetFilterString = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_BillBuy_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share one list of all thirteen columns, in the order of
                    // the Add calls after the switch.
                    Paramters.ProcParamters = "@BillBuyID,@BillTypeID,@CommID,@BeginNum,@EndNum,@ShareCount,@BillAmount,@BeginStyle,@EndStyle,@UserCode,@BillBuyDate,@BillMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_BillBuy_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@BillBuyID,@BillTypeID,@CommID,@BeginNum,@EndNum,@ShareCount,@BillAmount,@BeginStyle,@EndStyle,@UserCode,@BillBuyDate,@BillMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_BillBuy_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // A delete names only BillBuyID, so that key must be set; every other column
                    // is still added.
                    Paramters.ProcParamters = "@BillBuyID";
                    break;

                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_BillBuy_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";

                    // Built from the current BillBuyID and SQLEx, and added before the columns.
                    GetFilterString = GetFilterFields();
                    Paramters.Add("SQLEx", GetFilterString, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    Paramters.CommandText = "Proc_HSPR_BillBuy_GetMaxNum";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Names CommID, which comes from the column added below, so Item.CommID must
                    // be set along with the filter fields.
                    Paramters.ProcParamters = "@CommID,@SQLEx";

                    GetFilterString = GetFilterFields();
                    Paramters.Add("SQLEx", GetFilterString, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Runs for every operation, whichever names the procedure uses. Each name must match
            // ProcParamters without the @.
            Paramters.Add("BillBuyID", Item.BillBuyID, System.Data.SqlDbType.BigInt);
            Paramters.Add("BillTypeID", Item.BillTypeID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            // BeginNum and EndNum are sent as sized strings (20), not numeric types.
            Paramters.Add("BeginNum", Item.BeginNum, 20);
            Paramters.Add("EndNum", Item.EndNum, 20);
            Paramters.Add("ShareCount", Item.ShareCount, System.Data.SqlDbType.Int);
            Paramters.Add("BillAmount", Item.BillAmount, System.Data.SqlDbType.Decimal);
            Paramters.Add("BeginStyle", Item.BeginStyle, 20);
            Paramters.Add("EndStyle", Item.EndStyle, 20);
            Paramters.Add("UserCode", Item.UserCode, 20);
            Paramters.Add("BillBuyDate", Item.BillBuyDate, System.Data.SqlDbType.DateTime);
            // BillMemo allows a size of 100, the largest text column here.
            Paramters.Add("BillMemo", Item.BillMemo, 100);
            Paramters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);

            return Paramters;
        }


        /// <summary>
        /// 生成过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder stbWhere = new System.Text.StringBuilder("");
            // Zero means no key condition. Otherwise the number is quoted, so BillBuyID 15 gives "
            // And BillBuyID='15'".
            if (mItem.BillBuyID != 0)
            {
                stbWhere.Append(" And BillBuyID='" + mItem.BillBuyID.ToString() + "'");
            }
            // SQLEx is added with no separator. BillBuyID 15 plus " And CommID=2" gives " And
            // BillBuyID='15' And CommID=2".
            if (mItem.SQLEx != null)
            {
                stbWhere.Append(mItem.SQLEx.ToString());
            }
            // Empty when BillBuyID is 0 and SQLEx is null.
            return stbWhere.ToString();
        }
    }
}
