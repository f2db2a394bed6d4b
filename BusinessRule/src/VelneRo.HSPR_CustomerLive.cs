/*
 * Wraps the customer-side stored procedures and table operations of VelneRo: paper-code checks,
 * name changes, consumption-password updates, arrears subjects, customer attachments, interests,
 * residence records, customer types, and temporary, sale and relet registrations. Most methods
 * take one of two routes. Some fill a DbParamters by hand with a procedure name, an ordered
 * parameter-name list and typed values. Others set a Tb item on an RDA object and let it build the
 * command for a DbParamtersEnum operation. Either way the command goes to DAccess, followed in
 * most public methods by Dispose(). Paged queries instead pass a fixed view, sort key and primary
 * key to GetProcCutPages, and the arrears-subject and customer-type inserts first take their new
 * ID from a private GetMaxNum lookup.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;

using RuleDataAchieve;
using RuleDataAchieve.House;
using DBComTables;
using DBComTables.House;

namespace BusinessRule
{	
	public partial class VelneRo
	{
		#region 顾客证件校验
		/// <summary>
		/// Returns true when the procedure returns at least one row for this community, customer,
		/// paper name and paper code, and false when it returns none; no column value is ever read.
		/// </summary>
		public bool HSPR_Customer_CheckPaperCode(int CommID, long CustID, string PaperName, string PaperCode) 
		{ 
            bool Flag = false;
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_Customer_CheckPaperCode";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    // ProcParamters names the four parameters in order, and the Add calls below supply the
		    // same four names. PaperName and PaperCode are passed as strings sized 20 and 30
		    // rather than with an explicit SqlDbType.
		    Paramters.ProcParamters = "@CommID,@CustID,@PaperName,@PaperCode";
		    Paramters.Add("CommID", CommID, System.Data.SqlDbType.Int);
		    Paramters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Paramters.Add("PaperName", PaperName, 20);
            Paramters.Add("PaperCode", PaperCode, 30);            
            DataTable dt = DAccess.DataTable(Paramters);
            // Only the row count decides the result: one or more rows gives true, an empty table
            // gives false.
            if (dt.Rows.Count > 0)
            {
                Flag = true;
            }
            else
            {
                Flag = false;
            }            
		    // The table is disposed here because only the Boolean leaves the method; Dispose()
		    // follows after it.
		    dt.Dispose();
		    Dispose();
            return Flag;
		} 
		#endregion 
				
		#region 过滤收款信息名称
		//过滤收款信息名称
		public DataTable HSPR_Customer_FilterHint(int CommID, long CustID, long RoomID, long HandID) 
		{
			// Returns the procedure's table unchanged to the caller, keyed by community, customer,
			// room and HandID.
			DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_Customer_FilterHint";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    Paramters.ProcParamters = "@CommID,@CustID,@RoomID,@HandID";
		    Paramters.Add("CommID", CommID,System.Data.SqlDbType.Int); 
		    Paramters.Add("CustID", CustID,System.Data.SqlDbType.BigInt); 
		    Paramters.Add("RoomID", RoomID,System.Data.SqlDbType.BigInt); 
		    Paramters.Add("HandID", HandID,System.Data.SqlDbType.BigInt);  
		    DataTable dt = DAccess.DataTable(Paramters);
		    Dispose();
		    return dt;
		}
		#endregion 

		#region 过滤水电费上收信息名称
		//过滤水电费上收信息名称
		public DataTable HSPR_Customer_FilterHintFees(int CommID, long CustID, long RoomID, long HandID) 
		{
			// Builds the same four-key call as HSPR_Customer_FilterHint; the two methods differ
			// only in CommandText.
			DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_Customer_FilterHintFees";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    Paramters.ProcParamters = "@CommID,@CustID,@RoomID,@HandID";
		    Paramters.Add("CommID", CommID,System.Data.SqlDbType.Int); 
		    Paramters.Add("CustID", CustID,System.Data.SqlDbType.BigInt); 
		    Paramters.Add("RoomID", RoomID,System.Data.SqlDbType.BigInt); 
		    Paramters.Add("HandID", HandID,System.Data.SqlDbType.BigInt);  
		    DataTable dt = DAccess.DataTable(Paramters);
		    Dispose();
		    return dt;
		}
		#endregion     

		#region 顾客更名
		//顾客更名
		public void HSPR_Customer_ChangeName(int CommID, long CustID, string UserCode, string CustName, string NewCustName, string ChangeMemo) 
		{
			// Sends both the current and the new name together with UserCode and a memo of up to
			// 200 characters. Nothing is read back, so the change shows only through later queries
			// such as HSPR_CustomerChangeName_CutPage.
			DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_Customer_ChangeName";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    Paramters.ProcParamters = "@CommID,@CustID,@UserCode,@CustName,@NewCustName,@ChangeMemo";
		    Paramters.Add("CommID", CommID,System.Data.SqlDbType.Int); 
		    Paramters.Add("CustID", CustID,System.Data.SqlDbType.BigInt); 
            Paramters.Add("UserCode", UserCode,20); 
            Paramters.Add("CustName", CustName,50); 
            Paramters.Add("NewCustName", NewCustName,50); 
            Paramters.Add("ChangeMemo", ChangeMemo,200); 
		    DAccess.Excute(Paramters);
		    Dispose();
		}
		#endregion
		
		#region 表HSPR_CustomerChangeName-View_HSPR_CustomerChangeName_Filter自定义过滤-带分页查询
		//表HSPR_CustomerChangeName-View_HSPR_CustomerChangeName_Filter自定义过滤-带分页查询
		public DataTable HSPR_CustomerChangeName_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{   
			// The view, column list, sort key and primary key are fixed here; only the filter text
			// and the page position come from the caller.
			DataTable dt = null;  
			string tbName = "view_HSPR_CustomerChangeName_Filter";
			string colName = "*";
			string orderby = "ChangeID";
			// This is the one paged query in the class set to 1, so rows come largest ChangeID
			// first; the other paged queries use 0.
			int OrderType = 1;//只支持两个字段排序，0是小到大，1是大到小

			string wherestr = "";
			string pk = "ChangeID";   
			int Sumby = 0; //0 不支持计算，其他 支持计算;             
			// wherestr starts as one space and SQLEx is appended as given. For example, SQLEx "and
			// CommID=3" becomes " and CommID=3".
			wherestr = " ";
			wherestr += SQLEx; 
			// The out values come back as Counts and then pageCount, the reverse of this method's
			// own signature, and PageSize is passed before PageNo. Keep that order if the call is
			// edited.
			dt = this.GetProcCutPages(out Counts, out pageCount, tbName, colName, PageSize, PageNo, orderby, OrderType, wherestr, pk, Sumby);
			return dt;
		}
		#endregion

		#region 修改消费密码
		//修改消费密码
		public void HSPR_Customer_UpdatePayEnPass(int CommID, long CustID, string PayEnPass) 
		{
			// PayEnPass is passed through as received in a string parameter sized 50; nothing is
			// returned.
			DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_Customer_UpdatePayEnPass";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    Paramters.ProcParamters = "@CommID,@CustID,@PayEnPass";
		    Paramters.Add("CommID", CommID,System.Data.SqlDbType.Int); 
		    Paramters.Add("CustID", CustID,System.Data.SqlDbType.BigInt); 
		    Paramters.Add("PayEnPass", PayEnPass,50); 
		    DAccess.Excute(Paramters);
		    Dispose();
		}
		#endregion
		
		#region 表HSPR_ArrearsSub-欠费科目-插入
		//表HSPR_ArrearsSub-欠费科目-插入
		public void HSPR_ArrearsSub_Base_Insert(ref TbHSPRArrearsSub Item)
		{
			// Takes the new ArrearsSubID from HSPR_ArrearsSub_GetMaxNum for the same CommID before
			// the command is built, so the insert carries that value. Because Item is passed by
			// ref, the caller also sees the assigned ID. If the lookup yields 0, the insert goes
			// ahead with 0.
			Item.ArrearsSubID = HSPR_ArrearsSub_GetMaxNum(Item.CommID, "");
			RDAHSPRArrearsSub obj = new RDAHSPRArrearsSub();
			obj.Item = Item;
			// SQLParamters builds the insert from obj.Item, so every field, including the ID just
			// assigned, must be set before this call.
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 表HSPR_ArrearsSub-欠费科目-更新
		//表HSPR_ArrearsSub-欠费科目-更新
		public void HSPR_ArrearsSub_Base_Update(ref TbHSPRArrearsSub Item)
		{
			// No ID is assigned here, unlike the insert; the ArrearsSubID already on Item selects
			// the row to update.
			RDAHSPRArrearsSub obj = new RDAHSPRArrearsSub();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 表HSPR_ArrearsSub-欠费科目-删除
		//表HSPR_ArrearsSub-欠费科目-删除
		public void HSPR_ArrearsSub_Base_Delete(long ArrearsSubID)
		{
			RDAHSPRArrearsSub obj = new RDAHSPRArrearsSub();
			// Only the key is set on the item the new RDA object already holds, and the Delete
			// command is built from that one field.
			obj.Item.ArrearsSubID = ArrearsSubID;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 表HSPR_ArrearsSub-欠费科目-自定义过滤-非分页查询
        //表HSPR_ArrearsSub-自定义过滤-非分页查询
		public DataTable HSPR_ArrearsSub_Base_Filter(ref TbHSPRArrearsSub Item)
		{
			// The filter command is built from whichever fields of Item the caller has set; the
			// table goes back to the caller.
			RDAHSPRArrearsSub obj = new RDAHSPRArrearsSub();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(Paramters);
			Dispose();
			return dt;
        }
		#endregion 

		#region 表HSPR_ArrearsSub-欠费科目-自定义过滤-带分页查询
		//表HSPR_ArrearsSub-欠费科目-自定义过滤-带分页查询		
		public DataTable HSPR_ArrearsSub_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{   
			DataTable dt = null;  
			// Pages the arrears-subject view in ascending ArrearsSubID order, with ArrearsSubID as
			// the primary key.
			string tbName = "view_HSPR_ArrearsSub_Filter";
            string colName = "*";
            string orderby = "ArrearsSubID";
            int OrderType = 0;//只支持两个字段排序，0是小到大，1是大到小

			string wherestr = "";
			string pk = "ArrearsSubID";   
			int Sumby = 0; //0 不支持计算，其他 支持计算;             
			// Same composition as the other paged queries: a leading space followed by the
			// caller's SQLEx.
			wherestr = " ";
			wherestr += SQLEx; 
            dt = this.GetProcCutPages(out Counts, out pageCount, tbName, colName, PageSize, PageNo, orderby, OrderType, wherestr, pk, Sumby);
			return dt;
		}
		#endregion 

		#region 欠费科目获取添加时候的最大编号
		//欠费科目获取添加时候的最大编号
		private long HSPR_ArrearsSub_GetMaxNum(int CommID, string strSQL)
		{
			// Reads the first column of the first row. An empty table leaves Num at 0. A value
			// that cannot be parsed also gives 0, because the catch swallows the error; for
			// example, DBNull turns into "" and Convert.ToInt64("") throws. This method disposes
			// the table but does not call Dispose(); the calling insert does that after its
			// Excute.
			long Num = 0;		
			RDAHSPRArrearsSub obj = new RDAHSPRArrearsSub();
			obj.Item.CommID = CommID;
			// strSQL becomes Item.SQLEx for the lookup; the inserts in this class pass "".
			obj.Item.SQLEx = strSQL;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.GetMaxNum);
			DataTable dt = DAccess.DataTable(Paramters);
			if (dt.Rows.Count > 0)
			{
				try
				{
					Num = Convert.ToInt64(dt.Rows[0][0].ToString());
				}
				catch
				{
				}
			}
			dt.Dispose(); 
			return Num;
		}
		#endregion 

		#region 获取序号
		//获取序号
		public int HSPR_ArrearsSub_GetSNum(int CommID) 
		{
			// Same single-cell read as the GetMaxNum lookups, but parsed as Int32, and it ends
			// with Dispose() because it is public.
			int Num = 0;		
			RDAHSPRArrearsSub obj = new RDAHSPRArrearsSub();
			obj.Item.CommID = CommID;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.GetSNum);
			DataTable dt = DAccess.DataTable(Paramters);
			if (dt.Rows.Count > 0)
			{
				try
				{
					// For example, "7" gives 7. A value beyond Int32 range throws
					// OverflowException and, like a parse failure, falls through to 0.
					Num = Convert.ToInt32(dt.Rows[0][0].ToString());
				}
				catch
				{
				}
			}
			dt.Dispose(); 
			Dispose();
			return Num;
		} 
		#endregion 	

		#region 初始获取树结构
		//初始获取树结构
		public DataTable HSPR_ArrearsSub_TreeFilter(int CommID) 
		{
			// Returns the rows the procedure produces for this community's arrears-subject tree,
			// with CommID as the only parameter.
			DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_ArrearsSub_TreeFilter";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    Paramters.ProcParamters = "@CommID";
		    Paramters.Add("CommID", CommID,System.Data.SqlDbType.Int);  
		    DataTable dt = DAccess.DataTable(Paramters);
		    Dispose();
		    return dt;
		} 
		#endregion

		#region HSPR_CustomerRoomLive-View_HSPR_CustomerRoomLive_Filter自定义过滤-带分页查询
		//自定义过滤-带分页查询
		//表HSPR_CustomerRoomLive-View_HSPR_CustomerRoomLive_Filter自定义过滤-带分页查询
		public DataTable HSPR_CustomerRoomLive_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{   
			DataTable dt = null;  
			// Pages the room-residence view in ascending CustID order, with CustID as the primary
			// key.
			string tbName = "view_HSPR_CustomerRoomLive_Filter";
			string colName = "*";
			string orderby = "CustID";
			int OrderType = 0;//只支持两个字段排序，0是小到大，1是大到小

			string wherestr = "";
			string pk = "CustID";   
			int Sumby = 0; //0 不支持计算，其他 支持计算;             
			wherestr = " ";
			wherestr += SQLEx; 
			dt = this.GetProcCutPages(out Counts, out pageCount, tbName, colName, PageSize, PageNo, orderby, OrderType, wherestr, pk, Sumby);
			return dt;
		}
		#endregion
		
		#region 更新顾客账户信息
		//更新顾客账户信息
		public void HSPR_Customer_UpdateArrearsAll(string SQLEx, long ArrearsSubID) 
		{
			// Runs the procedure through DAccess.DataTable, and the table it returns is discarded.
			// SQLEx is passed as a string of up to 1000 characters together with the arrears
			// subject.
			DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_Customer_UpdateArrearsAll";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    Paramters.ProcParamters = "@SQLEx,@ArrearsSubID";
		    Paramters.Add("SQLEx", SQLEx,1000); 
		    Paramters.Add("ArrearsSubID", ArrearsSubID,System.Data.SqlDbType.BigInt);  
		    DataTable dt = DAccess.DataTable(Paramters);
		    Dispose();
		}
		#endregion
		
		#region 更新顾客账户信息
		//更新单个顾客账户信息
		public void HSPR_Customer_UpdateArrearsOne(long CustID, long ArrearsSubID) 
		{
			// The single-customer counterpart of HSPR_Customer_UpdateArrearsAll: it passes one
			// CustID instead of SQLEx, and its result table is likewise discarded.
			DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_Customer_UpdateArrearsOne";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    Paramters.ProcParamters = "@CustID,@ArrearsSubID";
		    Paramters.Add("CustID", CustID,System.Data.SqlDbType.BigInt);  
		    Paramters.Add("ArrearsSubID", ArrearsSubID,System.Data.SqlDbType.BigInt);  
		    DataTable dt = DAccess.DataTable(Paramters);
		    Dispose();
		}
		#endregion
		
		#region 顾客附件信息-插入
		//顾客附件信息-插入
		public void HSPR_CustomerAdjunct_Base_Insert(TbHSPRCustomerAdjunct Item)
		{
			// No ID is assigned here, unlike the arrears-subject and customer-type inserts, so
			// Item must already carry its key. Item is passed by value, not by ref.
			RDAHSPRCustomerAdjunct obj = new RDAHSPRCustomerAdjunct();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 顾客附件信息-更新
		//顾客附件信息-更新
		public void HSPR_CustomerAdjunct_Base_Update(ref TbHSPRCustomerAdjunct Item)
		{
			RDAHSPRCustomerAdjunct obj = new RDAHSPRCustomerAdjunct();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 顾客附件信息-删除
		//顾客附件信息-删除
		public void HSPR_CustomerAdjunct_Base_Delete(string AdjunctCode)
		{
			RDAHSPRCustomerAdjunct obj = new RDAHSPRCustomerAdjunct();
			// An attachment is deleted by its string AdjunctCode rather than by a numeric ID.
			obj.Item.AdjunctCode = AdjunctCode;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion
		
		#region 顾客附件信息主表-删除
		//顾客附件信息主表-删除
		public void HSPR_CustomerAdjunct_Base_DeleteMain(long CustID)
		{
			RDAHSPRCustomerAdjunct obj = new RDAHSPRCustomerAdjunct();
			// Keyed by CustID and built with DbParamtersEnum.DeleteMain, whereas
			// HSPR_CustomerAdjunct_Base_Delete works from a single AdjunctCode.
			obj.Item.CustID = CustID;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.DeleteMain);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 顾客附件-自定义过滤-非分页查询
        //表HSPR_CustomerAdjunct-自定义过滤-非分页查询
		public DataTable HSPR_CustomerAdjunct_Base_Filter(ref TbHSPRCustomerAdjunct Item)
		{
			RDAHSPRCustomerAdjunct obj = new RDAHSPRCustomerAdjunct();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(Paramters);
			Dispose();
			return dt;
        }
		#endregion 


		#region 顾客兴趣信息-插入
		//顾客兴趣信息-插入
		public void HSPR_CustomerInterests_Insert(ref TbHSPRCustomerInterests Item)
		{
			// Inserts the item as given; no ID lookup comes first.
			RDAHSPRCustomerInterests obj = new RDAHSPRCustomerInterests();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 顾客兴趣信息-更新
		//顾客兴趣信息-更新
		public void HSPR_CustomerInterests_Update(ref TbHSPRCustomerInterests Item)
		{
			RDAHSPRCustomerInterests obj = new RDAHSPRCustomerInterests();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 顾客兴趣信息-删除
		//顾客兴趣信息-删除
		public void HSPR_CustomerInterests_Delete(long CustID)
		{
			RDAHSPRCustomerInterests obj = new RDAHSPRCustomerInterests();
			// The delete is keyed by CustID, the only field set on the item.
			obj.Item.CustID = CustID;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion


		#region 顾客兴趣-自定义过滤-非分页查询
        //表HSPR_CustomerInterests-自定义过滤-非分页查询
		public DataTable HSPR_CustomerInterests_Filter(ref TbHSPRCustomerInterests Item)
		{
			RDAHSPRCustomerInterests obj = new RDAHSPRCustomerInterests();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(Paramters);
			Dispose();
			return dt;
        }
		#endregion 
        
		#region 顾客信息-插入
		//顾客信息-插入
		public void HSPR_CustomerLive_Base_Insert(TbHSPRCustomerLive Item)
		{
			// Inserts the residence item as given with no ID lookup; Item is passed by value.
			RDAHSPRCustomerLive obj = new RDAHSPRCustomerLive();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 顾客信息-更新
		//顾客信息-更新
		public void HSPR_CustomerLive_Base_Update(ref TbHSPRCustomerLive Item)
		{
			RDAHSPRCustomerLive obj = new RDAHSPRCustomerLive();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 顾客信息-删除
		//顾客信息-删除
		public void HSPR_CustomerLive_Base_Delete(long LiveID)
		{
			RDAHSPRCustomerLive obj = new RDAHSPRCustomerLive();
			// Deletes by LiveID, one residence record; HSPR_CustomerLive_Base_DeleteMain below
			// works from CustID instead.
			obj.Item.LiveID = LiveID;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion
		
		#region 顾客信息主表-删除
		//顾客信息主表-删除
		public void HSPR_CustomerLive_Base_DeleteMain(long CustID)
		{
			RDAHSPRCustomerLive obj = new RDAHSPRCustomerLive();
			// Only CustID is set, and the DeleteMain operation builds its command from it.
			obj.Item.CustID = CustID;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.DeleteMain);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 顾客信息-自定义过滤-非分页查询
        //表HSPR_CustomerLive-自定义过滤-非分页查询
		public DataTable HSPR_CustomerLive_Base_Filter(ref TbHSPRCustomerLive Item)
		{
			RDAHSPRCustomerLive obj = new RDAHSPRCustomerLive();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(Paramters);
			Dispose();
			return dt;
        }
		#endregion 

		#region 顾客信息-自定义过滤-非分页查询
        //表HSPR_CustomerLive-自定义过滤-非分页查询
		public DataTable HSPR_CustomerLive_Base_HisFilter(ref TbHSPRCustomerLive Item)
		{
			RDAHSPRCustomerLive obj = new RDAHSPRCustomerLive();
			obj.Item = Item;
			// Same as HSPR_CustomerLive_Base_Filter, except that DbParamtersEnum.HisFilter selects
			// a different command built from the same item.
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.HisFilter);
			DataTable dt = DAccess.DataTable(Paramters);
			Dispose();
			return dt;
        }
		#endregion 

		#region 顾客信息-自定义过滤-非分页查询
        //表HSPR_CustomerLive-自定义过滤-非分页查询
		public DataTable HSPR_CustomerLive_Base_AllFilter(ref TbHSPRCustomerLive Item)
		{
			RDAHSPRCustomerLive obj = new RDAHSPRCustomerLive();
			obj.Item = Item;
			// A third variant built from the same item, with DbParamtersEnum.AllFilter.
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.AllFilter);
			DataTable dt = DAccess.DataTable(Paramters);
			Dispose();
			return dt;
        }
		#endregion 

		#region 激活历史客人信息
		//激活历史客人信息
		public DataTable HSPR_CustomerLive_AllFilter(string SQLEx) 
		{
			// Unlike HSPR_CustomerLive_Base_AllFilter, this builds its own call and passes only
			// the caller's SQLEx string, up to 1000 characters, to the procedure.
			DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_CustomerLive_AllFilter";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    Paramters.ProcParamters = "@SQLEx";
		    Paramters.Add("SQLEx", SQLEx,1000);
		    DataTable dt = DAccess.DataTable(Paramters);
		    Dispose();
		    return dt;
		} 
		#endregion
				
        #region 初始获取树结构
		//初始获取树结构
		public DataTable HSPR_CustomerLive_TreeFilter(int CommID, string RoomURLPage, int LiveType) 
		{
			// Takes three parameters: the community, a RoomURLPage string of up to 50 characters,
			// and an integer LiveType.
			DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_CustomerLive_TreeFilter";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    Paramters.ProcParamters = "@CommID,@RoomURLPage,@LiveType";
		    Paramters.Add("CommID", CommID,System.Data.SqlDbType.Int); 
		    Paramters.Add("RoomURLPage", RoomURLPage,50);  
		    Paramters.Add("LiveType", LiveType,System.Data.SqlDbType.Int);  
		    DataTable dt = DAccess.DataTable(Paramters);
		    Dispose();
		    return dt;
		} 
		#endregion

        #region 初始获取树结构
		//初始获取树结构
		public DataTable HSPR_CustomerLiveDoor_TreeFilter(int CommID, string RoomURLPage, int LiveType) 
		{
			DbParamters Paramters = new DbParamters();
            // Same parameters as HSPR_CustomerLive_TreeFilter, sent to a different procedure.
            Paramters.CommandText = "Proc_HSPR_CustomerLiveDoor_TreeFilter";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    Paramters.ProcParamters = "@CommID,@RoomURLPage,@LiveType";
		    Paramters.Add("CommID", CommID,System.Data.SqlDbType.Int); 
		    Paramters.Add("RoomURLPage", RoomURLPage,50);  
		    Paramters.Add("LiveType", LiveType,System.Data.SqlDbType.Int);  
		    DataTable dt = DAccess.DataTable(Paramters);
		    Dispose();
		    return dt;
		}

        //跨小区
        public DataTable HSPR_CustomerLive_SuperTreeFilter(string RoomURLPage, int LiveType)
        {
            // Sends no CommID, unlike the two tree lookups above; only RoomURLPage and LiveType go
            // to the procedure.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_CustomerLive_SuperTreeFilter";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@RoomURLPage,@LiveType";
            Paramters.Add("RoomURLPage", RoomURLPage, 50);
            Paramters.Add("LiveType", LiveType, System.Data.SqlDbType.Int);
            DataTable dt = DAccess.DataTable(Paramters);
            Dispose();
            return dt;
        } 
		#endregion
		
		#region HSPR_CustomerLive-View_HSPR_CustomerLive_Filter自定义过滤-带分页查询
		//自定义过滤-带分页查询
		//表HSPR_CustomerLive-View_HSPR_CustomerLive_Filter自定义过滤-带分页查询
		public DataTable HSPR_CustomerLive_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{   
			DataTable dt = null;  
			string tbName = "view_HSPR_CustomerLive_Filter";
			string colName = "*";
            // Sorts on two columns, so rows with the same CustID are ordered by RoomID, both
            // ascending.
            string orderby = "CustID,RoomID";
			int OrderType = 0;//只支持两个字段排序，0是小到大，1是大到小

			string wherestr = "";
            // The primary key LiveID is not one of the sort columns.
            string pk = "LiveID";   
			int Sumby = 0; //0 不支持计算，其他 支持计算;             
			wherestr = " ";
			wherestr += SQLEx; 
			dt = this.GetProcCutPages(out Counts, out pageCount, tbName, colName, PageSize, PageNo, orderby, OrderType, wherestr, pk, Sumby);
			return dt;
		}
		#endregion
		
		#region 客人类型-插入
		//客人类型-插入
		public void HSPR_CustType_Base_Insert(ref TbHSPRCustType Item)
		{
			// Follows the same pattern as the arrears-subject insert: CustTypeID comes from
			// HSPR_CustType_GetMaxNum for the item's CommID and is written back through the ref
			// parameter, so 0 is used when the lookup fails.
			Item.CustTypeID = HSPR_CustType_GetMaxNum(Item.CommID, "");
			RDAHSPRCustType obj = new RDAHSPRCustType();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Insert);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 客人类型-更新
		//客人类型-更新
		public void HSPR_CustType_Base_Update(ref TbHSPRCustType Item)
		{
			RDAHSPRCustType obj = new RDAHSPRCustType();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Update);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 客人类型-删除
		//客人类型-删除
		public void HSPR_CustType_Base_Delete(long CustTypeID)
		{
			RDAHSPRCustType obj = new RDAHSPRCustType();
			// Only CustTypeID is set before the Delete command is built.
			obj.Item.CustTypeID = CustTypeID;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Delete);
			DAccess.Excute(Paramters);
			Dispose();
        }
		#endregion

		#region 客人类型-自定义过滤-非分页查询
        //表HSPR_CustType-自定义过滤-非分页查询
		public DataTable HSPR_CustType_Base_Filter(ref TbHSPRCustType Item)
		{
			// The filter is built from whichever fields of Item are set.
			RDAHSPRCustType obj = new RDAHSPRCustType();
			obj.Item = Item;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(Paramters);
			Dispose();
			return dt;
        }
		#endregion 

		#region 表HSPR_CustType-HSPR_CustType_Base_Filter自定义过滤-带分页查询
		//表HSPR_CustType-HSPR_CustType_Base_Filter自定义过滤-带分页查询		
		public DataTable HSPR_CustType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{   
			DataTable dt = null;  
			// Pages the customer-type view in ascending CustTypeID order, with CustTypeID as the
			// primary key.
			string tbName = "view_HSPR_CustType_Filter";
			string colName = "*";
			string orderby = "CustTypeID";
			int OrderType = 0;//只支持两个字段排序，0是小到大，1是大到小

			string wherestr = "";
			string pk = "CustTypeID";   
			int Sumby = 0; //0 不支持计算，其他 支持计算;             
			wherestr = " ";
			wherestr += SQLEx; 
			dt = this.GetProcCutPages(out Counts, out pageCount, tbName, colName, PageSize, PageNo, orderby, OrderType, wherestr, pk, Sumby);
			return dt;
		}
		#endregion 

		#region 客人类型获取添加时候的最大编号
		//客人类型获取添加时候的最大编号
		private long HSPR_CustType_GetMaxNum(int CommID, string strSQL)
		{
			// Same read as HSPR_ArrearsSub_GetMaxNum: an empty table or an unparsable first cell
			// gives 0, and Dispose() is left to the calling insert.
			long Num = 0;		
			RDAHSPRCustType obj = new RDAHSPRCustType();
			obj.Item.CommID = CommID;
			obj.Item.SQLEx = strSQL;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.GetMaxNum);
			DataTable dt = DAccess.DataTable(Paramters);
			if (dt.Rows.Count > 0)
			{
				try
				{
					Num = Convert.ToInt64(dt.Rows[0][0].ToString());
				}
				catch
				{
				}
			}
			dt.Dispose(); 
			return Num;
		}
		#endregion 

		#region 获取序号
		//获取序号
		public int HSPR_CustType_GetSNum(int CommID) 
		{
			// Int32 counterpart for customer types; it gives 0 on an empty table, a parse failure
			// or an overflow, and calls Dispose() before returning.
			int Num = 0;		
			RDAHSPRCustType obj = new RDAHSPRCustType();
			obj.Item.CommID = CommID;
			DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.GetSNum);
			DataTable dt = DAccess.DataTable(Paramters);
			if (dt.Rows.Count > 0)
			{
				try
				{
					Num = Convert.ToInt32(dt.Rows[0][0].ToString());
				}
				catch
				{
				}
			}
			dt.Dispose(); 
			Dispose();
			return Num;
		} 
		#endregion

		#region 初始获取树结构
		//初始获取树结构
		public DataTable HSPR_CustType_TreeFilter(int CommID) 
		{
			// Returns the rows the procedure produces for this community's customer-type tree.
			DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_CustType_TreeFilter";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
		    Paramters.ProcParamters = "@CommID";
		    Paramters.Add("CommID", CommID,System.Data.SqlDbType.Int);  
		    DataTable dt = DAccess.DataTable(Paramters);
		    Dispose();
		    return dt;
		} 
		#endregion


        #region 临时顾客信息-插入
        //顾客信息-插入
        public long HSPR_Customer_Base_TempInsert(ref TbHSPRCustomer Item, long LiveID)
        {
            // CustID comes from m_HSPR_Customer_GetMaxNum for the item's community before the
            // command is built. It is both written to the ref Item and returned.
            Item.CustID = m_HSPR_Customer_GetMaxNum(Item.CommID, "");
            RDAHSPRCustomer obj = new RDAHSPRCustomer();
            obj.Item = Item;
            DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.TempInsert);
            // LiveID is added after SQLParamters has built the TempInsert command, so it is
            // appended to what the RDA object produced rather than taken from Item.
            Paramters.Add("LiveID", LiveID, System.Data.SqlDbType.BigInt); 
            DAccess.Excute(Paramters);
            Dispose();
            return Item.CustID;            
        }
        #endregion
        
        #region 表HSPR_Customer-临时顾客信息-删除
        //表HSPR_Customer-临时顾客信息-删除
        public void HSPR_CustTemp_Base_TempDelete(long CustID)
        {
            RDAHSPRCustomer obj = new RDAHSPRCustomer();
            obj.Item.CustID = CustID;
            // Removes the temporary customer by CustID through the TempDelete operation.
            DbParamters Paramters = obj.SQLParamters(DbParamtersEnum.TempDelete);
            DAccess.Excute(Paramters);
            Dispose();
        }
        #endregion

        #region 新增登记临时顾客登记【返回新增后的CustID值，无补单】
        /// <summary>
        /// The new CustID is not in ProcParamters. It comes back through the NewCustID in/out
        /// parameter registered after PrepareCall, and NewCustID's incoming value is what the
        /// procedure receives. The time arguments are strings bound as DateTime parameters.
        /// </summary>
        public long HSPR_Customer_SaleInsert(int CommID, long CustID, long RoomID, long NewCustID, string CustName, string ContractSign,
            string RightsSign, string SubmitTime, string FittingTime, string StayTime, long LiveID) 
		{
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_Customer_SaleInsert";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@CustID,@RoomID,@CustName,@ContractSign,@RightsSign,@SubmitTime,@FittingTime,@StayTime,@LiveID";
		    Paramters.Add("CommID", CommID,System.Data.SqlDbType.Int); 
		    Paramters.Add("CustID", CustID,System.Data.SqlDbType.BigInt); 
		    Paramters.Add("RoomID", RoomID,System.Data.SqlDbType.BigInt); 
		    Paramters.Add("CustName", CustName,50); 
		    Paramters.Add("ContractSign", ContractSign,20); 
		    Paramters.Add("RightsSign", RightsSign,20); 
		    Paramters.Add("SubmitTime", SubmitTime,System.Data.SqlDbType.DateTime); 
		    Paramters.Add("FittingTime", FittingTime,System.Data.SqlDbType.DateTime); 
		    Paramters.Add("StayTime" ,StayTime,System.Data.SqlDbType.DateTime); 
		    Paramters.Add("LiveID" ,LiveID,System.Data.SqlDbType.BigInt); 
		    // The order matters: PrepareCall sets up the command from Paramters,
		    // RegisterInOutParameter adds NewCustID, ExecuteNonQuery runs it, and only then can
		    // GetInt64 read the output.
		    DAccess.PrepareCall(Paramters); 
		    DAccess.RegisterInOutParameter("NewCustID", NewCustID, System.Data.SqlDbType.BigInt, 0); 
		    DAccess.ExecuteNonQuery(); 
            // The value is read after execution and before Dispose().
            long Items = DAccess.GetInt64("NewCustID");   
		    Dispose();
		    return Items;
		} 
		#endregion 


        #region 更新临时顾客登记
        //更新临时顾客登记
        public void HSPR_Customer_SaleUpdate(long LiveID, string ContractSign,
            string RightsSign, string SubmitTime, string FittingTime, string StayTime)
        {
            // Updates the registration by LiveID alone; no community or customer key is sent.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_Customer_SaleUpdate";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@LiveID,@ContractSign,@RightsSign,@SubmitTime,@FittingTime,@StayTime";
            Paramters.Add("LiveID", LiveID, System.Data.SqlDbType.BigInt);
            Paramters.Add("ContractSign", ContractSign, 20);
            Paramters.Add("RightsSign", RightsSign, 20);
            Paramters.Add("SubmitTime", SubmitTime, System.Data.SqlDbType.DateTime);
            Paramters.Add("FittingTime", FittingTime, System.Data.SqlDbType.DateTime);
            Paramters.Add("StayTime", StayTime, System.Data.SqlDbType.DateTime); 
            DAccess.Excute(Paramters);
            Dispose();
        }
        #endregion 

        #region 续租【返回新增后的CustID值，无补单】
        /// <summary>
        /// Uses the same in/out pattern as HSPR_Customer_SaleInsert. The start, end and relet dates
        /// are strings bound as DateTime, and the returned value is the NewCustID the procedure
        /// writes back.
        /// </summary>
        public long HSPR_Customer_ReletInsert(int CommID, long CustID, long RoomID, long NewCustID, string CustName, string StartDate, string EndDate, string ReletDate, long LiveID)
        {
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_Customer_ReletInsert";
            Paramters.CommandType = System.Data.CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@CustID,@RoomID,@CustName,@StartDate,@EndDate,@ReletDate,@LiveID";
            Paramters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Paramters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Paramters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CustName", CustName, 50);
            Paramters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime); 
            Paramters.Add("ReletDate" ,ReletDate,System.Data.SqlDbType.DateTime);
            Paramters.Add("LiveID", LiveID, System.Data.SqlDbType.BigInt);
            DAccess.PrepareCall(Paramters);
            DAccess.RegisterInOutParameter("NewCustID", NewCustID, System.Data.SqlDbType.BigInt, 0); 
            DAccess.ExecuteNonQuery(); 
            long Items = DAccess.GetInt64("NewCustID");
            Dispose();
            return Items;
        }
        #endregion 
    }
}
