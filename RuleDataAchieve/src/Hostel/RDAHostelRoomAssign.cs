/*
 * Builds stored-procedure call settings for dormitory assignment records from the
 * TbHostelRoomAssign held in Item. A caller sets Item's fields and then calls SQLParamters with an
 * operation kind. The switch chooses the procedure and parameter-name list, and then every
 * assignment field is added as a named value. For Filter, GetFilterFields builds the SQLEx string
 * from AssignID and Item.SQLEx.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Common;
using DBComTables.Hostel;

namespace RuleDataAchieve.Hostel
{
    /// <summary>
    /// 类名：RDAHostelRoomAssign
    /// 描述：宿舍分配
    /// </summary>
    public class RDAHostelRoomAssign
    {
        #region 字段、构造方法、属性

        /// <summary>
        /// Shared by both methods; GetFilterFields reads it directly and SQLParamters through Item.
        /// </summary>
        private TbHostelRoomAssign mItem;

        public RDAHostelRoomAssign()
        {
            // Item starts non-null; a null assignment later makes both methods throw
            // NullReferenceException.
            this.Item = new TbHostelRoomAssign();
        }

        /// <summary>
        /// 宿舍分配
        /// </summary>
        public TbHostelRoomAssign Item
        {
            get
            {
                return mItem;
            }

            set
            {
                mItem = value;
            }
        }


        #endregion

        #region 公共方法
        /// <summary>
        /// 存储过程参数
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder oStr = new StringBuilder("");
            DbParamters oDbParamters = new DbParamters();
            string SQLExValues = "";
            // Kinds with no case fall to default, so no procedure is named, but the field values
            // are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    oDbParamters.CommandText = "Proc_Hostel_RoomAssign_Insert";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name the same seven fields, AssignID included, so the
                    // caller supplies the ID on insert.
                    oDbParamters.ProcParamters = "@AssignID,@CommID,@RoomID,@Sex,@OrganizeCode,@OperateUserCode,@OperateDate";
                    break;
                case DbParamtersEnum.Update:
                    oDbParamters.CommandText = "Proc_Hostel_RoomAssign_Update";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@AssignID,@CommID,@RoomID,@Sex,@OrganizeCode,@OperateUserCode,@OperateDate";
                    break;
                case DbParamtersEnum.Delete:
                    oDbParamters.CommandText = "Proc_Hostel_RoomAssign_Delete";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names RoomID rather than AssignID, so it targets the assignment rows
                    // of one room.
                    oDbParamters.ProcParamters = "@RoomID";
                    break;
                case DbParamtersEnum.Filter:
                    oDbParamters.CommandText = "Proc_Hostel_RoomAssign_Filter";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@SQLEx";
                    SQLExValues = GetFilterFields();
                    oDbParamters.Add("SQLEx", SQLExValues, 1000);
                	break;
                default:
                    break;
            }
            // Every kind receives all seven values after the switch; AssignID and RoomID are
            // BigInt, and CommID is Int.
            oDbParamters.Add("AssignID", this.Item.AssignID, SqlDbType.BigInt);

            oDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);

            oDbParamters.Add("RoomID", this.Item.RoomID, SqlDbType.BigInt);

            // Sex, OrganizeCode and OperateUserCode pass the numeric third argument 20 rather than
            // an SqlDbType.
            oDbParamters.Add("Sex", this.Item.Sex, 20);
            oDbParamters.Add("OrganizeCode", this.Item.OrganizeCode, 20);
            oDbParamters.Add("OperateUserCode", this.Item.OperateUserCode, 20);
            oDbParamters.Add("OperateDate", this.Item.OperateDate, SqlDbType.DateTime);

            return oDbParamters;
        }

        #endregion

        #region "私有方法"

        #region 带查询条件语句
        /// <summary>
        /// 带查询条件语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder oStr = new StringBuilder("");
            // AssignID 0 adds no clause; AssignID 6 gives " And AssignID='6'", and any SQLEx text
            // is appended after it unchanged.
            if (this.mItem.AssignID != 0)
            {
                oStr.Append(" And AssignID='" + this.mItem.AssignID.ToString() + "'");
            }
            if ((this.mItem.SQLEx) != null)
            {
                oStr.Append(this.mItem.SQLEx.ToString());
            }
            return oStr.ToString();
        }
        #endregion
        #endregion
    }
}
