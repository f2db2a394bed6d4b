/*
 * Builds the stored-procedure call description for the mailbox setting held in Item, which pairs a
 * CorpID with a GeneralManager value. SQLParamters handles only Update and Filter; any other
 * operation type leaves the procedure unset and returns only the three field parameters. For
 * Filter, GetFilterFields passes SQLEx through as the condition.
 */
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Corp;
using System;
using System.Data;
using System.Text;

//RDA对象类：总经理信箱设置
namespace RuleDataAchieve.Corp
{
	/// <summary>
	/// 总经理信箱设置访问规则类
	/// </summary>
	public class RDACorpGeneralManagerMailboxSet
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public RDACorpGeneralManagerMailboxSet()
		{
            // Seeds a default model so Item is not null before a caller assigns one.
            Item = new TbCorpGeneralManagerMailboxSet();
		}

        /// <summary>
        /// 模型实例
        /// </summary>
        private TbCorpGeneralManagerMailboxSet mItem;

        /// <summary>
        /// 模型实例
        /// </summary>
        public TbCorpGeneralManagerMailboxSet Item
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

        	/// <summary>
		/// SQL参数
		/// </summary>
		/// <param name="Type">操作类型</param>
		/// <returns></returns>
		public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
		{
            StringBuilder WhereSql = new StringBuilder("");
			DbParamters DbParamters = new DbParamters();
            string filterFields = "";
			//switch 区分 commandtext procparamtersvalues等
			switch(Type)
            {
			// Update names only @CorpID and @GeneralManager; IID is still added below but is not
			// in this list.
			case DbParamtersEnum.Update:
                    DbParamters.CommandText = "Proc_Corp_GeneralManagerMailboxSet_Update";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@CorpID,@GeneralManager";
					break;
                case DbParamtersEnum.Filter:
                    DbParamters.CommandText = "Proc_Corp_GeneralManagerMailboxSet_Filter";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@SQLEx";

                    // The condition is read from Item now and added as SQLEx before the field
                    // parameters.
                    filterFields = GetFilterFields();
                    DbParamters.Add("SQLEx", filterFields, 1000);
					break;
			}

            // Here IID goes as Int, and GeneralManager uses 50 with the numeric overload.
            DbParamters.Add("IID", Item.IID, SqlDbType.Int);
            DbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            DbParamters.Add("GeneralManager", Item.GeneralManager, 50);
            return DbParamters;
		}

        	/// <summary>
		/// 过滤字段
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{
			StringBuilder WhereSql = new StringBuilder("");
			// No id condition is built here, so the filter is SQLEx alone, or an empty string when
			// SQLEx is null.
			if(mItem.SQLEx != null) 
			{
				WhereSql.Append(mItem.SQLEx.ToString());
			}
            return WhereSql.ToString();
		}
	}
}
