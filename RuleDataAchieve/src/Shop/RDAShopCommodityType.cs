/*
 * Builds DbParamters for the Proc_Shop_CommodityType_* stored procedures from the
 * TbShopCommodityType in Item. SQLParamters picks the procedure and @-name list by operation. It
 * then always appends the three fields CommTypeCode, CommTypeName and CommID. The key here is the
 * text CommTypeCode rather than a number, so GetFilterFields tests it for null and doubles its
 * quotes before quoting it.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Shop;
using DBComTables.Common;
namespace RuleDataAchieve.Shop
{
    public class RDAShopCommodityType
    {
        /// <summary>
        /// Backing field read by Item and GetFilterFields. A null entity set after construction
        /// makes SQLParamters throw on its first read.
        /// </summary>
        private TbShopCommodityType mItem;

        public RDAShopCommodityType()
        {
            Item = new TbShopCommodityType();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbShopCommodityType Item
        {
            get
            {
                return this.mItem;
            }
            set
            {
                this.mItem = value;
            }
        }

        /// <summary>
        /// 操作参数集
        /// </summary>
        /// <param name="Type">参数类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLStr = new StringBuilder("");
            DbParamters Paramters = new DbParamters();
            // Insert and Update both list @CommTypeCode,@CommTypeName,@CommID, and Delete keys on
            // @CommTypeCode alone.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Shop_CommodityType_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@CommTypeCode,@CommTypeName,@CommID";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Shop_CommodityType_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@CommTypeCode,@CommTypeName,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Shop_CommodityType_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@CommTypeCode";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Shop_CommodityType_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Only Filter adds SQLEx, and it is placed ahead of the three field
                    // parameters.
                    string Filter = GetFilterFields();
                    Paramters.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added on every call. The code uses the integer overload with 20 and the name uses it
            // with 50, while CommID is typed Int.
            Paramters.Add("CommTypeCode", Item.CommTypeCode, 20);
            Paramters.Add("CommTypeName", Item.CommTypeName, 50);
            Paramters.Add("CommID", Item.CommID, SqlDbType.Int);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLStr = new StringBuilder("");
            // Only null skips the condition, so an empty code still produces " And
            // CommTypeCode=''".
            if (mItem.CommTypeCode != null)
            {
                // Single quotes in the code are doubled before it is wrapped. For example, A'B
                // becomes " And CommTypeCode='A''B'".
                SQLStr.Append(" And CommTypeCode='" + mItem.CommTypeCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after the code condition, with no separator added.
                SQLStr.Append(mItem.SQLEx.ToString());
            }
            return SQLStr.ToString();
        }

    }
}
