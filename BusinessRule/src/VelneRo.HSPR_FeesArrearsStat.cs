/*
 * Wraps the arrears stored procedures behind one method each, covering arrears records, their
 * detail rows, and per-operator arrears statistics. Most methods fill a new DbParamters with a
 * procedure name, a comma-separated list of @-prefixed parameter names, and typed values. They
 * then run it through DAccess, with Excute when nothing is read back and DataTable when rows are,
 * and call Dispose last. The four paging methods instead pass a view name, key column and
 * caller-written condition text to GetProcCutPages. The statistics methods share CommID plus
 * UserCode as their scope. HSPR_ArrearsReason_InsertAuto returns the long ArrearsID that the
 * detail methods take as their first argument.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 收费欠款明细表
        /// 欠费更新统计可以欠费状态 
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">截止时间</param>
        /// <param name="FeeDueDate2">截止时间</param>
        /// <param name="CutEndDate">截止时间</param>
        public void HSPR_FeesArrearsDetail_UpdateStatist(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            // Hands one arrears ID, one community ID and three date bounds to the procedure, reads
            // nothing back, and disposes afterwards. The dates arrive as strings but are tagged
            // SqlDbType.DateTime, so callers must pass text that can be read as a date.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsDetail_UpdateStatist";
            param.CommandType = CommandType.StoredProcedure;
            // These names match the Add calls below one for one, with the @ prefix added. If the
            // procedure gains or loses a parameter, change this list and the Add calls together.
            param.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            param.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            param.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            // Excute is used rather than DataTable because this update returns nothing to the
            // caller.
            DAccess.Excute(param);
            // Dispose comes after the call has run, so the parameters are used before the
            // instance's disposal step.
            Dispose();
            return;
        } 
        
        /// <summary>
        /// 收费欠款明细表
        /// 按欠费状态更新 
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">截止时间</param>
        /// <param name="FeeDueDate2">截止时间</param>
        /// <param name="CutEndDate">截止时间</param>
        public void HSPR_FeesArrearsDetail_RoomStateUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            // Takes the same five arguments, in the same order and with the same types, as
            // HSPR_FeesArrearsDetail_UpdateStatist; only the procedure name differs. A caller can
            // therefore run the detail update variants one after another with identical arguments.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsDetail_RoomStateUpdate";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            param.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            param.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(param);
            Dispose();
            return;
        } 
        
        /// <summary>
        /// 收费欠款明细表
        /// 按公用收费面积更新 
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">截止时间</param>
        /// <param name="FeeDueDate2">截止时间</param>
        /// <param name="CutEndDate">截止时间</param>
        public void HSPR_FeesArrearsDetail_AreaUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            // Same argument shape as the other detail update wrappers; the procedure named here
            // receives the arrears ID, the community ID and the three date strings unchanged.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsDetail_AreaUpdate";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            param.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            param.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(param);
            Dispose();
            return;
        } 

        /// <summary>
        /// 收费欠款明细表
        /// 按联系电话更新 
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">截止时间</param>
        /// <param name="FeeDueDate2">截止时间</param>
        /// <param name="CutEndDate">截止时间</param>
        public void HSPR_FeesArrearsDetail_TelephoneUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            // Another five-argument detail update: identical parameter list and types, differing
            // from its neighbours only in the stored procedure it names.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsDetail_TelephoneUpdate";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            param.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            param.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(param);
            Dispose();
            return;
        } 
        
        /// <summary>
        /// 收费欠款明细表
        /// 按客户继承更新关系(客户属性（新客户-原客户）
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">截止时间</param>
        /// <param name="FeeDueDate2">截止时间</param>
        /// <param name="CutEndDate">截止时间</param>
        public void HSPR_FeesArrearsDetail_InheritUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            // Same five arguments again, passed straight through to the inherit-update procedure;
            // nothing is returned and the instance is disposed once the call completes.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsDetail_InheritUpdate";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            param.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            param.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(param);
            Dispose();
            return;
        }
                 
        /// <summary>
        /// 收费欠款明细表
        /// 条件过滤
        /// </summary>
        /// <param name="SQLEx">条件过滤</param>
        public DataTable HSPR_FeesArrearsDetail_Filter(string SQLEx)
        {
            // The whole filter is one text argument, added with the number 1000 in place of a
            // SqlDbType. The table is captured into dt before Dispose runs and is then returned.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsDetail_Filter";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@SQLEx";
            param.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }
        
        /// <summary>
        /// 收费欠款明细表
        /// 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总条数</param>
        /// <param name="SQLEx">sql语句</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">显示的条数</param>
        public DataTable HSPR_FeesArrearsDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Sets up the paging call on the detail filter view, keyed and ordered by IID,
            // selecting every column. Nothing is run here directly; GetProcCutPages does the work
            // and fills both out values.
            DataTable data = null;
            string tables = "view_HSPR_FeesArrearsDetail_Filter";
            string columns = "*";
            string keys = "IID";
            int orders = 0;
            string where = "";
            string defaultorder = "IID";
            int sort = 0;
            where = " ";
            where += SQLEx;
            // The helper takes Counts before pageCount and PageSize before PageNo, the reverse of
            // this method's own parameter order. For SQLEx " and CommID=101", PageNo 2 and
            // PageSize 20, it receives PageSize 20, PageNo 2 and where "  and CommID=101", with
            // the leading space added above. An empty SQLEx leaves where as a single space.
            data = GetProcCutPages(out Counts, out pageCount, tables, columns, PageSize, PageNo, keys, orders, where, defaultorder, sort);
            return data;
        }          

        /// <summary>
        /// 收费欠款明细表
        /// 选中
        /// </summary>
        /// <param name="IID">欠费明细ID</param>
        /// <param name="IsSel">是否选中 是：1; 否：0</param>
        public void HSPR_FeesArrearsDetail_UpdateIsSel(long IID, int IsSel)
        {
            // Marks one detail row by its IID; IsSel goes as a SmallInt, with 1 for selected and 0
            // for not, per the parameter notes. The call goes through DAccess.DataTable, but this
            // method returns nothing to its caller.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsDetail_UpdateIsSel";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@IID,@IsSel";
            param.Add("IID", IID, SqlDbType.BigInt);
            param.Add("IsSel", IsSel, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
        }
                    
        /// <summary>
        /// 收费欠款明细表
        /// 按条件更新全选状态
        /// </summary>
        /// <param name="SQLEx">条件过滤</param>
        /// <param name="IsSel">是否选中 0:未选择; 1:已选择</param>
        public void HSPR_FeesArrearsDetail_UpdateAllIsSel(string SQLEx, int IsSel)
        {
            // Bulk counterpart of HSPR_FeesArrearsDetail_UpdateIsSel: instead of one IID, the
            // caller's SQLEx text picks the rows, and all of them get the same IsSel value.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsDetail_UpdateAllIsSel";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@SQLEx,@IsSel";
            param.Add("SQLEx", SQLEx, 1000);
            param.Add("IsSel", IsSel, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
        }

        /// <summary>
        /// 收费欠款明细查询
        /// 按条件客户欠费统计
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        public DataTable HSPR_FeesArrearsDetail_Statist(long ArrearsID)
        {
            // Takes only the arrears ID and returns whatever table the statistics procedure
            // produces for it. The table is held in dt before Dispose and returned afterwards.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsDetail_Statist";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 收费欠款明细表
        /// 选中修改
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        public void HSPR_FeesArrearsDetail_UpdateSel(long ArrearsID, string ArrearsTypeCode, string Measures, string Remark)
        {
            // Sends one arrears ID with a type code and two free-text fields. The code is added
            // with 10 and the texts with 500, each a number in place of a SqlDbType, as with the
            // other string parameters in this class.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsDetail_UpdateSel";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@ArrearsTypeCode,@Measures,@Remark";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("ArrearsTypeCode", ArrearsTypeCode, 10);
            param.Add("Measures", Measures, 500);
            param.Add("Remark", Remark, 500);
            DAccess.Excute(param);
            Dispose();
        }
                    
        /// <summary>
        /// 收费欠款明细统计表
        /// 插入或更新
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="UserCode">操作员代码</param>
        public void HSPR_FeesArrearsStatDetail_InsUpdate(int CommID, long CustID, long RoomID, string UserCode, int FeesYear, int FeesMonth, string ArrearsTypeCode, string Measures, string Remark)
        {
            // Nine parameters in the exact order listed here. CustID and RoomID go as BigInt,
            // FeesYear and FeesMonth as plain Int, and UserCode uses 20, the same figure as every
            // other UserCode in this class.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsStatDetail_InsUpdate";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@CustID,@RoomID,@UserCode,@FeesYear,@FeesMonth,@ArrearsTypeCode,@Measures,@Remark";
            param.Add("CommID",CommID,SqlDbType.Int);
            param.Add("CustID",CustID,SqlDbType.BigInt);
            param.Add("RoomID", RoomID, SqlDbType.BigInt);
            param.Add("UserCode",UserCode,20);
            param.Add("FeesYear", FeesYear, SqlDbType.Int);
            param.Add("FeesMonth", FeesMonth, SqlDbType.Int);
            param.Add("ArrearsTypeCode",ArrearsTypeCode,10);
            param.Add("Measures",Measures,500);
            param.Add("Remark",Remark,500);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
        }

        /// <summary>
        /// 收费欠款统计表 
        /// 条件过滤
        /// </summary>
        /// <param name="SQLEx">条件过滤</param>
        public DataTable HSPR_FeesArrearsStat_Filter(string SQLEx)
        {
            // Mirrors HSPR_FeesArrearsDetail_Filter but names the statistics filter procedure. The
            // single SQLEx string is the only input, and its result table is returned after
            // Dispose.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsStat_Filter";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@SQLEx";
            param.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }
                
        /// <summary>
        /// 收费欠款统计表
        /// 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总条数</param>
        /// <param name="SQLEx">sql语句</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">显示的条数</param>
        public DataTable HSPR_FeesArrearsStat_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages over the statistics filter view, using StatID as both key and default order.
            // The detail paging methods use IID for these instead.
            DataTable data = null;
            string tables = "view_HSPR_FeesArrearsStat_Filter";
            string columns = "*";
            string keys = "StatID";
            int orders = 0;
            string where = "";
            string defaultorder = "StatID";
            int sort = 0;
            where = " ";
            where += SQLEx;
            // Same argument reordering as the other paging wrappers: Counts and PageSize come
            // before pageCount and PageNo in the helper's signature.
            data = GetProcCutPages(out Counts, out pageCount, tables, columns, PageSize, PageNo, keys, orders, where, defaultorder, sort);
            return data;
        }

        /// <summary>
        /// 收费欠款统计
        /// 删除
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">操作员代码</param>
        public void HSPR_FeesArrearsStat_Delete(int CommID, string UserCode)
        {
            // Scope is the pair of community ID and operator code, the same pair that the
            // statistics initialise, update and list methods take.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsStat_Delete";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@UserCode";
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("UserCode", UserCode, 20);
            DAccess.Excute(param);
            Dispose();

        } 
        
        /// <summary>
        /// 收费欠款明细统计
        /// 删除
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">操作员代码</param>
        public void HSPR_FeesArrearsStatDetail_Delete(int CommID, string UserCode)
        {
            // Detail-level twin of HSPR_FeesArrearsStat_Delete, with the same CommID and UserCode
            // pair and a different procedure.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsStatDetail_Delete";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@UserCode";
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("UserCode", UserCode, 20);
            DAccess.Excute(param);
            Dispose();

        }         

        /// <summary>
        /// 收费欠款统计表
        /// 生成初始化统计
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">操作员代码</param>
        public void HSPR_FeesArrearsStat_InsInit(int CommID, string UserCode, string ChargeCutDate, string FeesStartDate, string FeesEndDate, int FeesSelType)
        {
            // Builds the summary statistics for one community and operator from three date strings
            // and a selection type. FeesSelType goes as a SmallInt, the same type and name used by
            // HSPR_FeesArrearsStat_ListFilter.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsStat_InsInit";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@UserCode,@ChargeCutDate,@FeesStartDate,@FeesEndDate,@FeesSelType";
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("UserCode", UserCode, 20);
            param.Add("ChargeCutDate", ChargeCutDate, SqlDbType.DateTime);
            param.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime);
            param.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            param.Add("FeesSelType", FeesSelType, SqlDbType.SmallInt);
            DAccess.Excute(param);
            Dispose();
        }
                    
        /// <summary>
        /// 收费欠费统计
        /// 客户欠费统计
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">操作员代码</param>
        public void HSPR_FeesArrearsStatDetail_InsInit(int CommID, string UserCode)
        {
            // Takes only the community and operator pair, so any dates or selection type the
            // procedure uses must come from rows already stored under that pair.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsStatDetail_InsInit";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@UserCode";
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("UserCode", UserCode, 20);
            DAccess.Excute(param);
            Dispose();
        }
              
        /// <summary>
        /// 收费欠款统计表
        /// 按收费更新统计信息
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">操作员代码</param>
        public void HSPR_FeesArrearsStat_UpdateOne(int CommID, string UserCode, int StatType, int Counts, decimal Amount, int Num)
        {
            // Sends one statistics entry: StatType as a SmallInt, Counts and Num as Int, and
            // Amount as a Decimal with no precision or scale given here.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsStat_UpdateOne";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@UserCode,@StatType,@Counts,@Amount,@Num";
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("UserCode", UserCode, 20);
            param.Add("StatType", StatType, SqlDbType.SmallInt);
            param.Add("Counts", Counts, SqlDbType.Int);
            // The decimal is passed as is; no rounding is done before the call.
            param.Add("Amount", Amount, SqlDbType.Decimal);
            param.Add("Num", Num, SqlDbType.Int);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 收费欠款统计表
        /// 统计的类型列表
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">操作员代码</param>
        public DataTable HSPR_FeesArrearsStat_ListFilter(int CommID, string UserCode, string ArrearsTypeCode, int FeesSelType, int StatType)
        {
            // Returns rows for one community and operator, narrowed by a type code of 10, a
            // selection type and a statistics type. The last two are both sent as SmallInt.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsStat_ListFilter";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@UserCode,@ArrearsTypeCode,@FeesSelType,@StatType";
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("UserCode", UserCode, 20);
            param.Add("ArrearsTypeCode", ArrearsTypeCode, 10);
            param.Add("FeesSelType", FeesSelType, SqlDbType.SmallInt);
            param.Add("StatType", StatType, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 收费欠款统计表
        /// 按收费状态更新统计信息
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="UserCode">操作员代码</param>
        public void HSPR_FeesArrearsStat_UpdateStatist(int CommID, string UserCode)
        {
            // Only the community and operator pair is sent; the procedure decides what is
            // recalculated.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsStat_UpdateStatist";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@UserCode";
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("UserCode", UserCode, 20);
            DAccess.Excute(param);
            Dispose();
        }
                 

        /// <summary>
        /// 收费欠款统计明细表 
        /// 条件过滤
        /// </summary>
        /// <param name="SQLEx">条件过滤</param>
        public DataTable HSPR_FeesArrearsStatDetail_Filter(string SQLEx)
        {
            // Same single-string filter pattern as the other Filter methods, aimed at the
            // statistics detail procedure.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesArrearsStatDetail_Filter";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@SQLEx";
            param.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }
                
        /// <summary>
        /// 收费欠款统计明细表
        /// 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总条数</param>
        /// <param name="SQLEx">sql语句</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">显示的条数</param>
        public DataTable HSPR_FeesArrearsStatDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages over the statistics detail view, with IID as key and default order and 0 for
            // both orders and sort, like the other detail paging method.
            DataTable data = null;
            string tables = "view_HSPR_FeesArrearsStatDetail_Filter";
            string columns = "*";
            string keys = "IID";
            int orders = 0;
            string where = "";
            string defaultorder = "IID";
            int sort = 0;
            where = " ";
            where += SQLEx;
            data = GetProcCutPages(out Counts, out pageCount, tables, columns, PageSize, PageNo, keys, orders, where, defaultorder, sort);
            return data;
        }

       /// <summary>
        /// 收费收费记录(欠费记录) 
        /// 插入
        /// </summary>
        /// <param name="Item">欠费记录实体</param>
        public void HSPR_ArrearsReason_Base_Insert(ref DBComTables.Charges.TbHSPRArrearsReason Item)
        {
            // Unlike the hand-built calls above, the parameter set comes from
            // RDAHSPRArrearsReason: its Item is set to the caller's record, and SQLParamters is
            // asked for the Insert form.
            RDAHSPRArrearsReason DA = new RDAHSPRArrearsReason();
            DA.Item = Item;
            DbParamters param = DA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
        } 
        
       /// <summary>
        /// 收费收费记录(欠费记录) 
        /// 更新
        /// </summary>
        /// <param name="Item">欠费记录实体</param>
        public void HSPR_ArrearsReason_Base_Update(ref DBComTables.Charges.TbHSPRArrearsReason Item)
        {
            // Same route as the insert, with the Update form requested from SQLParamters for the
            // caller's record.
            RDAHSPRArrearsReason DA = new RDAHSPRArrearsReason();
            DA.Item = Item;
            DbParamters param = DA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
        }

       /// <summary>
        /// 收费收费记录(欠费记录) 
        /// 删除
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        public void HSPR_ArrearsReason_Base_Delete(long ArrearsID)
        {
            // No caller record is passed in; only ArrearsID is set on the Item held by the new
            // RDAHSPRArrearsReason before the Delete form is requested. Insert, Update and Filter
            // hand over a whole record instead.
            RDAHSPRArrearsReason DA = new RDAHSPRArrearsReason();
            DA.Item.ArrearsID = ArrearsID;
            DbParamters param = DA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
        }
        
       /// <summary>
        /// 收费收费记录(欠费记录) 
        /// 根据编码ID获取得到收费收费记录(欠费记录)的信息
        /// </summary>
        /// <param name="Item">欠费记录实体</param>
        public DataTable HSPR_ArrearsReason_Base_Filter(ref DBComTables.Charges.TbHSPRArrearsReason Item)
        {
            // Filter form of the record-based route; the resulting table is stored in dt before
            // Dispose and then returned.
            RDAHSPRArrearsReason DA = new RDAHSPRArrearsReason();
            DA.Item = Item;
            DbParamters param = DA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }         
                
        /// <summary>
        /// 收费收费记录(欠费记录)
        /// 多表查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总条数</param>
        /// <param name="SQLEx">sql语句</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">显示的条数</param>
        public DataTable HSPR_ArrearsReason_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Unlike the other three paging methods, orders is 1 here; the key and default order
            // are both ArrearsID on the arrears reason view.
            DataTable data = null;
            string tables = "view_HSPR_ArrearsReason_Filter";
            string columns = "*";
            string keys = "ArrearsID";
            int orders = 1;
            string where = "";
            string defaultorder = "ArrearsID";
            int sort = 0;
            where = " ";
            where += SQLEx;
            data = GetProcCutPages(out Counts, out pageCount, tables, columns, PageSize, PageNo, keys, orders, where, defaultorder, sort);
            return data;
        }
  
        /// <summary>
        /// 收费收费记录(欠费记录)
        /// 插入自动,返回ID
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeesStartDate">约定缴费开始时间</param>
        /// <param name="FeesEndDate">约定缴费结束时间</param>
        /// <param name="ChargeCutDate">截止时间</param>
        /// <param name="UserCode">操作员代码</param>
        public long HSPR_ArrearsReason_InsertAuto( int CommID, string FeesStartDate, string FeesEndDate, string ChargeCutDate, string UserCode   , string ISUrgeFees="")
        {
            // Stays 0 unless the output value is read below, and the method returns whatever
            // GetInt64 yields.
            long result = 0;
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_ArrearsReason_InsertAuto";
            param.CommandType = CommandType.StoredProcedure; 
            // @ArrearsID is not in this list; it is registered separately as an output after
            // PrepareCall.
            param.ProcParamters = "@CommID,@FeesStartDate,@FeesEndDate,@ChargeCutDate,@UserCode,@ISUrgeFees";
            param.Add("CommID", CommID, SqlDbType.Int); 
            param.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime); 
            param.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime); 
            param.Add("ChargeCutDate", ChargeCutDate, SqlDbType.DateTime); 
            param.Add("UserCode", UserCode, 20); 
            // ISUrgeFees is added with no type or number, unlike the other parameters. When the
            // caller omits it, the default empty string is sent.
            param.Add("ISUrgeFees", ISUrgeFees);
            // This call goes through the PrepareCall path rather than passing param straight to
            // Excute or DataTable, so the output parameter can be registered before the call runs.
            DAccess.PrepareCall(param);
            // Registration must come after PrepareCall and before DataTable(), which takes no
            // arguments and runs the prepared call.
            DAccess.RegisterOutParameter("@ArrearsID", SqlDbType.BigInt); 
            DataTable dt = DAccess.DataTable();
            // The output is registered with the @ prefix but read back by the bare name. Reading
            // it only after DataTable() has run is what makes the new ID available.
            result = DAccess.GetInt64("ArrearsID");
            Dispose();
            return result;
        }
      
        /// <summary>
        /// 从欠费表查询得到客户收费的相关信息); 
        /// 欠费详细信息表 
        /// 插入
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        public void HSPR_ArrearsReasonDetail_DebtsCutCutInsert(long ArrearsID, int CommID)
        {
            // Shortest of three overloads that share one procedure name. A call with just an
            // arrears ID and community ID lands here, and only those two values are sent.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_ArrearsReasonDetail_DebtsCutCutInsert";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@CommID";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(param);
            Dispose();
                 
        }
                                         
        /// <summary>
        /// 从欠费表查询得到客户收费的相关信息); 
        /// 欠费详细信息表 
        /// 插入
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="BuildSNums">楼幢NO</param>
        /// <param name="RegionSNums">房间NO</param>
        /// <param name="CostIDs">收费项目</param>
        public void HSPR_ArrearsReasonDetail_DebtsCutCutInsert(long ArrearsID, int CommID, string BuildSNums, string RegionSNums, string CostIDs, string RoomStates)
        {
            // This overload is picked when all four trailing arguments are strings; a call whose
            // sixth argument is an int binds to the date overload below instead.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_ArrearsReasonDetail_DebtsCutCutInsert";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@CommID,@BuildSNums,@RegionSNums,@CostIDs,@RoomStates";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            // Each list-like string (building, region, cost and room-state values) is added with
            // 2000, the largest figure used for any parameter in this class.
            param.Add("BuildSNums", BuildSNums, 2000);
            param.Add("RegionSNums", RegionSNums, 2000);
            param.Add("CostIDs", CostIDs, 2000);
            param.Add("RoomStates", RoomStates, 2000);
            DAccess.Excute(param);
            Dispose();
                 
        }
                 
        /// <summary>
        /// 从欠费表查询得到客户收费的相关信息); 
        /// 欠费详细信息表 
        /// 插入
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">截止时间</param>
        /// <param name="FeeDueDate2">截止时间</param>
        /// <param name="CutEndDate">截止时间</param>
        /// <param name="FeesDateType">所属日期 1:收费日期 2:约定截止日期</param>
        public void HSPR_ArrearsReasonDetail_DebtsCutCutInsert(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType)
        {
            // Picked when the sixth argument is an int, so the three strings before it are sent as
            // DateTime values rather than as list text.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_ArrearsReasonDetail_DebtsCutCutInsert";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            param.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            param.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            // FeesDateType goes as a plain Int; the parameter notes give 1 and 2 as its meanings.
            param.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            DAccess.Excute(param);
            Dispose();
                 
        }
                     
        /// <summary>
        /// 欠费详细信息表 
        /// 生成初始化欠费
        /// 约定缴费时间 
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">截止时间</param>
        /// <param name="FeeDueDate2">截止时间</param>
        /// <param name="CutEndDate">截止时间</param>
        public void HSPR_ArrearsReasonDetail_InsInitFees(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            // Five-argument shape shared with the detail update methods, aimed at the initial-fees
            // procedure; nothing is read back.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_ArrearsReasonDetail_InsInitFees";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            param.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            param.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(param);
            Dispose();
                 
        }
                
        /// <summary>
        /// 从欠费表查询得到客户收费的相关信息);
        /// 欠费详细信息表 
        /// 实收更新
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">截止时间</param>
        /// <param name="FeeDueDate2">截止时间</param>
        /// <param name="CutEndDate">截止时间</param>
        public void HSPR_ArrearsReasonDetail_PaidUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            // Same five inputs as HSPR_ArrearsReasonDetail_InsInitFees, passed unchanged to the
            // paid-amount update procedure.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_ArrearsReasonDetail_PaidUpdate";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            param.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            param.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(param);
            Dispose();
                 
        }
                   
        /// <summary>
        /// 从欠费表查询得到客户收费的相关信息);
        /// 欠费详细信息表 
        /// 预付冲抵更新
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">截止时间</param>
        /// <param name="FeeDueDate2">截止时间</param>
        /// <param name="CutEndDate">截止时间</param>
        /// <param name="IsHis">历史数据 0：未历史 1：历史数据</param>
        public void HSPR_ArrearsReasonDetail_OffsetPreUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int IsHis)
        {
            // Adds IsHis to the five-argument shape as a SmallInt; the parameter notes give 0 and
            // 1 as its two meanings.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_ArrearsReasonDetail_OffsetPreUpdate";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@IsHis";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            param.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            param.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            // IsHis is the only value that sets this call's arguments apart from the paid
            // update's.
            param.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(param);
            Dispose();
        }
                    
        /// <summary>
        /// 从欠费表查询得到客户收费的相关信息);
        /// 欠费详细信息表 
        /// 预付冲抵更新
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">截止时间</param>
        /// <param name="FeeDueDate2">截止时间</param>
        /// <param name="CutEndDate">截止时间</param>
        /// <param name="IsHis">历史数据 0：未历史 1：历史数据</param>
        public void HSPR_ArrearsReasonDetail_OffsetPreDelUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int IsHis)
        {
            // Takes the same six arguments as HSPR_ArrearsReasonDetail_OffsetPreUpdate, in the
            // same order, and differs only in the procedure it names.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_ArrearsReasonDetail_OffsetPreDelUpdate";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@IsHis";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            param.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            param.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            param.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(param);
            Dispose();
        }
        
        /// <summary>
        /// 从欠费表查询得到客户收费的相关信息);
        /// 欠费详细信息表 
        /// 减免更新
        /// </summary>
        /// <param name="ArrearsID">欠费ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">截止时间</param>
        /// <param name="FeeDueDate2">截止时间</param>
        /// <param name="CutEndDate">截止时间</param>
        /// <param name="IsHis">历史数据 0：未历史 1：历史数据</param>
        public void HSPR_ArrearsReasonDetail_OffsetWaivUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int IsHis)
        {
            // Third six-argument variant, with identical names and types to the two offset methods
            // above, routed to the waiver procedure.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_ArrearsReasonDetail_OffsetWaivUpdate";
            param.CommandType = CommandType.StoredProcedure; 
            param.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@IsHis";
            param.Add("ArrearsID", ArrearsID, SqlDbType.BigInt); 
            param.Add("CommID", CommID, SqlDbType.Int); 
            param.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime); 
            param.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime); 
            param.Add("CutEndDate", CutEndDate, SqlDbType.DateTime); 
            param.Add("IsHis", IsHis, SqlDbType.SmallInt); 
            DAccess.Excute(param);
            Dispose();
        }
    }
}
