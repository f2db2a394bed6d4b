/*
 * Builds the stored-procedure call description for one company contact record held in Item.
 * SQLParamters picks the procedure and name list for the requested operation and then attaches all
 * nine contact fields. For Filter, GetFilterFields turns ContactID and SQLEx into the SQLEx
 * condition. Item must hold the intended values before SQLParamters is called.
 */
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Corp;
using System;
using System.Data;
using System.Text;

//RDA对象类：企业联系方式
namespace RuleDataAchieve.Corp
{
	/// <summary>
	/// 企业联系方式访问规则类
	/// </summary>
	public class RDACorpContact
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public RDACorpContact()
		{
            // Seeds a default model so Item is not null on a fresh instance.
            Item = new TbCorpContact();
		}

        /// <summary>
        /// 模型实例
        /// </summary>
        private TbCorpContact mItem;

        /// <summary>
        /// 模型实例
        /// </summary>
        public TbCorpContact Item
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
                // The Insert and Update lists are identical and both include @ContactID; only the
                // procedure name differs.
                case DbParamtersEnum.Insert:
                    DbParamters.CommandText = "Proc_Corp_Contact_Insert";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@ContactID,@CorpID,@CorpTel,@CorpNextTel,@CorpPost,@CorpFax,@CorpEmail,@CorpWeb,@CorpAddress";
					break;
			case DbParamtersEnum.Update:
                    DbParamters.CommandText = "Proc_Corp_Contact_Update";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@ContactID,@CorpID,@CorpTel,@CorpNextTel,@CorpPost,@CorpFax,@CorpEmail,@CorpWeb,@CorpAddress";
					break;
				// Delete names only @ContactID, but all contact fields are still added below.
				case DbParamtersEnum.Delete:
                    DbParamters.CommandText = "Proc_Corp_Contact_Delete";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@ContactID";
					break;
                case DbParamtersEnum.Filter:
                    DbParamters.CommandText = "Proc_Corp_Contact_Filter";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@SQLEx";

                    // The condition is computed from Item now and added as SQLEx ahead of the
                    // field parameters.
                    filterFields = GetFilterFields();
                    DbParamters.Add("SQLEx", filterFields, 1000);
					break;
			case DbParamtersEnum.UpdateState:
					break;
			}

            // ContactID and CorpID go as Int, unlike the BigInt ids of the other record types
            // here; the text fields use 50, and CorpAddress uses 100.
            DbParamters.Add("ContactID", Item.ContactID, SqlDbType.Int);
            DbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            DbParamters.Add("CorpTel", Item.CorpTel, 50);
            DbParamters.Add("CorpNextTel", Item.CorpNextTel, 50);
            DbParamters.Add("CorpPost", Item.CorpPost, 50);
            DbParamters.Add("CorpFax", Item.CorpFax, 50);
            DbParamters.Add("CorpEmail", Item.CorpEmail, 50);
            DbParamters.Add("CorpWeb", Item.CorpWeb, 50);
            DbParamters.Add("CorpAddress", Item.CorpAddress, 100);
            return DbParamters;
		}

        	/// <summary>
		/// 过滤字段
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{
			StringBuilder WhereSql = new StringBuilder("");
            // ContactID 0 adds no id condition; ContactID 3 appends " And ContactID='3'" before
            // any SQLEx text.
            if (mItem.ContactID != 0)
            {
                WhereSql.Append(" And ContactID='" + mItem.ContactID.ToString() + "'");
            }
			if(mItem.SQLEx != null) 
			{
				WhereSql.Append(mItem.SQLEx.ToString());
			}
            return WhereSql.ToString();
		}
	}
}
