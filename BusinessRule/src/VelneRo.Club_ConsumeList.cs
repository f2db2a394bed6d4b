/*
 * Wraps stored-procedure calls for customer consumption records, their fee lines, a per-session
 * set of staged fee lines, and reservation records. Most methods build a KernelDev DbParamters set
 * that names a procedure and its parameters. They run it through the shared DAccess member, using
 * DataTable when rows come back and Excute when none do, then call Dispose() on this instance
 * before returning. Scalar readers take the first cell of the first row and fall back to a fixed
 * default when no row comes back or the cell won't convert. The deposit and pledge methods instead
 * hand the set to PrepareCall, register an output parameter, run the call and read the generated
 * id back by name. The two paging methods pass a view name and a where fragment to
 * GetProcCutPages, and the reservation methods let RDAClubConsumeListReserve build the parameter
 * set from a TbClubConsumeListReserve item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.Club;
using DBComTables.Club;
using RuleDataAchieve;

namespace BusinessRule
{
    // 消费、收费业务
    public partial class VelneRo
    {
        #region 客户消费资料
        ///  =========================================
        ///  客户消费资料 - 申请 
        ///  =========================================
        public bool Club_ConsumeList_IsInsert(
              int CommID                                        //-- 所属门店 
            , long ConsumeID                                    //-- 消费编号 
            , string UserCode                                   //-- 操作人员 
            , string ConsumeSCode                               //-- 会话编码 
            , decimal BalanceAmount                             //-- 预计消费金额 
            )
        {
            // Starts false, so an empty result set and a first cell that can't be read as an
            // integer both report false to the caller.
            bool ResultStr = false;
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            //-- 参数赋值   
            SQLParamter.CommandText = "Proc_Club_ConsumeList_IsInsert";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            // The names in this list carry the @ prefix while the Add calls below use bare names.
            // Both name the same five parameters in the same order, so adding or removing a
            // parameter means editing this string and the Add calls together.
            SQLParamter.ProcParamters = "@CommID,@ConsumeID,@UserCode,@ConsumeSCode,@BalanceAmount";

            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            // This Add overload takes a size instead of a SqlDbType. Every user-code parameter in
            // this file is given a size of 20, whether it holds the operator, the service staff or
            // the acceptance staff.
            SQLParamter.Add("UserCode", UserCode, 20);
            // ConsumeSCode arrives as a string but is tagged UniqueIdentifier, so callers pass
            // GUID text. The same session parameter also goes to Club_Fees_Temp_Insert,
            // Club_Fees_Temp_UpdateMain and Club_Fees_Temp_IsAccount.
            SQLParamter.Add("ConsumeSCode", ConsumeSCode, SqlDbType.UniqueIdentifier);
            SQLParamter.Add("BalanceAmount", BalanceAmount, SqlDbType.Decimal);
            // DataTable runs the procedure and returns its result rows; only the first cell of the
            // first row is looked at below.
            DataTable ResultTable = DAccess.DataTable(SQLParamter);
            // With zero rows the parse step is skipped and the false set above is returned.
            if (ResultTable.Rows.Count > 0)
            {
                int ResultCode = 0;
                try
                {
                    // Going through ToString lets a numeric cell and a text cell convert the same
                    // way. For example '1' gives 1 and '-1' gives -1, while '1.5' or 'yes' throws
                    // inside the try and is swallowed, leaving ResultCode at 0.
                    ResultCode = Convert.ToInt32(ResultTable.Rows[0][0].ToString());
                }
                catch { ; }
                // Any nonzero code, negative ones included, maps to true; only an exact 0 maps to
                // false. So '-1' from the procedure reads as true, not as an error.
                if (ResultCode == 0)
                {
                    ResultStr = false;
                }
                else
                {
                    ResultStr = true;
                }
            }
            // The table is disposed here because only the bool leaves the method.
            ResultTable.Dispose();
            // Dispose() on this instance follows the database call in each method of this file
            // except the two paging methods, which return without it.
            Dispose();
            return ResultStr;
        }

        ///  =========================================
        ///  客户消费资料 - 过滤
        ///  =========================================
        public DataTable Club_ConsumeList_Filter(
              string SQLEx                                   //-- 条件 
            )
        {
            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            SQLParamter.CommandText = "Proc_Club_ConsumeList_Filter";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            // The condition travels as one string parameter of size 1000. The procedure receives
            // condition text rather than separate typed values, so the caller composes it in full.
            SQLParamter.ProcParamters = "@SQLEx";
            SQLParamter.Add("SQLEx", SQLEx, 1000);

            // The table goes back to the caller undisposed, so from here the caller owns it.
            DataTable Result = DAccess.DataTable(SQLParamter);

            Dispose();
            return Result;
        }

        ///  =========================================
        ///  客户消费资料 - 结账
        ///  =========================================
        public void Club_ConsumeList_CheckOut(
              int CommID                                     //-- 所属门店 
            , long ConsumeID                                 //-- 消费编号 
            )
        {
            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Excute is used because nothing is read back. The method returns void and gives the
            // caller no result code, so its effect can only be seen by querying the record
            // afterwards.
            SQLParamter.CommandText = "Proc_Club_ConsumeList_CheckOut";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@ConsumeID";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费资料 - 恢复
        ///  =========================================
        public void Club_ConsumeList_Open(
              int CommID                                     //-- 所属门店 
            , long ConsumeID                                 //-- 消费编号 
            )
        {
            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Takes the same two keys as Club_ConsumeList_CheckOut and
            // Club_ConsumeList_CheckCancel, built the same way; only the procedure name differs
            // between the three.
            SQLParamter.CommandText = "Proc_Club_ConsumeList_Open";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@ConsumeID";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费资料 - 撤消结账
        ///  =========================================
        public void Club_ConsumeList_CheckCancel(
              int CommID                                     //-- 所属门店 
            , long ConsumeID                                 //-- 消费编号 
            )
        {
            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Nothing here checks the record's current state before the call; any such rule is
            // left to the procedure, and this method returns no result.
            SQLParamter.CommandText = "Proc_Club_ConsumeList_CheckCancel";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@ConsumeID";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费资料 - 帐项总计过滤
        ///  =========================================
        public DataTable Club_ConsumeList_TotalFilter(
              long ConsumeID                                //-- 消费编号 
            )
        {
            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Keyed by ConsumeID alone, without CommID, like the deposit and pledge methods below.
            SQLParamter.CommandText = "Proc_Club_ConsumeList_TotalFilter";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@ConsumeID";
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            // Returns the full result table, not a single total, so the caller reads whatever
            // columns the procedure returns.
            DataTable Result = DAccess.DataTable(SQLParamter);

            Dispose();
            return Result;
        }

        ///  =========================================
        ///  客户消费资料 - 续费
        ///  =========================================
        public void Club_ConsumeList_Renewals(
              int CommID                                     //-- 所属门店 
            , long ConsumeID                                 //-- 消费编号 
            , decimal RenewAmount                            //-- 续费金额 
            , string ConsumeMemo                             //-- 备注 
            , string UserCode                                //-- 操作人员 
            )
        {
            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Sends the amount, memo and operator for one record. Nothing on the C# side checks
            // that RenewAmount is positive, so a zero or negative value is passed through as
            // given.
            SQLParamter.CommandText = "Proc_Club_ConsumeList_Renewals";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@ConsumeID,@RenewAmount,@ConsumeMemo,@UserCode";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            SQLParamter.Add("RenewAmount", RenewAmount, SqlDbType.Decimal);
            // ConsumeMemo gets a size of 500. That is larger than the other memo sizes in this
            // file: 200 for acceptance, 50 for refunds and receipts, and 30 for fee lines.
            SQLParamter.Add("ConsumeMemo", ConsumeMemo, 500);
            SQLParamter.Add("UserCode", UserCode, 20);


            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费资料 - 统计更新
        ///  =========================================
        public void Club_ConsumeList_TotalUpdate(
              int CommID                                     //-- 所属门店 
            , long ConsumeID                                 //-- 消费编号 
            )
        {
            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // No amounts are passed, only the store and record keys. Whatever totals the procedure
            // writes come from data already in the database, not from the caller.
            SQLParamter.CommandText = "Proc_Club_ConsumeList_TotalUpdate";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@ConsumeID";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费资料 - 验收
        ///  =========================================
        public void Club_ConsumeList_Acceptance(
              int CommID                                      //-- 所属门店 
            , long ConsumeID                                  //-- 消费编号 
            , int IsAcceptance                                //-- 是否验收
            , string AcceptanceUserCode                       //-- 验收人员 
            , decimal CompensateAmount                        //-- 补偿金额 
            , string AcceptanceMemo                           //-- 验收备注 
            )
        {
            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // All six values go to one procedure in a single call, so the acceptance flag, the
            // staff code, the compensation and the memo are written together.
            SQLParamter.CommandText = "Proc_Club_ConsumeList_Acceptance";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@ConsumeID,@IsAcceptance,@AcceptanceUserCode,@CompensateAmount,@AcceptanceMemo";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            // IsAcceptance is an int but tagged SmallInt, so only values in -32768..32767 fit the
            // declared type.
            SQLParamter.Add("IsAcceptance", IsAcceptance, SqlDbType.SmallInt);
            SQLParamter.Add("AcceptanceUserCode", AcceptanceUserCode, 20);
            // CompensateAmount is sent along with the acceptance. Club_ConsumeList_GetCompensate
            // reads a compensation figure back for the same CommID and ConsumeID pair.
            SQLParamter.Add("CompensateAmount", CompensateAmount, SqlDbType.Decimal);
            // AcceptanceMemo is sized 200, smaller than the 500 used for the renewal memo.
            SQLParamter.Add("AcceptanceMemo", AcceptanceMemo, 200);


            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费资料 - 撤消验收
        ///  =========================================
        public void Club_ConsumeList_AcceptanceCancel(
              int CommID                                      //-- 所属门店 
            , long ConsumeID                                  //-- 消费编号 
            )
        {
            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Club_ConsumeList_AcceptanceIsCancel takes the same two keys and returns an int code.
            // This method does not call it, so any check happens only if the caller runs that
            // method first.
            SQLParamter.CommandText = "Proc_Club_ConsumeList_AcceptanceCancel";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@ConsumeID";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费资料 - 能否撤消验收
        ///  =========================================
        public int Club_ConsumeList_AcceptanceIsCancel(
              int CommID                                     //-- 所属门店 
            , long ConsumeID                                 //-- 消费编号 
            )
        {
            // Defaults to 0, which is also what comes back when no row is returned or the cell
            // won't convert. A caller can't tell those cases apart from a real 0 from the
            // procedure.
            int ResultStr = 0;

            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            SQLParamter.CommandText = "Proc_Club_ConsumeList_AcceptanceIsCancel";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@ConsumeID";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DataTable Result = DAccess.DataTable(SQLParamter);
            if (Result.Rows.Count > 0)
            {
                try
                {
                    // Unlike Club_ConsumeList_IsInsert and Club_ConsumeList_IsReceive, the raw
                    // code is returned instead of being folded to a bool, so values such as 2 or
                    // -1 reach the caller unchanged.
                    ResultStr = Convert.ToInt32(Result.Rows[0][0].ToString());
                }
                catch { ; }
            }

            Result.Dispose();
            Dispose();
            return ResultStr;
        }

        ///  =========================================
        ///  客户消费资料 - 查询押金金额
        ///  =========================================
        public DataTable Club_ConsumeList_GetDepositAmount(
              long ConsumeID                                //-- 消费编号 
            )
        {
            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Returns the whole result table rather than one amount; the caller picks the row and
            // column it needs.
            SQLParamter.CommandText = "Proc_Club_ConsumeList_GetDepositAmount";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@ConsumeID";
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DataTable Result = DAccess.DataTable(SQLParamter);

            Dispose();
            return Result;
        }

        ///  =========================================
        ///  客户消费资料 - 查询押金类型
        ///  =========================================
        public int Club_ConsumeList_GetDepositType(
              long ConsumeID                                //-- 消费编号 
            )
        {
            // Defaults to 1, not 0. With no row, or a first cell like 'x' that won't convert, the
            // caller gets 1, which is indistinguishable from a real type 1.
            int Result = 1;

            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            SQLParamter.CommandText = "Proc_Club_ConsumeList_GetDepositType";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@ConsumeID";
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DataTable ResultTable = DAccess.DataTable(SQLParamter);
            if (ResultTable.Rows.Count > 0)
            {
                try
                {
                    // The first cell goes through ToString and Convert.ToInt32, so text such as
                    // '2' and a numeric 2 both yield 2.
                    Result = Convert.ToInt32(ResultTable.Rows[0][0].ToString());
                }
                catch { ; }
            }
            Dispose();
            return Result;
        }

        ///  =========================================
        ///  客户消费资料 - 押金返还
        ///  =========================================
        public long Club_ConsumeList_RefundDeposit(
              long ConsumeID                                //-- 消费编号 
            , decimal RefundDepositAmount                   //-- 退还押金 
            , string RefundMemo                             //-- 退还备注 
            , string UserCode                               //-- 操作人员 
            , string ChargeMode                             //-- 结算方式 
            , string BankName                               //-- 银行抬头 
            , string BankAccount                            //-- 银行账名 
            )
        {
            // Holds 0 only until the output value is read; whatever GetInt64 returns replaces it.
            long Result = 0;

            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            SQLParamter.CommandText = "Proc_Club_ConsumeList_RefundDeposit";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            // Seven inputs are listed here; the @RefundID output is not among them because it is
            // registered separately on DAccess below.
            SQLParamter.ProcParamters = "@ConsumeID,@RefundDepositAmount,@RefundMemo,@UserCode,@ChargeMode,@BankName,@BankAccount";
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            SQLParamter.Add("RefundDepositAmount", RefundDepositAmount, SqlDbType.Decimal);
            SQLParamter.Add("RefundMemo", RefundMemo, 50);
            SQLParamter.Add("UserCode", UserCode, 20);
            // ChargeMode uses the two-argument Add, with neither a size nor a type, unlike the
            // other string parameters in this method.
            SQLParamter.Add("ChargeMode", ChargeMode);
            SQLParamter.Add("BankName", BankName, 50);
            SQLParamter.Add("BankAccount", BankAccount, 50);

            //-- 添加返回参数 
            DAccess.PrepareCall(SQLParamter);
            // The output parameter is registered after PrepareCall has taken the parameter set and
            // before the call runs. Moving it before PrepareCall or after the DataTable call would
            // break that sequence.
            DAccess.RegisterOutParameter("@RefundID", SqlDbType.BigInt, 0);

            // The no-argument DataTable runs the call prepared above. The output value is only
            // read after this line, so the two must stay in this order.
            DataTable ResultTable = DAccess.DataTable();
            // Registered as @RefundID but read back as RefundID without the prefix, the same
            // naming split as between ProcParamters and the Add calls.
            Result = DAccess.GetInt64("RefundID");

            Dispose();
            return Result;
        }

        ///  =========================================
        ///  客户消费资料 - 押金收款
        ///  =========================================
        public long Club_ConsumeList_ReceiveDeposit(
              long ConsumeID                                     //-- 消费编号 
            , decimal ReceiveDepositAmount                       //-- 收取押金 
            , string ReceiveMemo                                 //-- 收款备注 
            , string UserCode                                    //-- 操作人员 
            , string ChargeMode                                  //-- 结算方式 
            , string BankName                                    //-- 银行抬头 
            , string BankAccount                                 //-- 银行账名 
            , int DepositType                                    //-- 押金类型 
            )
        {
            // Holds 0 until the output value read after the call replaces it.
            long Result = 0;

            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Same sequence as Club_ConsumeList_RefundDeposit, with an extra DepositType input and
            // an output named @ReceiveID instead of @RefundID.
            SQLParamter.CommandText = "Proc_Club_ConsumeList_ReceiveDeposit";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@ConsumeID,@ReceiveDepositAmount,@ReceiveMemo,@UserCode,@ChargeMode,@BankName,@BankAccount,@DepositType";
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            SQLParamter.Add("ReceiveDepositAmount", ReceiveDepositAmount, SqlDbType.Decimal);
            SQLParamter.Add("ReceiveMemo", ReceiveMemo, 50);
            SQLParamter.Add("UserCode", UserCode, 20);
            SQLParamter.Add("ChargeMode", ChargeMode);
            SQLParamter.Add("BankName", BankName, 50);
            SQLParamter.Add("BankAccount", BankAccount, 50);
            // DepositType is an int tagged SmallInt. Club_ConsumeList_GetDepositType reads a type
            // back for a ConsumeID and defaults to 1.
            SQLParamter.Add("DepositType", DepositType, SqlDbType.SmallInt);

            //-- 添加返回参数 
            DAccess.PrepareCall(SQLParamter);
            // Registered after PrepareCall and before the call runs, as in the refund methods.
            DAccess.RegisterOutParameter("@ReceiveID", SqlDbType.BigInt, 0);

            DataTable ResultTable = DAccess.DataTable();
            // Read back by the bare name ReceiveID after the call has run.
            Result = DAccess.GetInt64("ReceiveID");

            Dispose();
            return Result;
        }

        ///  =========================================
        ///  客户消费资料 - 保证金返还
        ///  =========================================
        public long Club_ConsumeList_RefundPledge(
              long ConsumeID                                //-- 消费编号 
            , decimal RefundPledgeAmount                    //-- 退还保证金 
            , string RefundMemo                             //-- 退还备注 
            , string UserCode                               //-- 操作人员 
            , string ChargeMode                             //-- 结算方式 
            , string BankName                               //-- 银行抬头 
            , string BankAccount                            //-- 银行账名 
            )
        {
            // Holds 0 until GetInt64 supplies the output value.
            long Result = 0;

            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Same shape as Club_ConsumeList_RefundDeposit: the same parameter order, the same
            // sizes and the same output name @RefundID. Only the procedure name and the amount
            // parameter's name differ.
            SQLParamter.CommandText = "Proc_Club_ConsumeList_RefundPledge";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@ConsumeID,@RefundPledgeAmount,@RefundMemo,@UserCode,@ChargeMode,@BankName,@BankAccount";
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            SQLParamter.Add("RefundPledgeAmount", RefundPledgeAmount, SqlDbType.Decimal);
            SQLParamter.Add("RefundMemo", RefundMemo, 50);
            SQLParamter.Add("UserCode", UserCode, 20);
            SQLParamter.Add("ChargeMode", ChargeMode);
            SQLParamter.Add("BankName", BankName, 50);
            SQLParamter.Add("BankAccount", BankAccount, 50);

            //-- 添加返回参数 
            DAccess.PrepareCall(SQLParamter);
            // Registered between PrepareCall and the call, as in the other two deposit methods.
            DAccess.RegisterOutParameter("@RefundID", SqlDbType.BigInt, 0);

            DataTable ResultTable = DAccess.DataTable();
            // Read by the bare name RefundID, matching the @RefundID registered above.
            Result = DAccess.GetInt64("RefundID");

            Dispose();
            return Result;
        }

        ///  =========================================
        ///  客户消费资料 - 查询补偿费用
        ///  =========================================
        public decimal Club_ConsumeList_GetCompensate(
              int CommID                                     //-- 所属门店 
            , long ConsumeID                                 //-- 消费编号 
            )
        {
            // Starts at 0, so no row or an unconvertible cell both read as 0.
            decimal Result = 0;

            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            SQLParamter.CommandText = "Proc_Club_ConsumeList_GetCompensate";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@ConsumeID";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DataTable ResultTable = DAccess.DataTable(SQLParamter);
            if (ResultTable.Rows.Count > 0)
            {
                try
                {
                    // Convert.ToDecimal on the text uses the current culture. Where '.' is the
                    // decimal separator, '12.50' gives 12.50; text that culture can't parse
                    // throws, is swallowed, and leaves 0.
                    Result = Convert.ToDecimal(ResultTable.Rows[0][0].ToString());
                }
                catch { ; }
            }

            Dispose();
            return Result;
        }

        ///  =========================================
        ///  客户消费资料 - 查询可退押金余额
        ///  =========================================
        public decimal Club_ConsumeList_GetMayReceiveDeposit(
              int CommID                                     //-- 所属门店 
            , long ConsumeID                                 //-- 消费编号 
            )
        {
            // Starts at 0 and follows the same read as Club_ConsumeList_GetCompensate, only
            // against a different procedure.
            decimal Result = 0;

            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            SQLParamter.CommandText = "Proc_Club_ConsumeList_GetMayReceiveDeposit";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@ConsumeID";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DataTable ResultTable = DAccess.DataTable(SQLParamter);
            if (ResultTable.Rows.Count > 0)
            {
                try
                {
                    // The first cell is parsed as a decimal through its text; a missing row or
                    // unparsable text leaves 0.
                    Result = Convert.ToDecimal(ResultTable.Rows[0][0].ToString());
                }
                catch { ; }
            }

            Dispose();
            return Result;
        }
        ///  =========================================
        ///  客户消费资料 - 查询是否收款
        ///  =========================================
        public bool Club_ConsumeList_IsReceive(
              int CommID                                     //-- 所属门店 
            , long ConsumeID                                 //-- 消费编号 
            )
        {
            // Same folding as Club_ConsumeList_IsInsert: a nonzero code gives true, and 0, an
            // empty result or an unreadable cell give false.
            bool ResultStr = false;

            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            SQLParamter.CommandText = "Proc_Club_ConsumeList_IsReceive";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@ConsumeID";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DataTable ResultTable = DAccess.DataTable(SQLParamter);
            if (ResultTable.Rows.Count > 0)
            {
                int ResultCode = 0;
                try
                {
                    // A code of '1' or '-1' makes ResultCode nonzero; '1.5' throws inside the try
                    // and leaves 0.
                    ResultCode = Convert.ToInt32(ResultTable.Rows[0][0].ToString());
                }
                catch { ; }
                if (ResultCode == 0)
                {
                    ResultStr = false;
                }
                else
                {
                    ResultStr = true;
                }
            }
            // The table is disposed because only the bool is returned.
            ResultTable.Dispose();
            Dispose();
            return ResultStr;
        }

        #endregion 客户消费资料

        #region 客户消费帐项
        ///  =============================================
        ///  客户消费帐项  - 分页输出
        ///  =============================================
        public DataTable Club_Fees_CutPage(
               out int pageCount                     //-- 总页数
            , out int Counts                         //-- 总记录数
            , string SQLEx                           //-- 查询条件语句
            , int PageNo                             //-- 页数
            , int PageSize                           //-- 每页条数
            )
        {
            // Stays null only until GetProcCutPages assigns it; the method returns whatever that
            // helper returns.
            DataTable Result = null;

            //-- 方法调用  
            string DbObject = "view_Club_Fees_Filter";
            // Column '*' asks for every column of the view named above.
            string Column = "*";
            // Both the clustered index and the primary key are FeesID, so paging and ordering use
            // the same column.
            string ClusteredIndex = "FeesID";  //-- 主键、聚合索引
            int ClusteredIndexSort = 0;   //-- 主键、聚合索引，排序时用的（0－Desc默认；1－Asc）
            string StrWhere = "";
            string PrimaryKeyColumn = "FeesID";
            int PrimaryKeySort = 0;

            // StrWhere becomes a single space followed by SQLEx unchanged. For SQLEx 'AND
            // CommID=3' it is ' AND CommID=3', so the caller's text supplies the whole condition.
            StrWhere = " ";
            StrWhere += SQLEx;

            // The out values go in as Counts then pageCount, and PageSize goes before PageNo. That
            // is the reverse of this method's own parameter order, so the helper's parameter
            // positions decide which value each one receives.
            Result = GetProcCutPages(out Counts, out pageCount, DbObject, Column, PageSize, PageNo,
                ClusteredIndex, ClusteredIndexSort, StrWhere, PrimaryKeyColumn, PrimaryKeySort);

            return Result;
        }

        ///  =========================================
        ///  客户消费帐项 - 过滤
        ///  =========================================
        public DataTable Club_Fees_Filter(
              string SQLEx                                   //-- 条件 
            )
        {
            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            SQLParamter.CommandText = "Proc_Club_Fees_Filter";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@SQLEx";
            SQLParamter.Add("SQLEx", SQLEx, 1000);

            DataTable Result = DAccess.DataTable(SQLParamter);

            Dispose();
            return Result;
        }
        #endregion 客户消费帐项

        #region 客户消费相关 - 暂存
        ///  =============================================
        ///  客户消费相关 - 暂存 - 分页输出
        ///  =============================================
        public DataTable Club_Fees_Temp_CutPage(
               out int pageCount                     //-- 总页数
            , out int Counts                         //-- 总记录数
            , string SQLEx                           //-- 查询条件语句
            , int PageNo                             //-- 页数
            , int PageSize                           //-- 每页条数
            )
        {
            // Stays null until GetProcCutPages returns.
            DataTable Result = null;

            //-- 方法调用  
            string DbObject = "view_Club_Fees_Temp_Filter";
            // Same paging setup as Club_Fees_CutPage, reading the staging view instead, with
            // FeesID as the key and the same sort settings.
            string Column = "*";
            string ClusteredIndex = "FeesID";  //-- 主键、聚合索引
            int ClusteredIndexSort = 0;   //-- 主键、聚合索引，排序时用的（0－Desc默认；1－Asc）
            string StrWhere = "";
            string PrimaryKeyColumn = "FeesID";
            int PrimaryKeySort = 0;

            // The where fragment is built the same way: a leading space, then SQLEx unchanged.
            StrWhere = " ";
            StrWhere += SQLEx;

            // Counts and pageCount, and PageSize then PageNo, are passed in the same positions as
            // in Club_Fees_CutPage.
            Result = GetProcCutPages(out Counts, out pageCount, DbObject, Column, PageSize, PageNo,
                ClusteredIndex, ClusteredIndexSort, StrWhere, PrimaryKeyColumn, PrimaryKeySort);

            return Result;
        }

        ///  =========================================
        ///  客户消费相关 - 暂存 - 过滤
        ///  =========================================
        public DataTable Club_Fees_Temp_Filter(
              string SQLEx                                   //-- 条件 
            )
        {
            //-- 参数赋值  
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Same single-string condition as the other filter methods, sent to the staging filter
            // procedure.
            SQLParamter.CommandText = "Proc_Club_Fees_Temp_Filter";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@SQLEx";
            SQLParamter.Add("SQLEx", SQLEx, 1000);

            // The result table goes back to the caller undisposed.
            DataTable Result = DAccess.DataTable(SQLParamter);

            Dispose();
            return Result;
        }

        ///  =========================================
        ///  客户消费相关 - 暂存 - 删除所有暂存
        ///  =========================================
        public void Club_Fees_Temp_DeleteMain(
              int CommID                                   //-- 所属门店 
            , string UserCode                              //-- 操作人员 
            )
        {
            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Passes only CommID and UserCode, with no ConsumeSCode or FeesID, so the call cannot
            // narrow to one session or one line. Club_Fees_Temp_Delete is the single-line form.
            SQLParamter.CommandText = "Proc_Club_Fees_Temp_DeleteMain";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@UserCode";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("UserCode", UserCode, 20);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费相关 - 暂存 - 删除暂存
        ///  =========================================
        public void Club_Fees_Temp_Delete(
              long FeesID                            //-- 帐项编号 
            )
        {
            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Takes one FeesID and nothing else, so no store or operator value is sent with it.
            SQLParamter.CommandText = "Proc_Club_Fees_Temp_Delete";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@FeesID";
            SQLParamter.Add("FeesID", FeesID, SqlDbType.BigInt);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费相关 - 暂存 - 正式消费资料 - 统一改账
        ///  =========================================
        public void Club_Fees_Temp_UpdateMain(
              int CommID                                   //-- 所属门店 
            , string UserCode                              //-- 操作人员 
            , string ConsumeSCode                          //-- 会话编码 
            )
        {
            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Takes the same three keys as Club_Fees_Temp_IsAccount. That method returns a code
            // while this one returns nothing, so a caller that wants the check runs IsAccount
            // first.
            SQLParamter.CommandText = "Proc_Club_Fees_Temp_UpdateMain";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@UserCode,@ConsumeSCode";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("UserCode", UserCode, 20);
            // The session code is tagged UniqueIdentifier, so the text has to be a GUID, as with
            // the other ConsumeSCode parameters.
            SQLParamter.Add("ConsumeSCode", ConsumeSCode, SqlDbType.UniqueIdentifier);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费相关 - 暂存 - 保存暂存
        ///  =========================================
        public void Club_Fees_Temp_Insert(
              int CommID                             //-- 所属门店 
            , int DetailType                         //-- 帐项类型 
            , long MerchID                           //-- 编号 
            , long StanID                            //-- 设置编号 
            , decimal ConsumePrice                   //-- 消费单价 
            , decimal ConsumeCount                   //-- 消费数量 
            , decimal ConsumeAmount                  //-- 消费金额 
            , decimal DepositAmount                  //-- 押金金额 
            , decimal DiscountAmount                 //-- 折扣金额 
            , decimal DueAmount                      //-- 应缴金额 
            , decimal PledgeAmount                   //-- 保证金 
            , string FeesStartDate                   //-- 开始时间 
            , string FeesEndDate                     //-- 结束时间 
            , int IsEndDate                          //-- 有无结束时间 
            , string AccountUserCode                 //-- 服务人员 
            , long ConsumeID                         //-- 消费编号 
            , string UserCode                        //-- 操作人员 
            , string ConsumeSCode                    //-- 会话标识 
            , long MemberID                          //-- 会员编号 
            , long CardID                            //-- 条码 
            , int ConsumeType                        //-- 消费类型 
            , int IsCompensate                       //-- 是否补偿 
            , string FeesMemo                        //-- 备注 
            , string UseCardSign                     //-- 次卡售卡单号 
            , string PaperName                       //-- 同意书 
            , string PaperCode                       //-- 同意书编号 
            , long UseCardID                         //-- 次卡消费 - 卡号 
            , int UseCardTimes                       //-- 次卡消费 - 次数 
            , string UseCardSign1                    //-- 次卡使用单编号 
            , string UseCardSign2                    //-- 次卡售卡单编号 
            )
        {
            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            SQLParamter.CommandText = "Proc_Club_Fees_Temp_Insert";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            // The thirty names here line up one to one, and in order, with the Add calls that
            // follow.
            SQLParamter.ProcParamters = "@CommID,@DetailType,@MerchID,@StanID,@ConsumePrice" +
                            ",@ConsumeCount,@ConsumeAmount,@DepositAmount,@DiscountAmount,@DueAmount" +
                            ",@PledgeAmount,@FeesStartDate,@FeesEndDate,@IsEndDate,@AccountUserCode,@ConsumeID" +
                            ",@UserCode,@ConsumeSCode,@MemberID,@CardID,@ConsumeType,@IsCompensate,@FeesMemo,@UseCardSign" +
                            ",@PaperName,@PaperCode,@UseCardID,@UseCardTimes,@UseCardSign1,@UseCardSign2";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            // DetailType, IsEndDate, ConsumeType and IsCompensate are ints tagged SmallInt, so
            // each has to fit in -32768..32767.
            SQLParamter.Add("DetailType", DetailType, SqlDbType.SmallInt);
            SQLParamter.Add("MerchID", MerchID, SqlDbType.BigInt);
            SQLParamter.Add("StanID", StanID, SqlDbType.BigInt);
            SQLParamter.Add("ConsumePrice", ConsumePrice, SqlDbType.Decimal);
            SQLParamter.Add("ConsumeCount", ConsumeCount, SqlDbType.Decimal);
            // Nothing here derives ConsumeAmount from price and count, or DueAmount from the other
            // amounts. With price 50 and count 2 the caller still has to pass 100 itself, because
            // each value is sent exactly as given.
            SQLParamter.Add("ConsumeAmount", ConsumeAmount, SqlDbType.Decimal);
            SQLParamter.Add("DepositAmount", DepositAmount, SqlDbType.Decimal);
            SQLParamter.Add("DiscountAmount", DiscountAmount, SqlDbType.Decimal);
            SQLParamter.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            SQLParamter.Add("PledgeAmount", PledgeAmount, SqlDbType.Decimal);
            // Start and end dates arrive as strings but are tagged DateTime, so callers pass date
            // text rather than DateTime values.
            SQLParamter.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime);
            SQLParamter.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            // IsEndDate is sent alongside FeesEndDate. Both always go to the procedure, and the C#
            // side doesn't blank one based on the other.
            SQLParamter.Add("IsEndDate", IsEndDate, SqlDbType.SmallInt);
            SQLParamter.Add("AccountUserCode", AccountUserCode, 20);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            SQLParamter.Add("UserCode", UserCode, 20);
            SQLParamter.Add("ConsumeSCode", ConsumeSCode, SqlDbType.UniqueIdentifier);
            SQLParamter.Add("MemberID", MemberID, SqlDbType.BigInt);
            SQLParamter.Add("CardID", CardID, SqlDbType.BigInt);
            SQLParamter.Add("ConsumeType", ConsumeType, SqlDbType.SmallInt);
            SQLParamter.Add("IsCompensate", IsCompensate, SqlDbType.SmallInt);
            // FeesMemo is sized 30, and PaperName 20, PaperCode 30, the card signs 20 each.
            SQLParamter.Add("FeesMemo", FeesMemo, 30);
            SQLParamter.Add("UseCardSign", UseCardSign, 20);
            SQLParamter.Add("PaperName", PaperName, 20);
            SQLParamter.Add("PaperCode", PaperCode, 30);
            SQLParamter.Add("UseCardID", UseCardID, SqlDbType.BigInt);
            // UseCardTimes is tagged Int, not SmallInt like the other int flags in this call.
            SQLParamter.Add("UseCardTimes", UseCardTimes, SqlDbType.Int);
            SQLParamter.Add("UseCardSign1", UseCardSign1, 20);
            SQLParamter.Add("UseCardSign2", UseCardSign2, 20);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费相关 - 暂存 - 更新暂存
        ///  =========================================
        public void Club_Fees_DetailEdit(
              long FeesID                            //-- 帐项编号 
            , decimal ConsumeCount                   //-- 消费数量 
            , decimal ConsumeAmount                  //-- 消费金额 
            , decimal DepositAmount                  //-- 押金金额 
            , decimal DiscountAmount                 //-- 折扣金额 
            , decimal DueAmount                      //-- 应缴金额 
            , decimal PledgeAmount                   //-- 保证金 
            , string FeesStartDate                   //-- 开始时间 
            , string FeesEndDate                     //-- 结束时间 
            , int IsEndDate                          //-- 有无结束时间 
            , string AccountUserCode                 //-- 服务人员 
            , string FeesMemo                        //-- 备注 
            , string UseCardSign                     //-- 次卡售卡单号 
            , string PaperName                       //-- 同意书 
            , string PaperCode                       //-- 同意书编号 
            , long UseCardID                         //-- 次卡消费 - 卡号 
            , int UseCardTimes                       //-- 次卡消费 - 次数 
            )
        {
            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Keyed by FeesID alone. The item, price, member, card, session and store fields of
            // Club_Fees_Temp_Insert are not among its parameters, so they can't be changed through
            // this method.
            SQLParamter.CommandText = "Proc_Club_Fees_DetailEdit";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            // Seventeen names, matching the Add calls in order. UseCardSign1 and UseCardSign2 from
            // the insert are not among them.
            SQLParamter.ProcParamters = "@FeesID,@ConsumeCount,@ConsumeAmount,@DepositAmount,@DiscountAmount,@DueAmount,@PledgeAmount" +
                            ",@FeesStartDate,@FeesEndDate,@IsEndDate,@AccountUserCode,@FeesMemo,@UseCardSign" +
                            ",@PaperName,@PaperCode,@UseCardID,@UseCardTimes";
            SQLParamter.Add("FeesID", FeesID, SqlDbType.BigInt);
            SQLParamter.Add("ConsumeCount", ConsumeCount, SqlDbType.Decimal);
            SQLParamter.Add("ConsumeAmount", ConsumeAmount, SqlDbType.Decimal);
            SQLParamter.Add("DepositAmount", DepositAmount, SqlDbType.Decimal);
            SQLParamter.Add("DiscountAmount", DiscountAmount, SqlDbType.Decimal);
            SQLParamter.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            SQLParamter.Add("PledgeAmount", PledgeAmount, SqlDbType.Decimal);
            // Date text again tagged DateTime, as in Club_Fees_Temp_Insert.
            SQLParamter.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime);
            SQLParamter.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            SQLParamter.Add("IsEndDate", IsEndDate, SqlDbType.SmallInt);
            SQLParamter.Add("AccountUserCode", AccountUserCode, 20);
            SQLParamter.Add("FeesMemo", FeesMemo, 30);
            SQLParamter.Add("UseCardSign", UseCardSign, 20);
            SQLParamter.Add("PaperName", PaperName, 20);
            SQLParamter.Add("PaperCode", PaperCode, 30);
            SQLParamter.Add("UseCardID", UseCardID, SqlDbType.BigInt);
            SQLParamter.Add("UseCardTimes", UseCardTimes, SqlDbType.Int);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费相关 - 暂存 - 删除单个暂存
        ///  =========================================
        public void Club_Fees_DetailDelete(
              long FeesID                               //-- 帐项编号 
            )
        {
            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Takes one FeesID, the same single key as Club_Fees_Temp_Delete, but goes to a
            // different procedure.
            SQLParamter.CommandText = "Proc_Club_Fees_DetailDelete";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@FeesID";
            SQLParamter.Add("FeesID", FeesID, SqlDbType.BigInt);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费相关 - 暂存 - 正式消费资料 - 保存明细
        ///  =========================================
        public void Club_Fees_Temp_InsFormal(
              long FeesID                               //-- 暂存编号 
            , long ConsumeID                            //-- 消费编号 
            )
        {
            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            // Handles one FeesID per call; a caller with several staged lines calls it once per
            // line with the same ConsumeID.
            SQLParamter.CommandText = "Proc_Club_Fees_Temp_InsFormal";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@FeesID,@ConsumeID";
            SQLParamter.Add("FeesID", FeesID, SqlDbType.BigInt);
            SQLParamter.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DAccess.Excute(SQLParamter);
            Dispose();
        }

        ///  =========================================
        ///  客户消费相关 - 暂存 - 正式消费资料 - 查询能否记帐
        ///  =========================================
        public int Club_Fees_Temp_IsAccount(
              int CommID                                   //-- 所属门店 
            , string UserCode                              //-- 操作人员 
            , string ConsumeSCode                          //-- 会话编码 
            )
        {
            // Defaults to 1, so no row or an unconvertible cell gives 1, the same as a real 1 from
            // the procedure.
            int Result = 1;

            //-- 参数赋值 
            KernelDev.DataAccess.DbParamters SQLParamter = new KernelDev.DataAccess.DbParamters();
            SQLParamter.CommandText = "Proc_Club_Fees_Temp_IsAccount";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@CommID,@UserCode,@ConsumeSCode";
            SQLParamter.Add("CommID", CommID, SqlDbType.Int);
            SQLParamter.Add("UserCode", UserCode, 20);
            SQLParamter.Add("ConsumeSCode", ConsumeSCode, SqlDbType.UniqueIdentifier);

            DataTable ResultTable = DAccess.DataTable(SQLParamter);
            if (ResultTable.Rows.Count > 0)
            {
                try
                {
                    // The first cell is converted through its text; '0' gives 0 and anything
                    // unparsable leaves the default 1.
                    Result = Convert.ToInt32(ResultTable.Rows[0][0].ToString());
                }
                catch { ; }
            }

            Dispose();
            return Result;
        }

        #endregion 客户消费相关 - 暂存

        #region 客户预约消费资料
        ///  =========================================
        ///  客户预约消费资料 - 基础
        ///  =========================================
        public void Club_ConsumeListReserve_Base_Insert(
            ref TbClubConsumeListReserve Item
            )
        {
            //-- 添加记录
            RDAClubConsumeListReserve RDAClubConsumeListReserve = new RDAClubConsumeListReserve();
            // The caller's item is handed to the access object and never reassigned here, so the
            // ref modifier does not change the caller's reference in this method.
            RDAClubConsumeListReserve.Item = Item;
            // SQLParamters builds the parameter set from the item. The DbParamtersEnum value is
            // the only thing that differs between the insert, update and filter calls.
            DbParamters ProcParamters = null; ProcParamters = RDAClubConsumeListReserve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(ProcParamters);
            Dispose();
        }

        ///  =========================================
        ///  客户预约消费资料 - 基础
        ///  =========================================
        public void Club_ConsumeListReserve_Base_Update(
            ref TbClubConsumeListReserve Item
            )
        {
            //-- 更新记录
            RDAClubConsumeListReserve RDAClubConsumeListReserve = new RDAClubConsumeListReserve();
            RDAClubConsumeListReserve.Item = Item;
            // Same steps as the insert, with DbParamtersEnum.Update chosen instead.
            DbParamters ProcParamters = null; ProcParamters = RDAClubConsumeListReserve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(ProcParamters);
            Dispose();
        }

        ///  =========================================
        ///  客户预约消费资料 - 基础
        ///  =========================================
        public void Club_ConsumeListReserve_Base_Delete(
            int ReserveID
            )
        {
            //-- 删除记录
            RDAClubConsumeListReserve RDAClubConsumeListReserve = new RDAClubConsumeListReserve();
            // Only ReserveID is set, on the Item the new access object already holds; no other
            // field of it is filled in by this method.
            RDAClubConsumeListReserve.Item.ReserveID = ReserveID;
            // The Delete value of the enum picks the parameter set built from that item.
            DbParamters ProcParamters = null; ProcParamters = RDAClubConsumeListReserve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(ProcParamters);
            Dispose();
        }

        ///  =========================================
        ///  客户预约消费资料 - 基础
        ///  =========================================
        public DataTable Club_ConsumeListReserve_Base_Filter(
           ref TbClubConsumeListReserve Item
            )
        {
            //-- 过滤记录
            RDAClubConsumeListReserve RDAClubConsumeListReserve = new RDAClubConsumeListReserve();
            RDAClubConsumeListReserve.Item = Item;
            DbParamters ProcParamters = null; ProcParamters = RDAClubConsumeListReserve.SQLParamters(DbParamtersEnum.Filter);
            // DataTable returns the matching rows, and the table is handed to the caller
            // undisposed.
            DataTable Result = DAccess.DataTable(ProcParamters);
            Dispose();
            return Result;
        }

        #endregion 客户预约消费资料
    }
}
