/*
 * Room-level operations, each building a DbParamters for one stored procedure or paged view and
 * running it through DAccess. There are two spreadsheet import paths that send one room's fields
 * per call, six delete checks that reduce "the procedure returned any row" to false, tree and
 * analysis queries, a room-name update, and three pagers over different views. No method keeps
 * data between calls; each creates its own parameter object. All except the pagers call
 * this.Dispose after the database call, and the pagers return the GetProcCutPages result directly.
 * No method here combines the delete checks, so a caller must run and weigh each one it needs.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.House;
using DBComTables.House;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 功能函数
        /// <summary>
        /// 实部测绘数据-数据导入接口
        /// </summary>
        /// <param name="RoomName"></param>
        /// <param name="RegionName"></param>
        /// <param name="PropertyRights"></param>
        /// <param name="UsesStateName"></param>
        /// <param name="RoomModel"></param>
        /// <param name="AreaType"></param>
        /// <param name="BuildArea"></param>
        /// <param name="InteriorArea"></param>
        /// <param name="CommonArea"></param>
        /// <param name="GardenArea"></param>
        /// <param name="YardArea"></param>
        public void HSPR_Room_InputExcel(int CommID, string BuildName, string RoomSign,
            string RoomName, int UnitSNum, int FloorSNum, int RoomSNum,
            string RegionName, string PropertyRights, string PropertyUses,
            string UsesStateName, string RoomModel, int AreaType,
              decimal BuildArea, decimal InteriorArea, decimal CommonArea,
            decimal GardenArea, decimal YardArea)
        {
            // One call imports a single row; nothing is returned, so any rejection by the
            // procedure surfaces only as whatever DAccess.Excute does.
            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_Room_InputExcel"; ;
            SQLParamters.CommandType = CommandType.StoredProcedure;
            // The name list holds the same eighteen parameters, in the same order, as the Add
            // calls that follow.
            SQLParamters.ProcParamters = "@CommID,@BuildName,@RoomSign,@RoomName,@UnitSNum,@FloorSNum,@RoomSNum," +
                "@RegionName,@PropertyRights,@PropertyUses,@UsesStateName,@RoomModel,@AreaType,@BuildArea,@InteriorArea,@CommonArea," +
                "@GardenArea,@YardArea";
            SQLParamters.Add("CommID", CommID, SqlDbType.Int);
            // Text values in this import are added with a length instead of an SqlDbType: 20 for
            // most of them, and 200 for RoomSign.
            SQLParamters.Add("BuildName", BuildName, 20);
            SQLParamters.Add("RoomSign", RoomSign, 200);
            SQLParamters.Add("RoomName", RoomName, 20);
            SQLParamters.Add("UnitSNum", UnitSNum, SqlDbType.Int);
            SQLParamters.Add("FloorSNum", FloorSNum, SqlDbType.Int);
            SQLParamters.Add("RoomSNum", RoomSNum, SqlDbType.Int);
            SQLParamters.Add("RegionName",RegionName, 20);
            SQLParamters.Add("PropertyRights",PropertyRights, 20);
            SQLParamters.Add("PropertyUses", PropertyUses, 20);
            SQLParamters.Add("UsesStateName", UsesStateName, 20);
            SQLParamters.Add("RoomModel", RoomModel, 20);
            // AreaType travels as an int in this import, whereas HSPR_Room_NewInputExcel sends it
            // as NVarChar text.
            SQLParamters.Add("AreaType", AreaType, SqlDbType.Int);
            // The five area figures are all sent as Decimal, in the order building, interior,
            // common, garden and yard.
            SQLParamters.Add("BuildArea", BuildArea, SqlDbType.Decimal);
            SQLParamters.Add("InteriorArea", InteriorArea, SqlDbType.Decimal);
            SQLParamters.Add("CommonArea", CommonArea, SqlDbType.Decimal);
            SQLParamters.Add("GardenArea", GardenArea, SqlDbType.Decimal);
            SQLParamters.Add("YardArea", YardArea, SqlDbType.Decimal);
            DAccess.Excute(SQLParamters);
            this.Dispose();
        }
        #endregion
        #region 操作------物业项目的删除判断
        /// <summary>
        /// 物业资料的删除判断------费用 
        /// </summary>
        /// <param name="RoomID"></param>
        /// <returns></returns>
        public bool HSPR_Room_CheckDel_Fees(long RoomID)
        {
            // Starts as true, so an empty result means nothing blocks deleting the room.
            bool canDelete = true;
            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_Room_CheckDel_Fees";
            SQLParamters.CommandType = CommandType.StoredProcedure;
            SQLParamters.ProcParamters = "@RoomID";
            SQLParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            //执行
            DataTable DT = DAccess.DataTable(SQLParamters);
            // Any row at all, one or many, turns the answer to false; the row contents are never
            // read.
            if (DT.Rows.Count > 0)
            {
                canDelete = false;//满足则不能删除
            }
            this.Dispose();
            return canDelete;
        }
        /// <summary>
        /// 物业资料的删除判断------锁房
        /// </summary>
        /// <param name="RoomID"></param>
        /// <returns></returns>
        public bool HSPR_Room_CheckDel_Lock(long RoomID)
        {
            // Same rule as the fee check: the lock procedure returning any row for this RoomID
            // means the room may not be deleted.
            bool canDelete = true;

            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_Room_CheckDel_Lock";
            SQLParamters.CommandType = CommandType.StoredProcedure;
            SQLParamters.ProcParamters = "@RoomID";
            SQLParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            //执行
            DataTable DT = DAccess.DataTable(SQLParamters);
            if (DT.Rows.Count > 0)
            {
                canDelete = false;//满足则不能删除
            }
            this.Dispose();
            return canDelete;
        }
        /// <summary>
        /// 物业资料的删除判断------客户 
        /// </summary>
        /// <param name="RoomID"></param>
        /// <returns></returns>
        public bool HSPR_Room_CheckDel_Customer(long RoomID)
        {
            // Customer check: a non-empty result for the RoomID gives false, and an empty one
            // gives true.
            bool canDelete = true;

            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_Room_CheckDel_Customer";
            SQLParamters.CommandType = CommandType.StoredProcedure;
            SQLParamters.ProcParamters = "@RoomID";
            SQLParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            //执行
            DataTable DT = DAccess.DataTable(SQLParamters);
            if (DT.Rows.Count > 0)
            {
                canDelete = false;//满足则不能删除
            }
            this.Dispose();
            return canDelete;
        }
        /// <summary>
        /// 物业资料的删除判断------租约
        /// </summary>
        /// <param name="RoomID"></param>
        /// <returns></returns>
        public bool HSPR_Room_CheckDel_Relet(long RoomID)
        {
            // Lease-renewal check under the same rule, keyed by the same BigInt RoomID.
            bool canDelete = true;

            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_Room_CheckDel_Relet";
            SQLParamters.CommandType = CommandType.StoredProcedure;
            SQLParamters.ProcParamters = "@RoomID";
            SQLParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            //执行
            DataTable DT = DAccess.DataTable(SQLParamters);
            if (DT.Rows.Count > 0)
            {
                canDelete = false;//满足则不能删除
            }
            this.Dispose();
            return canDelete;
        }
        /// <summary>
        /// 房屋合同资料的删除判断------存在费用单
        /// </summary>
        /// <param name="ContID"></param>
        /// <returns></returns>
        public bool HSPR_Contract_CheckDel_Fee(long ContID)
        {
            // This check is keyed by a contract ID rather than a room ID; its procedure name reads
            // CheckFee, without the Del part the method name carries.
            bool canDelete = true;

            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_Contract_CheckFee";
            SQLParamters.CommandType = CommandType.StoredProcedure;
            SQLParamters.ProcParamters = "@ContID";
            SQLParamters.Add("ContID", ContID, SqlDbType.BigInt);
            //执行
            DataTable DT = DAccess.DataTable(SQLParamters);
            if (DT.Rows.Count > 0)
            {
                canDelete = false;//满足则不能删除
            }
            this.Dispose();
            return canDelete;
        }
        /// <summary>
        /// 租约合同资料的删除判断------存在费用单
        /// </summary>
        /// <param name="LeaseContID"></param>
        /// <returns></returns>
        public bool HSPR_LeaseContract_CheckDel_Fee(long LeaseContID)
        {
            // Lease contracts use their own ID and procedure, under the same rule: any returned
            // row means false.
            bool canDelete = true;

            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_LeaseContract_CheckFee";
            SQLParamters.CommandType = CommandType.StoredProcedure;
            SQLParamters.ProcParamters = "@LeaseContID";
            SQLParamters.Add("LeaseContID", LeaseContID, SqlDbType.BigInt);
            //执行
            DataTable DT = DAccess.DataTable(SQLParamters);
            if (DT.Rows.Count > 0)
            {
                canDelete = false;//满足则不能删除
            }
            this.Dispose();
            return canDelete;
        }
        #endregion

        #region 操作------物业资料  绑定按栋统计
        /// <summary>
        /// 物业资料  绑定-按栋统计
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="BuildSNum">栋座编码</param>
        /// <param name="PropertyRights">产权状况 ""</param>
        /// <returns></returns>
        public DataTable Proc_HSPR_Room_AnalyseFilter(int CommID, int BuildSNum,
            string PropertyRights)
        {
            // The method name repeats the procedure name, unlike the HSPR_ prefix used elsewhere
            // in this class.
            DbParamters SQLParamters = new DbParamters();

            SQLParamters.CommandText = "Proc_HSPR_Room_AnalyseFilter";
            SQLParamters.CommandType = CommandType.StoredProcedure;
            SQLParamters.ProcParamters = "@CommID,@BuildSNum,@PropertyRights";

            SQLParamters.Add("CommID", CommID, SqlDbType.Int);
            // BuildSNum selects the building to analyse within the CommID project.
            SQLParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            // PropertyRights is sent with length 50; the doc comment shows an empty string as an
            // allowed value.
            SQLParamters.Add("PropertyRights", PropertyRights, 50);
            
            //执行
            DataTable DT = DAccess.DataTable(SQLParamters);
            this.Dispose();
            return DT;
        }
        #endregion


        #region 操作------物业非标准化资料条件扩充
        /// <summary>
        /// 功能函数:插入房屋非标准化数据,2007-8/7
        /// </summary>
        public void HSPR_Room_NewInputExcel(
            int CommID,
            string RegionSNum,
            string BuildName,
            int UnitSNum,
            int FloorSNum,
            string RoomSign,
            int RoomSNum,
            string AreaType,
            decimal BuildArea,
            decimal InteriorArea,
            decimal CommonArea,
            decimal GardenArea,
            string PropertyRights,
            string RoomStateName,
            string UsesState,
            string PropertyUses,
            string UserCode)
        {
            DbParamters SQLParamters = new DbParamters();
            // Unlike HSPR_Room_InputExcel, this import takes the region as RegionSNum text and
            // AreaType as text, and adds RoomStateName, UsesState and UserCode. It has no
            // RoomName, RegionName, UsesStateName, RoomModel or YardArea.
            SQLParamters.CommandText = "Proc_HSPR_Room_NewInputExcel"; ;
            SQLParamters.CommandType = CommandType.StoredProcedure;
            // Seventeen names, in the same order as the Add calls below.
            SQLParamters.ProcParamters = "@CommID,@RegionSNum,@BuildName,@UnitSNum,@FloorSNum,@RoomSign,@RoomSNum,"
                                        + "@AreaType,@BuildArea,@InteriorArea,@CommonArea,@GardenArea,@PropertyRights,"
                                        + "@RoomStateName,@UsesState,@PropertyUses,@UserCode";
            SQLParamters.Add("CommID", CommID, SqlDbType.Int);
            // Every text value in this import is NVarChar with no length given, unlike the fixed
            // lengths in HSPR_Room_InputExcel.
            SQLParamters.Add("RegionSNum", RegionSNum, SqlDbType.NVarChar);
            SQLParamters.Add("BuildName", BuildName, SqlDbType.NVarChar);
            SQLParamters.Add("UnitSNum", UnitSNum, SqlDbType.Int);
            SQLParamters.Add("FloorSNum", FloorSNum, SqlDbType.Int);
            SQLParamters.Add("RoomSign", RoomSign, SqlDbType.NVarChar);
            SQLParamters.Add("RoomSNum", RoomSNum, SqlDbType.Int);
            SQLParamters.Add("AreaType", AreaType, SqlDbType.NVarChar);
            SQLParamters.Add("BuildArea", BuildArea, SqlDbType.Decimal);
            SQLParamters.Add("InteriorArea", InteriorArea, SqlDbType.Decimal);
            SQLParamters.Add("CommonArea", CommonArea, SqlDbType.Decimal);
            SQLParamters.Add("GardenArea", GardenArea, SqlDbType.Decimal);
            SQLParamters.Add("PropertyRights", PropertyRights, SqlDbType.NVarChar);
            SQLParamters.Add("RoomStateName", RoomStateName, SqlDbType.NVarChar);
            SQLParamters.Add("UsesState", UsesState, SqlDbType.NVarChar);
            SQLParamters.Add("PropertyUses", PropertyUses, SqlDbType.NVarChar);
            // UserCode is the last parameter and is not part of the older import path.
            SQLParamters.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(SQLParamters);
            this.Dispose();
        }

        /// <summary>
        /// Room-NoStanSearch_CutPage 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">扩展倦剧条件</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_Room_NoStanSearch_CutPage(out int pageCount, out int Counts,
                                                    string SQLEx,
                                                    int PageNo, int PageSize)
        {
            DataTable DT = null;

            string _TabViewName = "view_HSPR_Room_NoStanFilter";
            string _ColumnName = "*";
            // RoomID is both the unique column and the filter column for the non-standard room
            // view.
            string _OnlyColumnName = "RoomID";
            //检查条件的匹配性
            int chkFiCondition = 0;
            string _pubWhere = "";
            string _Filter = "RoomID";
            int _flag = 0;
            _pubWhere = " ";
            // Only a leading space is added to SQLEx; an empty SQLEx pages through the whole view.
            _pubWhere += SQLEx;
            // Argument order matches the other pagers: Counts, then pageCount, then PageSize
            // before PageNo.
            DT = GetProcCutPages(out Counts, out pageCount, _TabViewName, _ColumnName,
                                        PageSize, PageNo, _OnlyColumnName, chkFiCondition,
                                        _pubWhere, _Filter, _flag);
            return DT;
        }

        /// <summary>
        /// Unlike the pagers, which hand SQLEx to GetProcCutPages as where text, this sends the
        /// condition as one parameter of length 1000 to a procedure and returns every matching row
        /// unpaged.
        /// </summary>
        public DataTable HSPR_Room_NoStanFilter(string SQLEx)
        {
            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_Room_NoStanFilter"; ;
            SQLParamters.CommandType = CommandType.StoredProcedure;
            SQLParamters.ProcParamters = "@SQLEx";
            SQLParamters.Add("SQLEx", SQLEx,1000);
            DataTable DT = DAccess.DataTable(SQLParamters);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 房屋测量菜单树状结构查询
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="BuildSNum"></param>
        /// <returns></returns>
        public DataTable HSPR_Room_TreeCheckFilter(int CommID, int BuildSNum)
        {
            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_Room_TreeCheckFilter";
            SQLParamters.CommandType = CommandType.StoredProcedure;
            // Both codes are ints here; the NewTreeCheckFilter variant below takes several
            // building codes as one string.
            SQLParamters.ProcParamters = "@CommID,@BuildSNum";
            SQLParamters.Add("CommID", CommID, SqlDbType.Int);
            SQLParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            DataTable DT = DAccess.DataTable(SQLParamters);
            this.Dispose();
            return DT;
        }
        /// <summary>
        /// 房屋测量  结合非标准化房屋菜单树状结构查询
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="BuildSNums">多座编码,根结点是0</param>
        /// <returns></returns>
        public DataTable HSPR_Room_NewTreeCheckFilter(int CommID, string BuildSNums)
        {
            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_Room_NewTreeCheckFilter";
            SQLParamters.CommandType = CommandType.StoredProcedure;
            SQLParamters.ProcParamters = "@CommID,@BuildSNums";
            SQLParamters.Add("CommID", CommID, SqlDbType.Int);
            // BuildSNums holds several building codes in one NVarChar value; per the doc comment,
            // the root node is 0.
            SQLParamters.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            DataTable DT = DAccess.DataTable(SQLParamters);
            this.Dispose();
            return DT;
        }
        /// <summary>
        ///房屋测量--修改非标准化房屋 (更新房间别名:2007-04-07)
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="RoomID"></param>
        /// <param name="RoomName"></param>
        public void HSPR_Room_UpdateRoomName(int CommID,long RoomID,string RoomName)
        {
            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_Room_UpdateRoomName"; ;
            SQLParamters.CommandType = CommandType.StoredProcedure;
            SQLParamters.ProcParamters = "@CommID,@RoomID,@RoomName";
            // CommID and RoomID both go to the procedure to locate the room; RoomName is the alias
            // it writes.
            SQLParamters.Add("CommID", CommID, SqlDbType.Int);
            SQLParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // RoomName is NVarChar with no length, unlike the 20-character RoomName in
            // HSPR_Room_InputExcel.
            SQLParamters.Add("RoomName", RoomName, SqlDbType.NVarChar);
            DAccess.Excute(SQLParamters);
            this.Dispose();
        }
        #endregion

        #region 物业资料操作类------扩展方法
        /// <summary>
        /// Room-CutPage 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">扩展倦剧条件</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_Room_New_CutPage(out int pageCount, out int Counts,
                                                    string SQLEx,
                                                    int PageNo, int PageSize)
        {
            DataTable DT = null;

            string _TabViewName = "view_HSPR_Room_NewFilter";
            string _ColumnName = "*";
            // RoomSign, not RoomID, is the unique and filter column for this view.
            string _OnlyColumnName = "RoomSign";
            //检查条件的匹配性
            int chkFiCondition = 0;
            string _pubWhere = "";
            string _Filter = "RoomSign";
            int _flag = 0;
            _pubWhere = " ";
            _pubWhere += SQLEx;
            // The same GetProcCutPages call shape as the other pagers; only the view name and the
            // key column differ.
            DT = GetProcCutPages(out Counts, out pageCount, _TabViewName, _ColumnName,
                                        PageSize, PageNo, _OnlyColumnName, chkFiCondition,
                                        _pubWhere, _Filter, _flag);
            return DT;
        }
        #endregion
    }
}
