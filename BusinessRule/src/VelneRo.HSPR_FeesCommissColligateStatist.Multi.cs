/*
 * Each public method here runs one stored procedure through the shared DAccess object. It fills a
 * DbParamters with the procedure name, a comma-separated list of @-placeholders and one typed
 * value per placeholder, then reads back a DataTable, executes with no result, or reads an output
 * ID. Most methods call this instance's Dispose right after the database call, once the result is
 * already held in a local. The filter methods differ mainly in the procedure name and in which
 * filter values they send, while MultiCutPage hands a fixed view and the caller's condition text
 * to GetProcCutPages. MultiDeleteMain, MultiInsUpdate and MultiUpdateStatist all key their work on
 * the same CommID and UserCode pair.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;

#endregion

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 费用佣金统计-明细-费用-筛选检索语句

        /// <summary>
        /// 费用佣金统计-明细-费用-筛选检索
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_ExpenseFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum
            , int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID
            , long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            // The procedure name is a fixed literal, so only the parameter values below change
            // from call to call.
            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_ExpenseFilter";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            // This list holds 17 placeholders, and each is matched by exactly one Add below with
            // the same name minus the @. The Adds come in a different order from this list:
            // BuildSNum and RegionSNum are added before the dates. When adding or removing a
            // filter, keep the two sets of names identical.
            parms.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";

            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            // BuildSNum and RegionSNum go as Int, while the customer-type, charge-type, customer,
            // room, cost and standard IDs go as BigInt, matching the int and long types of this
            // method's parameters.
            parms.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            parms.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            parms.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            parms.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // The four date bounds arrive as strings but are declared DateTime, so each string has
            // to be convertible to a date. The same four bounds are sent by most methods in this
            // file.
            parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            parms.Add("CustID", CustID, SqlDbType.BigInt);
            parms.Add("RoomID", RoomID, SqlDbType.BigInt);
            parms.Add("CostID", CostID, SqlDbType.BigInt);
            parms.Add("StanID", StanID, SqlDbType.BigInt);
            // CostCode is the only string filter here. It uses the Add overload whose third
            // argument is an int (20) rather than a SqlDbType, the form used in this file for
            // every string value that is neither a date nor OptCode.
            parms.Add("CostCode", CostCode, 20);
            // ListType, FeesDateType and PeriodType are C# ints but are declared SmallInt, so only
            // values from -32768 to 32767 fit the declared type.
            parms.Add("ListType", ListType, SqlDbType.SmallInt);
            parms.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            parms.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            //Get Data
            var dt = DAccess.DataTable(parms);
            // Dispose comes after DAccess.DataTable has returned, so dt already holds the rows.
            // Keep it after the call so the query finishes before this instance is disposed.
            Dispose();
            return dt;
        }

        #endregion

        #region 费用佣金统计-明细-费用-红冲-筛选检索语句

        /// <summary>
        /// 费用佣金统计-明细-费用-红冲-筛选检索
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_ExpenseRedoFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum
            , int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID
            , long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            // This method takes the same 17 arguments and sends the same placeholders and types as
            // ExpenseFilter; only the procedure name differs. A filter added to one of the two
            // methods is not sent by the other unless it is added there as well.
            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_ExpenseRedoFilter";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            parms.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";

            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            parms.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            parms.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            parms.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            parms.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            parms.Add("CustID", CustID, SqlDbType.BigInt);
            parms.Add("RoomID", RoomID, SqlDbType.BigInt);
            parms.Add("CostID", CostID, SqlDbType.BigInt);
            parms.Add("StanID", StanID, SqlDbType.BigInt);
            parms.Add("CostCode", CostCode, 20);
            parms.Add("ListType", ListType, SqlDbType.SmallInt);
            parms.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            parms.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            //Get Data
            var dt = DAccess.DataTable(parms);
            // Dispose again runs only after the table is captured in dt.
            Dispose();
            return dt;
        }


        #endregion

        #region 费用佣金统计-明细-预收-筛选检索语句

        /// <summary>
        /// 费用佣金统计-明细-预收-筛选检索
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_PrecFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum
            , int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, int PeriodType)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            // This method and the four below it send a reduced set of 12 values. They leave out
            // the CostID, StanID, CostCode, ListType and FeesDateType filters that the expense
            // methods send.
            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_PrecFilter";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            // Each of the 12 placeholders has one matching Add below, with BuildSNum and
            // RegionSNum again added ahead of the dates.
            parms.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@PeriodType";

            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            parms.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            parms.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            parms.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            parms.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            parms.Add("CustID", CustID, SqlDbType.BigInt);
            parms.Add("RoomID", RoomID, SqlDbType.BigInt);
            // PeriodType here is an int sent as SmallInt. The elastic-setting filters and
            // MultiInsUpdate instead take PeriodType as a string sent with size 20.
            parms.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            //Get Data
            var dt = DAccess.DataTable(parms);
            Dispose();
            return dt;
        }

        #endregion

        #region 费用佣金统计-明细-预结-筛选检索语句

        /// <summary>
        /// 费用佣金统计-明细-预结-筛选检索
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_PreCostsFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum
            , int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, int PeriodType)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            // This method takes the same 12 arguments in the same order as PrecFilter, so a caller
            // can switch between the two procedures without changing its argument list.
            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_PreCostsFilter";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            parms.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@PeriodType";

            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            // The types match PrecFilter exactly: Int for the serial numbers and BigInt for the
            // IDs.
            parms.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            parms.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            parms.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            parms.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            parms.Add("CustID", CustID, SqlDbType.BigInt);
            parms.Add("RoomID", RoomID, SqlDbType.BigInt);
            parms.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            //Get Data
            var dt = DAccess.DataTable(parms);
            Dispose();
            return dt;
        }

        #endregion

        #region 费用佣金统计-明细-预收费用统计-筛选检索语句

        /// <summary>
        /// 费用佣金统计-明细-预收费用统计-筛选检索
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_PrecStat(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum
            , int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, int PeriodType)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            // PrecStat, PrecOffsetStat and PrecOffsetDelStat share the PrecFilter signature and
            // values; the procedure name alone decides which result set comes back.
            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_PrecStat";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            parms.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@PeriodType";

            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            parms.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            parms.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            parms.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            parms.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            parms.Add("CustID", CustID, SqlDbType.BigInt);
            parms.Add("RoomID", RoomID, SqlDbType.BigInt);
            parms.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            //Get Data
            var dt = DAccess.DataTable(parms);
            Dispose();
            return dt;
        }

        #endregion

        #region 费用佣金统计-明细-预收费用冲减统计-筛选检索语句

        /// <summary>
        /// 费用佣金统计-明细-预收费用冲减统计-筛选检索
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_PrecOffsetStat(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum
            , int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, int PeriodType)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            // The placeholders, types and Add order are identical to PrecStat; only this procedure
            // name differs.
            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_PrecOffsetStat";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            parms.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@PeriodType";

            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            parms.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            parms.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            parms.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            parms.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            parms.Add("CustID", CustID, SqlDbType.BigInt);
            parms.Add("RoomID", RoomID, SqlDbType.BigInt);
            parms.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            //Get Data
            var dt = DAccess.DataTable(parms);
            Dispose();
            return dt;
        }

        #endregion

        #region 费用佣金明细-预收费用冲减统计-预收冲减删除统计-筛选

        /// <summary>
        /// This method sends the same 12 values, in the same Add order, as the other reduced
        /// filters above, and returns whatever table its procedure produces.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_PrecOffsetDelStat(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum
            , int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, int PeriodType)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_PrecOffsetDelStat";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            parms.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@PeriodType";

            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            // The serial numbers go as Int and the IDs as BigInt, as in the other reduced filters.
            parms.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            parms.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            parms.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            parms.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            parms.Add("CustID", CustID, SqlDbType.BigInt);
            parms.Add("RoomID", RoomID, SqlDbType.BigInt);
            parms.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            //Get Data
            var dt = DAccess.DataTable(parms);
            Dispose();
            return dt;
        }

        #endregion

        #region 费用佣金统计-明细-费用明细-筛选检索

        /// <summary>
        /// 费用佣金统计-明细-费用明细-筛选检索
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiFilter(string SQLEx)
        {
            //Create object of the DB Paramters
            DbParamters parms = new DbParamters();

            // Unlike the other filters, this method sends no typed filter values. The whole
            // condition is caller-built text in SQLEx, passed as a single string parameter with
            // size 1000.
            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiFilter";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            // @SQLEx is the only placeholder, so the procedure receives nothing from this method
            // except that text.
            parms.ProcParamters = "@SQLEx";
            //Add all parameters
            parms.Add("SQLEx", SQLEx, 1000);
            //Get Data

            DataTable dt = DAccess.DataTable(parms);
            // The table is taken into dt before Dispose, as in the other filters.
            Dispose();
            return dt;
        }

        #endregion

        #region 插入统计明细

        public long HSPR_FeesCommissColligateStatist_MultiInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int StatType, long CostID, long StanID, string PeriodType
            , string FeesType, decimal Amount)
        {
            // The result stays 0 whenever the call is skipped. Callers therefore see the same
            // value for a skipped row as for a procedure that set @StatID to 0.
            long result = 0;
            // The call is skipped only when Amount is 0 and StatType is 0 or below. For example,
            // Amount 0 with StatType 2 still runs, and Amount 15.5 with StatType -1 also runs,
            // because failing either condition sends the row.
            if (Amount == 0 && StatType <=0)
            {

            }
            else
            {
                //Create object of the DB Paramters
                DbParamters parms = new DbParamters();

                // This branch is the only path that touches the database in this method.
                parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiInsUpdate";

                //Specify SP as the command type
                parms.CommandType = CommandType.StoredProcedure;
                // The list holds 12 placeholders, all inputs. @StatID is not in it because it is
                // registered separately as an output after PrepareCall.
                parms.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@StatType,@CostID,@StanID,@PeriodType,@FeesType,@Amount";
                //Add all parameters
                parms.Add("CommID", CommID, SqlDbType.Int);
                // UserCode is sent with size 20, as in MultiDeleteMain and MultiUpdateStatist,
                // which take the same CommID and UserCode pair.
                parms.Add("UserCode", UserCode, 20);
                parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
                parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
                parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
                parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
                parms.Add("StatType", StatType, SqlDbType.SmallInt);
                parms.Add("CostID", CostID, SqlDbType.BigInt);
                parms.Add("StanID", StanID, SqlDbType.BigInt);
                // PeriodType and FeesType are strings here, sent with size 20, unlike the SmallInt
                // PeriodType of the reduced filters.
                parms.Add("PeriodType", PeriodType, 20);
                parms.Add("FeesType", FeesType, 20);
                parms.Add("Amount", Amount, SqlDbType.Decimal);
                //Get Data

                DAccess.PrepareCall(parms);
                //创建输出参数
                DAccess.RegisterOutParameter("@StatID", SqlDbType.BigInt, 0);



                // The parameterless DataTable call executes the command set up by PrepareCall,
                // together with the output registered above. Output parameter values are only
                // filled in by execution, so GetInt64 has to come after this line.
                DataTable dt = DAccess.DataTable();
                // The output is read under the name StatID, without the @, although it was
                // registered as @StatID. If the name changes, update both spellings.
                result = DAccess.GetInt64("StatID"); //输出的是@StatID
                // Dispose sits inside the else branch, so it runs only when the procedure was
                // actually called.
                Dispose();
            }
            return result;
        }

        #endregion

        #region 删除统计主表

        /// <summary>
        /// This method runs its delete procedure for one CommID and UserCode pair and returns
        /// nothing. No row count or output value reaches the caller.
        /// </summary>
        public void HSPR_FeesCommissColligateStatist_MultiDeleteMain(int CommID, string UserCode)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiDeleteMain";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            parms.ProcParamters = "@CommID,@UserCode";
            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            parms.Add("UserCode", UserCode, 20);

            // Excute is used instead of DataTable here because no rows are read back.
            DAccess.Excute(parms);
            Dispose();
        }

        #endregion

        #region 汇总费用佣金统计

        /// <summary>
        /// 统计费用佣金
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        public void HSPR_FeesCommissColligateStatist_MultiUpdateStatist(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int IsPrec)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            // This method sends the same four date bounds as MultiInsUpdate plus IsPrec, keyed by
            // the same CommID and UserCode pair as MultiDeleteMain and MultiInsUpdate.
            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiUpdateStatist";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            parms.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@IsPrec";
            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            parms.Add("UserCode", UserCode, 20);
            parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // IsPrec is an int sent as SmallInt; this method does not check its value before
            // sending it.
            parms.Add("IsPrec", IsPrec, SqlDbType.SmallInt);

            // Execution yields no result, and Dispose follows straight after it.
            DAccess.Excute(parms);
            Dispose();

        }

        #endregion

        #region 费用佣金统计-明细-费用-分页

        /// <summary>
        /// 费用佣金统计-明细-费用-分页
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiCutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // resu is set only by GetProcCutPages. Unlike the other methods, this one does not
            // call Dispose. It also passes out Counts before out pageCount, the reverse of its own
            // signature, so keep that mapping when editing the call.
            DataTable resu = null;
            // Paging always runs over this fixed view and selects every column.
            string tablename = "view_HSPR_FeesCommissColligateStatist_Filter";
            string Cols = "*";
            // StatID serves as both topCol and primarCol. It is passed with tops 0 and isdescs 0,
            // and all four values go to GetProcCutPages unchanged.
            string topCol = "StatID";
            int tops = 0;
            string sqlEx = "";
            string primarCol = "StatID";
            int isdescs = 0;

            // Starting sqlEx with a space and then appending SQLEx means the text passed on is
            // never empty. A null or empty SQLEx yields a single space, and "A=1" becomes " A=1".
            sqlEx = " ";
            sqlEx += SQLEx;

            //得到带分页的数据
            resu = GetProcCutPages(out Counts, out pageCount, tablename, Cols, PageSize, PageNo, topCol, tops, sqlEx, primarCol, isdescs);
            //返回结果
            return resu;
        }

        #endregion

        #region 费用佣金统计-明细-费用明细-筛选检索（弹性设置）

        /// <summary>
        /// 费用佣金统计-明细-费用-筛选检索（弹性设置）
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiDueFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , string RegionSNums, long CustTypeID, long ChargeTypeID
            , int RoomState, long CustID,long RoomID, string BuildSNums
            , string CarparkIDs, int ListType, int FeesDateType, string PeriodType
            , string OptUserCode, string OptCode)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            // Compared with ExpenseFilter, this filter takes regions, buildings and car parks as
            // string parameters with size 2000 instead of single ints. It adds RoomState,
            // OptUserCode and OptCode, and drops CostID, StanID and CostCode.
            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiDueFilter";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            // The list holds 18 placeholders, and the Adds below follow exactly this order, one
            // per name.
            parms.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // RegionSNums, BuildSNums and CarparkIDs are each passed as one string; this method
            // neither inspects nor splits them.
            parms.Add("RegionSNums", RegionSNums, 2000);
            parms.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            parms.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState is sent as Int, while ListType and FeesDateType below go as SmallInt.
            parms.Add("RoomState", RoomState, SqlDbType.Int);
            parms.Add("CustID", CustID, SqlDbType.BigInt);
            parms.Add("RoomID", RoomID, SqlDbType.BigInt);
            parms.Add("BuildSNums", BuildSNums, 2000);
            parms.Add("CarparkIDs", CarparkIDs, 2000);
            parms.Add("ListType", ListType, SqlDbType.SmallInt);
            parms.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            parms.Add("PeriodType", PeriodType, 20);

            // OptUserCode and OptCode are the last two placeholders, kept apart from the filter
            // values.
            parms.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a C# string sent as UniqueIdentifier, so it has to be text convertible to
            // a GUID.
            parms.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            //Get Data
            var dt = DAccess.DataTable(parms);
            Dispose();
            return dt;
        }

        #endregion

        #region 费用佣金统计-明细-实收费用统计-筛选-弹性设置

        /// <summary>
        /// 费用佣金统计-明细-实收费用统计-筛选-弹性设置
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPaidFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , string RegionSNums, long CustTypeID, long ChargeTypeID
            , int RoomState, long CustID,long RoomID, string BuildSNums
            , string CarparkIDs, int ListType, int FeesDateType, string PeriodType
            , string OptUserCode, string OptCode)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            // This method sends the same 18 values and types as MultiDueFilter, in the same order;
            // only the procedure name differs.
            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPaidFilter";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            parms.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // The three multi-value strings again go with size 2000, matching MultiDueFilter.
            parms.Add("RegionSNums", RegionSNums, 2000);
            parms.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            parms.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            parms.Add("RoomState", RoomState, SqlDbType.Int);
            parms.Add("CustID", CustID, SqlDbType.BigInt);
            parms.Add("RoomID", RoomID, SqlDbType.BigInt);
            parms.Add("BuildSNums", BuildSNums, 2000);
            parms.Add("CarparkIDs", CarparkIDs, 2000);
            parms.Add("ListType", ListType, SqlDbType.SmallInt);
            parms.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            parms.Add("PeriodType", PeriodType, 20);

            parms.Add("OptUserCode", OptUserCode, 20);
            // As in MultiDueFilter, OptCode must be GUID-convertible text.
            parms.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            //Get Data
            var dt = DAccess.DataTable(parms);
            Dispose();
            return dt;
        }

        #endregion

        #region 费用佣金统计-明细-预收费用统计-筛选-弹性设置

        /// <summary>
        /// 费用佣金统计-明细-预收费用统计-筛选-弹性设置
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiAdvancePaidFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , string RegionSNums, long CustTypeID, long ChargeTypeID
            , int RoomState, long CustID, long RoomID, string BuildSNums
            , string CarparkIDs, int ListType, int FeesDateType, string PeriodType
            , string OptUserCode, string OptCode)
        {
            //Create object of the DB Paramters
            var parms = new DbParamters();

            // This is the third method with this exact argument set. A filter added to
            // MultiDueFilter or MultiPaidFilter is not sent here unless it is also added to this
            // method's placeholder list and Adds.
            parms.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiAdvancePaidFilter";

            //Specify SP as the command type
            parms.CommandType = CommandType.StoredProcedure;
            // The placeholder list is identical to MultiDueFilter and MultiPaidFilter, and the
            // Adds follow it in order.
            parms.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

            //Add all parameters
            parms.Add("CommID", CommID, SqlDbType.Int);
            parms.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            parms.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            parms.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            parms.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            parms.Add("RegionSNums", RegionSNums, 2000);
            parms.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            parms.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            parms.Add("RoomState", RoomState, SqlDbType.Int);
            parms.Add("CustID", CustID, SqlDbType.BigInt);
            parms.Add("RoomID", RoomID, SqlDbType.BigInt);
            parms.Add("BuildSNums", BuildSNums, 2000);
            parms.Add("CarparkIDs", CarparkIDs, 2000);
            parms.Add("ListType", ListType, SqlDbType.SmallInt);
            parms.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            parms.Add("PeriodType", PeriodType, 20);

            parms.Add("OptUserCode", OptUserCode, 20);
            parms.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            //Get Data
            var dt = DAccess.DataTable(parms);
            // Dispose runs only after the rows are in dt, as in the other filters.
            Dispose();
            return dt;
        }

        #endregion
    }
}
