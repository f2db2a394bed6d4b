/*
 * Builds stored-procedure call descriptions for message attachments. SQLParamters maps the command
 * type to a procedure and parameter-name list and adds every attachment field of Item. DeleteMain
 * works on MessageCode, the link to the owning message, while Delete and Filter work on
 * AdjunctCode. GetFilterFields builds the Filter condition.
 */
using KernelDev.DataAccess;
using System;
using System.Text;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 数据访问层：消息附件
    /// </summary>
    public class RDASysMessageAdjunct
    {
        // 数据集对象。
        private DBComTables.Sys.TbSysMessageAdjunct mItem;

        /// <summary>
        /// 数据访问层：消息附件类构造函数
        /// </summary>
        public RDASysMessageAdjunct()
        {
            // The empty record avoids null reads of Item in SQLParamters.
            Item = new DBComTables.Sys.TbSysMessageAdjunct();
        }

        /// <summary>
        /// 获取或设置数据集对象
        /// </summary>
        public DBComTables.Sys.TbSysMessageAdjunct Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters rValue = new DbParamters();
            string strWhere = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rValue.CommandText = "Proc_Sys_MessageAdjunct_Insert";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update use the same seven names, including the attachment key
                    // @AdjunctCode.
                    rValue.ProcParamters = "@AdjunctCode,@MessageCode,@AdjunctName,@FilPath,@FileName,@FileExName,@FileSize";
                    break;

                case DbParamtersEnum.Update:
                    rValue.CommandText = "Proc_Sys_MessageAdjunct_Update";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@AdjunctCode,@MessageCode,@AdjunctName,@FilPath,@FileName,@FileExName,@FileSize";
                    break;

                case DbParamtersEnum.Delete:
                    rValue.CommandText = "Proc_Sys_MessageAdjunct_Delete";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@AdjunctCode";
                    break;
                // DeleteMain passes only @MessageCode, so it addresses attachments by their
                // message rather than by one AdjunctCode.
                case DbParamtersEnum.DeleteMain:
                    rValue.CommandText = "Proc_Sys_MessageAdjunct_DeleteMain";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@MessageCode";
                    break;
                case DbParamtersEnum.Filter:
                    rValue.CommandText = "Proc_Sys_MessageAdjunct_Filter";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    rValue.Add("SQLEx", strWhere, 1000);
                    break;

                case DbParamtersEnum.UpdateState:
                    break;
            }

            // AdjunctCode is a string of length 20, while MessageCode is a UniqueIdentifier
            // matching the message record. FilPath allows 3999 characters, and FileSize is sent as
            // Decimal.
            rValue.Add("AdjunctCode", Item.AdjunctCode, 20);
            rValue.Add("MessageCode", Item.MessageCode, System.Data.SqlDbType.UniqueIdentifier);
            rValue.Add("AdjunctName", Item.AdjunctName, 100);
            rValue.Add("FilPath", Item.FilPath, 3999);
            rValue.Add("FileName", Item.FileName, 99);
            rValue.Add("FileExName", Item.FileExName, 10);
            rValue.Add("FileSize", Item.FileSize, System.Data.SqlDbType.Decimal);

            return rValue;
        }

        /// <summary>
        /// 获取过滤字段
        /// </summary>
        /// <returns>返回过滤字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            // A non-null AdjunctCode gives a quoted equality with single quotes doubled, for
            // example "A1" gives " And AdjunctCode='A1'". An empty string still produces a
            // condition, because the check is for null only.
            if (mItem.AdjunctCode != null)
            {
                sbSQL.Append(" And AdjunctCode='" + mItem.AdjunctCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbSQL.Append(mItem.SQLEx.ToString());
            }

            return sbSQL.ToString();
        }
    }
}
