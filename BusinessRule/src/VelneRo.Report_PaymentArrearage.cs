/*
 * Exposes the payment report, the arrearage report, their configuration tables and several fee
 * stored procedures as methods of the partial VelneRo class. Each method builds a DbParamters
 * command and runs it through this.DAccess. Some commands are built by hand for a named stored
 * procedure. Others come from an RDA helper whose SQLParamters call produces the command for an
 * Insert, Update, Delete, Filter, GetMaxNum, InsUpdate or DeleteMain operation. Inserts first read
 * a number from the matching private GetMaxNum method and write it into the item's key before the
 * insert is built. Paging methods pass a view or table name, ordering and control columns and a
 * condition string to GetProcCutPages, and unlike most other methods here they never call
 * this.Dispose().
 */
using System;
using System.Data;

using RuleDataAchieve;
using RuleDataAchieve.Charges;

using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;

namespace BusinessRule
{
    partial class VelneRo
    {
        #region 存储过程-App收费

        #region HSPR_Fees_ReceivePreBatchAll
        /// <summary>
        /// Runs Proc_HSPR_Fees_ReceivePreBatchAll for one CommID and returns the table the
        /// procedure yields. It sends fifty FeesIDs strings, fifty LateAmounts strings and the
        /// IsOffset, RenderType and CurChargeDate settings. The numbered slots are separate named
        /// parameters, not an array, so the procedure receives each one under its own name.
        /// </summary>
        public DataTable HSPR_Fees_ReceivePreBatchAll(
            int CommID, 
            string FeesIDs1, string FeesIDs2, string FeesIDs3, string FeesIDs4, string FeesIDs5, string FeesIDs6, string FeesIDs7, string FeesIDs8, string FeesIDs9, string FeesIDs10,
            string FeesIDs11, string FeesIDs12, string FeesIDs13, string FeesIDs14, string FeesIDs15, string FeesIDs16, string FeesIDs17, string FeesIDs18, string FeesIDs19, string FeesIDs20,
            string FeesIDs21, string FeesIDs22, string FeesIDs23, string FeesIDs24, string FeesIDs25, string FeesIDs26, string FeesIDs27, string FeesIDs28, string FeesIDs29, string FeesIDs30,
            string FeesIDs31, string FeesIDs32, string FeesIDs33, string FeesIDs34, string FeesIDs35, string FeesIDs36, string FeesIDs37, string FeesIDs38, string FeesIDs39, string FeesIDs40,
            string FeesIDs41, string FeesIDs42, string FeesIDs43, string FeesIDs44, string FeesIDs45, string FeesIDs46, string FeesIDs47, string FeesIDs48, string FeesIDs49, string FeesIDs50,
            int IsOffset, int RenderType, string CurChargeDate,
            string LateAmounts1, string LateAmounts2, string LateAmounts3, string LateAmounts4, string LateAmounts5, string LateAmounts6, string LateAmounts7, string LateAmounts8, string LateAmounts9, string LateAmounts10,
            string LateAmounts11, string LateAmounts12, string LateAmounts13, string LateAmounts14, string LateAmounts15, string LateAmounts16, string LateAmounts17, string LateAmounts18, string LateAmounts19, string LateAmounts20,
            string LateAmounts21, string LateAmounts22, string LateAmounts23, string LateAmounts24, string LateAmounts25, string LateAmounts26, string LateAmounts27, string LateAmounts28, string LateAmounts29, string LateAmounts30,
            string LateAmounts31, string LateAmounts32, string LateAmounts33, string LateAmounts34, string LateAmounts35, string LateAmounts36, string LateAmounts37, string LateAmounts38, string LateAmounts39, string LateAmounts40,
            string LateAmounts41, string LateAmounts42, string LateAmounts43, string LateAmounts44, string LateAmounts45, string LateAmounts46, string LateAmounts47, string LateAmounts48, string LateAmounts49, string LateAmounts50
            )
        {
            // A fresh DbParamters is made per call, and the command text, command type, name list
            // and values are all set on it before DAccess runs it.
            DbParamters DbP = new DbParamters();

            DbP.CommandText = "Proc_HSPR_Fees_ReceivePreBatchAll";
            DbP.CommandType = CommandType.StoredProcedure;

            // Params is the comma-separated name list handed to ProcParamters, and its order
            // mirrors the Add calls below: CommID, FeesIDs1 to FeesIDs50, IsOffset, RenderType,
            // CurChargeDate, then LateAmounts1 to LateAmounts50, 104 names in all. Adding,
            // removing or renaming a parameter means editing both this text and the matching Add
            // call.
            string Params = "@CommID";
            Params += ",@FeesIDs1,@FeesIDs2,@FeesIDs3,@FeesIDs4,@FeesIDs5,@FeesIDs6,@FeesIDs7,@FeesIDs8,@FeesIDs9,@FeesIDs10";
            Params += ",@FeesIDs11,@FeesIDs12,@FeesIDs13,@FeesIDs14,@FeesIDs15,@FeesIDs16,@FeesIDs17,@FeesIDs18,@FeesIDs19,@FeesIDs20";
            Params += ",@FeesIDs21,@FeesIDs22,@FeesIDs23,@FeesIDs24,@FeesIDs25,@FeesIDs26,@FeesIDs27,@FeesIDs28,@FeesIDs29,@FeesIDs30";
            Params += ",@FeesIDs31,@FeesIDs32,@FeesIDs33,@FeesIDs34,@FeesIDs35,@FeesIDs36,@FeesIDs37,@FeesIDs38,@FeesIDs39,@FeesIDs40";
            Params += ",@FeesIDs41,@FeesIDs42,@FeesIDs43,@FeesIDs44,@FeesIDs45,@FeesIDs46,@FeesIDs47,@FeesIDs48,@FeesIDs49,@FeesIDs50";
            Params += ",@IsOffset,@RenderType,@CurChargeDate";
            Params += ",@LateAmounts1,@LateAmounts2,@LateAmounts3,@LateAmounts4,@LateAmounts5,@LateAmounts6,@LateAmounts7,@LateAmounts8,@LateAmounts9,@LateAmounts10";
            Params += ",@LateAmounts11,@LateAmounts12,@LateAmounts13,@LateAmounts14,@LateAmounts15,@LateAmounts16,@LateAmounts17,@LateAmounts18,@LateAmounts19,@LateAmounts20";
            Params += ",@LateAmounts21,@LateAmounts22,@LateAmounts23,@LateAmounts24,@LateAmounts25,@LateAmounts26,@LateAmounts27,@LateAmounts28,@LateAmounts29,@LateAmounts30";
            Params += ",@LateAmounts31,@LateAmounts32,@LateAmounts33,@LateAmounts34,@LateAmounts35,@LateAmounts36,@LateAmounts37,@LateAmounts38,@LateAmounts39,@LateAmounts40";
            Params += ",@LateAmounts41,@LateAmounts42,@LateAmounts43,@LateAmounts44,@LateAmounts45,@LateAmounts46,@LateAmounts47,@LateAmounts48,@LateAmounts49,@LateAmounts50";

            DbP.ProcParamters = Params;

            // CommID is sent as Int. The FeesIDs and LateAmounts values go through the
            // two-argument Add with no explicit SqlDbType.
            DbP.Add("CommID", CommID, SqlDbType.Int);
            DbP.Add("FeesIDs1", FeesIDs1);
            DbP.Add("FeesIDs2", FeesIDs2);
            DbP.Add("FeesIDs3", FeesIDs3);
            DbP.Add("FeesIDs4", FeesIDs4);
            DbP.Add("FeesIDs5", FeesIDs5);
            DbP.Add("FeesIDs6", FeesIDs6);
            DbP.Add("FeesIDs7", FeesIDs7);
            DbP.Add("FeesIDs8", FeesIDs8);
            DbP.Add("FeesIDs9", FeesIDs9);
            DbP.Add("FeesIDs10", FeesIDs10);
            DbP.Add("FeesIDs11", FeesIDs11);
            DbP.Add("FeesIDs12", FeesIDs12);
            DbP.Add("FeesIDs13", FeesIDs13);
            DbP.Add("FeesIDs14", FeesIDs14);
            DbP.Add("FeesIDs15", FeesIDs15);
            DbP.Add("FeesIDs16", FeesIDs16);
            DbP.Add("FeesIDs17", FeesIDs17);
            DbP.Add("FeesIDs18", FeesIDs18);
            DbP.Add("FeesIDs19", FeesIDs19);
            DbP.Add("FeesIDs20", FeesIDs20);
            DbP.Add("FeesIDs21", FeesIDs21);
            DbP.Add("FeesIDs22", FeesIDs22);
            DbP.Add("FeesIDs23", FeesIDs23);
            DbP.Add("FeesIDs24", FeesIDs24);
            DbP.Add("FeesIDs25", FeesIDs25);
            DbP.Add("FeesIDs26", FeesIDs26);
            DbP.Add("FeesIDs27", FeesIDs27);
            DbP.Add("FeesIDs28", FeesIDs28);
            DbP.Add("FeesIDs29", FeesIDs29);
            DbP.Add("FeesIDs30", FeesIDs30);
            DbP.Add("FeesIDs31", FeesIDs31);
            DbP.Add("FeesIDs32", FeesIDs32);
            DbP.Add("FeesIDs33", FeesIDs33);
            DbP.Add("FeesIDs34", FeesIDs34);
            DbP.Add("FeesIDs35", FeesIDs35);
            DbP.Add("FeesIDs36", FeesIDs36);
            DbP.Add("FeesIDs37", FeesIDs37);
            DbP.Add("FeesIDs38", FeesIDs38);
            DbP.Add("FeesIDs39", FeesIDs39);
            DbP.Add("FeesIDs40", FeesIDs40);
            DbP.Add("FeesIDs41", FeesIDs41);
            DbP.Add("FeesIDs42", FeesIDs42);
            DbP.Add("FeesIDs43", FeesIDs43);
            DbP.Add("FeesIDs44", FeesIDs44);
            DbP.Add("FeesIDs45", FeesIDs45);
            DbP.Add("FeesIDs46", FeesIDs46);
            DbP.Add("FeesIDs47", FeesIDs47);
            DbP.Add("FeesIDs48", FeesIDs48);
            DbP.Add("FeesIDs49", FeesIDs49);
            DbP.Add("FeesIDs50", FeesIDs50);
            // IsOffset and RenderType arrive as int but are sent as SmallInt, whose range is
            // -32768 to 32767. CurChargeDate is passed as a string with the DateTime type.
            DbP.Add("IsOffset", IsOffset, SqlDbType.SmallInt);
            DbP.Add("RenderType", RenderType, SqlDbType.SmallInt);
            DbP.Add("CurChargeDate", CurChargeDate, SqlDbType.DateTime);
            DbP.Add("LateAmounts1", LateAmounts1);
            DbP.Add("LateAmounts2", LateAmounts2);
            DbP.Add("LateAmounts3", LateAmounts3);
            DbP.Add("LateAmounts4", LateAmounts4);
            DbP.Add("LateAmounts5", LateAmounts5);
            DbP.Add("LateAmounts6", LateAmounts6);
            DbP.Add("LateAmounts7", LateAmounts7);
            DbP.Add("LateAmounts8", LateAmounts8);
            DbP.Add("LateAmounts9", LateAmounts9);
            DbP.Add("LateAmounts10", LateAmounts10);
            DbP.Add("LateAmounts11", LateAmounts11);
            DbP.Add("LateAmounts12", LateAmounts12);
            DbP.Add("LateAmounts13", LateAmounts13);
            DbP.Add("LateAmounts14", LateAmounts14);
            DbP.Add("LateAmounts15", LateAmounts15);
            DbP.Add("LateAmounts16", LateAmounts16);
            DbP.Add("LateAmounts17", LateAmounts17);
            DbP.Add("LateAmounts18", LateAmounts18);
            DbP.Add("LateAmounts19", LateAmounts19);
            DbP.Add("LateAmounts20", LateAmounts20);
            DbP.Add("LateAmounts21", LateAmounts21);
            DbP.Add("LateAmounts22", LateAmounts22);
            DbP.Add("LateAmounts23", LateAmounts23);
            DbP.Add("LateAmounts24", LateAmounts24);
            DbP.Add("LateAmounts25", LateAmounts25);
            DbP.Add("LateAmounts26", LateAmounts26);
            DbP.Add("LateAmounts27", LateAmounts27);
            DbP.Add("LateAmounts28", LateAmounts28);
            DbP.Add("LateAmounts29", LateAmounts29);
            DbP.Add("LateAmounts30", LateAmounts30);
            DbP.Add("LateAmounts31", LateAmounts31);
            DbP.Add("LateAmounts32", LateAmounts32);
            DbP.Add("LateAmounts33", LateAmounts33);
            DbP.Add("LateAmounts34", LateAmounts34);
            DbP.Add("LateAmounts35", LateAmounts35);
            DbP.Add("LateAmounts36", LateAmounts36);
            DbP.Add("LateAmounts37", LateAmounts37);
            DbP.Add("LateAmounts38", LateAmounts38);
            DbP.Add("LateAmounts39", LateAmounts39);
            DbP.Add("LateAmounts40", LateAmounts40);
            DbP.Add("LateAmounts41", LateAmounts41);
            DbP.Add("LateAmounts42", LateAmounts42);
            DbP.Add("LateAmounts43", LateAmounts43);
            DbP.Add("LateAmounts44", LateAmounts44);
            DbP.Add("LateAmounts45", LateAmounts45);
            DbP.Add("LateAmounts46", LateAmounts46);
            DbP.Add("LateAmounts47", LateAmounts47);
            DbP.Add("LateAmounts48", LateAmounts48);
            DbP.Add("LateAmounts49", LateAmounts49);
            DbP.Add("LateAmounts50", LateAmounts50);

            // The result table is read first and this.Dispose() is called only afterwards. DT
            // itself is handed back to the caller.
            DataTable DT = this.DAccess.DataTable(DbP);

            this.Dispose();

            return DT;
        }
        #endregion

