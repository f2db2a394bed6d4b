/*
 * Builds DbParamters for the Proc_Service_FlatType_* stored procedures from the TbServiceFlatType
 * in Item. SQLParamters chooses the procedure and its @-name list by operation, and then always
 * appends the four flat-type fields. Filter and GetMaxNum each add an SQLEx fragment built by
 * GetFilterFields from FlatID and SQLEx. Both cases therefore send the same condition text to
 * their different procedures.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Service;
using DBComTables.Common;
namespace RuleDataAchieve.Service
{
    public class RDAServiceFlatType
    {
        /// <summary>
        /// Backing field used by both Item and GetFilterFields. The constructor gives it a fresh
        /// entity, and setting it to null makes SQLParamters throw on its first read.
        /// </summary>
        private TbServiceFlatType mItem;

        public RDAServiceFlatType()
        {
            Item = new TbServiceFlatType();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbServiceFlatType Item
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
            // Insert and Update share the list @FlatID,@FlatCode,@FlatName,@FlatSpell, and Delete
            // keys on @FlatID alone. UpdateState sets nothing here.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Service_FlatType_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@FlatID,@FlatCode,@FlatName,@FlatSpell";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Service_FlatType_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@FlatID,@FlatCode,@FlatName,@FlatSpell";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Service_FlatType_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@FlatID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Service_FlatType_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    string Filter = GetFilterFields();
                    Paramters.Add("SQLEx", Filter, 1000);
                    break;
                // Uses the same fragment as Filter but targets Proc_Service_FlatType_GetMaxNum.
                // For example, FlatID 3 sends " And FlatID='3'" to that procedure as well.
                case DbParamtersEnum.GetMaxNum:
                    Paramters.CommandText = "Proc_Service_FlatType_GetMaxNum";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    string FilterMax = GetFilterFields();
                    Paramters.Add("SQLEx", FilterMax, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added on every call after the switch. FlatID is typed SqlDbType.Int here, and the
            // three text fields each take the integer overload with 20.
            Paramters.Add("FlatID", Item.FlatID, SqlDbType.Int);
            Paramters.Add("FlatCode", Item.FlatCode, 20);
            Paramters.Add("FlatName", Item.FlatName, 20);
            Paramters.Add("FlatSpell", Item.FlatSpell, 20);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLStr = new StringBuilder("");
            // A FlatID of 0 contributes nothing, so only SQLEx, or an empty string, is returned.
            // The number is placed inside quotes, for example " And FlatID='3'".
            if (mItem.FlatID != 0)
            {
                SQLStr.Append(" And FlatID='" + mItem.FlatID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // The SQLEx text follows the key condition with no separator added, so it must
                // start with its own connector.
                SQLStr.Append(mItem.SQLEx.ToString());
            }
            return SQLStr.ToString();
        }

    }
}
