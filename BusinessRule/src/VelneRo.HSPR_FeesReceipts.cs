/*
 * Wraps stored procedures and paging views for fee receipts, fee freeze records and the surplus
 * cut (reversal) steps, one public method per database action. Each method builds a DbParamters
 * object, either by hand or through an RDA helper's SQLParamters for insert, update, delete,
 * filter or max-number. It then runs the object through the shared DAccess and calls Dispose
 * before returning. Pagers pass a view, key column and caller condition to GetProcCutPages. Check
 * methods read an @ErrorMsg output parameter, and the two insert methods fetch their new key from
 * a private GetMaxNum helper first, which reuses DAccess without calling Dispose itself.
 */
using System;
using System.Text;
using KernelDev;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using DBComTables.Charges;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 收缴费冲正查询-腾挪服务-分页
        /// <summary>
        /// 腾挪服务-收缴费冲正查询-分页
        /// </summary>
        public DataTable HSPR_FeesSurplusCutSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Starts as null and is replaced by whatever GetProcCutPages returns, so no fallback
            // table is built here.
            DataTable tbReturn = null;
            // The pager reads from this view, and "*" asks for every column the view exposes.
            string viewname = "view_HSPR_FeesSurplusCutSearch_Filter"; string fleldnames = "*";
            // StatID is both the index field and the order field; DataOrder and orderOrder are
            // passed through as 0, while the receipts pager below uses 1 for DataOrder.
            string indexfield = "StatID"; int DataOrder = 0;

            string Condition = "";
            string orderField = "StatID"; int orderOrder = 0;

            // The condition starts with a single space so the caller's fragment is appended after
            // a separator; for example, SQLEx " and CommID=5" yields "  and CommID=5", and an
            // empty SQLEx leaves just " ".
            Condition = " ";
            Condition += SQLEx;

            // Counts is passed before pageCount here although the method signature lists pageCount
            // first; out arguments bind by position, so swapping these two would swap the total
            // row count and the page count returned to the caller.
            tbReturn = GetProcCutPages(
                   out Counts,
                   out pageCount,
                   viewname,
                   fleldnames,
                   PageSize,
                   PageNo,
                   indexfield,
                   DataOrder,
                   Condition,
                   orderField,
                   orderOrder
                );
            // The table holds only the requested page; the totals travel back through the two out
            // parameters.
            return tbReturn;
        }
        #endregion
        /// <summary>
        /// 收缴费冲正查询-腾挪服务-查询
        /// </summary>
        public DataTable HSPR_FeesSurplusCutSearch_Filter(string SQLEx)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesSurplusCutSearch_Filter";
            // CommandType.StoredProcedure makes CommandText the procedure name rather than a SQL
            // statement.
            myParam.CommandType = CommandType.StoredProcedure;

            // The names in this comma-separated list correspond one to one with the Add calls that
            // follow, so adding a parameter means changing both places.
            myParam.ProcParamters = "@SQLEx";


            // The string overload of Add takes a size (1000 here) instead of a SqlDbType, which is
            // how every text parameter in these methods is declared.
            myParam.Add("SQLEx", SQLEx, 1000);


            //执行数据查询，返回需要的数据表
            DataTable tbReturn = DAccess.DataTable(myParam);

            //关闭数据库连接池
            Dispose();

            //返回表
            return tbReturn;
        }
        /// <summary>
        /// 腾挪服务-收缴费冲正查询-生成冲正表
        /// </summary>
        public void HSPR_FeesSurplusCutSearch_InsInit(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesSurplusCutSearch_InsInit";
            // This method and the three Update methods below take the same five arguments and bind
            // them identically, so a caller can pass one set of values to each procedure in turn.
            myParam.CommandType = CommandType.StoredProcedure;

            // The order of names here matches the order of the Add calls below.
            myParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate";


            myParam.Add("CommID", CommID, SqlDbType.Int);
            myParam.Add("UserCode", UserCode, 20);
            // All three date values arrive as strings but are declared DateTime, so the conversion
            // happens below this method rather than here.
            myParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            myParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            myParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }

        /// <summary>
        /// 腾挪服务-收缴费冲正-更新单据金额-用于计算的
        /// </summary>
        public void HSPR_FeesSurplusCutSearch_UpdateReceipts(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesSurplusCutSearch_UpdateReceipts";
            // Same parameter set as InsInit; only the procedure name differs.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate";


            myParam.Add("CommID", CommID, SqlDbType.Int);
            myParam.Add("UserCode", UserCode, 20);
            myParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            myParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            myParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }

        /// <summary>
        /// 腾挪服务-收缴费冲正-更新单据冲正金额
        /// </summary>
        public void HSPR_FeesSurplusCutSearch_UpdateChange(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesSurplusCutSearch_UpdateChange";
            // Same parameter set as InsInit; only the procedure name differs.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate";


            myParam.Add("CommID", CommID, SqlDbType.Int);
            myParam.Add("UserCode", UserCode, 20);
            myParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            myParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            myParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }

        /// <summary>
        /// 腾挪服务-收缴费冲正-更新统计项
        /// </summary>
        public void HSPR_FeesSurplusCutSearch_UpdateStatist(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesSurplusCutSearch_UpdateStatist";
            // Same parameter set as InsInit; only the procedure name differs.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate";


            myParam.Add("CommID", CommID, SqlDbType.Int);
            myParam.Add("UserCode", UserCode, 20);
            myParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            myParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            myParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }

        #region 费用账务冻结表
        /// <summary>
        /// 费用账务冻结-插入新记录
        /// </summary>
        /// <param name="Item">对象</param>
        public void HSPR_FeesFreeze_Insert(ref TbHSPRFeesFreeze Item)
        {
            // The key is taken from GetMaxNum with an empty condition and stored on the caller's
            // object before the insert, so through ref the caller sees the new FreezeID; GetMaxNum
            // returns 0 when the query gives no row or an unreadable value, and that 0 is then
            // used as the key.
            Item.FreezeID = HSPR_FeesFreeze_GetMaxNum("");

            // The RDA helper turns the item's fields into the parameters for the chosen operation,
            // so the item has to be fully filled before SQLParamters is called.
            RDAHSPRFeesFreeze RDADB = new RDAHSPRFeesFreeze();
            RDADB.Item = Item;

            DbParamters myParam = RDADB.SQLParamters(DbParamtersEnum.Insert);
            // The insert runs through DataTable rather than Excute, and the returned table is not
            // used.
            DataTable DT = DAccess.DataTable(myParam);
            Dispose();
        }

        /// <summary>
        /// 费用账务冻结-更新记录
        /// </summary>
        /// <param name="Item">对象</param>
        public void HSPR_FeesFreeze_Update(ref TbHSPRFeesFreeze Item)
        {
            // Update sends every field of the item, so the caller's object carries both the key
            // and the new values.
            RDAHSPRFeesFreeze RDADB = new RDAHSPRFeesFreeze();
            RDADB.Item = Item;
            DbParamters myParam = RDADB.SQLParamters(DbParamtersEnum.Update);

            DataTable DT = DAccess.DataTable(myParam);
            Dispose();
        }

        /// <summary>
        /// 费用账务冻结-删除某条记录
        /// </summary>
        /// <param name="FreezeID">表主键</param>
        public void HSPR_FeesFreeze_Delete(Int64 FreezeID)
        {
            // Only FreezeID is set on the helper's own Item, which the code relies on being
            // created by the RDAHSPRFeesFreeze constructor.
            RDAHSPRFeesFreeze RDADB = new RDAHSPRFeesFreeze();
            RDADB.Item.FreezeID = FreezeID;

            DbParamters myParam = RDADB.SQLParamters(DbParamtersEnum.Delete);
            // The delete also runs through DataTable, and the result is discarded.
            DataTable DT = DAccess.DataTable(myParam);
            Dispose();
        }

        /// <summary>
        /// 费用账务冻结-获取记录集
        /// </summary>
        /// <param name="Item">对象，包括查询条件</param>
        /// <returns>DataTable:返回一个表</returns>
        public DataTable HSPR_FeesFreeze_Filter(ref TbHSPRFeesFreeze Item)
        {
            // The same item that describes a row also carries the query condition for Filter.
            RDAHSPRFeesFreeze RDADB = new RDAHSPRFeesFreeze();
            RDADB.Item = Item;
            DbParamters myParam = RDADB.SQLParamters(DbParamtersEnum.Filter);

            // The table is returned to the caller after Dispose, so it does not depend on the
            // instance staying open.
            DataTable DT = DAccess.DataTable(myParam);
            Dispose();
            return DT;
        }
        #region Private GetMaxNum
        /// <summary>
        /// 费用账务冻结-获取某个领域序号
        /// </summary>
        /// <param name="strSQL">传入的sql语句</param>
        /// <returns>long:返回该领域序号</returns>
        private Int64 HSPR_FeesFreeze_GetMaxNum(string strSQL)
        {
            // 0 is the fallback result when the query returns nothing usable.
            Int64 Num = 0;

            RDAHSPRFeesFreeze RDADB = new RDAHSPRFeesFreeze();
            //查询条件
            RDADB.Item.SQLEx = strSQL;

            // GetMaxNum is an operation of the RDA helper, so the exact query comes from that
            // helper rather than from this method.
            DbParamters myParam = RDADB.SQLParamters(DbParamtersEnum.GetMaxNum);

            //执行查询
            DataTable DT = DAccess.DataTable(myParam);

            //查询出结果处理
            if (DT.Rows.Count > 0)
            {
                // The value goes through ToString, so a DBNull becomes "" and Convert.ToInt64("")
                // throws; the empty catch then leaves Num at 0.
                try
                {
                    Num = Convert.ToInt64(DT.Rows[0][0].ToString());
                }
                catch { }
            }

            // Only the table is disposed here, not the instance; the calling insert runs its own
            // command on DAccess afterwards and calls Dispose itself.
            DT.Dispose();
            return Num;
        }

        #endregion
        #region 费用账务冻结表-分页
        /// <summary>
        /// 费用账务冻结-分页
        /// </summary>
        public DataTable HSPR_FeesFreeze_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Same paging pattern as the cut search pager, but over the freeze view keyed and
            // ordered by FreezeID.
            DataTable tbReturn = null;

            string viewname = "view_HSPR_FeesFreeze_Filter"; string fleldnames = "*";
            string indexfield = "FreezeID"; int DataOrder = 0;

            string Condition = "";
            string orderField = "FreezeID"; int orderOrder = 0;

            // Leading space separates the caller's fragment; an empty SQLEx leaves " " as the
            // condition.
            Condition = " ";
            Condition += SQLEx;

            // Counts is given before pageCount, matching the order GetProcCutPages takes its out
            // arguments.
            tbReturn = GetProcCutPages(
                   out Counts,
                   out pageCount,
                   viewname,
                   fleldnames,
                   PageSize,
                   PageNo,
                   indexfield,
                   DataOrder,
                   Condition,
                   orderField,
                   orderOrder
                );
            return tbReturn;
        }
        #endregion
        #endregion
        #region 收费冻结服务-签订合同类型费用
        /// <summary>
        /// 收费冻结服务-签订合同类型费用-冻结
        /// </summary>
        public void HSPR_FeesFreeze_InFreeze(int CommID, long FreezeID, long FeesID, string FrzUserCode, string FrzReason)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesFreeze_InFreeze";
            // Freeze and unfreeze take the same shape of arguments; only the user and reason names
            // and the procedure differ.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@CommID,@FreezeID,@FeesID,@FrzUserCode,@FrzReason";


            myParam.Add("CommID", CommID, SqlDbType.Int);
            // long keys are declared BigInt and the int community ID Int, matching the C#
            // parameter types.
            myParam.Add("FreezeID", FreezeID, SqlDbType.BigInt);
            myParam.Add("FeesID", FeesID, SqlDbType.BigInt);
            myParam.Add("FrzUserCode", FrzUserCode, 20);
            // The reason is declared with size 100 and the user code with size 20.
            myParam.Add("FrzReason", FrzReason, 100);



            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }

        /// <summary>
        /// 收费冻结服务-签订合同类型费用-解冻
        /// </summary>
        public void HSPR_FeesFreeze_UnFreeze(int CommID, long FreezeID, long FeesID, string UnFrzUserCode, string UnFrzReason)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesFreeze_UnFreeze";
            // Mirror of InFreeze using the unfreeze user and reason.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@CommID,@FreezeID,@FeesID,@UnFrzUserCode,@UnFrzReason";


            myParam.Add("CommID", CommID, SqlDbType.Int);
            myParam.Add("FreezeID", FreezeID, SqlDbType.BigInt);
            myParam.Add("FeesID", FeesID, SqlDbType.BigInt);
            myParam.Add("UnFrzUserCode", UnFrzUserCode, 20);
            myParam.Add("UnFrzReason", UnFrzReason, 100);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }
        #endregion
        #region 费用单据

        #region 基本单据

        #region 费用单据
        /// <summary>
        /// 费用单据-插入新记录
        /// </summary>
        /// <param name="Item">对象</param>
        public Int64 HSPR_FeesReceipts_Base_Insert(ref TbHSPRFeesReceipts Item)
        {
            // The new ReceID is looked up within the receipt's community, so CommID has to be set
            // on the item before this call.
            Item.ReceID = HSPR_FeesReceipts_GetMaxNum(Item.CommID, "");

            RDAHSPRFeesReceipts RDADB = new RDAHSPRFeesReceipts();
            RDADB.Item = Item;

            // Unlike the freeze insert, this one runs through Excute, since no result table is
            // wanted.
            DbParamters myParam = RDADB.SQLParamters(DbParamtersEnum.Insert);
            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
            // The returned key is the value chosen by GetMaxNum before the insert, not one read
            // back from the database.
            return Item.ReceID;
        }

        /// <summary>
        /// 费用单据-更新记录
        /// </summary>
        /// <param name="Item">对象</param>
        public void HSPR_FeesReceipts_Base_Update(ref TbHSPRFeesReceipts Item)
        {
            // Update passes the whole item, so fields the caller left at defaults are sent as
            // well.
            RDAHSPRFeesReceipts RDADB = new RDAHSPRFeesReceipts();
            RDADB.Item = Item;
            DbParamters myParam = RDADB.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(myParam);
            Dispose();
        }

        /// <summary>
        /// 费用单据-删除某条记录
        /// </summary>
        /// <param name="ReceID">表主键</param>
        public void HSPR_FeesReceipts_Base_Delete(Int64 ReceID)
        {
            // Only the key is set; the helper builds the delete from ReceID alone.
            RDAHSPRFeesReceipts RDADB = new RDAHSPRFeesReceipts();
            RDADB.Item.ReceID = ReceID;

            DbParamters myParam = RDADB.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(myParam);
            Dispose();
        }

        /// <summary>
        /// 费用单据-获取记录集
        /// </summary>
        /// <param name="Item">对象，包括查询条件</param>
        /// <returns>DataTable:返回一个表</returns>
        public DataTable HSPR_FeesReceipts_Base_Filter(ref TbHSPRFeesReceipts Item)
        {
            // The item doubles as the filter description for this query.
            RDAHSPRFeesReceipts RDADB = new RDAHSPRFeesReceipts();
            RDADB.Item = Item;
            DbParamters myParam = RDADB.SQLParamters(DbParamtersEnum.Filter);

            DataTable DT = DAccess.DataTable(myParam);
            Dispose();
            return DT;
        }
        #region Private GetMaxNum
        /// <summary>
        /// 费用单据-获取某个领域序号
        /// </summary>
        /// <param name="strSQL">传入的sql语句</param>
        /// <returns>long:返回该领域序号</returns>
        private Int64 HSPR_FeesReceipts_GetMaxNum(Int32 CommID, string strSQL)
        {
            // 0 is returned when the query yields no row or an unreadable value.
            Int64 Num = 0;

            RDAHSPRFeesReceipts RDADB = new RDAHSPRFeesReceipts();
            //查询条件
            RDADB.Item.CommID = CommID;
            RDADB.Item.SQLEx = strSQL;

            DbParamters myParam = RDADB.SQLParamters(DbParamtersEnum.GetMaxNum);

            //执行查询
            DataTable DT = DAccess.DataTable(myParam);

            //查询出结果处理
            if (DT.Rows.Count > 0)
            {
                try
                {
                    // A DBNull or non-numeric first cell throws inside Convert.ToInt64 and is
                    // swallowed, leaving 0.
                    Num = Convert.ToInt64(DT.Rows[0][0].ToString());
                }
                catch { }
            }

            // Instance Dispose is left to the insert that follows, so DAccess remains in use for
            // it.
            DT.Dispose();
            return Num;
        }
        #endregion
        #region 费用单据-分页
        /// <summary>
        /// Pages through the receipts view keyed by ReceID, with the same leading-space condition
        /// building as the other pagers.
        /// </summary>
        public DataTable HSPR_FeesReceipts_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tbReturn = null;
            string viewname = "view_HSPR_FeesReceipts_Filter"; string fleldnames = "*";
            // DataOrder is 1 here, while the other two pagers in this class pass 0.
            string indexfield = "ReceID"; int DataOrder = 1;

            string Condition = "";
            string orderField = "ReceID"; int orderOrder = 0;

            Condition = " ";
            Condition += SQLEx;

            // Counts comes before pageCount in this call, as in the other pagers.
            tbReturn = GetProcCutPages(
                   out Counts,
                   out pageCount,
                   viewname,
                   fleldnames,
                   PageSize,
                   PageNo,
                   indexfield,
                   DataOrder,
                   Condition,
                   orderField,
                   orderOrder
                );
            return tbReturn;
        }
        #endregion
        #endregion
        #endregion
        /// <summary>
        /// 费用单据-更新打印次数
        /// </summary>
        public void HSPR_FeesReceipts_UpdateTimes(Int64 ReceID, string UserCode)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_UpdateTimes";
            // Each call sends only the receipt key and user code; the procedure decides how the
            // print count changes.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID,@UserCode";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            // UserCode is declared NVarChar with no size, unlike the sized user-code parameters
            // elsewhere in this class.
            myParam.Add("UserCode", UserCode, SqlDbType.NVarChar);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }

        /// <summary>
        /// 费用单据-收费月份修改
        /// </summary>
        public void HSPR_FeesReceipts_UpdateDate(Int64 ReceID, string BillsDate, string UserCode)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_UpdateDate";
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID,@BillsDate,@UserCode";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            // The new month arrives as a string declared DateTime.
            myParam.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            myParam.Add("UserCode", UserCode, 20);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }

        /// <summary>
        /// 费用单据-收费月份修改-检查新账期是否是最大帐期
        /// </summary>
        public string HSPR_FeesReceipts_CheckUpdateDate(Int64 ReceID, string NewBillsDate)
        {
            //返回值
            string outResult = "";

            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_CheckUpdateDate";
            // This check is meant to run before UpdateDate; it only reports a message and changes
            // nothing on its own.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID,@NewBillsDate";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            myParam.Add("NewBillsDate", NewBillsDate, SqlDbType.DateTime);


            // The steps go in a fixed order: PrepareCall loads the parameters,
            // RegisterOutParameter adds @ErrorMsg (up to 200 characters), DataTable() with no
            // argument runs the prepared call, and only after that can GetString read the output.
            DAccess.PrepareCall(myParam);
            DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
            //执行数据查询，返回需要的数据表
            DataTable Result = DAccess.DataTable();

            // The output is registered as "@ErrorMsg" but read back as "ErrorMsg"; the text is
            // returned as is and this method does not interpret it.
            outResult = DAccess.GetString("ErrorMsg");

            //关闭数据库连接池
            Dispose();
            return outResult;
        }

        /// <summary>
        /// 费用单据-更改收费方式
        /// </summary>
        public void HSPR_FeesReceipts_UpdateChargeMode(Int64 ReceID, string ChargeMode, string UserCode)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_UpdateChargeMode";
            // Sends the new charge mode with size 20 alongside the receipt key and user.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID,@ChargeMode,@UserCode";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            myParam.Add("ChargeMode", ChargeMode, 20);
            myParam.Add("UserCode", UserCode, 20);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }

        /// <summary>
        /// 费用单据-更改收费方式-检查是否已经批量生成银行票据
        /// </summary>
        public string HSPR_FeesReceipts_CheckChargeMode(Int64 ReceID)
        {
            //返回值
            string outResult = "";

            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_CheckChargeMode";
            // Companion check for UpdateChargeMode; it returns the @ErrorMsg text in the same way
            // as CheckUpdateDate.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);


            // PrepareCall, then RegisterOutParameter, then DataTable(), then GetString, in the
            // same order as the other check methods.
            DAccess.PrepareCall(myParam);
            DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
            //执行数据查询，返回需要的数据表
            DataTable Result = DAccess.DataTable();

            outResult = DAccess.GetString("ErrorMsg");

            //关闭数据库连接池
            Dispose();
            return outResult;
        }

        /// <summary>
        /// 费用单据-更改责任对象
        /// </summary>
        public void HSPR_FeesReceipts_UpdateUseRep(Int64 ReceID, Int64 UseRepID)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_UpdateUseRep";
            // Both the receipt key and the new UseRepID are declared BigInt.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID,@UseRepID";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            myParam.Add("UseRepID", UseRepID, SqlDbType.BigInt);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }
        /// <summary>
        /// 费用单据-重算票据段中的冲正票据
        /// </summary>
        public void HSPR_FeesReceipts_UpdateBillsSign(Int32 CommID, Int64 ReceID, Int64 BillTypeID, string BillsSign)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_UpdateBillsSign";
            // CommID and BillTypeID are sent together with the receipt key and the BillsSign text
            // (size 20).
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@CommID,@ReceID,@BillTypeID,@BillsSign";


            myParam.Add("CommID", CommID, SqlDbType.Int);
            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            myParam.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            myParam.Add("BillsSign", BillsSign, 20);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }
        /// <summary>
        /// 费用单据-冲正收费-检查是否已经被冲正过
        /// </summary>
        public string HSPR_FeesReceipts_CheckRefer(Int64 ReceID)
        {
            //返回值
            string outResult = "";

            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_CheckRefer";
            // Returns the procedure's @ErrorMsg output unchanged; it does not change the receipt.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);


            // The output parameter is registered after the inputs are prepared and read only after
            // DataTable() has executed.
            DAccess.PrepareCall(myParam);
            DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
            //执行数据查询，返回需要的数据表
            DataTable Result = DAccess.DataTable();

            outResult = DAccess.GetString("ErrorMsg");

            //关闭数据库连接池
            Dispose();
            return outResult;
        }
        /// <summary>
        /// 费用单据-对费用对冲-判断冲争失败原因
        /// </summary>
        public string HSPR_FeesReceipts_CheckRepeal(Int64 ReceID)
        {
            //返回值
            string outResult = "";

            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_CheckRepeal";
            // Same output-message pattern as CheckRefer, using the repeal check procedure.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);


            // Register before executing and read after, as in the other check methods.
            DAccess.PrepareCall(myParam);
            DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
            //执行数据查询，返回需要的数据表
            DataTable Result = DAccess.DataTable();

            outResult = DAccess.GetString("ErrorMsg");

            //关闭数据库连接池
            Dispose();
            return outResult;
        }

        /// <summary>
        /// 费用单据-进行费用对冲
        /// </summary>
        public void HSPR_FeesReceipts_Repeal(Int64 ReceID)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_Repeal";
            // Runs the repeal for one receipt key; CheckRepeal exists alongside it to read a
            // failure message.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }
        /// <summary>
        /// 收费作废或审核或恢复服务-费用对冲处理
        /// </summary>
        public void HSPR_RepealFeesReceiveReceiptsAll_InsUpdate(int CommID, string UserCode, string LoginRoles, int IsCancel, int IsAudit, int IsRestore)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_RepealFeesReceiveReceiptsAll_InsUpdate";
            // Three int flags choose the mode in one call, so the caller sets IsCancel, IsAudit
            // and IsRestore together for each run.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@CommID,@UserCode,@LoginRoles,@IsCancel,@IsAudit,@IsRestore";


            myParam.Add("CommID", CommID, SqlDbType.Int);
            // UserCode and LoginRoles are declared VarChar without a size, unlike the sized text
            // parameters elsewhere.
            myParam.Add("UserCode", UserCode, SqlDbType.VarChar);
            myParam.Add("LoginRoles", LoginRoles, SqlDbType.VarChar);
            // The flags are declared Int here, while UpdateRefer declares its IsRestore flag as
            // SmallInt.
            myParam.Add("IsCancel", IsCancel, SqlDbType.Int);
            myParam.Add("IsAudit", IsAudit, SqlDbType.Int);
            myParam.Add("IsRestore", IsRestore, SqlDbType.Int);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }
        /// <summary>
        /// 费用单据-删除退款单
        /// </summary>
        public void HSPR_FeesReceipts_RefundDelete(Int64 ReceID)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_RefundDelete";
            // Deletes one refund receipt by key; nothing is returned.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);


            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }

        /// <summary>
        /// 费用单据-退款单冲正-去检查是否已被冲正
        /// </summary>
        public Boolean HSPR_FeesReceipts_CheckRefundRepeal(Int64 ReceID)
        {
            //返回值
            Boolean outResult = false; ;

            // Starts at 0, so a missing row or an unreadable value makes the method return false.
            int checkResult = 0;

            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_CheckRefundRepeal";
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);

            DataTable DT = DAccess.DataTable(myParam);
            if (DT.Rows.Count > 0)
            {
                try
                {
                    // A DBNull or non-numeric first cell throws and is swallowed, leaving
                    // checkResult at its default.
                    checkResult = Convert.ToInt32(DT.Rows[0][0].ToString());
                }
                catch { }
            }
            DT.Dispose();

            //关闭数据库连接池
            Dispose();

            // Only an exact 1 gives true; for example, a result of 0 or 2, or no row at all, gives
            // false.
            if (checkResult == 1)
            {
                outResult = true;
            }
            else
            {
                outResult = false;
            }

            //返回值
            return outResult;
        }
        /// <summary>
        /// 费用单据-获取当前登录账号录入的最后一个票据号码
        /// </summary>
        public string HSPR_FeesReceipts_GetLastBillsSign(Int32 CommID)
        {
            //返回值
            string outResult = "";

            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_GetLastBillsSign";
            // Takes only CommID; the per-user variant below adds UserCode.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@CommID";


            myParam.Add("CommID", CommID, SqlDbType.Int);

            // An empty table leaves the result as ""; a DBNull first cell also becomes "" through
            // ToString.
            DataTable DT = DAccess.DataTable(myParam);
            if (DT.Rows.Count > 0)
            {
                outResult = DT.Rows[0][0].ToString();
            }
            // The table is disposed before the instance's own Dispose, and only the extracted
            // string is returned.
            DT.Dispose();

            //关闭数据库连接池
            Dispose();

            //返回值
            return outResult;
        }
        /// <summary>
        /// 费用单据-获取当前登录账号录入的最后一个票据号码
        /// </summary>
        public string HSPR_FeesReceipts_GetLastUserBillsSign(Int32 CommID, string UserCode)
        {
            //返回值
            string outResult = "";

            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_GetLastUserBillsSign";
            // Same lookup as GetLastBillsSign, narrowed by UserCode (size 20).
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@CommID,@UserCode";


            myParam.Add("CommID", CommID, SqlDbType.Int);
            myParam.Add("UserCode", UserCode, 20);

            // With no rows the method returns "", which callers cannot tell apart from a stored
            // empty value.
            DataTable DT = DAccess.DataTable(myParam);
            if (DT.Rows.Count > 0)
            {
                outResult = DT.Rows[0][0].ToString();
            }
            DT.Dispose();

            //关闭数据库连接池
            Dispose();

            //返回值
            return outResult;
        }

        /// <summary>
        /// 费用单据-检查是否作收入审核
        /// </summary>
        public Boolean HSPR_FeesReceipts_IsCheck(Int64 ReceID)
        {
            //返回值
            Boolean outResult = false; ;

            // Defaults to 1, the reverse of CheckRefundRepeal, so a missing row or an unreadable
            // value makes this method return true.
            int checkResult = 1;

            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_IsCheck";
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID";


            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);

            DataTable DT = DAccess.DataTable(myParam);
            if (DT.Rows.Count > 0)
            {
                try
                {
                    // A conversion failure is swallowed and keeps the default of 1.
                    checkResult = Convert.ToInt32(DT.Rows[0][0].ToString());
                }
                catch { }
            }
            DT.Dispose();

            //关闭数据库连接池
            Dispose();

            // Only 1 maps to true; any other readable number gives false.
            if (checkResult == 1)
            {
                outResult = true;
            }
            else
            {
                outResult = false;
            }

            //返回值
            return outResult;
        }

        /// <summary>
        /// 费用单据-自动录收款账
        /// </summary>
        public Int64 HSPR_FeesReceipts_InsertAuto(Int32 CommID, Int64 CustID, Int64 RoomID,
            string BillsSign, Int32 PrintTimes, string BillsDate, string UserCode, string ChargeMode,
            Int32 AccountWay, string ReceMemo, decimal PerSurplus, decimal SurplusAmount, decimal PrecAmount,
            decimal PaidAmount, Int32 IsDelete, Int64 UseRepID, string InvoiceBill, string InvoiceUnit,
            string RemitterUnit, string BankName, string BankAccount, string ChequeBill,
            Int32 RenderType, Int64 RenderCustID, string RenderCustName, string ReceCode, Int64 BillTypeID,
            string SQLEx1, string SQLEx2, string SQLEx3, string SQLEx4, string SQLEx5)
        {

            //返回值
            Int64 outResult = 0;

            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_InsertAuto";
            // Unlike the RDA-based insert, this one lets the procedure produce the new key, which
            // comes back as an output parameter.
            myParam.CommandType = CommandType.StoredProcedure;

            // 32 input names in the same order as the Add calls below; @ReceID is not listed here
            // because it is registered separately as output.
            myParam.ProcParamters = "@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@RenderCustName,@ReceCode,@BillTypeID,@SQLEx1,@SQLEx2,@SQLEx3,@SQLEx4,@SQLEx5";


            myParam.Add("CommID", CommID, SqlDbType.Int);
            myParam.Add("CustID", CustID, SqlDbType.BigInt);
            myParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            myParam.Add("BillsSign", BillsSign, 20);
            myParam.Add("PrintTimes", PrintTimes, SqlDbType.Int);
            myParam.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            myParam.Add("UserCode", UserCode, 20);
            myParam.Add("ChargeMode", ChargeMode, 20);
            // Int32 values for AccountWay, IsDelete and RenderType are declared SmallInt, so they
            // have to fit that smaller range when the command runs.
            myParam.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            myParam.Add("ReceMemo", ReceMemo, 500);
            // The four amounts are declared Decimal with no precision or scale given here.
            myParam.Add("PerSurplus", PerSurplus, SqlDbType.Decimal);
            myParam.Add("SurplusAmount", SurplusAmount, SqlDbType.Decimal);
            myParam.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            myParam.Add("PaidAmount", PaidAmount, SqlDbType.Decimal);
            myParam.Add("IsDelete", IsDelete, SqlDbType.SmallInt);
            myParam.Add("UseRepID", UseRepID, SqlDbType.BigInt);
            myParam.Add("InvoiceBill", InvoiceBill, 20);
            myParam.Add("InvoiceUnit", InvoiceUnit, 100);
            myParam.Add("RemitterUnit", RemitterUnit, 100);
            myParam.Add("BankName", BankName, 50);
            myParam.Add("BankAccount", BankAccount, 30);
            myParam.Add("ChequeBill", ChequeBill, 30);
            myParam.Add("RenderType", RenderType, SqlDbType.SmallInt);
            myParam.Add("RenderCustID", RenderCustID, SqlDbType.BigInt);
            myParam.Add("RenderCustName", RenderCustName, 50);
            // ReceCode is a string declared UniqueIdentifier, so it is expected to hold GUID text.
            myParam.Add("ReceCode", ReceCode, SqlDbType.UniqueIdentifier);
            myParam.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            // The five SQLEx texts are each declared with size 4000.
            myParam.Add("SQLEx1", SQLEx1, 4000);
            myParam.Add("SQLEx2", SQLEx2, 4000);
            myParam.Add("SQLEx3", SQLEx3, 4000);
            myParam.Add("SQLEx4", SQLEx4, 4000);
            myParam.Add("SQLEx5", SQLEx5, 4000);


            // PrepareCall loads the inputs, RegisterOutParameter adds @ReceID as BigInt (size 0),
            // and DataTable() executes the call.
            DAccess.PrepareCall(myParam);
            DAccess.RegisterOutParameter("@ReceID", SqlDbType.BigInt, 0);
            //执行数据查询，返回需要的数据表
            DataTable Result = DAccess.DataTable();

            // The new key is read from the output after execution and returned; the result table
            // itself is not used.
            outResult = DAccess.GetInt64("ReceID");

            //关闭数据库连接池
            Dispose();
            return outResult;
        }

        /// <summary>
        /// 费用单据-收费冲正
        /// </summary>
        public void HSPR_FeesReceipts_UpdateRefer(Int64 ReceID, Int32 IsRefer, string ReferReason, string ReferUserCode, string ReferDate, Int32 IsRestore)
        {
            //打开数据库连接池
            DbParamters myParam = new DbParamters();
            //设置查询使用的sql语句
            myParam.CommandText = "Proc_HSPR_FeesReceipts_UpdateRefer";
            // One call carries the reversal flag, reason, user, date and IsRestore together.
            myParam.CommandType = CommandType.StoredProcedure;

            myParam.ProcParamters = "@ReceID,@IsRefer,@ReferReason,@ReferUserCode,@ReferDate,@IsRestore";

            myParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            // IsRefer and IsRestore are Int32 in C# but declared SmallInt here.
            myParam.Add("IsRefer", IsRefer, SqlDbType.SmallInt);
            myParam.Add("ReferReason", ReferReason, 200);
            myParam.Add("ReferUserCode", ReferUserCode, 20);
            // ReferDate arrives as a string declared DateTime, like the other date parameters in
            // this class.
            myParam.Add("ReferDate", ReferDate, SqlDbType.DateTime);
            myParam.Add("IsRestore", IsRestore, SqlDbType.SmallInt);

            //执行数据查询，返回需要的数据表
            DAccess.Excute(myParam);

            //关闭数据库连接池
            Dispose();
        }
        #endregion
    }
}