        #region HSPR_Fees_YearMonth
        /// <summary>
        /// Runs Proc_HSPR_Fees_YearMonth with seven typed parameters: CommID, CustID, RoomID and
        /// HandID, plus CostID, YearMonth and IsShieldPrec. The four-argument overload below calls
        /// this one with the last three set to 0.
        /// </summary>
        public DataTable HSPR_Fees_YearMonth(int CommID, long CustID, long RoomID, long HandID,
            long CostID, int YearMonth, int IsShieldPrec)
        {
            DbParamters DbP = new DbParamters();

            DbP.CommandText = "Proc_HSPR_Fees_YearMonth";
            DbP.CommandType = CommandType.StoredProcedure;

            // Same names, in the same order, as the Add calls below. CustID, RoomID, HandID and
            // CostID go as BigInt so the long values fit.
            string Params = "@CommID,@CustID,@RoomID,@HandID,@CostID,@YearMonth,@IsShieldPrec";

            DbP.ProcParamters = Params;

            DbP.Add("CommID", CommID, SqlDbType.Int);
            DbP.Add("CustID", CustID, SqlDbType.BigInt);
            DbP.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbP.Add("HandID", HandID, SqlDbType.BigInt);
            DbP.Add("CostID", CostID, SqlDbType.BigInt);
            DbP.Add("YearMonth", YearMonth, SqlDbType.Int);
            DbP.Add("IsShieldPrec", IsShieldPrec, SqlDbType.SmallInt);

            DataTable DT = this.DAccess.DataTable(DbP);

            this.Dispose();

            return DT;
        }
        #endregion

