/*
 * Business-rule methods on the partial VelneRo class for incident types and the records tied to
 * them: post assignments, process steps, watch arrangements, incident registrations, warnings,
 * reminder details, warning rules and regional types. Most methods load an entity or key into a
 * per-table RuleDataAchieve helper and ask its SQLParamters for a command chosen by a
 * DbParamtersEnum value; the rest build a DbParamters for a named stored procedure. Both kinds run
 * through the shared DAccess, and most public methods call the instance's Dispose once the query
 * returns. The watch, warning, warning-rule and regional inserts first call a private GetMaxID and
 * copy its scalar result into the entity's key. The CutPage methods pass fixed table, order and
 * key settings, plus the caller's where text, to GetProcCutPages.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using DBComTables;

namespace BusinessRule
{
    /// <summary> 
    /// VelneRo 
    /// 应用业务规则类
    /// </summary> 
    public partial class VelneRo
    {
        #region 重大事件处置流程设置
        #region 重大事件(类型)-岗位指派
        /// <summary>
        /// 删除重大事件(类型)-岗位指派记录
        /// </summary>
        /// <param name="CorpTypeID">重大事件(类型)ID</param>
        public void HSPR_IncidentTypeAssignedPost_Delete(
            Int64 CorpTypeID)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A new helper is created for each call, and only CorpTypeID is set on its Item. The
            // Delete command is therefore built from that one field, and every other Item field
            // keeps the value the helper starts with.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeAssignedPost RDAIncidentTypeAssignedPost = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeAssignedPost();
            RDAIncidentTypeAssignedPost.Item.CorpTypeID = CorpTypeID;
            // SQLParamters turns the helper's Item into a ready command. The enum value chooses
            // which of the helper's commands is built, so the same helper also serves the Filter
            // method below.
            para = RDAIncidentTypeAssignedPost.SQLParamters(DbParamtersEnum.Delete);

            // Deletes also go through DAccess.DataTable rather than Excute. The method returns
            // nothing, so a caller only learns of a failed delete through an exception raised by
            // the call.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose runs on this VelneRo instance only after the command has completed. Keep it
            // as the last step so that DAccess is still available while the query runs.
            Dispose();
        }

        /// <summary>
        /// 过滤重大事件(类型)-岗位指派记录列表
        /// </summary>
        /// <param name="Item">过滤实体</param>
        /// <returns>过滤过的结果数据</returns>
        public System.Data.DataTable HSPR_IncidentTypeAssignedPost_Filter(
             ref DBComTables.TELTEVIA.TbHSPRIncidentTypeAssignedPost Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // The same helper type as the delete above, now used for a Filter command rather than
            // a Delete.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeAssignedPost RDAIncidentTypeAssignedPost = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeAssignedPost();
            // The caller's whole entity becomes the helper's Item, so the Filter command is built
            // from whatever field values the caller set on it.
            RDAIncidentTypeAssignedPost.Item = Item;
            // Asking for DbParamtersEnum.Filter makes the helper build a row-returning command
            // instead of the Delete used above.
            para = RDAIncidentTypeAssignedPost.SQLParamters(DbParamtersEnum.Filter);

            // The result table is captured here, before Dispose runs. It is handed back to the
            // caller, who then owns it.
            DataTable dt_Out = DAccess.DataTable(para);
            // Dispose runs after the table has already been taken, so the returned DataTable is
            // still a complete object.
            Dispose();
            return dt_Out;
        }
        #endregion

        #region 重大事件(类型) -处置流程
        /// <summary>
        /// 插入重大事件(类型)-处置流程记录
        /// </summary>
        /// <param name="Item">插入实体</param>
        public void HSPR_IncidentTypeProcessPost_Insert(
            ref DBComTables.TELTEVIA.TbHSPRIncidentTypeProcessPost Item)
        {
            // A new GUID is written into the entity before the entity is handed to the helper, so
            // the Insert command carries it. Item is passed by ref, so the caller's variable also
            // ends up holding the generated key and can use it in later calls without reading it
            // back.
            Item.CorpTypeProcessPostID = Guid.NewGuid();
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh process-post helper, built the same way as the post-assignment helper above.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeProcessPost RDAIncidentTypeProcessPost = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeProcessPost();
            // The entity is assigned only after the GUID line, so the key is already in place when
            // parameters are built. Swapping these two steps would send the old
            // CorpTypeProcessPostID.
            RDAIncidentTypeProcessPost.Item = Item;
            // SQLParamters reads Item at this point. Any change made to the entity after this line
            // is not reflected in the command.
            para = RDAIncidentTypeProcessPost.SQLParamters(DbParamtersEnum.Insert);

            // The insert runs through DataTable, and no rows are read from the result.
            DataTable dt_In = DAccess.DataTable(para);
            Dispose();
        }

        /// <summary>
        /// 删除重大事件(类型)-处置流程记录
        /// </summary>
        /// <param name="CorpTypeID">重大事件(类型)ID</param>
        public void HSPR_IncidentTypeProcessPost_Delete(
            Int64 CorpTypeID)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // Like the post-assignment delete, this helper gets only CorpTypeID. A single type ID
            // can therefore be used to clear both that type's post assignments and its process
            // steps.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeProcessPost RDAIncidentTypeProcessPost = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeProcessPost();
            // CorpTypeID is the only field the Delete command receives, so rows are chosen by type
            // and not by CorpTypeProcessPostID.
            RDAIncidentTypeProcessPost.Item.CorpTypeID = CorpTypeID;
            // The Delete command is built from an Item whose other fields were never set by this
            // method.
            para = RDAIncidentTypeProcessPost.SQLParamters(DbParamtersEnum.Delete);

            DataTable dt_In = DAccess.DataTable(para);
            Dispose();
        }

        /// <summary>
        /// 过滤重大事件(类型) -处置流程记录列表
        /// </summary>
        /// <param name="Item">过滤实体</param>
        /// <returns>过滤过的结果数据</returns>
        public System.Data.DataTable HSPR_IncidentTypeProcessPost_Filter(
             ref DBComTables.TELTEVIA.TbHSPRIncidentTypeProcessPost Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A separate helper instance from the one used by the insert and delete methods; no
            // helper state carries over between calls.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeProcessPost RDAIncidentTypeProcessPost = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeProcessPost();
            // The filter entity comes straight from the caller, so the caller controls which
            // fields narrow the result.
            RDAIncidentTypeProcessPost.Item = Item;
            para = RDAIncidentTypeProcessPost.SQLParamters(DbParamtersEnum.Filter);

            // The filtered rows are read before Dispose so they survive it.
            DataTable dt_Out = DAccess.DataTable(para);
            Dispose();
            // The caller receives the table and is responsible for it.
            return dt_Out;
        }
        #endregion
        #endregion

        #region 重大事件类型设置
        /// <summary>
        /// 获取某个树节点下的子节点类型编码最大值
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="strSQL">可以为空，不为空时，格式必须符合 where ClassID='' and FatherID='100'</param>
        /// <returns>返回long</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	long _value=HSPR_CorpIncidentType_GetMaxNum(string strSQL)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>long value</b>
        /// </example>
        public long HSPR_CorpIncidentType_GetMaxNum(
            string strSQL)
        {
            // 初始化返回对象
            long value = 0;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // Only SQLEx is set on this helper's Item, so the strSQL text alone shapes the
            // GetMaxNum query. An empty string is allowed, as the method's own documentation says.
            RuleDataAchieve.HSPR.RDAHSPRCorpIncidentType RDAEqWorkLog = new RuleDataAchieve.HSPR.RDAHSPRCorpIncidentType();           
            // strSQL is copied verbatim into SQLEx. Its text must follow the where-clause format
            // shown in the summary above, or the built command will not match it.
            RDAEqWorkLog.Item.SQLEx = strSQL;
            // DbParamtersEnum.GetMaxNum asks the helper for a command that returns a scalar in its
            // first cell.
            para = RDAEqWorkLog.SQLParamters(DbParamtersEnum.GetMaxNum);

            // Only the first cell of the first row is read below; any further rows or columns are
            // ignored.
            DataTable dt_In = DAccess.DataTable(para);

            // With no rows the method returns 0, its starting value. An empty result therefore
            // looks the same as a real maximum of 0.
            if (dt_In.Rows.Count > 0)
            {
                // The cell is converted through its text. A cell of 42 gives "42" and then 42.
                // DBNull gives "", which makes Convert.ToInt64 throw a FormatException that is
                // caught, so the result is 0. Text such as "3.5", or a number beyond the long
                // range, is also caught and yields 0.
                try
                {
                    // Convert.ToInt64(string) accepts optional sign and whitespace but no decimal
                    // point, so only integral text produces a non-zero result.
                    value = Convert.ToInt64(dt_In.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the local table is disposed here, not the instance. The method returns without
            // calling the class-level Dispose that the public queries call.
            dt_In.Dispose();
            // The returned value is 0 unless a first cell held readable integer text.
            return value;
        }

        /// <summary>
        /// 获取全部节点
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_CorpIncidentType_GetAllNodes()
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_CorpIncidentType_GetAllNodes()
        {
            // 初始化返回对象
            DataTable dt_Out;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // This overload runs a stored procedure by name instead of going through a
            // RuleDataAchieve helper.
            para.CommandText = "Proc_HSPR_CorpIncidentType_GetAllNodes";
            // CommandType.StoredProcedure makes CommandText a procedure name rather than SQL text.
            para.CommandType = CommandType.StoredProcedure;
            // An empty ProcParamters, with no Add calls after it, means the procedure is called
            // with no arguments at all.
            para.ProcParamters = "";
            
            // The rows returned by the procedure are handed back unchanged; no filtering happens
            // in this method.
            dt_Out = DAccess.DataTable(para);

            // As in the helper-based methods, Dispose follows the query and comes before the
            // return.
            Dispose();
            return dt_Out;
        }
        /// <summary>
        /// This variant takes one ClassID string and otherwise follows the same pattern as the
        /// parameterless GetAllNodes above.
        /// </summary>
        public System.Data.DataTable HSPR_CorpIncidentType_GetAllNodes_New(string ClassID)
        {
            // 初始化返回对象
            DataTable dt_Out;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // This procedure name differs from the one above only by its _New suffix, and the name
            // alone decides which procedure runs.
            para.CommandText = "Proc_HSPR_CorpIncidentType_GetAllNodes_New";
            para.CommandType = CommandType.StoredProcedure;
            // ProcParamters names @ClassID, and the Add call below registers ClassID. The names
            // listed here match the Add calls in the same order, a pairing that every
            // stored-procedure method in this file follows.
            para.ProcParamters = "@ClassID";
            // ClassID is registered with a size of 50, the same size this file gives to every
            // string argument it adds.
            para.Add("ClassID", ClassID,50);

            // The result table is taken here, before the Dispose call that follows.
            dt_Out = DAccess.DataTable(para);

            Dispose();
            return dt_Out;
        }
        /// <summary>
        /// Same shape as the method above, but it sends the search text CostName to a differently
        /// named procedure.
        /// </summary>
        public System.Data.DataTable HSPR_CorpIncidentType_GetAllNodes1(string CostName)
        {
            // 初始化返回对象
            DataTable dt_Out;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // This method selects the procedure suffixed 1; the method name carries the same
            // suffix.
            para.CommandText = "Proc_HSPR_CorpIncidentType_GetAllNodes1";
            para.CommandType = CommandType.StoredProcedure;
            // ProcParamters names @CostName, the only argument this procedure receives.
            para.ProcParamters = "@CostName";
            // CostName is passed with size 50, like the other string arguments in this file.
            para.Add("CostName", CostName, 50);

            // The rows come back exactly as the procedure returns them.
            dt_Out = DAccess.DataTable(para);

            Dispose();
            return dt_Out;
        }

        /// <summary>
        /// Takes the same CostName argument as the method above but calls the BigClass procedure
        /// instead.
        /// </summary>
        public System.Data.DataTable HSPR_CorpIncidentTypeBigClass_GetAllNodes(string CostName)
        {
            // 初始化返回对象
            DataTable dt_Out;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // Only the procedure name separates this call from the CostName lookup above.
            para.CommandText = "Proc_HSPR_CorpIncidentTypeBigClass_GetAllNodes";
            para.CommandType = CommandType.StoredProcedure;
            // One argument, @CostName, pairs with the single Add below.
            para.ProcParamters = "@CostName";
            // CostName is added with size 50.
            para.Add("CostName", CostName, 50);

            // The result is captured, then Dispose runs and the table is returned.
            dt_Out = DAccess.DataTable(para);

            Dispose();
            return dt_Out;
        }

        /// <summary>
        /// 获取指定树节点下的子节点类型编码最大值
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="TypeCode">树节点编号</param>
        /// <returns>返回string</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	string value=HSPR_CorpIncidentType_GetTreeNodeMaxChildNum(string TypeCode)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>string value</b>
        /// </example>
        private string HSPR_CorpIncidentType_GetTreeNodeMaxChildNum(
            string TypeCode)
        {
            // 初始化返回对象
            string value = "";
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // Only TypeCode is set on this helper's Item, so that code alone drives the
            // GetTreeNodeMaxChildNum command.
            RuleDataAchieve.HSPR.RDAHSPRCorpIncidentType RDAEqWorkLog = new RuleDataAchieve.HSPR.RDAHSPRCorpIncidentType();
            
            // TypeCode is copied into the helper unchanged, with no check for null or empty text.
            RDAEqWorkLog.Item.TypeCode = TypeCode;
            // GetTreeNodeMaxChildNum is a separate enum value from the GetMaxNum used by the
            // long-valued lookups.
            para = RDAEqWorkLog.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum);

            // The query result is read once for its first cell and then disposed.
            DataTable dt_In = DAccess.DataTable(para);

            // With no rows the method returns "", its starting value.
            if (dt_In.Rows.Count > 0)
            {
                // The first cell is returned as raw text with no conversion, so no parse error can
                // occur here. A DBNull cell also becomes "", so the caller cannot tell a null cell
                // from an empty result.
                value = dt_In.Rows[0][0].ToString();
            }
            // Only the local table is disposed; the instance Dispose is not called.
            dt_In.Dispose();
            // The return value is either the first cell's text or "".
            return value;
        }
        #endregion

        #region 重大事件类型设置
        /// <summary>
        /// 获取指定公司下的顶级节点
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <returns>职能重大事件类型表</returns>
        public System.Data.DataTable HSPR_IncidentType_FilterOrgan(
            int CommID)
        {
            // The procedure parameters are built directly rather than through a RuleDataAchieve
            // helper.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // The procedure is selected by this name.
            para.CommandText = "Proc_HSPR_IncidentType_FilterOrgan";
            para.CommandType = CommandType.StoredProcedure;
            // The single argument @CommID pairs with the one Add below.
            para.ProcParamters = "@CommID";
            // CommID goes out typed as SqlDbType.Int, which matches the int parameter.
            para.Add("CommID", CommID, SqlDbType.Int);

            // The table is returned directly. Unlike most public methods here, this one does not
            // call Dispose.
            return DAccess.DataTable(para);
        }
        #endregion

        #region 重大事件类型操作方法
        /// <summary>
        /// 插入重大事件类型表实体 
        /// </summary>
        /// <param name="Item">重大事件类型表实体</param>
        public void HSPR_IncidentType_Insert(
             DBComTables.TELTEVIA.TbHSPRIncidentType Item)
        {
            // No key is assigned here, unlike the watch, warning, rule and regional inserts. The
            // entity goes to the Insert command with the fields the caller set.
            KernelDev.DataAccess.DbParamters para;
            // A fresh incident-type helper is created for this one insert.
            RuleDataAchieve.HSPR.RDAHSPRIncidentType RDAHSPRIncidentType = new RuleDataAchieve.HSPR.RDAHSPRIncidentType();
            // Item is taken by value, not by ref, so the caller's variable itself is never
            // reassigned. Field changes still reach the caller only if the entity is a reference
            // type.
            RDAHSPRIncidentType.Item = Item;
            // The Insert command is built from the entity's current field values.
            para = RDAHSPRIncidentType.SQLParamters(DbParamtersEnum.Insert);
            // The insert runs through DataTable, and the rows it returns are not read.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose follows the insert.
            Dispose();
        }

        /// <summary>
        /// 更新重大事件类型表实体 
        /// </summary>
        /// <param name="Item">重大事件类型表实体</param>
        public void HSPR_IncidentType_Update(
            ref DBComTables.TELTEVIA.TbHSPRIncidentType Item)
        {
            // The update reuses the insert pattern with DbParamtersEnum.Update.
            KernelDev.DataAccess.DbParamters para;
            // A separate helper instance is used for each operation.
            RuleDataAchieve.HSPR.RDAHSPRIncidentType RDAHSPRIncidentType = new RuleDataAchieve.HSPR.RDAHSPRIncidentType();
            // The whole entity is supplied, so every field the Update command reads comes from the
            // caller's values.
            RDAHSPRIncidentType.Item = Item;
            // DbParamtersEnum.Update selects the helper's update command.
            para = RDAHSPRIncidentType.SQLParamters(DbParamtersEnum.Update);
            // The command runs, and no result rows are read.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose ends the call.
            Dispose();
        }

        /// <summary>
        /// 删除重大事件类型表记录
        /// </summary>
        /// <param name="TypeID">重大事件类型id</param>
        public void HSPR_IncidentType_Delete(
            long TypeID)
        {
            // 通过当前主表收集参数
            KernelDev.DataAccess.DbParamters para;
            // This helper is used for deletes keyed only by TypeID.
            RuleDataAchieve.HSPR.RDAHSPRIncidentType RDAHSPRIncidentType = new RuleDataAchieve.HSPR.RDAHSPRIncidentType();
            // TypeID is the only field set, so the Delete command is keyed on it and every other
            // Item field keeps the helper's starting value.
            RDAHSPRIncidentType.Item.TypeID = TypeID;
            // The Delete command is built from that one key.
            para = RDAHSPRIncidentType.SQLParamters(DbParamtersEnum.Delete);

            // The delete returns nothing to the caller; any failure surfaces as an exception.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose runs after the delete completes.
            Dispose();
        }

        /// <summary>
        /// 过滤重大事件类型表记录列表
        /// </summary>
        /// <param name="Item">过滤实体</param>
        /// <returns>过滤过的结果数据</returns>
        public System.Data.DataTable HSPR_IncidentType_Filter(
            ref DBComTables.TELTEVIA.TbHSPRIncidentType Item)
        {
            // Filter follows the same helper pattern as the methods above.
            KernelDev.DataAccess.DbParamters para;
            // A fresh helper is created for the filter.
            RuleDataAchieve.HSPR.RDAHSPRIncidentType RDAHSPRIncidentType = new RuleDataAchieve.HSPR.RDAHSPRIncidentType();
            // The caller's entity serves as the filter criteria.
            RDAHSPRIncidentType.Item = Item;
            // DbParamtersEnum.Filter builds the row-returning command.
            para = RDAHSPRIncidentType.SQLParamters(DbParamtersEnum.Filter);
            // The matching rows are captured before Dispose.
            DataTable dt_Out = DAccess.DataTable(para);
            Dispose();
            // The filtered table is returned to the caller.
            return dt_Out;
        }

        #region 根据自身业务--返回Max
        /// <summary>
        /// 获取重大事件类型表最大ID
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="CommID">公司ID</param>
        /// <param name="strSQL">strSQL获取SQL语句条件为空时</param>
        /// <example>
        /// <b>方法调用：</b><br />long _value = HSPR_IncidentType_GetMaxID(int CommID, string strSQL)
        /// <br />
        /// <b>返回值模型：</b><br />
        /// <b>long _value</b>
        /// </example>
        private long HSPR_IncidentType_GetMaxID(
            int CommID,
            string strSQL)
        {
            // 初始化返回对象
            long value = 0;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // Both CommID and SQLEx are set, so the GetMaxNum command is scoped by company and can
            // be narrowed further by strSQL.
            RuleDataAchieve.HSPR.RDAHSPRIncidentType RDAHSPRIncidentType = new RuleDataAchieve.HSPR.RDAHSPRIncidentType();
            
            // CommID is copied in first. Callers in this file pass the entity's own CommID, so the
            // lookup follows the record's company.
            RDAHSPRIncidentType.Item.CommID = CommID;
            // strSQL goes into SQLEx unchanged; an empty string is accepted.
            RDAHSPRIncidentType.Item.SQLEx = strSQL;
            // The GetMaxNum command reads both fields set above.
            para = RDAHSPRIncidentType.SQLParamters(DbParamtersEnum.GetMaxNum);

            // Only the first cell of the result is used.
            DataTable dt_In = DAccess.DataTable(para);

            // With no rows the method returns 0.
            if (dt_In.Rows.Count > 0)
            {
                // The same conversion rules apply as in the corporate GetMaxNum above. Integral
                // text such as "17" gives 17; "", DBNull, decimal text or out-of-range text gives
                // 0.
                try
                {
                    // Convert.ToInt64 on the cell's text is the only step that can fail here, and
                    // the catch below absorbs it.
                    value = Convert.ToInt64(dt_In.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the local table is disposed; the instance is not.
            dt_In.Dispose();
            // The value is 0 unless the first cell held readable integer text.
            return value;
        }

        /// <summary>
        /// 获取全部节点
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="CommID">公司ID</param>
        /// <param name="ClassID">类型（0：职能；1：突发事件）</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_CorpIncidentType_GetAllNodes(int CommID, int ClassID)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_CorpIncidentType_GetAllNodes(
            int CommID,
            int ClassID)
        {
            // 初始化返回对象
            DataTable dt_Out;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // This procedure takes a company and a class, and no search text.
            para.CommandText = "Proc_HSPR_IncidentType_GetAllNodes";
            // The command runs as a stored procedure.
            para.CommandType = CommandType.StoredProcedure;
            // The two names listed pair in order with the two Add calls below.
            para.ProcParamters = "@CommID,@ClassID";
            // CommID is sent typed as Int.
            para.Add("CommID", CommID, SqlDbType.Int);           
            // ClassID is sent typed as Int; the summary above lists the meaning of 0 and 1.
            para.Add("ClassID", ClassID, SqlDbType.Int);

            // The nodes the procedure returns are passed back as-is.
            dt_Out = DAccess.DataTable(para);

            // Dispose comes before the return, as in the other node queries.
            Dispose();
            return dt_Out;
        }

        /// <summary>
        /// 按搜索获取全部节点
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="CommID">公司ID</param>
        /// <param name="ClassID">类型（0：职能；1：突发事件）</param>
        /// <param name="CostName">搜索文本</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_CorpIncidentType_GetAllNodes(int CommID, int ClassID, string CostName)                                                                                                
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_CorpIncidentType_GetAllNodes(          
            int CommID,
            int ClassID,           
            string CostName)                                                            
        {                                                                           
            // 初始化返回对象                                                            
            DataTable dt_Out;                                                       
            // 初始化参数                                                                
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // This overload adds the CostName search text and selects the procedure suffixed 1.
            para.CommandText = "Proc_HSPR_IncidentType_GetAllNodes1";
            // The command runs as a stored procedure.
            para.CommandType = CommandType.StoredProcedure;
            // The three names listed pair in order with the three Add calls below.
            para.ProcParamters = "@CommID,@ClassID,@CostName";
            // CommID is sent typed as Int.
            para.Add("CommID", CommID, SqlDbType.Int);
            // ClassID is sent typed as Int.
            para.Add("ClassID", ClassID, SqlDbType.Int);
            // CostName is sent with size 50.
            para.Add("CostName", CostName, 50);

            // The rows come back unchanged.
            dt_Out = DAccess.DataTable(para);

            // Dispose runs after the query and before the return.
            Dispose();
            return dt_Out;
        }

        /// <summary>
        /// 按搜索及状态获取全部节点
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="CommID">公司ID</param>
        /// <param name="ClassID">类型（0：职能；1：突发事件）</param>
        /// <param name="CostName">搜索文本</param>
        /// <param name="IsEnabled">是否启用 0 启用 1 停用</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_CorpIncidentType_GetAllNodes(int CommID, int ClassID, string CostName, int IsEnabled)                                                                                                
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_CorpIncidentType_GetAllNodes(
            int CommID,
            int ClassID,
            string CostName,
            int IsEnabled)
        {
            // 初始化返回对象
            DataTable dt_Out;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // Adding IsEnabled turns this into the status-filtered variant, which calls the
            // procedure suffixed 2.
            para.CommandText = "Proc_HSPR_IncidentType_GetAllNodes2";
            para.CommandType = CommandType.StoredProcedure;
            // Four names are listed, each matched in order by an Add call below.
            para.ProcParamters = "@CommID,@ClassID,@CostName,@IsEnabled";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("ClassID", ClassID, SqlDbType.Int);
            // The search text is sent with size 50, as in the overload above.
            para.Add("CostName", CostName, 50);
            // IsEnabled is sent typed as Int; its 0/1 meaning is given in the summary.
            para.Add("IsEnabled", IsEnabled, SqlDbType.Int);

            // The filtered nodes are returned without further processing.
            dt_Out = DAccess.DataTable(para);

            // Dispose runs after the query.
            Dispose();
            return dt_Out;
        }

        /// <summary>
        /// 异步获取全部节点
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="CommID">公司ID</param>
        /// <param name="ClassID">类型（0：职能；1：突发事件）</param>
        /// <param name="CostName">搜索文本</param>
        /// <param name="IsEnabled">是否启用 0 启用 1 停用</param>
        /// <param name="Pid">树节点Pid 无Pid时为空（"null"）</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_CorpIncidentType_GetAllNodesAsyn(int CommID, int ClassID, string CostName, int IsEnabled, string Pid)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_CorpIncidentType_GetAllNodesAsyn(
            int CommID,
            int ClassID,
            string CostName,
            int IsEnabled,
            string Pid)
        {
            // 初始化返回对象
            DataTable dt_Out;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // Pid extends the status-filtered query and selects the Asyn procedure; despite the
            // method name, the call is synchronous and returns once the rows are read.
            para.CommandText = "Proc_HSPR_IncidentType_GetAllNodesAsyn";
            para.CommandType = CommandType.StoredProcedure;
            // Five names are listed, each matched in order by the Add calls below.
            para.ProcParamters = "@CommID,@ClassID,@CostName,@IsEnabled,@Pid";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("ClassID", ClassID, SqlDbType.Int);
            // CostName is sent with size 50.
            para.Add("CostName", CostName, 50);
            para.Add("IsEnabled", IsEnabled, SqlDbType.Int);
            // Pid is sent as a string with size 50. The summary describes the text to pass when
            // there is no parent node.
            para.Add("Pid", Pid, 50);

            // The result is captured before Dispose.
            dt_Out = DAccess.DataTable(para);

            Dispose();
            return dt_Out;
        }

        /// <summary>
        /// 删除重大事件类型菜单节点
        /// </summary>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	HSPR_IncidentType_DeleteEx(int CommID, long CorpTypeID)
        ///	<br /><b>无返回值</b>
        /// </example>
        public void HSPR_IncidentType_DeleteEx(
                  int CommID,
                  long CorpTypeID)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // Deletion by CorpTypeID goes through a dedicated procedure rather than the helper's
            // Delete command.
            para.CommandText = "Proc_HSPR_IncidentType_DeleteEx";
            // The command runs as a stored procedure.
            para.CommandType = CommandType.StoredProcedure;
            // The two names listed pair in order with the two Add calls below.
            para.ProcParamters = "@CommID,@CorpTypeID";
            // CommID is sent typed as Int.
            para.Add("CommID", CommID, SqlDbType.Int);
            // CorpTypeID is sent typed as BigInt to match its long type.
            para.Add("CorpTypeID", CorpTypeID, SqlDbType.BigInt);

            // Excute is used because this command returns no rows, unlike the DataTable calls that
            // the other deletes use.
            DAccess.Excute(para);
            // Dispose runs after the command.
            Dispose();
        }
        #endregion
        #endregion

        #region 布控安排
        /// <summary>
        /// 添加布控安排记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">添加实体</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_WatchArrangements_Insert(DBComTables.HSPR.TbHSPRWatchArrangements Item)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_WatchArrangements_Insert(
            ref DBComTables.TELTEVIA.TbHSPRWatchArrangements Item)
        {
            // The key lookup runs first, with an empty condition and the entity's own CommID. Its
            // result becomes WatchID before the helper reads the entity. When that lookup finds no
            // rows or unreadable text it returns 0, and 0 is what gets written.
            long _WatchID = HSPR_WatchArrangements_GetMaxID(Item.CommID,"");
            //获取ID
            Item.WatchID = _WatchID;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            RuleDataAchieve.HSPR.RDAHSPRWatchArrangements RDAWatchArrangements = new RuleDataAchieve.HSPR.RDAHSPRWatchArrangements();
            RDAWatchArrangements.Item = Item;
            // The Insert command is built only after WatchID has been set, so it carries the
            // looked-up value.
            para = RDAWatchArrangements.SQLParamters(DbParamtersEnum.Insert);
            // The insert runs through DataTable.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose is called once, after both the lookup and the insert. GetMaxID itself does
            // not call it.
            Dispose();
        }

        /// <summary>
        /// 修改布控安排记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">修改实体</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_WatchArrangements_Update(DBComTables.HSPR.TbHSPRWatchArrangements Item)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_WatchArrangements_Update(
            ref DBComTables.TELTEVIA.TbHSPRWatchArrangements Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh watch helper is created for the update.
            RuleDataAchieve.HSPR.RDAHSPRWatchArrangements RDAWatchArrangements = new RuleDataAchieve.HSPR.RDAHSPRWatchArrangements();
            // The full entity, including its existing WatchID, supplies the values for the Update
            // command.
            RDAWatchArrangements.Item = Item;
            // DbParamtersEnum.Update selects the update command.
            para = RDAWatchArrangements.SQLParamters(DbParamtersEnum.Update);
            // No rows are read from the update.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose follows.
            Dispose();
        }

        /// <summary>
        /// 删除布控安排记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="WatchID">主键(布控安排表:TbHSPRWatchArrangements)主键</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_WatchArrangements_Delete(long WatchID)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_WatchArrangements_Delete(
            long WatchID)
        { // 通过当前主表收集参数
            // This helper is used for deletes keyed only by WatchID.
            KernelDev.DataAccess.DbParamters para;
            RuleDataAchieve.HSPR.RDAHSPRWatchArrangements RDAWatchArrangements = new RuleDataAchieve.HSPR.RDAHSPRWatchArrangements();
            // Only WatchID is set, so it alone keys the Delete command.
            RDAWatchArrangements.Item.WatchID = WatchID;
            // The Delete command is built from that key.
            para = RDAWatchArrangements.SQLParamters(DbParamtersEnum.Delete);

            // The delete returns nothing to the caller; any failure surfaces as an exception.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose runs after the delete.
            Dispose();
        }

        /// <summary>
        /// 过滤布控安排记录列表
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">过滤实体</param>
        /// <returns>过滤过的结果数据</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_WatchArrangements_Filter(DBComTables.HSPR.TbHSPRWatchArrangements Item)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_WatchArrangements_Filter(
            ref DBComTables.TELTEVIA.TbHSPRWatchArrangements Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh watch helper is created for the filter.
            RuleDataAchieve.HSPR.RDAHSPRWatchArrangements RDAWatchArrangements = new RuleDataAchieve.HSPR.RDAHSPRWatchArrangements();
            // The caller's entity acts as the filter criteria.
            RDAWatchArrangements.Item = Item;
            // Filter builds the row-returning command.
            para = RDAWatchArrangements.SQLParamters(DbParamtersEnum.Filter);
            // The rows are captured before Dispose.
            DataTable dt_Out = DAccess.DataTable(para);
            Dispose();
            // The filtered table goes back to the caller.
            return dt_Out;
        }

        /// <summary>
        /// 获取布控安排记录最大WatchID
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="CommID">公司ID</param>
        /// <param name="strSQL">strSQL获取SQL语句条件为空时</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	long _value=HSPR_WatchArrangements_GetMaxID(int CommID, string strSQL)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>long _value</b>
        /// </example>
        private long HSPR_WatchArrangements_GetMaxID(
            int CommID,
            string strSQL)
        {
            // 初始化返回对象
            long value = 0;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // The lookup is scoped by CommID, which Insert takes from the entity being added.
            RuleDataAchieve.HSPR.RDAHSPRWatchArrangements RDAWatchArrangements = new RuleDataAchieve.HSPR.RDAHSPRWatchArrangements();
            RDAWatchArrangements.Item.CommID = CommID;
            // strSQL narrows the lookup; Insert passes "".
            RDAWatchArrangements.Item.SQLEx = strSQL;
            // DbParamtersEnum.GetMaxNum builds the scalar query.
            para = RDAWatchArrangements.SQLParamters(DbParamtersEnum.GetMaxNum);

            // Only the first cell of the first row is read.
            DataTable dt_In = DAccess.DataTable(para);

            // No rows leaves the result at 0.
            if (dt_In.Rows.Count > 0)
            {
                // "8" gives 8; "", DBNull, decimal or out-of-range text is caught and leaves 0.
                try
                {
                    value = Convert.ToInt64(dt_In.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the local table is disposed here; the instance stays open for the insert that
            // called this method.
            dt_In.Dispose();
            // The returned value is written into WatchID by the caller.
            return value;
        }

        /// <summary>
        /// 过滤布控安排记录列表(分页)
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="pageCount">总页数(引用类型)</param>
        /// <param name="Counts">数据总条数(引用类型)</param>
        /// <param name="SQLEx">SQL语句,目的是为了定义过滤条件</param>
        /// <param name="PageNo">当前要显示的页码(如传入参数>最大页数则自定取最后一页)</param>
        /// <param name="PageSize">页面显示数据条数</param>
        /// <returns>过滤过的结果数据</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_WatchArrangements_CutPage(out int pageCount,out int Counts,string SQLEx,int PageNo,int PageSize)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_WatchArrangements_CutPage(
            out int pageCount,
            out int Counts,
            string SQLEx,
            int PageNo,
            int PageSize)
        {
            // 初始化返回对象
            DataTable dt_Out = null;
            // 初始化参数
            string strTableName = "";
            // The paging settings start empty and are filled in below; only the where text depends
            // on the caller.
            string strFieldName = "";
            string strFieldOrder = "";
            // The order type is set below to 1 for this list.
            int intOrderType = 0;
            string strWhereCondition = "";
            string _primaryKey = "";
            // _isOpenByFilter stays 0 and is passed through to GetProcCutPages unchanged.
            int _isOpenByFilter = 0;

            // 通过当前主表收集参数
            strTableName = "view_HSPR_WatchArrangements_Filter";
            // "*" selects every column of the view.
            strFieldName = "*";
            // Rows are ordered by WatchID.
            strFieldOrder = "WatchID";
            // The where text starts as a single space and SQLEx is appended to it. SQLEx " and
            // CommID=5" gives "  and CommID=5". An empty or null SQLEx leaves just " ", because C#
            // concatenation treats null as empty.
            strWhereCondition = " ";
            strWhereCondition += SQLEx;
            // This list passes order type 1. The warning, reminder and rule lists in this file
            // pass 0.
            intOrderType = 1;
            // The key is passed separately from the order field. In the following call Counts
            // comes before pageCount, and PageSize before PageNo, which is the reverse of this
            // method's own parameter order.
            _primaryKey = "WatchID";

            // DAL 调用分页
            dt_Out = GetProcCutPages(out Counts, out pageCount, strTableName, strFieldName, PageSize, PageNo, strFieldOrder, intOrderType, strWhereCondition, _primaryKey, _isOpenByFilter);
            // Both out values were filled by GetProcCutPages; the table is returned as that call
            // produced it.
            return dt_Out;
        }
        #endregion

        #region 事件处置-面板流程(事件登记以及布控结果展示)
        /// <summary>
        /// 添加事件登记及布控结果展示记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">添加实体</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentPerSnum_Insert(DBComTables.HSPR.TbHSPRIncidentPerSnum Item)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentPerSnum_Insert(
            ref DBComTables.TELTEVIA.TbHSPRIncidentPerSnum Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // No key is assigned here, so IncidentID must already be set on the entity if the
            // Insert command needs it.
            RuleDataAchieve.HSPR.RDAHSPRIncidentPerSnum RDAIncidentPerSnum = new RuleDataAchieve.HSPR.RDAHSPRIncidentPerSnum();
            // The caller's entity becomes the helper's Item.
            RDAIncidentPerSnum.Item = Item;
            // The Insert command is built from the entity's current fields.
            para = RDAIncidentPerSnum.SQLParamters(DbParamtersEnum.Insert);
            // The insert runs, and no rows are read from it.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose follows the insert.
            Dispose();
        }

        /// <summary>
        /// 修改事件登记及布控结果展示记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">修改实体</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentPerSnum_Update(DBComTables.HSPR.TbHSPRIncidentPerSnum Item)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentPerSnum_Update(
            ref DBComTables.TELTEVIA.TbHSPRIncidentPerSnum Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh helper is created for the update.
            RuleDataAchieve.HSPR.RDAHSPRIncidentPerSnum RDAIncidentPerSnum = new RuleDataAchieve.HSPR.RDAHSPRIncidentPerSnum();
            // The full entity supplies the values for the Update command.
            RDAIncidentPerSnum.Item = Item;
            // DbParamtersEnum.Update selects the update command.
            para = RDAIncidentPerSnum.SQLParamters(DbParamtersEnum.Update);
            // No rows are read from the update.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose runs after the update.
            Dispose();
        }

        /// <summary>
        /// 删除事件登记及布控结果展示记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="IncidentID">主键(重大突发事件记录表)主键</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentPerSnum_Delete(long IncidentID)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentPerSnum_Delete(
            long IncidentID)
        { // 通过当前主表收集参数
            // This helper is used for deletes keyed only by IncidentID.
            KernelDev.DataAccess.DbParamters para;
            RuleDataAchieve.HSPR.RDAHSPRIncidentPerSnum RDAIncidentPerSnum = new RuleDataAchieve.HSPR.RDAHSPRIncidentPerSnum();
            // IncidentID alone keys the Delete command.
            RDAIncidentPerSnum.Item.IncidentID = IncidentID;
            // The Delete command is built from that key.
            para = RDAIncidentPerSnum.SQLParamters(DbParamtersEnum.Delete);

            // The delete returns nothing to the caller.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose follows the delete.
            Dispose();
        }

        /// <summary>
        /// 过滤事件登记及布控结果展示记录列表
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">过滤实体</param>
        /// <returns>过滤过的结果数据</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_IncidentPerSnum_Filter(DBComTables.HSPR.TbHSPRIncidentPerSnum Item)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_IncidentPerSnum_Filter(
            ref DBComTables.TELTEVIA.TbHSPRIncidentPerSnum Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh helper is created for the filter.
            RuleDataAchieve.HSPR.RDAHSPRIncidentPerSnum RDAIncidentPerSnum = new RuleDataAchieve.HSPR.RDAHSPRIncidentPerSnum();
            // The caller's entity serves as the criteria.
            RDAIncidentPerSnum.Item = Item;
            // Filter builds the row-returning command.
            para = RDAIncidentPerSnum.SQLParamters(DbParamtersEnum.Filter);
            // The matching rows are captured before Dispose.
            DataTable dt_Out = DAccess.DataTable(para);
            Dispose();
            // The filtered table is returned.
            return dt_Out;
        }

        /// <summary>
        /// 修改重大事件记录签收、到场时间
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="IncidentID">重大事件ID</param>
        /// <param name="ReceivingDate">签收时间</param>
        /// <param name="ArriveData">到场时间</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	HSPR_Incident_UpdateReceivingArriveData(long IncidentID,DateTime? ReceivingDate, DateTime? ArriveData)
        ///	<br /><b>无返回值</b>
        /// </example>
        public void HSPR_Incident_UpdateReceivingArriveData(
                  long IncidentID,
                  DateTime? ReceivingDate,
                  DateTime? ArriveData)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // This update goes through a named procedure and changes only the two times, not the
            // whole entity.
            para.CommandText = "Proc_HSPR_Incident_UpdateReceivingArriveData";
            // The command runs as a stored procedure.
            para.CommandType = CommandType.StoredProcedure;
            // The three names listed pair in order with the three Add calls below.
            para.ProcParamters = "@IncidentID,@ReceivingDate,@ArriveData";
            // IncidentID is sent typed as BigInt to match its long type.
            para.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            // ReceivingDate is nullable and is handed to Add as-is, typed as DateTime.
            para.Add("ReceivingDate", ReceivingDate, SqlDbType.DateTime);
            // ArriveData is handled the same way as ReceivingDate.
            para.Add("ArriveData", ArriveData, SqlDbType.DateTime);

            // Excute runs the update; no rows are expected back.
            DAccess.Excute(para);
            // Dispose follows the update.
            Dispose();
        }
        #endregion

        #region 预警管理
        #region 预警及提前提醒
        /// <summary>
        /// 添加预警及提前提醒记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">添加实体</param>
        /// <returns>新记录的WarningID</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	long _value=HSPR_IncidentTypeWarning_Insert(DBComTables.HSPR.TbHSPRIncidentTypeWarning Item)
        ///	<br />
        /// </example>
        public long HSPR_IncidentTypeWarning_Insert(
            ref DBComTables.TELTEVIA.TbHSPRIncidentTypeWarning Item)
        {
            // The key lookup runs before anything else, scoped by the entity's CommID with an
            // empty condition. It yields 0 when no readable value comes back.
            long _WarningID = HSPR_IncidentTypeWarning_GetMaxID(Item.CommID,"");
            //获取ID
            Item.WarningID = _WarningID;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh warning helper is built for the insert.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarning RDAIncidentTypeWarning = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarning();
            // The entity already carries the looked-up WarningID when it is handed to the helper.
            RDAIncidentTypeWarning.Item = Item;
            // The Insert command includes that WarningID.
            para = RDAIncidentTypeWarning.SQLParamters(DbParamtersEnum.Insert);
            // The insert runs through DataTable.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose runs once, after both queries.
            Dispose();
            // The same ID that was written into Item is returned, so callers can use it without
            // reading the entity.
            return _WarningID;
        }

        /// <summary>
        /// 获取预警及提前提醒最大WarningID
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="CommID">公司ID</param>
        /// <param name="strSQL">strSQL获取SQL语句条件为空时</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	long _value=HSPR_IncidentTypeWarning_GetMaxID(int CommID, string strSQL)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>long _value</b>
        /// </example>
        private long HSPR_IncidentTypeWarning_GetMaxID(
            int CommID,
            string strSQL)
        {
            // 初始化返回对象
            long value = 0;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // The lookup is scoped by CommID.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarning RDAIncidentTypeWarning = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarning();
            RDAIncidentTypeWarning.Item.CommID = CommID;
            // strSQL narrows the lookup; Insert passes "".
            RDAIncidentTypeWarning.Item.SQLEx = strSQL;
            // DbParamtersEnum.GetMaxNum builds the scalar query.
            para = RDAIncidentTypeWarning.SQLParamters(DbParamtersEnum.GetMaxNum);

            // Only the first cell of the result is read.
            DataTable dt_In = DAccess.DataTable(para);

            // No rows means the method returns 0.
            if (dt_In.Rows.Count > 0)
            {
                // Integral text converts to a value; anything else is caught and leaves 0.
                try
                {
                    value = Convert.ToInt64(dt_In.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the local table is disposed, which keeps the instance usable for the insert
            // that follows.
            dt_In.Dispose();
            // The caller writes this value into WarningID.
            return value;
        }

        /// <summary>
        /// 修改预警及提前提醒记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">修改实体</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentTypeWarning_Update(DBComTables.HSPR.TbHSPRIncidentTypeWarning Item)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentTypeWarning_Update(
            ref DBComTables.TELTEVIA.TbHSPRIncidentTypeWarning Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh helper is created for the update.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarning RDAIncidentTypeWarning = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarning();
            // The full entity, keyed by its existing WarningID, supplies the values.
            RDAIncidentTypeWarning.Item = Item;
            // DbParamtersEnum.Update selects the update command.
            para = RDAIncidentTypeWarning.SQLParamters(DbParamtersEnum.Update);
            // No rows are read from the update.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose follows.
            Dispose();
        }

        /// <summary>
        /// 删除预警及提前提醒记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="WarningID">主键(预警及提前提醒设置表:TbHSPRIncidentTypeWarning)主键</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentTypeWarning_Delete(long WarningID)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentTypeWarning_Delete(
            long WarningID)
        { // 通过当前主表收集参数
            // This helper is used for deletes keyed only by WarningID.
            KernelDev.DataAccess.DbParamters para;
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarning RDAIncidentTypeWarning = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarning();
            // WarningID alone keys the Delete command. The rule records tied to a warning have
            // their own DeleteAll method further down.
            RDAIncidentTypeWarning.Item.WarningID = WarningID;
            // The Delete command is built from that key.
            para = RDAIncidentTypeWarning.SQLParamters(DbParamtersEnum.Delete);

            // The delete returns nothing to the caller.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose runs after the delete.
            Dispose();
        }

        /// <summary>
        /// 过滤预警及提前提醒记录列表
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">过滤实体</param>
        /// <returns>过滤过的结果数据</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_IncidentTypeWarning_Filter(DBComTables.HSPR.TbHSPRIncidentTypeWarning Item)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_IncidentTypeWarning_Filter(
            ref DBComTables.TELTEVIA.TbHSPRIncidentTypeWarning Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh helper is created for the filter.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarning RDAIncidentTypeWarning = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarning();
            // The caller's entity serves as the criteria.
            RDAIncidentTypeWarning.Item = Item;
            // Filter builds the row-returning command.
            para = RDAIncidentTypeWarning.SQLParamters(DbParamtersEnum.Filter);
            // The rows are captured before Dispose.
            DataTable dt_Out = DAccess.DataTable(para);
            Dispose();
            // The filtered table is returned.
            return dt_Out;
        }

        /// <summary>
        /// 过滤预警及提前提醒记录列表(分页)
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="pageCount">总页数(引用类型)</param>
        /// <param name="Counts">数据总条数(引用类型)</param>
        /// <param name="SQLEx">SQL语句,目的是为了定义过滤条件</param>
        /// <param name="PageNo">当前要显示的页码(如传入参数>最大页数则自定取最后一页)</param>
        /// <param name="PageSize">页面显示数据条数</param>
        /// <returns>过滤过的结果数据</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_IncidentTypeWarning_CutPage(out int pageCount,out int Counts,string SQLEx,int PageNo,int PageSize)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_IncidentTypeWarning_CutPage(
            out int pageCount,
            out int Counts,
            string SQLEx,
            int PageNo,
            int PageSize)
        {
            // 初始化返回对象
            DataTable dt_Out = null;
            // 初始化参数
            string strTableName = "";
            // These settings are replaced below by fixed values for the warning view.
            string strFieldName = "";
            string strFieldOrder = "";
            // The order type is set below to 0.
            int intOrderType = 0;
            string strWhereCondition = "";
            string _primaryKey = "";
            // _isOpenByFilter stays 0.
            int _isOpenByFilter = 0;

            // 通过当前主表收集参数
            strTableName = "view_HSPR_IncidentTypeWarning_Filter";
            // Every column of the view is selected.
            strFieldName = "*";
            // Rows are ordered by WarningID, which is also the key passed below.
            strFieldOrder = "WarningID";
            // The caller's SQLEx is appended after a leading space. Null or empty leaves " ".
            strWhereCondition = " ";
            strWhereCondition += SQLEx;
            // Order type 0 here, against 1 for the watch list.
            intOrderType = 0;
            // WarningID is passed as the key to the paging call.
            _primaryKey = "WarningID";

            // DAL 调用分页
            dt_Out = GetProcCutPages(out Counts, out pageCount, strTableName, strFieldName, PageSize, PageNo, strFieldOrder, intOrderType, strWhereCondition, _primaryKey, _isOpenByFilter);
            // Counts and pageCount were filled by the paging call through its out arguments.
            return dt_Out;
        }
        #endregion

        #region 领导批示提醒详细记录
        /// <summary>
        /// 添加领导批示提醒详细记录记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">添加实体</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentRemindersInfo_Insert(DBComTables.HSPR.TbHSPRIncidentRemindersInfo Item)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentRemindersInfo_Insert(
            ref DBComTables.TELTEVIA.TbHSPRIncidentRemindersInfo Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // No key is generated here; InfoID comes from the caller's entity if the command uses
            // it.
            RuleDataAchieve.HSPR.RDAHSPRIncidentRemindersInfo RDAIncidentRemindersInfo = new RuleDataAchieve.HSPR.RDAHSPRIncidentRemindersInfo();
            // The caller's entity is handed to the helper.
            RDAIncidentRemindersInfo.Item = Item;
            // The Insert command is built from the entity's fields.
            para = RDAIncidentRemindersInfo.SQLParamters(DbParamtersEnum.Insert);
            // The insert runs, and no rows are read from it.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose follows.
            Dispose();
        }

        /// <summary>
        /// 修改领导批示提醒详细记录记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">修改实体</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentRemindersInfo_Update(DBComTables.HSPR.TbHSPRIncidentRemindersInfo Item)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentRemindersInfo_Update(
            ref DBComTables.TELTEVIA.TbHSPRIncidentRemindersInfo Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh helper is created for the update.
            RuleDataAchieve.HSPR.RDAHSPRIncidentRemindersInfo RDAIncidentRemindersInfo = new RuleDataAchieve.HSPR.RDAHSPRIncidentRemindersInfo();
            // The full entity supplies the values for the Update command.
            RDAIncidentRemindersInfo.Item = Item;
            // DbParamtersEnum.Update selects the update command.
            para = RDAIncidentRemindersInfo.SQLParamters(DbParamtersEnum.Update);
            // No rows are read from the update.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose runs after the update.
            Dispose();
        }

        /// <summary>
        /// 删除领导批示提醒详细记录记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="InfoID">主键(重大事件处置领导批示提醒信息)主键</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentRemindersInfo_Delete(long InfoID)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentRemindersInfo_Delete(
            long InfoID)
        { // 通过当前主表收集参数
            // This helper is used for deletes keyed only by InfoID.
            KernelDev.DataAccess.DbParamters para;
            RuleDataAchieve.HSPR.RDAHSPRIncidentRemindersInfo RDAIncidentRemindersInfo = new RuleDataAchieve.HSPR.RDAHSPRIncidentRemindersInfo();
            // InfoID alone keys the Delete command.
            RDAIncidentRemindersInfo.Item.InfoID = InfoID;
            // The Delete command is built from that key.
            para = RDAIncidentRemindersInfo.SQLParamters(DbParamtersEnum.Delete);

            // The delete returns nothing to the caller.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose follows.
            Dispose();
        }

        /// <summary>
        /// 过滤领导批示提醒详细记录记录列表
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">过滤实体</param>
        /// <returns>过滤过的结果数据</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_IncidentRemindersInfo_Filter(DBComTables.HSPR.TbHSPRIncidentRemindersInfo Item)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_IncidentRemindersInfo_Filter(
            ref DBComTables.TELTEVIA.TbHSPRIncidentRemindersInfo Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh helper is created for the filter.
            RuleDataAchieve.HSPR.RDAHSPRIncidentRemindersInfo RDAIncidentRemindersInfo = new RuleDataAchieve.HSPR.RDAHSPRIncidentRemindersInfo();
            // The caller's entity serves as the criteria.
            RDAIncidentRemindersInfo.Item = Item;
            // Filter builds the row-returning command.
            para = RDAIncidentRemindersInfo.SQLParamters(DbParamtersEnum.Filter);
            // The rows are captured before Dispose.
            DataTable dt_Out = DAccess.DataTable(para);
            Dispose();
            // The filtered table is returned.
            return dt_Out;
        }
        /// <summary>
        /// 过滤领导批示提醒详细记录记录列表(分页)
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="pageCount">总页数(引用类型)</param>
        /// <param name="Counts">数据总条数(引用类型)</param>
        /// <param name="SQLEx">SQL语句,目的是为了定义过滤条件</param>
        /// <param name="PageNo">当前要显示的页码(如传入参数>最大页数则自定取最后一页)</param>
        /// <param name="PageSize">页面显示数据条数</param>
        /// <returns>过滤过的结果数据</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_IncidentRemindersInfo_CutPage(out int pageCount,out int Counts,string SQLEx,int PageNo,int PageSize)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_IncidentRemindersInfo_CutPage(
            out int pageCount,
            out int Counts,
            string SQLEx,
            int PageNo,
            int PageSize)
        {
            // 初始化返回对象
            DataTable dt_Out = null;
            // 初始化参数
            string strTableName = "";
            // Defaults that are overwritten below.
            string strFieldName = "";
            string strFieldOrder = "";
            // The order type is set below to 0.
            int intOrderType = 0;
            string strWhereCondition = "";
            string _primaryKey = "";
            // _isOpenByFilter stays 0.
            int _isOpenByFilter = 0;

            // 通过当前主表收集参数
            strTableName = "Tb_HSPR_IncidentRemindersInfo";
            // This list pages the table Tb_HSPR_IncidentRemindersInfo directly rather than a view,
            // selecting all of its columns.
            strFieldName = "*";
            // Rows are ordered by RemindersDate, not by the key. That is why InfoID is passed
            // separately as the primary key below.
            strFieldOrder = "RemindersDate";
            strWhereCondition = " ";
            // SQLEx is appended after a single space. Passing "" or null leaves the condition as "
            // ".
            strWhereCondition += SQLEx;
            // Order type 0, the same as the warning and rule lists.
            intOrderType = 0;
            // InfoID is the key handed to GetProcCutPages.
            _primaryKey = "InfoID";

            // DAL 调用分页
            dt_Out = GetProcCutPages(out Counts, out pageCount, strTableName, strFieldName, PageSize, PageNo, strFieldOrder, intOrderType, strWhereCondition, _primaryKey, _isOpenByFilter);
            // The table returned by the paging call is passed back, with Counts and pageCount
            // already set.
            return dt_Out;
        }
        #endregion

        #region 预警策略
        /// <summary>
        /// 添加预警策略记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">添加实体</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentTypeWarningRule_Insert(DBComTables.HSPR.TbHSPRIncidentTypeWarningRule Item)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentTypeWarningRule_Insert(
            ref DBComTables.TELTEVIA.TbHSPRIncidentTypeWarningRule Item)
        {
            // The key lookup runs first, with the entity's CommID and an empty condition. Its
            // result, or 0 when nothing readable comes back, becomes WarningRuleID.
            long _WarningRuleID = HSPR_IncidentTypeWarningRule_GetMaxID(Item.CommID,"");
            //获取ID
            Item.WarningRuleID = _WarningRuleID;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh rule helper is built after the key is in place.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule RDAIncidentTypeWarningRule = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule();
            // The entity already carries the looked-up WarningRuleID when it is handed over.
            RDAIncidentTypeWarningRule.Item = Item;
            // The Insert command includes that WarningRuleID.
            para = RDAIncidentTypeWarningRule.SQLParamters(DbParamtersEnum.Insert);
            // The insert runs through DataTable.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose runs once, at the end.
            Dispose();
        }

        /// <summary>
        /// 获取预警策略最大WarningRuleID
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="CommID">公司ID</param>
        /// <param name="strSQL">strSQL获取SQL语句条件为空时</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	long _value=HSPR_IncidentTypeWarningRule_GetMaxID(int CommID, string strSQL)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>long _value</b>
        /// </example>
        private long HSPR_IncidentTypeWarningRule_GetMaxID(
            int CommID,
            string strSQL)
        {
            // 初始化返回对象
            long value = 0;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // The lookup is scoped by CommID.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule RDAIncidentTypeWarningRule = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule();
            RDAIncidentTypeWarningRule.Item.CommID = CommID;
            // strSQL narrows the lookup; Insert passes "".
            RDAIncidentTypeWarningRule.Item.SQLEx = strSQL;
            // DbParamtersEnum.GetMaxNum builds the scalar query.
            para = RDAIncidentTypeWarningRule.SQLParamters(DbParamtersEnum.GetMaxNum);

            // Only the first cell of the result is read.
            DataTable dt_In = DAccess.DataTable(para);

            // No rows means the method returns 0.
            if (dt_In.Rows.Count > 0)
            {
                // Integral text converts to a value; "", DBNull, decimal or out-of-range text
                // gives 0.
                try
                {
                    value = Convert.ToInt64(dt_In.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the local table is disposed, not the instance.
            dt_In.Dispose();
            // The caller writes this value into WarningRuleID.
            return value;
        }

        /// <summary>
        /// 修改预警策略记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">修改实体</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentTypeWarningRule_Update(DBComTables.HSPR.TbHSPRIncidentTypeWarningRule Item)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentTypeWarningRule_Update(
            ref DBComTables.TELTEVIA.TbHSPRIncidentTypeWarningRule Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh helper is created for the update.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule RDAIncidentTypeWarningRule = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule();
            // The full entity supplies the values for the Update command.
            RDAIncidentTypeWarningRule.Item = Item;
            // DbParamtersEnum.Update selects the update command.
            para = RDAIncidentTypeWarningRule.SQLParamters(DbParamtersEnum.Update);
            // No rows are read from the update.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose follows.
            Dispose();
        }

        /// <summary>
        /// 删除预警策略记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="WarningRuleID">主键(布控预警策略设置表:TbHSPRIncidentTypeWarningRule)主键</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentTypeWarningRule_Delete(long WarningRuleID)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentTypeWarningRule_Delete(
            long WarningRuleID)
        { // 通过当前主表收集参数
            // This helper is used for deletes keyed only by WarningRuleID.
            KernelDev.DataAccess.DbParamters para;
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule RDAIncidentTypeWarningRule = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule();
            // WarningRuleID alone keys this Delete command.
            RDAIncidentTypeWarningRule.Item.WarningRuleID = WarningRuleID;
            // The Delete command is built from that key.
            para = RDAIncidentTypeWarningRule.SQLParamters(DbParamtersEnum.Delete);

            // The delete returns nothing to the caller.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose runs after the delete.
            Dispose();
        }

        /// <summary>
        /// 删除预警策略记录(根据预警及提前提醒ID)
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="WarningID">预警及提前提醒ID</param>
        public void HSPR_IncidentTypeWarningRule_DeleteALL(long WarningID)
        {

            // This delete selects rows by the warning they belong to rather than by their own key.
            KernelDev.DataAccess.DbParamters para;
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule RDAIncidentTypeWarningRule = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule();
            // WarningID is set, not WarningRuleID, so the DeleteAll command matches on WarningID.
            // Passing a WarningRuleID here would address a different set of rows.
            RDAIncidentTypeWarningRule.Item.WarningID = WarningID;
            // DbParamtersEnum.DeleteAll builds a separate command from the single-row Delete
            // above.
            para = RDAIncidentTypeWarningRule.SQLParamters(DbParamtersEnum.DeleteAll);
            // The command runs, and no rows are read from it.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose follows.
            Dispose();
        }

        /// <summary>
        /// 过滤预警策略记录列表
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">过滤实体</param>
        /// <returns>过滤过的结果数据</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_IncidentTypeWarningRule_Filter(DBComTables.HSPR.TbHSPRIncidentTypeWarningRule Item)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_IncidentTypeWarningRule_Filter(
            ref DBComTables.TELTEVIA.TbHSPRIncidentTypeWarningRule Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh helper is created for the filter.
            RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule RDAIncidentTypeWarningRule = new RuleDataAchieve.HSPR.RDAHSPRIncidentTypeWarningRule();
            // The caller's entity serves as the criteria.
            RDAIncidentTypeWarningRule.Item = Item;
            // Filter builds the row-returning command.
            para = RDAIncidentTypeWarningRule.SQLParamters(DbParamtersEnum.Filter);
            // The rows are captured before Dispose.
            DataTable dt_Out = DAccess.DataTable(para);
            Dispose();
            // The filtered table is returned.
            return dt_Out;
        }

        /// <summary>
        /// 过滤预警策略记录列表(分页)
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="pageCount">总页数(引用类型)</param>
        /// <param name="Counts">数据总条数(引用类型)</param>
        /// <param name="SQLEx">SQL语句,目的是为了定义过滤条件</param>
        /// <param name="PageNo">当前要显示的页码(如传入参数>最大页数则自定取最后一页)</param>
        /// <param name="PageSize">页面显示数据条数</param>
        /// <returns>过滤过的结果数据</returns>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	System.Data.DataTable table=HSPR_IncidentTypeWarningRule_CutPage(out int pageCount,out int Counts,string SQLEx,int PageNo,int PageSize)
        ///	<br />
        /// <b>返回值模型：</b><br />
        /// <b>System.Data.DataTable table</b>
        /// </example>
        public System.Data.DataTable HSPR_IncidentTypeWarningRule_CutPage(
            out int pageCount,
            out int Counts,
            string SQLEx,
            int PageNo,
            int PageSize)
        {
            // 初始化返回对象
            DataTable dt_Out = null;
            // 初始化参数
            string strTableName = "";
            // Defaults that are overwritten below.
            string strFieldName = "";
            string strFieldOrder = "";
            // The order type is set below to 0.
            int intOrderType = 0;
            string strWhereCondition = "";
            string _primaryKey = "";
            // _isOpenByFilter stays 0.
            int _isOpenByFilter = 0;

            // 通过当前主表收集参数
            strTableName = "Tb_HSPR_IncidentTypeWarningRule";
            // This list pages the rule table directly, selecting all of its columns.
            strFieldName = "*";
            // Rows are ordered by WarningRuleID, which is also the key passed below.
            strFieldOrder = "WarningRuleID";
            strWhereCondition = " ";
            // SQLEx is appended after a single space; null or empty leaves " ".
            strWhereCondition += SQLEx;
            // Order type 0.
            intOrderType = 0;
            // WarningRuleID is the key passed to the paging call.
            _primaryKey = "WarningRuleID";

            // DAL 调用分页
            dt_Out = GetProcCutPages(out Counts, out pageCount, strTableName, strFieldName, PageSize, PageNo, strFieldOrder, intOrderType, strWhereCondition, _primaryKey, _isOpenByFilter);
            // Counts and pageCount arrive through the out arguments of the paging call.
            return dt_Out;
        }
        #endregion
        #endregion
        
        #region 重大事件设置
        #region 区域类型
        /// <summary>
        /// 插入区域类型表 
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">区域类型表实体</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentRegional_Insert(DBComTables.HSPR.TbHSPRIncidentRegional Item)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentRegional_Insert(
             ref DBComTables.TELTEVIA.TbHSPRIncidentRegional Item)
        {
            // The key lookup runs first, scoped by the entity's CommID with an empty condition.
            // Its result, or 0 when nothing readable comes back, becomes RegionalID.
            long _RegionalID = HSPR_IncidentRegional_GetMaxID(Item.CommID,"");
            //获取ID
            Item.RegionalID = _RegionalID;
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh regional helper is built after the key has been set.
            RuleDataAchieve.HSPR.RDAHSPRIncidentRegional RDAIncidentRegional = new RuleDataAchieve.HSPR.RDAHSPRIncidentRegional();
            // The entity already carries the looked-up RegionalID.
            RDAIncidentRegional.Item = Item;
            // The Insert command includes that RegionalID.
            para = RDAIncidentRegional.SQLParamters(DbParamtersEnum.Insert);
            // The insert runs through DataTable.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose runs once, after both the lookup and the insert.
            Dispose();
        }

        /// <summary>
        /// 更新区域类型表 
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="Item">区域类型表实体</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentRegional_Update(DBComTables.HSPR.TbHSPRIncidentRegional Item)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentRegional_Update(
            ref DBComTables.TELTEVIA.TbHSPRIncidentRegional Item)
        {
            // 初始化参数
            KernelDev.DataAccess.DbParamters para;
            // A fresh helper is created for the update.
            RuleDataAchieve.HSPR.RDAHSPRIncidentRegional RDAIncidentRegional = new RuleDataAchieve.HSPR.RDAHSPRIncidentRegional();
            // The full entity, keyed by its RegionalID, supplies the values.
            RDAIncidentRegional.Item = Item;
            // DbParamtersEnum.Update selects the update command.
            para = RDAIncidentRegional.SQLParamters(DbParamtersEnum.Update);
            // No rows are read from the update.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose follows.
            Dispose();
        }

        /// <summary>
        /// 删除区域类型表记录
        /// </summary>
        /// <exception cref="ArgumentException">ConnectionString为空 或者 找完了数据库都没有找到，则抛出异常</exception>
        /// <param name="RegionalID">主键(区域类型表:TbHSPRIncidentRegional)主键</param>
        /// <example>
        /// <b>方法调用：</b><br />
        ///	void HSPR_IncidentRegional_Delete(long RegionalID)
        ///	<br /><b>无返回值</b><br />
        /// </example>
        public void HSPR_IncidentRegional_Delete(
            long RegionalID)
        { // 通过当前主表收集参数
            // This helper is used for deletes keyed only by RegionalID.
            KernelDev.DataAccess.DbParamters para;
            RuleDataAchieve.HSPR.RDAHSPRIncidentRegional RDAIncidentRegional = new RuleDataAchieve.HSPR.RDAHSPRIncidentRegional();
            // RegionalID alone keys the Delete command; every other Item field keeps the helper's
            // starting value.
            RDAIncidentRegional.Item.RegionalID = RegionalID;
            // The Delete command is built from that key.
            para = RDAIncidentRegional.SQLParamters(DbParamtersEnum.Delete);

            // The delete returns nothing to the caller; any failure surfaces as an exception.
            DataTable dt_In = DAccess.DataTable(para);
            // Dispose ends the call, as in the other public methods of this class.
            Dispose();
        }
        #endregion
        #endregion
    }
}
