/*
 * Builds the stored-procedure call for a cleaning-inspection record from the Item it holds.
 * SQLParamters picks the procedure and its ordered parameter names by the requested command type,
 * then adds a value for every field of Item. For Filter it also calls GetFilterFields, which joins
 * the inspection ID test and the caller's SQLEx text into the @SQLEx string. Callers set Item
 * first, since both methods read its current fields.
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
    /// 业务层：对应后台CleanInspections
    /// </summary>
    public class RDAHSPRCleanInspections
    {
        /// <summary>
        /// The record both methods read. It starts as a new record from the constructor, so the
        /// methods can run before any assignment.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCleanInspections mItem;
        public RDAHSPRCleanInspections()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRCleanInspections();
        }
        /// <summary>
        /// 获取设置属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCleanInspections Item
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
                    DbParam.CommandText = "Proc_HSPR_CleanInspections_Insert";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    // Insert and Update differ only by the leading @InspID that Update uses to
                    // find the row. Delete takes @InspID alone.
                    DbParam.ProcParamters = "@CommID,@InspRegional,@InspDate,@ExamineDate,@InspMan,@CleanMan,@InspResult,@InspMemo";
                    break;
                case DbParamtersEnum.Update:
                    DbParam.CommandText = "Proc_HSPR_CleanInspections_Update";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@InspID,@CommID,@InspRegional,@InspDate,@ExamineDate,@InspMan,@CleanMan,@InspResult,@InspMemo";
                    break;
                case DbParamtersEnum.Delete:
                    DbParam.CommandText = "Proc_HSPR_CleanInspections_Delete";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@InspID";
                    break;
                case DbParamtersEnum.Filter:
                    DbParam.CommandText = "Proc_HSPR_CleanInspections_Filter";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@SQLEx";
                    //获取搜索条件
                    txtFields = GetFilterFields();
                    DbParam.Add("SQLEx", txtFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // These values are added for every Type, including Delete, whose list names only
            // @InspID. InspDate and ExamineDate go as DateTime, CommID as Int and InspID as
            // BigInt.
            DbParam.Add("InspID", mItem.InspID, SqlDbType.BigInt);
            DbParam.Add("CommID", mItem.CommID, SqlDbType.Int);
            DbParam.Add("InspRegional", mItem.InspRegional, 50);
            DbParam.Add("InspDate", mItem.InspDate, SqlDbType.DateTime);
            DbParam.Add("ExamineDate", mItem.ExamineDate, SqlDbType.DateTime);
            DbParam.Add("InspMan", mItem.InspMan, 20);
            DbParam.Add("CleanMan", mItem.CleanMan, 20);
            DbParam.Add("InspResult", mItem.InspResult, 50);
            DbParam.Add("InspMemo", mItem.InspMemo, 100);

            return DbParam;
        }

        //创建过滤条件
        private string GetFilterFields()
        {
            StringBuilder sbFields = new StringBuilder("");
            // Only a positive InspID adds a term, so 0 or a negative ID adds none. Example: InspID
            // 7 gives " And InspID=7", with the number unquoted.
            if (mItem.InspID.ToString() != null && mItem.InspID > 0)
            {
                sbFields.Append(" And InspID=" + mItem.InspID.ToString());
            }
            // Text in SQLEx follows as given. With InspID 0 the result is just SQLEx, and with
            // SQLEx null as well it is "".
            if (mItem.SQLEx != null)
            {
                sbFields.Append(mItem.SQLEx.ToString());
            }
            return sbFields.ToString();
        }
    }

}
