/*
 * Builds the stored-procedure call description for one partner record held in Item: a sequence
 * number, a name, a logo URL and a web address tied to CorpID. SQLParamters selects the procedure
 * and name list by operation and then adds all six fields. For Filter, GetFilterFields combines
 * IID and SQLEx into the SQLEx condition. Item must be filled before the call.
 */
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Corp;
using System;
using System.Data;
using System.Text;

//RDA对象类：合作伙伴
namespace RuleDataAchieve.Corp
{
	/// <summary>
	/// 合作伙伴访问规则类
	/// </summary>
	public class RDACorpCooperate
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public RDACorpCooperate()
		{
            // Starts Item with a default model so the property is not null before assignment.
            Item = new TbCorpCooperate();
		}

        /// <summary>
        /// 模型实例
        /// </summary>
        private TbCorpCooperate mItem;

        /// <summary>
        /// 模型实例
        /// </summary>
        public TbCorpCooperate Item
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
                // Insert and Update share the same six-name list, including @IID; Delete names
                // only @IID.
                case DbParamtersEnum.Insert:
                    DbParamters.CommandText = "Proc_Corp_Cooperate_Insert";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@IID,@CorpID,@CooperateSNum,@CooperateName,@LogoImgUrl,@WebAddress";
					break;
			case DbParamtersEnum.Update:
                    DbParamters.CommandText = "Proc_Corp_Cooperate_Update";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@IID,@CorpID,@CooperateSNum,@CooperateName,@LogoImgUrl,@WebAddress";
					break;
				case DbParamtersEnum.Delete:
                    DbParamters.CommandText = "Proc_Corp_Cooperate_Delete";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@IID";
					break;
                case DbParamtersEnum.Filter:
                    DbParamters.CommandText = "Proc_Corp_Cooperate_Filter";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@SQLEx";

                    // The condition is read from Item at call time and added as SQLEx ahead of the
                    // field parameters.
                    filterFields = GetFilterFields();
                    DbParamters.Add("SQLEx", filterFields, 1000);
					break;
			case DbParamtersEnum.UpdateState:
					break;
			}

            DbParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            DbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            // CooperateSNum goes as Int; LogoImgUrl uses 1000 with the numeric overload, while the
            // name and web address use 50.
            DbParamters.Add("CooperateSNum", Item.CooperateSNum, SqlDbType.Int);
            DbParamters.Add("CooperateName", Item.CooperateName, 50);
            DbParamters.Add("LogoImgUrl", Item.LogoImgUrl, 1000);
            DbParamters.Add("WebAddress", Item.WebAddress, 50);
            return DbParamters;
		}

        	/// <summary>
		/// 过滤字段
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{
			StringBuilder WhereSql = new StringBuilder("");
            // IID 0 means no id condition; IID 9 gives " And IID='9'", and any SQLEx text follows
            // it.
            if (mItem.IID != 0)
            {
                WhereSql.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
			if(mItem.SQLEx != null) 
			{
				WhereSql.Append(mItem.SQLEx.ToString());
			}
            return WhereSql.ToString();
		}
	}
}
