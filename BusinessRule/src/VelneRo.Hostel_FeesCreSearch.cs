/*
 * Wraps stored procedures for the hostel fee creation run and its audit. Every method fills a
 * DbParamters object with a procedure name, an "@"-prefixed name list and the values, runs it
 * through DAccess, and then calls Dispose on this instance, so no data is carried from one call to
 * the next in this code. The Ins7 to Ins10 methods each have a Step twin that sends one extra
 * integer, and nothing here makes callers run them in any order. The paging and filter methods
 * read rows back from a view and a procedure. The audit method is the only one that returns an
 * output parameter and a result row.
 */
using System;
using System.Data;

using  KernelDev.DataAccess;



namespace BusinessRule
{
    public partial class VelneRo
    {
        #region /*创建住宿费管理临时表1步*/
        /// <summary>
        ///创建住宿费管理临时表1步
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <returns></returns>
        public void Hostel_FeesCreSearch_Ins7Update(int CommID, string UserCode,int CreYear,int CreMonth)
        {
            // ProcParamters lists the names with "@" in the order CommID, UserCode, CreYear,
            // CreMonth, and the Add calls below supply values under the same names without the
            // prefix and in the same order; changing one list without the other puts them out of
            // step.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesCreSearch_Ins7Update";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth";
            Param.Add("CommID", CommID, SqlDbType.Int);
            // UserCode is added with the number 20 where the other values take a SqlDbType, the
            // same form this file uses for every string value: StanMemo with 200 and SQLEx with
            // 1000.
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            DAccess.Excute(Param);
            // Dispose is reached only if Excute returns normally; there is no try/finally, so an
            // exception from Excute skips this line.
            Dispose();
        }

        /// <summary>
        /// This is the same call as Ins7Update, sent to the procedure with the "Step" suffix, with
        /// Step appended as a fifth Int value that comes last in both the name list and the Add
        /// calls.
        /// </summary>
        public void Hostel_FeesCreSearch_Ins7UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesCreSearch_Ins7UpdateStep";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth,@Step";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            Param.Add("Step", Step, SqlDbType.Int);
            DAccess.Excute(Param);
            Dispose();
        }


