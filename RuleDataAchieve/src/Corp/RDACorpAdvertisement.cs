/*
 * Turns the TbCorpAdvertisement record held in Item into a DbParamters set for one stored
 * procedure call. SQLParamters picks the procedure and its parameter-name list from the requested
 * operation, then adds every field of that same Item. Callers therefore fill Item first and call
 * SQLParamters afterwards. For the Filter operation, GetFilterFields reads the same item to build
 * the condition text sent as SQLEx.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using System.Text;
using DBComTables.Corp;

namespace RuleDataAchieve.Corp
{
    /// <summary>
    ///	RDACorpAdvertisement 的规则存储。
    /// </summary>
    public class RDACorpAdvertisement
    {
        /// <summary>
        /// DBComTables.Corp.TbCorpAdvertisement 的实例对象
        /// </summary>
        private TbCorpAdvertisement mItem;

        /// <summary>
        /// 类 RDACorpAdvertisement 的构造函数
        /// </summary>
        public RDACorpAdvertisement()
        {
            // Starts with an empty item so that SQLParamters can run before any Item is assigned.
            // Assigning null instead would make every later field read throw.
            this.Item = new TbCorpAdvertisement();
        }

        /// <summary>
        /// DBComTables.Corp.TbCorpAdvertisement 的实例对象（获取或设置）
        /// </summary>
        public TbCorpAdvertisement Item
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

            // Each case sets only the procedure name and the ordered @-names it takes, and each
            // name has a matching Add below, for example @AdvsImgUrl with AdvsImgUrl. Insert and
            // Update list the same seven names, including the key AdvsID, while Delete lists only
            // the key.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mPara.CommandText = "Proc_Corp_Advertisement_Insert";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@AdvsID,@CorpID,@AdvsType,@AdvsCode,@AdvsName,@AdvsAddr,@AdvsImgUrl";
                    break;


                case DbParamtersEnum.Update:
                    mPara.CommandText = "Proc_Corp_Advertisement_Update";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@AdvsID,@CorpID,@AdvsType,@AdvsCode,@AdvsName,@AdvsAddr,@AdvsImgUrl";
                    break;

                case DbParamtersEnum.Delete:
                    mPara.CommandText = "Proc_Corp_Advertisement_Delete";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@AdvsID"; 
                    break;

                case DbParamtersEnum.Filter:
                    mPara.CommandText = "Proc_Corp_Advertisement_Filter";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@SQLEx";
                    mFilter = GetFilterFields();
                    // Only Filter adds SQLEx, and it does so before the field parameters that
                    // every operation receives.
                    mPara.Add("SQLEx", mFilter, 1000);
                    break;

                case DbParamtersEnum.UpdateState:
                    break;

            }

            // These are added for every operation, whichever names the chosen procedure lists.
            // String fields carry their column lengths (AdvsAddr 2000, AdvsImgUrl 1000), and the
            // numeric fields carry their SQL types.
            mPara.Add("AdvsID", Item.AdvsID, SqlDbType.BigInt);
            mPara.Add("CorpID", Item.CorpID, SqlDbType.Int);
            mPara.Add("AdvsType", Item.AdvsType, 100);
            mPara.Add("AdvsCode", Item.AdvsCode, 20);
            mPara.Add("AdvsName", Item.AdvsName, 200);
            mPara.Add("AdvsAddr", Item.AdvsAddr, 2000);
            mPara.Add("AdvsImgUrl", Item.AdvsImgUrl, 1000);
           

            return mPara;
        }

        #endregion

        /// <summary>
        /// 组织过滤数据
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQL = new StringBuilder("");

            // Zero means no key is set. With AdvsID 5 and SQLEx " And CorpID=3" the result is "
            // And AdvsID=5 And CorpID=3". With AdvsID 0 and SQLEx null it is an empty string. The
            // ID is numeric, so it is written unquoted.
            if (mItem.AdvsID!=0)
            {
                mSQL.Append(" And AdvsID=" + mItem.AdvsID.ToString());
            }

            if (mItem.SQLEx != null)
            {
                mSQL.Append(mItem.SQLEx.ToString());
            }

            return mSQL.ToString();
        }
    }
}
