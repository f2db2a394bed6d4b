/*
 * Runs stored procedures and paged views for the rooms of a community. The calls cover
 * sequence-number lookups, existence checks, unit, floor, room and tree filters, batch creation
 * and updates, room split and merge steps, room-change records and where-clause filters.
 * Parameters are built in one of two ways. Either Item is filled on an RDAHSPRRoom or
 * RDAHSPRRoomChange, which is then asked for the set matching a DbParamtersEnum value, or the
 * procedure name, a comma-separated ProcParamters list and one Add per name are set by hand.
 * Queries go through DAccess.DataTable and commands through DAccess.Excute, and every method
 * except the two paging ones ends by calling Dispose().
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.Sys;
using DBComTables.House;

/// <summary>
/// 提供数据层领域逻辑实现
/// </summary>
namespace BusinessRule
{
    #region clsHSPR类
    /// <summary> 
    ///住户类，负责业务逻辑处理
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 获取房屋商铺顺序号
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇顺序号</param>
        /// <param name="UnitSNum">单元顺序号</param>
        /// <param name="FloorSNum">楼层顺序号</param>
        /// <param name="RoomID">房屋编号</param>
        /// <returns>string</returns>
        public string HSPR_Room_GetSNum(int CommID, int BuildSNum, string UnitSNum, string FloorSNum, long RoomID)
        {
            // Stays "0" when no row comes back or when reading the first cell throws. A DBNull
            // first cell gives an empty string rather than "0", because DBNull.ToString returns
            // String.Empty.
            string result = "0";

            // Only the five Item fields below are given values by this method. The parameter set
            // is then derived from Item by SQLParamters, so every assignment has to happen before
            // that call.
            RuleDataAchieve.House.RDAHSPRRoom Items = new RuleDataAchieve.House.RDAHSPRRoom();
            //参数设置
            Items.Item.CommID = CommID;
            Items.Item.BuildSNum = BuildSNum;
            Items.Item.UnitSNum = UnitSNum;
            Items.Item.FloorSNum = FloorSNum;
            Items.Item.RoomID = RoomID;

            // The enum value chooses which command and parameter list SQLParamters builds from
            // Item. Changing the enum changes the query even when Item holds the same values.
            DbParamters Parameters = Items.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetSNum);
            DataTable TableRoom = DAccess.DataTable(Parameters);

            // Only row 0, column 0 is read, and any further rows or columns are ignored. For
            // example, a result of one row whose first cell holds 12 returns "12", and a result of
            // no rows returns "0".
            if (TableRoom.Rows.Count > 0)
            {
                // The empty catch turns any failure while reading the cell into the default "0",
                // so a caller cannot tell a read error from a real zero.
                try
                {
                    result = TableRoom.Rows[0][0].ToString();
                }
                catch
                { }
            }
            // The local table is released before this object's own Dispose(). Only the string
            // already taken from it leaves the method.
            TableRoom.Dispose();
            Dispose();
            return result;
        }
        /// <summary>
        /// 查询项目是否显示
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="CostName">关键字</param>
        /// <param name="SysCostSign">收费项目标识符</param>
        /// <param name="CostGeneType">项目性质</param>
        /// <param name="IsHis">是否启用</param>
        /// <param name="CostType">费用性质</param>
        /// <param name="IsShow">显示项目</param>
        public DataTable HSPR_CorpCostItem_GetCommNodesShowOrClose(int CommID, string CostName, string SysCostSign, int CostGeneType, int IsHis, int CostType, int IsShow)
        {
            // Built by hand rather than through a wrapper. The procedure name, the ProcParamters
            // list and the seven Add calls name the same parameters in the same order, so adding
            // or removing a parameter means keeping all three in step.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_CorpCostItem_GetCommNodesByShoworClose";
            Parameters.CommandType = CommandType.StoredProcedure;
            //输入参数  
            Parameters.ProcParamters = "@CommID,@CostName,@SysCostSign,@CostGeneType,@IsHis,@CostType,@IsShow";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            // String parameters use the Add overload that takes a number (20 here, 100 for
            // SysCostSign) where the integer flags pass SqlDbType.Int.
            Parameters.Add("CostName", CostName, 20);
            Parameters.Add("SysCostSign", SysCostSign, 100);
            Parameters.Add("CostGeneType", CostGeneType, SqlDbType.Int);
            Parameters.Add("IsHis", IsHis, SqlDbType.Int);
            Parameters.Add("CostType", CostType, SqlDbType.Int);
            Parameters.Add("IsShow", IsShow, SqlDbType.Int);

            // The table is returned undisposed after Dispose() has run, so the caller owns it and
            // must release it.
            DataTable TableCostItem = DAccess.DataTable(Parameters);
            Dispose();
            return TableCostItem;
        }
        /// <summary>
        /// 获取楼层顺序号
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇顺序号</param>
        /// <param name="UnitSNum">单元顺序号</param>
        /// <returns>string</returns>
        public string HSPR_Room_GetFloorSNum(int CommID, int BuildSNum, string UnitSNum)
        {
            // Same pattern as HSPR_Room_GetSNum, only without floor and room. The default is "0",
            // only the first cell of the first row is read, and any read failure is swallowed.
            string result = "0";

            RuleDataAchieve.House.RDAHSPRRoom Items = new RuleDataAchieve.House.RDAHSPRRoom();
            //参数设置
            Items.Item.CommID = CommID;
            Items.Item.BuildSNum = BuildSNum;
            Items.Item.UnitSNum = UnitSNum;

            // The GetFloorSNum parameter set is derived from only CommID, BuildSNum and UnitSNum
            // on Item, because those are the only fields assigned here.
            DbParamters Parameters = Items.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetFloorSNum);
            DataTable TableRoom = DAccess.DataTable(Parameters);

            if (TableRoom.Rows.Count > 0)
            {
                try
                {
                    result = TableRoom.Rows[0][0].ToString();
                }
                catch
                { }
            }
            TableRoom.Dispose();
            Dispose();
            return result;
        }
        /// <summary>
        /// 编号是否重复
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="RoomID">房屋编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="UnitSNum">单元编号</param>
        /// <param name="FloorSNum">楼层编号</param>
        /// <param name="RoomSNum">房屋顺序号</param>
        /// <returns>布尔值</returns>
        public bool HSPR_Room_CheckSNum(int CommID, long RoomID, int BuildSNum, string UnitSNum, string FloorSNum, string RoomSNum)
        {
            // True means the CheckSNum query returned at least one row, whatever that row holds.
            // Zero rows give false. Whether true counts as a clash is for the caller to interpret.
            bool result = false;

            RuleDataAchieve.House.RDAHSPRRoom Items = new RuleDataAchieve.House.RDAHSPRRoom();
            //参数设置
            Items.Item.CommID = CommID;
            Items.Item.RoomID = RoomID;
            Items.Item.BuildSNum = BuildSNum;
            Items.Item.UnitSNum = UnitSNum;
            Items.Item.FloorSNum = FloorSNum;
            Items.Item.RoomSNum = RoomSNum;

            DbParamters Parameters = Items.SQLParamters(RuleDataAchieve.DbParamtersEnum.CheckSNum);
            DataTable TableRoom = DAccess.DataTable(Parameters);

            // Only the row count matters. Three rows and one row both give true, and the values
            // inside them are never read.
            if (TableRoom.Rows.Count > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            TableRoom.Dispose();
            Dispose();
            return result;
        }
        /// <summary>
        /// 检查 房间号是否合法
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="UnitSNum">单元编号</param>
        /// <param name="FloorSNum">楼层编号</param>
        /// <param name="RoomSign">房屋标识</param>
        /// <returns>布尔值</returns>
        public bool HSPR_Room_CheckRoomSign(int CommID, int BuildSNum, string UnitSNum, string FloorSNum, string RoomSign)
        {
            // Mirrors HSPR_Room_CheckSNum, but it sets RoomSign instead of RoomID and RoomSNum.
            // The result is true whenever the CheckSign query returns any row.
            bool result = false;

            RuleDataAchieve.House.RDAHSPRRoom Items = new RuleDataAchieve.House.RDAHSPRRoom();
            //参数设置
            Items.Item.CommID = CommID;
            Items.Item.BuildSNum = BuildSNum;
            Items.Item.UnitSNum = UnitSNum;
            Items.Item.FloorSNum = FloorSNum;
            Items.Item.RoomSign = RoomSign;

            DbParamters Parameters = Items.SQLParamters(RuleDataAchieve.DbParamtersEnum.CheckSign);
            DataTable TableRoom = DAccess.DataTable(Parameters);

            if (TableRoom.Rows.Count > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            // The table is disposed before the object's own Dispose(), so only the bool leaves the
            // method.
            TableRoom.Dispose();
            Dispose();
            return result;
        }
        /// <summary>
        /// 按楼层筛选
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="UnitSNum">单元编号</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_FloorFilter(int CommID, int BuildSNum, string UnitSNum)
        {
            // Narrows by community, building and unit through the FloorFilter parameter set. The
            // resulting table goes back to the caller undisposed.
            RuleDataAchieve.House.RDAHSPRRoom Items = new RuleDataAchieve.House.RDAHSPRRoom();
            //参数设置
            Items.Item.CommID = CommID;
            Items.Item.BuildSNum = BuildSNum;
            Items.Item.UnitSNum = UnitSNum;

            DbParamters Parameters = Items.SQLParamters(RuleDataAchieve.DbParamtersEnum.FloorFilter);
            DataTable TableCommNode = DAccess.DataTable(Parameters);
            Dispose();
            return TableCommNode;
        }
        /// <summary>
        /// 按单元筛选
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_UnitFilter(int CommID, int BuildSNum)
        {
            // UnitFilter needs only CommID and BuildSNum on Item, one level above
            // HSPR_Room_FloorFilter, which also sets UnitSNum.
            RuleDataAchieve.House.RDAHSPRRoom Items = new RuleDataAchieve.House.RDAHSPRRoom();
            //参数设置
            Items.Item.CommID = CommID;
            Items.Item.BuildSNum = BuildSNum;

            DbParamters Parameters = Items.SQLParamters(RuleDataAchieve.DbParamtersEnum.UnitFilter);
            DataTable TableCommNode = DAccess.DataTable(Parameters);

            Dispose();
            return TableCommNode;
        }
        /// <summary>
        /// 按房屋筛选
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="UnitSNum">单元编号</param>
        /// <param name="FieldName">排序字段</param>
        /// <param name="FloorSNum">楼层编号</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_RoomFilter(int CommID, int BuildSNum, int UnitSNum, int FloorSNum, string FieldName)
        {
            // Here UnitSNum and FloorSNum arrive as int and go out as SqlDbType.Int. The
            // wrapper-based filters above take unit and floor as strings instead, so callers
            // switching between them must convert.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_RoomFilter";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@BuildSNum,@UnitSNum,@FloorSNum,@FieldName";

            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Parameters.Add("UnitSNum", UnitSNum, SqlDbType.Int);
            Parameters.Add("FloorSNum", FloorSNum, SqlDbType.Int);
            // FieldName is added with the number 30 and handed to the procedure as a parameter
            // value. This method does not place it into command text itself.
            Parameters.Add("FieldName", FieldName, 30);

            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 按客户筛选
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="UnitSNum">单元编号</param>
        /// <param name="FieldName">排序字段</param>
        /// <param name="FloorSNum">楼层编号</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_CustFilter(int CommID, int BuildSNum, int UnitSNum, int FloorSNum, string FieldName)
        {
            // Takes the same five parameters, with the same names, types and order, as
            // HSPR_Room_RoomFilter. Only the procedure name differs, so a change to one list
            // usually has to be mirrored in the other.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_CustFilter";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@BuildSNum,@UnitSNum,@FloorSNum,@FieldName";

            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Parameters.Add("UnitSNum", UnitSNum, SqlDbType.Int);
            Parameters.Add("FloorSNum", FloorSNum, SqlDbType.Int);
            Parameters.Add("FieldName", FieldName, 30);

            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 按业主客户筛选
        /// </summary>
        /// <param name="RoomID">房屋编号</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_OwnerCustFilter(long RoomID)
        {
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_OwnerCustFilter";
            Parameters.CommandType = CommandType.StoredProcedure;

            ////输入参数
            Parameters.ProcParamters = "@RoomID";

            // RoomID is a long and is sent as BigInt, the same mapping every hand-built RoomID
            // parameter in this file uses.
            Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);

            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 房屋批量修改
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="UnitSNum">单元编号</param>
        /// <param name="FloorSNum">楼层编号</param>
        /// <param name="RoomSNum">房间顺序号</param>
        /// <param name="FieldName">修改字段名</param>
        /// <param name="FieldValue">修改值</param>
        public void HSPR_Room_BatchUpdate(int CommID, int BuildSNum, int UnitSNum, int FloorSNum, int RoomSNum, string FieldName, string FieldValue)
        {
            // Forwards one FieldName and FieldValue pair, together with five location numbers, to
            // a single procedure call. The method returns nothing, and the result of Excute is not
            // read.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_BatchUpdate";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@BuildSNum,@UnitSNum,@FloorSNum,@RoomSNum,@FieldName,@FieldValue";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Parameters.Add("UnitSNum", UnitSNum, SqlDbType.Int);
            Parameters.Add("FloorSNum", FloorSNum, SqlDbType.Int);
            Parameters.Add("RoomSNum", RoomSNum, SqlDbType.Int);
            Parameters.Add("FieldName", FieldName, 30);
            // FieldValue is added with the number 200 and FieldName with 30, both through the
            // numeric Add overload rather than a SqlDbType.
            Parameters.Add("FieldValue", FieldValue, 200);

            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// 按房屋批量生成计费
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="RoomID">房屋编号</param>
        /// <param name="ChargeTypeID">计费类型</param>
        public void HSPR_Room_BatchAllCreate(int CommID, long RoomID, long ChargeTypeID)
        {
            // CommID is sent as Int, while RoomID and ChargeTypeID are sent as BigInt to match
            // their long declarations. The generation itself happens inside the procedure, and
            // nothing is returned.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_BatchhAllCreate";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@RoomID,@ChargeTypeID";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Parameters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// 房屋批量生成
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="UnitNum">单元编号</param>
        /// <param name="FloorNum">楼层编号</param>
        /// <param name="PerFloorNum">每层房间数</param>
        /// <param name="NamingPatterns">命名规则</param>
        public void HSPR_Room_BatchCre(int CommID, int BuildSNum, int UnitNum, int FloorNum, int PerFloorNum, string NamingPatterns)
        {
            // All five numeric inputs go as SqlDbType.Int and NamingPatterns goes with the number
            // 30. This method only forwards the values, in ProcParamters order, and returns
            // nothing.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_BatchCre";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@BuildSNum,@UnitNum,@FloorNum,@PerFloorNum,@NamingPatterns";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Parameters.Add("UnitNum", UnitNum, SqlDbType.Int);
            Parameters.Add("FloorNum", FloorNum, SqlDbType.Int);
            Parameters.Add("PerFloorNum", PerFloorNum, SqlDbType.Int);
            Parameters.Add("NamingPatterns", NamingPatterns, 30);

            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// 批量修改一个房屋
        /// </summary>
        /// <param name="RoomID">房屋编号</param>
        /// <param name="FieldName">修改字段名</param>
        /// <param name="FieldValue">修改值</param>
        public void HSPR_Room_BatchhUpdateAll(long RoomID, string FieldName, string FieldValue)
        {
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_BatchhUpdateAll";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@RoomID,@FieldName,@FieldValue";
            Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // Unlike HSPR_Room_BatchUpdate, the field name and value are typed NVarChar with no
            // length given, and the target is a single RoomID rather than a building, unit and
            // floor location.
            Parameters.Add("FieldName", FieldName, SqlDbType.NVarChar);
            Parameters.Add("FieldValue", FieldValue, SqlDbType.NVarChar);

            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// 物业管理应用结构模板详细的，树形结构的过滤
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="RoomURLPage">应用路径地址</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_RoomTempTree_TreeFilter(int CommID, int BuildSNum, string RoomURLPage)
        {
            // Builds the tree data for one building. RoomURLPage is a string added with the number
            // 50 and passed through unchanged.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_RoomTempTree_TreeFilter";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@BuildSNum,@RoomURLPage";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Parameters.Add("RoomURLPage", RoomURLPage, 50);

            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 物业管理应用结构模板的，树形结构的过滤
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="RoomURLPage">应用路径地址</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_TreeFilter(int CommID, string RoomURLPage)
        {
            // Community-wide counterpart of HSPR_RoomTempTree_TreeFilter. It takes no building
            // parameter and calls a different procedure.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_TreeFilter";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@RoomURLPage";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("RoomURLPage", RoomURLPage, 50);

            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 物业管理按楼宇筛选树形结构的
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="RoomURLPage">住户应用路径地址</param>
        /// <param name="strSQL">楼宇权限组条件</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_TreeFilterBuild(int CommID, int BuildSNum, string RoomURLPage, string strSQL)
        {
            // strSQL is handed over as a plain parameter value added with the number 200. Whatever
            // it contains is interpreted inside Proc_HSPR_Room_TreeFilterBuild, not in this
            // method.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_TreeFilterBuild";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@BuildSNum,@RoomURLPage,@strSQL";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Parameters.Add("RoomURLPage", RoomURLPage, 50);
            Parameters.Add("strSQL", strSQL, 200);

            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 按切换条件查询楼层
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="UnitSNum">单元编号</param>
        /// <param name="FloorSNum">楼层顺序号</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_FloorFilterAll(int CommID, int BuildSNum, string UnitSNum, string FloorSNum)
        {
            // Takes the same inputs as HSPR_Room_FloorFilter plus FloorSNum and routes them to the
            // FloorFilterAll parameter set.
            RuleDataAchieve.House.RDAHSPRRoom Items = new RuleDataAchieve.House.RDAHSPRRoom();
            //参数设置
            Items.Item.CommID = CommID;
            Items.Item.BuildSNum = BuildSNum;
            Items.Item.UnitSNum = UnitSNum;
            Items.Item.FloorSNum = FloorSNum;

            DbParamters Parameters = Items.SQLParamters(RuleDataAchieve.DbParamtersEnum.FloorFilterAll);
            DataTable TableCommNode = DAccess.DataTable(Parameters);
            Dispose();
            return TableCommNode;
        }
        /// <summary>
        /// 按切换条件查询单元
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="UnitSNum">单元编号</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_UnitFilterAll(int CommID, int BuildSNum, string UnitSNum)
        {
            // Like HSPR_Room_UnitFilter, but it also sets UnitSNum and uses the UnitFilterAll
            // parameter set.
            RuleDataAchieve.House.RDAHSPRRoom Items = new RuleDataAchieve.House.RDAHSPRRoom();
            //参数设置
            Items.Item.CommID = CommID;
            Items.Item.BuildSNum = BuildSNum;
            Items.Item.UnitSNum = UnitSNum;

            DbParamters Parameters = Items.SQLParamters(RuleDataAchieve.DbParamtersEnum.UnitFilterAll);
            DataTable TableCommNode = DAccess.DataTable(Parameters);

            Dispose();
            return TableCommNode;
        }
        /// <summary>
        /// HSPR_Room_LeaseFilter出租住户过滤通用存储过程
        /// </summary>
        /// <param name="SQLEx">Where条件包含在内
        /// </param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_LeaseFilter(string SQLEx)
        {
            // The whole condition arrives prebuilt in SQLEx and is passed as one parameter added
            // with the number 1000. This method adds no filtering of its own, so an empty SQLEx
            // leaves the result entirely to the procedure.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_LeaseFilter";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@SQLEx";
            Parameters.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// HSPR_Room_LiveFilter入住住户过滤通用存储过程
        /// </summary>
        /// <param name="SQLEx">Where条件包含在内
        /// </param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_LiveFilter(string SQLEx)
        {
            // Identical in shape to HSPR_Room_LeaseFilter. Only the procedure name differs.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_LiveFilter";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@SQLEx";
            Parameters.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// HSPR_RoomPark_Filter车位车库住户过滤通用存储过程
        /// </summary>
        /// <param name="SQLEx">Where条件包含在内
        /// </param>
        /// <returns>数据表</returns>
        public DataTable HSPR_RoomPark_Filter(string SQLEx)
        {
            // The same single-SQLEx pattern as the lease and live filters, aimed at the parking
            // procedure.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_RoomPark_Filter";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@SQLEx";
            Parameters.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 房产拆分生成新的一个房屋
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="RoomSign">房屋编号名称</param>
        /// <param name="BuildArea">建筑面积</param>
        /// <param name="InteriorArea">套内面积</param>
        /// <param name="CommonArea">分摊面积</param>
        /// <param name="RoomID">房屋编号</param>
        /// <param name="RoomSNum">房屋顺序编号</param>
        /// <param name="UserCode">操作员编码</param>
        /// <param name="LiveID">入住编号</param>
        /// <param name="CalcArea">计费面积</param>
        public void HSPR_RoomSplitCre(int CommID, string RoomSign, decimal BuildArea, decimal InteriorArea, decimal CommonArea, long RoomID, int RoomSNum, string UserCode, long LiveID, decimal CalcArea)
        {
            // Sends the room sign, three areas, CalcArea, RoomID, RoomSNum, the operator code and
            // LiveID in one call. The ten names in ProcParamters and the ten Add calls share one
            // order, so keep them aligned.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_RoomSplitCre";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@RoomSign,@BuildArea,@InteriorArea,@CommonArea,@RoomID,@RoomSNum,@UserCode,@LiveID,@CalcArea";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("RoomSign", RoomSign, SqlDbType.VarChar);
            // Areas go as SqlDbType.Decimal with no precision or scale set here. Text values use
            // SqlDbType.VarChar with no length.
            Parameters.Add("BuildArea", BuildArea, SqlDbType.Decimal);
            Parameters.Add("InteriorArea", InteriorArea, SqlDbType.Decimal);
            Parameters.Add("CommonArea", CommonArea, SqlDbType.Decimal);
            Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Parameters.Add("RoomSNum", RoomSNum, SqlDbType.Int);
            Parameters.Add("UserCode", UserCode, SqlDbType.VarChar);
            Parameters.Add("LiveID", LiveID, SqlDbType.BigInt);
            Parameters.Add("CalcArea", CalcArea, SqlDbType.Decimal);
            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// 按条件进行拆分分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">条件表达式</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_RoomChange_Split_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;

            // The paged source is a view name passed in the ProcedureName slot of GetProcCutPages.
            // All columns are selected, and rows are keyed and ordered by ChangeID.
            string ProcedureName = "view_HSPR_RoomChange_SplitFilter";
            string FieldsName = "*";
            string PrimaryKey = "ChangeID";
            int OrderType = 0;
            string Filter = "";
            string OrderField = "ChangeID";
            int ShowRecordCount = 0;

            // Filter is a single space followed by SQLEx exactly as given, so an empty SQLEx
            // leaves just " ". For example, SQLEx "CommID=5" becomes " CommID=5".
            Filter = " ";
            Filter += SQLEx;
            // GetProcCutPages receives Counts before pageCount and PageSize before PageNo, which
            // is the reverse of this method's own parameter order. Because the arguments are
            // matched by name here, reordering either signature needs care.
            DT = GetProcCutPages(out Counts, out pageCount, ProcedureName, FieldsName, PageSize, PageNo, PrimaryKey, OrderType, Filter, OrderField, ShowRecordCount);

            // No Dispose() call precedes this return, unlike the single-procedure methods in this
            // file.
            return DT;
        }
        /// <summary>
        /// 按操作号进行拆分删除
        /// </summary>
        /// <param name="ChangeID">操作号</param>
        /// <param name="UserCode">操作员</param>
        public void HSPR_RoomSplit_Delete(long ChangeID, string UserCode)
        {
            // Passes the operation number ChangeID and the operator code in the order listed in
            // ProcParamters, and returns nothing.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_RoomSplit_Delete";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@ChangeID,@UserCode";
            Parameters.Add("ChangeID", ChangeID, SqlDbType.BigInt);
            Parameters.Add("UserCode", UserCode, SqlDbType.VarChar);
            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// Proc_HSPR_RoomSplit_UpdateNew拆分估价更新
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="RoomID">房屋编号</param>
        /// <param name="NewRoomID">新房屋编号</param>
        /// <param name="LiveID">住户编号</param>
        public void HSPR_RoomSplit_UpdateNew(int CommID, long RoomID, long NewRoomID, long LiveID)
        {
            // Passes the original RoomID, NewRoomID and LiveID together. How the old and new rooms
            // are related is left to the procedure.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_RoomSplit_UpdateNew";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@RoomID,@NewRoomID,@LiveID";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Parameters.Add("NewRoomID", NewRoomID, SqlDbType.BigInt);
            Parameters.Add("LiveID", LiveID, SqlDbType.BigInt);
            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// Proc_HSPR_RoomSplit_UpdateOld拆分估价更新
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="RoomID">房屋编号</param>
        public void HSPR_RoomSplit_UpdateOld(int CommID, long RoomID)
        {
            // Counterpart of HSPR_RoomSplit_UpdateNew that takes only the community and the
            // original RoomID.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_RoomSplit_UpdateOld";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@RoomID";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// 按条件进行合并分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">条件表达式</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_RoomMeger_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Same paging setup as HSPR_RoomChange_Split_CutPage, but over the merge view and
            // keyed and ordered by RoomID instead of ChangeID.
            string ProcedureName = "view_HSPR_RoomMeger_Filter";
            string FieldsName = "*";
            string PrimaryKey = "RoomID";
            int OrderType = 0;
            string Filter = "";
            string OrderField = "RoomID";
            int ShowRecordCount = 0;

            Filter = " ";
            Filter += SQLEx;
            // As in the split paging method, Counts and pageCount are passed in the opposite order
            // to this method's own out parameters.
            DT = GetProcCutPages(out Counts, out pageCount, ProcedureName, FieldsName, PageSize, PageNo, PrimaryKey, OrderType, Filter, OrderField, ShowRecordCount);

            return DT;
        }
        /// <summary>
        /// Proc_HSPR_RoomMegerAll_insert
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="RoomSign">房屋编号名称</param>
        /// <param name="BuildArea">建筑面积</param>
        /// <param name="InteriorArea">套内面积</param>
        /// <param name="CommonArea">分摊面积</param>
        /// <param name="RoomID">房屋编号</param>
        /// <param name="CalcArea">计费面积</param>
        /// <returns>新房间编号</returns>
        public long HSPR_RoomMegerAll_Insert(int CommID, string RoomSign, decimal BuildArea, decimal InteriorArea, decimal CommonArea, long RoomID, decimal CalcArea)
        {
            // This starting value is overwritten by the output read after the procedure has run.
            long NewRoomID = 0;
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_RoomMegerAll_insert";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@RoomSign,@BuildArea,@InteriorArea,@CommonArea,@RoomID,@CalcArea";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("RoomSign", RoomSign, SqlDbType.VarChar);
            Parameters.Add("BuildArea", BuildArea, SqlDbType.Decimal);
            Parameters.Add("InteriorArea", InteriorArea, SqlDbType.Decimal);
            Parameters.Add("CommonArea", CommonArea, SqlDbType.Decimal);
            Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Parameters.Add("CalcArea", CalcArea, SqlDbType.Decimal);
            // Unlike the other methods, DAccess is driven in steps. The parameter set goes to
            // PrepareCall, @NewRoomID is registered as a BigInt output, the no-argument
            // DataTable() runs the prepared call, and GetInt64 reads the output. The output is
            // registered before the run and read only afterwards, since output values exist only
            // once the command has executed.
            DAccess.PrepareCall(Parameters);
            // The output is registered with the @ prefix but read back by GetInt64 as "NewRoomID"
            // without it.
            DAccess.RegisterOutParameter("@NewRoomID", SqlDbType.BigInt, 0);
            DataTable ds = DAccess.DataTable();
            NewRoomID = DAccess.GetInt64("NewRoomID");
            Dispose();
            return NewRoomID;
        }
        /// <summary>
        /// Proc_HSPR_RoomMegerDetail_insert
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="RoomID">房屋编号</param>
        /// <param name="NewRoomID">新房屋编号</param>
        /// <param name="UserCode">操作人员</param>
        public void HSPR_RoomMegerDetail_Insert(int CommID, long RoomID, long NewRoomID, string UserCode)
        {
            // Links RoomID to NewRoomID under the given operator code. Nothing here checks that
            // NewRoomID came from HSPR_RoomMegerAll_Insert.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_RoomMegerDetail_insert";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@RoomID,@NewRoomID,@UserCode";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Parameters.Add("NewRoomID", NewRoomID, SqlDbType.BigInt);
            Parameters.Add("UserCode", UserCode, SqlDbType.VarChar);
            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// Proc_HSPR_RoomMegerAll_Delete按房间新编号进行合并删除
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="RoomID">房间新编号</param>
        /// <param name="UserCode">操作员</param>
        public void HSPR_RoomMegerAll_Delete(int CommID, long RoomID, string UserCode)
        {
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_RoomMegerAll_Delete";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@RoomID,@UserCode";
            // CommID is declared int but added here as SqlDbType.BigInt, while every other method
            // in this file adds it as Int.
            Parameters.Add("CommID", CommID, SqlDbType.BigInt);
            Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Parameters.Add("UserCode", UserCode, SqlDbType.VarChar);
            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// Proc_HSPR_RoomMegerAll_Update
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="RoomID">房屋编号</param>
        public void HSPR_RoomMegerAll_Update(int CommID, long RoomID)
        {
            // Takes only the community and the room. The update work is done entirely by the
            // procedure.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_RoomMegerAll_Update";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@CommID,@RoomID";
            Parameters.Add("CommID", CommID, SqlDbType.Int);
            Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// 添加住户拆分合并清单
        /// </summary>
        /// <param name="Item">实体数据</param>
        public void HSPR_RoomChange_Insert(ref DBComTables.House.TbHSPRRoomChange Item)
        {
            // Insert, update, filter and delete of room-change records all go through
            // RDAHSPRRoomChange. Its SQLParamters picks the command from the enum value and reads
            // the values from Item.
            RuleDataAchieve.HSPR.RDAHSPRRoomChange DAL = new RuleDataAchieve.HSPR.RDAHSPRRoomChange();
            // The caller's Item becomes the wrapper's Item before SQLParamters reads it, so every
            // field the Insert set needs must already be filled by the caller.
            DAL.Item = Item;
            DbParamters Parameters = DAL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// 主键修改HSPR_RoomChange_Update
        /// </summary>
        /// <param name="Item">实体数据</param>
        public void HSPR_RoomChange_Update(ref DBComTables.House.TbHSPRRoomChange Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRRoomChange DAL = new RuleDataAchieve.HSPR.RDAHSPRRoomChange();
            DAL.Item = Item;
            // Same as HSPR_RoomChange_Insert, but with the Update parameter set. Which record
            // changes depends on the key fields the caller has already placed in Item.
            DbParamters Parameters = DAL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// 主键删除住户拆分合并清单HSPR_RoomChange_Delete
        /// </summary>
        /// <param name="ChangeID">操作号</param>
        public void HSPR_RoomChange_Delete(long ChangeID)
        {
            RuleDataAchieve.HSPR.RDAHSPRRoomChange DAL = new RuleDataAchieve.HSPR.RDAHSPRRoomChange();
            // Only ChangeID is set, which relies on a new RDAHSPRRoomChange already holding a
            // non-null Item. Every other field keeps its starting value.
            DAL.Item.ChangeID = ChangeID;
            DbParamters Parameters = DAL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Parameters);
            Dispose();
        }
        /// <summary>
        /// 住户拆分合并清单过滤通用存储过程HSPR_RoomChange_Filter
        /// </summary>
        /// <param name="Item">实体数据</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_RoomChange_Filter(ref DBComTables.House.TbHSPRRoomChange Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRRoomChange DAL = new RuleDataAchieve.HSPR.RDAHSPRRoomChange();
            DAL.Item = Item;
            // The Filter parameter set takes its criteria from the caller's Item, and the table is
            // returned undisposed for the caller to own.
            DbParamters Parameters = DAL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 客户房屋过滤HSPR_Room_DestineFilter
        /// </summary>
        /// <param name="SQLEx">表达式Where条件</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_DestineFilter(string SQLEx)
        {
            // A where-clause filter like the others: SQLEx is added with the number 1000 and
            // passed whole to the procedure.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_DestineFilter";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@SQLEx";
            Parameters.Add("SQLEx", SQLEx, 1000);

            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 房屋Excel数据输出过滤HSPR_Room_ExcelFilter
        /// </summary>
        /// <param name="SQLEx">表达式Where条件</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_ExcelFilter(string SQLEx)
        {
            // Same single-SQLEx pattern, sent to the room export procedure.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_ExcelFilter";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@SQLEx";
            Parameters.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 住户Excel数据输出过滤HSPR_CustomerLive_ExcelFilter
        /// </summary>
        /// <param name="SQLEx">表达式Where条件</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_CustomerLive_ExcelFilter(string SQLEx)
        {
            // Same single-SQLEx pattern, sent to the customer-live export procedure rather than
            // the room one.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_CustomerLive_ExcelFilter";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@SQLEx";
            Parameters.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(Parameters);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 更新住户HSPR_Room_UpdateChargeType
        /// </summary>
        /// <param name="RoomID">房屋索引</param>
        /// <param name="ChargeTypeID">计费类型索引</param>
        public void HSPR_Room_UpdateChargeType(long RoomID, long ChargeTypeID)
        {
            // Sets a room's charge type. Both ids are long and sent as BigInt, and nothing is
            // returned or read from Excute.
            DbParamters Parameters = new DbParamters();
            Parameters.CommandText = "Proc_HSPR_Room_UpdateChargeType";
            Parameters.CommandType = CommandType.StoredProcedure;
            ////输入参数
            Parameters.ProcParamters = "@RoomID,@ChargeTypeID";
            Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Parameters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DAccess.Excute(Parameters);
            Dispose();
        }
    }
    #endregion
}
