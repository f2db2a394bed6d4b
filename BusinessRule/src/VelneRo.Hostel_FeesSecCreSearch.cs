/*
 * Wraps stored procedures that build hostel fee data for one site. There is a call that takes only
 * the site and user, an InsInit call that adds a building count, and ten numbered Ins calls, each
 * with a Step twin that adds one integer. Every method packs its values into a DbParamters object,
 * runs it through DAccess.Excute and then calls Dispose on this instance; none of these returns
 * data. The code does not enforce any order between these calls, since each one stands alone.
 * Results are read back through a paging method over a view and a filter method that calls a
 * procedure.
 */
using System.Data;

using  KernelDev.DataAccess;



namespace BusinessRule
{
    public partial class VelneRo
    {
        #region /*清除住宿费管理历史数据*/
        /// <summary>
        /// 清除住宿费管理历史数据
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员</param>
        /// <returns></returns>
        public void Hostel_FeesSecCreSearch_MainDelete(int CommID,string UserCode)
        {
            // MainDelete sends only the site number and the user code, with no year or month.
            // Nothing sent from here limits the procedure to one period.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_MainDelete";
            Param.CommandType = CommandType.StoredProcedure;
            // The name list has just two entries, matching the two Add calls below in the same
            // order.
            Param.ProcParamters = "@CommID,@UserCode";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            // There is no try/finally, so if Excute throws, Dispose below is skipped and the
            // exception reaches the caller.
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region /*初始化住宿费数据*/
        /// <summary>
        ///初始化住宿费数据
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <param name="BuildSNum">加载起始楼栋数量</param>
        /// <returns></returns>
        public void Hostel_FeesSecCreSearch_InsInit(int CommID, string UserCode, int CreYear, int BuildSNum,int CreMonth)
        {
            // This signature is ordered CreYear, BuildSNum, CreMonth, but InsInitStep uses
            // CreYear, CreMonth, BuildSNum. Trailing arguments 3, 9 therefore mean BuildSNum 3 and
            // CreMonth 9 here, but CreMonth 3 and BuildSNum 9 in InsInitStep.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_InsInit";
            Param.CommandType = CommandType.StoredProcedure;
            // ProcParamters puts CreMonth before BuildSNum whatever the C# signature order is, and
            // the Add calls follow this list rather than the signature.
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth,@BuildSNum";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            // BuildSNum is sent as a plain Int, and nothing here rejects zero or negative counts.
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            DAccess.Excute(Param);
            Dispose();
        }
        /// <summary>
        /// Step twin of InsInit. Its signature already matches the ProcParamters order, with Step
        /// appended last.
        /// </summary>
        public void Hostel_FeesSecCreSearch_InsInitStep(int CommID, string UserCode, int CreYear, int CreMonth, int BuildSNum, int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_InsInitStep";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth,@BuildSNum,@Step";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            // Step is added after BuildSNum, matching its last position in the name list.
            Param.Add("Step", Step, SqlDbType.Int);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region /*创建住宿费管理临时表1步*/
        /// <summary>
        ///创建住宿费管理临时表1步
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <returns></returns>
        public void Hostel_FeesSecCreSearch_Ins1Update(int CommID, string UserCode,int CreYear,int CreMonth)
        {
            // Ins1Update begins the numbered series. Every Ins method in this file sends the same
            // four values, so as far as this code shows, they differ only in the procedure they
            // name.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins1Update";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth";
            Param.Add("CommID", CommID, SqlDbType.Int);
            // UserCode is added with 20 in place of a SqlDbType, the same form the paging filter
            // uses with 1000 for SQLEx.
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            DAccess.Excute(Param);
            // Dispose follows Excute directly; the method returns nothing, so the caller gets no
            // row count or status from this step.
            Dispose();
        }

        /// <summary>
        /// Step twin of Ins1Update, which appends Step as a fifth Int value to the same four
        /// values.
        /// </summary>
        public void Hostel_FeesSecCreSearch_Ins1UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins1UpdateStep";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth,@Step";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("CreYear", CreYear, SqlDbType.Int);
            Param.Add("CreMonth", CreMonth, SqlDbType.Int);
            // Step is not range-checked, so any int, zero included, is sent as-is.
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
        public void Hostel_FeesSecCreSearch_Ins2Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins2Update has the same parameter list as Ins1Update. CreYear and CreMonth are not
            // validated here, so a month such as 13 reaches the procedure unchanged.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins2Update";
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
        /// Step twin of Ins2Update; its name list and Add calls both end with Step.
        /// </summary>
        public void Hostel_FeesSecCreSearch_Ins2UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins2UpdateStep";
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
        public void Hostel_FeesSecCreSearch_Ins3Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins3Update passes a null UserCode on to Add without any check, like every other
            // method in this file.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins3Update";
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
        /// Step twin of Ins3Update, sending the same five values in the same order as the other
        /// Step methods.
        /// </summary>
        public void Hostel_FeesSecCreSearch_Ins3UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins3UpdateStep";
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
        public void Hostel_FeesSecCreSearch_Ins4Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins4Update has the same shape as the earlier numbered methods. A change to the
            // shared four parameters has to be copied into each numbered method and its twin.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins4Update";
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
        /// Step twin of Ins4Update; only the procedure name sets it apart from the other Step
        /// methods.
        /// </summary>
        public void Hostel_FeesSecCreSearch_Ins4UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth, int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins4UpdateStep";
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
        ///创建住宿费管理临时表5步
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <returns></returns>
        public void Hostel_FeesSecCreSearch_Ins5Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins5Update sends CommID as an Int. No value, zero included, gets special treatment
            // in this code.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins5Update";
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
        /// Step twin of Ins5Update, sending the four shared values with Step appended.
        /// </summary>
        public void Hostel_FeesSecCreSearch_Ins5UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins5UpdateStep";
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
        ///创建住宿费管理临时表6步
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <returns></returns>
        public void Hostel_FeesSecCreSearch_Ins6Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins6Update builds the same four-value list and executes it, and it returns no data.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins6Update";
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
        /// Step twin of Ins6Update. It runs independently of Ins6Update, and nothing here requires
        /// one of the two to be called before the other.
        /// </summary>
        public void Hostel_FeesSecCreSearch_Ins6UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins6UpdateStep";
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
        ///创建住宿费管理临时表7步
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <returns></returns>
        public void Hostel_FeesSecCreSearch_Ins7Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins7Update has the same shape as the other numbered methods, with only the procedure
            // name changed.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins7Update";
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
        /// Step twin of Ins7Update, sending Step as the fifth Int value.
        /// </summary>
        public void Hostel_FeesSecCreSearch_Ins7UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins7UpdateStep";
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
        ///创建住宿费管理临时表8步
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <returns></returns>
        public void Hostel_FeesSecCreSearch_Ins8Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins8Update sends the same four values as every other numbered method.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins8Update";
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
        /// Step twin of Ins8Update, which differs from it only by the added Step value and the
        /// procedure name.
        /// </summary>
        public void Hostel_FeesSecCreSearch_Ins8UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins8UpdateStep";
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
        ///创建住宿费管理临时表9步
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <returns></returns>
        public void Hostel_FeesSecCreSearch_Ins9Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins9Update repeats the same build, execute and Dispose sequence used throughout this
            // file.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins9Update";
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
        /// Step twin of Ins9Update; Step is appended after CreMonth, as in every Step method.
        /// </summary>
        public void Hostel_FeesSecCreSearch_Ins9UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins9UpdateStep";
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
        ///创建住宿费管理临时表10步
        /// </summary>
        /// <param name="CommID">教育站点编号</param>
        /// <param name="UserCode">操作人员工号</param>
        /// <param name="CreYear">创建年度</param>
        /// <param name="CreMonth">创建月份</param>
        /// <returns></returns>
        public void Hostel_FeesSecCreSearch_Ins10Update(int CommID, string UserCode, int CreYear, int CreMonth)
        {
            // Ins10Update is the highest-numbered method here, and it too returns nothing to its
            // caller.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins10Update";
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
        /// Step twin of Ins10Update, the last of the numbered Step methods.
        /// </summary>
        public void Hostel_FeesSecCreSearch_Ins10UpdateStep(int CommID, string UserCode, int CreYear, int CreMonth,int Step)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Ins10UpdateStep";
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
        public DataTable Hostel_FeesSecCreSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // dtResult starts as null and holds whatever GetProcCutPages returns, which is handed
            // straight back to the caller.
            DataTable dtResult = null;

            // The paging source is this view, read with every column ("*") and keyed on IID.
            // SqlCountsType is passed as 0 without change.
            string IDTabTmp = "view_Hostel_FeesSecCreSearch_Filter";
            string QuoteFiled = "*";
            string IDName = "IID";
            int SqlCountsType = 0;

            string Conditions = "";
            string DescFiled = "IID";
            // IID is also the sort field, with IsAsc passed as 0.
            int IsAsc = 0;

            Conditions = " ";
            // Conditions becomes a single space plus SQLEx, so "where CommID=7" turns into " where
            // CommID=7" and an empty SQLEx leaves " ". The text travels on unbound.
            Conditions += SQLEx;

            //执行存储过程
            dtResult = GetProcCutPages(out Counts, out pageCount, IDTabTmp, QuoteFiled, PageSize, PageNo, IDName, SqlCountsType, Conditions, DescFiled, IsAsc);

            // Counts and pageCount were filled by GetProcCutPages, which takes Counts before
            // pageCount, the reverse of this method's signature order.
            return dtResult;
        }
        /// <summary>
        /// 住宿费临时表查询
        /// </summary>
        /// <param name="SQLEx">附加SQL条件(带Where）</param>
        /// <returns></returns>
        public DataTable Hostel_FeesSecCreSearch_Filter(string SQLEx)
        {
            // Unlike the paging method, this one passes SQLEx to the procedure as a single string
            // value declared with size 1000.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_Hostel_FeesSecCreSearch_Filter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@SQLEx";
            Param.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Param);
            // Dispose runs after the table is fetched, and dt is still returned afterwards.
            Dispose();
            return dt;
        }
        #endregion
    }
}
