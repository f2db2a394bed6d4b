/*
 * Builds stored procedure parameters for the visitor log record held in Item. SQLParamters maps
 * the operation value to the insert, update, delete, filter or InsUpdate procedure and its ordered
 * parameter name list. Filter also passes a condition from GetFilterFields. The four log fields
 * are added afterwards for every operation.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.OleDb;

using DBComTables.BackSys;
using KernelDev.DataAccess;

namespace RuleDataAchieve.BackSys
{
	#region 访问统计实现类
	/// <summary>
	/// 访问统计实现类
	/// </summary>
	public class RDASystemVisitor
	{
		private TbSystemVisitor mItem; 
		// 构造函数
		public RDASystemVisitor()
		{
			Item = new TbSystemVisitor();
		}
		/// <summary>
		/// 设置或获取访问统计对象
		/// </summary>
		public TbSystemVisitor Item 
		{
			get { return mItem; } 
			set { mItem = value; }
		}

		/// <summary>
		/// 生成 DbParamters 通过调用数据库的扩展参数列表实例。
		/// </summary>
		/// <param name="Type">参数类型</param>
		/// <returns>通过调用DbParamters来实现的扩展参数列表实例</returns>
		public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder SQLEx = new StringBuilder("");
			KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
			string tmpFields = "";

			switch (Type)
			{
				case DbParamtersEnum.Insert:
				dbparams.CommandText = "Proc_System_Visitor_Insert";
				dbparams.CommandType = CommandType.StoredProcedure;
				// Insert and Update share the four-field list; Delete keys on IID alone.
				dbparams.ProcParamters = "@IID,@LogTime,@LogIp,@LogCount";
				break;
				case DbParamtersEnum.Update:
				dbparams.CommandText = "Proc_System_Visitor_Update";
				dbparams.CommandType = CommandType.StoredProcedure;
				dbparams.ProcParamters = "@IID,@LogTime,@LogIp,@LogCount";
				break;
				case DbParamtersEnum.Delete:
				dbparams.CommandText = "Proc_System_Visitor_Delete";
				dbparams.CommandType = CommandType.StoredProcedure;
				dbparams.ProcParamters = "@IID";
				break;
				case DbParamtersEnum.Filter:
				dbparams.CommandText = "Proc_System_Visitor_Filter";
				dbparams.CommandType = CommandType.StoredProcedure;
				dbparams.ProcParamters = "@SQLEx";
				tmpFields = GetFilterFields();
				// The condition is declared with size 1000 and is the filter procedure's single
				// listed argument.
				dbparams.Add("SQLEx", tmpFields, 1000);
				break;
				case DbParamtersEnum.InsUpdate:
					dbparams.CommandText = "Proc_System_Visitor_InsUpdate";
					dbparams.CommandType = CommandType.StoredProcedure;
					// The InsUpdate name list holds only LogTime and LogIp; IID and LogCount are
					// still added below.
					dbparams.ProcParamters = "@LogTime,@LogIp";
					break;
				case DbParamtersEnum.UpdateState:
				break;
			}

			// These are added whatever the operation: IID as BigInt, LogTime as DateTime, LogIp
			// with length 30 and LogCount as Int.
			dbparams.Add("IID", Item.IID, SqlDbType.BigInt);
			dbparams.Add("LogTime", Item.LogTime, SqlDbType.DateTime);
			dbparams.Add("LogIp", Item.LogIp, 30);
			dbparams.Add("LogCount", Item.LogCount, SqlDbType.Int);
			return dbparams;
		}
		#region 得到格式化查询条件
		/// <summary>
		/// 得到格式化查询条件 
		/// </summary>
		/// <returns>格式化查询条件</returns>
		private string GetFilterFields()
		{
			StringBuilder SQLEx = new StringBuilder("");

			// An IID of 0 adds no clause; IID 3 gives ' And IID='3''.
			if (mItem.IID != 0) { SQLEx.Append(" And IID='" + mItem.IID.ToString() +"'"); }

			// Any extra condition from Item.SQLEx follows unchanged; with neither set the result
			// is empty.
			if (mItem.SQLEx != null) { SQLEx.Append(mItem.SQLEx.ToString()); }

			return SQLEx.ToString();
		}
		#endregion

	}
	#endregion
}
