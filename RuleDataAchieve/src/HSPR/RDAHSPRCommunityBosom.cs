/*
 * Builds stored-procedure calls for a CommunityBosom record: submitter, room, date, type code and
 * reply or handling flags. Besides Insert, Update, Delete and Filter, it supports Submit, keyed by
 * BosomID with ReferTypeCode and MostlyID. It also supports DeleteMostly, which calls a separate
 * procedure keyed by CommID, MostlyID and ReferTypeCode rather than BosomID. Whatever the type,
 * values for all eleven fields are added after the switch.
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
    /// 业务层：对应后台CommunityBosom
    /// </summary>
    public class RDAHSPRCommunityBosom
    {
        /// <summary>
        /// The record both methods read. The constructor fills it with a new record.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCommunityBosom mItem;
        public RDAHSPRCommunityBosom()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRCommunityBosom();
        }
        /// <summary>
        /// 获取设置属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCommunityBosom Item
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
                    DbParam.CommandText = "Proc_HSPR_CommunityBosom_Insert";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    // Insert lists ten names without @BosomID. Update puts @BosomID in front to
                    // pick the row.
                    DbParam.ProcParamters = "@CommID,@ReferType,@RoomSign,@ReferMan,@ReferDate,@MostlyID,@ReferTypeCode,@IsSubmit,@IsReply,@IsHandling";
                    break;
                case DbParamtersEnum.Update:
                    DbParam.CommandText = "Proc_HSPR_CommunityBosom_Update";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@BosomID,@CommID,@ReferType,@RoomSign,@ReferMan,@ReferDate,@MostlyID,@ReferTypeCode,@IsSubmit,@IsReply,@IsHandling";
                    break;
                case DbParamtersEnum.Delete:
                    DbParam.CommandText = "Proc_HSPR_CommunityBosom_Delete";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@BosomID";
                    break;
                // Submit sends the row ID together with ReferTypeCode and MostlyID.
                case DbParamtersEnum.Submit:
                    DbParam.CommandText = "Proc_HSPR_CommunityBosom_Submit";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@BosomID,@ReferTypeCode,@MostlyID";
                    break;
                // DeleteMostly takes no BosomID. Rows are chosen by CommID, MostlyID and
                // ReferTypeCode, so those three must be set on Item first.
                case DbParamtersEnum.DeleteMostly:
                    DbParam.CommandText = "Proc_HSPR_CommunityBosomMostly_Delete";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@CommID,@MostlyID,@ReferTypeCode";
                    break;
                case DbParamtersEnum.Filter:
                    DbParam.CommandText = "Proc_HSPR_CommunityBosom_Filter";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@SQLEx";
                    //获取搜索条件
                    txtFields = GetFilterFields();
                    // Only Filter adds the condition text, under SQLEx with 1000.
                    DbParam.Add("SQLEx", txtFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
                case DbParamtersEnum.DeleteAll:

                    break;
            }

            // All eleven values are added for every Type. ReferTypeCode and IsSubmit go as
            // SmallInt, and MostlyID as BigInt. IsReply and IsHandling are added with 20 like the
            // text fields.
            DbParam.Add("BosomID", mItem.BosomID, SqlDbType.BigInt);
            DbParam.Add("CommID", mItem.CommID, SqlDbType.Int);
            DbParam.Add("ReferType", mItem.ReferType, 20);
            DbParam.Add("RoomSign", mItem.RoomSign, 20);
            DbParam.Add("ReferMan", mItem.ReferMan, 50);
            DbParam.Add("ReferDate", mItem.ReferDate, SqlDbType.DateTime);
            DbParam.Add("MostlyID", mItem.MostlyID, SqlDbType.BigInt);
            DbParam.Add("ReferTypeCode", mItem.ReferTypeCode, SqlDbType.SmallInt);
            DbParam.Add("IsSubmit", mItem.IsSubmit, SqlDbType.SmallInt);
            DbParam.Add("IsReply", mItem.IsReply, 20);
            DbParam.Add("IsHandling", mItem.IsHandling, 20);
            return DbParam;
        }

        //创建过滤条件
        private string GetFilterFields()
        {
            StringBuilder sbFields = new StringBuilder("");
            // BosomID 0 counts as no ID. Example: BosomID 9 with SQLEx " And IsSubmit=1" gives "
            // And BosomID=9 And IsSubmit=1", with the ID unquoted.
            if (mItem.BosomID != 0)
            {
                sbFields.Append(" And BosomID=" + mItem.BosomID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                sbFields.Append(mItem.SQLEx.ToString());
            }
            return sbFields.ToString();
        }
    }

}
