/*
 * Builds the DbParamters set for one stored procedure call on the TbCorpAllianceBusiness record
 * held in Item. SQLParamters chooses the procedure name and its ordered parameter names by
 * operation, then adds all eight item fields whatever the operation. Item must be filled before
 * the call because nothing is copied earlier. The Filter operation also asks GetFilterFields for a
 * condition string built from the same item.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using System.Text;
using DBComTables.Corp;

namespace RuleDataAchieve.Corp
{
    /// <summary>
    ///	RDACorpAllianceBusiness 的规则存储。
    /// </summary>
    public class RDACorpAllianceBusiness
    {
        /// <summary>
        /// DBComTables.Corp.TbCorpAllianceBusiness 的实例对象
        /// </summary>
        private TbCorpAllianceBusiness mItem;

        /// <summary>
        /// 类 RDACorpAllianceBusiness 的构造函数
        /// </summary>
        public RDACorpAllianceBusiness()
        {
            // A fresh empty item lets SQLParamters and GetFilterFields read fields before a caller
            // assigns Item. A null Item would make them throw.
            this.Item = new TbCorpAllianceBusiness();
        }

        /// <summary>
        /// DBComTables.Corp.TbCorpAllianceBusiness 的实例对象（获取或设置）
        /// </summary>
        public TbCorpAllianceBusiness Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 获取数据库存储参数集合

        /// <summary>
        /// 获取数据库存储参数集合
        /// </summary>
        /// <param name="Type">增加、修改 或 删除</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mSQL = new StringBuilder("");
            DbParamters mPara = new DbParamters();
            string mFilter = "";

            // Insert lists no @ABID while Update and Delete do, so a key set on the item is not
            // among the names Insert passes. Every listed name matches one Add below, without its
            // @.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mPara.CommandText = "Proc_Corp_AllianceBusiness_Insert";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@CorpID,@ABName,@ABImgUrl,@ABTelePhone,@ABAddress,@ABLinkMan,@ABMemo";
                    break;


                case DbParamtersEnum.Update:
                    mPara.CommandText = "Proc_Corp_AllianceBusiness_Update";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@ABID,@CorpID,@ABName,@ABImgUrl,@ABTelePhone,@ABAddress,@ABLinkMan,@ABMemo";
                    break;

                case DbParamtersEnum.Delete:
                    mPara.CommandText = "Proc_Corp_AllianceBusiness_Delete";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@ABID";
                    break;

                case DbParamtersEnum.Filter:
                    mPara.CommandText = "Proc_Corp_AllianceBusiness_Filter";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@SQLEx";
                    mFilter = GetFilterFields();
                    // The filter text is sent with a declared size of 1000 and is added ahead of
                    // the field parameters.
                    mPara.Add("SQLEx", mFilter, 1000);
                    break;

                case DbParamtersEnum.UpdateState:
                    break;

            }

            // Added unconditionally for every operation. ABMemo is sized 500, and the other text
            // fields are sized 100.
            mPara.Add("ABID", Item.ABID, SqlDbType.BigInt);
            mPara.Add("CorpID", Item.CorpID, SqlDbType.Int);
            mPara.Add("ABName", Item.ABName, 100);
            mPara.Add("ABImgUrl", Item.ABImgUrl, 100);
            mPara.Add("ABTelePhone", Item.ABTelePhone, 100);
            mPara.Add("ABAddress", Item.ABAddress, 100);
            mPara.Add("ABLinkMan", Item.ABLinkMan, 100);
            mPara.Add("ABMemo", Item.ABMemo, 500);

            return mPara;
        }

        #endregion

        /// <summary>
        /// 组织过滤数据
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQL = new StringBuilder("");

            // An ABID of 0 adds no clause. Unlike the numeric form used elsewhere, the ID is
            // quoted: ABID 7 with SQLEx " And CorpID=2" gives " And ABID='7' And CorpID=2".
            if (mItem.ABID!=0)
            {
                mSQL.Append(" And ABID='" + mItem.ABID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after the ID clause. It keeps the chained " And ..."
                // form only if it starts that way itself.
                mSQL.Append(mItem.SQLEx.ToString());
            }

            return mSQL.ToString();
        }
    }
}
