/*******************************************************************
// 项目名称：业务逻辑类文件
//
// 功能描述：提供公共方法调用
//
//       所有的方法提供统一的调用格式，方法名称以 XXX_XXX_YYY 格式命名，其中XXX为表名ID，yyy表名称名，prc为方法标示。
*******************************************************************/
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;

using DBComTables;
using DBComTables.Charges;
using DBComTables.TELTEVIA;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using RuleDataAchieve.HSPR;


namespace BusinessRule
{
    /// <summary>
    /// 业务逻辑类
    /// </summary>
    public partial class VelneRo
    {
        #region 工单

        #region 更新急、慢情况

        /// <summary>
        /// Work orders, their materials, appearance and oral change records, club receipt bookings,
        /// settlement usage and snapshot statistics are written and read through database stored
        /// procedures. Most methods fill a KernelDev DbParamters set by hand with the procedure
        /// name, the ordered ProcParamters list and typed values. Entity methods instead give an
        /// item to an RDA helper, whose SQLParamters call builds the set for Insert, Update, Delete
        /// or Filter. DAccess.Excute or DAccess.DataTable runs the set, and every non-paging method
        /// then calls this object's Dispose. Paging methods pass a view, a sort key and the
        /// caller's filter text to GetProcCutPages.
        /// </summary>
        public void HSPR_Incident_KPIStatistics_InsUpdateScheduleFinish(Int32 DrClass, Int32 CommID,
                            DateTime strIncidentDate1, DateTime strIncidentDate2,
                            DateTime strMainEndDate1, DateTime strMainEndDate2,
                            string UserCode, string TypeID)
        {
            #region 实现方法

            // Each call builds a new parameter set, so values from an earlier call on this object
            // are never carried into this one.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();

            // This procedure name must match one in the database, or the call fails when DAccess
            // runs it.
            SQLParamters.CommandText = "Proc_HSPR_Incident_KPIStatistics_InsUpdateScheduleFinish";
            // StoredProcedure makes CommandText a procedure name rather than a SQL statement.
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // ProcParamters names every procedure argument in call order. Each listed name needs a
            // matching Add below, given without the at sign.
            SQLParamters.ProcParamters = @"@DrClass,@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@UserCode,@TypeID ";
            // DrClass and CommID go as Int, matching their Int32 types, so no conversion is
            // needed.
            SQLParamters.Add("DrClass", DrClass, System.Data.SqlDbType.Int);
            SQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // Incident date range bounds go as SQL datetime, which starts in 1753. A default
            // DateTime (year 1) passed here cannot be stored and makes the call fail.
            SQLParamters.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            SQLParamters.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            // Planned-end date range, sent as a second range separate from the incident dates. The
            // same datetime range limit applies.
            SQLParamters.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            SQLParamters.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            // User code and TypeID go as NVarChar, with no length set here.
            SQLParamters.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            SQLParamters.Add("TypeID", TypeID, System.Data.SqlDbType.NVarChar);

            //调用具体业务处理对象
            DAccess.Excute(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion
        #region 更新急、慢工单-增加ReserveDate

        /// <summary>
        /// Takes the same inputs as the first method plus a ReserveDate range, and calls the
        /// ByReserveDate Finish procedure. This is the Finish variant, not ScheduleFinish, even
        /// though the parameters match.
        /// </summary>
        public void HSPR_Incident_KPIStatistics_InsUpdateFinish(Int32 DrClass, Int32 CommID,
                           DateTime strIncidentDate1, DateTime strIncidentDate2,
                           DateTime strMainEndDate1, DateTime strMainEndDate2,
                           string UserCode, string TypeID, DateTime ReserveDate1, DateTime ReserveDate2)
        {
            #region 实现方法

            // A new set per call, as in the other direct procedure wrappers.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();

            // The ByReserveDate procedure is used here, not the plain KPIStatistics one called by
            // the first method.
            SQLParamters.CommandText = "Proc_HSPR_Incident_KPIStatisticsByReserveDate_InsUpdateFinish";
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // Ten names in call order, ending with the two reserve-date bounds. Their order must
            // match the Add calls below.
            SQLParamters.ProcParamters = @"@DrClass, @CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@UserCode,@TypeID,@ReserveDate1,@ReserveDate2";
            // The first eight values are added exactly as in the first method, so changes to
            // shared parameters must be made in both places.
            SQLParamters.Add("DrClass", DrClass, System.Data.SqlDbType.Int);
            SQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            SQLParamters.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            SQLParamters.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            SQLParamters.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            SQLParamters.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            SQLParamters.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            SQLParamters.Add("TypeID", TypeID, System.Data.SqlDbType.NVarChar);
            // The reserve-date bounds are the only inputs beyond the first method's. Like the
            // other dates, they must fall within the SQL datetime range.
            SQLParamters.Add("ReserveDate1", ReserveDate1, SqlDbType.DateTime);
            SQLParamters.Add("ReserveDate2", ReserveDate2, SqlDbType.DateTime);

            //调用具体业务处理对象
            DAccess.Excute(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 更新急、慢情况-增加ReserveDate

        /// <summary>
        /// Overload of the first method. Supplying ReserveDate1 and ReserveDate2 selects this
        /// version by argument count, and it calls the ByReserveDate ScheduleFinish procedure.
        /// </summary>
        public void HSPR_Incident_KPIStatistics_InsUpdateScheduleFinish(Int32 DrClass, Int32 CommID,
                            DateTime strIncidentDate1, DateTime strIncidentDate2,
                            DateTime strMainEndDate1, DateTime strMainEndDate2,
                            string UserCode, string TypeID, DateTime ReserveDate1, DateTime ReserveDate2)
        {
            #region 实现方法

            // A new parameter set, built only for this call.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();

            // Same procedure family as the Finish variant above; the procedure name is the only
            // difference between the two.
            SQLParamters.CommandText = "Proc_HSPR_Incident_KPIStatisticsByReserveDate_InsUpdateScheduleFinish";
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // Same ten names, in the same order, as the Finish variant.
            SQLParamters.ProcParamters = @"@DrClass,@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@UserCode,@TypeID,@ReserveDate1,@ReserveDate2";
            // The integer, date and text values mirror the other two statistics methods.
            SQLParamters.Add("DrClass", DrClass, System.Data.SqlDbType.Int);
            SQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            SQLParamters.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            SQLParamters.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            SQLParamters.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            SQLParamters.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            SQLParamters.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            SQLParamters.Add("TypeID", TypeID, System.Data.SqlDbType.NVarChar);
            // Reserve-date range bounds, which pick out the ByReserveDate behaviour in the
            // database.
            SQLParamters.Add("ReserveDate1", ReserveDate1, SqlDbType.DateTime);
            SQLParamters.Add("ReserveDate2", ReserveDate2, SqlDbType.DateTime);
            // Nothing is read back, and the method returns void. An exception here leaves the
            // Dispose call below unreached.
            DAccess.Excute(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion
        #region 更新急、慢工单完工比例

        /// <summary>
        /// 更新急、慢工单完工比例
        /// </summary>
        /// <param name="CommID">考核分院ID</param>
        /// <param name="UserCode">执行人</param>
        public void HSPR_Incident_KPIStatistics_InsUpdatePercent(Int32 CommID, string UserCode)
        {
            #region 实现方法

            // Only two values are needed: the CommID whose completion percentages are
            // recalculated, and the user running it.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();

            // The percentage procedure is separate from the Finish and ScheduleFinish procedures,
            // which these statistics methods also call.
            SQLParamters.CommandText = "Proc_HSPR_Incident_KPIStatistics_InsUpdatePercent";
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // Two names, in the same order as the Add calls.
            SQLParamters.ProcParamters = @"@CommID,@UserCode";
            SQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // User code goes as NVarChar with no length.
            SQLParamters.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);

            //调用具体业务处理对象
            DAccess.Excute(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 工单预计完工更改

        /// <summary>
        /// 工单预计完工更改
        /// </summary>
        /// <param name="CommID">维修分院ID</param>
        /// <param name="IncidentID">工单唯一ID</param>
        /// <param name="OldMainEndDate">原预计完成时间</param>
        /// <param name="ChangeDate">变更后预计完成时间</param>
        /// <param name="UserCode">执行人编号</param>
        public void HSPR_Incident_EndDateHis_Insert(Int32 CommID, Int64 IncidentID, DateTime OldMainEndDate, DateTime ChangeDate, string UserCode)
        {
            #region 实现方法

            // A new set for recording one planned-end date change.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();

            // The insert procedure is expected to add a history row for the change.
            SQLParamters.CommandText = "Proc_HSPR_Incident_EndDateHis_Insert";
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // Five names: CommID, IncidentID, the old date, the new date and the user, in that
            // order.
            SQLParamters.ProcParamters = @"@CommID,@IncidentID,@OldMainEndDate,@ChangeDate,@UserCode";
            SQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // IncidentID goes as BigInt, matching its Int64 type.
            SQLParamters.Add("IncidentID", IncidentID, System.Data.SqlDbType.BigInt);
            // Both the previous planned-end date and the changed one are sent, so the procedure
            // gets the before and after values in one call.
            SQLParamters.Add("OldMainEndDate", OldMainEndDate, SqlDbType.DateTime);
            SQLParamters.Add("ChangeDate", ChangeDate, SqlDbType.DateTime);
            // The user code identifies who made the change.
            SQLParamters.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);

            //调用具体业务处理对象
            DAccess.Excute(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 工单修改预计完成时间的记录调阅分页
        /// <summary>
        /// 工单修改预计完成时间记录CutPage分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable HSPR_Incident_EndDateHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Stays null until GetProcCutPages fills it. That call takes Counts before pageCount
            // and PageSize before PageNo, the reverse of this method's own parameter order.
            DataTable SourceTable = null;
            //table：查询表头，必须有，可以是具体表名或视图名称
            string table = "view_HSPR_Incident_EndDateHis_Filter";
            //column：条件可取字段列表，必须有
            string column = "*";
            //orderfld：排序条件，如果为复合条件，不用加order by，必须有
            string orderfld = "IID";
            //showRecordCount：小于 0 默认为总记录,大于 0 为指定参数值;非必须
            int showRecordCount = 0;
            //strCondition：查询条件其中若参数值内含单引号需要转换为双单引号来处理,非必须
            string strCondition = "";
            //keyindex：排序字段 required 必须,根据此字段可以提高分页性能
            string keyindex = "IID";
            // strIdentity：是否有自动编号;0否1是;默认为非0的值，若需要自动编号请顺序排列字段，非必须
            int strIdentity = 0;

            // The condition starts as a single space and SQLEx is appended. For example, SQLEx "
            // and CommID=3" becomes "  and CommID=3", and an empty SQLEx leaves just " ".
            strCondition = " ";
            // No escaping or checking is done here. SQLEx reaches the paging call unchanged apart
            // from the leading space.
            strCondition += SQLEx;

            //方法级别参数
            SourceTable = GetProcCutPages(out Counts, out pageCount, table, column, PageSize, PageNo, orderfld, showRecordCount, strCondition, keyindex, strIdentity);

            //返回
            return SourceTable;

        }
        #endregion

        #region 工单所用材料-增、改、删，记录调阅

        #region 工单所用材料-增

        /// <summary>
        /// 工单所用材料-增
        /// </summary>
        /// <param name="Item">参数实体</param>
        public void HSPR_IncidentMaterial_Insert(ref DBComTables.TELTEVIA.TbHSPRIncidentMaterial Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentMaterial m_BaseParam = new RDAHSPRIncidentMaterial();

            //方法级别参数
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Insert);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 工单所用材料-改

        /// <summary>
        /// 工单所用材料-改
        /// </summary>
        /// <param name="Item">参数实体</param>
        public void HSPR_IncidentMaterial_Update(ref DBComTables.TELTEVIA.TbHSPRIncidentMaterial Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentMaterial m_BaseParam = new RDAHSPRIncidentMaterial();

            //方法级别参数
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Update);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 工单所用材料-删

        /// <summary>
        /// 工单所用材料-删
        /// </summary>
        /// <param name="IID">唯一ID</param>
        public void HSPR_IncidentMaterial_Delete(Int64 IID)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentMaterial m_BaseParam = new RDAHSPRIncidentMaterial();

            //方法级别参数
            m_BaseParam.Item.IID = IID;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Delete);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 工单所用材料-记录调阅

        /// <summary>
        /// 工单所用材料-记录调阅
        /// </summary>
        public DataTable HSPR_IncidentMaterial_Filter(ref DBComTables.TELTEVIA.TbHSPRIncidentMaterial Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentMaterial m_BaseParam = new RDAHSPRIncidentMaterial();

            // The caller's item goes to the helper, whose Filter parameters decide which item
            // fields restrict the material rows returned.
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Filter);


            //调用具体业务处理对象
            DataTable dtSource = DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            //返回
            return dtSource;

            #endregion
        }

        #endregion

        #endregion

        #region 工单外观变更--增加、更新、删除

        #region 工单外观变更--增加

        /// <summary>
        /// Adds an appearance change record. The helper builds Insert parameters from the item,
        /// DAccess.DataTable runs them, and the returned table is not kept.
        /// </summary>
        public void HSPR_IncidentAcceptChange_Insert(ref DBComTables.TELTEVIA.TbHSPRIncidentAcceptChange Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentAcceptChange m_BaseParam = new RDAHSPRIncidentAcceptChange();

            //方法级别参数
            m_BaseParam.Item = Item;

            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Insert);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 工单外观变更--更新

        /// <summary>
        /// Updates an appearance change record in the same way as the insert, but with
        /// DbParamtersEnum.Update. The helper's parameter building decides which item fields
        /// identify the row.
        /// </summary>
        public void HSPR_IncidentAcceptChange_Update(ref DBComTables.TELTEVIA.TbHSPRIncidentAcceptChange Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentAcceptChange m_BaseParam = new RDAHSPRIncidentAcceptChange();

            //方法级别参数
            m_BaseParam.Item = Item;

            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Update);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 工单外观变更--删除

        /// <summary>
        /// 工单外观变更--删除
        /// </summary>
        /// <param name="IID"></param>
        public void HSPR_IncidentAcceptChange_Delete(Int64 IID)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentAcceptChange m_BaseParam = new RDAHSPRIncidentAcceptChange();

            //方法级别参数
            m_BaseParam.Item.IID = IID;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Delete);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #endregion

        #region 工单外观变更--记录调阅


        /// <summary>
        /// Returns the rows produced by the helper's Filter parameters for this item. The table is
        /// held in a local, so it is returned after Dispose.
        /// </summary>
        public DataTable HSPR_IncidentAcceptChange_Filter(ref DBComTables.TELTEVIA.TbHSPRIncidentAcceptChange Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentAcceptChange m_BaseParam = new RDAHSPRIncidentAcceptChange();
            // Every property of the caller's item is available to the helper's Filter building,
            // not just its ID.
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Filter);


            //调用具体业务处理对象
            DataTable dtSource = DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            //返回
            return dtSource;

            #endregion
        }

        #endregion

        #region 外观变更写入记录的分页
        /// <summary>
        /// Pages the appearance change view, sorting and keying on IID, and returns the page and
        /// both counts through the out parameters.
        /// </summary>
        public DataTable HSPR_IncidentAcceptChange_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Stays null until the paging call returns. As in the other paging methods, the
            // argument order there differs from this method's signature.
            DataTable SourceTable = null;
            //table：查询表头，必须有，可以是具体表名或视图名称
            string table = "view_HSPR_IncidentAccept_Change_Filter";
            //column：条件可取字段列表，必须有
            string column = "*";
            //orderfld：排序条件，如果为复合条件，不用加order by，必须有
            string orderfld = "IID";
            //showRecordCount：小于 0 默认为总记录,大于 0 为指定参数值;非必须
            int showRecordCount = 0;
            //strCondition：查询条件其中若参数值内含单引号需要转换为双单引号来处理,非必须
            string strCondition = "";
            //keyindex：排序字段 required 必须,根据此字段可以提高分页性能
            string keyindex = "IID";
            // strIdentity：是否有自动编号;0否1是;默认为非0的值，若需要自动编号请顺序排列字段，非必须
            int strIdentity = 0;

            // Starts with a single space, then SQLEx is added as-is, so the caller must supply the
            // full condition text.
            strCondition = " ";
            // An empty SQLEx gives a condition of one space.
            strCondition += SQLEx;

            //方法级别参数
            SourceTable = GetProcCutPages(out Counts, out pageCount, table, column, PageSize, PageNo, orderfld, showRecordCount, strCondition, keyindex, strIdentity);

            //返回
            return SourceTable;

        }
        #endregion

        #region 工单口头变更--增加、更新、删除、记录调阅

        #region 工单口头变更--增加

        /// <summary>
        /// Adds an oral change record. The helper builds Insert parameters from the item, and the
        /// table from DAccess.DataTable is discarded.
        /// </summary>
        public void HSPR_Incident_Oral_Change_Insert(ref DBComTables.TELTEVIA.TbHSPRIncidentOralChange Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentOralChange m_BaseParam = new RDAHSPRIncidentOralChange();

            //方法级别参数
            m_BaseParam.Item = Item;            



            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Insert);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 工单口头变更--更新

        /// <summary>
        /// Updates an oral change record from the item, using the helper's Update parameters.
        /// </summary>
        public void HSPR_Incident_Oral_Change_Update(ref DBComTables.TELTEVIA.TbHSPRIncidentOralChange Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentOralChange m_BaseParam = new RDAHSPRIncidentOralChange();

            //方法级别参数
            m_BaseParam.Item = Item;

            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Update);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 工单口头变更--删除

        /// <summary>
        /// Deletes an oral change record by IID alone. Only Item.IID is set on a new helper, so
        /// this relies on the helper creating its Item when constructed.
        /// </summary>
        public void HSPR_Incident_Oral_Change_Delete(Int64 IID)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentOralChange m_BaseParam = new RDAHSPRIncidentOralChange();

            //方法级别参数
            m_BaseParam.Item.IID = IID;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Delete);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 工单口头变更--记录调阅

        /// <summary>
        /// Returns the oral change rows matching the item, as built by the helper's Filter
        /// parameters.
        /// </summary>
        public DataTable HSPR_Incident_Oral_Change_Filter(ref DBComTables.TELTEVIA.TbHSPRIncidentOralChange Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentOralChange m_BaseParam = new RDAHSPRIncidentOralChange();

            // The caller's whole item is passed, so any field the helper reads takes part in the
            // filter.
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Filter);


            //调用具体业务处理对象
            DataTable dtSource = DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            //返回
            return dtSource;

            #endregion
        }

