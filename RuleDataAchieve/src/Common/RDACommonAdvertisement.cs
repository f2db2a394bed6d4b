/*
 * Builds the stored-procedure call description for the advertisement table from the one model
 * object held in Item. A caller fills Item and then calls SQLParamters with an operation. The
 * switch picks the procedure name and its declared parameter list. For Filter, GetFilterFields
 * turns the same model into a condition string. The model's nine column values are then attached
 * as parameters whatever the operation was. The model reference is the only state, and it is read
 * at call time, so its fields must be set before the call.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.Common
{
    /// <summary>
    /// Tb_Common_Advertisement:广告信息表
    /// </summary>
    public class RDACommonAdvertisement
    {
        #region 变量声明
        /// <summary>
        /// Every method here reads this one reference, and the Item setter swaps it whole rather
        /// than copying the model. Whatever was written to the model before SQLParamters runs is
        /// what gets sent.
        /// </summary>
        private DBComTables.Common.TbCommonAdvertisement mItem;  //试图Model变量声明
        #endregion

        #region 数据表结构

        // Tb_Common_Advertisement Tb_Common_Advertisement:广告信息表
        // (
        //    [AdvsID]     bigint              not null,--记录流水号:0

        // )

        #endregion

        #region 构造函数
        /// <summary>
        /// Tb_Common_Advertisement--构造函数
        /// </summary>
        public RDACommonAdvertisement()
        {
            // Starts with a fresh model so Item is not null before a caller assigns one. If the
            // model leaves AdvsID at 0, a Filter call adds no key clause.
            this.Item = new DBComTables.Common.TbCommonAdvertisement();
        }
        #endregion

        #region 属性

        /// <summary>
        /// Item--视图Model
        /// </summary>
        public DBComTables.Common.TbCommonAdvertisement Item
        {
            get { return this.mItem; }
            set { this.mItem = value; }
        }

        #endregion

        #region 执行SQL语句
        /// <summary>
        /// SQL执行参数
        /// </summary>
        /// <param name="Type">0-插入</param>
        /// <param name="Type">1-修改</param>
        /// <param name="Type">2-删除</param>
        /// <param name="Type">3-过滤</param>
        /// <param name="Type">4-修改数据状态</param>
        /// <param name="Type">5-得到记录最大值</param>
        /// <returns>
        /// DbParamters
        /// </returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strSQL = new StringBuilder("");
            DbParamters mDbPara = new DbParamters();
            string strFilter = "";

            // Type only decides the command text, the command type and the declared parameter
            // list. UpdateState, and any value with no case, leaves those as the new DbParamters
            // had them, and control still reaches the parameter block below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbPara.CommandText = "Proc_Common_Advertisement_Insert";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@AdvsID,@CorpID,@AdvsType,@AdvsCode,@AdvsName,@AdvsAddr,@AdvsImgUrl,@Sort,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    mDbPara.CommandText = "Proc_Common_Advertisement_Update";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@AdvsID,@CorpID,@AdvsType,@AdvsCode,@AdvsName,@AdvsAddr,@AdvsImgUrl,@Sort,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    mDbPara.CommandText = "Proc_Common_Advertisement_Delete";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@AdvsID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbPara.CommandText = "Proc_Common_Advertisement_Filter";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@SQLEx";
					// The filter string is computed here, before the field block, so SQLEx is the
					// first parameter added on Filter calls.
					strFilter = GetFilterFields();
                    mDbPara.Add("SQLEx", strFilter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            #region 添加参数

						// This block runs for every Type, including Delete and Filter, so the
						// result carries all nine model values even when ProcParamters names only
						// @AdvsID or @SQLEx. Numeric columns pass a SqlDbType; text columns pass a
						// number instead.
						mDbPara.Add("AdvsID", this.Item.AdvsID,SqlDbType.BigInt);
			mDbPara.Add("CorpID", this.Item.CorpID,SqlDbType.Int);
			mDbPara.Add("AdvsType", this.Item.AdvsType,100);
			mDbPara.Add("AdvsCode", this.Item.AdvsCode,20);
			mDbPara.Add("AdvsName", this.Item.AdvsName,200);
			mDbPara.Add("AdvsAddr", this.Item.AdvsAddr,2000);
			mDbPara.Add("AdvsImgUrl", this.Item.AdvsImgUrl,1000);
			mDbPara.Add("Sort", this.Item.Sort,SqlDbType.Int);
			mDbPara.Add("IsDelete", this.Item.IsDelete,SqlDbType.Int);

            #endregion
            return mDbPara;

        }


        #endregion
        //******************** 筛选字段 ********************//
        #region 获取筛选字段
        private string GetFilterFields()
        {
            StringBuilder strReturn = new StringBuilder("");

            //--筛选字段
            if (mItem.AdvsID != 0)
            {
                // The ID is written as a bare number, so AdvsID 42 gives " And AdvsID=42". A zero
                // ID adds nothing.
                strReturn.Append(" And AdvsID=" + mItem.AdvsID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after the key clause. AdvsID 42 with SQLEx " And
                // Sort>0" yields " And AdvsID=42 And Sort>0".
                strReturn.Append(mItem.SQLEx.ToString());
            }



            // With a zero ID and a null SQLEx, the result is the empty string.
            return strReturn.ToString();
        }
        #endregion
    }
}
