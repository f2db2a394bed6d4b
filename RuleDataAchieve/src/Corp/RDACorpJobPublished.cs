/*
 * Builds the stored-procedure call for one published job record, keyed by IID. A caller sets Item
 * and calls SQLParamters with a command type. The switch fills in the procedure name and its
 * parameter-name list, and all eighteen fields of Item are then added as parameters. For Filter,
 * GetFilterFields turns IID and the record's SQLEx text into one condition string, which is passed
 * as an extra parameter.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using TbCorpJobPublished = DBComTables.Corp.TbCorpJobPublished;
namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_Corp_JobPublished,企业职位发布数据访问管理类。
    /// </summary>
    public class RDACorpJobPublished
    {
        #region Public Property
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields. A null value fails both
        /// methods.
        /// </summary>
        private TbCorpJobPublished mItem;
        public RDACorpJobPublished()
        {
            // Starts from an empty record, so a Filter call before any assignment yields an empty
            // condition.
            this.Item = new TbCorpJobPublished();
        }
        public TbCorpJobPublished Item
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
                    dbParamters.CommandText = "Proc_Corp_JobPublished_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert names seventeen parameters and leaves out @IID. Update and Delete
                    // name it.
                    dbParamters.ProcParamters = "@CorpID,@JobsName,@Nature ,@JobAdd,@Nums,@Qualif,@Age,@Intro,@Treatment,@SendTime,@EffectiveTime,@Sex,@Language,@Other,@OtherTrea,@JobWay,@LinkWay";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Corp_JobPublished_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // The Update list puts @IID in front of the same seventeen names used by
                    // Insert.
                    dbParamters.ProcParamters = "@IID,@CorpID,@JobsName,@Nature ,@JobAdd,@Nums,@Qualif,@Age,@Intro,@Treatment,@SendTime,@EffectiveTime,@Sex,@Language,@Other,@OtherTrea,@JobWay,@LinkWay";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Corp_JobPublished_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Corp_JobPublished_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // The condition string is added before the field parameters, with 1000 passed
                    // where others pass a SqlDbType.
                    dbParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All eighteen field parameters are added for every command type.
            dbParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            dbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            dbParamters.Add("JobsName", Item.JobsName, 50);
            dbParamters.Add("Nature ", Item.Nature, 50);
            dbParamters.Add("JobAdd", Item.JobAdd, 1000);
            dbParamters.Add("Nums", Item.Nums, 20);
            dbParamters.Add("Qualif", Item.Qualif, 50);
            dbParamters.Add("Age", Item.Age, 50);
            // Intro is the only NText field. SendTime and EffectiveTime are the only DateTime
            // fields.
            dbParamters.Add("Intro", Item.Intro, SqlDbType.NText);
            dbParamters.Add("Treatment", Item.Treatment, 50);
            dbParamters.Add("SendTime", Item.SendTime, SqlDbType.DateTime);
            dbParamters.Add("EffectiveTime", Item.EffectiveTime, SqlDbType.DateTime);
            dbParamters.Add("Sex", Item.Sex, 10);
            dbParamters.Add("Language", Item.Language, 20);
            dbParamters.Add("Other", Item.Other, 50);
            dbParamters.Add("OtherTrea", Item.OtherTrea, 50);
            dbParamters.Add("JobWay", Item.JobWay, 50);
            dbParamters.Add("LinkWay", Item.LinkWay, 50);
            return dbParamters;

        }
        ///<summary>
        ///过滤字段
        ///</summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // Only a positive IID adds a condition. For example, IID 12 gives " And IID='12'",
            // while 0 or a negative id adds nothing.
            if (mItem.IID > 0)
            {
                SQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // The caller's text is appended unchanged after any id condition.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
