/*
 * Reads and writes database rows for system visitors, login counts, help entries, SMS accounts,
 * sign settings, power nodes, online sessions, departments and a province, city and borough
 * dictionary. Most write and filter methods hand an entity Item to a new RDA helper, whose
 * SQLParamters builds a DbParamters command that DAccess runs. Other methods build DbParamters by
 * hand for a named stored procedure, or page through a table or view with GetProcCutPages. Inserts
 * for provinces, cities, boroughs and departments first ask the database for a key and write it
 * into Item before the insert command is built.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using DBComTables;
using DBComTables.BackSys;
using DBComTables.Dict;
using DBComTables.Sys;
using KernelDev;
using BackSys = RuleDataAchieve.BackSys;
using Dict = RuleDataAchieve.Dict;
using Sys = RuleDataAchieve.Sys;

namespace BusinessRule
{
	/// <summary>
	/// 数据库规则通用类
	/// </summary>
	public partial class VelneRo
	{
		/// <summary>
		/// 分类：插入
		/// </summary>
		public void System_Visitor_Base_Insert(ref TbSystemVisitor Item)
		{
			// A new helper is created per call, so no entity state carries over between calls on
			// this instance; the insert, update, delete and filter methods below repeat these
			// steps with other helper classes and other DbParamtersEnum values.
			BackSys.RDASystemVisitor RDASystemVisitor = new BackSys.RDASystemVisitor();
			RDASystemVisitor.Item = Item;
			DbParamters dbp = RDASystemVisitor.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(dbp);
			// Dispose() is reached only after Excute returns; with no try/finally around these
			// steps, an exception from Excute skips it.
			Dispose();
		}
		
		/// <summary>
		/// 分类：修改
		/// </summary>
		public void System_Visitor_Base_Update(ref TbSystemVisitor Item)
		{
			BackSys.RDASystemVisitor RDASystemVisitor = new BackSys.RDASystemVisitor();
			RDASystemVisitor.Item = Item;
			// Item is handed over whole; the Update enum, not this method, decides which of its
			// fields the command uses.
			DbParamters dbp = RDASystemVisitor.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：删除
		/// </summary>
		public void System_Visitor_Base_Delete(long IID)
		{
			BackSys.RDASystemVisitor RDASystemVisitor = new BackSys.RDASystemVisitor();
			// Only IID is set on the helper's own Item; every other field stays as the helper
			// created it, so the Delete command is built from the key alone.
			RDASystemVisitor.Item.IID = IID;
			DbParamters dbp = RDASystemVisitor.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable System_Visitor_Base_Filter(ref TbSystemVisitor Item)
		{
			BackSys.RDASystemVisitor RDASystemVisitor = new BackSys.RDASystemVisitor();
			RDASystemVisitor.Item = Item;
			DbParamters dbp = RDASystemVisitor.SQLParamters(DbParamtersEnum.Filter);
			// The table goes back to the caller, who owns it; it is not disposed here, unlike the
			// tables read in the GetMaxNum helpers.
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}
		
		public void System_Visitor_InsUpdate(string LogTime, string LogIp)
		{
			BackSys.RDASystemVisitor RDASystemVisitor = new BackSys.RDASystemVisitor();
			// Only LogTime and LogIp are filled in, so the InsUpdate command is built from these
			// two values and no caller Item is involved.
			RDASystemVisitor.Item.LogTime = LogTime;
			RDASystemVisitor.Item.LogIp = LogIp;
			DbParamters dbp = RDASystemVisitor.SQLParamters(DbParamtersEnum.InsUpdate);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：插入
		/// </summary>
		public void System_LogCount_Base_Insert(ref TbSystemLogCount Item)
		{
			BackSys.RDASystemLogCount RDASystemLogCount = new BackSys.RDASystemLogCount();
			RDASystemLogCount.Item = Item;
			DbParamters dbp = RDASystemLogCount.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：修改
		/// </summary>
		public void System_LogCount_Base_Update(ref TbSystemLogCount Item)
		{
			BackSys.RDASystemLogCount RDASystemLogCount = new BackSys.RDASystemLogCount();
			RDASystemLogCount.Item = Item;
			DbParamters dbp = RDASystemLogCount.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：删除
		/// </summary>
		public void System_LogCount_Base_Delete(long IID)
		{
			BackSys.RDASystemLogCount RDASystemLogCount = new BackSys.RDASystemLogCount();
			RDASystemLogCount.Item.IID = IID;
			DbParamters dbp = RDASystemLogCount.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable System_LogCount_Base_Filter(ref TbSystemLogCount Item)
		{
			BackSys.RDASystemLogCount RDASystemLogCount = new BackSys.RDASystemLogCount();
			RDASystemLogCount.Item = Item;
			DbParamters dbp = RDASystemLogCount.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable System_LogCount_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			DataTable dt = null;
			// Pages directly over the Tb_System_LogCount table, keyed and ordered by LogTime
			// rather than by an IID; IDIdentity is 1 here, as in the SmsAccount paging, while the
			// three dictionary views pass 0.
			string strTableName = "Tb_System_LogCount";
			string strTableFileds = "*";
			string strIDField = "LogTime";
			int IDIdentity = 1;
			string strSQL = "";
			string strOrderFType = "LogTime";
			int strOrderType = 0;
			
			// The caller's SQLEx is put after a leading space; if SQLEx is null, C# concatenation
			// yields just " ".
			strSQL = " " + SQLEx; 
			// GetProcCutPages takes Counts before pageCount, the reverse of this method's own out
			// parameters, so the two must not be swapped when copying this call.
			dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFileds, 
				PageSize, PageNo, strIDField, IDIdentity, strSQL, strOrderFType, strOrderType);
			
			return dt;
		}
		
		public void System_LogCount_InsUpdate(string LogTime)
		{
			BackSys.RDASystemLogCount RDASystemLogCount = new BackSys.RDASystemLogCount();
			// As with the visitor version, only LogTime is set, so that value alone goes into the
			// InsUpdate command.
			RDASystemLogCount.Item.LogTime = LogTime;
			DbParamters dbp = RDASystemLogCount.SQLParamters(DbParamtersEnum.InsUpdate);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable System_HelpPowerNode_Extend_Filter(string mSQLEx)
		{
			BackSys.RDASystemHelpPowerNode RDASystemHelpPowerNode = new BackSys.RDASystemHelpPowerNode();
			// The caller's text is stored unaltered in SQLEx and is the only field set before the
			// Filter command is built.
			RDASystemHelpPowerNode.Item.SQLEx =mSQLEx;
			DbParamters dbp = RDASystemHelpPowerNode.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}
		
		/// <summary>
		/// 分类：插入
		/// </summary>
		public void System_Help_Base_Insert(ref TbSystemHelp Item)
		{
			BackSys.RDASystemHelp RDASystemHelp = new BackSys.RDASystemHelp();
			RDASystemHelp.Item = Item;
			DbParamters dbp = RDASystemHelp.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：修改
		/// </summary>
		public void System_Help_Base_Update(ref TbSystemHelp Item)
		{
			BackSys.RDASystemHelp RDASystemHelp = new BackSys.RDASystemHelp();
			RDASystemHelp.Item = Item;
			DbParamters dbp = RDASystemHelp.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：删除
		/// </summary>
		public void System_Help_Base_Delete(long IID)
		{
			BackSys.RDASystemHelp RDASystemHelp = new BackSys.RDASystemHelp();
			// Help entries are deleted by IID alone, the same way as visitors and login counts.
			RDASystemHelp.Item.IID = IID;
			DbParamters dbp = RDASystemHelp.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable System_Help_Base_Filter(ref TbSystemHelp Item)
		{
			BackSys.RDASystemHelp RDASystemHelp = new BackSys.RDASystemHelp();
			RDASystemHelp.Item = Item;
			DbParamters dbp = RDASystemHelp.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}
		
		/// <summary>
		/// 分类：插入
		/// </summary>
		public void System_SHelp_Base_Insert(ref TbSystemSHelp Item)
		{
			BackSys.RDASystemSHelp RDASystemSHelp = new BackSys.RDASystemSHelp();
			RDASystemSHelp.Item = Item;
			DbParamters dbp = RDASystemSHelp.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：修改
		/// </summary>
		public void System_SHelp_Base_Update(ref TbSystemSHelp Item)
		{
			BackSys.RDASystemSHelp RDASystemSHelp = new BackSys.RDASystemSHelp();
			RDASystemSHelp.Item = Item;
			DbParamters dbp = RDASystemSHelp.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：删除
		/// </summary>
		public void System_SHelp_Base_Delete(long IID)
		{
			BackSys.RDASystemSHelp RDASystemSHelp = new BackSys.RDASystemSHelp();
			// The SHelp helper is separate from the Help helper, so its commands are built by a
			// different class even though the steps match.
			RDASystemSHelp.Item.IID = IID;
			DbParamters dbp = RDASystemSHelp.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable System_SHelp_Base_Filter(ref TbSystemSHelp Item)
		{
			BackSys.RDASystemSHelp RDASystemSHelp = new BackSys.RDASystemSHelp();
			RDASystemSHelp.Item = Item;
			DbParamters dbp = RDASystemSHelp.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}

		/// <summary>
		/// 分类：插入
		/// </summary>
		public void Dict_Province_Base_Insert(ref TbDictProvince Item)
		{
			#region 生成IID
			// The key comes from the first cell of the GetMaxNum result, used as is with no
			// increment here. For example, a returned "17" makes ProvinceID 17; an empty result or
			// an unreadable cell gives 0.
			int IID = Dict_Province_GetMaxNum("");
			// Because Item is passed by ref, the caller sees the assigned ProvinceID after the
			// call returns.
			Item.ProvinceID = IID;
			#endregion
			
			Dict.RDADictProvince RDADictProvince = new Dict.RDADictProvince();
			RDADictProvince.Item = Item;
			DbParamters dbp = RDADictProvince.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：修改
		/// </summary>
		public void Dict_Province_Base_Update(ref TbDictProvince Item)
		{
			Dict.RDADictProvince RDADictProvince = new Dict.RDADictProvince();
			RDADictProvince.Item = Item;
			DbParamters dbp = RDADictProvince.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：删除
		/// </summary>
		public void Dict_Province_Base_Delete(int ProvinceID)
		{
			Dict.RDADictProvince RDADictProvince = new Dict.RDADictProvince();
			// Provinces are deleted by their int ProvinceID; no other field is set.
			RDADictProvince.Item.ProvinceID = ProvinceID;
			DbParamters dbp = RDADictProvince.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable Dict_Province_Base_Filter(ref TbDictProvince Item)
		{
			Dict.RDADictProvince RDADictProvince = new Dict.RDADictProvince();
			RDADictProvince.Item = Item;
			DbParamters dbp = RDADictProvince.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		private int Dict_Province_GetMaxNum(string strSQL)
		{
			// Starting at 0 means an empty result and a failed conversion both return 0.
			int strNo = 0;
			Dict.RDADictProvince RDADictProvince = new Dict.RDADictProvince();
			// Dict_Province_Base_Insert passes "", so the GetMaxNum command gets an empty SQLEx
			// from that caller.
			RDADictProvince.Item.SQLEx =strSQL;
			DbParamters dbp = RDADictProvince.SQLParamters(DbParamtersEnum.GetMaxNum);
			DataTable dt = DAccess.DataTable(dbp);
			
			// Only the first column of the first row is read; any further rows or columns are
			// ignored.
			if(dt.Rows.Count >0)
			{
				try
				{
					// Worked cases: a cell "17" gives 17; a DBNull cell turns into "", which makes
					// Convert.ToInt32 throw a FormatException that the empty catch swallows,
					// leaving 0; "12.5" fails the same way and also gives 0.
					strNo= Convert.ToInt32(dt.Rows[0][0].ToString());
				}
				catch
				{}
			}
			
			// Only the table is disposed here; Dispose() on this instance is not called, so the
			// inserting method calls it once after its own command runs.
			dt.Dispose();
			return strNo;
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable Dict_Province_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			DataTable dt = null;
			// Pages over the view_Dict_Province_Filter view, keyed and ordered by ProvinceID.
			string strTableName = "view_Dict_Province_Filter";
			string strTableFileds = "*";
			string strIDField = "ProvinceID";
			int IDIdentity = 0;
			string strSQL = "";
			string strOrderFType = "ProvinceID";
			int strOrderType = 0;
			
			strSQL = " " + SQLEx; 
			dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFileds, 
				PageSize, PageNo, strIDField, IDIdentity, strSQL, strOrderFType, strOrderType);
			
			return dt;
		}

		/// <summary>
		/// 分类：插入
		/// </summary>
		public void Dict_City_Base_Insert(ref TbDictCity Item)
		{
			#region 生成IID
			// City keys are looked up per province: Item.ProvinceID is passed to the lookup, so
			// whatever value it holds on entry decides which province's number is returned and
			// written into CityID.
			int IID = Dict_City_GetMaxNum(Item.ProvinceID, "");
			Item.CityID = IID;
			#endregion
			
			Dict.RDADictCity RDADictCity = new Dict.RDADictCity();
			RDADictCity.Item = Item;
			DbParamters dbp = RDADictCity.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：修改
		/// </summary>
		public void Dict_City_Base_Update(ref TbDictCity Item)
		{
			Dict.RDADictCity RDADictCity = new Dict.RDADictCity();
			RDADictCity.Item = Item;
			DbParamters dbp = RDADictCity.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：删除
		/// </summary>
		public void Dict_City_Base_Delete(int CityID)
		{
			Dict.RDADictCity RDADictCity = new Dict.RDADictCity();
			RDADictCity.Item.CityID = CityID;
			DbParamters dbp = RDADictCity.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable Dict_City_Base_Filter(ref TbDictCity Item)
		{
			Dict.RDADictCity RDADictCity = new Dict.RDADictCity();
			RDADictCity.Item = Item;
			DbParamters dbp = RDADictCity.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		private int Dict_City_GetMaxNum(int ProvinceID,string strSQL)
		{
			int strNo = 0;
			Dict.RDADictCity RDADictCity = new Dict.RDADictCity();
			// Both the parent ProvinceID and the extra SQLEx text go into the helper's Item before
			// the GetMaxNum command is built.
			RDADictCity.Item.ProvinceID = ProvinceID;
			RDADictCity.Item.SQLEx = strSQL;
			DbParamters dbp = RDADictCity.SQLParamters(DbParamtersEnum.GetMaxNum);
			DataTable dt = DAccess.DataTable(dbp);
			
			if(dt.Rows.Count >0)
			{
				try
				{
					// Same conversion as the province lookup: a DBNull or non-integer first cell
					// leaves the result at 0.
					strNo= Convert.ToInt32(dt.Rows[0][0].ToString());
				}
				catch
				{}
			}
			
			dt.Dispose();
			return strNo;
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable Dict_City_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			DataTable dt = null;
			// Pages over the view_Dict_City_Filter view, keyed and ordered by CityID.
			string strTableName = "view_Dict_City_Filter";
			string strTableFileds = "*";
			string strIDField = "CityID";
			int IDIdentity = 0;
			string strSQL = "";
			string strOrderFType = "CityID";
			int strOrderType = 0;
			
			strSQL = " " + SQLEx; 
			dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFileds, 
				PageSize, PageNo, strIDField, IDIdentity, strSQL, strOrderFType, strOrderType);
			
			return dt;
		}
		
		/// <summary>
		/// 分类：插入
		/// </summary>
		public void Dict_Borough_Base_Insert(ref TbDictBorough Item)
		{
			#region 生成IID
			// Borough keys are looked up per city: Item.CityID on entry is passed to the lookup,
			// and its result is written into BoroughID before the insert command is built.
			int IID = Dict_Borough_GetMaxNum(Item.CityID, "");
			Item.BoroughID = IID;
			#endregion
			
			Dict.RDADictBorough RDADictBorough = new Dict.RDADictBorough();
			RDADictBorough.Item = Item;
			DbParamters dbp = RDADictBorough.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：修改
		/// </summary>
		public void Dict_Borough_Base_Update(ref TbDictBorough Item)
		{
			Dict.RDADictBorough RDADictBorough = new Dict.RDADictBorough();
			RDADictBorough.Item = Item;
			DbParamters dbp = RDADictBorough.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：删除
		/// </summary>
		public void Dict_Borough_Base_Delete(int BoroughID)
		{
			Dict.RDADictBorough RDADictBorough = new Dict.RDADictBorough();
			RDADictBorough.Item.BoroughID = BoroughID;
			DbParamters dbp = RDADictBorough.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable Dict_Borough_Base_Filter(ref TbDictBorough Item)
		{
			Dict.RDADictBorough RDADictBorough = new Dict.RDADictBorough();
			RDADictBorough.Item = Item;
			DbParamters dbp = RDADictBorough.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		private int Dict_Borough_GetMaxNum(int CityID,string strSQL)
		{
			int strNo = 0;
			Dict.RDADictBorough RDADictBorough = new Dict.RDADictBorough();
			// The parent CityID scopes this lookup, just as ProvinceID scopes the city lookup.
			RDADictBorough.Item.CityID = CityID;
			RDADictBorough.Item.SQLEx = strSQL;
			DbParamters dbp = RDADictBorough.SQLParamters(DbParamtersEnum.GetMaxNum);
			DataTable dt = DAccess.DataTable(dbp);
			
			if(dt.Rows.Count >0)
			{
				try
				{
					// A cell that is not an integer string, including DBNull, leaves the result at
					// 0.
					strNo= Convert.ToInt32(dt.Rows[0][0].ToString());
				}
				catch
				{}
			}
			
			dt.Dispose();
			return strNo;
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable Dict_Borough_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			DataTable dt = null;
			// Pages over the view_Dict_Borough_Filter view, keyed and ordered by BoroughID.
			string strTableName = "view_Dict_Borough_Filter";
			string strTableFileds = "*";
			string strIDField = "BoroughID";
			int IDIdentity = 0;
			string strSQL = "";
			string strOrderFType = "BoroughID";
			int strOrderType = 0;
			
			strSQL = " " + SQLEx; 
			dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFileds, 
				PageSize, PageNo, strIDField, IDIdentity, strSQL, strOrderFType, strOrderType);
			
			return dt;
		}
		
		/// <summary>
		/// 分类：插入
		/// </summary>
		public void System_SmsAccount_Base_Insert(ref TbSystemSmsAccount Item)
		{
			BackSys.RDASystemSmsAccount RDASystemSmsAccount = new BackSys.RDASystemSmsAccount();
			RDASystemSmsAccount.Item = Item;
			DbParamters dbp = RDASystemSmsAccount.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：修改
		/// </summary>
		public void System_SmsAccount_Base_Update(ref TbSystemSmsAccount Item)
		{
			BackSys.RDASystemSmsAccount RDASystemSmsAccount = new BackSys.RDASystemSmsAccount();
			RDASystemSmsAccount.Item = Item;
			DbParamters dbp = RDASystemSmsAccount.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：删除
		/// </summary>
		public void System_SmsAccount_Base_Delete(int CorpID)
		{
			BackSys.RDASystemSmsAccount RDASystemSmsAccount = new BackSys.RDASystemSmsAccount();
			// SMS accounts are deleted by the int CorpID rather than an IID.
			RDASystemSmsAccount.Item.CorpID = CorpID;
			DbParamters dbp = RDASystemSmsAccount.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable System_SmsAccount_Base_Filter(ref TbSystemSmsAccount Item)
		{
			BackSys.RDASystemSmsAccount RDASystemSmsAccount = new BackSys.RDASystemSmsAccount();
			RDASystemSmsAccount.Item = Item;
			DbParamters dbp = RDASystemSmsAccount.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable System_SmsAccount_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			DataTable dt = null;
			string strTableName = "view_System_SmsAccount_Filter";
			string strTableFileds = "*";
			string strIDField = "CorpID";
			// Keyed and ordered by CorpID over view_System_SmsAccount_Filter, with IDIdentity 1 as
			// in the login-count paging.
			int IDIdentity = 1;
			string strSQL = "";
			string strOrderFType = "CorpID";
			int strOrderType = 0;
			
			strSQL = " " + SQLEx; 
			dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFileds, 
				PageSize, PageNo, strIDField, IDIdentity, strSQL, strOrderFType, strOrderType);
			
			return dt;
		}

		public void System_SmsAccount_UpdateBalance(int CorpID, int Balance)
		{
			DbParamters dbp = new DbParamters();
			// No RDA helper is used: the stored procedure is named directly, and ProcParamters
			// lists the same names, in the same order, as the Add calls below.
			dbp.CommandText = "Proc_System_SmsAccount_UpdateBalance";
			dbp.CommandType = CommandType.StoredProcedure;
			dbp.ProcParamters = "@CorpID,@Balance";
				
			// Both values go as Int; the procedure receives Balance exactly as passed, with no
			// range check in this method.
			dbp.Add("CorpID", CorpID, SqlDbType.Int);
			dbp.Add("Balance", Balance, SqlDbType.Int);
				
			DAccess.Excute(dbp);
			Dispose();
		}
		
		public void System_SmsAccount_UpdateLimit(int CorpID, int IsLimit, int LimitNum)
		{
			DbParamters dbp = new DbParamters();
			dbp.CommandText = "Proc_System_SmsAccount_UpdateLimit";
			dbp.CommandType = CommandType.StoredProcedure;
			dbp.ProcParamters = "@CorpID,@IsLimit,@LimitNum";
				
			dbp.Add("CorpID", CorpID, SqlDbType.Int);
			// IsLimit is declared as SmallInt while CorpID and LimitNum are Int.
			dbp.Add("IsLimit", IsLimit, SqlDbType.SmallInt);
			dbp.Add("LimitNum", LimitNum, SqlDbType.Int);
				
			DAccess.Excute(dbp);
			Dispose();
		}

		public void System_SmsAccount_UpdateSign(int CorpID, int IsSign, string Signature)
		{
			DbParamters dbp = new DbParamters();
			dbp.CommandText = "Proc_System_SmsAccount_UpdateSign";
			dbp.CommandType = CommandType.StoredProcedure;
			dbp.ProcParamters = "@CorpID,@IsSign,@Signature";
				
			dbp.Add("CorpID", CorpID, SqlDbType.Int);
			dbp.Add("IsSign", IsSign, SqlDbType.SmallInt);
			// Signature uses the Add overload that takes an integer in place of a SqlDbType, as do
			// the other string parameters in this file.
			dbp.Add("Signature", Signature, 20);
				
			DAccess.Excute(dbp);
			Dispose();
		}

		public void Sms_Sign_InsUpdate(int CommID, int IsSign, string Signature)
		{
			DbParamters dbp = new DbParamters();
			// Sign settings here are keyed by CommID, while the SmsAccount methods above use
			// CorpID.
			dbp.CommandText = "Proc_Sms_Sign_InsUpdate";
			dbp.CommandType = CommandType.StoredProcedure;
			dbp.ProcParamters = "@CommID,@IsSign,@Signature";
				
			dbp.Add("CommID", CommID, SqlDbType.Int);
			dbp.Add("IsSign", IsSign, SqlDbType.Int);
			dbp.Add("Signature", Signature, 20);
				
			DAccess.Excute(dbp);
			Dispose();
		}
		
		public DataTable Sms_Sign_Filter(string SQLEx)
		{
			DbParamters dbp = new DbParamters();
			dbp.CommandText = "Proc_Sms_Sign_Filter";
			dbp.CommandType = CommandType.StoredProcedure;
			dbp.ProcParamters = "@SQLEx";
				
			// SQLEx is the only parameter and reaches the procedure exactly as the caller wrote
			// it.
			dbp.Add("SQLEx", SQLEx, 1000);
				
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}

		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable Sys_PowerNode_Extend_Filter(string mSQLEx)
		{
			DbParamters dbp = new DbParamters();
			// This goes straight to Proc_Sys_PowerNode_Filter, while
			// System_HelpPowerNode_Extend_Filter builds its command through an RDA helper.
			dbp.CommandText = "Proc_Sys_PowerNode_Filter";
			dbp.CommandType = CommandType.StoredProcedure;
			dbp.ProcParamters = "@SQLEx";
				
			dbp.Add("SQLEx", mSQLEx, 1000);
				
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}
	
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable Sys_PowerClick_TopFilter(string UserCode, int NodeType, int PNodeSort, string SysCode, int CommID, string SQLEx)
		{
			DbParamters dbp = new DbParamters();
			dbp.CommandText = "Proc_Sys_PowerClick_TopFilter";
			dbp.CommandType = CommandType.StoredProcedure;
			// The six names match the six Add calls below in order, mixing string and SmallInt or
			// Int parameters.
			dbp.ProcParamters = "@UserCode,@NodeType,@PNodeSort,@SysCode,@CommID,@SQLEx";
				
			dbp.Add("UserCode", UserCode, 20);
			dbp.Add("NodeType", NodeType, SqlDbType.SmallInt);
			dbp.Add("PNodeSort", PNodeSort, SqlDbType.SmallInt);
			dbp.Add("SysCode", SysCode, 20);
			dbp.Add("CommID", CommID, SqlDbType.Int);
			dbp.Add("SQLEx", SQLEx, 1000);
				
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}
		
		public void Sys_PowerClick_InsUpdate(string UserCode, string PNodeCode)
		{
			DbParamters dbp = new DbParamters();
			// Both values are strings added with the same integer argument, and the procedure is
			// run with Excute, so nothing is read back.
			dbp.CommandText = "Proc_Sys_PowerClick_InsUpdate";
			dbp.CommandType = CommandType.StoredProcedure;
			dbp.ProcParamters = "@UserCode,@PNodeCode";
				
			dbp.Add("UserCode", UserCode, 20);
			dbp.Add("PNodeCode", PNodeCode, 20);
				
			DAccess.Excute(dbp);
			Dispose();
		}

		public void Sys_PowerNodeTemp_Trunc()
		{
			DbParamters dbp = new DbParamters();
			// The empty ProcParamters and the absence of Add calls mean the procedure is called
			// with no parameters.
			dbp.CommandText = "Proc_Sys_PowerNodeTemp_Trunc";
			dbp.CommandType = CommandType.StoredProcedure;
			dbp.ProcParamters = "";
				
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：插入
		/// </summary>
		public void Sys_Online_Base_Insert(ref TbSysOnline Item)
		{
			Sys.RDASysOnline RDASysOnline = new Sys.RDASysOnline();
			RDASysOnline.Item = Item;
			DbParamters dbp = RDASysOnline.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：修改
		/// </summary>
		public void Sys_Online_Base_Update(ref TbSysOnline Item)
		{
			Sys.RDASysOnline RDASysOnline = new Sys.RDASysOnline();
			RDASysOnline.Item = Item;
			DbParamters dbp = RDASysOnline.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：删除
		/// </summary>
		public void Sys_Online_Base_Delete(string OnlineCode)
		{
			Sys.RDASysOnline RDASysOnline = new Sys.RDASysOnline();
			// Online rows are deleted by the string OnlineCode, not by a numeric key.
			RDASysOnline.Item.OnlineCode = OnlineCode;
			DbParamters dbp = RDASysOnline.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable Sys_Online_Base_Filter(ref TbSysOnline Item)
		{
			Sys.RDASysOnline RDASysOnline = new Sys.RDASysOnline();
			RDASysOnline.Item = Item;
			DbParamters dbp = RDASysOnline.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}

		/// <summary>
		/// 分类：修改
		/// </summary>
		public void Sys_Online_Base_UpdateActiveTime(ref TbSysOnline Item)
		{
			Sys.RDASysOnline RDASysOnline = new Sys.RDASysOnline();
			RDASysOnline.Item = Item;
			// The whole Item is passed; the UpdateActiveTime enum value decides which command the
			// helper builds from it.
			DbParamters dbp = RDASysOnline.SQLParamters(DbParamtersEnum.UpdateActiveTime);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：修改
		/// </summary>
		public void Sys_Online_Base_UpdateRefreshTime(ref TbSysOnline Item)
		{
			Sys.RDASysOnline RDASysOnline = new Sys.RDASysOnline();
			RDASysOnline.Item = Item;
			// Same shape as UpdateActiveTime, differing only in the enum value handed to
			// SQLParamters.
			DbParamters dbp = RDASysOnline.SQLParamters(DbParamtersEnum.UpdateRefreshTime);
			DAccess.Excute(dbp);
			Dispose();
		}

		/// <summary>
		/// 分类：查询数量
		/// </summary>
		public int Sys_Online_FilterCount()
		{
			// The count is read from the first cell of the first row and stays 0 when no row comes
			// back.
			int strNo = 0;
			
			DbParamters dbp = new DbParamters();
			dbp.CommandText = "Proc_Sys_Online_FilterCount";
			dbp.CommandType = CommandType.StoredProcedure;
			dbp.ProcParamters = "";
				
			DataTable dt = DAccess.DataTable(dbp);
			
			if(dt.Rows.Count >0)
			{
				try
				{
					// For example, a cell "42" returns 42, while DBNull or any non-integer text
					// leaves 0 through the empty catch.
					strNo= Convert.ToInt32(dt.Rows[0][0].ToString());
				}
				catch
				{}
			}
			
			// Unlike the GetMaxNum helpers, this public method disposes the table and then calls
			// Dispose() on the instance as well.
			dt.Dispose();
			Dispose();
			return strNo;
		}

		/// <summary>
		/// 分类：插入
		/// </summary>
		public void Sys_Department_Base_Insert(ref TbSysDepartment Item, out string strDepCode)
		{
			#region 生成数列号
			// On entry Item.DepCode holds the parent department's code; the parent's highest child
			// code is fetched first so the new code can follow it.
			string strmax = Sys_Department_GetTreeNodeMaxChildNum(Item.DepCode);
			strDepCode = "";
			// BulidTreeNumNext receives both the parent's highest child code and the parent code,
			// and its result becomes the new department's code.
			strDepCode = BulidTreeNumNext(strmax, Item.DepCode);
			// The parent code in Item is overwritten, so after the call both the ref Item and the
			// out strDepCode carry the new code.
			Item.DepCode = strDepCode;
			#endregion
			
			Sys.RDASysDepartment RDASysDepartment = new Sys.RDASysDepartment();
			RDASysDepartment.Item = Item;
			DbParamters dbp = RDASysDepartment.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：修改
		/// </summary>
		public void Sys_Department_Base_Update(ref TbSysDepartment Item)
		{
			Sys.RDASysDepartment RDASysDepartment = new Sys.RDASysDepartment();
			RDASysDepartment.Item = Item;
			DbParamters dbp = RDASysDepartment.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：删除
		/// </summary>
		public void Sys_Department_Base_Delete(string DepCode)
		{
			Sys.RDASysDepartment RDASysDepartment = new Sys.RDASysDepartment();
			// Departments are deleted by their string DepCode; no other field is set.
			RDASysDepartment.Item.DepCode = DepCode;
			DbParamters dbp = RDASysDepartment.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(dbp);
			Dispose();
		}
		
		/// <summary>
		/// 分类：查询
		/// </summary>
		public DataTable Sys_Department_Base_Filter(ref TbSysDepartment Item)
		{
			Sys.RDASysDepartment RDASysDepartment = new Sys.RDASysDepartment();
			RDASysDepartment.Item = Item;
			DbParamters dbp = RDASysDepartment.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}

		/// <summary>
		/// 功能：按代码排序查询全部
		/// 分类：查询
		/// </summary>
		public DataTable Sys_Department_FilterSortDepCode(string SQLEx)
		{
			DbParamters dbp = new DbParamters();
			// All departments come back from one stored procedure, sorted by code, narrowed only
			// by the caller's SQLEx.
			dbp.CommandText = "Proc_Sys_Department_FilterSortDepCode";
			dbp.CommandType = CommandType.StoredProcedure;
			dbp.ProcParamters = "@SQLEx";
				
			dbp.Add("SQLEx", SQLEx, 1000);
				
			DataTable dt = DAccess.DataTable(dbp);
			Dispose();
			
			return dt;
		}
	}
}
