/*
 * Builds the stored-procedure call for audit records, each linking an audit type and a KeyRpId to
 * a user, role, date and content. SQLParamters chooses the procedure and the parameter-name list
 * for Insert, Update, Delete or Filter. It then adds all nine fields of Item. For Filter, it also
 * passes the SQLEx condition collected by GetFilterFields. The caller must fill Item before asking
 * for any operation.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubCheckWorkFlowInfo
    {
        /// <summary>
        /// Current record whose values are turned into parameters. It is set to a new instance in
        /// the constructor.
        /// </summary>
        private DBComTables.Club.TbClubCheckWorkFlowInfo mItem = default(DBComTables.Club.TbClubCheckWorkFlowInfo);
        public RDAClubCheckWorkFlowInfo()
        {
            Item = new DBComTables.Club.TbClubCheckWorkFlowInfo();
        }

        public DBComTables.Club.TbClubCheckWorkFlowInfo Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }
        }

        /// <summary>
        /// Returns a new DbParamters for each call. Item is only read.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQL = new StringBuilder("");
            DbParamters dPara = new DbParamters();
            string strFilter = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dPara.CommandText = "Proc_Club_CheckWorkFlowInfo_Insert";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@InfoId,@AuditType,@KeyRpId,@Content,@UserCode,@CheckDate,@RoleCode,@OrderId,@IsDelete";

                    break;
                case DbParamtersEnum.Update:
                    dPara.CommandText = "Proc_Club_CheckWorkFlowInfo_Update";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@InfoId,@AuditType,@KeyRpId,@Content,@UserCode,@CheckDate,@RoleCode,@OrderId,@IsDelete";

                    break;
                case DbParamtersEnum.Delete:
                    dPara.CommandText = "Proc_Club_CheckWorkFlowInfo_Delete";
                    dPara.CommandType = CommandType.StoredProcedure;
                    // Delete lists only @InfoId, so Item.InfoId picks the record to remove.
                    dPara.ProcParamters = "@InfoId";

                    break;
                case DbParamtersEnum.Filter:
                    dPara.CommandText = "Proc_Club_CheckWorkFlowInfo_Filter";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@SQLEx";
                    strFilter = GetFilterFields();
                    // The condition text is limited to a size of 1000.
                    dPara.Add("SQLEx", strFilter, 1000);

                    break;

                case DbParamtersEnum.UpdateState:
                    break;

            }

            // InfoId is passed with a size of 36, like the other text fields, instead of an
            // explicit SqlDbType.
            dPara.Add("InfoId", Item.InfoId, 36);
            dPara.Add("AuditType", Item.AuditType, 36);
            dPara.Add("KeyRpId", Item.KeyRpId, 36);
            // Content has the largest size here, 3999.
            dPara.Add("Content", Item.Content, 3999);
            dPara.Add("UserCode", Item.UserCode, 36);
            // CheckDate and OrderId also use the size-36 overload rather than an explicit date or
            // integer SqlDbType.
            dPara.Add("CheckDate", Item.CheckDate, 36);
            dPara.Add("RoleCode", Item.RoleCode, 36);
            dPara.Add("OrderId", Item.OrderId, 36);
            // IsDelete is the only field sent with an explicit SqlDbType, Int.
            dPara.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            return dPara;
        }

        /// <summary>
        /// Only SQLEx feeds the condition. A null SQLEx gives an empty string, so Filter then adds
        /// no condition from Item.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            if (mItem.SQLEx != null)
            {
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }

    }

}
