/*
 * Builds the stored-procedure call description for one company product record held in Item.
 * SQLParamters chooses the procedure and parameter-name list by operation type and then attaches
 * every product field as a parameter. For Filter, GetFilterFields builds a condition from CPID and
 * SQLEx, which is sent as SQLEx. Item is the shared state and must be filled before SQLParamters
 * is called.
 */
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Corp;
using System;
using System.Data;
using System.Text;

//RDA对象类：企业产品信息
namespace RuleDataAchieve.Corp
{
	/// <summary>
	/// 企业产品信息访问规则类
	/// </summary>
	public class RDACorpCompanyProductsInfo
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public RDACorpCompanyProductsInfo()
		{
            // Starts with a default model so Item is not null before a caller assigns one; a null
            // Item would make SQLParamters throw.
            Item = new TbCorpCompanyProductsInfo();
		}

        /// <summary>
        /// 模型实例
        /// </summary>
        private TbCorpCompanyProductsInfo mItem;

        /// <summary>
        /// 模型实例
        /// </summary>
        public TbCorpCompanyProductsInfo Item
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
                // The Insert list starts at @CorpID and has no @CPID, while the Update and Delete
                // lists both name @CPID; CPID is still added to the collection below.
                case DbParamtersEnum.Insert:
                    DbParamters.CommandText = "Proc_Corp_CompanyProductsInfo_Insert";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@CorpID,@CPType,@CommName,@CommImgUrl,@ProjectSite,@ProjectAddress,@Telephone,@ProjectType,@OpeningTime,@DeliveryTime,@AreaCovered,@BuildArea,@PropertyForm,@Developers,@ProjectNumber,@AreaRange,@ApartmentLayout,@PriceRange,@ProjectFold,@VolumeRate,@GreenRate,@BuildingDensity,@ParkNum,@ProjectPrice,@SalesConditions,@SalesTel,@ProjectMemo,@Longitude,@Latitude,@CommSupporting,@TrafficSupporting,@PeripherySupporting,@DecorationSupporting";
					break;
			case DbParamtersEnum.Update:
                    DbParamters.CommandText = "Proc_Corp_CompanyProductsInfo_Update";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@CPID,@CorpID,@CPType,@CommName,@CommImgUrl,@ProjectSite,@ProjectAddress,@Telephone,@ProjectType,@OpeningTime,@DeliveryTime,@AreaCovered,@BuildArea,@PropertyForm,@Developers,@ProjectNumber,@AreaRange,@ApartmentLayout,@PriceRange,@ProjectFold,@VolumeRate,@GreenRate,@BuildingDensity,@ParkNum,@ProjectPrice,@SalesConditions,@SalesTel,@ProjectMemo,@Longitude,@Latitude,@CommSupporting,@TrafficSupporting,@PeripherySupporting,@DecorationSupporting";
					break;
				// Delete names only @CPID, although all product fields are still added below.
				case DbParamtersEnum.Delete:
                    DbParamters.CommandText = "Proc_Corp_CompanyProductsInfo_Delete";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@CPID";
					break;
                // The condition string is added as SQLEx before the field parameters, so it is
                // first in the collection.
                case DbParamtersEnum.Filter:
                    DbParamters.CommandText = "Proc_Corp_CompanyProductsInfo_Filter";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@SQLEx";

                    filterFields = GetFilterFields();
                    DbParamters.Add("SQLEx", filterFields, 1000);
					break;
			case DbParamtersEnum.UpdateState:
					break;
			}

            // Every field is added whatever the operation. CPID goes as BigInt, CorpID as Int and
            // CPType as SmallInt; OpeningTime and DeliveryTime go as DateTime and Longitude and
            // Latitude as Decimal. The other fields use the numeric overload: 50 by default, 100
            // for the image URL and addresses, 200 for ApartmentLayout and 500 for the memo and
            // the four supporting texts.
            DbParamters.Add("CPID", Item.CPID, SqlDbType.BigInt);
            DbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            DbParamters.Add("CPType", Item.CPType, SqlDbType.SmallInt);
            DbParamters.Add("CommName", Item.CommName, 50);
            DbParamters.Add("CommImgUrl", Item.CommImgUrl, 100);
            DbParamters.Add("ProjectSite", Item.ProjectSite, 100);
            DbParamters.Add("ProjectAddress", Item.ProjectAddress, 100);
            DbParamters.Add("Telephone", Item.Telephone, 50);
            DbParamters.Add("ProjectType", Item.ProjectType, 50);
            DbParamters.Add("OpeningTime", Item.OpeningTime, SqlDbType.DateTime);
            DbParamters.Add("DeliveryTime", Item.DeliveryTime, SqlDbType.DateTime);
            DbParamters.Add("AreaCovered", Item.AreaCovered, 50);
            DbParamters.Add("BuildArea", Item.BuildArea, 50);
            DbParamters.Add("PropertyForm", Item.PropertyForm, 50);
            DbParamters.Add("Developers", Item.Developers, 50);
            DbParamters.Add("ProjectNumber", Item.ProjectNumber, 50);
            DbParamters.Add("AreaRange", Item.AreaRange, 50);
            DbParamters.Add("ApartmentLayout", Item.ApartmentLayout, 200);
            DbParamters.Add("PriceRange", Item.PriceRange, 50);
            DbParamters.Add("ProjectFold", Item.ProjectFold, 50);
            DbParamters.Add("VolumeRate", Item.VolumeRate, 50);
            DbParamters.Add("GreenRate", Item.GreenRate, 50);
            DbParamters.Add("BuildingDensity", Item.BuildingDensity, 50);
            DbParamters.Add("ParkNum", Item.ParkNum, 50);
            DbParamters.Add("ProjectPrice", Item.ProjectPrice, 50);
            DbParamters.Add("SalesConditions", Item.SalesConditions, 50);
            DbParamters.Add("SalesTel", Item.SalesTel, 50);
            DbParamters.Add("ProjectMemo", Item.ProjectMemo, 500);
            DbParamters.Add("Longitude", Item.Longitude, SqlDbType.Decimal);
            DbParamters.Add("Latitude", Item.Latitude, SqlDbType.Decimal);
            DbParamters.Add("CommSupporting", Item.CommSupporting, 500);
            DbParamters.Add("TrafficSupporting", Item.TrafficSupporting, 500);
            DbParamters.Add("PeripherySupporting", Item.PeripherySupporting, 500);
            DbParamters.Add("DecorationSupporting", Item.DecorationSupporting, 500);
            return DbParamters;
		}

        	/// <summary>
		/// 过滤字段
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{
			StringBuilder WhereSql = new StringBuilder("");
            // A CPID of 0 adds no id condition; CPID 7 appends " And CPID='7'", and any SQLEx text
            // follows after it.
            if (mItem.CPID != 0)
            {
                WhereSql.Append(" And CPID='" + mItem.CPID.ToString() + "'");
            }
			// When CPID is 0 and SQLEx is null the result is an empty string.
			if(mItem.SQLEx != null) 
			{
				WhereSql.Append(mItem.SQLEx.ToString());
			}
            return WhereSql.ToString();
		}
	}
}
