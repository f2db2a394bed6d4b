/*
 * Describes stored-procedure calls for one staff article-use record held in Item: insert, update,
 * delete of one row, delete by PerID, or filter. SQLParamters picks the procedure and parameter
 * names, then adds all seven fields of Item; the filter case also pulls a condition string from
 * GetFilterFields. Both methods read Item when called, so it has to be filled first.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 员工物品领用记录 RDA
    /// </summary>
    public class RDAHSPRPersonnelArticle
    {
        /// <summary>
        /// Record shared by both methods; replacing it through Item changes what the next call
        /// sends.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRPersonnelArticle mItem;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRPersonnelArticle()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRPersonnelArticle();
        }
        
        /// <summary>
        /// 数据对象
        /// </summary>
        /// <value>The item.</value>
        public DBComTables.TELTEVIA.TbHSPRPersonnelArticle Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        
        /// <summary>
        /// 根据操作类型形成操作参数
        /// </summary>
        /// <param name="Type">操作类型</param>
        /// <returns></returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters rdbPara = new KernelDev.DataAccess.DbParamters();
            string strFilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rdbPara.CommandText = "Proc_HSPR_PersonnelArticle_Insert";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert leaves @ArtID out while Update and Delete use it, so the key is not
                    // among the names listed for insert.
                    rdbPara.ProcParamters = "@CommID,@PerID,@ArtName,@Amount,@Unit,@ArtDate";
                    break;
                case DbParamtersEnum.Update:
                    rdbPara.CommandText = "Proc_HSPR_PersonnelArticle_Update";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@ArtID,@CommID,@PerID,@ArtName,@Amount,@Unit,@ArtDate";
                    break;
                case DbParamtersEnum.Delete:
                    rdbPara.CommandText = "Proc_HSPR_PersonnelArticle_Delete";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@ArtID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    rdbPara.CommandText = "Proc_HSPR_PersonnelArticle_DeleteMain";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // DeleteMain names @PerID instead of @ArtID, so it addresses rows by that
                    // column rather than by one record's key.
                    rdbPara.ProcParamters = "@PerID";
                    break;
                case DbParamtersEnum.Filter:
                    rdbPara.CommandText = "Proc_HSPR_PersonnelArticle_Filter";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@SQLEx";
                    strFilterFields = this.GetFilterFields();
                    // The filter text is attached before the field values, with 1000 as the third
                    // argument.
                    rdbPara.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // ArtID and PerID are BigInt and CommID Int; the other four, including Amount and
            // ArtDate, go through the numeric overload with 20, the same form used for text.
            rdbPara.Add("ArtID", Item.ArtID, SqlDbType.BigInt);
            rdbPara.Add("CommID", Item.CommID, SqlDbType.Int);
            rdbPara.Add("PerID", Item.PerID, SqlDbType.BigInt);
            rdbPara.Add("ArtName", Item.ArtName, 20);
            rdbPara.Add("Amount", Item.Amount, 20);
            rdbPara.Add("Unit", Item.Unit, 20);
            rdbPara.Add("ArtDate", Item.ArtDate, 20);
            return rdbPara;
        }

        /// <summary>
        /// 获得过滤条件
        /// </summary>
        /// <returns>过滤条件的SQL</returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            // An ArtID of 0 adds nothing; ArtID 9 gives " And ArtID='9'".
            if (mItem.ArtID != 0)
            {
                sb.Append(" And ArtID='" + mItem.ArtID.ToString() + "'");
            }
            // SQLEx is appended unchanged after the ArtID clause.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when ArtID is 0 and SQLEx is null.
            return sb.ToString();
        }


    }
}
