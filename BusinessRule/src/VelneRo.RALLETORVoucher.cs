/*
 * Maintains six groups of records through stored procedures. Region, ProfitCenter, GPeriod,
 * CostCenter and Budget share one layout, while ConfigRegion has its own. Each shared-layout group
 * stores a caller-chosen long IID with OrganCode, an int CommID and a code, name and string id,
 * and deletes by that IID. ConfigRegion takes no id on insert and deletes by a ConfigID instead.
 * All inserts and deletes return nothing, every Filter forwards a SQLEx string and returns a
 * DataTable, and each call ends by calling Dispose on this instance.
 */
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region Region
        /// <summary>
        /// Sends only IID, as BigInt; the Excute result is not returned.
        /// </summary>
        public void RALLETORVoucher_Region_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Region_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// IID is supplied by the caller and sent as BigInt, and nothing here generates it;
        /// RegionID is a separate string value, distinct from that long IID.
        /// </summary>
        public void RALLETORVoucher_Region_Insert(long IID, string OrganCode, int CommID, string RegionCode, string RegionName, string RegionID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Region_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@RegionCode,@RegionName,@RegionID";
            P.Add("IID", IID, SqlDbType.BigInt);
            // OrganCode is added with 20 while the three Region strings get 50 each; CommID goes
            // as SqlDbType.Int.
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("RegionCode", RegionCode, 50);
            P.Add("RegionName", RegionName, 50);
            P.Add("RegionID", RegionID, 50);
            // Excute's result is dropped here, whereas the Mid_* inserts return it as an int.
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// SQLEx is forwarded whole with 1000, and the resulting DataTable is returned after
        /// Dispose.
        /// </summary>
        public DataTable RALLETORVoucher_Region_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Region_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }

        #endregion
        #region ProfitCenter
        /// <summary>
        /// ProfitCenter repeats the Region pattern exactly, with its own procedure names.
        /// </summary>
        public void RALLETORVoucher_ProfitCenter_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ProfitCenter_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Same argument layout as RALLETORVoucher_Region_Insert: IID, OrganCode and CommID, then
        /// the code, name and id strings in that order, matching ProcParamters.
        /// </summary>
        public void RALLETORVoucher_ProfitCenter_Insert(long IID, string OrganCode, int CommID, string ProfitCenterCode, string ProfitCenterName, string ProfitCenterID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ProfitCenter_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@ProfitCenterCode,@ProfitCenterName,@ProfitCenterID";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("ProfitCenterCode", ProfitCenterCode, 50);
            P.Add("ProfitCenterName", ProfitCenterName, 50);
            P.Add("ProfitCenterID", ProfitCenterID, 50);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// ProfitCenter filter; SQLEx is passed on without change.
        /// </summary>
        public DataTable RALLETORVoucher_ProfitCenter_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ProfitCenter_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }

        #endregion
        #region GPeriod
        /// <summary>
        /// GPeriod delete, keyed by IID as a BigInt.
        /// </summary>
        public void RALLETORVoucher_GPeriod_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_GPeriod_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// GPeriod insert with the shared layout; GPeriodID is a string added with 50, separate
        /// from the long IID.
        /// </summary>
        public void RALLETORVoucher_GPeriod_Insert(long IID, string OrganCode, int CommID, string GPeriodCode, string GPeriodName, string GPeriodID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_GPeriod_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@GPeriodCode,@GPeriodName,@GPeriodID";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("GPeriodCode", GPeriodCode, 50);
            P.Add("GPeriodName", GPeriodName, 50);
            P.Add("GPeriodID", GPeriodID, 50);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// GPeriod filter, the same pass-through as Region's.
        /// </summary>
        public DataTable RALLETORVoucher_GPeriod_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_GPeriod_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }

        #endregion
        #region CostCenter
        /// <summary>
        /// CostCenter delete, with the same single IID parameter.
        /// </summary>
        public void RALLETORVoucher_CostCenter_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CostCenter_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// CostCenter insert; a call such as IID 1001, OrganCode "01", CommID 12 is followed by
        /// CostCenterCode, CostCenterName and CostCenterID as strings, in that order.
        /// </summary>
        public void RALLETORVoucher_CostCenter_Insert(long IID, string OrganCode, int CommID, string CostCenterCode, string CostCenterName, string CostCenterID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CostCenter_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@CostCenterCode,@CostCenterName,@CostCenterID";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("CostCenterCode", CostCenterCode, 50);
            P.Add("CostCenterName", CostCenterName, 50);
            P.Add("CostCenterID", CostCenterID, 50);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// CostCenter filter, the same pass-through as the Region one.
        /// </summary>
        public DataTable RALLETORVoucher_CostCenter_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CostCenter_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }

        #endregion
        #region Budget
        /// <summary>
        /// Budget delete, keyed by IID.
        /// </summary>
        public void RALLETORVoucher_Budget_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Budget_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Budget insert, with the same six-argument layout as the other four non-config inserts.
        /// </summary>
        public void RALLETORVoucher_Budget_Insert(long IID, string OrganCode, int CommID, string BudgetCode, string BudgetName, string BudgetID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Budget_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@BudgetCode,@BudgetName,@BudgetID";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("BudgetCode", BudgetCode, 50);
            P.Add("BudgetName", BudgetName, 50);
            P.Add("BudgetID", BudgetID, 50);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Budget filter; returns the DataTable from DAccess.DataTable.
        /// </summary>
        public DataTable RALLETORVoucher_Budget_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Budget_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }

        #endregion
        #region ConfigRegion
        /// <summary>
        /// Unlike the other deletes here, takes ConfigID rather than IID, still as BigInt.
        /// </summary>
        public void RALLETORVoucher_ConfigRegion_Delete(long ConfigID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ConfigRegion_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@ConfigID";
            P.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Takes no id at all, only OrganCode, CommID, RegionSNum and RegionCode, added with 20,
        /// Int, 50 and 50. Since it returns nothing, in this file the ConfigID that Delete needs
        /// can only be read back through the Filter below.
        /// </summary>
        public void RALLETORVoucher_ConfigRegion_Insert(string OrganCode, int CommID, string RegionSNum, string RegionCode)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ConfigRegion_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@OrganCode,@CommID,@RegionSNum,@RegionCode";
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("RegionSNum", RegionSNum, 50);
            P.Add("RegionCode", RegionCode, 50);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// ConfigRegion filter; closes the file with the same SQLEx pass-through as the other five.
        /// </summary>
        public DataTable RALLETORVoucher_ConfigRegion_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ConfigRegion_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }

        #endregion
    }
}
