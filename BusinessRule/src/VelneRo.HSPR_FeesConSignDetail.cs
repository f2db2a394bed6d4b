/*
 * Handles HSPR_FeesConSignDetail rows and the HSPR_FeesConSignHis views. The four Base methods
 * wrap a RuleDataAchieve.Charges.RDAHSPRFeesConSignDetail helper that turns an item into
 * DbParamters for insert, update, delete or filter, and DAccess runs the result. Inserts first ask
 * GetMaxNum for the RecdID to store. The three CutPage methods page their views through
 * GetProcCutPages, each with Descending 1. The history filter calls its own procedure directly.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;

namespace BusinessRule
{
	public partial class VelneRo
	{
		#region HSPR_FeesConSignDetail
		/// <summary>
		/// Item is passed by ref, so the caller sees the RecdID assigned here. That value is
		/// whatever GetMaxNum returns for Item.CommID with an empty condition, stored without
		/// change.
		/// </summary>
		public void HSPR_FeesConSignDetail_Base_Insert(ref TbHSPRFeesConSignDetail Item)
		{
			long RecdID = HSPR_FeesConSignDetail_GetMaxNum(Item.CommID, "");
			#region
			Item.RecdID = RecdID;
			RuleDataAchieve.Charges.RDAHSPRFeesConSignDetail DA = new RuleDataAchieve.Charges.RDAHSPRFeesConSignDetail();
			DA.Item = Item;
			DbParamters Para = DA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
			DAccess.Excute(Para);
			Dispose();
			#endregion
		}

		public void HSPR_FeesConSignDetail_Base_Update(ref TbHSPRFeesConSignDetail Item)
		{
			#region
			RuleDataAchieve.Charges.RDAHSPRFeesConSignDetail DA = new RuleDataAchieve.Charges.RDAHSPRFeesConSignDetail();
			DA.Item = Item;
			DbParamters Para = DA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
			DAccess.Excute(Para);
			Dispose();
			#endregion
		}

		public void HSPR_FeesConSignDetail_Base_Delete(long RecdID)
		{
			#region
			RuleDataAchieve.Charges.RDAHSPRFeesConSignDetail DA = new RuleDataAchieve.Charges.RDAHSPRFeesConSignDetail();
			// Only RecdID is set on the helper's own Item. Every other field keeps the value the
			// new helper object starts with.
			DA.Item.RecdID = RecdID;
			DbParamters Para = DA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
			DAccess.Excute(Para);
			Dispose();
			#endregion
		}

		/// <summary>
		/// Item is not reassigned here. It only supplies the filter values that the helper turns
		/// into parameters.
		/// </summary>
		public DataTable HSPR_FeesConSignDetail_Base_Filter(ref TbHSPRFeesConSignDetail Item)
		{
			#region
			RuleDataAchieve.Charges.RDAHSPRFeesConSignDetail DA = new RuleDataAchieve.Charges.RDAHSPRFeesConSignDetail();
			DA.Item = Item;
			DbParamters Para = DA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
			DataTable Tbl = DAccess.DataTable(Para);
			Dispose();
			return Tbl;
			#endregion
		}

		/// <summary>
		/// Returns the first cell of the first row as a long. It returns 0 when no row comes back
		/// or the cell text is not a whole number. For example, "42" gives 42, while a DBNull cell
		/// becomes the empty string, throws inside the try and falls back to 0.
		/// </summary>
		private long HSPR_FeesConSignDetail_GetMaxNum(int CommID, string strSQL)
		{
			long _retval = 0;
			#region
			RuleDataAchieve.Charges.RDAHSPRFeesConSignDetail DA = new RuleDataAchieve.Charges.RDAHSPRFeesConSignDetail();
			DA.Item.CommID = CommID;
			DA.Item.SQLEx = strSQL;
			DbParamters Para = DA.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
			DataTable Tbl = DAccess.DataTable(Para);
			if (Tbl.Rows.Count > 0)
			{
				try
				{
					_retval = Convert.ToInt64(Tbl.Rows[0][0].ToString());
				}
				catch
				{
				}
			}
			// Only the local table is disposed here. The instance-level Dispose() is left to
			// Base_Insert, which calls it after its own insert.
			Tbl.Dispose();
			return _retval;
			#endregion
		}

		#endregion

		/// <summary>
		/// Pages view_HSPR_FeesConSignDetail_Filter keyed and ordered by RecdID. It uses the same
		/// space-prefixed condition and swapped out-argument order as the other CutPage methods.
		/// </summary>
		public DataTable HSPR_FeesConSignDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			#region
			DataTable Tbl = null;
			string Temptable = "view_HSPR_FeesConSignDetail_Filter";
			string selection = "*";
			string ID = "RecdID";
			int Descending = 1;
			string strTemp = "";
			string OrderField = "RecdID";
			int PrintMode = 0;
			strTemp = " ";
			strTemp += SQLEx;
			Tbl = GetProcCutPages(out Counts, out pageCount, Temptable, selection, PageSize, PageNo, ID, Descending, strTemp, OrderField, PrintMode);
			return Tbl;
			#endregion
		}

		#region HSPR_FeesConSignHisTable
		public DataTable HSPR_FeesConSignHis_Filter(string SQLEx)
		{
			DbParamters Paramters = new DbParamters();
			Paramters.CommandText = "Proc_HSPR_FeesConSignHis_Filter";
			Paramters.CommandType = CommandType.StoredProcedure;
			Paramters.ProcParamters = "@SQLEx";
			Paramters.Add("SQLEx", SQLEx, 1000);

			DataTable Tbl = DAccess.DataTable(Paramters);

			Dispose();
			return Tbl;
		}

		/// <summary>
		/// Same paging call against the history view, keyed and ordered by ReceID rather than
		/// RecdID.
		/// </summary>
		public DataTable HSPR_FeesConSignHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			#region
			DataTable Tbl = null;
			string Temptable = "view_HSPR_FeesConSignHis_Filter";
			string selection = "*";
			string ID = "ReceID";
			int Descending = 1;
			string strTemp = "";
			string OrderField = "ReceID";
			int PrintMode = 0;
			strTemp = " ";
			strTemp += SQLEx;
			Tbl = GetProcCutPages(out Counts, out pageCount, Temptable, selection, PageSize, PageNo, ID, Descending, strTemp, OrderField, PrintMode);
			return Tbl;
			#endregion
		}

		public DataTable HSPR_FeesConSignHisDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			#region
			DataTable Tbl = null;
			string Temptable = "view_HSPR_FeesConSignHisDetail_Filter";
			string selection = "*";
			string ID = "RecdID";
			int Descending = 1;
			string strTemp = "";
			string OrderField = "RecdID";
			int PrintMode = 0;
			strTemp = " ";
			strTemp += SQLEx;
			Tbl = GetProcCutPages(out Counts, out pageCount, Temptable, selection, PageSize, PageNo, ID, Descending, strTemp, OrderField, PrintMode);
			return Tbl;
			#endregion
		}
		#endregion
	}
}
