/*
 * Turns one TbClubMerchandiseType entity into a DbParamters description of a
 * Proc_Club_MerchandiseType stored-procedure call, keyed by the text code MerchTypeCode. Besides
 * Insert, Update, Delete and Filter, SQLParamters handles GetTreeNodeMaxChildNum. There it builds
 * a condition selecting the codes that start with Item.MerchTypeCode and are exactly four
 * characters longer. Filter uses GetFilterFields, which matches the code exactly. In both cases
 * each single quote inside the code is doubled before the code is written into the SQL text. All
 * seven entity fields are then added whatever the operation.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;

namespace RuleDataAchieve.Club
{
    /// <summary>
    /// 消费品种类编码表规则数据访问
    /// </summary>
    public class RDAClubMerchandiseType
    {
        private DBComTables.Club.TbClubMerchandiseType mItem;


        public RDAClubMerchandiseType()
        {
            // Gives Item a fresh entity, so SQLParamters can be called before the caller assigns
            // one.
            Item = new DBComTables.Club.TbClubMerchandiseType();
        }

        public DBComTables.Club.TbClubMerchandiseType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 功能描述：取得实体类说明  
        /// 输入参数
        ///     Type：参数类型(Insert插入/Update更新/Delete删除/Filter访问数据集合/UpdateState更新数据状态)
        /// 返回值：
        ///		KernelDev.DBParamters  业务参数项目(参数对象数组包括了存储过程名称及参数值)
        /// </summary>

        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {




            System.Text.StringBuilder mMsg = new System.Text.StringBuilder("");

            System.Text.StringBuilder SearchMsg = new System.Text.StringBuilder("");

            KernelDev.DataAccess.DbParamters mParamters = new KernelDev.DataAccess.DbParamters();

            string filterfields = "";
            int nodeLn1 = 0;
            int nodeLn2 = 0;

            // nodeLn2 is the length of the parent code, or 0 when the code is null. It serves as
            // the SUBSTRING length in the tree-node case.
            if (Item.MerchTypeCode == null)
            {
                nodeLn2 = 0;
            }
            else
            {
                nodeLn2 = Item.MerchTypeCode.Length;
            }


            switch (Type)
            {
                case RuleDataAchieve.DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Club_MerchandiseType_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@MerchTypeCode,@OrganCode,@CommID,@MerchTypeName,@MerchTypeKind,@MerchTypeMemo,@IsDelete";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Club_MerchandiseType_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@MerchTypeCode,@OrganCode,@CommID,@MerchTypeName,@MerchTypeKind,@MerchTypeMemo,@IsDelete";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Club_MerchandiseType_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@MerchTypeCode";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Club_MerchandiseType_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    filterfields = GetFilterFields();
                    mParamters.Add("SQLEx", filterfields, 1000);
                    break;
                // Each level adds four characters to the code. With code "0101", nodeLn2 is 4 and
                // nodeLn1 is 8, which gives " And (SUBSTRING(MerchTypeCode,1,4) = '0101') AND
                // (LEN(MerchTypeCode) = 8)" and matches only 8-character codes starting with
                // "0101". With a null code, the prefix test compares an empty prefix and the
                // length test asks for 4, so every 4-character code matches.
                case RuleDataAchieve.DbParamtersEnum.GetTreeNodeMaxChildNum:
                    mParamters.CommandText = "Proc_Club_MerchandiseType_GetMaxChildNum";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";

                    nodeLn1 = nodeLn2 + 4;
                    // The length comes from the code before its quotes are doubled. SQL reads a
                    // doubled quote back as one character, so the prefix still has nodeLn2
                    // characters; for example, "a'b" gives length 3 and the literal 'a''b'.
                    filterfields = " And (SUBSTRING(MerchTypeCode,1," + nodeLn2.ToString() + ") = '" + (Item.MerchTypeCode == null ? "" : Item.MerchTypeCode.Replace("'", "''")) + "') AND (LEN(MerchTypeCode) = " + nodeLn1.ToString() + ")";
                    SearchMsg.Append(filterfields);
                    mParamters.Add("SQLEx", SearchMsg.ToString(), 1000);
                    break;
                case RuleDataAchieve.DbParamtersEnum.UpdateState:
                    break;
            }


            // All seven fields are added for every Type, including the tree-node case, whose
            // procedure list names only @SQLEx.
            mParamters.Add("MerchTypeCode", Item.MerchTypeCode, 30);
            mParamters.Add("OrganCode", Item.OrganCode, 30);
            mParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            mParamters.Add("MerchTypeName", Item.MerchTypeName, 50);
            mParamters.Add("MerchTypeKind", Item.MerchTypeKind, SqlDbType.SmallInt);
            mParamters.Add("MerchTypeMemo", Item.MerchTypeMemo, 500);
            mParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);



            return mParamters;
        }



        /// <summary>
        /// 功能描述：取得实体类过滤条件串说明  (一般本方法都一样时候使用)
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mMsg = new System.Text.StringBuilder("");

            // The code counts as unset only when it is null. An empty string still adds " And
            // MerchTypeCode=''", which matches only empty codes.
            if (mItem.MerchTypeCode != null)
            {
                mMsg.Append(" And MerchTypeCode='" + mItem.MerchTypeCode.ToString().Replace("'", "''") + "'");
            }



            // SQLEx is appended verbatim with no separator after the code condition, so it needs
            // its own leading " And".
            if (mItem.SQLEx != null) { mMsg.Append(mItem.SQLEx.ToString()); }

            return mMsg.ToString();
        }


    }
}
