/*
 * Wraps the stored procedures behind a fee-arrears carry-forward advanced search, plus
 * registration records, a power-node filter and a configuration lookup, all as methods of the
 * partial class VelneRo. Most methods build one DbParamters, either by naming a stored procedure
 * directly or through an RDA object's SQLParamters call, and run it on the shared this.DAccess.
 * Excute is used when no rows are read and DataTable when rows are returned, and this.Dispose()
 * follows. The search methods form groups whose procedure names share a prefix (the base search,
 * Sec, Seven and Nine), and most of their steps pass UserCode, usually with CommID. Nothing here
 * enforces an order between the setup, update, statistics, End and filter steps, so any sequence
 * the procedures rely on is the caller's job. The two CutPage methods instead pass a view name, a
 * sort field and filter text to GetProcCutPages, and FilteSQLStr is a static helper that does no
 * database work.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.BackSys;
using DBComTables;
using DBComTables.BackSys;

namespace BusinessRule
{
    //代收费结转高级查询专用业务逻辑
    public partial class VelneRo
    {
        //*******代收费结转高级查询业务方法********开始*******************
        /// <summary>
        /// 过滤符合条件的记录,用于计算光电的更新
        /// </summary>
        /// <param name="FeeDueDate1">条件一头的日期</param>
        /// <param name="FeeDueDate2">条件一尾的日期</param>
        /// <param name="CutEndDate">截止日期</param>
        /// <param name="FeesDateType">计费欠费类型</param>
        public void HSPR_New_FeesDebtsCutSearch_PrecAmount1Update(int CommID, string UserCode,
            string FeeDueDate1,
            string FeeDueDate2,
            string CutEndDate,
            int FeesDateType)
        {
            // Runs one stored procedure with six filter values and reads nothing back, so any rows
            // the procedure selects stay in the database. The three dates arrive as strings but
            // are declared DateTime, and FeesDateType is declared SmallInt, so it is expected to
            // lie between -32768 and 32767.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_PrecAmount1Update";
            PDB.CommandType = CommandType.StoredProcedure;
            // The name list and the Add calls below follow the same order, and every method in
            // this class keeps the two in step. Adding or reordering a parameter means changing
            // both.
            PDB.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            // This overload gives a size (20) instead of a type. Most UserCode parameters here use
            // 20, but the Filter methods use 30 and CostItem_Filter uses 50.
            PDB.Add("UserCode", UserCode, 20);
            PDB.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PDB.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PDB.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            PDB.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            // Excute runs the procedure without returning rows. Every method that calls DAccess
            // directly follows this pattern and then calls this.Dispose(), except GetMaxNum, which
            // disposes only its own DataTable.
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 过滤符合条件的记录,用于计时水的更新
        /// </summary>
        /// <param name="FeeDueDate1">条件一头的日期</param>
        /// <param name="FeeDueDate2">条件一尾的日期</param>
        /// <param name="CutEndDate">截止日期</param>
        /// <param name="FeesDateType">计费欠费类型</param>
        public void HSPR_New_FeesDebtsCutSearch_PrecAmount2Update(int CommID, string UserCode,
            string FeeDueDate1,
            string FeeDueDate2,
            string CutEndDate,
            int FeesDateType)
        {
            // This has the same shape as PrecAmount1Update, and only the procedure name differs.
            // Choosing among the five PrecAmount updates only chooses which procedure receives the
            // same six inputs.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_PrecAmount2Update";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            PDB.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PDB.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PDB.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            PDB.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            // There is no return value or row count, so a caller cannot tell from this method how
            // many records the procedure changed.
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 过滤符合条件的记录,用于计气表的更新
        /// </summary>
        /// <param name="FeeDueDate1">条件一头的日期</param>
        /// <param name="FeeDueDate2">条件一尾的日期</param>
        /// <param name="CutEndDate">截止日期</param>
        /// <param name="FeesDateType">计费欠费类型</param>
        public void HSPR_New_FeesDebtsCutSearch_PrecAmount3Update(int CommID, string UserCode,
            string FeeDueDate1,
            string FeeDueDate2,
            string CutEndDate,
            int FeesDateType)
        {
            // This is the third of the five PrecAmount updates and has the same six parameters in
            // the same order and with the same declared types.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_PrecAmount3Update";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            PDB.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PDB.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PDB.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            PDB.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 过滤符合条件的记录,用于计定额受费单元的更新
        /// </summary>
        /// <param name="FeeDueDate1">条件一头的日期</param>
        /// <param name="FeeDueDate2">条件一尾的日期</param>
        /// <param name="CutEndDate">截止日期</param>
        /// <param name="FeesDateType">计费欠费类型</param>
        public void HSPR_New_FeesDebtsCutSearch_PrecAmount4Update(int CommID, string UserCode,
            string FeeDueDate1,
            string FeeDueDate2,
            string CutEndDate,
            int FeesDateType)
        {
            // FeeDueDate1, FeeDueDate2 and CutEndDate are passed through unchanged. Nothing here
            // checks that the first date comes before the second or that either comes before the
            // cutoff.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_PrecAmount4Update";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            PDB.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PDB.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PDB.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            PDB.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 过滤符合条件的记录,用于计定额受费车位的更新
        /// </summary>
        /// <param name="FeeDueDate1">条件一头的日期</param>
        /// <param name="FeeDueDate2">条件一尾的日期</param>
        /// <param name="CutEndDate">截止日期</param>
        /// <param name="FeesDateType">计费欠费类型</param>
        public void HSPR_New_FeesDebtsCutSearch_PrecAmount5Update(int CommID, string UserCode,
            string FeeDueDate1,
            string FeeDueDate2,
            string CutEndDate,
            int FeesDateType)
        {
            // Nothing is validated before sending: a null UserCode or an empty date string reaches
            // the parameter list exactly as the caller supplied it.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_PrecAmount5Update";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            PDB.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PDB.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PDB.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            PDB.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 用房状态
        /// </summary>
        /// <param name="FeeDueDate1">条件一头的日期</param>
        /// <param name="FeeDueDate2">条件一尾的日期</param>
        /// <param name="CutEndDate">截止日期</param>
        /// <param name="FeesDateType">计费欠费类型</param>
        public void HSPR_New_FeesDebtsCutSearch_RoomStateUpdate(int CommID, string UserCode,
            string FeeDueDate1,
            string FeeDueDate2,
            string CutEndDate,
            int FeesDateType)
        {
            // This shares the full parameter list of the PrecAmount updates. A change to the
            // six-value filter therefore has to be made in all eight update methods together to
            // keep them consistent.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_RoomStateUpdate";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            PDB.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PDB.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PDB.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            PDB.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 托收状态
        /// </summary>
        /// <param name="FeeDueDate1">条件一头的日期</param>
        /// <param name="FeeDueDate2">条件一尾的日期</param>
        /// <param name="CutEndDate">截止日期</param>
        /// <param name="FeesDateType">计费欠费类型</param>
        public void HSPR_New_FeesDebtsCutSearch_BankRecordUpdate(int CommID, string UserCode,
            string FeeDueDate1,
            string FeeDueDate2,
            string CutEndDate,
            int FeesDateType)
        {
            // This has the same six inputs as the other update methods, and only the procedure
            // name changes.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_BankRecordUpdate";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            PDB.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PDB.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PDB.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            PDB.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 欠费情况
        /// </summary>
        /// <param name="FeeDueDate1">条件一头的日期</param>
        /// <param name="FeeDueDate2">条件一尾的日期</param>
        /// <param name="CutEndDate">截止日期</param>
        /// <param name="FeesDateType">计费欠费类型</param>
        public void HSPR_New_FeesDebtsCutSearch_ArrearsTypeUpdate(int CommID, string UserCode,
            string FeeDueDate1,
            string FeeDueDate2,
            string CutEndDate,
            int FeesDateType)
        {
            // This is the last of the eight six-parameter update methods. Like the others, it
            // returns nothing and disposes this object once the procedure has run.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_ArrearsTypeUpdate";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            PDB.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PDB.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PDB.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            PDB.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 完成更新,删除无用记录
        /// </summary>

        public void HSPR_New_FeesDebtsCutSearch_End(string UserCode)
        {
            // Only UserCode is sent, with no CommID, so whatever the procedure removes is picked
            // by user code alone.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_End";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@UserCode";
            PDB.Add("UserCode", UserCode, 20);

            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 获取合计
        /// </summary>
        /// <returns>返回列有张数,面积,欠费金额</returns>
        public DataTable HSPR_New_FeesDebtsCutSearch_GetSum(int CommID, string UserCode)
        {
            // Takes CommID and UserCode and returns the procedure's result set. Nothing here
            // checks the column layout, and an empty table is returned unchanged rather than
            // treated as an error.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_GetSum";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode";
            PDB.Add("CommID", CommID,SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);

            // The rows are read into tb before this.Dispose() runs, and the same table is returned
            // after it.
            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();
            return tb;
        }

        /// <summary>
        /// 执行的多单位审计界面里筛选查询
        /// </summary>
        public DataTable HSPR_New_FeesDebtsCutMultiSearch_Filter(string SQLEx, string UserCode)
        {
            // SQLEx is filter text written by the caller and is sent with a size of 4000; UserCode
            // here uses size 30. FilteSQLStr doubles single quotes in literal values a caller
            // places into such text.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutMultiSearch_Filter";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@SQLEx,@UserCode";
            PDB.Add("SQLEx", SQLEx, 4000);
            PDB.Add("UserCode", UserCode, 30);
            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();
            return tb;

        }

        //*******代收费结转高级查询之  左栏按项目账号   业务方法********开始*******************

        /// <summary>
        /// 删除主收费库中的记录
        /// </summary>
        public void HSPR_New_FeesDebtsCutSearchSec_DeleteMain(int CommID, string UserCode)
        {
            // This starts the Sec (by project account) group. Like InsCostItem, InsInitFees,
            // UpdateStatist and FeesUpdateOne, it sends CommID and UserCode to its own procedure
            // and reads nothing back.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSec_DeleteMain";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();

        }

        /// <summary>
        /// 插入收费计划表中不存在的费用项目ID
        /// </summary>
        public void HSPR_New_FeesDebtsCutSearchSec_InsCostItem(int CommID, string UserCode)
        {
            // This has the same two parameters as DeleteMain and differs only in the procedure
            // called.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSec_InsCostItem";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 从收费历史表导入数据到主收费库中
        /// </summary>
        public void HSPR_New_FeesDebtsCutSearchSec_InsInitFees(int CommID, string UserCode)
        {
            // This step also takes just CommID and UserCode. Any link to the earlier Sec steps
            // lies in the procedures, not in values passed between these methods.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSec_InsInitFees";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 收费计划表筛选条件记录
        /// </summary>
        public DataTable HSPR_New_FeesDebtsCutSearchSec_CostItem_Filter(string UserCode, string SQLEx)
        {
            // The parameter order here is UserCode then SQLEx, the reverse of MultiSearch_Filter.
            // The declared sizes are 50 and 1000, both different from the neighbouring methods.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSec_CostItem_Filter";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@UserCode,@SQLEx";
            PDB.Add("UserCode", UserCode, 50);
            PDB.Add("SQLEx", SQLEx, 1000);
            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();

            return tb;
        }

        /// <summary>
        /// 更新主收费库中的某条记录的欠费金额
        /// </summary>
        /// <param name="TmpCostID">收费计划ID</param>
        /// <param name="IsProperty">是否包含物管费用项目类型,0不包含,1:包含</param>
        /// <param name="IsPrec">是否包含以前月份的未交费用,0不包含,1:包含</param>
        /// <param name="Num">语句序号,1~5,对应于计算公式的5个过滤条件</param>
        public void HSPR_New_FeesDebtsCutSearchSec_FeesUpdateOne(int CommID, string UserCode, long TmpCostID, int IsProperty, int IsPrec, int Num)
        {
            // TmpCostID is sent as BigInt, and the three flags as Int. Nothing here limits
            // IsProperty or IsPrec to 0 or 1, or Num to 1 through 5, so out-of-range values reach
            // the procedure unchanged.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSec_FeesUpdateOne";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode,@TmpCostID,@IsProperty,@IsPrec,@Num";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            PDB.Add("TmpCostID", TmpCostID, SqlDbType.BigInt);
            PDB.Add("IsProperty", IsProperty, SqlDbType.Int);
            PDB.Add("IsPrec", IsPrec, SqlDbType.Int);
            PDB.Add("Num", Num, SqlDbType.Int);
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 更新统计表
        /// </summary>
        public void HSPR_New_FeesDebtsCutSearchSec_UpdateStatist(int CommID, string UserCode)
        {
            // This refreshes the statistics for one CommID and UserCode pair and returns nothing.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSec_UpdateStatist";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 完成执行
        /// </summary>
        public void HSPR_New_FeesDebtsCutSearchSec_End(string UserCode)
        {
            // Like the base End, this sends UserCode alone, so the procedure's work is keyed on
            // user code and not on community.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSec_End";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@UserCode";
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 左栏按项目账号查询
        /// </summary>
        public DataTable HSPR_New_FeesDebtsCutSearchSec_Filter(string UserCode, string SQLEx)
        {
            // SQLEx is declared NText with no length argument, unlike the sized SQLEx parameters
            // elsewhere, so longer filter text can be sent here.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSec_Filter";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@UserCode,@SQLEx";
            PDB.Add("UserCode", UserCode,30);
            PDB.Add("SQLEx", SQLEx, SqlDbType.NText);

            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();

            return tb;

        }

        //******代收费结转高级查询之  左栏按项目账号   业务方法********结束***********************
        //******代收费结转高级查询之  左栏按年优惠   业务方法********开始*************************

        /// <summary>
        /// 删除主收费库中的记录
        /// </summary>
        public void HSPR_New_FeesDebtsCutSearchSeven_DeleteMain(int CommID, string UserCode)
        {
            // This starts the Seven (by-year discount) group. Its procedure names carry New_,
            // unlike the second Seven set further down whose names omit it.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSeven_DeleteMain";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();

        }
        /// <summary>
        /// 从收费历史表导入数据到主收费库中
        /// </summary>
        public void HSPR_New_FeesDebtsCutSearchSeven_InsInitFees(int CommID, string UserCode)
        {
            // This takes the same CommID and UserCode pair as DeleteMain and sends it to a
            // different procedure.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSeven_InsInitFees";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();

        }

        /// <summary>
        /// 过滤出本期欠费产生的年份布置
        /// </summary>
        public DataTable HSPR_New_FeesDebtsCutSearchSeven_Year_Filter(int CommID, string UserCode)
        {
            // Returns the procedure's rows as a DataTable without checking their content, and an
            // empty result comes back as an empty table.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSeven_Year_Filter";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();
            return tb;
        }

        /// <summary>
        /// 过滤出最小和最大年份
        /// </summary>
        public DataTable HSPR_New_FeesDebtsCutSearchSeven_MaxMin_Filter(int CommID, string UserCode)
        {
            // Returns whatever the procedure produces. Nothing here reads the minimum or maximum
            // year out of the table, so the caller must pick the columns.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSeven_MaxMin_Filter";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();
            return tb;
        }


        /// <summary>
        /// 更新统计表
        /// </summary>
        public void HSPR_New_FeesDebtsCutSearchSeven_UpdateStatist(int CommID, string UserCode)
        {
            // This has the same two parameters as the Sec UpdateStatist but calls the Seven
            // procedure.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSeven_UpdateStatist";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 更新主收费库的满足年份要求的欠费记录
        /// </summary>
        public void HSPR_New_FeesDebtsCutSearchSeven_FeesUpdateOne(int CommID, string UserCode, long CostID, long CustID, long RoomID,
                                                       long ParkID, long CarparkID, int YearSNum, decimal Amount)
        {
            // Sends nine values. The five ids go as BigInt, YearSNum as Int, and Amount as Decimal
            // with no precision or scale set here.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSeven_FeesUpdateOne";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode,@CostID,@CustID,@RoomID,@ParkID,@CarparkID,@YearSNum,@Amount";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            PDB.Add("CostID", CostID, SqlDbType.BigInt);
            PDB.Add("CustID", CustID, SqlDbType.BigInt);
            PDB.Add("RoomID", RoomID, SqlDbType.BigInt);
            PDB.Add("ParkID", ParkID, SqlDbType.BigInt);
            PDB.Add("CarparkID", CarparkID, SqlDbType.BigInt);
            PDB.Add("YearSNum", YearSNum, SqlDbType.Int);
            PDB.Add("Amount", Amount, SqlDbType.Decimal);
            this.DAccess.Excute(PDB);
            this.Dispose();

        }


        /// <summary>
        /// 完成执行
        /// </summary>
        public void HSPR_New_FeesDebtsCutSearchSeven_End(string UserCode)
        {
            // This takes only UserCode, matching the base and Sec End methods.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSeven_End";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@UserCode";
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 左栏按年优惠查询
        /// </summary>
        public DataTable HSPR_New_FeesDebtsCutSearchSeven_Filter(string UserCode, string SQLEx)
        {
            // UserCode is sized 30, and SQLEx is NText with no length argument, as in the Sec
            // Filter.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchSeven_Filter";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@UserCode,@SQLEx";
            PDB.Add("UserCode", UserCode, 30);
            PDB.Add("SQLEx", SQLEx, SqlDbType.NText);

            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();

            return tb;

        }


        /// <summary>
        /// 执行SQL分页字符串并返回结果
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchSeven_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // This does not call a procedure directly. It pages the view named below through
            // GetProcCutPages, sorted by StatID in ascending order (fldSort 0).
            DataTable tb = null;
            string tableName = "view_HSPR_FeesDebtsCutSearchSeven_Filter";
            string strGetFields = "*";
            string fldName = "StatID";
            int fldSort = 0;//0:升序  1:降序
            string pageSQLEx = "";
            string fldKey = "StatID";
            int IsKey = 0;//是否唯一,0:非唯一(组合键)   1:唯一键

            // The filter passed on is SQLEx with one leading space. For example, "StatID>5"
            // becomes " StatID>5", and an empty SQLEx becomes " ".
            pageSQLEx = " ";
            pageSQLEx += SQLEx;

            // Counts is passed first and pageCount second, the reverse of this method's own
            // signature. Both are set by GetProcCutPages, and this method does not call
            // this.Dispose().
            tb = GetProcCutPages(out  Counts, out   pageCount,
                                             tableName, strGetFields, PageSize, PageNo, fldName, fldSort, pageSQLEx, fldKey, IsKey);
            return tb;
        }

        /// <summary>
        /// 删除主统计表数据
        /// </summary>
        public void HSPR_FeesDebtsCutSearchSeven_DeleteMain(string UserCode)
        {
            // This is a different procedure from HSPR_New_FeesDebtsCutSearchSeven_DeleteMain. It
            // takes UserCode only, with no CommID.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_FeesDebtsCutSearchSeven_DeleteMain";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@UserCode";
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();

        }

        /// <summary>
        /// 插入主收费库新增的且满足条件的收费计划
        /// </summary>
        public void HSPR_FeesDebtsCutSearchSeven_InsUpdate(int CommID, string UserCode)
        {
            // This sends CommID and UserCode to the procedure that the second Seven set uses for
            // its insert step.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_FeesDebtsCutSearchSeven_InsUpdate";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@CommID,@UserCode";
            PDB.Add("CommID", CommID, SqlDbType.Int);
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 过滤出本期欠费产生的最小最大年份
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchSeven_MinMaxYear(string SQLEx)
        {
            // Only SQLEx is sent, declared NVarChar with no size, and there is no UserCode. Any
            // scoping by user must therefore come from the caller's filter text.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_FeesDebtsCutSearchSeven_MinMaxYear";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@SQLEx";
            PDB.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();
            return tb;
        }

        /// <summary>
        /// 更新统计表
        /// </summary>
        public void HSPR_FeesDebtsCutSearchSeven_UpdateStat(string UserCode)
        {
            // Unlike the Seven UpdateStatist above, this sends UserCode alone to its procedure.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_FeesDebtsCutSearchSeven_UpdateStat";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@UserCode";
            PDB.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 执行高级查询标准横条查询SQL语句
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchSeven_Filter(string SQLEx)
        {
            // This has no UserCode, and SQLEx is capped with a size of 1000, unlike the NText
            // filter in the New_ Seven method.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_FeesDebtsCutSearchSeven_Filter";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@SQLEx";
            PDB.Add("SQLEx", SQLEx, 1000);
            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();

            return tb;
        }

        //******代收费结转高级查询之  左栏按年优惠   业务方法********结束*************************
        //******代收费结转高级查询之  左栏按往月参数   业务方法********开始*************************
        /// <summary>
        /// 执行高级查询标准横条查询SQL语句
        /// </summary>
        public DataTable HSPR_New_FeesDebtsCutSearchNine_Filter(string UserCode, string SQLEx)
        {
            // This is the only Nine-group method. UserCode is sized 30 and SQLEx is NText,
            // matching the Sec and Seven filters.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchNine_Filter";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@UserCode,@SQLEx";
            PDB.Add("UserCode", UserCode, 30);
            PDB.Add("SQLEx", SQLEx, SqlDbType.NText);
            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();

            return tb;
        }


        /// <summary>
        /// 返回可作为SQL字符串常量内容的字符串(单引号转义为两个单引号)
        /// </summary>
        public static string FilteSQLStr(string Str)
        {
            // A null input is returned as null instead of throwing. This is a static helper and
            // uses neither DAccess nor Dispose.
            if (Str == null)
            {
                return Str;
            }
            // Each single quote becomes two. For example, a'b becomes a''b and it's becomes it''s,
            // while a string with no quotes comes back unchanged.
            return Str.Replace("'", "''");
        }

        //******代收费结转高级查询之  左栏按往月参数   业务方法********结束*************************



        //*******认证管理********开始*******************



        /// <summary>
        /// 新增认证
        /// </summary>
        public void System_Register_Base_Insert(ref TbSystemRegister Item)
        {
            // The max-number lookup runs first. The value it returns, or 0 when there is no row or
            // the value cannot be parsed, is written into Item.RegID before the insert parameters
            // are built from Item, and ref lets the caller see that RegID.
            int RegID = Convert.ToInt32(this.System_Register_GetMaxNum(Item.RegType, ""));
            Item.RegID = RegID;
            // GetMaxNum disposes only its table and not this object, so the insert below still
            // runs on the same DAccess before this.Dispose().
            RDASystemRegister RDASystemNetwork = new RDASystemRegister();
            RDASystemNetwork.Item = Item;
            DbParamters PDB = RDASystemNetwork.SQLParamters(DbParamtersEnum.Insert);
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 修改认证
        /// </summary>
        public void System_Register_Base_Update(ref TbSystemRegister Item)
        {
            // The whole Item is handed to SQLParamters in Update mode. No field is set here, so
            // the caller must fill RegID and the changed values beforehand.
            RDASystemRegister RDASystemRegister = new RDASystemRegister();
            RDASystemRegister.Item = Item;
            DbParamters PDB = RDASystemRegister.SQLParamters(DbParamtersEnum.Update);
            this.DAccess.Excute(PDB);
            this.Dispose();

        }

        /// <summary>
        /// 删除认证
        /// </summary>
        public void System_Register_Base_Delete(long RegID)
        {
            // Only RegID is set on the Item held by the fresh RDASystemRegister. The Delete
            // parameters are then built from that object.
            RDASystemRegister RDASystemRegister = new RDASystemRegister();
            RDASystemRegister.Item.RegID = RegID;
            DbParamters PDB = RDASystemRegister.SQLParamters(DbParamtersEnum.Delete);
            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        /// <summary>
        /// 执行筛选查询认证
        /// </summary>
        public DataTable System_Register_Base_Filter(ref TbSystemRegister Item)
        {
            // The caller's Item supplies the filter fields used in Filter mode. Item is passed by
            // ref but is not changed here.
            RDASystemRegister SystemRegister = new RDASystemRegister();
            SystemRegister.Item = Item;
            DbParamters PDB = SystemRegister.SQLParamters(DbParamtersEnum.Filter);
            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();
            return tb;
        }

        /// <summary>
        /// 获取认证编号最大值
        /// </summary>
        private int System_Register_GetMaxNum(int RegType, string strSQL)
        {
            // MAXValue stays 0 when the query returns no rows or its first value fails to convert.
            int MAXValue = 0;
            RDASystemRegister SystemRegister = new RDASystemRegister();
            // RegType and the SQL text are set on the Item before the parameters are built,
            // because SQLParamters reads them from Item.
            SystemRegister.Item.RegType = RegType;
            SystemRegister.Item.SQLEx = strSQL;
            DbParamters PDB = SystemRegister.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable tb = this.DAccess.DataTable(PDB);
            if (tb.Rows.Count > 0)
            {
                try
                {
                    // The first column of the first row is converted through its text. A value of
                    // "12" gives 12, while DBNull gives "", which Convert.ToInt32 rejects, so the
                    // catch leaves MAXValue at 0.
                    MAXValue = Convert.ToInt32(tb.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the table is disposed here, not this object, so callers such as the insert
            // method can keep using DAccess afterwards.
            tb.Dispose();
            return MAXValue;
        }

        /// <summary>
        /// 执行分页字符串并返回结果
        /// </summary>
        public DataTable System_Register_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // This pages the registration view newest-first by RegID (fldSort 1). The filter is
            // built the same way as in the Seven CutPage, with one leading space added to SQLEx.
            DataTable tb = null;
            string tableName = "view_System_Register_Filter";
            string strGetFields = "*";
            string fldName = "RegID";
            int fldSort = 1;//0:升序  1:降序
            string pageSQLEx = "";
            string fldKey = "RegID";
            int IsKey = 0;//是否唯一,0:非唯一(组合键)   1:唯一键

            pageSQLEx = " ";
            pageSQLEx += SQLEx;

            // As in the Seven CutPage, Counts and pageCount are passed in the reverse of this
            // method's parameter order.
            tb = GetProcCutPages(out  Counts, out   pageCount,
                                             tableName, strGetFields, PageSize, PageNo, fldName, fldSort, pageSQLEx, fldKey, IsKey);
            return tb;
        }

        /// <summary>
        /// 认证审核
        /// </summary>
        /// <param name="RegID">认证ID</param>
        public void System_Register_Auditing(long RegID, int IsSucc, string ReturnMsg)
        {
            // IsSucc goes as Int and RegID as BigInt. ReturnMsg is added with size 20, so the
            // message is declared no longer than 20.
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_System_Register_Auditing";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@RegID,@IsSucc,@ReturnMsg";
            PDB.Add("RegID", RegID, SqlDbType.BigInt);
            PDB.Add("IsSucc", IsSucc, SqlDbType.Int);
            PDB.Add("ReturnMsg", ReturnMsg, 20);

            this.DAccess.Excute(PDB);
            this.Dispose();
        }

        //*******认证管理********结束***********************

        //*******系统显示节点********开始***********************

        /// <summary>
        /// 执行高级查询SQL语句
        /// </summary>
        public DataTable System_PowerNode_Extend_Filter(string mSQLEx)
        {
            // The caller's text is set as SQLEx on a fresh RDASystemPowerNode, and the Filter-mode
            // parameters are built from it.
            RDASystemPowerNode PSData = new RDASystemPowerNode();
            PSData.Item.SQLEx = mSQLEx;
            DbParamters PDB = PSData.SQLParamters(DbParamtersEnum.Filter);

            DataTable tb = this.DAccess.DataTable(PDB);
            this.Dispose();

            return tb;
        }

        //*******系统显示节点********结束***********************

        //*******系统参数添加********开始***********************


        public string System_Config_Expend_GetValue(string ConfigKey)
        {
            // Returns the ConfigValue column of the first row, or an empty string when no row
            // comes back. ConfigKey is declared with size 10.
            string Methond = "";
            DbParamters PDB = new DbParamters();
            PDB.CommandText = "Proc_System_Configr_GetValue";
            PDB.CommandType = CommandType.StoredProcedure;
            PDB.ProcParamters = "@ConfigKey";
            PDB.Add("ConfigKey", ConfigKey,10);
            

            DataTable tb = this.DAccess.DataTable(PDB);
            // Only the first row is read, so if several rows match the key, the rest are ignored.
            if (tb.Rows.Count > 0)
            {
                Methond = tb.Rows[0]["ConfigValue"].ToString();
            }
            // The table is disposed before this object, and the string taken from it is still
            // returned after both calls.
            tb.Dispose();
            this.Dispose();
            return Methond;
        }

        //*******系统参数添加********结束***********************
    }
}
