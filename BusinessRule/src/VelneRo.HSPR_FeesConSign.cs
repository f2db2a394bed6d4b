/*
 * Wraps the HSPR_FeesConSign stored procedures of this partial class. Their jobs are confirming or
 * deleting a record by ReceID, updating its counters or report text, building and clearing a
 * per-user search set for a community, and filtering or paging that set. Each method fills a fresh
 * DbParamters with the procedure name, a comma-separated list of parameter names and the matching
 * values, and hands it to the shared DAccess object. It then calls Dispose() on this instance
 * before returning. Paging goes through GetProcCutPages against view_HSPR_FeesConSignSearch_Filter
 * rather than a procedure of its own.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables;

namespace BusinessRule
{
	public partial class VelneRo
	{
		public long HSPR_FeesConSign_Confirm(long ReceID, string UserCode)
		{
			long NewReceID = 0;

			DbParamters Paramters = new DbParamters();
			Paramters.CommandText = "Proc_HSPR_FeesConSign_Confirm";
			Paramters.CommandType = CommandType.StoredProcedure;
			Paramters.ProcParamters = "@ReceID,@UserCode";
			Paramters.Add("ReceID", ReceID, SqlDbType.BigInt);
			Paramters.Add("UserCode", UserCode, 20);

			// This call is staged, unlike the others. PrepareCall takes the inputs, the output
			// parameter is registered next, and the parameterless DataTable() call runs the
			// command. NewReceID is read only after that call.
			DAccess.PrepareCall(Paramters);
			DAccess.RegisterOutParameter("@NewReceID", SqlDbType.BigInt, 0);
			DataTable Tbl = DAccess.DataTable();

			NewReceID = DAccess.GetInt64("NewReceID");

			Dispose();

			return NewReceID;
		}

		public void HSPR_FeesConSign_Delete(long ReceID, string UserCode)
		{
			DbParamters Paramters = new DbParamters();
			Paramters.CommandText = "Proc_HSPR_FeesConSign_Delete";
			Paramters.CommandType = CommandType.StoredProcedure;
			Paramters.ProcParamters = "@ReceID,@UserCode";
			Paramters.Add("ReceID", ReceID, SqlDbType.BigInt);
			Paramters.Add("UserCode", UserCode, 20);
			DAccess.Excute(Paramters);
			Dispose();
		}

		public void HSPR_FeesConSign_UpdateTimes(long ReceID)
		{
			DbParamters Paramters = new DbParamters();
			Paramters.CommandText = "Proc_HSPR_FeesConSign_UpdateTimes";
			Paramters.CommandType = CommandType.StoredProcedure;
			Paramters.ProcParamters = "@ReceID";
			Paramters.Add("ReceID", ReceID, SqlDbType.BigInt);

			DAccess.Excute(Paramters);
			Dispose();
		}

		public void HSPR_FeesConSign_UpdateReport(long ReceID, string Rowdata, string CommandData)
		{
			DbParamters Paramters = new DbParamters();
			Paramters.CommandText = "Proc_HSPR_FeesConSign_UpdateReport";
			Paramters.CommandType = CommandType.StoredProcedure;
			Paramters.ProcParamters = "@ReceID,@Rowdata,@CommandData";
			Paramters.Add("ReceID", ReceID, SqlDbType.BigInt);
			Paramters.Add("Rowdata", Rowdata, SqlDbType.NText);
			Paramters.Add("CommandData", CommandData, SqlDbType.NText);

			DAccess.Excute(Paramters);
			Dispose();
		}

		/// <summary>
		/// The two dates arrive as strings and are typed DateTime only in the parameter set.
		/// Callers that omit IsLateFeeAmount send 0.
		/// </summary>
		public void HSPR_FeesConSignSearch_InsUpdate(int CommID, string UserCode, string StartDate, string EndDate, int IsLateFeeAmount = 0)
		{
			DbParamters Paramters = new DbParamters();
			Paramters.CommandText = "Proc_HSPR_FeesConSignSearch_InsUpdate";
			Paramters.CommandType = CommandType.StoredProcedure;
			Paramters.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@IsLateFeeAmount";
			Paramters.Add("CommID", CommID, SqlDbType.Int);
			Paramters.Add("UserCode", UserCode, 20);
			Paramters.Add("StartDate", StartDate, SqlDbType.DateTime);
			Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
			Paramters.Add("IsLateFeeAmount", IsLateFeeAmount, SqlDbType.Int);

			DAccess.Excute(Paramters);
			Dispose();
		}

		public void HSPR_FeesConSignSearch_UpdateIsPay(long IID, int IsPay)
		{
			DbParamters Paramters = new DbParamters();
			Paramters.CommandText = "Proc_HSPR_FeesConSignSearch_UpdateIsPay";
			Paramters.CommandType = CommandType.StoredProcedure;
			Paramters.ProcParamters = "@IID,@IsPay";
			// IsPay is a C# int but goes out as SmallInt, so only values from -32768 to 32767 fit.
			Paramters.Add("IID", IID, SqlDbType.BigInt);
			Paramters.Add("IsPay", IsPay, SqlDbType.SmallInt);

			DataTable Tbl = DAccess.DataTable(Paramters);

			Dispose();
		}

		/// <summary>
		/// Sets one IsPay value through a single procedure call, with the SQLEx text handed over
		/// unchanged as the procedure's other input, instead of one UpdateIsPay call per IID.
		/// </summary>
		public void HSPR_FeesConSignSearch_UpdateAllIsPay(string SQLEx, int IsPay)
		{
			DbParamters Paramters = new DbParamters();
			Paramters.CommandText = "Proc_HSPR_FeesConSignSearch_UpdateAllIsPay";
			Paramters.CommandType = CommandType.StoredProcedure;
			Paramters.ProcParamters = "@SQLEx,@IsPay";
			Paramters.Add("SQLEx", SQLEx, 1000);
			Paramters.Add("IsPay", IsPay, SqlDbType.SmallInt);

			DataTable Tbl = DAccess.DataTable(Paramters);

			Dispose();
		}

		public DataTable HSPR_FeesConSignSearch_Filter(string SQLEx)
		{
			DbParamters Paramters = new DbParamters();
			Paramters.CommandText = "Proc_HSPR_FeesConSignSearch_Filter";
			Paramters.CommandType = CommandType.StoredProcedure;
			Paramters.ProcParamters = "@SQLEx";
			Paramters.Add("SQLEx", SQLEx, 1000);

			DataTable Tbl = DAccess.DataTable(Paramters);

			Dispose();

			return Tbl;
		}

		public void HSPR_FeesConSignSearch_Delete(int CommID, string UserCode)
		{
			DbParamters Paramters = new DbParamters();
			Paramters.CommandText = "Proc_HSPR_FeesConSignSearch_Delete";
			Paramters.CommandType = CommandType.StoredProcedure;
			Paramters.ProcParamters = "@CommID,@UserCode";
			Paramters.Add("CommID", CommID, SqlDbType.Int);
			Paramters.Add("UserCode", UserCode, 20);
			DAccess.Excute(Paramters);
			Dispose();
		}

		/// <summary>
		/// Pages view_HSPR_FeesConSignSearch_Filter keyed and ordered by IID with Descending 0.
		/// GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the reverse of
		/// this method's own order.
		/// </summary>
		public DataTable HSPR_FeesConSignSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			DataTable Tbl = null;
			string Temptable = "view_HSPR_FeesConSignSearch_Filter";
			string selection = "*";
			string ID = "IID";
			int Descending = 0;
			string strTemp = "";
			string OrderField = "IID";
			int PrintMode = 0;

			// The condition is a leading space followed by SQLEx as given. So "and CommID=5"
			// becomes " and CommID=5", and an empty SQLEx becomes a single space.
			strTemp = " ";
			strTemp += SQLEx;

			Tbl = GetProcCutPages(out Counts, out pageCount, Temptable, selection, PageSize, PageNo, ID, Descending, strTemp, OrderField, PrintMode);
			return Tbl;
		}
	}
}
