/*
 * Builds the DbParamters set for the stored procedure that matches the requested operation on the
 * record in Item. SQLParamters chooses the procedure and parameter list. For Filter it adds SQLEx
 * text that GetFilterFields builds from the same record. Every field of Item is then added as a
 * parameter for any operation, so Item is filled before the call.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;
using System.Data;



namespace RuleDataAchieve.Club
{
	#region 场馆属性定义
	/// <summary>
	/// 场馆属性定义
	/// </summary>
	public class RDAClubVenues
	{
		/// <summary>
		/// Read by SQLParamters and GetFilterFields; a null assigned through Item makes both throw
		/// NullReferenceException.
		/// </summary>
		private TbClubVenues  mItem;//主对象属性
		
		/// <summary>
		/// 场馆
		/// </summary>
		public RDAClubVenues()
		{
            Item = new TbClubVenues();
		}


		/// <summary>
		/// 主对象属性定义
		/// </summary>
		public TbClubVenues Item
		{
			get { return mItem; }
			set { mItem = value; }
		}
	
	
	
		#region 对象查询过滤数据库参数集
		/// <summary>
		/// 对象查询过滤数据库参数集
		/// </summary>
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder tStrBuild=new StringBuilder("");//查询SQL
			DbParamters Parms=new DbParamters();
			
			string s = "";
			
			switch(Type)
			{
				
				case DbParamtersEnum.Insert: //增加
					Parms.CommandText = "Proc_Club_Venues_Insert";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@VenuesID,@CommID,@VenuesTypeCode,@VenuesCode,@VenuesName,@VenuesArea,@VenuesState,@VenuesDescription,@VenuesMemo,@IsDelete";
					break;
				case DbParamtersEnum.Update: //修改
					Parms.CommandText = "Proc_Club_Venues_Update";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@VenuesID,@CommID,@VenuesTypeCode,@VenuesCode,@VenuesName,@VenuesArea,@VenuesState,@VenuesDescription,@VenuesMemo,@IsDelete";
					break;
				case DbParamtersEnum.Delete: //删除
					Parms.CommandText = "Proc_Club_Venues_Delete";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete lists only the VenuesID key, though all fields are still added below.
					Parms.ProcParamters = "@VenuesID";
					break;
				case DbParamtersEnum.Filter: //查询
					Parms.CommandText = "Proc_Club_Venues_Filter";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SQLEx";
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				case DbParamtersEnum.UpdateState: //修改状态
					break;
			}
			
			
			// Added after the switch for every operation; the text fields carry sizes 20, 20, 50,
			// 500 and 500, and VenuesArea goes as Decimal.
			Parms.Add("VenuesID", Item.VenuesID,SqlDbType.BigInt);
			Parms.Add("CommID", Item.CommID,SqlDbType.Int);
			Parms.Add("VenuesTypeCode", Item.VenuesTypeCode,20);
			Parms.Add("VenuesCode", Item.VenuesCode,20);
			Parms.Add("VenuesName", Item.VenuesName,50);
			Parms.Add("VenuesArea", Item.VenuesArea,SqlDbType.Decimal);
			Parms.Add("VenuesState", Item.VenuesState,SqlDbType.SmallInt);
			Parms.Add("VenuesDescription", Item.VenuesDescription,500);
			Parms.Add("VenuesMemo", Item.VenuesMemo,500);
			Parms.Add("IsDelete", Item.IsDelete,SqlDbType.SmallInt);
		
			return Parms;
		}

		#endregion
		
		
        #region 获取过滤查询字段
        /// <summary>
		/// 获取过滤查询字段
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder tStrBuild=new StringBuilder("");//查询SQL
			
			
			// A zero VenuesID adds no condition. VenuesID 12 gives " And VenuesID='12'", with the
			// number quoted as text.
			if(mItem.VenuesID!=0)
			{
				tStrBuild.Append(" And VenuesID='"+mItem.VenuesID.ToString()+"'");
			}

			// Appended unchanged after the key condition.
			if(mItem.SQLEx!=null)
			{
				tStrBuild.Append(mItem.SQLEx.ToString());
			}
			
			
			return tStrBuild.ToString();
		}
		#endregion

	}
	#endregion
}
