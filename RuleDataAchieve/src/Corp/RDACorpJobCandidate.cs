/*
 * Builds the stored-procedure call for one company job-candidate record. The record holds about
 * thirty fields under short names and is keyed by IID. A caller sets Item and calls SQLParamters.
 * The command type picks the procedure and its parameter-name list, and every field is then added
 * as a parameter. Filter also passes a condition string that GetFilterFields builds from IID and
 * the record's SQLEx text.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using TbCorpJobCandidate = DBComTables.Corp.TbCorpJobCandidate;
namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_Corp_JobCandidate,人才收藏表数据访问管理类。
    /// </summary>
    public class RDACorpJobCandidate
    {
        #region Public Property
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields, so it must not be null.
        /// </summary>
        private TbCorpJobCandidate mItem;
        public RDACorpJobCandidate()
        {
            // Gives the class an empty record, so SQLParamters can run before Item is set.
            this.Item = new TbCorpJobCandidate();
        }
        public TbCorpJobCandidate Item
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
                    dbParamters.CommandText = "Proc_Corp_JobCandidate_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert names twenty-nine parameters and starts at @CorpID, so @IID is not
                    // among them.
                    dbParamters.ProcParamters = "@CorpID,@UserName,@Sex,@csn,@csy,@csr,@sg,@sl,@zgxl,@zy,@shyy,@gznx,@dgsj,@szdq,@txdz,@yb,@gddh,@yddh,@yj,@grzy,@gzdd,@gzxz,@zwgw,@yxyq,@gzjl,@jypx,@grzs,@zwpj,@bz";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Corp_JobCandidate_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // The Insert list with @IID added first. Delete names @IID alone.
                    dbParamters.ProcParamters = "@IID,@CorpID,@UserName,@Sex,@csn,@csy,@csr,@sg,@sl,@zgxl,@zy,@shyy,@gznx,@dgsj,@szdq,@txdz,@yb,@gddh,@yddh,@yj,@grzy,@gzdd,@gzxz,@zwgw,@yxyq,@gzjl,@jypx,@grzs,@zwpj,@bz";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Corp_JobCandidate_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Corp_JobCandidate_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // Added before the field parameters, with 1000 passed in place of a SqlDbType.
                    dbParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All thirty field parameters are added for every command type, in the same order as
            // the Update name list.
            dbParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            dbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            dbParamters.Add("UserName", Item.UserName, 50);
            dbParamters.Add("Sex", Item.Sex, 10);
            // csn, csy and csr are passed with 4, 2 and 2, the smallest numbers in this method.
            dbParamters.Add("csn", Item.csn, 4);
            dbParamters.Add("csy", Item.csy, 2);
            dbParamters.Add("csr", Item.csr, 2);
            dbParamters.Add("sg", Item.sg, 10);
            dbParamters.Add("sl", Item.sl, 10);
            dbParamters.Add("zgxl", Item.zgxl, 20);
            dbParamters.Add("zy", Item.zy, 20);
            dbParamters.Add("shyy", Item.shyy, 50);
            dbParamters.Add("gznx", Item.gznx, 10);
            dbParamters.Add("dgsj", Item.dgsj, 10);
            dbParamters.Add("szdq", Item.szdq, 100);
            dbParamters.Add("txdz", Item.txdz, 1000);
            // yb is the only field passed as SqlDbType.Char, and it has no number.
            dbParamters.Add("yb", Item.yb, SqlDbType.Char);
            dbParamters.Add("gddh", Item.gddh, 50);
            dbParamters.Add("yddh", Item.yddh, 50);
            dbParamters.Add("yj", Item.yj, 20);
            dbParamters.Add("grzy", Item.grzy, 1000);
            dbParamters.Add("gzdd", Item.gzdd, 100);
            dbParamters.Add("gzxz", Item.gzxz, 10);
            dbParamters.Add("zwgw", Item.zwgw, 50);
            dbParamters.Add("yxyq", Item.yxyq, 20);
            // The last five fields, gzjl through bz, are all passed as NText.
            dbParamters.Add("gzjl", Item.gzjl, SqlDbType.NText);
            dbParamters.Add("jypx", Item.jypx, SqlDbType.NText);
            dbParamters.Add("grzs", Item.grzs, SqlDbType.NText);
            dbParamters.Add("zwpj", Item.zwpj, SqlDbType.NText);
            dbParamters.Add("bz", Item.bz, SqlDbType.NText);
            return dbParamters;

        }
        ///<summary>
        ///过滤字段
        ///</summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // Only a positive IID adds a condition, so zero and negative ids are both ignored. For
            // example, IID 7 gives " And IID='7'", and IID -3 gives nothing.
            if (mItem.IID > 0)
            {
                SQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // The caller's text is appended after any id condition without a separator. With
                // IID 0 it is the whole result.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
