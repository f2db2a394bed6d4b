/*
 * Builds stored-procedure call data for one TbHSPRRoomRentalSetting record, holding a room's
 * rental flag, standard price, plan text and the user and date of the setting. SQLParamters picks
 * the procedure name and parameter-name list for the operation, then adds every Item field,
 * including IsDelete, DelDate and DelUserCode. Filter also receives a SQLEx condition built by
 * GetFilterFields. Fill Item before calling, since values are read from it then.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;


namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRRoomRentalSetting
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it sees the same record
        /// SQLParamters reads.
        /// </summary>
        private TbHSPRRoomRentalSetting mItem;

        /// <summary>
        /// Starts with an empty record so Item is not null until a caller assigns null.
        /// </summary>
        public RDAHSPRRoomRentalSetting()
        {
            Item = new TbHSPRRoomRentalSetting();
        }

        /// <summary>
        /// 表 TbHSPRRoomRentalSetting 的实例
        /// </summary>
         public TbHSPRRoomRentalSetting Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取对象方法参数集合
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SB = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string strSQLEx = "";

            // The switch only sets the command text and name list. All cases then reach the same
            // Add calls, and this class has no GetMaxNum case.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                     paramters.CommandText = "Proc_HSPR_RoomRentalSetting_Insert";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share this list. IsDelete and DelDate are added below but
                    // appear in no list here.
                    paramters.ProcParamters = "@RoomRentalID,@RoomID,@CommID,@IsRental,@StandardPrice,@PlanFormat,@Memo,@RentalUserCode,@RentalDate";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_HSPR_RoomRentalSetting_Update";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@RoomRentalID,@RoomID,@CommID,@IsRental,@StandardPrice,@PlanFormat,@Memo,@RentalUserCode,@RentalDate";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_HSPR_RoomRentalSetting_Delete";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // Unlike Insert and Update, Delete is keyed by CommID and RoomID rather than
                    // RoomRentalID, and also names DelUserCode. Those three fields must be set on
                    // Item for a delete.
                    paramters.ProcParamters = "@CommID,@RoomID,@DelUserCode";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_HSPR_RoomRentalSetting_Filter";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    // Filter adds SQLEx, sized 1000, ahead of the field values.
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;

            }

            paramters.Add("RoomRentalID", Item.RoomRentalID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            paramters.Add("IsRental", Item.IsRental, System.Data.SqlDbType.SmallInt);
            paramters.Add("StandardPrice", Item.StandardPrice, System.Data.SqlDbType.Decimal);
            // PlanFormat is passed with an SqlDbType of NVarChar and no size, unlike Memo (500)
            // and RentalUserCode (50).
            paramters.Add("PlanFormat", Item.PlanFormat, System.Data.SqlDbType.NVarChar);
            paramters.Add("Memo", Item.Memo, 500);
            paramters.Add("RentalUserCode", Item.RentalUserCode, 50);
            paramters.Add("RentalDate", Item.RentalDate, System.Data.SqlDbType.DateTime);
            // The deletion fields are added last, after the fields named in the Insert/Update
            // list.
            paramters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            paramters.Add("DelDate", Item.DelDate, System.Data.SqlDbType.DateTime);
            paramters.Add("DelUserCode", Item.DelUserCode, 50);
            return paramters;
        }

        /// <summary>
        /// 获取SQL语句过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder outFilterFields = new StringBuilder("");
            // A RoomRentalID of 0 adds no key clause. Example: RoomRentalID 4 with a null SQLEx
            // gives " And RoomRentalID='4'".
            if (mItem.RoomRentalID != 0)
            {
                outFilterFields.Append(" And RoomRentalID='" + mItem.RoomRentalID.ToString() + "'");
            }

            // SQLEx is appended after the key clause as given, so it should begin with " And".
            if (mItem.SQLEx != null)
            {
                outFilterFields.Append(mItem.SQLEx.ToString());
            }
            return outFilterFields.ToString();
        }
    }
}
