/*
 * Prepares stored-procedure calls for a record that links a customer and room to an activity
 * (ActivitiesID), with a PersonCount. SQLParamters selects the procedure and its name list by
 * command type and adds values for all ten fields of Item. Filter also adds the text from
 * GetFilterFields. That text can match on the record's own ID, ActivitiesPersonID. Any other
 * condition, such as a given ActivitiesID, has to come through SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

//调用公共命名空间
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 业务层：对应后台CommActivitiesPerson
    /// </summary>
    public class RDAHSPRCommActivitiesPerson
    {
        /// <summary>
        /// The record both methods read. The constructor fills it with a new record.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCommActivitiesPerson mItem;
        public RDAHSPRCommActivitiesPerson()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRCommActivitiesPerson();
        }
        /// <summary>
        /// 获取设置属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCommActivitiesPerson Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        //创建存储过程
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbFields = new StringBuilder("");
            DbParamters DbParam = new DbParamters();
            string txtFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DbParam.CommandText = "Proc_HSPR_CommActivitiesPerson_Insert";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share the same ten names, so Insert also passes the
                    // ActivitiesPersonID set on Item.
                    DbParam.ProcParamters = "@ActivitiesPersonID,@ActivitiesID,@CustName,@CustID,@RoomName,@RoomID,@LinkPhone,@PersonCount,@CommID,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    DbParam.CommandText = "Proc_HSPR_CommActivitiesPerson_Update";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@ActivitiesPersonID,@ActivitiesID,@CustName,@CustID,@RoomName,@RoomID,@LinkPhone,@PersonCount,@CommID,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    DbParam.CommandText = "Proc_HSPR_CommActivitiesPerson_Delete";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@ActivitiesPersonID";
                    break;
                case DbParamtersEnum.Filter:
                    DbParam.CommandText = "Proc_HSPR_CommActivitiesPerson_Filter";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@SQLEx";
                    //获取搜索条件
                    txtFields = GetFilterFields();
                    // Only Filter builds and adds the condition text, under SQLEx with 1000.
                    DbParam.Add("SQLEx", txtFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // All ten values are added for every Type. Both ID fields are added with 50 like the
            // text fields. PersonCount and IsDelete go as Int, and CommID as BigInt.
            DbParam.Add("ActivitiesPersonID", mItem.ActivitiesPersonID, 50);
            DbParam.Add("ActivitiesID", mItem.ActivitiesID, 50);
            DbParam.Add("CustName", mItem.CustName, 50);
            DbParam.Add("CustID", mItem.CustID, SqlDbType.BigInt);
            DbParam.Add("RoomName", mItem.RoomName, 50);
            DbParam.Add("RoomID", mItem.RoomID, SqlDbType.BigInt);
            DbParam.Add("LinkPhone", mItem.LinkPhone, 50);
            DbParam.Add("PersonCount", mItem.PersonCount, SqlDbType.Int);
            DbParam.Add("CommID", mItem.CommID, SqlDbType.BigInt);
            DbParam.Add("IsDelete", mItem.IsDelete, SqlDbType.Int);
            return DbParam;
        }

        //创建过滤条件
        private string GetFilterFields()
        {
            StringBuilder sbFields = new StringBuilder("");
            // A null ActivitiesPersonID skips the term. Otherwise quotes are doubled, so x'1 gives
            // " And ActivitiesPersonID='x''1'".
            if (mItem.ActivitiesPersonID != null)
            {
                sbFields.Append(" And ActivitiesPersonID='" + mItem.ActivitiesPersonID.ToString().Replace("'", "''") + "'");
            }
            // SQLEx follows as given. With no ID and SQLEx null the result is "".
            if (mItem.SQLEx != null)
            {
                sbFields.Append(mItem.SQLEx.ToString());
            }
            return sbFields.ToString();
        }
    }

}