        #endregion

        #endregion

        #region 工单口头完工操作

        /// <summary>
        /// 工单口头完工操作
        /// </summary>
        /// <param name="IncidentID">工单IID</param>
        /// <param name="CommID">维修分院</param>
        /// <param name="MainEndDate">实际完工时间</param>
        /// <param name="Signatory">签名者</param>
        /// <param name="DealSituation">处理情况</param>
        /// <param name="CustComments">客户意见</param>
        /// <param name="ServiceQuality">服务质量</param>
        /// <param name="ArticlesFacilities">物品设施使用效果</param>
        /// <param name="IncidentMemo">工单备注</param>
        /// <param name="FinishUser">完工人</param>
        public void HSPR_IncidentAccept_Oral_FastEnd(Int64 IncidentID, Int32 CommID, DateTime MainEndDate, string Signatory, string DealSituation, string CustComments,
            string ServiceQuality, string ArticlesFacilities, string IncidentMemo, string FinishUser)
        {
            // Completes an oral work order in a single procedure call with ten values, with no
            // rows read back.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();
            //调用存储过程
            SQLParamters.CommandText = "Proc_HSPR_IncidentAccept_Oral_FastEnd";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
            //存储过程参数
            SQLParamters.ProcParamters = @"@IncidentID,@CommID,@MainEndDate,@Signatory,@DealSituation,@CustComments,@ServiceQuality,@ArticlesFacilities,@IncidentMemo,@FinishUser";

            // IncidentID goes as BigInt, matching its Int64 type.
            SQLParamters.Add("IncidentID", IncidentID, System.Data.SqlDbType.BigInt);
            // The CommID of the repair branch, sent as Int.
            SQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // Actual completion time. As a SQL datetime, it must not be a default DateTime.
            SQLParamters.Add("MainEndDate", MainEndDate, System.Data.SqlDbType.DateTime);
            // Every text field from Signatory through FinishUser goes as NVarChar with no length
            // set, in the same order as the ProcParamters list.
            SQLParamters.Add("Signatory", Signatory, System.Data.SqlDbType.NVarChar);
            SQLParamters.Add("DealSituation", DealSituation, System.Data.SqlDbType.NVarChar);
            SQLParamters.Add("CustComments", CustComments, System.Data.SqlDbType.NVarChar);
            SQLParamters.Add("ServiceQuality", ServiceQuality, System.Data.SqlDbType.NVarChar);
            SQLParamters.Add("ArticlesFacilities", ArticlesFacilities, System.Data.SqlDbType.NVarChar);
            SQLParamters.Add("IncidentMemo", IncidentMemo, System.Data.SqlDbType.NVarChar);
            // FinishUser is the last name in the list and the last Add, keeping the order aligned.
            SQLParamters.Add("FinishUser", FinishUser, System.Data.SqlDbType.NVarChar);

            // Only the side effect matters here. If this call throws, Dispose on the next line is
            // skipped.
            DAccess.Excute(SQLParamters);//调用具体业务处理对象

            // Runs only after a normal return from Excute.
            Dispose();//释放数据处理类对象
        }
        #endregion

