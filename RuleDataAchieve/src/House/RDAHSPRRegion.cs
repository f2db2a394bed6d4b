/*
 * Turns one TbHSPRRegion record into a DbParamters set for the region stored procedures. Besides
 * insert, update, delete and filter, it covers a number lookup and a maximum-number query. The
 * caller sets Item and calls SQLParamters. The switch chooses the procedure and its names, Filter
 * and GetMaxNum both take condition text from GetFilterFields, and the four fields of Item are
 * then added for every operation.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.House;
namespace RuleDataAchieve.House
{
 public class RDAHSPRRegion 
	    {
	        /// <summary>
	        /// Backing field of Item, read directly by GetFilterFields.
	        /// </summary>
	        private TbHSPRRegion mItem;
	        public RDAHSPRRegion()
	        {
	            Item = new TbHSPRRegion();
	        }

	        #region 获取字段
	        public TbHSPRRegion Item
	        {
	            get { return mItem; }
	            set { mItem = value; }
	        }

	        public DbParamters SQLParamters(DbParamtersEnum Type)
	        {
	            StringBuilder sb = new StringBuilder("");
	            DbParamters dPar = new DbParamters();
	            string Fields = "";
	            switch (Type)
	            {
	                case DbParamtersEnum.Insert:
	                    dPar.CommandText = "Proc_HSPR_Region_Insert";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@RegionID,@CommID,@RegionName,@RegionSNum";
	                    break;
	                case DbParamtersEnum.Update:
	                    dPar.CommandText = "Proc_HSPR_Region_Update";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@RegionID,@CommID,@RegionName,@RegionSNum";
	                    break;
	                case DbParamtersEnum.Delete:
	                    dPar.CommandText = "Proc_HSPR_Region_Delete";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@RegionID";
	                    break;
	                case DbParamtersEnum.Filter:
	                    dPar.CommandText = "Proc_HSPR_Region_Filter";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@SQLEx";
	                    Fields = GetFilterFields();
	                    dPar.Add("SQLEx", Fields,1000);
	                    break;
	                case DbParamtersEnum.GetSNum:
	                    // GetSNum sends only @CommID, so only Item.CommID matters for it.
	                    dPar.CommandText = "Proc_HSPR_Region_GetSNum";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@CommID";
	                    break;
	                case DbParamtersEnum.GetMaxNum:
	                    // GetMaxNum names @CommID together with the same condition text Filter
	                    // would build, so it can be narrowed by RegionID or SQLEx.
	                    dPar.CommandText = "Proc_HSPR_Region_GetMaxNum";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@CommID,@SQLEx";
	                    Fields = GetFilterFields();
	                    dPar.Add("SQLEx", Fields,1000);
	                    break;
	            }
	            // Added from the current Item for every operation. RegionName passes 20 as its
	            // third argument, as the other string fields in these files do, while the other
	            // fields pass a SqlDbType.
	            dPar.Add("RegionID", Item.RegionID,SqlDbType.BigInt);
	            dPar.Add("CommID", Item.CommID,SqlDbType.Int);
	            dPar.Add("RegionName", Item.RegionName,20);
	            dPar.Add("RegionSNum", Item.RegionSNum,SqlDbType.Int);
	            return dPar;
	        }

	        private string GetFilterFields()
	        {
	            StringBuilder sbFields = new StringBuilder("");
	            if (mItem.RegionID != 0)
	            {
	                sbFields.Append(" And RegionID='" + mItem.RegionID.ToString() + "'");
	            }

	            if (mItem.SQLEx != null)
	            {
	                sbFields.Append(mItem.SQLEx.ToString());
	            }
	            return sbFields.ToString();
	        }
	        #endregion
	    }
	}
