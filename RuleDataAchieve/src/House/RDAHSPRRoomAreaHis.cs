/*
 * Turns one TbHSPRRoomAreaHis record into a DbParamters set for its stored procedures. Each record
 * holds a room's area type and its building, interior, common and garden areas before and after a
 * change, with the change date and UserCode. The caller sets Item and calls SQLParamters. The
 * switch chooses the procedure and its names, Filter and GetMaxNum take condition text from
 * GetFilterFields, and all fifteen fields of Item are added afterwards for every operation.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using KernelDev;
using KernelDev.DataAccess;
using System.Data;

using DBComTables;
using DBComTables.House;

namespace RuleDataAchieve.House
{
 public class RDAHSPRRoomAreaHis 
	    {
	        /// <summary>
	        /// Backing field of Item; GetFilterFields reads it directly.
	        /// </summary>
	        private TbHSPRRoomAreaHis mItem;
	        public RDAHSPRRoomAreaHis()
	        {
	            Item = new TbHSPRRoomAreaHis();
	        }

	        #region 获取字段
	        public TbHSPRRoomAreaHis Item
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
	                    dPar.CommandText = "Proc_HSPR_RoomAreaHis_Insert";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@AreaChangeID,@CommID,@RoomID,@OldAreaType,@AreaType,@OldBuildArea,@NewBuildArea,@OldInteriorArea,@NewInteriorArea,@OldCommonArea,@NewCommonArea,@OldGardenArea,@NewGardenArea,@ChangeDate,@UserCode";
	                    break;
	                case DbParamtersEnum.Update:
	                    dPar.CommandText = "Proc_HSPR_RoomAreaHis_Update";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@AreaChangeID,@CommID,@RoomID,@OldAreaType,@AreaType,@OldBuildArea,@NewBuildArea,@OldInteriorArea,@NewInteriorArea,@OldCommonArea,@NewCommonArea,@OldGardenArea,@NewGardenArea,@ChangeDate,@UserCode";
	                    break;
	                case DbParamtersEnum.Delete:
	                    dPar.CommandText = "Proc_HSPR_RoomAreaHis_Delete";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@AreaChangeID";
	                    break;
	                case DbParamtersEnum.Filter:
	                    dPar.CommandText = "Proc_HSPR_RoomAreaHis_Filter";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@SQLEx";
	                    Fields = GetFilterFields();
	                    // The condition text is added as SQLEx before any field value, with 1000
	                    // as the third argument.
	                    dPar.Add("SQLEx", Fields,1000);
	                    break;
	                case DbParamtersEnum.GetMaxNum:
	                    // GetMaxNum names @CommID plus the same condition text Filter builds, so
	                    // AreaChangeID or SQLEx on Item narrows it as well.
	                    dPar.CommandText = "Proc_HSPR_RoomAreaHis_GetMaxNum";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@CommID,@SQLEx";
	                    Fields = GetFilterFields();
	                    dPar.Add("SQLEx", Fields,1000);
	                    break;
	                    case DbParamtersEnum.UpdateState:
	                    break;
	            }
	            // Values come from the current Item, and a null Item throws a
	            // NullReferenceException here. AreaChangeID and RoomID go as BigInt, CommID as
	            // Int, and the two area types as SmallInt.
	            dPar.Add("AreaChangeID", Item.AreaChangeID,SqlDbType.BigInt);
	            dPar.Add("CommID", Item.CommID,SqlDbType.Int);
	            dPar.Add("RoomID", Item.RoomID,SqlDbType.BigInt);
	            dPar.Add("OldAreaType", Item.OldAreaType,SqlDbType.SmallInt);
	            dPar.Add("AreaType", Item.AreaType,SqlDbType.SmallInt);
	            // Each area is sent as an Old and New pair of Decimal values, so both halves of
	            // every pair should be filled for an insert or update.
	            dPar.Add("OldBuildArea", Item.OldBuildArea,SqlDbType.Decimal);
	            dPar.Add("NewBuildArea", Item.NewBuildArea,SqlDbType.Decimal);
	            dPar.Add("OldInteriorArea", Item.OldInteriorArea,SqlDbType.Decimal);
	            dPar.Add("NewInteriorArea", Item.NewInteriorArea,SqlDbType.Decimal);
	            dPar.Add("OldCommonArea", Item.OldCommonArea,SqlDbType.Decimal);
	            dPar.Add("NewCommonArea", Item.NewCommonArea,SqlDbType.Decimal);
	            dPar.Add("OldGardenArea", Item.OldGardenArea,SqlDbType.Decimal);
	            dPar.Add("NewGardenArea", Item.NewGardenArea,SqlDbType.Decimal);
	            dPar.Add("ChangeDate", Item.ChangeDate,SqlDbType.DateTime);
	            // UserCode passes 20 as its third argument rather than a SqlDbType.
	            dPar.Add("UserCode", Item.UserCode,20);
	            return dPar;
	        }
	        private string GetFilterFields()
	        {
	            StringBuilder sbFields = new StringBuilder("");
	            if (mItem.AreaChangeID != 0)
	            {
	                sbFields.Append(" And AreaChangeID='" + mItem.AreaChangeID.ToString() + "'");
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