        /// <summary>
        ///创建住宿费管理临时表2步
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <returns></returns>
        public void Hostel_FeesCreSearch_Ins8Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins8Update has the same shape as Ins7Update and differs only in the procedure name,
            // so a change to the shared parameters has to be repeated in each of these methods.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesCreSearch_Ins8Update";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            DAccess.Excute(Param);
            Dispose();
        }
        /// <summary>
        /// Step twin of Ins8Update; Step is not range-checked here, so any int, including zero or a
        /// negative value, is sent unchanged.
        /// </summary>
        public void Hostel_FeesCreSearch_Ins8UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesCreSearch_Ins8UpdateStep";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth,@Step";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            Param.Add("Step", Step, SqlDbType.Int);
            DAccess.Excute(Param);
            Dispose();
        }


        /// <summary>
        ///创建住宿费管理临时表3步
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <returns></returns>
        public void Hostel_FeesCreSearch_Ins9Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins9Update takes the same four values. CreMonth is not checked to be within 1 to 12
            // before the call, so any int reaches the procedure.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesCreSearch_Ins9Update";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            DAccess.Excute(Param);
            Dispose();
        }
        /// <summary>
        /// Step twin of Ins9Update, sending the same four values with Step last.
        /// </summary>
        public void Hostel_FeesCreSearch_Ins9UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesCreSearch_Ins9UpdateStep";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth,@Step";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            Param.Add("Step", Step, SqlDbType.Int);
            DAccess.Excute(Param);
            Dispose();
        }


        /// <summary>
        ///创建住宿费管理临时表4步
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <returns></returns>
        public void Hostel_FeesCreSearch_Ins10Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins10Update is the last numbered method in this file. Like the others, it sends a
            // null UserCode to Add without any check.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesCreSearch_Ins10Update";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            DAccess.Excute(Param);
            Dispose();
        }
        /// <summary>
        /// Step twin of Ins10Update, sending the same five-value list as the other Step methods.
        /// </summary>
        public void Hostel_FeesCreSearch_Ins10UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesCreSearch_Ins10UpdateStep";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth,@Step";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            Param.Add("Step", Step, SqlDbType.Int);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion
        #region/*住宿费分页*/
        /// <summary>
        /// 住宿费分页
        /// </summary>
        /// <param name="pageCount">总页数[输出参数]</param>
        /// <param name="Counts">总记录数[输出参数]</param>
        /// <param name="SQLEx">附加SQL条件(带Where）</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">页大小</param>
        /// <returns></returns>
        public DataTable Hostel_FeesCreSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // dtResult stays null until GetProcCutPages returns. Whatever that call returns,
            // including null, is passed straight back to the caller.
            DataTable dtResult = null;

            // Rows come from this view with all columns ("*"), keyed on IID. SqlCountsType 0 is
            // passed through to GetProcCutPages unchanged.
            string IDTabTmp = "view_Hostel_FeesCreSearch_Filter";
            string QuoteFiled = "*";
            string IDName = "IID";
            int SqlCountsType = 0;

            string Conditions = "";
            string DescFiled = "IID";
            // IID serves as both the key and the sort field, with IsAsc passed as 0.
            int IsAsc = 0;

            Conditions = " ";
            // Conditions becomes a single space followed by SQLEx. For example, "where CommID=12"
            // becomes " where CommID=12", and an empty SQLEx leaves just " ". The text is passed
            // on as-is, with no parameter binding in this method.
            Conditions += SQLEx;

            //执行存储过程
            dtResult = GetProcCutPages(out Counts, out pageCount, IDTabTmp, QuoteFiled, PageSize, PageNo, IDName, SqlCountsType, Conditions, DescFiled, IsAsc);

            // Counts and pageCount were set by GetProcCutPages, which takes Counts first, the
            // reverse of the order in this method's own signature.
            return dtResult;
        }
        /// <summary>
        /// 住宿费临时表查询
        /// </summary>
        /// <param name="SQLEx">附加SQL条件(带Where）</param>
        /// <returns></returns>
        public DataTable Hostel_FeesCreSearch_Filter(string SQLEx)
        {
            // Here SQLEx goes to the procedure as a single string value declared with size 1000,
            // rather than being concatenated into Conditions as the paging method does.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesCreSearch_Filter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@SQLEx";
            Param.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Param);
            // Dispose runs after DAccess.DataTable has produced dt, and dt is still returned to
            // the caller afterwards.
            Dispose();
            return dt;
        }
        #endregion


        #region /*调用数据稽查并形成明细*/
        /// <summary>
        /// 调用数据稽查并形成明细
        /// </summary>
        /// <param name="AuditID">稽查编号</param>
        /// <param name="CommID">站点编号(0表示全部站点)</param>
        /// <param name="CustID">家庭编号(0表示全部家庭)</param>
        /// <param name="RoomID">宿舍编号(0表示全部宿舍)</param>
        /// <param name="CostID">明细编号(0表示全部费项)</param>
        /// <param name="StanID">稽查标准编号</param>
        /// <param name="FeesDueDate">费用日期</param>
        /// <param name="FeesStartDate">有效期起</param>
        /// <param name="FeesEndDate">有效期止</param>
        /// <param name="DueAmount">费用额</param>
        /// <param name="StanMemo">稽查结果备注</param>
        /// <param name="CreYear">创建年</param>
        /// <param name="CreMonth">创建月</param>
        /// <param name="IsPass">审核结果</param>
        /// <returns>Result</returns>
        public string HSPR_AuditingFeesDetail_InsUpdateHostel(long AuditID,int CommID, long CustID, long RoomID, long CostID, long StanID, string FeesDueDate, string FeesStartDate, string FeesEndDate,
                                        decimal DueAmount, string StanMemo, int CreYear, int CreMonth,out int IsPass)
        {
            // IsPass is assigned before any call because C# requires out parameters to be set
            // before a normal return. Result defaults to an empty string, which is returned when
            // the procedure gives no rows.
            IsPass = 0;
            string Result = "";
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_AuditingFeesDetail_InsUpdateHostel";
            Param.CommandType = CommandType.StoredProcedure;
            // @IsPass is in the name list but has no Add call; it is registered as an output
            // parameter after PrepareCall below.
            Param.ProcParamters = "@AuditID,@CommID,@CustID,@RoomID,@CostID,@StanID,@FeesDueDate,@FeesStartDate,@FeesEndDate,@DueAmount,@StanMemo,@CreYear,@CreMonth,@IsPass";
            Param.Add("AuditID", AuditID, SqlDbType.BigInt);
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("CustID", CustID, SqlDbType.BigInt);
            Param.Add("RoomID", RoomID, SqlDbType.BigInt);
            Param.Add("CostID", CostID, SqlDbType.BigInt);
            Param.Add("StanID", StanID, SqlDbType.BigInt);
            // The three dates arrive as strings but are declared DateTime, so their text has to be
            // convertible to a date for the call to work.
            Param.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            Param.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime);
            Param.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            Param.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            Param.Add("StanMemo", StanMemo, 200);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            // Unlike the other methods, this one calls PrepareCall with the parameters, then
            // registers @IsPass as an output, then runs the call through the parameterless
            // DataTable(). IsPass is read with GetInt32 only after that result set has been
            // fetched.
            DAccess.PrepareCall(Param);
            DAccess.RegisterOutParameter("@IsPass", SqlDbType.Int, 0);
            DataTable Data = DAccess.DataTable();
            IsPass =DAccess.GetInt32("IsPass");

            // Only the first row's Result column is read, so extra rows are ignored. With zero
            // rows, Result stays "".
            if (Data.Rows.Count > 0)
            {
                Result = Data.Rows[0]["Result"].ToString();
            }
            // The table and this instance are disposed only after IsPass and Result have been
            // copied out, and the method returns Result afterwards.
            Data.Dispose();
            Dispose();
            return Result;
        }
        #endregion
    }
}