        #region 口头处理完成

        /// <summary>
        /// Marks an oral work order as handled using only its IncidentID and CommID.
        /// </summary>
        public void HSPR_IncidentAccept_OralTell_Update(Int64 IncidentID, Int32 CommID)
        {
            // A new set per call.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();
            //调用存储过程
            SQLParamters.CommandText = "Proc_HSPR_IncidentAccept_OralTell_Update";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
            //存储过程参数
            SQLParamters.ProcParamters = @"@IncidentID,@CommID";

            // IncidentID goes as BigInt.
            SQLParamters.Add("IncidentID", IncidentID, System.Data.SqlDbType.BigInt);
            // CommID is an Int32 here but is added as BigInt, so the value widens with no loss.
            SQLParamters.Add("CommID", CommID, System.Data.SqlDbType.BigInt);

            // No result is read, and the method returns void.
            DAccess.Excute(SQLParamters);//调用具体业务处理对象

            // Reached only if Excute did not throw.
            Dispose();//释放数据处理类对象
        }
        #endregion

        #region 口头维修 预约登记--分页

        /// <summary>
        /// 口头维修 预约登记--分页
        /// </summary>
        public DataTable HSPR_IncidentAccept_Club_Receipt_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Stays null until GetProcCutPages returns the club receipt page, which is sorted and
            // keyed on IID.
            DataTable SourceTable = null;
            //table：查询表头，必须有，可以是具体表名或视图名称
            string table = "view_HSPR_IncidentAccept_Club_Receipt_Filter";
            //column：条件可取字段列表，必须有
            string column = "*";
            //orderfld：排序条件，如果为复合条件，不用加order by，必须有
            string orderfld = "IID";
            //showRecordCount：小于 0 默认为总记录,大于 0 为指定参数值;非必须
            int showRecordCount = 0;
            //strCondition：查询条件其中若参数值内含单引号需要转换为双单引号来处理,非必须
            string strCondition = "";
            //keyindex：排序字段 required 必须,根据此字段可以提高分页性能
            string keyindex = "IID";
            // strIdentity：是否有自动编号;0否1是;默认为非0的值，若需要自动编号请顺序排列字段，非必须
            int strIdentity = 0;

