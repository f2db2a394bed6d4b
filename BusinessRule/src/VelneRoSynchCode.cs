/*
 * Writes synchronisation codes back to the database, one method per record kind, covering
 * corporations, communities, customers, households, buildings, rooms, parking, meter results, fees
 * and related records. Each method binds a record ID and a code string typed as UniqueIdentifier,
 * runs the named stored procedure through DAccess.Excute, and then calls Dispose on the instance.
 * No method returns a value or checks how many rows changed.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using System.Data.SqlClient;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 同步信息

        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void System_Corp_UpdateSynchCode(long CorpSID, string CorpSynchCode)
        {
            // CorpSID is bound as BigInt and CorpSynchCode as UniqueIdentifier, so the string is
            // expected to hold GUID text; the names in ProcParamters match the Add calls in name
            // and order.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_System_Corp_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CorpSID,@CorpSynchCode";
            DbParam.Add("CorpSID", CorpSID, SqlDbType.BigInt);
            DbParam.Add("CorpSynchCode", CorpSynchCode, SqlDbType.UniqueIdentifier);
            // Excute runs the procedure without reading rows, so nothing comes back to this
            // method.
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void System_Community_UpdateSynchCode(string CommCode)
        {
            // Unlike its neighbours, this binds a single parameter, CommCode, as UniqueIdentifier,
            // with no record ID beside it, so which rows change is decided by the stored procedure
            // alone.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_System_Community_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommCode";
            DbParam.Add("CommCode", CommCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_Community_UpdateSynchCode(int CommID, string CommSynchCode)
        {
            // CommID is an int and is bound as SqlDbType.Int, the only key in this file not sent
            // as BigInt.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_Community_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@CommSynchCode";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("CommSynchCode", CommSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_CommunityInfo_UpdateSynchCode(long InfoID, string CommInfoSynchCode)
        {
            // InfoID keys the community info record, and its code goes in CommInfoSynchCode; both
            // names match the procedure's parameter list.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_CommunityInfo_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@InfoID,@CommInfoSynchCode";
            DbParam.Add("InfoID", InfoID, SqlDbType.BigInt);
            DbParam.Add("CommInfoSynchCode", CommInfoSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_Customer_UpdateSynchCode(long CustID, string CustSynchCode)
        {
            // Binds CustID as BigInt and CustSynchCode as UniqueIdentifier, in the same order that
            // ProcParamters lists them.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_Customer_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CustID,@CustSynchCode";
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("CustSynchCode", CustSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_Household_UpdateSynchCode(long HoldID, string HoldSynchCode)
        {
            // Household rows are keyed by HoldID. A code string that is not GUID text would not
            // fit the UniqueIdentifier type it is bound with.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_Household_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@HoldID,@HoldSynchCode";
            DbParam.Add("HoldID", HoldID, SqlDbType.BigInt);
            DbParam.Add("HoldSynchCode", HoldSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_Region_UpdateSynchCode(long RegionID, string RegionSynchCode)
        {
            // RegionID and RegionSynchCode are added in the order ProcParamters names them; adding
            // a parameter needs an entry in both places.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_Region_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@RegionID,@RegionSynchCode";
            DbParam.Add("RegionID", RegionID, SqlDbType.BigInt);
            DbParam.Add("RegionSynchCode", RegionSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_Building_UpdateSynchCode(long BuildID, string BuildSynchCode)
        {
            // BuildID and BuildSynchCode are the names the procedure receives, so renaming either
            // here also means renaming it in ProcParamters.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_Building_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@BuildID,@BuildSynchCode";
            DbParam.Add("BuildID", BuildID, SqlDbType.BigInt);
            DbParam.Add("BuildSynchCode", BuildSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_Room_UpdateSynchCode(long RoomID, string RoomSynchCode)
        {
            // Room codes follow the same two-parameter form: a BigInt RoomID and a
            // UniqueIdentifier RoomSynchCode.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_Room_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@RoomID,@RoomSynchCode";
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("RoomSynchCode", RoomSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_CustomerLive_UpdateSynchCode(long LiveID, string LiveSynchCode)
        {
            // LiveID is the key passed to the CustomerLive procedure, with LiveSynchCode bound as
            // UniqueIdentifier.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_CustomerLive_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@LiveID,@LiveSynchCode";
            DbParam.Add("LiveID", LiveID, SqlDbType.BigInt);
            DbParam.Add("LiveSynchCode", LiveSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_Carpark_UpdateSynchCode(long CarparkID, string CarparkSynchCode)
        {
            // CarparkID and the ParkID used below are separate keys sent to separate procedures,
            // Proc_HSPR_Carpark_UpdateSynchCode and Proc_HSPR_Parking_UpdateSynchCode.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_Carpark_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CarparkID,@CarparkSynchCode";
            DbParam.Add("CarparkID", CarparkID, SqlDbType.BigInt);
            DbParam.Add("CarparkSynchCode", CarparkSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_Parking_UpdateSynchCode(long ParkID, string ParkSynchCode)
        {
            // ParkSynchCode is bound as UniqueIdentifier, like every other code in this file.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_Parking_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@ParkID,@ParkSynchCode";
            DbParam.Add("ParkID", ParkID, SqlDbType.BigInt);
            DbParam.Add("ParkSynchCode", ParkSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_ParkingHand_UpdateSynchCode(long HandID, string HandSynchCode)
        {
            // HandID keys the ParkingHand procedure. The call returns nothing, and the instance is
            // disposed straight after Excute.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_ParkingHand_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@HandID,@HandSynchCode";
            DbParam.Add("HandID", HandID, SqlDbType.BigInt);
            DbParam.Add("HandSynchCode", HandSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_CustomerMeterResult_UpdateSynchCode(long RestID, string RestSynchCode)
        {
            // RestID and RestSynchCode go to the meter result procedure; the history method below
            // reuses the RestSynchCode name for its own code.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_CustomerMeterResult_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@RestID,@RestSynchCode";
            DbParam.Add("RestID", RestID, SqlDbType.BigInt);
            DbParam.Add("RestSynchCode", RestSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_CustomerMeterResultHis_UpdateSynchCode(long HisID, string RestSynchCode)
        {
            // The key here is HisID, but the code parameter keeps the name RestSynchCode, and
            // ProcParamters lists @HisID,@RestSynchCode, so those exact names must stay matched.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_CustomerMeterResultHis_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@HisID,@RestSynchCode";
            DbParam.Add("HisID", HisID, SqlDbType.BigInt);
            DbParam.Add("RestSynchCode", RestSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_Fees_UpdateSynchCode(long FeesID, string FeesSynchCode)
        {
            // FeesID is bound as BigInt; the fee detail method below sends its code under the same
            // FeesSynchCode name.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_Fees_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@FeesID,@FeesSynchCode";
            DbParam.Add("FeesID", FeesID, SqlDbType.BigInt);
            DbParam.Add("FeesSynchCode", FeesSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        public void HSPR_FeesDetail_UpdateSynchCode(long RecdID, string FeesSynchCode)
        {
            // Fee detail rows are keyed by RecdID, while the code parameter is named
            // FeesSynchCode, as in the fee method above; ProcParamters lists
            // @RecdID,@FeesSynchCode to match.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesDetail_UpdateSynchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@RecdID,@FeesSynchCode";
            DbParam.Add("RecdID", RecdID, SqlDbType.BigInt);
            DbParam.Add("FeesSynchCode", FeesSynchCode, SqlDbType.UniqueIdentifier);
            this.DAccess.Excute(DbParam);
            this.Dispose();
        }


        #endregion

    }
}
