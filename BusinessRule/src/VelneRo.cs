/*
 * Serves the hostel screens with dormitory fees, bed and room records, discipline records, live-in
 * and move-out reasons and bank payment details, all by running database commands. One-off
 * operations build a DbParamters for a named stored procedure and run it through DAccess, either
 * reading a DataTable or calling Excute. Record maintenance instead hands a Tb* item to its RDA*
 * component and asks SQLParamters for the Insert, Update, Delete, Filter, GetMaxNum or GetSNum
 * command. Paged lists pass a view or table name, key, sort column and caller-built where text to
 * GetProcCutPages. Bed type, bed, discipline type and discipline inserts first fetch an ID through
 * a private GetMaxNum helper and write it onto the ref item, while the two reason inserts take
 * their code from the caller. Public methods other than the pagers call this.Dispose() after their
 * command returns; the pagers and the private helpers do not.
 */
#region 公用引用块

using System;
using System.Data;
using Microsoft.VisualBasic;
using DBComTables.Hostel;
using RuleDataAchieve;
using RuleDataAchieve.Hostel;
using KernelDev.DataAccess;

#endregion

namespace BusinessRule
{
    /// <summary>
    /// 类名：VelneRo
    /// 描述：业务调用层
    /// </summary>
    public partial class VelneRo
    {
        #region  有关费用清零SwapZero(宿舍)
        /// <summary>
        /// Passes the caller's SQLEx text, unchanged and unchecked, as the only parameter of
        /// Proc_Hostel_FeesSecCreSearch_TotalFilter and returns whatever table that procedure
        /// yields.
        /// </summary>
        public DataTable Hostel_FeesSecCreSearch_TotalFilter(string SQLEx)
        {
            // Direct procedure calls in this class share one shape: a fresh DbParamters, the
            // procedure name, CommandType.StoredProcedure, a comma-separated ProcParamters list of
            // @-names, then one Add per name in the same order. When a parameter is added or
            // removed, the list and the Add calls have to change together.
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_Hostel_FeesSecCreSearch_TotalFilter";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@SQLEx";
            mParameters.Add("SQLEx", SQLEx, 1000);

            // The table goes into a local first so that this.Dispose() can run on the instance
            // before the table is handed back. If the call throws, the exception leaves the method
            // and the Dispose line is never reached.
            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();
            return mtable;
        }

        #endregion

