/*
 * Produces the stored-procedure call description for the link-site table from the model held in
 * Item. SQLParamters picks the procedure and declared parameter names by operation. The Filter
 * case asks GetFilterFields for a condition built from the model's IID and SQLEx. After that, the
 * six column values are attached, including the site count WebSNum and the name, address and icon
 * strings. The caller must fill the model before calling.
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
    /// Tb_Corp_RelationConnect:新闻收藏表
    /// </summary>
    public class RDACorpRelationConnect
    {
        #region 变量声明
        /// <summary>
        /// Read by both methods. Replacing Item replaces this reference, and no copy is kept.
        /// </summary>
        private DBComTables.Corp.TbCorpRelationConnect mItem;  //试图Model变量声明
        #endregion

        #region 数据表结构

        // Tb_Corp_RelationConnect Tb_Corp_RelationConnect:新闻收藏表
        // (
        //    [IID]      bigint               not null,--记录流水号:0
        //    [CorpID]       int            not null,--会员ID:0
        //    [WebSNum]      int            not null,--友情站点数量:0
        //    [WebName]      nvarchar(100)          null,--友情站点名称:(友情站点名称)
        //    [WebAddress]      nvarchar(100)          null,--友情站点URL:
        //    [WebImageUrl]    nvarchar(1000)          null,--友情站点图标:(企业登记)

        // )

        #endregion

        #region 构造函数
        /// <summary>
        /// Tb_Corp_RelationConnect--构造函数
        /// </summary>
        public RDACorpRelationConnect()
        {
            // Starts with a fresh model so Item is not null before first use.
            this.Item = new DBComTables.Corp.TbCorpRelationConnect();
        }
        #endregion

        #region 属性

        /// <summary>
        /// Item--视图Model
        /// </summary>
        public DBComTables.Corp.TbCorpRelationConnect Item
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

            // Insert and Update declare all six names, and Delete declares only @IID. UpdateState
            // leaves command text and type as constructed, and control still reaches the parameter
            // block.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbPara.CommandText = "Proc_Corp_RelationConnect_Insert";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@IID,@CorpID,@WebSNum,@WebName,@WebAddress,@WebImageUrl";
                    break;
                case DbParamtersEnum.Update:
                    mDbPara.CommandText = "Proc_Corp_RelationConnect_Update";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@IID,@CorpID,@WebSNum,@WebName,@WebAddress,@WebImageUrl";
                    break;
                case DbParamtersEnum.Delete:
                    mDbPara.CommandText = "Proc_Corp_RelationConnect_Delete";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbPara.CommandText = "Proc_Corp_RelationConnect_Filter";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@SQLEx";
					// SQLEx is the first parameter on Filter calls because it is added before the
					// field block.
					strFilter = GetFilterFields();
                    mDbPara.Add("SQLEx", strFilter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            #region 添加参数

						// Added for every Type. The text widths passed here (WebName 100,
						// WebAddress 100, WebImageUrl 1000) match the nvarchar sizes in the
						// table-structure comment, and the three numeric columns pass SqlDbType
						// values instead.
						mDbPara.Add("IID", this.Item.IID,SqlDbType.BigInt);
			mDbPara.Add("CorpID", this.Item.CorpID,SqlDbType.Int);
			mDbPara.Add("WebSNum", this.Item.WebSNum,SqlDbType.Int);
			mDbPara.Add("WebName", this.Item.WebName,100);
			mDbPara.Add("WebAddress", this.Item.WebAddress,100);
			mDbPara.Add("WebImageUrl", this.Item.WebImageUrl,1000);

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
            if (mItem.IID != 0)
            {
                // The column is written as Tb_Corp_RelationConnect.IID rather than bare IID, so
                // the clause names its table: IID 3 gives " And Tb_Corp_RelationConnect.IID='3'".
                strReturn.Append(" And Tb_Corp_RelationConnect.IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Extra caller conditions follow the key clause. To combine, they start with "
                // And", e.g. " And CorpID=5".
                strReturn.Append(mItem.SQLEx.ToString());
            }



            // The result is "" when IID is 0 and SQLEx is null.
            return strReturn.ToString();
        }
        #endregion
    }
}
