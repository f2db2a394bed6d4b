/*
 * Maps one TbHSPRRoom record to DbParamters for the room stored procedures. These cover create,
 * edit, state change, delete, filtering, and number and sign lookups keyed by building, unit and
 * floor numbers. The caller sets Item and calls SQLParamters with an operation. The switch chooses
 * the procedure and the list of names it receives, and GetFilterFields builds condition text for
 * Filter and GetMaxNum. All fields of Item are added afterwards whatever the operation, and only
 * Item carries state between calls.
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
 public class RDAHSPRRoom 
	    {
	        /// <summary>
	        /// Backing field of Item; GetFilterFields reads it directly, while SQLParamters goes
	        /// through the property.
	        /// </summary>
	        private TbHSPRRoom mItem;
	        public RDAHSPRRoom()
	        {
	            Item = new TbHSPRRoom();
	        }

	        #region 获取字段
	        public TbHSPRRoom Item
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
	                    dPar.CommandText = "Proc_HSPR_Room_Insert";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@RoomID,@CommID,@RoomSign,@RoomName,@RegionSNum,@BuildSNum,@UnitSNum,@FloorSNum,@RoomSNum,@UnitName,@FloorName,@RoomModel,@RoomType,@PropertyRights,@RoomTowards,@BuildArea,@CalcArea,@InteriorArea,@CommonArea,@CommonLobbyArea,@CommonLayerArea,@RightsSign,@PropertyUses,@RoomState,@ChargeTypeID,@UsesState,@FloorHeight,@BuildStructure,@PoolRatio,@BearParameters,@Renovation,@Configuration,@Advertising,@IsDelete,@IsSplitUnite,@GardenArea,@PropertyArea,@AreaType,@YardArea,@BedTypeID,@UseType,@getHouseStartDate,@getHouseEndDate,@SaleState,@PayState,@ContSubDate,@TakeOverDate,@ActualSubDate,@FittingTime,@StayTime,@PayBeginDate,@ContractSign,@PayDateChangeMemo,@ConstUnitName,@LiveStates,@ProjectProperty";
	                    break;
	                case DbParamtersEnum.Update:
	                    dPar.CommandText = "Proc_HSPR_Room_Update";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    // Update's list also names @UserCode, which Insert's list leaves out; its
	                    // value comes from Item.UserCode added below.
	                    dPar.ProcParamters = "@RoomID,@CommID,@RoomSign,@RoomName,@RegionSNum,@BuildSNum,@UnitSNum,@FloorSNum,@RoomSNum,@UnitName,@FloorName,@RoomModel,@RoomType,@PropertyRights,@RoomTowards,@BuildArea,@CalcArea,@InteriorArea,@CommonArea,@CommonLobbyArea,@CommonLayerArea,@RightsSign,@PropertyUses,@RoomState,@ChargeTypeID,@UsesState,@FloorHeight,@BuildStructure,@PoolRatio,@BearParameters,@Renovation,@Configuration,@Advertising,@IsDelete,@IsSplitUnite,@GardenArea,@PropertyArea,@AreaType,@YardArea,@BedTypeID,@UseType,@getHouseStartDate,@getHouseEndDate,@SaleState,@PayState,@ContSubDate,@TakeOverDate,@ActualSubDate,@FittingTime,@StayTime,@PayBeginDate,@ContractSign,@PayDateChangeMemo,@UserCode,@ConstUnitName,@LiveStates,@ProjectProperty";
	                    break;
	                case DbParamtersEnum.UpdateState:
	                    dPar.CommandText = "Proc_HSPR_Room_UpdateState";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    // UpdateState names only the room, its CommID and LiveStates, so other
	                    // fields of Item need not be filled for it.
	                    dPar.ProcParamters = "@RoomID,@CommID,@LiveStates";
	                    break;
	                case DbParamtersEnum.Delete:
	                    dPar.CommandText = "Proc_HSPR_Room_Delete";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    // Delete names DelUser and DelDate besides RoomID, so both must be set on
	                    // Item before this operation is requested.
	                    dPar.ProcParamters = "@RoomID,@DelUser,@DelDate";
	                    break;
	                case DbParamtersEnum.Filter:
	                    dPar.CommandText = "Proc_HSPR_Room_Filter";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@SQLEx";
	                    Fields = GetFilterFields();
	                    // Filter passes 4000 as the third argument for SQLEx, while GetMaxNum
	                    // below passes 1000 for the same text.
	                    dPar.Add("SQLEx", Fields,4000);
	                    break;
	                case DbParamtersEnum.GetMaxNum:
	                    dPar.CommandText = "Proc_HSPR_Room_GetMaxNum";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    // GetMaxNum names @CommID with the same condition text Filter builds, so a
	                    // nonzero RoomID or any SQLEx narrows it too.
	                    dPar.ProcParamters = "@CommID,@SQLEx";
	                    Fields = GetFilterFields();
	                    dPar.Add("SQLEx", Fields,1000);
	                    break;
	                case DbParamtersEnum.GetSNum:
	                    dPar.CommandText = "Proc_HSPR_Room_GetSNum";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    // GetSNum and CheckSNum send RoomID, CommID and the building, unit and
	                    // floor numbers of Item; CheckSNum also names @RoomSNum.
	                    dPar.ProcParamters = "@RoomID,@CommID,@BuildSNum,@UnitSNum,@FloorSNum";
	                    break;
	                case DbParamtersEnum.CheckSNum:
	                    dPar.CommandText = "Proc_HSPR_Room_CheckSNum";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    // CheckSNum adds @RoomSNum to the GetSNum list, so RoomSNum on Item is the
	                    // extra value it is given.
	                    dPar.ProcParamters = "@RoomID,@CommID,@BuildSNum,@UnitSNum,@FloorSNum,@RoomSNum";
	                    break;
	                case DbParamtersEnum.CheckSign:
	                    // CheckSign names the building, unit and floor numbers within CommID
	                    // together with RoomSign.
	                    dPar.CommandText = "Proc_HSPR_Room_CheckSign";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@CommID,@BuildSNum,@UnitSNum,@FloorSNum,@RoomSign,";
	                    break;
	                // GetFloorSNum, FloorFilter and UnitFilterAll name the same three parameters.
	                // FloorFilterAll adds @FloorSNum to them, and UnitFilter leaves out @UnitSNum.
	                case DbParamtersEnum.GetFloorSNum :
	                    dPar.CommandText = "Proc_HSPR_Room_GetFloorSNum";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@CommID,@BuildSNum,@UnitSNum";
	                    break;
	                case DbParamtersEnum.FloorFilter :
	                    dPar.CommandText = "Proc_HSPR_Room_FloorFilter";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@CommID,@BuildSNum,@UnitSNum";
	                    break;
	                case DbParamtersEnum.UnitFilter :
	                    dPar.CommandText = "Proc_HSPR_Room_UnitFilter";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@CommID,@BuildSNum";
	                    break;
	                case DbParamtersEnum.FloorFilterAll :
	                    dPar.CommandText = "Proc_HSPR_Room_FloorFilterAll";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@CommID,@BuildSNum,@UnitSNum,@FloorSNum";
	                    break;
	                case DbParamtersEnum.UnitFilterAll :
	                    dPar.CommandText = "Proc_HSPR_Room_UnitFilterAll";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@CommID,@BuildSNum,@UnitSNum";
	                    break;
	                case DbParamtersEnum.GetMaxNumComm:
	                    break;
	                case DbParamtersEnum.GetMaxNumCorp:
	                    break;
	                case DbParamtersEnum.GetOrderID :
	                    break;
	            }
	            // Added from the current Item for every operation; a null Item throws a
	            // NullReferenceException here. BuildSNum and RegionSNum go as Int, but UnitSNum,
	            // FloorSNum and RoomSNum go as VarChar.
	            dPar.Add("RoomID", Item.RoomID,SqlDbType.BigInt);
	            dPar.Add("CommID", Item.CommID,SqlDbType.Int);
	            dPar.Add("RoomSign", Item.RoomSign,SqlDbType.NVarChar);
	            dPar.Add("RoomName", Item.RoomName,SqlDbType.NVarChar);
	            dPar.Add("RegionSNum", Item.RegionSNum,SqlDbType.Int);
	            dPar.Add("BuildSNum", Item.BuildSNum,SqlDbType.Int);
	            dPar.Add("UnitSNum", Item.UnitSNum,SqlDbType.VarChar);
	            dPar.Add("FloorSNum", Item.FloorSNum,SqlDbType.VarChar);
	            dPar.Add("RoomSNum", Item.RoomSNum,SqlDbType.VarChar);
	            dPar.Add("UnitName", Item.UnitName,SqlDbType.NVarChar);
	            dPar.Add("FloorName", Item.FloorName,SqlDbType.NVarChar);
	            dPar.Add("RoomModel", Item.RoomModel,SqlDbType.NVarChar);
	            dPar.Add("RoomType", Item.RoomType,SqlDbType.NVarChar);
	            dPar.Add("PropertyRights", Item.PropertyRights,SqlDbType.NVarChar);
	            dPar.Add("RoomTowards", Item.RoomTowards,SqlDbType.NVarChar);
	            // Area values all go as Decimal, and the state and flag fields such as UsesState,
	            // IsDelete and AreaType go as SmallInt.
	            dPar.Add("BuildArea", Item.BuildArea,SqlDbType.Decimal);
	            dPar.Add("CalcArea", Item.CalcArea,SqlDbType.Decimal);
	            dPar.Add("InteriorArea", Item.InteriorArea,SqlDbType.Decimal);
	            dPar.Add("CommonArea", Item.CommonArea,SqlDbType.Decimal);
	            dPar.Add("CommonLobbyArea", Item.CommonLobbyArea,SqlDbType.Decimal);
	            dPar.Add("CommonLayerArea", Item.CommonLayerArea,SqlDbType.Decimal);
	            dPar.Add("RightsSign", Item.RightsSign,SqlDbType.NVarChar);
	            dPar.Add("PropertyUses", Item.PropertyUses,SqlDbType.NVarChar);
	            dPar.Add("RoomState", Item.RoomState,SqlDbType.Int);
	            dPar.Add("ChargeTypeID", Item.ChargeTypeID,SqlDbType.BigInt);
	            dPar.Add("UsesState", Item.UsesState,SqlDbType.SmallInt);
	            dPar.Add("FloorHeight", Item.FloorHeight,SqlDbType.NVarChar);
	            dPar.Add("BuildStructure", Item.BuildStructure,SqlDbType.NVarChar);
	            dPar.Add("PoolRatio", Item.PoolRatio,SqlDbType.Decimal);
	            dPar.Add("BearParameters", Item.BearParameters,SqlDbType.NVarChar);
	            dPar.Add("Renovation", Item.Renovation,SqlDbType.NVarChar);
	            dPar.Add("Configuration", Item.Configuration,SqlDbType.NVarChar);
	            dPar.Add("Advertising", Item.Advertising,SqlDbType.NVarChar);
	            dPar.Add("IsDelete", Item.IsDelete,SqlDbType.SmallInt);
	            // UserCode is added for every Type but named only in Update's list.
	            dPar.Add("UserCode", Item.UserCode,SqlDbType.NVarChar);
	            dPar.Add("IsSplitUnite", Item.IsSplitUnite,SqlDbType.SmallInt);
	            dPar.Add("GardenArea", Item.GardenArea,SqlDbType.Decimal);
	            dPar.Add("PropertyArea", Item.PropertyArea,SqlDbType.Decimal);
	            dPar.Add("AreaType", Item.AreaType,SqlDbType.SmallInt);
	            dPar.Add("YardArea", Item.YardArea,SqlDbType.Decimal);
	            // DelUser and DelDate are added for every Type but named only by Delete.
	            dPar.Add("DelUser", Item.DelUser,SqlDbType.NVarChar);
	            dPar.Add("DelDate", Item.DelDate,SqlDbType.DateTime);
	            dPar.Add("BedTypeID", Item.BedTypeID,SqlDbType.BigInt);
	            dPar.Add("UseType", Item.UseType,SqlDbType.SmallInt);
	            // From here the dates use SqlDbType.DateTime, while the memo and sign fields use
	            // NVarChar.
	            dPar.Add("getHouseStartDate", Item.getHouseStartDate,SqlDbType.DateTime);
	            dPar.Add("getHouseEndDate", Item.getHouseEndDate,SqlDbType.DateTime);
	            dPar.Add("SaleState", Item.SaleState,SqlDbType.NVarChar);
	            dPar.Add("PayState", Item.PayState,SqlDbType.SmallInt);
	            dPar.Add("ContSubDate", Item.ContSubDate,SqlDbType.DateTime);
	            dPar.Add("TakeOverDate", Item.TakeOverDate,SqlDbType.DateTime);
	            dPar.Add("ActualSubDate", Item.ActualSubDate,SqlDbType.DateTime);
	            dPar.Add("FittingTime", Item.FittingTime,SqlDbType.DateTime);
	            dPar.Add("StayTime", Item.StayTime,SqlDbType.DateTime);
	            dPar.Add("PayBeginDate", Item.PayBeginDate,SqlDbType.DateTime);
	            dPar.Add("ContractSign", Item.ContractSign,SqlDbType.NVarChar);
	            dPar.Add("PayDateChangeMemo", Item.PayDateChangeMemo,SqlDbType.NVarChar);
	            dPar.Add("ConstUnitName", Item.ConstUnitName,SqlDbType.NVarChar);
	            dPar.Add("LiveStates", Item.LiveStates,SqlDbType.NVarChar);
	            dPar.Add("ProjectProperty", Item.ProjectProperty,SqlDbType.NVarChar);
	            return dPar;
	        }

	        private string GetFilterFields()
	        {
	            StringBuilder sbFields = new StringBuilder("");
	            if (mItem.RoomID != 0)
	            {
	              sbFields.Append(" And RoomID= " +mItem.RoomID.ToString()+" ");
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
