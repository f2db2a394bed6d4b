/*
 * Describes stored-procedure calls for the company video table, built from the model in Item. A
 * caller sets the model's fields and calls SQLParamters with an operation. The switch fixes the
 * procedure and its declared names, Filter first turns the model's VedioID and SQLEx into a
 * condition string through GetFilterFields, and the five column values are then attached in every
 * case.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_Corp_VedioDynamicUrl:企业视频信息表
    /// </summary>
    public class RDACorpVedioDynamicUrl
    {
        #region 变量声明
        /// <summary>
        /// The model every method reads. Assigning Item replaces it rather than copying fields.
        /// </summary>
        private DBComTables.Corp.TbCorpVedioDynamicUrl mItem;  //试图Model变量声明
        #endregion

        #region 数据表结构

        // Tb_Corp_VedioDynamicUrl Tb_Corp_VedioDynamicUrl:企业视频信息表
        // (
        //    [VedioID]    bigint              not null,--记录流水号:0

        // )

        #endregion

        #region 构造函数
        /// <summary>
        /// Tb_Corp_VedioDynamicUrl--构造函数
        /// </summary>
        public RDACorpVedioDynamicUrl()
        {
            // A default model lets callers set VedioID or SQLEx directly on Item.
            this.Item = new DBComTables.Corp.TbCorpVedioDynamicUrl();
        }
        #endregion

        #region 属性

        /// <summary>
        /// Item--视图Model
        /// </summary>
        public DBComTables.Corp.TbCorpVedioDynamicUrl Item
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

            // Only four operations select a procedure. UpdateState breaks without setting one, and
            // the five field parameters are still added afterwards.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbPara.CommandText = "Proc_Corp_VedioDynamicUrl_Insert";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@VedioID,@CorpID,@InfoID,@VedioIntroduce,@VedioUrl";
                    break;
                case DbParamtersEnum.Update:
                    mDbPara.CommandText = "Proc_Corp_VedioDynamicUrl_Update";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@VedioID,@CorpID,@InfoId,@VedioIntroduce,@VedioUrl";
                    break;
                case DbParamtersEnum.Delete:
                    mDbPara.CommandText = "Proc_Corp_VedioDynamicUrl_Delete";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@VedioID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbPara.CommandText = "Proc_Corp_VedioDynamicUrl_Filter";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@SQLEx";
					// The filter condition is built from the model at this point, so fields
					// changed later do not affect it.
					strFilter = GetFilterFields();
                    mDbPara.Add("SQLEx", strFilter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            #region 添加参数

						// Reached for every Type, so even Delete, which declares only @VedioID,
						// carries all five values. VedioID and InfoId are both BigInt, and the two
						// text columns pass 50 and 1000.
						mDbPara.Add("VedioID", this.Item.VedioID,SqlDbType.BigInt);
			mDbPara.Add("CorpID", this.Item.CorpID,SqlDbType.Int);
			mDbPara.Add("InfoId", this.Item.InfoId,SqlDbType.BigInt);
			mDbPara.Add("VedioIntroduce", this.Item.VedioIntroduce,50);
			mDbPara.Add("VedioUrl", this.Item.VedioUrl,1000);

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
            if (mItem.VedioID != 0)
            {
                // The ID is quoted: VedioID 9 gives " And VedioID='9'". Zero means no key clause.
                strReturn.Append(" And VedioID='" + mItem.VedioID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended as is after the key clause, so it must carry its own leading " And".
                strReturn.Append(mItem.SQLEx.ToString());
            }



            // Empty when VedioID is 0 and SQLEx is null.
            return strReturn.ToString();
        }
        #endregion
    }
}