        #region  菜单过程模型:宿舍费用跨年度修改（FeesProfitLoss）
        /// <summary>
        /// 对宿舍床位跨年度选费用抓取的初始化
        /// </summary> 
        /// <param name="CommID">公司编号</param> 
        /// <param name="UserCode">操作员代码</param>
        /// <param name="CreYear">年度</param>
        /// <param name="CreMonth">月份</param>  
        public void Hostel_FeesProfitLoss_InsInit(int CommID,
                                                     string UserCode,
                                                     int CreYear,
                                                     int CreMonth)
        {
            // Runs Proc_Hostel_FeesProfitLoss_InsInit for one company, operator, year and month
            // and returns nothing. The other two methods in this region read
            // view_Hostel_FeesProfitLoss_Filter and Proc_Hostel_FeesProfitLoss_Filter instead.
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_Hostel_FeesProfitLoss_InsInit";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@CommID,@UserCode,@CreYear,@CreMonth";
            mParameters.Add("CommID", CommID, SqlDbType.Int);
            // UserCode goes in through the numeric-argument overload of Add, while the three
            // integers carry SqlDbType.Int. CreYear and CreMonth are forwarded with no range
            // check, so a month of 13 or 0 reaches the procedure unchanged.
            mParameters.Add("UserCode", UserCode, 20);
            mParameters.Add("CreYear", CreYear, SqlDbType.Int);
            mParameters.Add("CreMonth", CreMonth, SqlDbType.Int);

            // Excute is used here rather than DAccess.DataTable because nothing from this
            // procedure is read back.
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 过程模型:宿舍费用跨年度修改的分页
        /// </summary> 
        /// <param name="pageCount">分页数组信息</param> 
        /// <param name="Counts">数据总记录</param> 
        /// <param name="SQLEx">The SQL specific expression.</param>
        /// <param name="PageNo">页索引(数据起始位置)</param> 
        /// <param name="PageSize">每页行数</param> 
        public DataTable Hostel_FeesProfitLoss_CutPage(out int pageCount, 
                                                                                   out int Counts, 
                                                                                   string SQLEx,
                                                                                   int PageNo, int PageSize)
        {
            // mtable starts null and is only set from GetProcCutPages, so the method returns
            // exactly what the paging helper produces, including null if that helper returns null.
            DataTable mtable = null;

            // The page source is a view rather than a base table. IID is both the key handed to
            // the pager and the sort column. With mOrder at 0 the order is not descending.
            string mTableName = "view_Hostel_FeesProfitLoss_Filter";        //表的名称
            string mFldName = "*";        // * 代表整个表 
            string mPKey = "IID";        //主键 
            int mOrder = 0;         //是否排序 , 非 0 值则降序 
            string mStrWhere = "";        //条件语句 , 不要 where 
            string mSQLOrder = "IID";        //排序内容 , 不要 order by 
            int mFldSort = 0;        // 1 =联合排序 其他情况""


            // The where text starts empty, is reset to a single space, and then the caller's SQLEx
            // is appended. For example, SQLEx "A=1" becomes " A=1", so whatever GetProcCutPages
            // receives always begins with that space.
            mStrWhere = " ";
            mStrWhere = mStrWhere + SQLEx;

            //用存储过程分页
            mtable = GetProcCutPages(out Counts, out pageCount,
                                                       mTableName,
                                                       mFldName,
                                                       PageSize,
                                                       PageNo,
                                                       mPKey,
                                                       mOrder,
                                                       mStrWhere,
                                                       mSQLOrder,
                                                       mFldSort);
            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's own parameter order; keep that mapping when editing the
            // call. Because both are passed as out, they are assigned whenever the call returns
            // normally.
            return mtable;
        }

        /// <summary>
        /// 过程模型:宿舍费用跨年度修改的查询
        /// </summary>  
        /// <param name="SQLEx">The SQL specific expression.</param>
        public DataTable Hostel_FeesProfitLoss_Filter(string SQLEx)
        {
            // Uses the same single-SQLEx pattern as Hostel_FeesSecCreSearch_TotalFilter, but
            // against Proc_Hostel_FeesProfitLoss_Filter. It returns the whole unpaged result,
            // whereas Hostel_FeesProfitLoss_CutPage reads the view one page at a time.
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_Hostel_FeesProfitLoss_Filter";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@SQLEx";
            mParameters.Add("SQLEx", SQLEx, 1000);

            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();
            return mtable;
        }

        #endregion

        #region  对宿舍定制的查询

        /// <summary>
        /// 对宿舍定制的查询
        /// </summary>
        /// <param name="CommID">公司编号</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <returns></returns>
        public DataTable HSPR_CostStanSetting_RoomHostelFilter(int CommID, int BuildSNum)
        {
            // Both keys are sent as SqlDbType.Int; BuildSNum is an int here, while room and bed
            // IDs elsewhere in this class are Int64.
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_HSPR_CostStanSetting_RoomHostelFilter";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@CommID,@BuildSNum";
            mParameters.Add("CommID", CommID, SqlDbType.Int);
            mParameters.Add("BuildSNum", BuildSNum, SqlDbType.Int);

            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();
            return mtable;
        }

        #endregion

        #region  根据约定入住日期和实际住宿日期计算实际应缴费用
        /// <summary>
        /// Only packages the company, customer, room and two dates for
        /// Proc_Hostel_FeesExitCre_Calculate and returns its table; the fee arithmetic itself is
        /// not in this method.
        /// </summary>
        public DataTable Hostel_FeesExitCre_Calculate(int CommID,
                                                       Int64 CustID, Int64 RoomID,
                                                       string LiveDate, string ExitDate)
        {
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_Hostel_FeesExitCre_Calculate";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@CommID,@CustID,@RoomID,@LiveDate,@ExitDate";
            mParameters.Add("CommID", CommID, SqlDbType.Int);
            mParameters.Add("CustID", CustID, SqlDbType.BigInt);
            mParameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // LiveDate and ExitDate arrive as strings but are declared SqlDbType.DateTime, so the
            // caller's text has to be convertible to a date. No parsing happens here, and nothing
            // checks that ExitDate falls after LiveDate.
            mParameters.Add("LiveDate", LiveDate, SqlDbType.DateTime);
            mParameters.Add("ExitDate", ExitDate, SqlDbType.DateTime);

            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();
            return mtable;
        }
        #endregion

        #region   宿舍同住人（楼宇树）
        /// <summary>
        /// Reads Proc_Hostel_CustomerBedLive_TreeFilter for one company. RoomURLPage is added with
        /// 50 as its numeric argument, and LiveType is forwarded as an int with no validation in
        /// this method.
        /// </summary>
        public DataTable Hostel_CustomerBedLive_TreeFilter(int CommID, string RoomURLPage, int LiveType)
        {
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_Hostel_CustomerBedLive_TreeFilter";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@CommID,@RoomURLPage,@LiveType";
            mParameters.Add("CommID", CommID, SqlDbType.Int);
            mParameters.Add("RoomURLPage", RoomURLPage, 50);
            mParameters.Add("LiveType", LiveType, SqlDbType.Int);
            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();
            return mtable;
        }

        /// <summary>
        /// 过程模型:具体宿舍床位住宿中客户分页
        /// </summary>    
        public DataTable Hostel_Customer_BedLive_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_Hostel_Customer_BedLiveFilter with CustID as both key and sort column.
            // The where text and argument order are built exactly as in
            // Hostel_FeesProfitLoss_CutPage.
            DataTable mtable = null;

            string mTableName = "view_Hostel_Customer_BedLiveFilter";        //表的名称
            string mFldName = "*";        // * 代表整个表 
            string mPKey = "CustID";        //主键 
            int mOrder = 0;         //是否排序 , 非 0 值则降序 
            string mStrWhere = "";        //条件语句 , 不要 where 
            string mSQLOrder = "CustID";        //排序内容 , 不要 order by 
            int mFldSort = 0;        // 1 =联合排序 其他情况""

            mStrWhere = " ";
            // For SQLEx of n characters the where text passed down is n+1 characters long, the
            // extra one being the leading space.
            mStrWhere = mStrWhere + SQLEx;

            //用存储过程分页
            mtable = GetProcCutPages(out Counts, out pageCount,
                                                       mTableName,
                                                       mFldName,
                                                       PageSize,
                                                       PageNo,
                                                       mPKey,
                                                       mOrder,
                                                       mStrWhere,
                                                       mSQLOrder,
                                                       mFldSort);
            return mtable;
        }

        /// <summary>
        /// 过程模型:宿舍床位住宿历史客户分页
        /// </summary>    
        public DataTable Hostel_Customer_BedLiveHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Identical to Hostel_Customer_BedLive_CutPage apart from the source,
            // view_Hostel_Customer_BedLiveHisFilter. Both page on CustID, so a change to one
            // usually needs checking in the other.
            DataTable mtable = null;