        #region HSPR_Fees_YearMonth
        /// <summary>
        /// Shorthand overload that fixes CostID, YearMonth and IsShieldPrec at 0 and delegates, so
        /// Dispose runs inside the seven-argument version. For example, HSPR_Fees_YearMonth(1, 5,
        /// 7, 9) runs the procedure with (1, 5, 7, 9, 0, 0, 0).
        /// </summary>
        public DataTable HSPR_Fees_YearMonth(int CommID, long CustID, long RoomID, long HandID)
        {
            long CostID = 0;
            int YearMonth = 0;
            int IsShieldPrec = 0;
            return HSPR_Fees_YearMonth(CommID, CustID, RoomID, HandID, CostID, YearMonth, IsShieldPrec);
        }
        #endregion

        #region HSPR_Fees_CostItem
        /// <summary>
        /// Same seven parameter names, order and types as HSPR_Fees_YearMonth, but it calls
        /// Proc_HSPR_Fees_CostItem. The two methods are separate, so a signature change to one is
        /// not shared by the other.
        /// </summary>
        public DataTable HSPR_Fees_CostItem(int CommID, long CustID, long RoomID, long HandID,
            long CostID, int YearMonth, int IsShieldPrec)
        {
            DbParamters DbP = new DbParamters();

            DbP.CommandText = "Proc_HSPR_Fees_CostItem";
            DbP.CommandType = CommandType.StoredProcedure;

            string Params = "@CommID,@CustID,@RoomID,@HandID,@CostID,@YearMonth,@IsShieldPrec";

            DbP.ProcParamters = Params;

            DbP.Add("CommID", CommID, SqlDbType.Int);
            DbP.Add("CustID", CustID, SqlDbType.BigInt);
            DbP.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbP.Add("HandID", HandID, SqlDbType.BigInt);
            DbP.Add("CostID", CostID, SqlDbType.BigInt);
            DbP.Add("YearMonth", YearMonth, SqlDbType.Int);
            DbP.Add("IsShieldPrec", IsShieldPrec, SqlDbType.SmallInt);

            DataTable DT = this.DAccess.DataTable(DbP);

            this.Dispose();

            return DT;
        }
        #endregion

