/*
 * Wraps stored procedures and paged view queries for equipment maintenance data. The areas covered
 * are device selection, maintenance-cycle changes and confirmations, adjunct details, rule-change
 * history, batch changes, work orders and their batch generation, a delete check, and work-order
 * search. Most methods fill a DbParamters object by hand with a procedure name, a ProcParamters
 * name list and one Add call per name. The entity methods instead let an RDA object build the
 * parameters for an Item and a DbParamtersEnum operation. Each procedure call then runs through
 * the shared DAccess object, and the method calls Dispose() afterwards; the paged methods hand off
 * to GetProcCutPages or GetProcCutPagesPage and do not call Dispose().
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using RuleDataAchieve.Equipment;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 设备选择
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>子表gridview的数据源</returns>
        public DataTable Equipment_DeviceSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The pager is given this view's name together with the key column "DeviceID", so rows
            // are paged over the filtered device view.
            string TableName = "view_Equipment_DeviceSearch_Filter";
            string FilistList = "*";
            // The order string is a comma-separated column list, so rows sort by TypeID first and
            // then by DeviceSign within each type.
            string Order = "TypeID,DeviceSign";
            // IsDesc is 0 here, as in the work-order search pager, while the rule-change,
            // batch-change and work-order pagers pass 1.
            int IsDesc = 0;
            string SecondSort = "";
            string PK = "DeviceID";
            int IsReCount = 0;
            SecondSort = " ";
            // The value passed as SecondSort is a full SELECT over the same view, with SQLEx
            // appended after "WHERE 1=1 ". SQLEx must therefore be empty or start with a condition
            // such as " AND ...". For example, " AND CommID=5" yields "SELECT * FROM
            // view_Equipment_DeviceSearch_Filter WHERE 1=1  AND CommID=5".
            SecondSort = "SELECT * FROM view_Equipment_DeviceSearch_Filter WHERE 1=1 " + SQLEx;
            // The helper's first two out arguments receive Counts and then pageCount, which is the
            // reverse of this method's own out parameters. Keep that pairing if either signature
            // changes.
            dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, FilistList, PageSize, PageNo, Order, IsDesc, SecondSort, PK, IsReCount);
            return dt;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="SQLEx">查询条件</param>
        /// <returns>DeviceSearch查询表的datatable</returns>
        public DataTable Equipment_DeviceSearch_Filter(string SQLEx)
        {
            // The same build-run-dispose sequence appears in every procedure call in this class:
            // create a DbParamters, name the procedure, mark it as a stored procedure, list the
            // parameter names, add the values, run it through DAccess, then call Dispose().
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_DeviceSearch_Filter";
            paramters.CommandType = CommandType.StoredProcedure;
            // The names in ProcParamters match the Add calls one for one. Adding or removing a
            // parameter means changing both places.
            paramters.ProcParamters = "@SQLEx";
            // SQLEx is a condition string passed to the procedure as a value. It is given 1000
            // here, while Equipment_EvianSearch_InsUpdate passes its condition with 3000.
            paramters.Add("SQLEx", SQLEx, 1000);
            // The rows returned by the procedure become the method's result. Dispose() is called
            // only after the table has been read back.
            DataTable dt = DAccess.DataTable(paramters);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 更新是否选择
        /// </summary>
        /// <param name="IID">相应的唯一标识</param>
        /// <param name="IsSelect">是否选择</param>
        public void Equipment_DeviceSearch_UpdateIsSelect(long IID, int IsSelect)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_DeviceSearch_UpdateIsSelect";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@IID,@IsSelect";
            // IID goes as BigInt to match the long argument. IsSelect goes as SmallInt, so the int
            // value must fit in the range -32768 to 32767.
            paramters.Add("IID", IID, SqlDbType.BigInt);
            paramters.Add("IsSelect", IsSelect, SqlDbType.SmallInt);
            // The procedure is run through DAccess.DataTable, and the method returns nothing to
            // the caller.
            DataTable dt = DAccess.DataTable(paramters);
            Dispose();
        }

        /// <summary>
        /// 更新区公司所有
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="UserCode">用户编号</param>
        /// <param name="IsSelect">是否选择</param>
        public void Equipment_DeviceSearch_UpdateAllIsSelect(int CommID, string UserCode, int IsSelect)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_DeviceSearch_UpdateAllIsSelect";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@UserCode,@IsSelect";
            // Rows are not picked by a single IID here. The procedure receives CommID and
            // UserCode, so one call covers the whole set identified by that pair.
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("UserCode", UserCode, 20);
            paramters.Add("IsSelect", IsSelect, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(paramters);
            Dispose();
        }
        #endregion

        #region 改变周期和确认
        /// <summary>
        /// 设备选择一确认
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="UserCode">用户编号</param>
        /// <param name="DeviceID">设备编号</param>
        /// <param name="GenreCalcBeginDate">周期起算年月(为空则取系统当前年月，格式为20080103)</param>
        /// <param name="GenrePeriod">维修周期(月为单位)</param>
        /// <param name="GenreTimes">生成次数</param>
        /// <param name="FixGenreMonth1">固定生成月份1(1～12,不是则为0)</param>
        /// <param name="FixGenreDay1">固定生成月份号1(1～31)</param>
        /// <param name="FixGenreMonth2">固定生成月份2(1～12,不是则为0)</param>
        /// <param name="FixGenreDay2">固定生成月份号2(1～31)</param>
        /// <param name="FixGenreMonth3">固定生成月份3(1～12,不是则为0)</param>
        /// <param name="FixGenreDay3">固定生成月份号3(1～31)</param>
        /// <param name="FixGenreMonth4">固定生成月份4(1～12,不是则为0)</param>
        /// <param name="FixGenreDay4">固定生成月份号4(1～31)</param>
        /// <param name="GenreReason">改变原因</param>
        public void Equipment_EvianRulesChange_Confirm(int CommID, string UserCode, long DeviceID, string GenreCalcBeginDate, int GenrePeriod, int GenreTimes, 
                                                       int FixGenreMonth1, int FixGenreDay1, int FixGenreMonth2, int FixGenreDay2, int FixGenreMonth3, int FixGenreDay3, 
                                                       int FixGenreMonth4, int FixGenreDay4, string GenreReason)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_EvianRulesChange_Confirm";
            paramters.CommandType = CommandType.StoredProcedure;
            // There are fifteen names, split over two string literals. Each name pairs with
            // exactly one Add call below, in the same order.
            paramters.ProcParamters = "@CommID,@UserCode,@DeviceID,@GenreCalcBeginDate,@GenrePeriod,@GenreTimes,@FixGenreMonth1,@FixGenreDay1," +
                                      "@FixGenreMonth2,@FixGenreDay2,@FixGenreMonth3,@FixGenreDay3,@FixGenreMonth4,@FixGenreDay4,@GenreReason";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("UserCode", UserCode, 20);
            paramters.Add("DeviceID", DeviceID, SqlDbType.BigInt);
            // A string is passed with SqlDbType.DateTime, so the text must be convertible to a
            // date when the command runs.
            paramters.Add("GenreCalcBeginDate", GenreCalcBeginDate, SqlDbType.DateTime);
            paramters.Add("GenrePeriod", GenrePeriod, SqlDbType.Int);
            paramters.Add("GenreTimes", GenreTimes, SqlDbType.Int);
            // The four month/day pairs go as separate Int parameters, slot 1 through slot 4. Slots
            // are positional and are not packed together.
            paramters.Add("FixGenreMonth1", FixGenreMonth1, SqlDbType.Int);
            paramters.Add("FixGenreDay1", FixGenreDay1, SqlDbType.Int);
            paramters.Add("FixGenreMonth2", FixGenreMonth2, SqlDbType.Int);
            paramters.Add("FixGenreDay2", FixGenreDay2, SqlDbType.Int);
            paramters.Add("FixGenreMonth3", FixGenreMonth3, SqlDbType.Int);
            paramters.Add("FixGenreDay3", FixGenreDay3, SqlDbType.Int);
            paramters.Add("FixGenreMonth4", FixGenreMonth4, SqlDbType.Int);
            paramters.Add("FixGenreDay4", FixGenreDay4, SqlDbType.Int);
            // GenreReason is the only free-text field besides UserCode and is added with 200.
            paramters.Add("GenreReason", GenreReason, 200);
            // The confirm procedure is run through Excute because no rows are read back. Any
            // outcome is left to the procedure itself.
            DAccess.Excute(paramters);
            Dispose();
        }

        /// <summary>
        /// 周期临时改变二，确认
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="EvianID">工单编号</param>
        /// <param name="DeviceID">设备编号</param>
        /// <param name="ActualGenreDate">实际完成时间</param>
        /// <param name="ActualGenreUser">实际操作人</param>
        /// <param name="ActualGenreContent">实际维修内容</param>
        /// <param name="ActualMemo">实际操作备注</param>
        /// <param name="ActualEvianType">实际维修方式</param>
        /// <returns>下一次生成的周期工单编号，具体看Equipment_EvianDetail_PerioTempConfirm存储过程的说明</returns>
        public long Equipment_EvianDetail_PerioTempConfirm(int CommID, long EvianID, long DeviceID, string ActualGenreDate, string ActualGenreUser,
                                                           string ActualGenreContent, string ActualMemo, int ActualEvianType)
        {
            // The result stays 0 when the procedure returns no rows, so callers receive 0 rather
            // than an exception in that case.
            long NextEvianID = 0;
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_EvianDetail_PerioTempConfirm";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@EvianID,@DeviceID,@ActualGenreDate,@ActualGenreUser,@ActualGenreContent,@ActualMemo,@ActualEvianType";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("EvianID", EvianID, SqlDbType.BigInt);
            paramters.Add("DeviceID", DeviceID, SqlDbType.BigInt);
            // ActualGenreDate is a string typed as DateTime, just like the date arguments of the
            // other confirm methods.
            paramters.Add("ActualGenreDate", ActualGenreDate, SqlDbType.DateTime);
            paramters.Add("ActualGenreUser", ActualGenreUser, 100);
            paramters.Add("ActualGenreContent", ActualGenreContent, 200);
            paramters.Add("ActualMemo", ActualMemo, 200);
            paramters.Add("ActualEvianType", ActualEvianType, SqlDbType.Int);
            // The procedure's single result value is read from the first cell of the first row.
            // Any further rows or columns are ignored.
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                // The cell is turned into text and then parsed as Int64. A DBNull cell gives an
                // empty string, and Convert.ToInt64("") throws FormatException. A value such as
                // "1024" gives 1024.
                NextEvianID = Convert.ToInt64(dt.Rows[0][0].ToString());
            }
            Dispose();
            return NextEvianID;
        }

        /// <summary>
        /// 固定生成月份完成确认
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="EvianID">工单编号</param>
        /// <param name="DeviceID">设备编号</param>
        /// <param name="ActualGenreDate1">实际完成时间1</param>
        /// <param name="ActualGenreUser1">实际操作人1</param>
        /// <param name="ActualGenreContent1">实际维修内容1</param>
        /// <param name="ActualMemo1">实际操作备注1</param>
        /// <param name="ActualGenreDate2">实际完成时间2</param>
        /// <param name="ActualGenreUser2">实际操作人2</param>
        /// <param name="ActualGenreContent2">实际维修内容2</param>
        /// <param name="ActualMemo2">实际操作备注2</param>
        /// <param name="ActualGenreDate3">实际完成时间3</param>
        /// <param name="ActualGenreUser3">实际操作人3</param>
        /// <param name="ActualGenreContent3">实际维修内容3</param>
        /// <param name="ActualMemo3">实际操作备注3</param>
        /// <param name="ActualGenreDate4">实际完成时间4</param>
        /// <param name="ActualGenreUser4">实际操作人4</param>
        /// <param name="ActualGenreContent4">实际维修内容4</param>
        /// <param name="ActualMemo4">实际操作备注4</param>
        /// <param name="ActualEvianType">实际维修方式</param>
        /// <returns>下一个将会生成最早的维修月份的工单编号，具体见Equipment_EvianDetail_FixConfirm存储过程说明</returns>
        public long Equipment_EvianDetail_FixConfirm(int CommID, long EvianID, long DeviceID, string ActualGenreDate1, string ActualGenreUser1,
                                                     string ActualGenreContent1, string ActualMemo1, string ActualGenreDate2, string ActualGenreUser2,
                                                     string ActualGenreContent2, string ActualMemo2, string ActualGenreDate3, string ActualGenreUser3,
                                                     string ActualGenreContent3, string ActualMemo3, string ActualGenreDate4, string ActualGenreUser4,
                                                     string ActualGenreContent4, string ActualMemo4, int ActualEvianType)
        {
            // The result defaults to 0 and is replaced only when the procedure returns at least
            // one row.
            long NextEvianID = 0;
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_EvianDetail_FixConfirm";
            paramters.CommandType = CommandType.StoredProcedure;
            // The list has twenty names: three keys, then four groups of date, user, content and
            // memo, then a single ActualEvianType shared by all four groups.
            paramters.ProcParamters = "@CommID,@EvianID,@DeviceID,@ActualGenreDate1,@ActualGenreUser1,@ActualGenreContent1,@ActualMemo1,@ActualGenreDate2," +
                                      "@ActualGenreUser2,@ActualGenreContent2,@ActualMemo2,@ActualGenreDate3,@ActualGenreUser3,@ActualGenreContent3,@ActualMemo3," +
                                      "@ActualGenreDate4,@ActualGenreUser4,@ActualGenreContent4,@ActualMemo4,@ActualEvianType";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("EvianID", EvianID, SqlDbType.BigInt);
            paramters.Add("DeviceID", DeviceID, SqlDbType.BigInt);
            // Each numbered group repeats the same types and numbers: a DateTime date, a user
            // added with 100, and content and memo added with 200.
            paramters.Add("ActualGenreDate1", ActualGenreDate1, SqlDbType.DateTime);
            paramters.Add("ActualGenreUser1", ActualGenreUser1, 100);
            paramters.Add("ActualGenreContent1", ActualGenreContent1, 200);
            paramters.Add("ActualMemo1", ActualMemo1, 200);
            paramters.Add("ActualGenreDate2", ActualGenreDate2, SqlDbType.DateTime);
            paramters.Add("ActualGenreUser2", ActualGenreUser2, 100);
            paramters.Add("ActualGenreContent2", ActualGenreContent2, 200);
            paramters.Add("ActualMemo2", ActualMemo2, 200);
            paramters.Add("ActualGenreDate3", ActualGenreDate3, SqlDbType.DateTime);
            paramters.Add("ActualGenreUser3", ActualGenreUser3, 100);
            paramters.Add("ActualGenreContent3", ActualGenreContent3, 200);
            paramters.Add("ActualMemo3", ActualMemo3, 200);
            paramters.Add("ActualGenreDate4", ActualGenreDate4, SqlDbType.DateTime);
            paramters.Add("ActualGenreUser4", ActualGenreUser4, 100);
            paramters.Add("ActualGenreContent4", ActualGenreContent4, 200);
            paramters.Add("ActualMemo4", ActualMemo4, 200);
            paramters.Add("ActualEvianType", ActualEvianType, SqlDbType.Int);
            // The next work-order ID is read back exactly as in
            // Equipment_EvianDetail_PerioTempConfirm: the first cell of the first row is parsed as
            // Int64, or 0 is returned when there are no rows.
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                NextEvianID = Convert.ToInt64(dt.Rows[0][0].ToString());
            }
            Dispose();
            return NextEvianID;
        }
        #endregion

        #region 维修其它信息表
        /// <summary>
        /// 维修周期具体信息附加表-插入数据
        /// </summary>
        /// <param name="Item">维修周期具体信息附加表的实体对象</param>
        public void Equipment_EvianDetailAdjunct_Base_Insert(DBComTables.Equipment.TbEquipmentEvianDetailAdjunct Item)
        {
            // A new RDAEquipmentEvianDetailAdjunct is built for each call. It receives the
            // caller's Item and produces the parameters for the requested operation, so no RDA
            // state carries over between calls.
            RDAEquipmentEvianDetailAdjunct _rda = new RDAEquipmentEvianDetailAdjunct();
            _rda.Item=Item;
            KernelDev.DataAccess.DbParamters _paramter;
            // The Insert member of DbParamtersEnum selects which parameter set the RDA builds from
            // the Item.
            _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // The insert is run through Excute, so nothing is read back into the Item.
            DAccess.Excute(_paramter);
            Dispose();
        }
        /// <summary>
        /// 维修周期具体信息附加表-更新数据
        /// </summary>
        /// <param name="Item">维修周期具体信息附加表的实体对象</param>
        public void Equipment_EvianDetailAdjunct_Base_Update(ref DBComTables.Equipment.TbEquipmentEvianDetailAdjunct Item)
        {
            RDAEquipmentEvianDetailAdjunct _rda = new RDAEquipmentEvianDetailAdjunct();
            // The update uses the same Item-to-parameters path as the insert, changing only the
            // enum member to Update.
            _rda.Item = Item;
            KernelDev.DataAccess.DbParamters _paramter;
            _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(_paramter);
            Dispose();
        }
        /// <summary>
        /// 维修周期具体信息附加表-删除数据
        /// </summary>
        /// <param name="AdjunctCode">附加信息编号</param>
        public void Equipment_EvianDetailAdjunct_Base_Delete(string AdjunctCode)
        {
            RDAEquipmentEvianDetailAdjunct _rda = new RDAEquipmentEvianDetailAdjunct();
            // No Item is passed in. Only AdjunctCode is written onto the RDA's own Item before the
            // Delete parameters are built, so the delete is keyed on that code alone.
            _rda.Item.AdjunctCode = AdjunctCode;
            KernelDev.DataAccess.DbParamters _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(_paramter);
            Dispose();
        }
        /// <summary>
        /// 维修周期具体信息附加表-删除主要完成情况信息
        /// </summary>
        /// <param name="EvianDetailID">维修周期明细</param>
        public void Equipment_EvianDetailAdjunct_Base_DeleteMain(long EvianDetailID)
        {
            RDAEquipmentEvianDetailAdjunct _rda = new RDAEquipmentEvianDetailAdjunct();
            // DeleteMain is keyed on EvianDetailID instead of AdjunctCode. Only that field is set
            // on the RDA's Item before the parameters are built.
            _rda.Item.EvianDetailID = EvianDetailID;
            KernelDev.DataAccess.DbParamters _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);
            DAccess.Excute(_paramter);
            Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Item">维修周期具体信息附加表的实体对象</param>
        /// <returns>数据源</returns>
        public DataTable Equipment_EvianDetailAdjunct_Base_Filter(ref DBComTables.Equipment.TbEquipmentEvianDetailAdjunct Item)
        {
            RDAEquipmentEvianDetailAdjunct _rda = new RDAEquipmentEvianDetailAdjunct();
            _rda.Item = Item;
            KernelDev.DataAccess.DbParamters _paramter;
            // The Filter operation builds its query parameters from whatever fields the caller
            // filled on Item. The resulting rows come back as the table returned by
            // DAccess.DataTable.
            _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(_paramter);
            Dispose();
            return dt;
        }
        #endregion
        #region 维修周期临时改变历史记录
        /// <summary>
        /// 维修周期临时改变历史记录-插入数据
        /// </summary>
        /// <param name="Item">维修周期临时改变历史记录的实体对象</param>
        public void Equipment_EvianRulesChange_Insert(ref DBComTables.Equipment.TbEquipmentEvianRulesChange Item)
        {
            // The rule-change history uses its own RDAEquipmentEvianRulesChange. Its insert,
            // update and delete run through DAccess.DataTable rather than Excute, and no table is
            // returned from these methods.
            RDAEquipmentEvianRulesChange _rda = new RDAEquipmentEvianRulesChange();
            _rda.Item = Item;
            KernelDev.DataAccess.DbParamters _paramter;
            _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(_paramter);
            Dispose();
        }
        /// <summary>
        /// 维修周期临时改变历史记录-更新数据
        /// </summary>
        /// <param name="Item">维修周期临时改变历史记录的实体对象</param>
        public void Equipment_EvianRulesChange_Update(ref DBComTables.Equipment.TbEquipmentEvianRulesChange Item)
        {
            RDAEquipmentEvianRulesChange _rda = new RDAEquipmentEvianRulesChange();
            _rda.Item = Item;
            KernelDev.DataAccess.DbParamters _paramter;
            _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(_paramter);
            Dispose();
        }
        /// <summary>
        /// 维修周期临时改变历史记录-删除数据
        /// </summary>
        /// <param name="EvianRulesChangeID">周期改变编号</param>
        public void Equipment_EvianRulesChange_Delete(long EvianRulesChangeID)
        {
            RDAEquipmentEvianRulesChange _rda = new RDAEquipmentEvianRulesChange();
            // The delete sets only EvianRulesChangeID on the RDA's Item, so that ID alone
            // identifies the history row.
            _rda.Item.EvianRulesChangeID = EvianRulesChangeID;
            KernelDev.DataAccess.DbParamters _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(_paramter);
            Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Item">维修周期临时改变历史记录的实体对象</param>
        /// <returns>数据源</returns>
        public DataTable Equipment_EvianRulesChange_Filter(ref DBComTables.Equipment.TbEquipmentEvianRulesChange Item)
        {
            RDAEquipmentEvianRulesChange _rda = new RDAEquipmentEvianRulesChange();
            _rda.Item = Item;
            KernelDev.DataAccess.DbParamters _paramter;
            // The filtered rows depend on the Item fields the caller set. The table is returned
            // as-is after Dispose().
            _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(_paramter);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Equipment_EvianRulesChange_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // This pager reads the rule-change view and uses GetProcCutPages, not
            // GetProcCutPagesPage. SQLEx is appended to a single space instead of being wrapped in
            // a SELECT.
            string TableName = "View_Equipment_EvianRulesChange_Filter";
            string FilistList = "*";
            string Order = "EvianRulesChangeID";
            // EvianRulesChangeID serves as both the order column and the key, with IsDesc set to
            // 1.
            int IsDesc = 1;
            string SecondSort = "";
            string PK = "EvianRulesChangeID";
            int IsReCount = 0;
            SecondSort = " ";
            // SecondSort becomes " " followed by SQLEx. For example, SQLEx "AND CommID=5" gives "
            // AND CommID=5". An empty SQLEx leaves just the space.
            SecondSort += SQLEx;
            // The out arguments again reach the helper as Counts first and pageCount second,
            // mirroring the device pager.
            dt = GetProcCutPages(out Counts, out pageCount, TableName, FilistList, PageSize, PageNo, Order, IsDesc, SecondSort, PK, IsReCount);
            return dt;
        }

        #endregion

        #region 维修工单情况表批量变化
        /// <summary>
        /// 维修工单情况表批量变化确认
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="EvianID">工单编号</param>
        /// <param name="DeviceID">设备编号</param>
        /// <param name="GenreStartDate">开始时间</param>
        /// <param name="GenreEndDate">结束时间</param>
        /// <param name="GenreTimes">生成次数</param>
        /// <param name="FixGenreDate1">固定生成月份生成日1</param>
        /// <param name="FixGenreDate2">固定生成月份生成日2</param>
        /// <param name="FixGenreDate3">固定生成月份生成日3</param>
        /// <param name="FixGenreDate4">固定生成月份生成日4</param>
        /// <param name="ChangeUserName">改变操作人</param>
        /// <param name="ChangeReason">改变原因</param>
        public void Equipment_EvianChange_Confirm(int CommID, long EvianID, long DeviceID, string GenreStartDate, string GenreEndDate,
                                                  int GenreTimes, string FixGenreDate1, string FixGenreDate2, string FixGenreDate3,
                                                  string FixGenreDate4, string ChangeUserName, string ChangeReason)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_EvianChange_Confirm";
            paramters.CommandType = CommandType.StoredProcedure;
            // There are twelve names in one literal. The dates for start, end and the four fixed
            // slots are all sent as DateTime, while GenreTimes is an Int.
            paramters.ProcParamters = "@CommID,@EvianID,@DeviceID,@GenreStartDate,@GenreEndDate,@GenreTimes,@FixGenreDate1,@FixGenreDate2,@FixGenreDate3,@FixGenreDate4,@ChangeUserName,@ChangeReason";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("EvianID", EvianID, SqlDbType.BigInt);
            paramters.Add("DeviceID", DeviceID, SqlDbType.BigInt);
            paramters.Add("GenreStartDate", GenreStartDate, SqlDbType.DateTime);
            paramters.Add("GenreEndDate", GenreEndDate, SqlDbType.DateTime);
            paramters.Add("GenreTimes", GenreTimes, SqlDbType.Int);
            // The fixed slots here carry whole dates in four DateTime parameters. The cycle-change
            // confirm instead sends a month and a day as two Ints per slot.
            paramters.Add("FixGenreDate1", FixGenreDate1, SqlDbType.DateTime);
            paramters.Add("FixGenreDate2", FixGenreDate2, SqlDbType.DateTime);
            paramters.Add("FixGenreDate3", FixGenreDate3, SqlDbType.DateTime);
            paramters.Add("FixGenreDate4", FixGenreDate4, SqlDbType.DateTime);
            // ChangeUserName is added with 50, whereas the user fields of the detail confirms use
            // 100.
            paramters.Add("ChangeUserName", ChangeUserName, 50);
            paramters.Add("ChangeReason", ChangeReason, 200);
            // The batch change is run through Excute, so callers get no result back and learn of
            // failure only through an exception, if one is thrown.
            DAccess.Excute(paramters);
            Dispose();
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Equipment_EvianChange_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The batch-change history is paged by EvianChangeID, which serves as both the order
            // column and the key, with IsDesc 1. The condition string is handled exactly as in the
            // rule-change pager.
            string TableName = "View_Equipment_EvianChange_Filter";
            string FilistList = "*";
            string Order = "EvianChangeID";
            int IsDesc = 1;
            string SecondSort = "";
            string PK = "EvianChangeID";
            int IsReCount = 0;
            SecondSort = " ";
            // The space prefix means SQLEx is joined to the pager's own text, so the condition
            // must be written to follow it directly.
            SecondSort += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TableName, FilistList, PageSize, PageNo, Order, IsDesc, SecondSort, PK, IsReCount);
            return dt;
        }

        #endregion

        #region 维修工单情况
        /// <summary>
        /// 维修工单情况表-插入数据
        /// </summary>
        /// <param name="Item">维修工单情况表的实体对象</param>
        public void Equipment_Evian_Insert(ref DBComTables.Equipment.TbEquipmentEvian Item)
        {
            // The work-order table uses RDAEquipmentEvian, following the same entity pattern as
            // the adjunct and rule-change methods.
            RDAEquipmentEvian _rda = new RDAEquipmentEvian();
            _rda.Item = Item;
            KernelDev.DataAccess.DbParamters _paramter;
            // Insert and update differ only in the DbParamtersEnum member. Both run through
            // DAccess.DataTable.
            _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(_paramter);
            Dispose();
        }
        /// <summary>
        /// 维修工单情况表-更新数据
        /// </summary>
        /// <param name="Item">维修工单情况表的实体对象</param>
        public void Equipment_Evian_Update(ref DBComTables.Equipment.TbEquipmentEvian Item)
        {
            RDAEquipmentEvian _rda = new RDAEquipmentEvian();
            _rda.Item = Item;
            KernelDev.DataAccess.DbParamters _paramter;
            _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(_paramter);
            Dispose();
        }
        /// <summary>
        /// 维修工单情况表-删除数据
        /// </summary>
        /// <param name="EvianID">工单编号</param>
        /// <param name="ChangeUserName">改变操作人</param>
        public void Equipment_Evian_Delete(long EvianID, string ChangeUserName)
        {
            RDAEquipmentEvian _rda = new RDAEquipmentEvian();
            // The delete carries two fields: EvianID to pick the work order and ChangeUserName,
            // which is set alongside it on the RDA's Item.
            _rda.Item.EvianID = EvianID;
            _rda.Item.ChangeUserName = ChangeUserName;
            KernelDev.DataAccess.DbParamters _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(_paramter);
            Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Item">维修工单情况表的实体对象</param>
        /// <returns>数据源</returns>
        public DataTable Equipment_Evian_Filter(ref DBComTables.Equipment.TbEquipmentEvian Item)
        {
            RDAEquipmentEvian _rda = new RDAEquipmentEvian();
            _rda.Item = Item;
            KernelDev.DataAccess.DbParamters _paramter;
            // The Filter parameters are built from the Item the caller passes in. The resulting
            // rows are returned.
            _paramter = _rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(_paramter);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Equipment_Evian_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Work orders are paged from their view by EvianID, which is both the order column and
            // the key, with IsDesc 1. SQLEx follows a single space, as in the other
            // GetProcCutPages pagers.
            string TableName = "view_Equipment_Evian_Filter";
            string FilistList = "*";
            string Order = "EvianID";
            int IsDesc = 1;
            string SecondSort = "";
            string PK = "EvianID";
            int IsReCount = 0;
            SecondSort = " ";
            SecondSort += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TableName, FilistList, PageSize, PageNo, Order, IsDesc, SecondSort, PK, IsReCount);
            return dt;
        }
        /// <summary>
        /// 批量生成周期维修工单
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="UserCode">用户编号</param>
        /// <param name="DeviceID">设备编号</param>
        /// <param name="CreYear">年份(格式YYYY，如2008)</param>
        /// <param name="CreMonth">月份(格式MM，如05或11)</param>
        /// <param name="GenreCalcBeginDate">周期起算年月(为空则取系统当前年月，格式为20080103)</param>
        /// <param name="GenrePeriod">维修周期(月为单位)</param>
        /// <param name="GenreTimes">生成次数</param>
        /// <param name="IsPass1">周期生成时的返回值(1为成功，0为错误，-1为错误信息的长度超过vchar(100)了)</param>
        /// <returns></returns>
        public string Equipment_Evian_BatchCrePeriodGenre(int CommID, string UserCode, long DeviceID, int CreYear, int CreMonth, string GenreCalcBeginDate,
            int GenrePeriod, int GenreTimes, out int IsPass1)
        {
            // IsPass1 and the result text start at 0 and "". If the procedure returns no rows, the
            // caller still receives an empty string, and IsPass1 holds whatever the output
            // parameter returns.
            IsPass1 = 0;
            string strResult = "";
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_Evian_BatchCrePeriodGenre";
            paramters.CommandType = CommandType.StoredProcedure;
            // IsPass1 appears in the name list but has no Add call. It is registered separately
            // below as an output parameter.
            paramters.ProcParamters = "@CommID,@UserCode,@DeviceID,@CreYear,@CreMonth,@GenreCalcBeginDate,@GenrePeriod,@GenreTimes,@IsPass1";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("UserCode", UserCode, 20);
            paramters.Add("DeviceID", DeviceID, SqlDbType.BigInt);
            paramters.Add("CreYear", CreYear, SqlDbType.Int);
            paramters.Add("CreMonth", CreMonth, SqlDbType.Int);
            paramters.Add("GenreCalcBeginDate", GenreCalcBeginDate, SqlDbType.DateTime);
            paramters.Add("GenrePeriod", GenrePeriod, SqlDbType.Int);
            paramters.Add("GenreTimes", GenreTimes, SqlDbType.Int);
            // The call is split into steps: PrepareCall loads the input parameters,
            // RegisterOutParameter adds @IsPass1 as an Int output, and the parameterless
            // DataTable() runs the prepared call. Registering after PrepareCall and before running
            // is the order this sequence uses.
            DAccess.PrepareCall(paramters);
            DAccess.RegisterOutParameter("@IsPass1", System.Data.SqlDbType.Int, 0);
            DataTable dt = DAccess.DataTable();
            // The output value is read by name only after DataTable() has executed the procedure,
            // so it reflects this run.
            IsPass1 = DAccess.GetInt32("IsPass1"); 
            if (dt.Rows.Count > 0)
            {
                // The message is taken from the "Result" column of the first row. A missing column
                // would throw when indexed by name, while no rows leaves the empty string.
                strResult = dt.Rows[0]["Result"].ToString();
            }
            // The returned table is disposed here because only the extracted string leaves the
            // method.
            dt.Dispose();
            Dispose();
            return strResult;
        }

        /// <summary>
        /// 批量生成固定月份维修工单
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="UserCode">用户编号</param>
        /// <param name="DeviceID">设备编号</param>
        /// <param name="CreYear">年份(格式YYYY，如2008)</param>
        /// <param name="CreMonth">月份(格式MM，如05或11)</param>
        /// <param name="FixGenreMonth1">固定生成月份1(1～12,不是则为0)</param>
        /// <param name="FixGenreDay1">固定生成月份号1(1～31)</param>
        /// <param name="FixGenreMonth2">固定生成月份2(1～12,不是则为0)</param>
        /// <param name="FixGenreDay2">固定生成月份号2(1～31)</param>
        /// <param name="FixGenreMonth3">固定生成月份3(1～12,不是则为0)</param>
        /// <param name="FixGenreDay3">固定生成月份号3(1～31)</param>
        /// <param name="FixGenreMonth4">固定生成月份4(1～12,不是则为0)</param>
        /// <param name="FixGenreDay4">固定生成月份号4(1～31)</param>
        /// <param name="IsPass2">固定月份生成时的返回值(1为成功，0为错误，-1为错误信息的长度超过vchar(100)了)</param>
        /// <returns></returns>
        public string Equipment_Evian_BatchCreFixGenre(int CommID, string UserCode, long DeviceID, int CreYear, int CreMonth,
            int FixGenreMonth1, int FixGenreDay1, int FixGenreMonth2, int FixGenreDay2, int FixGenreMonth3, int FixGenreDay3,
            int FixGenreMonth4, int FixGenreDay4, out int IsPass2)
        {
            // IsPass2 starts at 0 and the result at "". Both are then overwritten from the
            // procedure's output parameter and its first result row.
            IsPass2 = 0;
            string strResult = "";
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_Evian_BatchCreFixGenre";
            paramters.CommandType = CommandType.StoredProcedure;
            // @IsPass2 ends the name list but has no Add call. Like @IsPass1 in the period batch,
            // it is added through RegisterOutParameter after PrepareCall.
            paramters.ProcParamters = "@CommID,@UserCode,@DeviceID,@CreYear,@CreMonth,@FixGenreMonth1,@FixGenreDay1,@FixGenreMonth2,@FixGenreDay2,@FixGenreMonth3,@FixGenreDay3,@FixGenreMonth4,@FixGenreDay4,@IsPass2";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("UserCode", UserCode, 20);
            paramters.Add("DeviceID", DeviceID, SqlDbType.BigInt);
            paramters.Add("CreYear", CreYear, SqlDbType.Int);
            paramters.Add("CreMonth", CreMonth, SqlDbType.Int);
            // The fixed-month slots go as month/day Int pairs, in the same shape as the
            // cycle-change confirm. Period, cycle count and start date are not sent in this batch.
            paramters.Add("FixGenreMonth1", FixGenreMonth1, SqlDbType.Int);
            paramters.Add("FixGenreDay1", FixGenreDay1, SqlDbType.Int);
            paramters.Add("FixGenreMonth2", FixGenreMonth2, SqlDbType.Int);
            paramters.Add("FixGenreDay2", FixGenreDay2, SqlDbType.Int);
            paramters.Add("FixGenreMonth3", FixGenreMonth3, SqlDbType.Int);
            paramters.Add("FixGenreDay3", FixGenreDay3, SqlDbType.Int);
            paramters.Add("FixGenreMonth4", FixGenreMonth4, SqlDbType.Int);
            paramters.Add("FixGenreDay4", FixGenreDay4, SqlDbType.Int);
            // The call follows the same order as the period batch: prepare inputs, register the
            // Int output, run with the parameterless DataTable(), then read "IsPass2" by name.
            DAccess.PrepareCall(paramters);
            DAccess.RegisterOutParameter("@IsPass2", System.Data.SqlDbType.Int, 0);
            DataTable dt = DAccess.DataTable();
            IsPass2 = DAccess.GetInt32("IsPass2"); 
            if (dt.Rows.Count > 0)
            {
                // Only the first row's "Result" text is returned. Every other row is discarded
                // with the table.
                strResult = dt.Rows[0]["Result"].ToString();
            }
            dt.Dispose();
            Dispose();
            return strResult;
        }

        /// <summary>
        /// 批量生成结果信息表
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="UserCode">用户编号</param>
        /// <param name="DeviceID">设备编号</param>
        /// <param name="CreYear">年份(格式YYYY，如2008)</param>
        /// <param name="CreMonth">月份(格式MM，如05或11)</param>
        /// <param name="CreResults">生成结果信息描述</param>
        /// <param name="IsSucc">是否成功(1表示成功，0表示失败)</param>
        public void Equipment_Evian_BatchCreResult_Insert(int CommID, string UserCode, long DeviceID, int CreYear, int CreMonth, string CreResults, int IsSucc)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_Evian_BatchCreResult_Insert";
            paramters.CommandType = CommandType.StoredProcedure;
            // One result row is written per CommID, UserCode, DeviceID, CreYear and CreMonth,
            // together with a message and a success flag.
            paramters.ProcParamters = "@CommID,@UserCode,@DeviceID,@CreYear,@CreMonth,@CreResults,@IsSucc";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("UserCode", UserCode, 20);
            paramters.Add("DeviceID", DeviceID, SqlDbType.BigInt);
            paramters.Add("CreYear", CreYear, SqlDbType.Int);
            paramters.Add("CreMonth", CreMonth, SqlDbType.Int);
            // CreResults is added with 100, the same figure the IsPass parameter descriptions give
            // for the message length.
            paramters.Add("CreResults", CreResults, 100);
            // IsSucc goes as SmallInt, like the IsSelect flags, so the int must fit that range.
            paramters.Add("IsSucc", IsSucc, SqlDbType.SmallInt);
            DAccess.Excute(paramters);
            Dispose();
        }

        /// <summary>
        /// 删除批量生成结果信息
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="UserCode">用户编号</param>
        public void Equipment_Evian_BatchCreResult_Delete(int CommID, string UserCode)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_Evian_BatchCreResult_Delete";
            paramters.CommandType = CommandType.StoredProcedure;
            // The delete takes only CommID and UserCode, so it has no device, year or month to
            // narrow it by.
            paramters.ProcParamters = "@CommID,@UserCode";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("UserCode", UserCode, 20);
            DAccess.Excute(paramters);
            Dispose();
        }

        /// <summary>
        /// 查询批量生成结果信息
        /// </summary>
        /// <param name="SQLEx">查询条件</param>
        /// <returns>数据源</returns>
        public DataTable Equipment_Evian_BatchCreResult_Filter(string SQLEx)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_Evian_BatchCreResult_Filter";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@SQLEx";
            // The condition string is passed as a value of up to 1000, as in the other
            // single-argument filter procedures.
            paramters.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(paramters);
            Dispose();
            return dt;
        }
        #endregion

        #region 查询库维修工单情况表的查询库删除判断检查
        /// <summary>
        /// 查询库维修工单情况表的查询库删除判断检查
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="EvianID">工单编号</param>
        /// <returns>true为可删除，false为不可删除</returns>
        public bool Equipment_Evian_IsDelCheck(int CommID, long EvianID)
        {
            // IsFlag starts as true, so an empty result from the check procedure permits deletion.
            bool IsFlag = true;
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_Evian_IsDelCheck";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@EvianID";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("EvianID", EvianID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                // Only a first cell whose text is exactly "1" keeps IsFlag true. "0", "2", " 1" or
                // a DBNull cell, which gives "", all set it to false.
                if (dt.Rows[0][0].ToString() == "1")
                {
                    IsFlag = true;
                }
                else
                {
                    IsFlag = false;
                }
            }
            Dispose();
            return IsFlag;
        }

        #endregion

        #region 维修工单检索
        /// <summary>
        /// 设置为是否选择
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="UserCode">用户编号</param>
        /// <param name="SQLEx">查询条件</param>
        public void Equipment_EvianSearch_InsUpdate(int CommID, string UserCode, string SQLEx)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_EvianSearch_InsUpdate";
            paramters.CommandType = CommandType.StoredProcedure;
            // This is the only procedure here that takes both keys and a condition string. SQLEx
            // is added with 3000, three times what the filter procedures get.
            paramters.ProcParamters = "@CommID,@UserCode,@SQLEx";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("UserCode", UserCode, 20);
            paramters.Add("SQLEx", SQLEx, 3000);
            // The procedure is run through Excute, so no rows or counts come back to the caller.
            DAccess.Excute(paramters);
            Dispose();
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>子表gridview的数据源</returns>
        public DataTable Equipment_EvianSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The search pager mirrors the device pager: it orders by TypeID then DeviceSign, uses
            // DeviceID as the key and passes IsDesc 0.
            string TableName = "view_Equipment_EvianSearch_Filter";
            string FilistList = "*";
            string Order = "TypeID,DeviceSign";
            int IsDesc = 0;
            string SecondSort = "";
            string PK = "DeviceID";
            int IsReCount = 0;
            SecondSort = " ";
            // SecondSort is a full SELECT over the search view with SQLEx after "WHERE 1=1 ". For
            // example, " AND TypeID=3" produces "SELECT * FROM view_Equipment_EvianSearch_Filter
            // WHERE 1=1  AND TypeID=3".
            SecondSort = "SELECT * FROM view_Equipment_EvianSearch_Filter WHERE 1=1 " + SQLEx;
            // As in the device pager, the helper receives Counts before pageCount, and this method
            // does not call Dispose().
            dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, FilistList, PageSize, PageNo, Order, IsDesc, SecondSort, PK, IsReCount);
            return dt;
        }

        /// <summary>
        /// 检索查询
        /// </summary>
        /// <param name="SQLEx">查询条件</param>
        /// <returns>EvianSearch检索查询的datatable</returns>
        public DataTable Equipment_EvianSearch_Filter(string SQLEx)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_EvianSearch_Filter";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@SQLEx";
            // The search filter takes SQLEx with 1000, less than the 3000 used by
            // Equipment_EvianSearch_InsUpdate. A condition accepted by one call may not fit the
            // other.
            paramters.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(paramters);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 更新是否选择
        /// </summary>
        /// <param name="IID">相应的唯一标识</param>
        /// <param name="IsSelect">是否选择</param>
        public void Equipment_EvianSearch_UpdateIsSelect(long IID, int IsSelect)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_EvianSearch_UpdateIsSelect";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@IID,@IsSelect";
            // The search-side selection update uses the same parameter shape as the device one, a
            // BigInt IID and a SmallInt IsSelect, but calls its own procedure.
            paramters.Add("IID", IID, SqlDbType.BigInt);
            paramters.Add("IsSelect", IsSelect, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(paramters);
            Dispose();
        }

        /// <summary>
        /// 更新区公司所有
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="UserCode">用户编号</param>
        /// <param name="IsSelect">是否选择</param>
        public void Equipment_EvianSearch_UpdateAllIsSelect(int CommID, string UserCode, int IsSelect)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_Equipment_EvianSearch_UpdateAllIsSelect";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@UserCode,@IsSelect";
            // The bulk form keys on CommID and UserCode instead of an IID. It sends IsSelect as
            // SmallInt, matching the per-row update.
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("UserCode", UserCode, 20);
            paramters.Add("IsSelect", IsSelect, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(paramters);
            Dispose();
        }

        #endregion
    }
}
