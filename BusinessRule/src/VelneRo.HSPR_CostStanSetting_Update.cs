/*
 * Sends changes to charge standard settings directly to stored procedures: an end date, a
 * calculation start date, and a standard's amount together with its late-fee settings. Each method
 * builds a DbParamters for a named stored procedure, lists the argument names in ProcParamters,
 * and adds one typed parameter per argument in the same order. It then runs the command through
 * DAccess without reading a result and calls this.Dispose().
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 猫庐隆猫麓鹿忙聽聡氓聡聠
        /// <summary>Updates the end date of a charge standard setting
        /// </summary>
        public void HSPR_CostStanSetting_UpdateEndDate(int CommID, long CustID, long RoomID, long StanID, long HandID, string FeesEndDate)
        {
            DbParamters Parms = new DbParamters();

            Parms.CommandText = "Proc_HSPR_CostStanSetting_UpdateEndDate";
            Parms.CommandType = CommandType.StoredProcedure;
            // The setting is identified by CommID, CustID, RoomID, StanID and HandID together. The
            // names in this list and the Add calls below match one to one and in order.
            Parms.ProcParamters = "@CommID,@CustID,@RoomID,@StanID,@HandID,@FeesEndDate";

            Parms.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Parms.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Parms.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Parms.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            Parms.Add("HandID", HandID, System.Data.SqlDbType.BigInt);
            // The date arrives as a string but is declared DateTime, so it must be in a form that
            // converts to a date when the command runs.
            Parms.Add("FeesEndDate", FeesEndDate, System.Data.SqlDbType.DateTime);

            DAccess.Excute(Parms);
            this.Dispose();
        }

        /// <summary>Updates the calculation start date of a charge standard setting
        /// </summary>
        public void HSPR_CostStanSetting_UpdateCalcBeginDate(int CommID, long CustID, long RoomID, long StanID, long HandID, string CalcBeginDate)
        {
            DbParamters Parms = new DbParamters();

            Parms.CommandText = "Proc_HSPR_CostStanSetting_UpdateCalcBeginDate";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@CommID,@CustID,@RoomID,@StanID,@HandID,@CalcBeginDate";

            Parms.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Parms.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Parms.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Parms.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            Parms.Add("HandID", HandID, System.Data.SqlDbType.BigInt);
            // The same rule applies here as in the end-date method: CalcBeginDate is a string
            // declared as DateTime.
            Parms.Add("CalcBeginDate", CalcBeginDate, System.Data.SqlDbType.DateTime);

            DAccess.Excute(Parms);
            this.Dispose();
        }

        /// <summary>Updates the amount and late fee settings of a charge standard
        /// </summary>
        public void HSPR_CostStandard_UpdateStanAmount(int CommID, long StanID, decimal StanAmount, string UserCode, decimal Modulus, long DelinType, int DelinDelay, int DelinDay, decimal DelinRates)
        {
            DbParamters Parms = new DbParamters();

            Parms.CommandText = "Proc_HSPR_CostStandard_UpdateStanAmount";
            Parms.CommandType = CommandType.StoredProcedure;
            // StanID comes before CommID both in this list and in the Add calls, unlike the other
            // two methods. Keep the list and the Add calls in step when adding an argument.
            Parms.ProcParamters = "@StanID,@CommID,@StanAmount,@UserCode,@Modulus,@DelinType,@DelinDelay,@DelinDay,@DelinRates";

            Parms.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            Parms.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Parms.Add("StanAmount", StanAmount, System.Data.SqlDbType.Decimal);
            Parms.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            Parms.Add("Modulus", Modulus, System.Data.SqlDbType.Decimal);
            Parms.Add("DelinType", DelinType, System.Data.SqlDbType.BigInt);
            Parms.Add("DelinDelay", DelinDelay, System.Data.SqlDbType.Int);
            Parms.Add("DelinDay", DelinDay, System.Data.SqlDbType.Int);
            Parms.Add("DelinRates", DelinRates, System.Data.SqlDbType.Decimal);

            DAccess.Excute(Parms);
            this.Dispose();
        }
        #endregion
    }
}
