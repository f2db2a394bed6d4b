/*
 * Builds the stored-procedure call for one company dynamic-information video record. It works like
 * the plain dynamic-information access class and adds the InfoFileName and IsDisplay fields. A
 * caller sets Item and calls SQLParamters with a command type. The switch picks the procedure and
 * its parameter-name list, and every field of Item is then added as a parameter. Filter also
 * passes a condition string built by GetFilterFields from InfoID and the record's own SQLEx text.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using TbCorpInfoDynamicVedio = DBComTables.Corp.TbCorpInfoDynamicVedio;
namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_Corp_InfoDynamicVedio,企业动态信息视频库数据访问管理类。
    /// </summary>
    public class RDACorpInfoDynamicVedio
    {
        #region Public Property
        /// <summary>
        /// Shared by the Item property and GetFilterFields. A null value makes both field reads in
        /// SQLParamters fail.
        /// </summary>
        private TbCorpInfoDynamicVedio mItem;
        public RDACorpInfoDynamicVedio()
        {
            // A fresh empty record lets a Filter call with no id and no SQLEx produce an empty
            // condition string.
            this.Item = new TbCorpInfoDynamicVedio();
        }
        public TbCorpInfoDynamicVedio Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion  增加属性
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters dbParamters = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_Corp_InfoDynamicVedio_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Eleven names in the same order as the Add calls below. InfoFileName sits
                    // between TypeCode and ImageUrl, and IsDisplay comes last.
                    dbParamters.ProcParamters = "@InfoID,@CorpID,@Heading,@IssueDate,@InfoSource,@InfoContent,@TypeCode,@InfoFileName,@ImageUrl,@Recommended,@IsDisplay";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Corp_InfoDynamicVedio_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@InfoID,@CorpID,@Heading,@IssueDate,@InfoSource,@InfoContent,@TypeCode,@InfoFileName,@ImageUrl,@Recommended,@IsDisplay";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Corp_InfoDynamicVedio_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Corp_InfoDynamicVedio_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // The condition string is added first, with 1000 passed in place of a
                    // SqlDbType, then the eleven field parameters follow.
                    dbParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added for every command type, so the collection always holds all eleven fields, plus
            // SQLEx for Filter.
            dbParamters.Add("InfoID", Item.InfoID, SqlDbType.BigInt);
            dbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            dbParamters.Add("Heading", Item.Heading, 50);
            dbParamters.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            dbParamters.Add("InfoSource", Item.InfoSource, 20);
            dbParamters.Add("InfoContent", Item.InfoContent, SqlDbType.NText);
            dbParamters.Add("TypeCode", Item.TypeCode, 20);
            // InfoFileName is passed with the number 20, the same as InfoSource and TypeCode.
            dbParamters.Add("InfoFileName", Item.InfoFileName, 20);
            dbParamters.Add("ImageUrl", Item.ImageUrl, SqlDbType.VarChar);
            dbParamters.Add("Recommended", Item.Recommended, SqlDbType.Int);
            dbParamters.Add("IsDisplay", Item.IsDisplay, SqlDbType.Int);
            return dbParamters;

        }
        ///<summary>
        ///过滤字段
        ///</summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // Any non-zero id, negatives included, adds a quoted equality. For example, InfoID 9
            // gives " And InfoID='9'".
            if (mItem.InfoID != 0)
            {
                SQLEx.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended after the id condition without a separator. With InfoID 0 the result is
                // this text alone.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