            string mTableName = "view_Hostel_Customer_BedLiveHisFilter";        //表的名称
            string mFldName = "*";        // * 代表整个表 
            string mPKey = "CustID";        //主键 
            int mOrder = 0;         //是否排序 , 非 0 值则降序 
            string mStrWhere = "";        //条件语句 , 不要 where 
            string mSQLOrder = "CustID";        //排序内容 , 不要 order by 
            int mFldSort = 0;        // 1 =联合排序 其他情况""

            mStrWhere = " ";
            mStrWhere = mStrWhere + SQLEx;

            //用存储过程分页
            mtable = GetProcCutPages(out Counts, out pageCount,
                                                       mTableName,
                                                       mFldName,
                                                       PageSize,
                                                       PageNo,
                                                       mPKey,
                                                       mOrder,
                                                       mStrWhere,
                                                       mSQLOrder,
                                                       mFldSort);
            return mtable;
        }
        #endregion

        #region   有关处理宿舍住宿生在银行的缴费记录
        /// <summary>
        /// Runs Proc_Hostel_BankSurrDetail_InsUpdate for one SurrID under a company and operator.
        /// No result reaches the caller; rows for that detail are read through
        /// Hostel_BankSurrDetail_Filter.
        /// </summary>
        public void Hostel_BankSurrDetail_InsUpdate(int CommID, string UserCode, Int64 SurrID)
        {
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_Hostel_BankSurrDetail_InsUpdate";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@CommID,@UserCode,@SurrID";
            mParameters.Add("CommID", CommID, SqlDbType.Int);
            mParameters.Add("UserCode", UserCode, 20);
            mParameters.Add("SurrID", SurrID, SqlDbType.BigInt);

            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// Forwards caller-built SQLEx text to Proc_Hostel_BankSurrDetail_Filter and returns the
        /// resulting table unpaged.
        /// </summary>
        public DataTable Hostel_BankSurrDetail_Filter(string SQLEx)
        {
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_Hostel_BankSurrDetail_Filter";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@SQLEx";
            mParameters.Add("SQLEx", SQLEx, 1000);

            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();
            return mtable;
        }

        /// <summary>
        /// 过程模型:过程模型:银行托收的缴费明细处理校验
        /// </summary>  
        public string Hostel_BankSurrDetail_DealCheck(Int64 SurrID, int CommID, string RoomSign, string BedSign, string CustName, decimal ActPaidAmount, string ReturnCode, string ErrMsg)
        {
            // mStr stays "" unless the procedure returns at least one row. The result is the first
            // column of the first row as text; extra rows and columns are ignored, and a no-row
            // result yields "".
            string mStr = "";

            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_Hostel_BankSurrDetail_DealCheck";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@SurrID,@CommID,@RoomSign,@BedSign,@CustName,@ActPaidAmount,@ReturnCode,@ErrMsg";
            // These eight parameters match the first eight of Hostel_BankSurrDetail_Deal in name,
            // order and numeric argument; Deal only adds BankName, so edits to one list normally
            // apply to the other.
            mParameters.Add("SurrID", SurrID, SqlDbType.BigInt);
            mParameters.Add("CommID", CommID, SqlDbType.Int);
            mParameters.Add("RoomSign", RoomSign, 20);
            mParameters.Add("BedSign", BedSign, 20);
            mParameters.Add("CustName", CustName, 50);
            mParameters.Add("ActPaidAmount", ActPaidAmount, SqlDbType.Decimal);
            mParameters.Add("ReturnCode", ReturnCode, 10);
            mParameters.Add("ErrMsg", ErrMsg, 50);

            DataTable mDataTable;
            mDataTable = DAccess.DataTable(mParameters);
            if (mDataTable.Rows.Count > 0)
            {
                // Going through ToString means a DBNull cell gives an empty string instead of
                // throwing, and a numeric cell gives its text form.
                mStr = mDataTable.Rows[0][0].ToString();
            }
            // The table is disposed before the instance, since only the extracted string leaves
            // the method.
            mDataTable.Dispose();
            this.Dispose();
            return mStr;
        }

        /// <summary>
        /// 过程模型:过程模型:银行托收的缴费明细处理
        /// </summary>  
        public void Hostel_BankSurrDetail_Deal(Int64 SurrID, int CommID, string RoomSign, string BedSign, string CustName, decimal ActPaidAmount, string ReturnCode, string ErrMsg, string BankName)
        {
            // Sends the checker's eight values plus BankName to Proc_Hostel_BankSurrDetail_Deal.
            // It returns nothing, so of this pair only Hostel_BankSurrDetail_DealCheck gives the
            // caller a value.
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_Hostel_BankSurrDetail_Deal";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@SurrID,@CommID,@RoomSign,@BedSign,@CustName,@ActPaidAmount,@ReturnCode,@ErrMsg,@BankName";
            mParameters.Add("SurrID", SurrID, SqlDbType.BigInt);
            mParameters.Add("CommID", CommID, SqlDbType.Int);
            mParameters.Add("RoomSign", RoomSign, 20);
            mParameters.Add("BedSign", BedSign, 20);
            mParameters.Add("CustName", CustName, 50);
            mParameters.Add("ActPaidAmount", ActPaidAmount, SqlDbType.Decimal);
            mParameters.Add("ReturnCode", ReturnCode, 10);
            mParameters.Add("ErrMsg", ErrMsg, 50);
            mParameters.Add("BankName", BankName, 50);

            DAccess.Excute(mParameters);
            this.Dispose();
        }

        #endregion

        #region   宿舍床位类型-数据库记录直接访问
        /// <summary>
        /// 插入宿舍床位类型库记录表
        /// </summary> 
        public void HSPR_BedType_Insert(ref TbHSPRBedType Item)
        {
            //取得最大编码后自动加1 
            long mMaxCode = HSPR_BedType_GetMaxNum(Item.CommID, "");

            //取得用户编码 
            Item.BedTypeID = mMaxCode;

            //申明数据访问组件 操作宿舍床位类型表字段 

            RDAHSPRBedType DataItem = new RDAHSPRBedType();
            // BedTypeID on the caller's item was just set to the value from
            // HSPR_BedType_GetMaxNum, used as returned with no arithmetic in this method. Because
            // Item is passed by ref, the caller's object holds that ID after the call. If the
            // lookup found no row or an unconvertible cell, the ID set is 0.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍床位类型 新增 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Insert);
            // Excute gives nothing back, so any new-row information the caller needs comes from
            // the BedTypeID already written onto its Item.
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 更新宿舍床位类型记录表
        /// </summary> 
        public void HSPR_BedType_Update(ref TbHSPRBedType Item)
        {
            //申明数据访问组件 操作宿舍床位类型表字段 

            RDAHSPRBedType DataItem = new RDAHSPRBedType();
            // Unlike insert, no ID is fetched and Item is not touched; whatever BedTypeID and
            // other fields the caller set are handed to SQLParamters(Update) as they are.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍床位类型 修改 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 删除宿舍床位类型记录表中一条记录
        /// </summary> 
        public void HSPR_BedType_Delete(long BedTypeID)
        {
            RDAHSPRBedType DataItem = new RDAHSPRBedType();
            // Only BedTypeID is written on the new component's Item, so every other field keeps
            // its default. This line needs Item to exist straight after construction, because it
            // is written to without being assigned first.
            DataItem.Item.BedTypeID = BedTypeID;
            DbParamters mParameters;

            //宿舍床位类型 删除 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 筛选宿舍床位类型记录表记录
        /// </summary> 
        public DataTable HSPR_BedType_Filter(ref TbHSPRBedType Item)
        {
            //申明数据访问组件 操作宿舍床位类型表字段 

            RDAHSPRBedType DataItem = new RDAHSPRBedType();
            // Item is passed by ref but never reassigned here; its values are given to the
            // component, and the table from DAccess.DataTable goes back unchanged.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍床位类型 筛选 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();

            return mtable;
        }
        #endregion

        #region   宿舍床位类型-过程模型
        /// <summary>
        /// 过程模型:取得宿舍床位类型的最大编号
        /// </summary> 
        private long HSPR_BedType_GetMaxNum(int CommID, string strSQL)
        {
            // Starts at 0 and keeps that value when the query returns no rows or when the first
            // cell can't be converted, because the catch below is empty. For example, a cell of 42
            // gives 42, while a blank cell makes Convert.ToInt64 throw and leaves 0.
            long mstrNum = 0;
            RDAHSPRBedType DataItem = new RDAHSPRBedType();
            DataItem.Item.CommID = CommID;
            // HSPR_BedType_Insert passes an empty strSQL, so from that caller CommID is the only
            // value that varies in this lookup.
            DataItem.Item.SQLEx = strSQL;

            DbParamters mParameters = DataItem.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable mtable = DAccess.DataTable(mParameters);

            if (mtable.Rows.Count > 0)
            {
                try
                {
                    // Converting through ToString means a cell holding 42 as a number or as text
                    // gives the same 42, and a value beyond the long range throws and is swallowed
                    // like any other failure.
                    mstrNum = Convert.ToInt64(mtable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the table is disposed, not the instance: the calling insert still needs the
            // instance for its own Excute, which runs after this returns.
            mtable.Dispose();
            return mstrNum;
        }
        #endregion

        #region   宿舍床位-数据库记录直接访问
        /// <summary>
        /// 插入宿舍床位表
        /// </summary> 
        public void HSPR_Bed_Insert(ref TbHSPRBed Item)
        {
            //取得最大编码后自动加1 
            long mMaxCode = HSPR_Bed_GetMaxNum(Item.CommID, "");

            //取得编码 
            Item.BedID = mMaxCode;

            //申明数据访问组件 操作宿舍床位表字段 
            RDAHSPRBed DataItem = new RDAHSPRBed();
            // Mirrors HSPR_BedType_Insert. BedID comes from HSPR_Bed_GetMaxNum before the
            // component is built, reaches the caller through the ref parameter, and is 0 when the
            // lookup yields nothing usable.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍床位 新增 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 更新宿舍床位记录表
        /// </summary> 
        public void HSPR_Bed_Update(ref TbHSPRBed Item)
        {
            //申明数据访问组件 操作宿舍床位表字段 
            RDAHSPRBed DataItem = new RDAHSPRBed();
            // No ID is fetched; the BedID and other fields already on Item go to
            // SQLParamters(Update) as the caller left them.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍床位 修改 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 删除宿舍床位表中一条记录
        /// </summary> 
        public void HSPR_Bed_Delete(long BedID)
        {
            RDAHSPRBed DataItem = new RDAHSPRBed();
            // Only BedID is set on a fresh component's Item, so the Delete command is built with
            // every other field at its default.
            DataItem.Item.BedID = BedID;
            DbParamters mParameters;

            //宿舍床位 删除 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 筛选宿舍床位记录表记录
        /// </summary> 
        public DataTable HSPR_Bed_Filter(ref TbHSPRBed Item)
        {
            //申明数据访问组件 操作宿舍床位表字段 
            RDAHSPRBed DataItem = new RDAHSPRBed();
            // Item is read but not reassigned; the filter table is returned as DAccess.DataTable
            // produced it.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍床位 筛选 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();

            return mtable;
        }

        #endregion

        #region   宿舍床位定制表
        /// <summary>
        /// 过程模型:取得宿舍床位的最大编号
        /// </summary> 
        private long HSPR_Bed_GetMaxNum(int CommID, string strSQL)
        {
            // Follows the same conversion and fallback-to-0 rules as HSPR_BedType_GetMaxNum, but
            // through RDAHSPRBed. The two helpers share no code, so changing one leaves the other
            // as it was.
            long mstrNum = 0;
            RDAHSPRBed DataItem = new RDAHSPRBed();
            DataItem.Item.CommID = CommID;
            DataItem.Item.SQLEx = strSQL;

            DbParamters mParameters = DataItem.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable mtable = DAccess.DataTable(mParameters);

            if (mtable.Rows.Count > 0)
            {
                try
                {
                    mstrNum = Convert.ToInt64(mtable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            mtable.Dispose();
            return mstrNum;
        }

        /// <summary>
        /// 过程模型:楼宇树，具体房间的床位承租状态分页
        /// </summary>    
        public DataTable HSPR_Bed_CutPage(out int pageCount, out int Counts, string SQLEx,
                                                                     int PageNo, int PageSize)
        {
            // Pages view_HSPR_Bed_Filter keyed and sorted on BedSign, a different key from the IID
            // and CustID used by the other pagers. The where text is again a leading space plus
            // SQLEx.
            DataTable mtable = null;

            string mTableName = "view_HSPR_Bed_Filter";        //表的名称
            string mFldName = "*";        // * 代表整个表 
            string mPKey = "BedSign";        //主键 
            int mOrder = 0;         //是否排序 , 非 0 值则降序 
            string mStrWhere = "";        //条件语句 , 不要 where 
            string mSQLOrder = "BedSign";        //排序内容 , 不要 order by 
            int mFldSort = 0;        // 1 =联合排序 其他情况""

            mStrWhere = " ";
            mStrWhere = mStrWhere + SQLEx;

            //用存储过程分页
            mtable = GetProcCutPages(out Counts, out pageCount,
                                                       mTableName,
                                                       mFldName,
                                                       PageSize,
                                                       PageNo,
                                                       mPKey,
                                                       mOrder,
                                                       mStrWhere,
                                                       mSQLOrder,
                                                       mFldSort);
            return mtable;
        }
        #endregion

        #region   删除房间必须满足条件是该房间下无床位
        /// <summary>
        /// 过程模型:删除房间必须满足条件是该房间下无床位
        /// </summary>
        /// <returns>true-能被删除，false-不能删除</returns>
        public bool HSPR_Room_CheckDel_Bed(long RoomID)
        {
            // mBool starts true and becomes false on any returned row, so the answer depends only
            // on the row count: zero rows means the room can be deleted, one or more means it
            // cannot. Row contents are never read.
            bool mBool = true;

            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_HSPR_Room_CheckDel_Bed";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@RoomID";
            mParameters.Add("RoomID", RoomID, SqlDbType.BigInt);

            DataTable mDataTable;
            mDataTable = DAccess.DataTable(mParameters);
            if (mDataTable.Rows.Count > 0)
            {
                //只要读出数据表则证明有床位存在，只能删除床位级别
                mBool = false;
            }

            this.Dispose();
            return mBool;
        }

        #endregion

        #region  修改房间状态处理
        /// <summary>
        /// 过程模型:修改房间的床位承租方式引起的房间状态变化
        /// </summary>    
        public void HSPR_Bed_UpdateRoomState(int CommID,
                                           Int64 RoomID, int RoomState)
        {
            // Forwards the company, room and new RoomState to Proc_HSPR_Bed_UpdateRoomState;
            // RoomState is an int with no check on its value here.
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_HSPR_Bed_UpdateRoomState";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@CommID,@RoomID,@RoomState";
            mParameters.Add("CommID", CommID, SqlDbType.Int);
            mParameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            mParameters.Add("RoomState", RoomState, SqlDbType.Int);

            DAccess.Excute(mParameters);
            this.Dispose();
        }

        #endregion

        #region  楼宇树，楼宇批量生成床位

        /// <summary>
        /// 楼宇树，楼宇批量生成床位
        /// </summary>    
        public void HSPR_RoomBeds_BatchCre(int CommID, int BuildSNum, int UnitNum, int FloorNum,
                                                                       int PerFloorNum, string NamingPatterns, Int64 BedTypeID)
        {
            // The method is named HSPR_RoomBeds_BatchCre but calls Proc_HSPR_RoomBed_BatchCre,
            // without the s, so searching for one name will not find the other.
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_HSPR_RoomBed_BatchCre";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@CommID,@BuildSNum,@UnitNum,@FloorNum,@PerFloorNum,@NamingPatterns,@BedTypeID";
            mParameters.Add("CommID", CommID, SqlDbType.Int);
            mParameters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            mParameters.Add("UnitNum", UnitNum, SqlDbType.Int);
            mParameters.Add("FloorNum", FloorNum, SqlDbType.Int);
            mParameters.Add("PerFloorNum", PerFloorNum, SqlDbType.Int);
            // NamingPatterns is the only string and is added with 30 as its numeric argument.
            // UnitNum, FloorNum and PerFloorNum are ints with no bounds check, so zero or negative
            // counts reach the procedure unchanged.
            mParameters.Add("NamingPatterns", NamingPatterns, 30);
            mParameters.Add("BedTypeID", BedTypeID, SqlDbType.BigInt);

            DAccess.Excute(mParameters);

            this.Dispose();
        }

        #endregion

        #region  楼宇树，楼宇批量修改床位

        /// <summary>
        /// 楼宇树，楼宇批量修改床位
        /// </summary>    
        public void HSPR_Room_Bed_Statistics(int CommID, int RegionSNum, Int64 BedTypeID)
        {
            // As with BatchCre, the procedure name, Proc_HSPR_Room_BedStatistics, differs from the
            // method name. This call takes a RegionSNum rather than the building number used by
            // the batch creation.
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_HSPR_Room_BedStatistics";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@CommID,@RegionSNum,@BedTypeID";
            mParameters.Add("CommID", CommID, SqlDbType.Int);
            mParameters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            mParameters.Add("BedTypeID", BedTypeID, SqlDbType.BigInt);

            DAccess.Excute(mParameters);

            this.Dispose();
        }

        /// <summary>
        /// 过程模型:楼宇批量修改床位分页
        /// </summary>    
        public DataTable HSPR_RoomBed_Statistics_CutPage(out int pageCount, out int Counts, string SQLEx,
                                                                     int PageNo, int PageSize)
        {
            // Pages view_HSPR_RoomBed_Statistics_Filter on IID, following the same where-text and
            // argument mapping as the other pagers.
            DataTable mtable = null;

            string mTableName = "view_HSPR_RoomBed_Statistics_Filter";        //表的名称
            string mFldName = "*";        // * 代表整个表 
            string mPKey = "IID";        //主键 
            int mOrder = 0;         //是否排序 , 非 0 值则降序 
            string mStrWhere = "";        //条件语句 , 不要 where 
            string mSQLOrder = "IID";        //排序内容 , 不要 order by 
            int mFldSort = 0;        // 1 =联合排序 其他情况""

            mStrWhere = " ";
            mStrWhere = mStrWhere + SQLEx;

            //用存储过程分页
            mtable = GetProcCutPages(out Counts, out pageCount,
                                                       mTableName,
                                                       mFldName,
                                                       PageSize,
                                                       PageNo,
                                                       mPKey,
                                                       mOrder,
                                                       mStrWhere,
                                                       mSQLOrder,
                                                       mFldSort);
            return mtable;
        }

        /// <summary>
        /// 过程模型:楼宇批量修改床位查询
        /// </summary>  
        /// <param name="SQLEx">The SQL specific expression.</param>
        public DataTable HSPR_HSPR_RoomBed_Statistics_Filter(string SQLEx)
        {
            // The method name has a doubled HSPR_ prefix. It runs
            // Proc_HSPR_Room_Bed_Statistics_Filter, while the pager above reads
            // view_HSPR_RoomBed_Statistics_Filter, so the unpaged and paged results come from
            // different objects.
            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_HSPR_Room_Bed_Statistics_Filter";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@SQLEx";
            // SQLEx is added with SqlDbType.NVarChar here, instead of the numeric 1000 used by the
            // other SQLEx filters in this class.
            mParameters.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();
            return mtable;
        }
        #endregion

        #region   宿舍违纪类型-数据库记录直接访问
        /// <summary>
        /// 插入宿舍违纪类型表
        /// </summary> 
        public void Hostel_DisciplineType_Insert(ref TbHostelDisciplineType Item)
        {
            //取得最大编码后自动加1 
            long mMaxCode = Hostel_DisciplineType_GetMaxNum(Item.CommID, "");

            //取得用户编码 
            Item.DisID = mMaxCode;

            //申明数据访问组件 操作宿舍违纪类型字段 

            RDAHostelDisciplineType DataItem = new RDAHostelDisciplineType();
            // DisID was just set from Hostel_DisciplineType_GetMaxNum, used as returned, and
            // reaches the caller through the ref item. It is 0 when the lookup finds no row or an
            // unconvertible cell.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍违纪类型 新增 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 更新宿舍违纪类型定制表
        /// </summary> 
        public void Hostel_DisciplineType_Update(ref TbHostelDisciplineType Item)
        {
            //申明数据访问组件 操作宿舍违纪类型字段 

            RDAHostelDisciplineType DataItem = new RDAHostelDisciplineType();
            // No ID is fetched; the DisID already on Item identifies what the Update command
            // receives.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍违纪类型 修改 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 删除宿舍违纪类型表中一条记录
        /// </summary> 
        public void Hostel_DisciplineType_Delete(long DisID)
        {
            RDAHostelDisciplineType DataItem = new RDAHostelDisciplineType();
            // Only DisID is set on the fresh component's Item before the Delete command is built.
            DataItem.Item.DisID = DisID;
            DbParamters mParameters;

            //宿舍违纪类型 删除 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 筛选宿舍违纪类型定制表记录
        /// </summary> 
        public DataTable Hostel_DisciplineType_Filter(ref TbHostelDisciplineType Item)
        {
            //申明数据访问组件 操作宿舍违纪类型字段 

            RDAHostelDisciplineType DataItem = new RDAHostelDisciplineType();
            // Item is passed by ref but only read here; the filtered table goes back as produced.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍违纪类型 筛选 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();

            return mtable;
        }
        #endregion

        #region   宿舍违纪类型-过程模型
        /// <summary>
        /// 过程模型:取得宿舍违纪类型的最大编号
        /// </summary> 
        private long Hostel_DisciplineType_GetMaxNum(int CommID, string strSQL)
        {
            // Follows the same 0 fallback as the other GetMaxNum helpers: no rows, or a first cell
            // that Convert.ToInt64 rejects, leaves mstrNum at 0.
            long mstrNum = 0;
            RDAHostelDisciplineType DataItem = new RDAHostelDisciplineType();
            DataItem.Item.CommID = CommID;
            DataItem.Item.SQLEx = strSQL;

            DbParamters mParameters = DataItem.SQLParamters(DbParamtersEnum.GetMaxNum);
            // The component is asked for GetMaxNum with CommID and the empty SQLEx from
            // Hostel_DisciplineType_Insert.
            DataTable mtable = DAccess.DataTable(mParameters);

            if (mtable.Rows.Count > 0)
            {
                try
                {
                    mstrNum = Convert.ToInt64(mtable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            mtable.Dispose();
            return mstrNum;
        }

        #endregion

        #region   宿舍违纪-数据库记录直接访问
        /// <summary>
        /// 插入宿舍违纪表
        /// </summary> 
        public void Hostel_Discipline_Insert(ref TbHostelDiscipline Item)
        {
            //取得最大编码后自动加1 
            long mMaxCode = Hostel_Discipline_GetMaxNum(Item.CommID, "");

            //取得编码 
            Item.DisLID = mMaxCode;

            //申明数据访问组件 操作宿舍违纪表字段 
            RDAHostelDiscipline DataItem = new RDAHostelDiscipline();
            // DisLID is taken from Hostel_Discipline_GetMaxNum before the component is built and
            // is visible to the caller afterwards through the ref item.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍违纪 新增 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 更新宿舍违纪记录表
        /// </summary> 
        public void Hostel_Discipline_Update(ref TbHostelDiscipline Item)
        {
            //申明数据访问组件 操作宿舍违纪表字段 
            RDAHostelDiscipline DataItem = new RDAHostelDiscipline();
            // Update uses whatever DisLID and fields the caller left on Item; no lookup runs.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍违纪 修改 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 删除宿舍违纪表中一条记录
        /// </summary> 
        public void Hostel_Discipline_Delete(long DisLID)
        {
            RDAHostelDiscipline DataItem = new RDAHostelDiscipline();
            // Delete needs only DisLID; every other field on the new component's Item stays at its
            // default.
            DataItem.Item.DisLID = DisLID;
            DbParamters mParameters;

            //宿舍违纪 删除 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 筛选宿舍违纪记录表记录
        /// </summary> 
        public DataTable Hostel_Discipline_Filter(ref TbHostelDiscipline Item)
        {
            //申明数据访问组件 操作宿舍违纪表字段 
            RDAHostelDiscipline DataItem = new RDAHostelDiscipline();
            // Item is handed over unchanged; the returned table is the raw filter result.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍违纪 筛选 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();

            return mtable;
        }

        #endregion

        #region   宿舍违纪定制表
        /// <summary>
        /// 过程模型:取得宿舍违纪的最大编号
        /// </summary> 
        private long Hostel_Discipline_GetMaxNum(int CommID, string strSQL)
        {
            // Uses the same conversion and fallback rules as Hostel_DisciplineType_GetMaxNum,
            // through RDAHostelDiscipline and its own GetMaxNum command.
            long mstrNum = 0;
            RDAHostelDiscipline DataItem = new RDAHostelDiscipline();
            DataItem.Item.CommID = CommID;
            DataItem.Item.SQLEx = strSQL;

            DbParamters mParameters = DataItem.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable mtable = DAccess.DataTable(mParameters);

            if (mtable.Rows.Count > 0)
            {
                try
                {
                    mstrNum = Convert.ToInt64(mtable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // The table is disposed here, but the instance is not, because
            // Hostel_Discipline_Insert still runs its Excute afterwards.
            mtable.Dispose();
            return mstrNum;
        }

        /// <summary>
        /// 过程模型:宿舍违纪记录分页
        /// </summary>    
        public DataTable Hostel_Discipline_CutPage(out int pageCount, out int Counts, string SQLEx,
                                                                     int PageNo, int PageSize)
        {
            // Pages view_Hostel_Discipline_Filter with DisLID as key and sort column, so rows come
            // back in DisLID order within each page.
            DataTable mtable = null;

            string mTableName = "view_Hostel_Discipline_Filter";        //表的名称
            string mFldName = "*";        // * 代表整个表 
            string mPKey = "DisLID";        //主键 
            int mOrder = 0;         //是否排序 , 非 0 值则降序 
            string mStrWhere = "";        //条件语句 , 不要 where 
            string mSQLOrder = "DisLID";        //排序内容 , 不要 order by 
            int mFldSort = 0;        // 1 =联合排序 其他情况""

            mStrWhere = " ";
            mStrWhere = mStrWhere + SQLEx;

            //用存储过程分页
            mtable = GetProcCutPages(out Counts, out pageCount,
                                                       mTableName,
                                                       mFldName,
                                                       PageSize,
                                                       PageNo,
                                                       mPKey,
                                                       mOrder,
                                                       mStrWhere,
                                                       mSQLOrder,
                                                       mFldSort);
            return mtable;
        }
        #endregion

        #region   宿舍住宿原因-数据库记录直接访问
        /// <summary>
        /// 插入宿舍住宿原因表
        /// </summary> 
        public void Hostel_LiveReason_Insert(ref TbHostelLiveReason Item)
        {
            // Unlike the bed and discipline inserts, no ID lookup runs first: ReasonCode, the
            // string used as key by Delete and the pager, has to be on Item already.
            RDAHostelLiveReason DataItem = new RDAHostelLiveReason();
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍住宿原因 新增 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 更新宿舍住宿原因记录表
        /// </summary> 
        public void Hostel_LiveReason_Update(ref TbHostelLiveReason Item)
        {
            RDAHostelLiveReason DataItem = new RDAHostelLiveReason();
            // The caller's Item, including its ReasonCode, goes to the Update command as is.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍住宿原因 修改 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 删除宿舍住宿原因定制表中一条记录
        /// </summary> 
        public void Hostel_LiveReason_Delete(string ReasonCode)
        {
            RDAHostelLiveReason DataItem = new RDAHostelLiveReason();
            // Delete is keyed by the string ReasonCode rather than a numeric ID, and the value is
            // not trimmed or checked here.
            DataItem.Item.ReasonCode = ReasonCode;
            DbParamters mParameters;

            //宿舍住宿原因 删除 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 筛选宿舍住宿原因记录表记录
        /// </summary> 
        public DataTable Hostel_LiveReason_Filter(ref TbHostelLiveReason Item)
        {
            RDAHostelLiveReason DataItem = new RDAHostelLiveReason();
            // Item is read but not reassigned; the filter table is returned unchanged.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍住宿原因 筛选 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();

            return mtable;
        }
        #endregion

        #region   宿舍住宿原因-过程模型

        /// <summary>
        /// 过程模型:取得住宿原因的最大排序号
        /// </summary> 
        public int Hostel_LiveReason_GetSNum(int CommID)
        {
            // Uses DbParamtersEnum.GetSNum rather than GetMaxNum and returns an int. It falls back
            // to 0 on no rows or a bad cell; a value such as 3000000000 overflows Convert.ToInt32,
            // is swallowed, and also gives 0. Being public, it disposes the instance itself.
            int mstrNum = 0;
            RDAHostelLiveReason DataItem = new RDAHostelLiveReason();
            DataItem.Item.CommID = CommID;

            DbParamters mParameters = DataItem.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable mtable = DAccess.DataTable(mParameters);

            if (mtable.Rows.Count > 0)
            {
                try
                {
                    mstrNum = Convert.ToInt32(mtable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            mtable.Dispose();
            this.Dispose();

            return mstrNum;
        }

        /// <summary>
        /// 过程模型:宿舍住宿原因的分页
        /// </summary>    
        public DataTable Hostel_LiveReason_CutPage(out int pageCount, out int Counts, string SQLEx,
                                                                       int PageNo, int PageSize)
        {
            DataTable mtable = null;

            // The only pager here that reads a table, Tb_Hostel_LiveReason, directly instead of a
            // view. ReasonCode is both key and sort column, so the order is that of the code
            // strings.
            string mTableName = "Tb_Hostel_LiveReason";        //表的名称
            string mFldName = "*";        // * 代表整个表 
            string mPKey = "ReasonCode";        //主键 
            int mOrder = 0;         //是否排序 , 非 0 值则降序 
            string mStrWhere = "";        //条件语句 , 不要 where 
            string mSQLOrder = "ReasonCode";        //排序内容 , 不要 order by 
            int mFldSort = 0;        // 1 =联合排序 其他情况""

            mStrWhere = " ";
            mStrWhere = mStrWhere + SQLEx;

            //用存储过程分页
            mtable = GetProcCutPages(out Counts, out pageCount,
                                                       mTableName,
                                                       mFldName,
                                                       PageSize,
                                                       PageNo,
                                                       mPKey,
                                                       mOrder,
                                                       mStrWhere,
                                                       mSQLOrder,
                                                       mFldSort);
            return mtable;
        }
        #endregion

        #region   宿舍迁出原因-数据库记录直接访问
        /// <summary>
        /// 插入宿舍迁出原因表
        /// </summary> 
        public void Hostel_RemoveReason_Insert(ref TbHostelRemoveReason Item)
        {
            RDAHostelRemoveReason DataItem = new RDAHostelRemoveReason();
            // Like the live-reason insert, no ID is fetched; ReasonCode must already be set on the
            // caller's Item.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍迁出原因 新增 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 更新宿舍迁出原因记录表
        /// </summary> 
        public void Hostel_RemoveReason_Update(ref TbHostelRemoveReason Item)
        {
            RDAHostelRemoveReason DataItem = new RDAHostelRemoveReason();
            // Passes the caller's Item, ReasonCode included, straight to the Update command.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍迁出原因 修改 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 删除宿舍迁出原因定制表中一条记录
        /// </summary> 
        public void Hostel_RemoveReason_Delete(string ReasonCode)
        {
            RDAHostelRemoveReason DataItem = new RDAHostelRemoveReason();
            // Only the string ReasonCode is set before the Delete command is built.
            DataItem.Item.ReasonCode = ReasonCode;
            DbParamters mParameters;

            //宿舍迁出原因 删除 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(mParameters);
            this.Dispose();
        }

        /// <summary>
        /// 筛选宿舍迁出原因记录表记录
        /// </summary> 
        public DataTable Hostel_RemoveReason_Filter(ref TbHostelRemoveReason Item)
        {
            RDAHostelRemoveReason DataItem = new RDAHostelRemoveReason();
            // Item is handed over unchanged and the filter table is returned as produced.
            DataItem.Item = Item;
            DbParamters mParameters;

            //宿舍迁出原因 筛选 
            mParameters = DataItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable mtable = DAccess.DataTable(mParameters);
            this.Dispose();

            return mtable;
        }
        #endregion

        #region   宿舍迁出原因-过程模型
        /// <summary>
        /// 过程模型:取得迁出原因的最大排序号
        /// </summary> 
        public int Hostel_RemoveReason_GetSNum(int CommID)
        {
            // Same as Hostel_LiveReason_GetSNum but through RDAHostelRemoveReason: 0 on no rows or
            // an unconvertible or out-of-range cell, and the instance is disposed before
            // returning.
            int mstrNum = 0;
            RDAHostelRemoveReason DataItem = new RDAHostelRemoveReason();
            DataItem.Item.CommID = CommID;

            DbParamters mParameters = DataItem.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable mtable = DAccess.DataTable(mParameters);

            if (mtable.Rows.Count > 0)
            {
                try
                {
                    // ToString then Convert.ToInt32 accepts a first cell holding 7 as either a
                    // number or text; anything else is caught and leaves 0.
                    mstrNum = Convert.ToInt32(mtable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            mtable.Dispose();
            this.Dispose();

            return mstrNum;
        }

        #endregion
    }
}
