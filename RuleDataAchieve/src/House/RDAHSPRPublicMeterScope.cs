/*
 * Turns one TbHSPRPublicMeterScope record into a DbParamters set for its stored procedures. A
 * caller fills Item, then calls SQLParamters with an operation. The switch picks the procedure
 * name and the list of names it receives, and for Filter GetFilterFields supplies the condition
 * text. All nine fields of Item are then added whatever the operation. Item is the only state, so
 * the values sent are whatever it holds at call time.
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
 public class RDAHSPRPublicMeterScope 
	    {
	        /// <summary>
	        /// Backing field of Item. GetFilterFields reads it directly, and the setter writes it,
	        /// so both see the same record.
	        /// </summary>
	        private TbHSPRPublicMeterScope mItem;
	        public RDAHSPRPublicMeterScope()
	        {
	            Item = new TbHSPRPublicMeterScope();
	        }

	        #region 获取字段
	        public TbHSPRPublicMeterScope Item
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
	                    dPar.CommandText = "Proc_HSPR_PublicMeterScope_Insert";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@ScopID,@MeterID,@RoomID,@CustID,@PoolType,@ShareRate,@HandID,@SelfUseRate,@CommonLayerRate";
	                    break;
	                case DbParamtersEnum.Update:
	                    dPar.CommandText = "Proc_HSPR_PublicMeterScope_Update";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@ScopID,@MeterID,@RoomID,@CustID,@PoolType,@ShareRate,@HandID,@SelfUseRate,@CommonLayerRate";
	                    break;
	                case DbParamtersEnum.Delete:
	                    dPar.CommandText = "Proc_HSPR_PublicMeterScope_Delete";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@ScopID";
	                    break;
	                case DbParamtersEnum.Filter:
	                    dPar.CommandText = "Proc_HSPR_PublicMeterScope_Filter";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@SQLEx";
	                    // Filter is the only case here that adds SQLEx, ahead of the field values.
	                    // It passes 1000 as the third argument where the field values pass a
	                    // SqlDbType.
	                    Fields = GetFilterFields();
	                    dPar.Add("SQLEx", Fields,1000);
	                    break;
	                    case DbParamtersEnum.UpdateState:
	                    break;
	            }
	            // Values are read from Item now, so set it before calling; a null Item throws a
	            // NullReferenceException on this first access.
	            dPar.Add("ScopID", Item.ScopID,SqlDbType.BigInt);
	            dPar.Add("MeterID", Item.MeterID,SqlDbType.BigInt);
	            dPar.Add("RoomID", Item.RoomID,SqlDbType.BigInt);
	            dPar.Add("CustID", Item.CustID,SqlDbType.BigInt);
	            dPar.Add("PoolType", Item.PoolType,SqlDbType.SmallInt);
	            dPar.Add("ShareRate", Item.ShareRate,SqlDbType.Decimal);
	            dPar.Add("HandID", Item.HandID,SqlDbType.BigInt);
	            dPar.Add("SelfUseRate", Item.SelfUseRate,SqlDbType.Decimal);
	            dPar.Add("CommonLayerRate", Item.CommonLayerRate,SqlDbType.Decimal);
	            return dPar;
	        }

	        private string GetFilterFields()
	        {
	            StringBuilder sbFields = new StringBuilder("");
	            if (mItem.ScopID != 0)
	            {
	                sbFields.Append(" And ScopID='" + mItem.ScopID.ToString() + "'");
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
