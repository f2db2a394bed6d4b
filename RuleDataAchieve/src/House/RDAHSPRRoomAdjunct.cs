/*
 * Turns one TbHSPRRoomAdjunct record into a DbParamters set for the room-attachment stored
 * procedures. The caller sets Item and calls SQLParamters; the switch picks the procedure and the
 * names it receives. For Filter, GetFilterFields builds the condition text. The six fields of Item
 * are then added for every operation. Its key, AdjunctCode, is text rather than a number, which
 * shapes the filter test.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.House;
namespace RuleDataAchieve.House
{
 public class RDAHSPRRoomAdjunct 
	    {
	        /// <summary>
	        /// Backing field of Item, read directly by GetFilterFields.
	        /// </summary>
	        private TbHSPRRoomAdjunct mItem;
	        public RDAHSPRRoomAdjunct()
	        {
	            Item = new TbHSPRRoomAdjunct();
	        }

	        #region 获取字段
	        public TbHSPRRoomAdjunct Item
	        {
	            get { return mItem; }
	            set { mItem = value; }
	        }

	        public DbParamters SQLParamters(DbParamtersEnum Type)
	        {
	            StringBuilder sb = new StringBuilder("");
	            DbParamters dPar = new DbParamters();
	            string Fields = "";
	            switch (Type)
	            {
	                case DbParamtersEnum.Insert:
	                    dPar.CommandText = "Proc_HSPR_RoomAdjunct_Insert";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@AdjunctCode,@RoomID,@AdjunctName,@FilPath,@FileExName,@FileSize";
	                    break;
	                case DbParamtersEnum.Update:
	                    dPar.CommandText = "Proc_HSPR_RoomAdjunct_Update";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@AdjunctCode,@RoomID,@AdjunctName,@FilPath,@FileExName,@FileSize";
	                    break;
	                case DbParamtersEnum.Delete:
	                    dPar.CommandText = "Proc_HSPR_RoomAdjunct_Delete";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@AdjunctCode";
	                    break;
                    case DbParamtersEnum.DeleteMain :
	                    dPar.CommandText = "Proc_HSPR_RoomAdjunct_DeleteMain";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    // DeleteMain names only @RoomID, so it takes the room rather than a single
	                    // AdjunctCode as its key.
	                    dPar.ProcParamters = "@RoomID";
	                    break;
	                case DbParamtersEnum.Filter:
	                    dPar.CommandText = "Proc_HSPR_RoomAdjunct_Filter";
	                    dPar.CommandType = CommandType.StoredProcedure;
	                    dPar.ProcParamters = "@SQLEx";
	                    Fields = GetFilterFields();
	                    dPar.Add("SQLEx", Fields,1000);
	                    break;
	                    case DbParamtersEnum.UpdateState:
	                    break;
	            }
	            // AdjunctCode, AdjunctName, FilPath and FileExName pass 20, 100, 300 and 10 as
	            // their third argument, and the rest pass a SqlDbType. Values come from the
	            // current Item for every Type.
	            dPar.Add("AdjunctCode", Item.AdjunctCode,20);
	            dPar.Add("RoomID", Item.RoomID,SqlDbType.BigInt);
	            dPar.Add("AdjunctName", Item.AdjunctName,100);
	            dPar.Add("FilPath", Item.FilPath,300);
	            dPar.Add("FileExName", Item.FileExName,10);
	            dPar.Add("FileSize", Item.FileSize,SqlDbType.Decimal);
	            return dPar;
	        }

	        /// <summary>
	        /// The AdjunctCode test is added whenever AdjunctCode is not null, because a string key
	        /// has no 0 to skip on. Single quotes inside it are doubled. For example, A'1 gives "
	        /// And Tb_HSPR_RoomAdjunct.AdjunctCode='A''1'". Item.SQLEx is then appended without any
	        /// change.
	        /// </summary>
	        private string GetFilterFields()
	        {
	            StringBuilder sbFields = new StringBuilder("");
	            if (mItem.AdjunctCode != null)
	            {
	                sbFields.Append(" And Tb_HSPR_RoomAdjunct.AdjunctCode='" + mItem.AdjunctCode.ToString().Replace("'", "''") + "'");
	            }

	            if (mItem.SQLEx != null)
	            {
	                sbFields.Append(mItem.SQLEx.ToString());
	            }
	            return sbFields.ToString();
	        }
	        #endregion
	    }
	}
