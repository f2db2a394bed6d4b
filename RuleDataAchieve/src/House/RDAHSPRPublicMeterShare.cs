/*
 * Turns one TbHSPRPublicMeterShare record into a DbParamters set for its stored procedures. The
 * caller sets Item and calls SQLParamters with an operation. The switch chooses the procedure and
 * the names it receives, Filter adds condition text from GetFilterFields, and the thirteen fields
 * of Item are added afterwards for every operation. Only Item carries state, so its values at call
 * time are what get sent.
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
 public class RDAHSPRPublicMeterShare 
	    {
	        /// <summary>
	        /// Backing field of Item; GetFilterFields reads it directly rather than through the
	        /// property.
	        /// </summary>
	        private TbHSPRPublicMeterShare mItem;
	        public RDAHSPRPublicMeterShare()
	        {
	            Item = new TbHSPRPublicMeterShare();
	        }

	        #region 获取字段
	        public TbHSPRPublicMeterShare Item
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
	                    dPar.CommandText = "Proc_HSPR_PublicMeterShare_Insert";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@ShareID,@CommID,@MeterID,@RoomID,@CustID,@PoolType,@CreYear,@CreMonth,@GrossNum,@BaseNum,@GrossAmount,@ShareAmount,@ModifyAmount";
	                    break;
	                case DbParamtersEnum.Update:
	                    dPar.CommandText = "Proc_HSPR_PublicMeterShare_Update";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@ShareID,@CommID,@MeterID,@RoomID,@CustID,@PoolType,@CreYear,@CreMonth,@GrossNum,@BaseNum,@GrossAmount,@ShareAmount,@ModifyAmount";
	                    break;
	                case DbParamtersEnum.Delete:
	                    dPar.CommandText = "Proc_HSPR_PublicMeterShare_Delete";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@ShareID";
	                    break;
	                case DbParamtersEnum.Filter:
	                    dPar.CommandText = "Proc_HSPR_PublicMeterShare_Filter";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@SQLEx";
	                    // Condition text is built from Item before any field value is added, and
	                    // goes in as SQLEx with 1000 as its third argument.
	                    Fields = GetFilterFields();
	                    dPar.Add("SQLEx", Fields,1000);
	                    break;
	                    case DbParamtersEnum.UpdateState:
	                    break;
	            }
	            // Every value comes from the current Item, so a null Item throws a
	            // NullReferenceException here. ShareID, MeterID, RoomID and CustID go as BigInt,
	            // CommID as Int, and PoolType as SmallInt.
	            dPar.Add("ShareID", Item.ShareID,SqlDbType.BigInt);
	            dPar.Add("CommID", Item.CommID,SqlDbType.Int);
	            dPar.Add("MeterID", Item.MeterID,SqlDbType.BigInt);
	            dPar.Add("RoomID", Item.RoomID,SqlDbType.BigInt);
	            dPar.Add("CustID", Item.CustID,SqlDbType.BigInt);
	            dPar.Add("PoolType", Item.PoolType,SqlDbType.SmallInt);
	            // CreYear and CreMonth are sent as two separate Int values rather than as one
	            // date.
	            dPar.Add("CreYear", Item.CreYear,SqlDbType.Int);
	            dPar.Add("CreMonth", Item.CreMonth,SqlDbType.Int);
	            dPar.Add("GrossNum", Item.GrossNum,SqlDbType.Decimal);
	            dPar.Add("BaseNum", Item.BaseNum,SqlDbType.Decimal);
	            dPar.Add("GrossAmount", Item.GrossAmount,SqlDbType.Decimal);
	            dPar.Add("ShareAmount", Item.ShareAmount,SqlDbType.Decimal);
	            dPar.Add("ModifyAmount", Item.ModifyAmount,SqlDbType.Decimal);
	            return dPar;
	        }

	        private string GetFilterFields()
	        {
	            StringBuilder sbFields = new StringBuilder("");
	            if (mItem.ShareID != 0)
	            {
	                sbFields.Append(" And ShareID='" + mItem.ShareID.ToString() + "'");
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
