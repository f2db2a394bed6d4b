/*
 * Reads and writes equipment records (classification cards, genres, brands, device types, devices,
 * replacement models, replacement change records and saved device searches) through the
 * data-access layer. Most entities follow one pattern: the method loads an Item into an RDA
 * wrapper, asks it for DbParamters for a DbParamtersEnum operation, and runs them through
 * DAccess.DataTable. The remaining calls build DbParamters for a named stored procedure directly.
 * Inserts other than Equipment_Type_Insert first call a private GetMaxNum helper and write its
 * result into the item's key before building the insert parameters. Paging methods pass a table or
 * view name, key and sort columns to GetProcCutPages or GetProcCutPagesPage. Public methods call
 * this instance's Dispose() after querying, while the private helpers only dispose their own
 * DataTable, so a helper can run inside a public method before that method's Dispose() call.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Equipment;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region Equipment_CorpType

        /// <summary>
        /// Puts strSQL into Item.SQLEx so the wrapper's GetMaxNum parameters carry it. The method
        /// then reads the first cell of the first row as a long. It returns 0 when the query gives
        /// no rows or when the cell text cannot be parsed.
        /// </summary>
        private long Equipment_CorpType_GetMaxNum(string strSQL)
        {
            #region--得到其最大编号--

            long CorpTypeID = 0;
            RDAEquipmentCorpType EquipmentCorpType = new RDAEquipmentCorpType();
            EquipmentCorpType.Item.SQLEx = strSQL;
            DbParamters dbParams = EquipmentCorpType.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The cell goes through ToString before parsing. A numeric 57 becomes "57" and
                    // then 57. A NULL cell gives DBNull, whose text is "", so Convert.ToInt64
                    // throws FormatException, the empty catch swallows it, and CorpTypeID stays 0.
                    CorpTypeID = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the local table is disposed here, with no call to the instance Dispose(),
            // unlike the public methods in this class.
            dt.Dispose();
            #endregion
            return CorpTypeID;
        }

        /// <summary>
        /// Sets only TypeCode on a fresh wrapper, so the GetTreeNodeMaxChildNum parameters are
        /// built from that one field. The first cell is returned as raw text with no parsing. The
        /// result is "" both when there are no rows and when the cell is NULL, because DBNull's
        /// text is empty.
        /// </summary>
        private string Equipment_CorpType_GetTreeNodeMaxChildNum(string TypeCode)
        {
            #region--得到节点下最大的子编号--

            string MaxChildNum = "";
            RDAEquipmentCorpType EquipmentCorpType = new RDAEquipmentCorpType();
            EquipmentCorpType.Item.TypeCode = TypeCode;
            DbParamters dbParams = EquipmentCorpType.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                MaxChildNum = dt.Rows[0][0].ToString();
            }
            dt.Dispose();
            #endregion
            return MaxChildNum;
        }

        /// <summary>
        /// Runs Proc_Equipment_CorpType_GetAllNodes with an empty ProcParamters string and no Add
        /// calls, so the procedure receives no arguments.
        /// </summary>
        public DataTable Equipment_CorpType_GetAllNodes()
        {
            #region//获取所有的分类信息
            DbParamters dbParams = new DbParamters();
            dbParams.CommandText = "Proc_Equipment_CorpType_GetAllNodes";
            dbParams.CommandType = CommandType.StoredProcedure;
            dbParams.ProcParamters = "";
            DataTable dt = DAccess.DataTable(dbParams);
            // Dispose() on this instance runs before the table is returned. Callers get the dt
            // produced by DAccess.DataTable, which is the same order used by the other public
            // query methods here.
            Dispose();
            #endregion
            return dt;
        }

        public DataTable Equipment_Type_GetAllNodes(int CommID)
        {
            #region//获取所有的分类信息
            DbParamters dbParams = new DbParamters();
            dbParams.CommandText = "Proc_Equipment_Type_GetAllNodes";
            dbParams.CommandType = CommandType.StoredProcedure;
            dbParams.ProcParamters = "@CommID";
            dbParams.Add("CommID", CommID, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
            #endregion
            return dt;
        }
#region 设备分类卡

        /// <summary>
        /// Unlike the other inserts in this file, no GetMaxNum helper is called and Item is not
        /// passed by ref. Whatever TypeID the caller placed in Item goes into the Insert parameters
        /// unchanged.
        /// </summary>
        public void Equipment_Type_Insert(DBComTables.Equipment.TbEquipmentType Item)
        {
            RDAEquipmentType EquipmentType = new RDAEquipmentType();
            EquipmentType.Item = Item;
            DbParamters dbParams = EquipmentType.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        /// <summary>
        /// Item is passed by ref but is only read. The wrapper builds the Update parameters from
        /// the fields the caller filled in.
        /// </summary>
        public void Equipment_Type_Update(ref DBComTables.Equipment.TbEquipmentType Item)
        {
            RDAEquipmentType EquipmentType = new RDAEquipmentType();
            EquipmentType.Item = Item;
            DbParamters dbParams = EquipmentType.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        /// <summary>
        /// Only TypeID is set on a fresh wrapper's Item. Every other field keeps the default the
        /// wrapper gives it when the Delete parameters are built.
        /// </summary>
        public void Equipment_Type_Delete(long TypeID)
        {
            RDAEquipmentType EquipmentType = new RDAEquipmentType();
            EquipmentType.Item.TypeID = TypeID;
            DbParamters dbParams = EquipmentType.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        /// <summary>
        /// The caller's Item acts as the filter template. The returned table holds whatever rows
        /// the wrapper's Filter parameters select, and it is returned after Dispose() has run.
        /// </summary>
        public DataTable Equipment_Type_Filter(ref DBComTables.Equipment.TbEquipmentType Item)
        {
            RDAEquipmentType EquipmentType = new RDAEquipmentType();
            EquipmentType.Item = Item;
            DbParamters dbParams = EquipmentType.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
            return dt;
        }
        /// <summary>
        /// Same parse rule as the CorpType helper, with a NULL or unparsable cell giving 0. The
        /// difference is that CommID is also set, so the GetMaxNum parameters carry both CommID and
        /// SQLEx.
        /// </summary>
        private long Equipment_Type_GetMaxID(int CommID, string strSQL)
        {
            #region--得到其最大编号--

            long TypeID = 0;
            RDAEquipmentType EquipmentType = new RDAEquipmentType();
            EquipmentType.Item.CommID = CommID;
            EquipmentType.Item.SQLEx = strSQL;
            DbParamters dbParams = EquipmentType.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    TypeID = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            #endregion
            return TypeID;
        }
        /// <summary>
        /// Returns the result of DAccess.DataTable directly, with no local variable and no call to
        /// this instance's Dispose().
        /// </summary>
        public DataTable Equipment_Type_FilterOrgan(int CommID)
        {
            DbParamters dbParams = new DbParamters();
            dbParams.CommandText = "Proc_Equipment_Type_FilterOrgan";
            dbParams.CommandType = CommandType.StoredProcedure;
            dbParams.ProcParamters = "@CommID";
            dbParams.Add("CommID", CommID, SqlDbType.Int);
            return DAccess.DataTable(dbParams);
        }

        /// <summary>
        /// Binds CommID as Int and CorpTypeID as BigInt in the order listed in ProcParamters. The
        /// command runs through DAccess.Excute instead of DataTable, so no rows come back.
        /// </summary>
        public void Equipment_Type_DeleteEx(int CommID, long CorpTypeID)
        {
            DbParamters dbParams = new DbParamters();
            dbParams.CommandText = "Proc_Equipment_Type_DeleteEx";
            dbParams.CommandType = CommandType.StoredProcedure;
            dbParams.ProcParamters = "@CommID,@CorpTypeID";
            dbParams.Add("CommID", CommID, SqlDbType.Int);
            dbParams.Add("CorpTypeID", CorpTypeID, SqlDbType.BigInt);
            int s = DAccess.Excute(dbParams);
            Dispose();
        }
#endregion

#region 设备类型
        /// <summary>
        /// The new GenreID comes from Equipment_Genre_GetMaxNum with an empty SQLEx and no CommID
        /// or OrganCode. It is written into the ref item before the wrapper is built, so both the
        /// Insert parameters and the caller's item carry the same ID. Calling the helper after the
        /// wrapper was filled would insert without that ID.
        /// </summary>
        public void Equipment_Genre_Insert(ref DBComTables.Equipment.TbEquipmentGenre Item)
        {
            long GenreID = Equipment_Genre_GetMaxNum("");
            Item.GenreID = GenreID;
            RDAEquipmentGenre EquipmentGenre = new RDAEquipmentGenre();
            EquipmentGenre.Item = Item;
            DbParamters dbParams = EquipmentGenre.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_Genre_Update(ref DBComTables.Equipment.TbEquipmentGenre Item)
        {
            RDAEquipmentGenre EquipmentGenre = new RDAEquipmentGenre();
            EquipmentGenre.Item = Item;
            DbParamters dbParams = EquipmentGenre.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_Genre_Delete(long GenreID)
        {
            RDAEquipmentGenre EquipmentGenre = new RDAEquipmentGenre();
            EquipmentGenre.Item.GenreID = GenreID;
            DbParamters dbParams = EquipmentGenre.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public DataTable Equipment_Genre_Filter(ref DBComTables.Equipment.TbEquipmentGenre Item)
        {
            RDAEquipmentGenre EquipmentGenre = new RDAEquipmentGenre();
            EquipmentGenre.Item = Item;
            DbParamters dbParams = EquipmentGenre.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
            return dt;
        }

        /// <summary>
        /// pageCount and Counts are both out values filled only by GetProcCutPages. PageNo and
        /// PageSize are forwarded unchanged.
        /// </summary>
        public DataTable Equipment_Genre_CutPage(
            out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            #region 分页存储过程
            DataTable dt = null;
            string TableName="Tb_Equipment_Genre";
		    string FieldShow="*";//显示的字段
		    string strIDKey = "GenreID";//主键
            int Id_isAsc = 1;//降序
		    string strWhere="";//查询条件
		    string StrOrder = "GenreID";//排序字段
		    int OrderType = 0;//排序 0降序 1升序
            // strWhere starts as a single space and SQLEx is appended. For example, SQLEx " and
            // GenreName like 'a%'" becomes "  and GenreName like 'a%'", and an empty SQLEx leaves
            // just " ".
            strWhere = " ";
            strWhere += SQLEx;
		    // The helper takes Counts before pageCount and PageSize before PageNo, which is the
		    // reverse of this method's own parameter order. Keep that order when editing, because
		    // values of the same type would be swapped silently.
		    dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldShow, PageSize, PageNo, strIDKey, Id_isAsc, strWhere, StrOrder, OrderType);
            
            #endregion
            
            return dt;
        }
        /// <summary>
        /// The GenreID counterpart of the max-number helpers. Only SQLEx is set, so the lookup has
        /// no CommID or OrganCode scope.
        /// </summary>
        private long Equipment_Genre_GetMaxNum(string strSQL)
        {
            #region--得到其最大编号--

            long GenreID = 0;
            RDAEquipmentGenre EquipmentGenre = new RDAEquipmentGenre();
            EquipmentGenre.Item.SQLEx = strSQL;
            DbParamters dbParams = EquipmentGenre.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    GenreID = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            #endregion
            return GenreID;
        }
        /// <summary>
        /// No Item fields are set, so the GetSNum parameters come from a default wrapper. Because
        /// this is public, it also calls the instance Dispose() after disposing its own table.
        /// </summary>
        public int Equipment_Genre_GetSNum()
        {
            #region--设备类型总数--
            int GenreID = 0;
            RDAEquipmentGenre EquipmentGenre = new RDAEquipmentGenre();
            DbParamters dbParams = EquipmentGenre.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // Parsed as Int32, not Int64. A cell whose text exceeds 2147483647 throws
                    // OverflowException, which the catch absorbs, so the method returns 0. A NULL
                    // cell also gives 0.
                    GenreID = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            #endregion
            Dispose();
            return GenreID;
        }
#endregion 设备类型

#region 设备品牌
        /// <summary>
        /// The brand key is looked up with the item's OrganCode instead of CommID. The result is
        /// written into the ref item before the Insert parameters are built.
        /// </summary>
        public void Equipment_GenreUnit_Insert(ref DBComTables.Equipment.TbEquipmentGenreUnit Item)
        {
            long GenreUnitID = Equipment_GenreUnit_GetMaxNum(Item.OrganCode,"");
            Item.GenreUnitID = GenreUnitID;
            RDAEquipmentGenreUnit EquipmentGenreUnit = new RDAEquipmentGenreUnit();
            EquipmentGenreUnit.Item = Item;
            DbParamters dbParams = EquipmentGenreUnit.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_GenreUnit_Update(ref DBComTables.Equipment.TbEquipmentGenreUnit Item)
        {
            RDAEquipmentGenreUnit EquipmentGenreUnit = new RDAEquipmentGenreUnit();
            EquipmentGenreUnit.Item = Item;
            DbParamters dbParams = EquipmentGenreUnit.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_GenreUnit_Delete(long GenreUnitID)
        {
            RDAEquipmentGenreUnit EquipmentGenreUnit = new RDAEquipmentGenreUnit();
            EquipmentGenreUnit.Item.GenreUnitID = GenreUnitID;
            DbParamters dbParams = EquipmentGenreUnit.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public DataTable Equipment_GenreUnit_Filter(ref DBComTables.Equipment.TbEquipmentGenreUnit Item)
        {
            RDAEquipmentGenreUnit EquipmentGenreUnit = new RDAEquipmentGenreUnit();
            EquipmentGenreUnit.Item = Item;
            DbParamters dbParams = EquipmentGenreUnit.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Same flow as Equipment_Genre_CutPage over Tb_Equipment_GenreUnit, with GenreUnitID as
        /// both the key and the sort column, and the same swapped argument order for the helper.
        /// </summary>
        public DataTable Equipment_GenreUnit_CutPage(
            out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            #region 分页存储过程
            DataTable dt = null;
            string TableName = "Tb_Equipment_GenreUnit";
            string FieldShow = "*";//显示的字段
            string strIDKey = "GenreUnitID";//主键
            int Id_isAsc = 1;//降序
            string strWhere = "";//查询条件
            string StrOrder = "GenreUnitID";//排序字段
            int OrderType = 0;//排序 0降序 1升序
            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldShow, PageSize, PageNo, strIDKey, Id_isAsc, strWhere, StrOrder, OrderType);

            #endregion

            return dt;
        }
        /// <summary>
        /// Sets both SQLEx and OrganCode on the wrapper Item, so the GetMaxNum parameters are
        /// scoped by organisation code. It returns 0 when there are no rows or the cell cannot be
        /// parsed as Int64.
        /// </summary>
        private long Equipment_GenreUnit_GetMaxNum(string OrganCode, string strSQL)
        {
            #region--得到其最大编号--

            long GenreUnitID = 0;
            RDAEquipmentGenreUnit EquipmentGenreUnit = new RDAEquipmentGenreUnit();
            EquipmentGenreUnit.Item.SQLEx = strSQL;
            EquipmentGenreUnit.Item.OrganCode = OrganCode;
            DbParamters dbParams = EquipmentGenreUnit.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    GenreUnitID = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            #endregion
            return GenreUnitID;
        }
        /// <summary>
        /// Counts brands for one OrganCode. The result is parsed as Int32, and 0 covers the cases
        /// of no rows, a NULL cell or overflow.
        /// </summary>
        public int Equipment_GenreUnit_GetSNum(string OrganCode)
        {
            #region--设备品牌总数--
            int GenreUnitID = 0;
            RDAEquipmentGenreUnit EquipmentGenreUnit = new RDAEquipmentGenreUnit();
            EquipmentGenreUnit.Item.OrganCode = OrganCode;
            DbParamters dbParams = EquipmentGenreUnit.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    GenreUnitID = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            #endregion
            Dispose();
            return GenreUnitID;
        }
#endregion 设备品牌

#region 设备设备类型管理
        /// <summary>
        /// The DeviceTypeID is fetched for the item's CommID and stored in the ref item first. That
        /// way the Insert parameters and the caller both see the new key.
        /// </summary>
        public void Equipment_DeviceType_Insert(ref DBComTables.Equipment.TbEquipmentDeviceType Item)
        {
            long DeviceTypeID = Equipment_DeviceType_GetMaxNum(Item.CommID,"");
            Item.DeviceTypeID = DeviceTypeID;
            RDAEquipmentDeviceType EquipmentDeviceType = new RDAEquipmentDeviceType();
            EquipmentDeviceType.Item = Item;
            DbParamters dbParams = EquipmentDeviceType.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_DeviceType_Update(ref DBComTables.Equipment.TbEquipmentDeviceType Item)
        {
            RDAEquipmentDeviceType EquipmentDeviceType = new RDAEquipmentDeviceType();
            EquipmentDeviceType.Item = Item;
            DbParamters dbParams = EquipmentDeviceType.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_DeviceType_Delete(long DeviceTypeID)
        {
            RDAEquipmentDeviceType EquipmentDeviceType = new RDAEquipmentDeviceType();
            EquipmentDeviceType.Item.DeviceTypeID = DeviceTypeID;
            DbParamters dbParams = EquipmentDeviceType.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public DataTable Equipment_DeviceType_Filter(ref DBComTables.Equipment.TbEquipmentDeviceType Item)
        {
            RDAEquipmentDeviceType EquipmentDeviceType = new RDAEquipmentDeviceType();
            EquipmentDeviceType.Item = Item;
            DbParamters dbParams = EquipmentDeviceType.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Pages over view_Equipment_DeviceType_Filter, using DeviceTypeID as both the key and the
        /// sort column. SQLEx is appended after one space, as in the other GetProcCutPages callers.
        /// </summary>
        public DataTable Equipment_DeviceType_Seach_CutPage(
            out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            #region 分页存储过程
            DataTable dt = null;
            string TableName="view_Equipment_DeviceType_Filter";
            string FieldShow="*";//显示的字段
            string strIDKey = "DeviceTypeID";//主键
            int Id_isAsc = 1;//降序
            string strWhere="";//查询条件
            string StrOrder = "DeviceTypeID";//排序字段
            int OrderType = 0;//排序 0降序 1升序
            strWhere = " ";
            strWhere += SQLEx;
		    // Argument order again: Counts, then pageCount, then PageSize before PageNo.
		    dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldShow, PageSize, PageNo
            , strIDKey, Id_isAsc, strWhere, StrOrder, OrderType);
            
            #endregion
            
            return dt;
        }
        /// <summary>
        /// Scoped by CommID plus SQLEx. It follows the same rule as the other max-number helpers:
        /// the first cell is parsed as long, and 0 is returned on no rows or on a parse failure.
        /// </summary>
        private long Equipment_DeviceType_GetMaxNum(int CommID, string strSQL)
        {
            #region--得到其最大编号--

            long DeviceTypeID = 0;
            RDAEquipmentDeviceType EquipmentDeviceType = new RDAEquipmentDeviceType();
            EquipmentDeviceType.Item.CommID = CommID;
            EquipmentDeviceType.Item.SQLEx = strSQL;
            DbParamters dbParams = EquipmentDeviceType.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    DeviceTypeID = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            #endregion
            return DeviceTypeID;
        }
        #region 验证设备配备类型是否已经被引用过
        /// <summary>
        /// 验证设备类型是否已经被引用过
        /// </summary>
        /// <param name="DeviceTypeID">设备类型ID</param>
        /// <returns>true或者false(为true可以删除，为false不能删除）</returns>
        public bool Equipment_DeviceType_IsDelCheck(int CommID, long DeviceTypeID)
        {
            // Starts as true, so an empty result table from the procedure leaves the answer as
            // deletable.
            bool canDelete = true;
            DbParamters dbParams = new DbParamters();
            dbParams.CommandText = "Proc_Equipment_DeviceType_IsDelCheck";
            dbParams.CommandType = CommandType.StoredProcedure;
            dbParams.ProcParamters = "@CommID,@DeviceTypeID";
            dbParams.Add("CommID", CommID, SqlDbType.Int);
            dbParams.Add("DeviceTypeID", DeviceTypeID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                // The check is an exact text comparison with "1". Any other value, including "0",
                // "" from a NULL cell, or text with spaces, sets canDelete to false.
                if (dt.Rows[0][0].ToString() == "1")
                {//可以删除
                    canDelete = true;
                }
                else
                {//不能删除
                    canDelete = false;
                }
            }
            // Only Dispose() on the instance runs here; the local dt is not disposed, unlike in
            // the numeric helpers.
            Dispose();
            return canDelete;
        }
        #endregion 验证设备配备类型是否已经被引用过

#endregion 设备设备类型管理

#region 设备管理
        /// <summary>
        /// The order matters. The ID is fetched for the item's CommID and assigned first, and only
        /// then is TwoCode built from it. If the path were built before the ID was assigned, it
        /// would contain whatever DeviceID the caller passed in.
        /// </summary>
        public void Equipment_Device_Insert(ref DBComTables.Equipment.TbEquipmentDevice Item)
        {
            long DeviceID = Equipment_Device_GetMaxNum(Item.CommID,"");
            Item.DeviceID = DeviceID;
            // A device whose new ID is 1005 gets TwoCode "../upload/TwoCode/1005.png". The path is
            // stored on the item and inserted with the row.
            Item.TwoCode = "../upload/TwoCode/"+Item.DeviceID.ToString()+".png";
            RDAEquipmentDevice EquipmentDevice = new RDAEquipmentDevice();
            EquipmentDevice.Item = Item;
            DbParamters dbParams = EquipmentDevice.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_Device_Update(ref DBComTables.Equipment.TbEquipmentDevice Item)
        {
            RDAEquipmentDevice EquipmentDevice = new RDAEquipmentDevice();
            EquipmentDevice.Item = Item;
            DbParamters dbParams = EquipmentDevice.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_Device_Delete(long DeviceID)
        {
            RDAEquipmentDevice EquipmentDevice = new RDAEquipmentDevice();
            EquipmentDevice.Item.DeviceID = DeviceID;
            DbParamters dbParams = EquipmentDevice.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public DataTable Equipment_Device_Filter(ref DBComTables.Equipment.TbEquipmentDevice Item)
        {
            RDAEquipmentDevice EquipmentDevice = new RDAEquipmentDevice();
            EquipmentDevice.Item = Item;
            DbParamters dbParams = EquipmentDevice.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 查询搜索出的设备
        /// </summary>
        public DataTable Equipment_Device_Seach_CutPage(
            out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            #region 分页存储过程
            DataTable dt = null;
            // Device search paging differs from the other page methods. It calls
            // GetProcCutPagesPage instead of GetProcCutPages, and it passes a whole SELECT
            // statement as the where-argument instead of a fragment.
            string TableName="view_Equipment_Device_Filter";
            string FieldShow="*";//显示的字段
            // The key argument names two columns, TypeID and DeviceSign. Id_isAsc is 0 here, where
            // the single-key page methods pass 1.
            string strIDKey = "TypeID,DeviceSign";//主键
            int Id_isAsc = 0;// 大于
            string strWhere="";//查询条件
            string StrOrder = "DeviceID";//排序字段
            int OrderType = 0;//排序 0降序 1升序
            strWhere = " ";
            // The "WHERE 1=1" lets SQLEx begin with "and". For example, SQLEx " and CommID=3"
            // yields "SELECT * FROM view_Equipment_Device_Filter WHERE 1=1  and CommID=3", and an
            // empty SQLEx selects the whole view.
            strWhere="SELECT * FROM view_Equipment_Device_Filter WHERE 1=1 "+ SQLEx;//SQLEx是包含了@@WhereEx and (SectionID=xxx or .....)
		    dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, FieldShow, PageSize, PageNo, strIDKey, Id_isAsc, strWhere, StrOrder, OrderType);
            
            #endregion
            
            return dt;
        }
        /// <summary>
        /// Supplies the DeviceID used by Equipment_Device_Insert for one CommID. It returns 0 when
        /// the query has no rows or the cell cannot be parsed.
        /// </summary>
        private long Equipment_Device_GetMaxNum(int CommID, string strSQL)
        {
            #region--得到其最大编号--

            long DeviceID = 0;
            RDAEquipmentDevice EquipmentDevice = new RDAEquipmentDevice();
            EquipmentDevice.Item.CommID = CommID;
            EquipmentDevice.Item.SQLEx = strSQL;
            DbParamters dbParams = EquipmentDevice.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    DeviceID = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            #endregion
            return DeviceID;
        }
        /// <param name="SQLEx">SectionID，DeviceType,DeviceGenre,DeviceUnit,ClassPK,UserCode</param>
        public DataTable Equipment_DeviceCont_Seach_Filter(string SQLEx)
        {
            // Hands SQLEx to Proc_Equipment_DeviceCont_Filter as its only argument. The returned
            // table is given back after the instance Dispose() has run.
            DbParamters dbParams = new DbParamters();
            dbParams.CommandText = "Proc_Equipment_DeviceCont_Filter";
            dbParams.CommandType = CommandType.StoredProcedure;
            dbParams.ProcParamters = "@SQLEx";
            // SQLEx is added with the number 1000 in place of a SqlDbType. This is the same form
            // used for the string parameters in Equipment_DeviceSearch_InsUpdate, which use 20 and
            // 3000.
            dbParams.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
            return dt;
        }
        /// <summary>
        /// Same approach as Equipment_Device_Seach_CutPage: a full SELECT, the two-column key,
        /// Id_isAsc 0 and GetProcCutPagesPage. The only difference is that it reads
        /// view_Equipment_DeviceCont_Filter.
        /// </summary>
        public DataTable Equipment_DeviceCont_Seach_CutPage(
            out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            #region 分页存储过程
            DataTable dt = null;
            string TableName = "view_Equipment_DeviceCont_Filter";
            string FieldShow = "*";//显示的字段
            string strIDKey = "TypeID,DeviceSign";//主键
            int Id_isAsc = 0;// 大于
            string strWhere = "";//查询条件
            string StrOrder = "DeviceID";//排序字段
            int OrderType = 0;//排序 0降序 1升序
            strWhere = " ";
            // With SQLEx " and SectionID=2" the statement becomes "SELECT * FROM
            // view_Equipment_DeviceCont_Filter WHERE 1=1  and SectionID=2".
            strWhere = "SELECT * FROM view_Equipment_DeviceCont_Filter WHERE 1=1 " + SQLEx;//SQLEx是包含了@@WhereEx and (SectionID=xxx or .....)
            dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, FieldShow, PageSize, PageNo, strIDKey, Id_isAsc, strWhere, StrOrder, OrderType);

            #endregion

            return dt;
        }
        #region 验证设备是否已经被引用过
        /// <summary>
        /// 验证设备是否已经被引用过
        /// </summary>
        /// <param name="DeviceID">设备ID</param>
        /// <returns>true或者false(为true可以删除，为false不能删除）</returns>
        public bool Equipment_Device_IsDelCheck(int CommID, long DeviceID)
        {
            // Same rule as Equipment_DeviceType_IsDelCheck. True is kept when there are no rows,
            // true is returned when the first cell's text is exactly "1", and false is returned
            // for anything else.
            bool canDelete = true;
            DbParamters dbParams = new DbParamters();
            dbParams.CommandText = "Proc_Equipment_Device_IsDelCheck";
            dbParams.CommandType = CommandType.StoredProcedure;
            dbParams.ProcParamters = "@CommID,@DeviceID";
            dbParams.Add("CommID", CommID, SqlDbType.Int);
            dbParams.Add("DeviceID", DeviceID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0][0].ToString() == "1")
                {//可以删除
                    canDelete = true;
                }
                else
                {//不能删除
                    canDelete = false;
                }
            }
            Dispose();
            return canDelete;
        }
        #endregion 验证设备是否已经被引用过

#endregion 设备设备管理

#region 设备型号设置
        /// <summary>
        /// The new ReplacementID is fetched for the item's CommID with an empty SQLEx and assigned
        /// to the ref item before the wrapper builds the Insert parameters.
        /// </summary>
        public void Equipment_Replacement_Insert(ref DBComTables.Equipment.TbEquipmentReplacement Item)
        {
            long ReplacementID = Equipment_Replacement_GetMaxNum(Item.CommID, "");
            Item.ReplacementID = ReplacementID;
            RDAEquipmentReplacement EquipmentReplacement = new RDAEquipmentReplacement();
            EquipmentReplacement.Item = Item;
            DbParamters dbParams = EquipmentReplacement.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_Replacement_Update(ref DBComTables.Equipment.TbEquipmentReplacement Item)
        {
            RDAEquipmentReplacement EquipmentReplacement = new RDAEquipmentReplacement();
            EquipmentReplacement.Item = Item;
            DbParamters dbParams = EquipmentReplacement.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_Replacement_Delete(long ReplacementID)
        {
            RDAEquipmentReplacement EquipmentReplacement = new RDAEquipmentReplacement();
            EquipmentReplacement.Item.ReplacementID = ReplacementID;
            DbParamters dbParams = EquipmentReplacement.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public DataTable Equipment_Replacement_Filter(ref DBComTables.Equipment.TbEquipmentReplacement Item)
        {
            RDAEquipmentReplacement EquipmentReplacement = new RDAEquipmentReplacement();
            EquipmentReplacement.Item = Item;
            DbParamters dbParams = EquipmentReplacement.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Pages over View_Equipment_Replacement_Filter, with ReplacementID as key and sort column.
        /// SQLEx is prefixed with a single space.
        /// </summary>
        public DataTable Equipment_Replacement_CutPage(
            out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            #region 分页存储过程
            DataTable dt = null;
            string TableName="View_Equipment_Replacement_Filter";
		    string FieldShow="*";//显示的字段
		    string strIDKey = "ReplacementID";//主键
            int Id_isAsc = 1;//降序
		    string strWhere="";//查询条件
		    string StrOrder = "ReplacementID";//排序字段
		    int OrderType = 0;//排序 0降序 1升序
            strWhere = " ";
            strWhere += SQLEx;
		    // Counts and pageCount are passed in the helper's order, which is the reverse of this
		    // method's signature, as in the other GetProcCutPages callers.
		    dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldShow, PageSize, PageNo, strIDKey, Id_isAsc, strWhere, StrOrder, OrderType);
            
            #endregion
            
            return dt;
        }
        /// <summary>
        /// Scoped by CommID and SQLEx. A NULL or non-numeric first cell leaves ReplacementID at 0.
        /// </summary>
        private long Equipment_Replacement_GetMaxNum(int CommID, string strSQL)
        {
            #region--得到其最大编号--

            long ReplacementID = 0;
            RDAEquipmentReplacement EquipmentReplacement = new RDAEquipmentReplacement();
            EquipmentReplacement.Item.CommID = CommID;
            EquipmentReplacement.Item.SQLEx = strSQL;
            DbParamters dbParams = EquipmentReplacement.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    ReplacementID = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            #endregion
            return ReplacementID;
        }
        /// <summary>
        /// Counts models for one CommID. Parse failures and Int32 overflow both end at 0, and the
        /// instance Dispose() runs after the local table is disposed.
        /// </summary>
        public int Equipment_Replacement_GetSNum(int CommID)
        {
            #region--设备型号总数--
            int ReplacementID = 0;
            RDAEquipmentReplacement EquipmentReplacement = new RDAEquipmentReplacement();
            EquipmentReplacement.Item.CommID = CommID;
            DbParamters dbParams = EquipmentReplacement.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    ReplacementID = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            #endregion
            Dispose();
            return ReplacementID;
        }
#endregion 设备型号设置

#region 设备型号替换记录
        /// <summary>
        /// The change-record key comes from the CommID-scoped helper and is stored in the ref item
        /// before the Insert parameters are built.
        /// </summary>
        public void Equipment_ReplacementChange_Insert(ref DBComTables.Equipment.TbEquipmentReplacementChange Item)
        {
            long ReplacementChangeID = Equipment_ReplacementChange_GetMaxNum(Item.CommID, "");
            Item.ReplacementChangeID = ReplacementChangeID;
            RDAEquipmentReplacementChange EquipmentReplacementChange = new RDAEquipmentReplacementChange();
            EquipmentReplacementChange.Item = Item;
            DbParamters dbParams = EquipmentReplacementChange.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_ReplacementChange_Update(ref DBComTables.Equipment.TbEquipmentReplacementChange Item)
        {
            RDAEquipmentReplacementChange EquipmentReplacementChange = new RDAEquipmentReplacementChange();
            EquipmentReplacementChange.Item = Item;
            DbParamters dbParams = EquipmentReplacementChange.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public void Equipment_ReplacementChange_Delete(long ReplacementChangeID)
        {
            RDAEquipmentReplacementChange EquipmentReplacementChange = new RDAEquipmentReplacementChange();
            EquipmentReplacementChange.Item.ReplacementChangeID = ReplacementChangeID;
            DbParamters dbParams = EquipmentReplacementChange.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
        }
        public DataTable Equipment_ReplacementChange_Filter(ref DBComTables.Equipment.TbEquipmentReplacementChange Item)
        {
            RDAEquipmentReplacementChange EquipmentReplacementChange = new RDAEquipmentReplacementChange();
            EquipmentReplacementChange.Item = Item;
            DbParamters dbParams = EquipmentReplacementChange.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParams);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Pages over View_Equipment_ReplacementChange_Filter, keyed and sorted by
        /// ReplacementChangeID, with the same leading-space where-string.
        /// </summary>
        public DataTable Equipment_ReplacementChange_CutPage(
            out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            #region 分页存储过程
            DataTable dt = null;
            string TableName="View_Equipment_ReplacementChange_Filter";
		    string FieldShow="*";//显示的字段
		    string strIDKey = "ReplacementChangeID";//主键
            int Id_isAsc = 1;//降序
		    string strWhere="";//查询条件
		    string StrOrder = "ReplacementChangeID";//排序字段
		    int OrderType = 0;//排序 0降序 1升序
            strWhere = " ";
            strWhere += SQLEx;
		    // Same swapped helper argument order: Counts, pageCount, then PageSize, PageNo.
		    dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldShow, PageSize, PageNo, strIDKey, Id_isAsc, strWhere, StrOrder, OrderType);
            
            #endregion
            
            return dt;
        }
        /// <summary>
        /// Same parsing as the other max-number helpers, scoped by CommID and SQLEx. It returns 0
        /// when there are no rows or no usable value.
        /// </summary>
        private long Equipment_ReplacementChange_GetMaxNum(int CommID, string strSQL)
        {
            #region--得到其最大编号--

            long ReplacementChangeID = 0;
            RDAEquipmentReplacementChange EquipmentReplacementChange = new RDAEquipmentReplacementChange();
            EquipmentReplacementChange.Item.CommID = CommID;
            EquipmentReplacementChange.Item.SQLEx = strSQL;
            DbParamters dbParams = EquipmentReplacementChange.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbParams);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    ReplacementChangeID = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            #endregion
            return ReplacementChangeID;
        }
#endregion 设备型号替换记录
#region 设备搜索
        /// <summary>
        /// Sends CommID, UserCode and SQLEx, in the order listed in ProcParamters, to
        /// Proc_Equipment_DeviceSearch_InsUpdate. It runs as a command through DAccess.Excute, so
        /// nothing is returned to the caller.
        /// </summary>
        public void Equipment_DeviceSearch_InsUpdate(int CommID, string UserCode, string SQLEx)
        {
            DbParamters dbParams = new DbParamters();
            dbParams.CommandText = "Proc_Equipment_DeviceSearch_InsUpdate";
            dbParams.CommandType = CommandType.StoredProcedure;
            dbParams.ProcParamters = "@CommID,@UserCode,@SQLEx";
            dbParams.Add("CommID", CommID, SqlDbType.Int);
            dbParams.Add("UserCode", UserCode, 20);
            // SQLEx is added with 3000 and UserCode with 20 in the numeric third-argument form,
            // instead of with a SqlDbType as for CommID.
            dbParams.Add("SQLEx", SQLEx, 3000);
            int s = DAccess.Excute(dbParams);
            Dispose();
        }
#endregion 设备搜索

        #endregion
    }
}