            // The condition is a space followed by SQLEx, for example " " + " and IID>0" gives "
            // and IID>0".
            strCondition = " ";
            // Any quoting in SQLEx must already be correct, since no change is made to the text
            // here.
            strCondition += SQLEx;
            //方法级别参数
            SourceTable = GetProcCutPages(out Counts, out pageCount, table, column, PageSize, PageNo, orderfld, showRecordCount, strCondition, keyindex, strIdentity);

            //返回
            return SourceTable;

        }
        #endregion

        #region 口头维修 预约登记--增

        /// <summary>
        /// 口头维修 预约登记--增
        /// </summary>
        /// <param name="Item">参数实体</param>
        public void HSPR_IncidentAccept_Club_Receipt_Insert(ref DBComTables.TELTEVIA.TbHSPRIncidentAcceptClubReceipt Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentAcceptClubReceipt m_BaseParam = new RDAHSPRIncidentAcceptClubReceipt();

            // Gives the booking item to the helper, which builds the Insert parameters. The
            // returned table is ignored.
            m_BaseParam.Item = Item;

            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Insert);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 口头维修 预约登记--改

        /// <summary>
        /// 口头维修 预约登记--改
        /// </summary>
        /// <param name="Item">参数实体</param>
        public void HSPR_IncidentAccept_Club_Receipt_Update(ref DBComTables.TELTEVIA.TbHSPRIncidentAcceptClubReceipt Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentAcceptClubReceipt m_BaseParam = new RDAHSPRIncidentAcceptClubReceipt();

            // Update uses the same helper and item flow as the insert; only the enum value
            // differs.
            m_BaseParam.Item = Item;

            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Update);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 口头维修 预约登记--删

