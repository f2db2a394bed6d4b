/*
 * Provides the building-record operations of VelneRo: insert, update, delete, filtering, paging,
 * sequence-number lookups, room-number formatting, batch creation and several tree queries. Each
 * method builds a DbParamters command and runs it through DAccess. The command comes either from
 * an RDAHSPRBuilding helper, which turns a TbHSPRBuilding item plus a DbParamtersEnum operation
 * into the command, or is written by hand for a named stored procedure. Most public methods finish
 * with Dispose(). Insert first calls the private GetMaxNum helper for the new BuildID; that helper
 * leaves Dispose to Insert, which calls it after the write.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using RuleDataAchieve;
using KernelDev.DataAccess;
using RuleDataAchieve.House;
using DBComTables.House;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 楼宇资料

        /// <summary>
        /// 插入楼宇资料
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_Building_Base_Insert(ref TbHSPRBuilding Item)
        {
            // The new BuildID is written into the caller's Item before the insert, so through ref
            // the caller sees the assigned ID afterwards. If the max-number query returns no row
            // or a value that fails to convert, BuildID is 0.
            Item.BuildID = HSPR_Building_GetMaxNum(Item.CommID, "");
            RDAHSPRBuilding da = new RDAHSPRBuilding();
            da.Item = Item;
            // The helper builds the Insert command from every field of Item. Update and Delete
            // follow the same three steps and differ only in the enum value.
            DbParamters Param = da.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Param);
            Dispose();
        }
        /// <summary>
        /// 更新楼宇资料
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_Building_Base_Update(ref TbHSPRBuilding Item)
        {
            RDAHSPRBuilding da = new RDAHSPRBuilding();
            da.Item = Item;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Param);
            Dispose();
        }
        /// <summary>
        /// 删除楼宇资料
        /// </summary>
        /// <param name="BuildID"></param>
        public void HSPR_Building_Base_Delete(Int64 BuildID)
        {
            RDAHSPRBuilding da = new RDAHSPRBuilding();
            // Only BuildID is filled in on the helper's item, so the Delete command carries no
            // other value from the caller.
            da.Item.BuildID = BuildID;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Param);
            Dispose();
        }
        /// <summary>
        /// 楼宇筛选接口
        /// </summary>
        /// <param name="Item">楼宇对象</param>
        /// <returns></returns>
        public DataTable HSPR_Building_Base_Filter(ref TbHSPRBuilding Item)
        {
            RDAHSPRBuilding da = new RDAHSPRBuilding();
            da.Item = Item;
            // The item's fields become the filter criteria, and the result rows come back as a
            // DataTable that the caller owns.
            DbParamters Param = da.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Runs the same filter flow as HSPR_Building_Base_Filter, but over a TbHSPRBuildingCom
        /// item through its own RDAHSPRBuildingCom mapper.
        /// </summary>
        public DataTable HSPR_Building_Base_Filter1(ref TbHSPRBuildingCom Item)
        {
            RDAHSPRBuildingCom da = new RDAHSPRBuildingCom();
            da.Item = Item;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Param);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 楼宇分页
        /// </summary>
        /// <param name="pageCount">总页码</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">Where语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Building_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over the view_HSPR_Building_Filter view, selects every column, and uses
            // BuildID as the key column handed to the paging procedure.
            string TableName = "view_HSPR_Building_Filter";
            string ps_FldName = "*";
            string OrderfldName = "BuildSNum";	// 排序字段（必须是数据库中的真实字段名）
            int OrderType = 0; // 排序类型   0=为不排序 1=为升序 2=为降序
            string strWhere = "";
            string ID = "BuildID";
            // 排序类型 0=为单字段排序 1=为多字段排序
            int SortType = 0;

            // SQLEx is appended after one leading space. For example, "and CommID=1" arrives as "
            // and CommID=1". A null SQLEx appends nothing, which leaves the where text as a single
            // space.
            StringBuilder sbSQLEx = new StringBuilder();
            sbSQLEx.Append(" ");
            sbSQLEx.Append(SQLEx);

            strWhere = sbSQLEx.ToString();

            // GetProcCutPages takes Counts before pageCount, which is the reverse of this method's
            // own out parameters. Keep the argument order when editing this call.
            dt = this.GetProcCutPages(out Counts, out pageCount, TableName, ps_FldName,
                PageSize, PageNo, OrderfldName, OrderType, strWhere, ID, SortType);
            return dt;
        }
        
        /// <summary>
        /// 得到最大ID+1
        /// </summary>
        /// <returns></returns>
        private Int64 HSPR_Building_GetMaxNum(int CommID, string strSQL)
        {
            // Returns the first cell of the GetMaxNum query for CommID as an Int64, or 0 when
            // there is no row or the cell fails to convert. A DBNull cell becomes "" and throws
            // inside the swallowed try. Unlike the public methods it does not call Dispose.
            Int64 maxNum = 0;
            RDAHSPRBuilding da = new RDAHSPRBuilding();
            da.Item.CommID = CommID;
            // strSQL is passed through as SQLEx. Insert passes an empty string here.
            da.Item.SQLEx = strSQL;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(Param);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    maxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            return maxNum;
        }
        /// <summary>
        /// 获取下一个允许使用的楼宇序号
        /// </summary>
        /// <returns></returns>
        public int HSPR_Building_GetSNum(int CommID)
        {
            // Falls back to 0 when the GetSNum query returns no row or its first cell does not
            // parse as Int32. For example, a DBNull cell becomes "" and the FormatException is
            // swallowed.
            int SNum = 0;
            RDAHSPRBuilding da = new RDAHSPRBuilding();
            da.Item.CommID = CommID;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(Param);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    SNum = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            Dispose();
            return SNum;
        }
        /// <summary>
        /// 判断楼栏序号是否重复
        /// </summary>
        /// <param name="CommID">公司编号</param>
        /// <param name="BuildID">楼栏id</param>
        /// <param name="BuildSNum">楼栏序号</param>
        /// <returns></returns>
        public bool HSPR_Building_CheckSNum(int CommID, Int64 BuildID, int BuildSNum)
        {
            // BuildID and BuildSNum are both set on the item. The result depends only on whether
            // the CheckSNum query returns any row: any row gives true, and an empty table gives
            // false.
            Boolean isExit = false;
            RDAHSPRBuilding da = new RDAHSPRBuilding();
            da.Item.CommID = CommID;
            da.Item.BuildID = BuildID;
            da.Item.BuildSNum = BuildSNum;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.CheckSNum);
            DataTable dt = DAccess.DataTable(Param);
            if (dt.Rows.Count > 0)
            {
                isExit = true;
            }
            else
            {
                isExit = false;
            }
            dt.Dispose();
            Dispose();
            return isExit;
        }

        /// <summary>
        /// 获取楼栏的命名规则值
        /// </summary>
        /// <param name="CommID">公司编号</param>
        /// <param name="BuildSNum">楼栏序号</param>
        /// <param name="UnitSNum">单元序号</param>
        /// <param name="FloorSNum">楼层序号</param>
        /// <param name="RoomSNum">房间编号</param>
        /// <returns></returns>
        public String HSPR_Building_GetPattern(int CommID, int BuildSNum, String UnitSNum, String FloorSNum,
                                                String RoomSNum)
        {
            // These defaults stay in effect when the pattern query returns no row or when a width
            // column fails to convert: every width is 1 and two rooms per floor. Each column is
            // parsed in its own try, so one bad column does not reset the others.
            int BuildWidth = 1;  //楼栏宽度
            int UnitWidth = 1;  //单元宽度
            int FloorWidth = 1;  //楼层宽度
            int RoomWidth = 1;  //房间宽度
            int PerFloorNum = 2;  //每层房间数
            String PatternValue = "";  //编号规则
            String Value = "";
            String BuildSNums = "";
            String UnitSNums = "";
            String FloorSNums = "";
            String RSNum = "";
            String RoomSNums = "";
            RDAHSPRBuilding da = new RDAHSPRBuilding();
            da.Item.CommID = CommID;
            da.Item.BuildSNum = BuildSNum;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.GetPattern);
            DataTable dt = DAccess.DataTable(Param);

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                try
                {
                    BuildWidth = Convert.ToInt32(dr["BuildWidth"].ToString());
                }
                catch
                {
                }
                try
                {
                    UnitWidth = Convert.ToInt32(dr["UnitWidth"].ToString());
                }
                catch
                {
                }
                try
                {
                    FloorWidth = Convert.ToInt32(dr["FloorWidth"].ToString());
                }
                catch
                {
                }
                try
                {
                    RoomWidth = Convert.ToInt32(dr["RoomWidth"].ToString());
                }
                catch
                {
                }
                try
                {
                    PerFloorNum = Convert.ToInt32(dr["PerFloorNum"].ToString());
                }
                catch
                {
                }
                // PatternValue is read without a try. If it is DBNull, ToString yields "", which
                // later returns an empty result.
                PatternValue = dr["PatternValue"].ToString();

                // Left-pads each part with zeros up to its configured width and leaves longer
                // values whole. With BuildWidth 3, BuildSNum 5 becomes "005", while 1234 stays
                // "1234". The unit, floor and room parts below follow the same rule.
                if (BuildSNum.ToString().Length > BuildWidth)
                {
                    BuildSNums = BuildSNum.ToString();
                }
                else
                {
                    BuildSNums = BuildSNum.ToString().PadLeft(BuildWidth, '0');
                }
                if (UnitSNum.ToString().Length > UnitWidth)
                {
                    UnitSNums = UnitSNum.ToString();
                }
                else
                {
                    UnitSNums = UnitSNum.ToString().PadLeft(UnitWidth, '0');
                }
                if (FloorSNum.ToString().Length > FloorWidth)
                {
                    FloorSNums = FloorSNum.ToString();
                }
                else
                {
                    FloorSNums = FloorSNum.ToString().PadLeft(FloorWidth, '0');
                }
                if (RoomSNum.ToString().Length > RoomWidth)
                {
                    RoomSNums = RoomSNum.ToString();
                }
                else
                {
                    RoomSNums = RoomSNum.ToString().PadLeft(RoomWidth, '0');
                }
                // The sequential room number is built from the unit and the room, not the floor.
                // With UnitSNum "2", RoomSNum "3", PerFloorNum 4 and RoomWidth 2, it is (2-1)*4+3
                // = 7, giving "07". These two conversions are outside any try, so both strings
                // must be integer text.
                RSNum = ((Convert.ToInt32(UnitSNum) - 1) * PerFloorNum + Convert.ToInt32(RoomSNum)).ToString().PadLeft(RoomWidth, '0');
            }
            dt.Dispose();
            Dispose();
            // [Z] takes RoomSNum exactly as passed, with no padding, unlike [Q], which uses the
            // padded room number.
            String ZSNum = RoomSNum;
            // A "[Custom]" pattern returns an empty string. When no pattern row was found,
            // PatternValue is "" and the replacements also produce "".
            if (PatternValue != "[Custom]")
            {
                Value = PatternValue;
                // Each token is replaced in turn in the pattern text. For example, "[B]-[U][F][Q]"
                // with parts "005", "1", "3", "02" yields "005-1302".
                Value = Value.Replace("[B]", BuildSNums);
                Value = Value.Replace("[U]", UnitSNums);
                Value = Value.Replace("[F]", FloorSNums);
                Value = Value.Replace("[R]", RSNum);
                Value = Value.Replace("[Q]", RoomSNums);
                Value = Value.Replace("[Z]", ZSNum);
            }

            return Value;
        }

        /// <summary>
        /// 批量生成楼栏
        /// </summary>
        /// <param name="CommID">公司id</param>
        /// <param name="BuildSNum">楼栏序号</param>
        /// <param name="BuildName">楼栏名称</param>
        /// <param name="UnitNum">单元数量</param>
        /// <param name="FloorNum">楼层数量</param>
        /// <param name="PerFloorNum">每层数量</param>
        /// <param name="NamingPatterns">命名规则</param>
        public void HSPR_Building_BatchCre(int CommID, int BuildSNum, String BuildName, int UnitNum, int FloorNum,
                                           int PerFloorNum, String NamingPatterns)
        {
            DbParamters Param = new DbParamters();
            // Hands the whole batch build to the Proc_HSPR_Building_BatchCre procedure in one call
            // and returns nothing. Any generated rows exist only in the database, so callers must
            // query again to see them.
            Param.CommandText = "Proc_HSPR_Building_BatchCre";
            Param.CommandType = CommandType.StoredProcedure;
            // This list names the same seven parameters, in the same order, as the Add calls
            // below.
            Param.ProcParamters = "@CommID,@BuildSNum,@BuildName,@UnitNum,@FloorNum,@PerFloorNum,@NamingPatterns";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            // String values such as BuildName (20) and NamingPatterns (30) are added with a
            // numeric size instead of an SqlDbType.
            Param.Add("BuildName", BuildName, 20);
            Param.Add("UnitNum", UnitNum, SqlDbType.Int);
            Param.Add("FloorNum", FloorNum, SqlDbType.Int);
            Param.Add("PerFloorNum", PerFloorNum, SqlDbType.Int);
            Param.Add("NamingPatterns", NamingPatterns, 30);

            DAccess.Excute(Param);

            Dispose();
        }

        /// <summary>
        /// 楼宇信息树接口
        /// </summary>
        /// <param name="CommID">公司编号</param>
        /// <param name="BuildSNum">楼栏序号</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Building_TreeFilter(int CommID, int BuildSNum)
        {
            DbParamters Param = new DbParamters();
            // Returns the rows of Proc_HSPR_Building_TreeFilter for one CommID and one BuildSNum.
            Param.CommandText = "Proc_HSPR_Building_TreeFilter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@BuildSNum";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(Param);

            Dispose();
            return dt;
        }

        /// <summary>
        /// 楼宇新版本(1.0.5.3以上版本)信息树接口
        /// </summary>
        /// <param name="CommID">公司编号</param>
        /// <param name="BuildSNums">楼栏序号</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Building_NewTreeFilter(int CommID, string BuildSNums)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Building_NewTreeFilter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@BuildSNums";
            Param.Add("CommID", CommID, SqlDbType.Int);
            // BuildSNums is passed as a single NVarChar value with no explicit size, unlike the
            // sized strings elsewhere in this file.
            Param.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(Param);

            Dispose();
            return dt;
        }

        /// <summary>
        /// 楼宇品牌信息树接口
        /// </summary>
        /// <param name="CommIDs"></param>
        /// <returns></returns>
        public DataTable HSPR_Building_TreeCorpFilter(String CommIDs)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Building_TreeCorpFilter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommIDs";
            // CommIDs is one string holding the company IDs, sized 2000, that the procedure
            // receives as a whole.
            Param.Add("CommIDs", CommIDs, 2000);

            DataTable dt = DAccess.DataTable(Param);

            Dispose();
            return dt;
        }

        /// <summary>
        /// 楼宇品牌公司信息树接口
        /// </summary>
        /// <param name="CommID"></param>
        /// <returns></returns>
        public DataTable HSPR_Building_TreeAllFilter(int CommID)
        {
            DbParamters Param = new DbParamters();
            // Fetches the tree of Proc_HSPR_Building_TreeAllFilter for one CommID and hands back
            // the table as-is.
            Param.CommandText = "Proc_HSPR_Building_TreeAllFilter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID";
            Param.Add("CommID", CommID, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(Param);

            Dispose();
            return dt;
        }

        /// <summary>
        /// 楼宇信息树楼栏房源及伴侣房源信息数接口
        /// </summary>
        /// <param name="strSQL">筛选条件</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Building_TreeFilterBuild(int CommID, int BuildSNum, String RoomURLPage, String strSQL)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Building_TreeFilterBuild";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@BuildSNum,@RoomURLPage,@strSQL";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            // RoomURLPage (50) and the strSQL filter text (200) go to the procedure as sized
            // strings alongside the two integer keys.
            Param.Add("RoomURLPage", RoomURLPage, 50);
            Param.Add("strSQL", strSQL, 200);

            DataTable dt = DAccess.DataTable(Param);

            Dispose();
            return dt;
        }

        //检验是否可删除
        public Boolean HSPR_Building_CheckDel(Int64 BuildID)
        {
            // Deletion is allowed by default. Any row returned by Proc_HSPR_Building_CheckDel for
            // this BuildID flips the result to false, and an empty table keeps it true.
            Boolean canDelete = true;

            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Building_CheckDel";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@BuildID";
            Param.Add("BuildID", BuildID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(Param);

            if (dt.Rows.Count > 0)
                canDelete = false;
            Dispose();

            return canDelete;
        }
        #endregion
	  #region 楼宇资料(工具式)
        /// <summary>
        /// 楼宇筛选接口(工具式)
        /// </summary>
        /// <param name="sql">查询语句</param>
        /// <returns></returns>
        public DataTable HSPR_Buildings_Base_Filter(String sql)
        {
            // Passes the caller's sql text unchanged as the SQLEx parameter, sized 1000, to
            // Proc_HSPR_Buildings_Filter.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Buildings_Filter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@SQLEx";
            Param.Add("SQLEx", sql, 1000);
            // Returns the table straight from DAccess without calling Dispose, unlike the methods
            // in the region above.
            return DAccess.DataTable(Param);
        }
      #endregion
    }
}
