/*
 * Wraps the stored procedures behind fee settlement for employees and users: searches for who
 * still needs settling, pre-calculations, detail printouts, a check on a date range, creation of
 * the payment header, inserts of receipt and detail rows, status changes, deletes and two paged
 * lists. Each method except the two paging ones builds a new DbParamters, names one procedure,
 * lists and adds its parameters, runs it through the shared DAccess object and then calls this
 * object's Dispose. HSPR_FeesPayment_InsUpdate returns a PayID through an output parameter. The
 * methods keyed by PayID take a long of that kind, so a caller normally obtains it first and then
 * passes it to the insert, status and delete calls.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
	/// <summary>
    /// 业务层 表: VelneRo
	/// </summary>
	public partial class VelneRo
	{
        /// <summary>
        /// 查询需要结费的员工
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="OrganCode"></param>
        /// <param name="CutEndDate"></param>
        public DataTable HSPR_FeesPayment_SearchNoPeriodAmount(int CommID, string OrganCode, string CutEndDate)
        {
            // A new parameter set is built for each call, so no parameter from an earlier method
            // leaks into this one even though the DAccess object is shared.
            DbParamters Parm = new DbParamters();

            // The procedure decides the columns of the returned table; this method passes the
            // result through without reading or reshaping it.
            Parm.CommandText = "Proc_HSPR_FeesPayment_SearchNoPeriodAmount";
            Parm.CommandType = CommandType.StoredProcedure;
            // This list names the same parameters, with the @ prefix and in the same order, as the
            // Add calls below; when the procedure's signature changes, both must be updated
            // together.
            Parm.ProcParamters = "@CommID,@OrganCode,@CutEndDate";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            // OrganCode goes through the Add overload whose third argument is an int (20) rather
            // than a SqlDbType; the other text codes in this file use the same overload.
            Parm.Add("OrganCode", OrganCode, 20);
            // CutEndDate arrives as a string but is declared DateTime, so the caller must pass
            // text the data layer can turn into a date; nothing in this method checks it first.
            Parm.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);

            // DAccess.DataTable(Parm) runs the procedure and hands back its rows; an empty result
            // comes back as a table with no rows, not as an error raised here.
            DataTable objTable = DAccess.DataTable(Parm);
            // Dispose is called only after the table is in hand, and the returned table is left
            // for the caller to manage.
            Dispose();
            return objTable;
        }

        /// <summary>
        /// 查询需要结费的用户
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="OrganCode"></param>
        /// <param name="CutEndDate"></param>
        public DataTable HSPR_FeesPayment_SearchUserNoPeriodAmount(int CommID, string OrganCode, string CutEndDate)
        {
            // Same three inputs and the same pattern as the employee search above; only the
            // procedure differs, so a change to the shared parameter list has to be made in both
            // methods.
            DbParamters Parm = new DbParamters();

            Parm.CommandText = "Proc_HSPR_FeesPayment_SearchUserNoPeriodAmount";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@CommID,@OrganCode,@CutEndDate";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("OrganCode", OrganCode, 20);
            // The cutoff is again sent as a DateTime built from the caller's string.
            Parm.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);

            // Rows come straight from the user-side procedure and are returned unchanged.
            DataTable objTable = DAccess.DataTable(Parm);
            Dispose();
            return objTable;
        }

        /// <summary>
        /// 员工结费处理预计算
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        public DataTable HSPR_FeesPayment_SearchNoPeriodUser(int CommID, string BeginDate, string EndDate)
        {
            // Takes a date range instead of the single cutoff used by the two searches above, so
            // callers must supply both ends.
            DbParamters Parm = new DbParamters();

            Parm.CommandText = "Proc_HSPR_FeesPayment_SearchNoPeriodUser";
            Parm.CommandType = CommandType.StoredProcedure;
            // BeginDate comes before EndDate here and in the Add calls; swapping them in one place
            // but not the other would bind the dates to the wrong slots.
            Parm.ProcParamters = "@CommID,@BeginDate,@EndDate";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);

            // The pre-calculation result is returned as rows; this method itself writes nothing.
            DataTable objTable = DAccess.DataTable(Parm);
            Dispose();
            return objTable;
        }

        /// <summary>
        /// 员工结费处理预计算
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="ChargeMode"></param>
        public DataTable HSPR_FeesPayment_SearchNoPeriodUser_Update(int CommID, string BeginDate, string EndDate, String ChargeMode)
        {
            DbParamters Parm = new DbParamters();

            // The _Update variant adds ChargeMode on top of the plain pre-calculation inputs;
            // callers choose between the two methods by whether a charge mode applies.
            Parm.CommandText = "Proc_HSPR_FeesPayment_SearchNoPeriodUser_Update";
            Parm.CommandType = CommandType.StoredProcedure;
            // Four names now, with @ChargeMode last to match the final Add call.
            Parm.ProcParamters = "@CommID,@BeginDate,@EndDate,@ChargeMode";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            // Here ChargeMode is added with an explicit VarChar type, whereas the insert methods
            // further down add it with no type at all.
            Parm.Add("ChargeMode", ChargeMode, SqlDbType.VarChar);


            // Runs the procedure and returns its table.
            DataTable objTable = DAccess.DataTable(Parm);
            Dispose();
            return objTable;
        }

        /// <summary>
        /// 用户结费处理预计算
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        public DataTable HSPR_FeesPayment_SearchUserNoPeriodUser(int CommID, string BeginDate, string EndDate)
        {
            // User-side twin of the employee pre-calculation, with identical parameters and
            // handling.
            DbParamters Parm = new DbParamters();

            Parm.CommandText = "Proc_HSPR_FeesPayment_SearchUserNoPeriodUser";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@CommID,@BeginDate,@EndDate";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            // The end of the range is sent as a DateTime like the start.
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);

            DataTable objTable = DAccess.DataTable(Parm);
            Dispose();
            return objTable;
        }

        /// <summary>
        /// 用户结费处理预计算
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="ChargeMode"></param>
        public DataTable HSPR_FeesPayment_SearchUserNoPeriodUser_Update(int CommID, string BeginDate, string EndDate, String ChargeMode)
        {
            DbParamters Parm = new DbParamters();

            // User-side twin of the employee _Update pre-calculation, again adding ChargeMode as
            // VarChar.
            Parm.CommandText = "Proc_HSPR_FeesPayment_SearchUserNoPeriodUser_Update";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@CommID,@BeginDate,@EndDate,@ChargeMode";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            // The same VarChar typing is used as in the employee variant, so both send the charge
            // mode the same way.
            Parm.Add("ChargeMode", ChargeMode, SqlDbType.VarChar);


            DataTable objTable = DAccess.DataTable(Parm);
            Dispose();
            return objTable;
        }


        /// <summary>
        /// 打印结费表（员工明细）
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        public DataTable HSPR_FeesPayment_SearchNoPeriodDetail(int CommID, string UserCode, string BeginDate, string EndDate)
        {
            // Narrows the printout to one UserCode over a date range; the user-side method below
            // takes the same inputs.
            DbParamters Parm = new DbParamters();

            Parm.CommandText = "Proc_HSPR_FeesPayment_SearchNoPeriodDetail";
            Parm.CommandType = CommandType.StoredProcedure;
            // UserCode sits between CommID and the dates, matching the Add order below.
            Parm.ProcParamters = "@CommID,@UserCode,@BeginDate,@EndDate";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            // UserCode uses the same int-argument overload as the other codes.
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);

            // The detail rows are returned for printing without further processing.
            DataTable objTable = DAccess.DataTable(Parm);
            Dispose();
            return objTable;
        }

        /// <summary>
        /// 打印结费表（用户明细）
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        public DataTable HSPR_FeesPayment_SearchUserNoPeriodDetail(int CommID, string UserCode, string BeginDate, string EndDate)
        {
            DbParamters Parm = new DbParamters();

            // Same shape as the employee detail query; only the procedure name differs.
            Parm.CommandText = "Proc_HSPR_FeesPayment_SearchUserNoPeriodDetail";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@CommID,@UserCode,@BeginDate,@EndDate";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            // Uses the same overload as the employee detail query.
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);

            // The result goes back unchanged.
            DataTable objTable = DAccess.DataTable(Parm);
            Dispose();
            return objTable;
        }


        /// <summary>
        /// 验证日期是否重构
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        public string HSPR_FeesPayment_Check(int CommID, string BeginDate, string EndDate, int IsAuditing, string UserCode)
        {
            // "0" is the result when the procedure returns no rows, so callers can compare against
            // "0" to mean that no match was found.
            string PayID="0";
            DbParamters Parm = new DbParamters();

            // Unlike the other search methods, this one reduces the procedure's result to a single
            // value.
            Parm.CommandText = "Proc_HSPR_FeesPayment_Check";
            Parm.CommandType = CommandType.StoredProcedure;
            // Five inputs: the range plus IsAuditing and UserCode, which the XML summary does not
            // list.
            Parm.ProcParamters = "@CommID,@BeginDate,@EndDate,@IsAuditing,@UserCode";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            // IsAuditing is an int but is sent as SmallInt, so only values from -32768 to 32767
            // fit that type.
            Parm.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            // UserCode uses the same int-argument overload as the other codes.
            Parm.Add("UserCode", UserCode, 20);

            DataTable objTable = DAccess.DataTable(Parm);
            // The guard keeps Rows[0] from being read on an empty table; without it an empty
            // result would throw instead of yielding "0".
            if (objTable.Rows.Count > 0)
            {
                // Only the first column of the first row is read and any further rows are ignored;
                // for example, a first cell of 15 gives "15", while a DBNull cell gives an empty
                // string, not "0".
                PayID = objTable.Rows[0][0].ToString();
            }
            // The table is disposed here because only the extracted string leaves the method.
            objTable.Dispose();
            // Dispose follows the table's disposal, and the same two-step cleanup ends each method
            // in this file.
            Dispose();
            return PayID;
            
       }


        /// <summary>
        /// 实收数据初始化
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="PayUserCode"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        public long HSPR_FeesPayment_InsUpdate(int CommID, string PayUserCode, string BeginDate, string EndDate, string PayMemo)
        {
            // 0 is the starting value, which is replaced by whatever the procedure writes to its
            // output parameter.
            long PayID = 0;
            DbParamters Parm = new DbParamters();

            Parm.CommandText = "Proc_HSPR_FeesPayment_InsUpdate";
            Parm.CommandType = CommandType.StoredProcedure;
            // @PayID is absent from this list because it is registered separately below as an
            // output parameter.
            Parm.ProcParamters = "@CommID,@PayUserCode,@BeginDate,@EndDate,@PayMemo";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            // PayUserCode uses the same int-argument overload as the other codes.
            Parm.Add("PayUserCode", PayUserCode, 20);
            Parm.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            // PayMemo uses the same overload but with 200; the status methods further down pass
            // their memos the same way.
            Parm.Add("PayMemo", PayMemo, 200);


            // PrepareCall loads the parameters into DAccess ahead of time instead of passing Parm
            // to the execute call, which is why the execute call below takes no argument.
            DAccess.PrepareCall(Parm);
            // The output parameter has to be registered after PrepareCall and before execution; it
            // is named with the @ prefix here but read back without it.
            DAccess.RegisterOutParameter("@PayID", SqlDbType.BigInt, 0);
            // The parameterless DataTable() runs the call prepared above; running it before the
            // registration would leave no output slot to read.
            DataTable objTable = DAccess.DataTable();
            // GetInt64 reads the value written by the procedure and is only meaningful after the
            // execution on the previous line.
            PayID = DAccess.GetInt64("PayID");
            // Cleanup comes after the output has been read, so the value is already held in the
            // local PayID.
            Dispose();
            return PayID;
            
       }


        /// <summary>
        ///&nbsp; 收据已交明细插入
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        public void HSPR_FeesPayment_FeesReceipts_PaidInsert(long PayID, int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll)
        {
            // This is the first of six insert methods that take the same nine inputs; the three
            // FeesDetail ones further down add IsHis as a tenth.
            DbParamters Parm = new DbParamters();

            // Writes rows and returns nothing; the PayID passed in ties them to the payment
            // header.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesReceipts_PaidInsert";
            Parm.CommandType = CommandType.StoredProcedure;
            // The nine names are in the same order as the Add calls below, and the other receipt
            // inserts use this same list.
            Parm.ProcParamters = "@PayID,@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            // PayID is a long sent as BigInt, matching the type registered for the output
            // parameter in HSPR_FeesPayment_InsUpdate.
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, 20);
            // ChargeMode is added without a type or size argument, unlike the _Update searches, so
            // the two-argument overload decides how it is sent.
            Parm.Add("ChargeMode", ChargeMode);
            // Both type IDs are longs sent as BigInt.
            Parm.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Parm.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // The parameter is named StateDate, not BeginDate, in both this list and the
            // procedure's parameter list, so the two must stay spelled the same way.
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            // FlagKeyAll uses the same int-argument overload with 20 as the codes.
            Parm.Add("FlagKeyAll", FlagKeyAll, 20);

            // Excute, spelled as it stands, runs the procedure without reading a result set.
            DAccess.Excute(Parm);
            Dispose();

        }


        /// <summary>
        ///&nbsp;收据多缴-可退费金额插入
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        public void HSPR_FeesPayment_FeesReceipts_AdvancePaidInsert(long PayID, int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll)
        {
            DbParamters Parm = new DbParamters();

            // Uses the same inputs and steps as the paid-receipt insert; only the target procedure
            // differs.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesReceipts_AdvancePaidInsert";
            Parm.CommandType = CommandType.StoredProcedure;
            // The parameter list is identical to the other receipt inserts.
            Parm.ProcParamters = "@PayID,@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("ChargeMode", ChargeMode);
            Parm.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Parm.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            Parm.Add("FlagKeyAll", FlagKeyAll, 20);

            // Runs the procedure and returns nothing.
            DAccess.Excute(Parm);
            Dispose();

        }

        /// <summary>
        /// 内扣收费表插入
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        public void HSPR_FeesPayment_FeesReceipts_PrecInsert(long PayID, int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll)
        {
            DbParamters Parm = new DbParamters();

            // Another member of the nine-parameter receipt family; only the procedure differs.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesReceipts_PrecInsert";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID,@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, 20);
            // ChargeMode is again added without a type, as in the other inserts.
            Parm.Add("ChargeMode", ChargeMode);
            Parm.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Parm.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            Parm.Add("FlagKeyAll", FlagKeyAll, 20);

            // Runs the procedure and returns nothing.
            DAccess.Excute(Parm);
            Dispose();

        }


        /// <summary>
        /// 退费代扣收费表插入
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        public void HSPR_FeesPayment_FeesReceipts_RefundPrecInsert(long PayID, int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll)
        {
            DbParamters Parm = new DbParamters();

            // Refund receipt rows go through a procedure separate from the other receipt inserts
            // but take the same inputs.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesReceipts_RefundPrecInsert";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID,@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("ChargeMode", ChargeMode);
            Parm.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Parm.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            Parm.Add("FlagKeyAll", FlagKeyAll, 20);
            // Execution follows straight after the last Add; as elsewhere, all parameters must be
            // added before this call.
            DAccess.Excute(Parm);
            Dispose();

        }



        /// <summary>
        ///&nbsp;退费收据插入
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        public void HSPR_FeesPayment_FeesReceipts_RefundInsert(long PayID, int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll)
        {
            DbParamters Parm = new DbParamters();

            // Same nine inputs again, sent to the refund receipt procedure.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesReceipts_RefundInsert";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID,@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("ChargeMode", ChargeMode);
            Parm.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Parm.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            Parm.Add("FlagKeyAll", FlagKeyAll, 20);

            // Runs the procedure and returns nothing.
            DAccess.Excute(Parm);
            Dispose();

        }


        /// <summary>
        /// 已交明细插入
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesPayment_FeesDetail_PaidInsert(long PayID, int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int IsHis)
        {
            DbParamters Parm = new DbParamters();

            // Detail-level counterpart of the paid-receipt insert, with IsHis added as a tenth
            // input.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesDetail_PaidInsert";
            Parm.CommandType = CommandType.StoredProcedure;
            // @IsHis is last, after FlagKeyAll, matching the final Add call.
            Parm.ProcParamters = "@PayID,@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@IsHis";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("ChargeMode", ChargeMode);
            Parm.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Parm.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            Parm.Add("FlagKeyAll", FlagKeyAll, 20);
            // IsHis is sent as Int, while the flags in the Check and Audit methods are sent as
            // SmallInt.
            Parm.Add("IsHis", IsHis, SqlDbType.Int);

            // Runs the procedure and returns nothing.
            DAccess.Excute(Parm);
            Dispose();

        }


        /// <summary>
        /// 多缴-可退费金额插入
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesPayment_FeesDetail_AdvancePaidInsert(long PayID, int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int IsHis)
        {
            DbParamters Parm = new DbParamters();

            // Same ten inputs as the paid-detail insert, sent to the advance-paid detail
            // procedure.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesDetail_AdvancePaidInsert";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID,@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@IsHis";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("ChargeMode", ChargeMode);
            Parm.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Parm.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            Parm.Add("FlagKeyAll", FlagKeyAll, 20);
            // IsHis is passed through unchanged as an int.
            Parm.Add("IsHis", IsHis, SqlDbType.Int);

            DAccess.Excute(Parm);
            Dispose();

        }


        /// <summary>
        /// 内扣费用变更明细插入
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        public void HSPR_FeesPayment_FeesDetail_PrecInsert(long PayID, int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll)
        {
            DbParamters Parm = new DbParamters();

            // Unlike the paid, advance-paid and refund detail inserts, this detail insert takes
            // only nine inputs, with no IsHis.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesDetail_PrecInsert";
            Parm.CommandType = CommandType.StoredProcedure;
            // The nine-name list matches the receipt inserts rather than the other detail inserts.
            Parm.ProcParamters = "@PayID,@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("ChargeMode", ChargeMode);
            Parm.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Parm.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            Parm.Add("FlagKeyAll", FlagKeyAll, 20);

            // Runs the procedure and returns nothing.
            DAccess.Excute(Parm);
            Dispose();

        }


        /// <summary>
        /// 退费代扣收费明细插入
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        public void HSPR_FeesPayment_FeesDetail_RefundPrecInsert(long PayID, int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll)
        {
            DbParamters Parm = new DbParamters();

            // The refund detail insert also has no IsHis, matching the receipt-level refund insert
            // above.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesDetail_RefundPrecInsert";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID,@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("ChargeMode", ChargeMode);
            Parm.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Parm.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            Parm.Add("FlagKeyAll", FlagKeyAll, 20);

            // Runs the procedure and returns nothing.
            DAccess.Excute(Parm);
            Dispose();

        }



        /// <summary>
        /// 实收比对
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesPayment_FeesDetail_PaidPrecInsert(long PayID, int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int IsHis)
        {
            DbParamters Parm = new DbParamters();

            // Takes the ten-parameter detail shape, including IsHis, and passes it to a procedure
            // that combines paid and prec in its name.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesDetail_PaidPrecInsert";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID,@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@IsHis";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("ChargeMode", ChargeMode);
            Parm.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Parm.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            Parm.Add("FlagKeyAll", FlagKeyAll, 20);
            // IsHis is sent as Int, the same as in the other ten-parameter detail inserts.
            Parm.Add("IsHis", IsHis, SqlDbType.Int);

            DAccess.Excute(Parm);
            Dispose();

        }

        /// <summary>
        /// 退费明细插入
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesPayment_FeesDetail_RefundInsert(long PayID, int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int IsHis)
        {
            DbParamters Parm = new DbParamters();

            // The refund detail insert with IsHis; the nine-parameter refund prec detail insert
            // above is a separate method.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesDetail_RefundInsert";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID,@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@IsHis";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("ChargeMode", ChargeMode);
            Parm.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Parm.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);
            Parm.Add("FlagKeyAll", FlagKeyAll, 20);
            Parm.Add("IsHis", IsHis, SqlDbType.Int);

            // Runs the procedure and returns nothing.
            DAccess.Excute(Parm);
            Dispose();

        }




        /// <summary>
        /// 费用数据转储
        /// </summary>
        /// <param name="PayID"></param>
        public void HSPR_FeesPayment_InsDetail(long PayID)
        {
            DbParamters Parm = new DbParamters();

            // Takes only PayID, so the procedure works from rows already tied to that payment,
            // such as those written by the insert methods above.
            Parm.CommandText = "Proc_HSPR_FeesPayment_InsDetail";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);

            // Runs the procedure and returns nothing.
            DAccess.Excute(Parm);
            Dispose();
        }


        /// <summary>
        ///修改收据转为已使用
        /// </summary>
        /// <param name="PayID"></param>
        public void HSPR_FeesPayment_UpdateBillUse(long PayID)
        {
            DbParamters Parm = new DbParamters();

            // The first of several status methods that take only a PayID; it and the receipts
            // variant below target different procedures.
            Parm.CommandText = "Proc_HSPR_FeesPayment_UpdateBillUse";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);

            DAccess.Excute(Parm);
            Dispose();
        }


        /// <summary>
        ///收据转为已使用
        /// </summary>
        /// <param name="PayID"></param>
        public void HSPR_FeesPayment_FeesReceipts_UpdateBillUse(long PayID)
        {
            DbParamters Parm = new DbParamters();

            // Receipt-level counterpart of the bill-use update above, keyed by the same PayID.
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesReceipts_UpdateBillUse";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);

            DAccess.Excute(Parm);
            Dispose();
        }


        /// <summary>
        ///退回/取消状态
        /// </summary>
        /// <param name="PayID"></param>
        public void HSPR_FeesPayment_Refer(long PayID, string PayMemo)
        {
            DbParamters Parm = new DbParamters();

            // Sends a memo along with PayID, using the same 200 overload as in
            // HSPR_FeesPayment_InsUpdate.
            Parm.CommandText = "Proc_HSPR_FeesPayment_Refer";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID,@PayMemo";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("PayMemo", PayMemo, 200);

            DAccess.Excute(Parm);
            Dispose();
        }



        /// <summary>
        ///收据退回/取消状态
        /// </summary>
        /// <param name="PayID"></param>
        public void HSPR_FeesPayment_ReferReceipts(long PayID)
        {
            // The receipt-level status change takes no memo, unlike HSPR_FeesPayment_Refer.
            DbParamters Parm = new DbParamters();

            Parm.CommandText = "Proc_HSPR_FeesPayment_ReferReceipts";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);

            DAccess.Excute(Parm);
            Dispose();
        }


        /// <summary>
        ///审核
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="UserCode"></param>
        /// <param name="AuditType"></param>
        public void HSPR_FeesPayment_Audit(long PayID,string PayMemo, string UserCode, int AuditType,int IsOk)
        {
            DbParamters Parm = new DbParamters();

            // The parameter order is PayID, PayMemo, UserCode, AuditType, IsOk, which differs from
            // the order of the summary's param tags.
            Parm.CommandText = "Proc_HSPR_FeesPayment_Audit";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID,@PayMemo,@UserCode,@AuditType,@IsOk";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("PayMemo", PayMemo, 200);
            Parm.Add("UserCode", UserCode, 20);
            // AuditType and IsOk are ints sent as SmallInt, so each must fit that range.
            Parm.Add("AuditType", AuditType, SqlDbType.SmallInt);
            Parm.Add("IsOk", IsOk, SqlDbType.SmallInt);

            // Runs the procedure and returns nothing.
            DAccess.Excute(Parm);
            Dispose();
        }



        /// <summary>
        ///&nbsp;收费处理删除
        /// </summary>
        /// <param name="PayID"></param>
        public void HSPR_FeesPayment_Delete(long PayID)
        {
            DbParamters Parm = new DbParamters();

            // Deletes by PayID alone; receipts are removed by the separate method below.
            Parm.CommandText = "Proc_HSPR_FeesPayment_Delete";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);

            DAccess.Excute(Parm);
            Dispose();
        }

        /// <summary>
        ///&nbsp;收据删除
        /// </summary>
        /// <param name="PayID"></param>
        public void HSPR_FeesPayment_DeleteReceipts(long PayID)
        {
            DbParamters Parm = new DbParamters();

            // Receipt-level delete, keyed by the same PayID as the payment delete above.
            Parm.CommandText = "Proc_HSPR_FeesPayment_DeleteReceipts";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);

            DAccess.Excute(Parm);
            Dispose();
        }




        #region【通用分页查询方法】

        /// <summary>
        /// 30_表:HSPR_FeesPayment 分页过滤 视图：view_HSPR_FeesPayment_Filter  -游标方式的分页方法
        /// </summary>
        public System.Data.DataTable HSPR_FeesPayment_CutPage(out  int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Stays null only if the paging call below does not assign it, and is otherwise
            // whatever that call returns.
            System.Data.DataTable dt = null;
            // Rows are read from this view, not from the table named in the summary.
            string StrView = "view_HSPR_FeesPayment_Filter";
            string StrFields = "*"; //需要的字段
            string Sort = "PayID";//主键ID
            // 1 selects descending order, so the first page shows the largest PayID values first.
            int SortOrder = 1;//排序方式： 0=正序（ASC）/  1=倒序（DESC） 
            string StrFilter = "";//过滤自定义SQL语句
            string StrOrder = "PayID";//Order的查询条件
            // 0 selects the regular paging mode, per the inline note.
            int OpeType = 0;//分页类型 0=常规效率  1=极速分页

            // The filter always begins with a single space, so SQLEx is appended after a
            // separator; an empty SQLEx leaves the filter as just " ".
            StrFilter = " ";
            // SQLEx is appended verbatim; for example, " AND CommID=5" yields "  AND CommID=5", so
            // the caller must supply a fragment that fits the view's filter.
            StrFilter += SQLEx;
            // The outputs are passed as Counts then pageCount, and the sizes as PageSize then
            // PageNo, which is the reverse of this method's own parameter order; keep that order
            // when editing the call.
            dt = GetProcCutPages(out Counts,out pageCount, StrView, StrFields, PageSize, PageNo, Sort, SortOrder, StrFilter, StrOrder, OpeType);

            return dt;
        }

        /// <summary>
        /// 15_表:HSPR_FeesPayment_FeesDailyCommiss 分页过滤 视图：view_HSPR_FeesPayment_FeesDailyCommiss_Filter  -游标方式的分页方法
        /// </summary>
        public System.Data.DataTable HSPR_FeesPayment_FeesDailyCommiss_CutPage(out  int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            // This paged list reads from the commission view instead of the payment view.
            string StrView = "view_HSPR_FeesPayment_FeesDailyCommiss_Filter";
            string StrFields = "*"; //需要的字段
            // IID serves as both the sort key and the order key here, as PayID does in the method
            // above.
            string Sort = "IID";//主键ID
            // 0 selects ascending order, the opposite of the payment list, so the smallest IID
            // values come first.
            int SortOrder = 0;//排序方式： 0=正序（ASC）/  1=倒序（DESC） 
            string StrFilter = "";//过滤自定义SQL语句
            string StrOrder = "IID";//Order的查询条件
            int OpeType = 0;//分页类型 0=常规效率  1=极速分页

            // Same filter construction as the payment list: a leading space followed by the
            // caller's SQLEx.
            StrFilter = " ";
            StrFilter += SQLEx;
            // The argument order matches the payment list's call, with Counts before pageCount and
            // PageSize before PageNo.
            dt = GetProcCutPages(out Counts,out pageCount, StrView, StrFields, PageSize, PageNo, Sort, SortOrder, StrFilter, StrOrder, OpeType);

            return dt;
        }


        #endregion

	}
}
