/*
 * Builds the stored-procedure call description for one product image record held in Item, which
 * links an image name to a product through CPID and CPType. SQLParamters selects the procedure and
 * name list by operation, then adds all five fields as parameters. For Filter, GetFilterFields
 * combines IID and SQLEx into the SQLEx condition. Callers set Item before each call.
 */
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Corp;
using System;
using System.Data;
using System.Text;

//RDA对象类：企业产品风采图片
namespace RuleDataAchieve.Corp
{
	/// <summary>
	/// 企业产品风采图片访问规则类
	/// </summary>
	public class RDACorpCompanyProductsInfoElegantDemeanor
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public RDACorpCompanyProductsInfoElegantDemeanor()
		{
            // Gives Item a default model so the property is usable before assignment; if a caller
            // assigns null, SQLParamters throws.
            Item = new TbCorpCompanyProductsInfoElegantDemeanor();
		}

        /// <summary>
        /// 模型实例
        /// </summary>
        private TbCorpCompanyProductsInfoElegantDemeanor mItem;

        /// <summary>
        /// 模型实例
        /// </summary>
        public TbCorpCompanyProductsInfoElegantDemeanor Item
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
                // The Insert list has no @IID, while Update and Delete both name @IID; IID is
                // still added below for every operation.
                case DbParamtersEnum.Insert:
                    DbParamters.CommandText = "Proc_Corp_CompanyProductsInfoElegantDemeanor_Insert";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@CorpID,@CPID,@CPType,@ImageName";
					break;
			case DbParamtersEnum.Update:
                    DbParamters.CommandText = "Proc_Corp_CompanyProductsInfoElegantDemeanor_Update";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@IID,@CorpID,@CPID,@CPType,@ImageName";
					break;
				case DbParamtersEnum.Delete:
                    DbParamters.CommandText = "Proc_Corp_CompanyProductsInfoElegantDemeanor_Delete";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@IID";
					break;
                // For Filter, SQLEx is added before the five field parameters and so comes first
                // in the collection.
                case DbParamtersEnum.Filter:
                    DbParamters.CommandText = "Proc_Corp_CompanyProductsInfoElegantDemeanor_Filter";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@SQLEx";

                    filterFields = GetFilterFields();
                    DbParamters.Add("SQLEx", filterFields, 1000);
					break;
			case DbParamtersEnum.UpdateState:
					break;
			}

            // IID and CPID go as BigInt, CorpID as Int and CPType as SmallInt; ImageName uses the
            // numeric overload with 50.
            DbParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            DbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            DbParamters.Add("CPID", Item.CPID, SqlDbType.BigInt);
            DbParamters.Add("CPType", Item.CPType, SqlDbType.SmallInt);
            DbParamters.Add("ImageName", Item.ImageName, 50);
            return DbParamters;
		}

        	/// <summary>
		/// 过滤字段
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{
			StringBuilder WhereSql = new StringBuilder("");
            // IID 0 means no id condition; IID 15 with null SQLEx gives " And IID='15'", and with
            // both absent the result is empty.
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