        /// <summary>
        /// 口头维修 预约登记--删
        /// </summary>
        /// <param name="IID">唯一ID</param>
        public void HSPR_IncidentAccept_Club_Receipt_Delete(Int64 IID)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentAcceptClubReceipt m_BaseParam = new RDAHSPRIncidentAcceptClubReceipt();

            // Delete sets only IID on the helper's own Item, which must already exist after
            // construction or this line throws.
            m_BaseParam.Item.IID = IID;

            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Delete);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 口头维修 预约登记--记录调阅

        /// <summary>
        /// 口头维修 预约登记--记录调阅
        /// </summary>
        public DataTable HSPR_IncidentAccept_Club_Receipt_Filter(ref DBComTables.TELTEVIA.TbHSPRIncidentAcceptClubReceipt Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentAcceptClubReceipt m_BaseParam = new RDAHSPRIncidentAcceptClubReceipt();
            // The whole item is passed so the helper's Filter building can use any field to select
            // booking rows.
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Filter);


            //调用具体业务处理对象
            DataTable dtSource = DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            //返回
            return dtSource;

            #endregion
        }

        #endregion

        #region 客户工单

        #region 客户工单基本表（HSPR_IncidentInfo）-增加

        /// <summary>
        /// 客户听单基本表增加信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentInfo_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRIncidentInfo Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentInfo m_BaseParam = new RDAHSPRIncidentInfo();

            // Unlike the material and change-record inserts, this base work-order insert runs
            // through DAccess.Excute, so no table is produced at all.
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Insert);


            //调用具体业务处理对象
            DAccess.Excute(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 客户工单基本表（HSPR_IncidentInfo）-更新

        /// <summary>
        /// 客户工单基本表（HSPR_IncidentInfo）-更新
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentInfo_Base_Update(ref DBComTables.TELTEVIA.TbHSPRIncidentInfo Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentInfo m_BaseParam = new RDAHSPRIncidentInfo();

            // Update also goes through Excute, with the helper building the parameters from the
            // item.
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Update);


            //调用具体业务处理对象
            DAccess.Excute(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 客户工单基本表（HSPR_IncidentInfo）-删除

        /// <summary>
        /// 客户工单基本表（HSPR_IncidentInfo）-删除
        /// </summary>
        /// <param name="IID"></param>
        public void HSPR_IncidentInfo_Base_Delete(long IID)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentInfo m_BaseParam = new RDAHSPRIncidentInfo();

            // Only IID is set before the Delete parameters are built, so the helper's Item must
            // exist from construction.
            m_BaseParam.Item.IID = IID;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Delete);


            //调用具体业务处理对象
            DAccess.Excute(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 客户工单基本表（HSPR_IncidentInfo）-记录调阅

        /// <summary>
        /// 客户工单基本表（HSPR_IncidentInfo）-记录调阅
        /// </summary>
        /// <param name="Item"></param>
        public DataTable HSPR_IncidentInfo_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRIncidentInfo Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAHSPRIncidentInfo m_BaseParam = new RDAHSPRIncidentInfo();
            // The filter returns rows through DAccess.DataTable, the only base-table method here
            // that does.
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Filter);


            //调用具体业务处理对象
            DataTable dtSource = DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            //返回
            return dtSource;

            #endregion
        }

        #endregion

        #endregion

        #region 工单基础信息CutPage分页
        /// <summary>
        /// 基础信息表CutPage分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable HSPR_IncidentInfo_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Stays null until the paging call on the work-order info view, which sorts and keys
            // on IID.
            DataTable SourceTable = null;
            //table：查询表头，必须有，可以是具体表名或视图名称
            string table = "view_HSPR_IncidentInfo_Filter";
            //column：条件可取字段列表，必须有
            string column = "*";
            //orderfld：排序条件，如果为复合条件，不用加order by，必须有
            string orderfld = "IID";
            //showRecordCount：小于 0 默认为总记录,大于 0 为指定参数值;非必须
            int showRecordCount = 0;
            //strCondition：查询条件其中若参数值内含单引号需要转换为双单引号来处理,非必须
            string strCondition = "";
            //keyindex：排序字段 required 必须,根据此字段可以提高分页性能
            string keyindex = "IID";
            // strIdentity：是否有自动编号;0否1是;默认为非0的值，若需要自动编号请顺序排列字段，非必须
            int strIdentity = 0;

            // A single space starts the condition, and SQLEx is appended unchanged.
            strCondition = " ";
            // With an empty SQLEx, the paging call receives " " as its condition.
            strCondition += SQLEx;

            //方法级别参数
            SourceTable = GetProcCutPages(out Counts, out pageCount, table, column, PageSize, PageNo, orderfld, showRecordCount, strCondition, keyindex, strIdentity);

            //返回
            return SourceTable;

        }
        #endregion

        #region 工单报修查询


        #region 客户报修闪屏，获取提示信息

        /// <summary>
        /// 返回客户报修闪屏时的提示信息
        /// </summary>
        /// <param name="CustID">房客ID</param>
        /// <param name="RoomID">住房ID</param>
        /// <param name="ModeMsg">院方关怀字段</param>
        /// <returns></returns>    
        public string HSPR_IncidentInfo_UpdateMsg(Int32 CommID, Int64 CustID, Int64 RoomID, string ModeMsg)
        {
            //定义返回
            string MsgString = "";
            // Fetches the reminder text shown when a customer reports a repair, given the CommID,
            // customer, room and ModeMsg.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();
            //调用存储过程
            SQLParamters.CommandText = "Proc_HSPR_IncidentInfo_UpdateMsg";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
            //存储过程参数
            SQLParamters.ProcParamters = @"@CommID,@CustID,@RoomID,@ModeMsg";

            // CommID goes as Int, and the customer and room IDs as BigInt, matching their declared
            // types.
            SQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            SQLParamters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            SQLParamters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // ModeMsg uses the Add overload that takes a length, 2000, instead of a SqlDbType.
            SQLParamters.Add("ModeMsg", ModeMsg, 2000);

            // DataTable is used because the procedure hands the message back as a row, not as an
            // output parameter.
            DataTable MsgTbale = DAccess.DataTable(SQLParamters);//调用具体业务处理对象


            // With no rows, the method returns the empty string set at the start. When several
            // rows come back, only the first is read.
            if (MsgTbale.Rows.Count > 0)
            {
                DataRow dr = MsgTbale.Rows[0];
                // The Message column is read as text. A DBNull value becomes the empty string
                // through ToString, and a result without that column throws.
                MsgString = dr["Message"].ToString();
            }

            //释放数据处理类对象
            MsgTbale.Dispose();
            // The result table is released first, then this object.
            Dispose();

            // Either the first row's Message or the empty string.
            return MsgString;

        }
        #endregion

        #region 工单报修查询分页

        #region 获取工单预警消息数据
        /// <summary>
        /// The overload taking only the user code runs the SendMessageR warning procedure, not the
        /// filter procedure used by the two-argument overload.
        /// </summary>
        public DataTable Sys_Incident_WaringData_Filter(string usercode)
        {
            // A new set per call.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();

            // This procedure name differs in case and wording from the other warning procedures in
            // this group.
            SQLParamters.CommandText = "PROC_HSPR_IncidentWarning_SendMessageR";

            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;

            //存储过程参数
            SQLParamters.ProcParamters = @"@usercode";

            // usercode goes with length 50 through the length-taking Add overload.
            SQLParamters.Add("usercode", usercode, 50);

            // Rows come back as a table, which is returned to the caller.
            DataTable dtSource = DAccess.DataTable(SQLParamters);//调用具体业务处理对象

            // Runs after the table is fetched. The table is held in a local and still returned.
            Dispose();

            // The caller owns the returned table.
            return dtSource;
        }
        #endregion



        /// <summary>
        /// This overload adds tempSQL and calls the warning message filter procedure.
        /// </summary>
        public DataTable Sys_Incident_WaringData_Filter(string usercode, string tempSQL)
        {
            // A new set per call.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();
            //调用存储过程
            SQLParamters.CommandText = "Proc_HSPR_IncidentWarningMeassge_Filter";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
            //存储过程参数
            SQLParamters.ProcParamters = @"@usercode,@tempSQL";

            // usercode is capped at length 50, as in the other warning methods.
            SQLParamters.Add("usercode", usercode, 50);
            // tempSQL goes with length 500 as an ordinary procedure argument. How the procedure
            // uses the text is decided in the database.
            SQLParamters.Add("tempSQL", tempSQL, 500);

            // The result table is returned as-is.
            DataTable dtSource = DAccess.DataTable(SQLParamters);//调用具体业务处理对象

            // Called before returning. The local still refers to the table.
            Dispose();

            // Rows from the message filter procedure.
            return dtSource;
        }

        /// <summary>
        /// Lists the warnings for one WarningID, with the user code and extra tempSQL text passed
        /// to the list procedure.
        /// </summary>
        public DataTable Sys_Incident_WaringList_Filter(string usercode, Int64 WarningID, string tempSQL)
        {
            // A new set per call.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();
            //调用存储过程
            SQLParamters.CommandText = "Proc_HSPR_IncidentWarningList_Filter";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
            //存储过程参数
            SQLParamters.ProcParamters = @"@usercode,@WarningID,@tempSQL";

            // The three names and the Add calls follow the same order: usercode, WarningID,
            // tempSQL.
            SQLParamters.Add("usercode", usercode, 50);
            // WarningID goes as BigInt, matching its Int64 type.
            SQLParamters.Add("WarningID", WarningID, System.Data.SqlDbType.BigInt);
            // tempSQL has length 500, like the message filter overload.
            SQLParamters.Add("tempSQL", tempSQL, 500);

            // The table from the list procedure is returned directly.
            DataTable dtSource = DAccess.DataTable(SQLParamters);//调用具体业务处理对象

            // Runs after the fetch, before returning.
            Dispose();

            // Warning list rows for that WarningID.
            return dtSource;
        }

        /// <summary>
        /// Returns warning counts for a user and CommID, in whatever table shape the Count1
        /// procedure yields.
        /// </summary>
        public DataTable Sys_Incident_WaringCount_Filter(string usercode, int commid)
        {
            // A new set per call.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();
            //调用存储过程
            SQLParamters.CommandText = "Proc_HSPR_IncidentWarningCount1_Filter";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
            //存储过程参数
            SQLParamters.ProcParamters = @"@usercode,@commid";

            // usercode has length 50.
            SQLParamters.Add("usercode", usercode, 50);
            // commid goes as Int.
            SQLParamters.Add("commid", commid, System.Data.SqlDbType.Int);

            // The count results come back as a table, not a scalar.
            DataTable dtSource = DAccess.DataTable(SQLParamters);//调用具体业务处理对象

            // Runs once the table is fetched.
            Dispose();

            // The caller reads the counts from this table.
            return dtSource;
        }

        #endregion

        #endregion

        #region 结算单使用情况记录维护

        #region 结算单使用情况记录-增

        /// <summary>
        /// 结算单使用情况记录-增
        /// </summary>
        /// <param name="Item">参数实体</param>
        public void HSPR_PrecStatements_Insert(ref DBComTables.Charges.TbReportPrecStatements Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAReportPrecStatements m_BaseParam = new RDAReportPrecStatements();

            //方法级别参数
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Insert);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 结算单使用情况记录-改

        /// <summary>
        /// 结算单使用情况记录-改
        /// </summary>
        /// <param name="Item">参数实体</param>
        public void HSPR_PrecStatements_Update(ref DBComTables.Charges.TbReportPrecStatements Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAReportPrecStatements m_BaseParam = new RDAReportPrecStatements();

            //方法级别参数
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Update);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 结算单使用情况记录-删

        /// <summary>
        /// 结算单使用情况记录-删
        /// </summary>
        /// <param name="CommID">唯一ID</param>
        public void HSPR_PrecStatements_Delete(Int32 CommID)
        {
            #region 实现方法

            //调用接口类对象
            RDAReportPrecStatements m_BaseParam = new RDAReportPrecStatements();

            //方法级别参数
            m_BaseParam.Item.CommID = CommID;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Delete);


            //调用具体业务处理对象
            DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            #endregion
        }

        #endregion

        #region 结算单使用情况记录-记录调阅

        /// <summary>
        /// 结算单使用情况记录-记录调阅
        /// </summary>
        public DataTable HSPR_PrecStatements_Filter(ref DBComTables.Charges.TbReportPrecStatements Item)
        {
            #region 实现方法

            //调用接口类对象
            RDAReportPrecStatements m_BaseParam = new RDAReportPrecStatements();

            // The helper's Filter parameters, built from this item, decide which settlement usage
            // rows are returned.
            m_BaseParam.Item = Item;


            //调用接口类对象方法
            DbParamters SQLParamters = m_BaseParam.SQLParamters(DbParamtersEnum.Filter);


            //调用具体业务处理对象
            DataTable dtSource = DAccess.DataTable(SQLParamters);


            //释放数据处理类对象
            Dispose();

            //返回
            return dtSource;

            #endregion
        }

        #endregion

        #region 结算单使用情况分页

        /// <summary>
        /// Pages the settlement usage view. Unlike the other paging methods here, it sorts and keys
        /// on CustID instead of IID.
        /// </summary>
        public DataTable HSPR_PrecStatements_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Stays null until the paging call returns. That call receives Counts before pageCount
            // and PageSize before PageNo.
            DataTable SourceTable = null;
            //table：查询表头，必须有，可以是具体表名或视图名称
            string table = "view_HSPR_PrecStatements_Filter";
            //column：条件可取字段列表，必须有
            string column = "*";
            //orderfld：排序条件，如果为复合条件，不用加order by，必须有
            string orderfld = "CustID";
            //showRecordCount：小于 0 默认为总记录,大于 0 为指定参数值;非必须
            int showRecordCount = 0;
            //strCondition：查询条件其中若参数值内含单引号需要转换为双单引号来处理,非必须
            string strCondition = "";
            //keyindex：排序字段 required 必须,根据此字段可以提高分页性能
            string keyindex = "CustID";
            // strIdentity：是否有自动编号;0否1是;默认为非0的值，若需要自动编号请顺序排列字段，非必须
            int strIdentity = 0;

            // A leading space, then the caller's SQLEx text unchanged.
            strCondition = " ";
            // An empty SQLEx yields a condition of one space.
            strCondition += SQLEx;
            //方法级别参数
            SourceTable = GetProcCutPages(out Counts, out pageCount, table, column, PageSize, PageNo, orderfld, showRecordCount, strCondition, keyindex, strIdentity);

            //返回
            return SourceTable;

        }

        #endregion

        #region 工单量拍照统计方法

        /// <summary>
        /// 拍照统计
        /// </summary>
        /// <param name="StatType">统计类型</param>
        /// StatType=1 工作人员工作量统计
        ///    CommID工作人员ID 
        ///    OrganCode工程部ID 0:整公司
        ///    StatDate:拍照日期
        ///    FieldName:统计项目 :总工作单数:AllCounts:已完结工作单数：FinishCounts:未完结工作单数:NFinishCounts(AllCounts=FinishCounts+NFinishCounts)
        ///                     总收费工时:AllHours=AllMaterialHours+AllManualHours
        ///                     总劳务工时:AllManualHours=FeeManualHours+NFeeManualHours
        ///                                            FeeManualHours：折扣后可收费用的
        ///                                            NFeeManualHours：折扣后不可收费用的
        ///                                      FeeManualHours=FeeManualHoursByDiscLevel0+FeeManualHoursByDiscLevel1+FeeManualHoursByDiscLevel2
        ///
        ///                                     
        ///                     总材料工时:AllMaterialHours=FeeMaterialHours+NFeeMaterialHours
        ///                                        FeeMaterialHours：折扣后可收费用的
        ///                                        NFeeMaterialHours：折扣后不可收费用的
        ///                     平均维修（服务）质量评分：CustCheckAvg
        ///                    
        /// StatType=2 工程部工作量统计
        ///    CommID 0
        ///    OrganCode :工程部编码
        ///    StatDate:拍照日期
        ///    FieldName:总工作量：AllCounts  
        ///              已完结工作量：FinishCounts
        ///              未完结工作量：NFinishCounts
        /// StatType=3 整公司工作量统计
        ///    CommID 0
        ///    OrganCode 0
        ///    StatDate:拍照日期
        ///    FieldName:总工作量：AllCounts  
        ///              已完结工作量：FinishCounts
        ///              未完结工作量：NFinishCounts
        /// StatType=4 工程部月度工作量统自动拍照
        ///    CommID 0
        ///    OrganCode :
        ///    StatDate:
        ///    FieldName
        ///
        /// <param name="CommID"></param>
        /// <param name="OrganCode"></param>
        /// <param name="StatDate"></param>
        /// <param name="FieldName"></param>
        /// <param name="Amount"></param>
        public void Sys_TakePic_InsUpdate(Int32 StatType, Int32 CommID, string OrganCode, DateTime StatDate, string FieldName, Decimal Amount)
        {
            // Memo is always sent as an empty string. This method gives callers no way to set it.
            string Memo = "";
            // A new set for one snapshot value.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();

            //调用存储过程
            SQLParamters.CommandText = "Proc_Sys_TakePic_InsUpdate";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;

            //存储过程参数
            SQLParamters.ProcParamters = @"@StatType,@CommID,@OrganCode,@StatDate,@FieldName,@Amount,@Memo";

            // StatType goes as SmallInt. The documented types 1 to 4 are well within its range.
            SQLParamters.Add("StatType", StatType, System.Data.SqlDbType.SmallInt);
            // CommID goes as Int. Per the doc, it is 0 for the department and whole-company types.
            SQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // OrganCode uses the length overload, with length 20.
            SQLParamters.Add("OrganCode", OrganCode, 20);
            // The snapshot date goes as SQL datetime, so a default DateTime is out of range.
            SQLParamters.Add("StatDate", StatDate, System.Data.SqlDbType.DateTime);
            // FieldName has length 50. It names the statistic, for example AllCounts.
            SQLParamters.Add("FieldName", FieldName, 50);
            // Amount goes as Decimal with no precision or scale set here.
            SQLParamters.Add("Amount", Amount, System.Data.SqlDbType.Decimal);
            // The empty Memo goes as NVarChar.
            SQLParamters.Add("Memo", Memo, System.Data.SqlDbType.NVarChar);

            // Nothing is read back. One call stores one FieldName and Amount pair for the given
            // type, CommID, OrganCode and date.
            DAccess.Excute(SQLParamters);//调用具体业务处理对象

            // Skipped if Excute throws.
            Dispose();////释放数据处理类对象
        }
        #endregion

        #region 删除拍照主数据：当天数据已经存在时
        /// <summary>
        /// 删除拍照主数据
        /// </summary>
        /// <param name="StatDate">拍照日期</param>
        public void Sys_TakePic_DeleteMain(DateTime StatDate)
        {
            // Deletes the snapshot main data for one date. The region heading ties this to the
            // case where that day's data already exists.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();
            //调用存储过程
            SQLParamters.CommandText = "Proc_Sys_TakePic_DeleteMain";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;

            //存储过程参数
            SQLParamters.ProcParamters = @"@StatDate";

            // StatDate is the only argument. It must be within the SQL datetime range.
            SQLParamters.Add("StatDate", StatDate, System.Data.SqlDbType.DateTime);

            // No result is read.
            DAccess.Excute(SQLParamters);//调用具体业务处理对象

            // Runs after a normal return.
            Dispose();////释放数据处理类对象

        }
        #endregion

        #region 按分院ID删除材料工单拍照表历史记录
        /// <summary>
        /// 删除材料工单拍照表历史记录
        /// </summary>
        /// <param name="CommID">分院ID</param>
        public void Sys_TakePic_Delete(Int32 CommID)
        {
            // Deletes the material work-order snapshot history for one CommID.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();
            //调用存储过程
            SQLParamters.CommandText = "Proc_Sys_TakePic_Delete";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;

            //存储过程参数
            SQLParamters.ProcParamters = @"@CommID";

            // CommID goes as Int.
            SQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);

            // No rows are returned to the caller.
            DAccess.Excute(SQLParamters);//调用具体业务处理对象

            // Reached only if Excute succeeds.
            Dispose();////释放数据处理类对象
        }
        #endregion

        #region 拍照结果调阅
        /// <summary>
        /// 拍照结果调阅
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Sys_TakePic_Filter(string SQLEx)
        {
            // Reads snapshot results. SQLEx is passed as an ordinary procedure argument.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();
            //调用存储过程
            SQLParamters.CommandText = "Proc_Sys_TakePic_Filter";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;

            //存储过程参数
            SQLParamters.ProcParamters = @"@SQLEx";

            // SQLEx goes through the length overload with length 1000.
            SQLParamters.Add("SQLEx", SQLEx, 1000);

            // The result rows come back as a table.
            DataTable dtSource = DAccess.DataTable(SQLParamters);//调用具体业务处理对象

            // Runs before returning. The local keeps the table.
            Dispose();

            // Snapshot rows chosen by the procedure from SQLEx.
            return dtSource;

        }
        #endregion

        #region 拍照结果调阅 获得前NN条
        /// <summary>
        /// 拍照结果调阅 获得前NN条
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Sys_TakePic_FilterTopNum(Int32 TopNum, string SQLEx)
        {
            // Like Sys_TakePic_Filter, but also passes TopNum to the procedure that returns the
            // first NN rows.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();
            //调用存储过程
            SQLParamters.CommandText = "Proc_Sys_TakePic_FilterTopNum";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;

            //存储过程参数
            SQLParamters.ProcParamters = @"@TopNum,@SQLEx";

            // TopNum is an Int32 sent as SmallInt, so it must stay within smallint range, at most
            // 32767.
            SQLParamters.Add("TopNum", TopNum, System.Data.SqlDbType.SmallInt);
            // SQLEx has length 1000, the same as in Sys_TakePic_Filter.
            SQLParamters.Add("SQLEx", SQLEx, 1000);

            // The table from the TopNum procedure.
            DataTable dtSource = DAccess.DataTable(SQLParamters);//调用具体业务处理对象

            // Runs after the fetch.
            Dispose();

            // At most the requested number of rows, as the procedure applies TopNum.
            return dtSource;

        }
        #endregion

        #region 删除客房状态拍照主数据：当天数据已经存在时
        /// <summary>
        /// 删除客房状态统计数据主表
        /// </summary>
        /// <param name="StatDate">拍照日期</param>
        public void Sys_TakePicRoomState_DeleteMain(DateTime StatDate)
        {
            // Same shape as Sys_TakePic_DeleteMain but calls the room-state procedure, so it
            // clears room-state snapshot main data for the date.
            KernelDev.DataAccess.DbParamters SQLParamters = new KernelDev.DataAccess.DbParamters();
            //调用存储过程
            SQLParamters.CommandText = "Proc_Sys_TakePicRoomState_DeleteMain";
            //调用存储过程
            SQLParamters.CommandType = System.Data.CommandType.StoredProcedure;

            //存储过程参数
            SQLParamters.ProcParamters = @"@StatDate";

            // The only argument is the date, sent as SQL datetime.
            SQLParamters.Add("StatDate", StatDate, System.Data.SqlDbType.DateTime);

            // No result is read back.
            DAccess.Excute(SQLParamters);//调用具体业务处理对象

            // Skipped if Excute throws.
            Dispose();////释放数据处理类对象

        }
        #endregion

        #endregion

        #endregion
    }
}
