/*
 * Maps a Tb_HSPR_CommunityServiceMatching record held in Item onto stored-procedure calls for
 * insert, update, delete, filtered reads and a maximum-number lookup. SQLParamters chooses the
 * procedure from the operation, adds an SQLEx condition for Filter and GetMaxNum, and then appends
 * all ten record fields as typed parameters. GetFilterFields builds that condition from the same
 * record's ScID and SQLEx.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 表 Tb_HSPR_CommunityServiceMatching的数据访问规则层  
    /// </summary>
    public class RDAHSPRCommunityServiceMatching
    {
        public RDAHSPRCommunityServiceMatching()
        {
            Item = new TbHSPRCommunityServiceMatching();
        }

        private TbHSPRCommunityServiceMatching mItem;
        public TbHSPRCommunityServiceMatching Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            DbParamters dbParams = new DbParamters();
            string sqlWhereEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParams.CommandText = "Proc_HSPR_CommunityServiceMatching_Insert";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@ScID,@CommID,@ScType,@ScTyCode,@ScNum,@ScName,@ScAddress,@ScLinkMan,@ScLinkPhone,@ScMemo";
                    break;
                case DbParamtersEnum.Update:
                    dbParams.CommandText = "Proc_HSPR_CommunityServiceMatching_Update";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@ScID,@CommID,@ScType,@ScTyCode,@ScNum,@ScName,@ScAddress,@ScLinkMan,@ScLinkPhone,@ScMemo";
                    break;
                case DbParamtersEnum.Delete:
                    dbParams.CommandText = "Proc_HSPR_CommunityServiceMatching_Delete";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@ScID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParams.CommandText = "Proc_HSPR_CommunityServiceMatching_Filter";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@SQLEx";
                    sqlWhereEx = GetFilterFields();
                    dbParams.Add("SQLEx", sqlWhereEx, 1000);
                    break;
                // GetMaxNum calls a procedure whose name ends in GetMaxID and names @CommID and
                // @SQLEx. CommID is not added in this case; it comes from the common block after
                // the switch, so the value sent is whatever the record's CommID holds.
                case DbParamtersEnum.GetMaxNum:
                    dbParams.CommandText = "Proc_HSPR_CommunityServiceMatching_GetMaxID";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@CommID,@SQLEx";
                    sqlWhereEx = GetFilterFields();
                    dbParams.Add("SQLEx", sqlWhereEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // String fields carry their sizes: 50 for the code, name, link man and phone fields,
            // and 500 for address and memo. ScID goes as BigInt, and CommID, ScType and ScNum go
            // as Int.
            dbParams.Add("ScID", Item.ScID, SqlDbType.BigInt);
            dbParams.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParams.Add("ScType", Item.ScType, SqlDbType.Int);
            dbParams.Add("ScTyCode", Item.ScTyCode, 50);
            dbParams.Add("ScNum", Item.ScNum, SqlDbType.Int);
            dbParams.Add("ScName", Item.ScName, 50);
            dbParams.Add("ScAddress", Item.ScAddress, 500);
            dbParams.Add("ScLinkMan", Item.ScLinkMan, 50);
            dbParams.Add("ScLinkPhone", Item.ScLinkPhone, 50);
            dbParams.Add("ScMemo", Item.ScMemo, 500);
            return dbParams;
        }

        private string GetFilterFields()
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            // A ScID of zero means no ID condition. ScID 42 gives " And ScID='42'", with the
            // number quoted as text, and any non-null SQLEx is then appended after it unchanged.
            if (mItem.ScID != 0)
            {
                sbSQLParam.Append(" And ScID='" + mItem.ScID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                sbSQLParam.Append(mItem.SQLEx.ToString());
            }
            return sbSQLParam.ToString();
        }
    }
}