        #region HSPR_Fees_CostItem
        /// <summary>
        /// Delegating overload with CostID, YearMonth and IsShieldPrec fixed at 0, mirroring the
        /// HSPR_Fees_YearMonth shorthand.
        /// </summary>
        public DataTable HSPR_Fees_CostItem(int CommID, long CustID, long RoomID, long HandID)
        {
            long CostID = 0;
            int YearMonth = 0;
            int IsShieldPrec = 0;
            return HSPR_Fees_CostItem(CommID, CustID, RoomID, HandID, CostID, YearMonth, IsShieldPrec);
        }
        #endregion

        #endregion

        #region   Tb_Report_Payment 收费报表

        #region 新增
        /// <summary>
        /// Assigns a key and inserts a payment-report row. The key comes from
        /// Report_Payment_GetMaxNum for the item's CommID with an empty extra condition. It is
        /// written into Item.RepID before the helper builds its insert, so the insert carries that
        /// key. Because Item is passed by ref, the caller's variable holds the assigned RepID
        /// afterwards. If the lookup finds no row or cannot parse its value, RepID is 0.
        /// </summary>
        public void Report_Payment_Base_Insert(ref TbReportPayment Item)
        {
            // Report_Payment_GetMaxNum does not call this.Dispose, so the only Dispose call here
            // comes after the insert has been executed.
            long RepID = Report_Payment_GetMaxNum(Item.CommID, "");

            Item.RepID = RepID;

            RDAReportPayment Rda = new RDAReportPayment();

            Rda.Item = Item;

            // SQLParamters builds the command for the requested operation from the values
            // currently in Rda.Item.
            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 修改
        /// <summary>
        /// Builds an update command from the whole item through RDAReportPayment and executes it.
        /// No key is assigned here, so the item's existing values reach the helper unchanged.
        /// </summary>
        public void Report_Payment_Base_Update(ref TbReportPayment Item)
        {
            RDAReportPayment Rda = new RDAReportPayment();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 删除
        /// <summary>
        /// Deletes by RepID alone. The helper's own item, created by its constructor, gets only
        /// RepID set, and the delete command is built from that item.
        /// </summary>
        public void Report_Payment_Base_Delete(long RepID)
        {
            RDAReportPayment Rda = new RDAReportPayment();

            // Only RepID is set. Every other member of the helper's item keeps whatever its
            // constructor gave it.
            Rda.Item.RepID = RepID;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 主要数据过滤
        /// <summary>
        /// Returns the rows selected by the helper's Filter command for the given item. The item is
        /// passed by ref, but this method does not change it.
        /// </summary>
        public DataTable Report_Payment_Base_Filter(ref TbReportPayment Item)
        {
            RDAReportPayment Rda = new RDAReportPayment();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Filter);

            DataTable DT = this.DAccess.DataTable(DbP);

            this.Dispose();

            return DT;
        }
        #endregion

        #region 获取最大的ID
        /// <summary>
        /// Reads one number for CommID through the helper's GetMaxNum command, with strSQL placed
        /// in SQLEx. Only the first column of the first row is used: it is turned to text and
        /// parsed as a long, so a cell holding 57 gives 57. An empty table, a DBNull cell (whose
        /// text is empty) or any text Convert.ToInt64 rejects leaves the result at 0, because the
        /// parse exception is caught and ignored.
        /// </summary>
        private long Report_Payment_GetMaxNum(int CommID, string strSQL)
        {
            long iBack = 0;

            RDAReportPayment Rda = new RDAReportPayment();

            Rda.Item.CommID = CommID;
            Rda.Item.SQLEx = strSQL;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable DT = this.DAccess.DataTable(DbP);

            // Checks for an empty result before indexing Rows[0], which would otherwise throw
            // outside the try block.
            if (DT.Rows.Count > 0)
            {
                try
                {
                    iBack = Convert.ToInt64(DT.Rows[0][0].ToString());
                }catch{}
            }
            // Only the local DataTable is disposed here. this.Dispose is left to the public
            // insert, which calls it after its own command runs.
            DT.Dispose();

            return iBack;
        }
        #endregion

        #region 视图切片
        /// <summary>
        /// Pages through view_Report_Payment_Filter with GetProcCutPages, selecting all columns.
        /// iCreateMode picks the ordering and control column: 1 uses RoomID, and any other value
        /// such as 0 or 2 uses CustID. pageCount and Counts are filled by GetProcCutPages.
        /// </summary>
        public DataTable Report_Payment_CutPage(out int pageCount, out int Counts, string SQLEx,
            int PageNo, int PageSize, int iCreateMode)
        {
            DataTable iBack = null;

            string Table = "view_Report_Payment_Filter";
            string keyField = "*";
            string orderField = "";
            int typeRank = 0;
            string sqlCondition = "";
            string controlField = "";

            if (iCreateMode == 1)
            {
                orderField = "RoomID";
                controlField = "RoomID";
            }
            else
            {
                orderField = "CustID";
                controlField = "CustID";
            }
            // typeRank and isfeefildstate are passed as 0 in every paging method here.
            int isfeefildstate = 0;
            // The condition starts as a single space and SQLEx is appended as raw text, so a SQLEx
            // of "X" reaches GetProcCutPages as " X". An empty SQLEx leaves just the space.
            sqlCondition = " ";

            sqlCondition += SQLEx;
            // Arguments are positional. GetProcCutPages takes Counts before pageCount, the reverse
            // of this method's own out order, and PageSize before PageNo.
            iBack = GetProcCutPages(out Counts, out pageCount, Table, keyField,
                PageSize, PageNo, orderField, typeRank, sqlCondition, controlField, isfeefildstate);

            return iBack;
        }

        /// <summary>
        /// Variant of Report_Payment_CutPage over the same view with a fixed layout: rows are
        /// sorted by RoomSign, RoomID is the control column, and there is no mode switch.
        /// </summary>
        public DataTable Report_PaymentT_CutPage(out int pageCount, out int Counts, string SQLEx,
            int PageNo, int PageSize)
        {
            DataTable iBack = null;

            string Table = "view_Report_Payment_Filter";
            string keyField = "*";
            string orderField = "RoomSign";
            int typeRank = 0;
            string sqlCondition = "";
            string controlField = "RoomID";
            int isfeefildstate = 0;

            sqlCondition = " ";
            sqlCondition += SQLEx;
            iBack = GetProcCutPages(out Counts, out pageCount, Table, keyField,
                PageSize, PageNo, orderField, typeRank, sqlCondition, controlField, isfeefildstate);

            return iBack;
        }
        #endregion

        #region 删除主收表
        /// <summary>
        /// Executes the helper's DeleteMain command with strSQL carried in Item.SQLEx. Which rows
        /// it affects is set by that text and the helper, not by any key.
        /// </summary>
        public void Report_Payment_Base_DeleteMain(string strSQL)
        {
            RDAReportPayment Rda = new RDAReportPayment();

            Rda.Item.SQLEx = strSQL;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.DeleteMain);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 生成收取信息 & 过滤
        /// <summary>
        /// Runs Proc_HSPR_Room_AllFilter with SQLEx as its single parameter and returns the result
        /// table. SQLEx is added through the Add overload that takes an int, here 4000.
        /// </summary>
        public DataTable HSPR_Room_AllFilter(string SQLEx)
        {
            DbParamters DbP = new DbParamters();

            DbP.CommandText = "Proc_HSPR_Room_AllFilter";
            DbP.CommandType = CommandType.StoredProcedure;

            string Params = "@SQLEx";

            DbP.ProcParamters = Params;

            DbP.Add("SQLEx", SQLEx, 4000);

            DataTable DT = this.DAccess.DataTable(DbP);

            this.Dispose();

            return DT;
        }
        #endregion
        #endregion

        #region   Tb_Report_PaymentConfig 收费报表配置

        #region 新增
        /// <summary>
        /// Same pattern as the payment-report insert, for configuration rows. CfgID is taken from
        /// Report_PaymentConfig_GetMaxNum for the item's CommID, written into the caller's item,
        /// then carried by the insert command. An empty or unparsable lookup gives CfgID 0.
        /// </summary>
        public void Report_PaymentConfig_Base_Insert(ref TbReportPaymentConfig Item)
        {
            long CfgID = Report_PaymentConfig_GetMaxNum(Item.CommID, "");

            Item.CfgID = CfgID;

            RDAReportPaymentConfig Rda = new RDAReportPaymentConfig();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 修改
        /// <summary>
        /// Update built from the whole configuration item; CfgID is not touched here.
        /// </summary>
        public void Report_PaymentConfig_Base_Update(ref TbReportPaymentConfig Item)
        {
            RDAReportPaymentConfig Rda = new RDAReportPaymentConfig();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 删除
        /// <summary>
        /// Delete keyed only by CfgID, which is set on the helper's own item.
        /// </summary>
        public void Report_PaymentConfig_Base_Delete(long CfgID)
        {
            RDAReportPaymentConfig Rda = new RDAReportPaymentConfig();

            Rda.Item.CfgID = CfgID;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 主要数据过滤
        /// <summary>
        /// Returns what the configuration helper's Filter command selects for the item.
        /// </summary>
        public DataTable Report_PaymentConfig_Base_Filter(ref TbReportPaymentConfig Item)
        {
            RDAReportPaymentConfig Rda = new RDAReportPaymentConfig();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Filter);

            DataTable DT = this.DAccess.DataTable(DbP);

            this.Dispose();

            return DT;
        }
        #endregion

        #region 获取最大的ID
        /// <summary>
        /// Same lookup as Report_Payment_GetMaxNum, but through RDAReportPaymentConfig. It parses
        /// the first cell of the first row as a long and gives 0 when there are no rows or the
        /// parse throws. this.Dispose is left to the caller.
        /// </summary>
        private long Report_PaymentConfig_GetMaxNum(int CommID, string strSQL)
        {
            long iBack = 0;

            RDAReportPaymentConfig Rda = new RDAReportPaymentConfig();

            Rda.Item.CommID = CommID;
            Rda.Item.SQLEx = strSQL;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable DT = this.DAccess.DataTable(DbP);

            if (DT.Rows.Count > 0)
            {
                try
                {
                    iBack = Convert.ToInt64(DT.Rows[0][0].ToString());
                }
                catch { }
            }
            DT.Dispose();

            return iBack;
        }
        #endregion

        #region 插入或修改
        /// <summary>
        /// Sends the item to the helper's InsUpdate command without assigning CfgID first, unlike
        /// Report_PaymentConfig_Base_Insert, so whatever key the item already holds goes to the
        /// command as is.
        /// </summary>
        public void Report_PaymentConfig_InsUpdate(ref TbReportPaymentConfig Item)
        {
            RDAReportPaymentConfig Rda = new RDAReportPaymentConfig();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.InsUpdate);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        /// <summary>
        /// Pages the Tb_Report_PaymentConfig table itself rather than a view, ordered and
        /// controlled by CfgID. As in the other paging methods, the condition is SQLEx behind a
        /// leading space.
        /// </summary>
        public DataTable Report_PaymentConfig_CutPage(out int pageCount, out int Counts, string SQLEx,
            int PageNo, int PageSize)
        {
            DataTable iBack = null;

            string Table = "Tb_Report_PaymentConfig";
            string keyField = "*";
            string orderField = "CfgID";
            int typeRank = 0;
            string sqlCondition = "";
            string controlField = "CfgID";
            int isfeefildstate = 0;

            sqlCondition = " ";
            sqlCondition += SQLEx;
            iBack = GetProcCutPages(out Counts, out pageCount, Table, keyField,
                PageSize, PageNo, orderField, typeRank, sqlCondition, controlField, isfeefildstate);

            return iBack;
        }

        #endregion

        #region   Tb_Report_Arrearage 欠费报表

        #region 新增
        /// <summary>
        /// Arrearage-report insert. RepID comes from Report_Arrearage_GetMaxNum with an empty extra
        /// condition and is written into the caller's item before the insert is built. It is 0 when
        /// the lookup yields nothing usable.
        /// </summary>
        public void Report_Arrearage_Base_Insert(ref TbReportArrearage Item)
        {
            long RepID = Report_Arrearage_GetMaxNum(Item.CommID, "");

            Item.RepID = RepID;

            RDAReportArrearage Rda = new RDAReportArrearage();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 修改
        /// <summary>
        /// Update built from the whole arrearage item through RDAReportArrearage.
        /// </summary>
        public void Report_Arrearage_Base_Update(ref TbReportArrearage Item)
        {
            RDAReportArrearage Rda = new RDAReportArrearage();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 删除
        /// <summary>
        /// Delete by RepID, set on the helper's own item.
        /// </summary>
        public void Report_Arrearage_Base_Delete(long RepID)
        {
            RDAReportArrearage Rda = new RDAReportArrearage();

            Rda.Item.RepID = RepID;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 主要数据过滤
        /// <summary>
        /// Returns the arrearage rows the helper's Filter command selects for the item.
        /// </summary>
        public DataTable Report_Arrearage_Base_Filter(ref TbReportArrearage Item)
        {
            RDAReportArrearage Rda = new RDAReportArrearage();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Filter);

            DataTable DT = this.DAccess.DataTable(DbP);

            this.Dispose();

            return DT;
        }
        #endregion

        #region 获取最大的ID
        /// <summary>
        /// Same first-cell parse as the other GetMaxNum lookups, against RDAReportArrearage,
        /// falling back to 0 and leaving this.Dispose to the caller.
        /// </summary>
        private long Report_Arrearage_GetMaxNum(int CommID, string strSQL)
        {
            long iBack = 0;

            RDAReportArrearage Rda = new RDAReportArrearage();

            Rda.Item.CommID = CommID;
            Rda.Item.SQLEx = strSQL;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable DT = this.DAccess.DataTable(DbP);

            if (DT.Rows.Count > 0)
            {
                try
                {
                    iBack = Convert.ToInt64(DT.Rows[0][0].ToString());
                }
                catch { }
            }
            DT.Dispose();

            return iBack;
        }
        #endregion

        #region 视图切片
        /// <summary>
        /// Pages view_Report_Arrearage_Filter the same way Report_Payment_CutPage pages the payment
        /// view. iCreateMode 1 orders and controls by RoomID, and any other value by CustID. SQLEx
        /// follows a leading space.
        /// </summary>
        public DataTable Report_Arrearage_CutPage(out int pageCount, out int Counts, string SQLEx,
            int PageNo, int PageSize, int iCreateMode)
        {
            DataTable iBack = null;

            string Table = "view_Report_Arrearage_Filter";
            string keyField = "*";
            string orderField = "";
            int typeRank = 0;
            string sqlCondition = "";
            string controlField = "";

            if (iCreateMode == 1)
            {
                orderField = "RoomID";
                controlField = "RoomID";
            }else{
                orderField = "CustID";
                controlField = "CustID";
            }
            int isfeefildstate = 0;
            sqlCondition = " ";

            sqlCondition += SQLEx;
            iBack = GetProcCutPages(out Counts, out pageCount, Table, keyField,
                PageSize, PageNo, orderField, typeRank, sqlCondition, controlField, isfeefildstate);

            return iBack;
        }
        #endregion

        #region 删除主收表
        /// <summary>
        /// DeleteMain for arrearage reports, driven only by the strSQL text placed in Item.SQLEx.
        /// </summary>
        public void Report_Arrearage_Base_DeleteMain(string strSQL)
        {
            RDAReportArrearage Rda = new RDAReportArrearage();

            Rda.Item.SQLEx = strSQL;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.DeleteMain);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #endregion

        #region   Tb_Report_ArrearageConfig 欠费报表配置

        #region 新增
        /// <summary>
        /// Arrearage-configuration insert. CfgID comes from Report_ArrearageConfig_GetMaxNum, is
        /// copied into the caller's item, and then is inserted. It is 0 if the lookup gives no
        /// usable value.
        /// </summary>
        public void Report_ArrearageConfig_Base_Insert(ref TbReportArrearageConfig Item)
        {
            long CfgID = Report_ArrearageConfig_GetMaxNum(Item.CommID, "");

            Item.CfgID = CfgID;

            RDAReportArrearageConfig Rda = new RDAReportArrearageConfig();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 修改
        /// <summary>
        /// Update built from the whole arrearage-configuration item.
        /// </summary>
        public void Report_ArrearageConfig_Base_Update(ref TbReportArrearageConfig Item)
        {
            RDAReportArrearageConfig Rda = new RDAReportArrearageConfig();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 删除
        /// <summary>
        /// Delete keyed only by CfgID on the helper's own item.
        /// </summary>
        public void Report_ArrearageConfig_Base_Delete(long CfgID)
        {
            RDAReportArrearageConfig Rda = new RDAReportArrearageConfig();

            Rda.Item.CfgID = CfgID;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #region 主要数据过滤
        /// <summary>
        /// Returns the arrearage-configuration rows the helper's Filter command selects.
        /// </summary>
        public DataTable Report_ArrearageConfig_Base_Filter(ref TbReportArrearageConfig Item)
        {
            RDAReportArrearageConfig Rda = new RDAReportArrearageConfig();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.Filter);

            DataTable DT = this.DAccess.DataTable(DbP);

            this.Dispose();

            return DT;
        }
        #endregion

        #region 获取最大的ID
        /// <summary>
        /// First-cell lookup through RDAReportArrearageConfig with the same 0 fallback;
        /// this.Dispose is left to the caller.
        /// </summary>
        private long Report_ArrearageConfig_GetMaxNum(int CommID, string strSQL)
        {
            long iBack = 0;

            RDAReportArrearageConfig Rda = new RDAReportArrearageConfig();

            Rda.Item.CommID = CommID;
            Rda.Item.SQLEx = strSQL;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable DT = this.DAccess.DataTable(DbP);

            if (DT.Rows.Count > 0)
            {
                try
                {
                    iBack = Convert.ToInt64(DT.Rows[0][0].ToString());
                }
                catch { }
            }
            DT.Dispose();

            return iBack;
        }
        #endregion

        #region 插入或修改
        /// <summary>
        /// InsUpdate for arrearage configuration. No key is assigned beforehand, so the command
        /// receives the item's current CfgID.
        /// </summary>
        public void Report_ArrearageConfig_InsUpdate(ref TbReportArrearageConfig Item)
        {
            RDAReportArrearageConfig Rda = new RDAReportArrearageConfig();

            Rda.Item = Item;

            DbParamters DbP = Rda.SQLParamters(DbParamtersEnum.InsUpdate);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #endregion

        #region   Tb_HSPR_FeesCorpDueStatist 代付账款统计表

        #region 视图切片
        /// <summary>
        /// Pages view_HSPR_FeesCorpDueStatist_Filter, ordered and controlled by StatID, with SQLEx
        /// appended after a leading space.
        /// </summary>
        public DataTable HSPR_FeesCorpDueStatist_CutPage(out int pageCount, out int Counts, string SQLEx,
            int PageNo, int PageSize)
        {
            DataTable iBack = null;

            string Table = "view_HSPR_FeesCorpDueStatist_Filter";
            string keyField = "*";
            string orderField = "StatID";
            int typeRank = 0;
            string sqlCondition = "";
            string controlField = "StatID";
            int isfeefildstate = 0;

            sqlCondition = " ";
            sqlCondition += SQLEx;
            iBack = GetProcCutPages(out Counts, out pageCount, Table, keyField,
                PageSize, PageNo, orderField, typeRank, sqlCondition, controlField, isfeefildstate);

            return iBack;
        }
        #endregion

        #region 删除批次数据
        /// <summary>
        /// Runs Proc_HSPR_FeesCorpDueStatist_DeleteMain with UserCode as its only parameter and
        /// returns nothing. UserCode is added through the int overload of Add with 20, so the
        /// procedure's choice of rows can rest on that code alone.
        /// </summary>
        public void HSPR_FeesCorpDueStatist_DeleteMain(string UserCode)
        {
            DbParamters DbP = new DbParamters();

            DbP.CommandText = "Proc_HSPR_FeesCorpDueStatist_DeleteMain";
            DbP.CommandType = CommandType.StoredProcedure;

            string Params = "@UserCode";

            DbP.ProcParamters = Params;

            DbP.Add("UserCode", UserCode, 20);

            DAccess.Excute(DbP);

            this.Dispose();
        }
        #endregion

        #endregion
    }
}
