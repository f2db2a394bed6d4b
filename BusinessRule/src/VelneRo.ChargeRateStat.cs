/*
 * Wraps stored procedures for charge-rate statistics and company resource statistics on the
 * VelneRo connection. Each method fills a DbParamters with the procedure name and a
 * comma-separated list of parameter names. It then makes one typed Add call per value, runs the
 * command through DAccess and calls Dispose, so a VelneRo instance serves one call. Only the
 * filter returns rows; the other methods run with Excute and return nothing.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 收费率统计(FeesCommissChargeRate)与公司资源统计(CorpResourceStatist)
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// Passes SQLEx to the procedure as its only argument and returns the procedure's rows as a
        /// DataTable. The condition text is built by the caller and declared with a length of 4000.
        /// </summary>
        public DataTable HSPR_FeesCommissChargeRate_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_FeesCommissChargeRate_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 4000);
            DataTable DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// Sends all 22 arguments to one procedure through Excute. Any result is discarded, and the
        /// connection is disposed afterwards.
        /// </summary>
        public void HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetDelStatInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2
            , string ChargeDate1, string ChargeDate2, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, int IsProperty, string OptUserCode, string OptCode, long CostID, string PeriodType, string FeesType, int ChargeRateType
            , long StatID, int IsCommision, int IsHis)
        {
            DbParamters sqlParamters = new DbParamters();

            sqlParamters.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetDelStatInsUpdate";

            sqlParamters.CommandType = CommandType.StoredProcedure;

            // Each name here has a matching Add call below. The @ prefix is written only in this
            // list, never in Add.
            sqlParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";

            //业主系列
            sqlParamters.Add("CommID", CommID, SqlDbType.Int);
            sqlParamters.Add("UserCode", UserCode, 20);
            // The four date bounds arrive as strings but are typed DateTime, so each must be text
            // that converts to a date.
            sqlParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // The building, carpark and region selections each arrive as one string declared with
            // a length of 2000.
            sqlParamters.Add("BuildSNums", BuildSNums, 2000);
            //停车位
            sqlParamters.Add("CarparkIDs", CarparkIDs, 2000);
            //区域
            sqlParamters.Add("RegionSNums", RegionSNums, 2000);
            // These IDs are taken as long and sent as BigInt, while CommID stays Int.
            sqlParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            sqlParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            sqlParamters.Add("RoomStates", RoomStates, 1000);
            // IsProperty, ChargeRateType, IsCommision and IsHis are ints sent as SmallInt, so each
            // must lie between -32768 and 32767.
            sqlParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            sqlParamters.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string sent as UniqueIdentifier, so it must hold GUID text.
            sqlParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            sqlParamters.Add("CostID", CostID, SqlDbType.BigInt);
            sqlParamters.Add("PeriodType", PeriodType, 20);
            sqlParamters.Add("FeesType", FeesType, 20);

            sqlParamters.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            sqlParamters.Add("StatID", StatID, SqlDbType.BigInt);
            sqlParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            sqlParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);


            DAccess.Excute(sqlParamters);

            Dispose();
        }

        /// <summary>
        /// Takes the same CommID, UserCode and date parameters as the detail update, plus IsPrec
        /// sent as SmallInt. It runs through Excute and then disposes.
        /// </summary>
        public void HSPR_FeesCommissChargeRate_UpdateRate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int IsPrec)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_FeesCommissChargeRate_UpdateRate";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@IsPrec";
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("UserCode", UserCode, 20);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            P.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            P.Add("IsPrec", IsPrec, SqlDbType.SmallInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Works like HSPR_FeesCommissChargeRate_UpdateRate but without IsPrec, and calls the
        /// detail procedure instead.
        /// </summary>
        public void HSPR_FeesCommissChargeRateDetail_UpdateRate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_UpdateRate";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("UserCode", UserCode, 20);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            P.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DAccess.Excute(P);
            this.Dispose();
        }

        public void HSPR_CorpResourceStatist_Init(string CommIDs, string UserCode)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_CorpResourceStatist_Init";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs,@UserCode";
            // CommIDs is one string of up to 4000 characters. Init is the only CorpResourceStatist
            // call that takes it; the others take just UserCode.
            P.Add("CommIDs", CommIDs, 4000);
            P.Add("UserCode", UserCode, 20);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// This method and the two after it each take only UserCode, with a length of 20, and each
        /// disposes DAccess. Calling them in turn therefore needs a new VelneRo each time.
        /// </summary>
        public void HSPR_CorpResourceStatist_PropertyUses(string UserCode)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_CorpResourceStatist_PropertyUses";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@UserCode";
            P.Add("UserCode", UserCode, 20);
            DAccess.Excute(P);
            this.Dispose();
        }

        public void HSPR_CorpResourceStatist_RoomState(string UserCode)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_CorpResourceStatist_RoomState";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@UserCode";
            P.Add("UserCode", UserCode, 20);
            DAccess.Excute(P);
            this.Dispose();
        }

        public void HSPR_CorpResourceStatist_UpdateStat(string UserCode)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_CorpResourceStatist_UpdateStat";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@UserCode";
            P.Add("UserCode", UserCode, 20);
            DAccess.Excute(P);
            this.Dispose();
        }

    }
}
