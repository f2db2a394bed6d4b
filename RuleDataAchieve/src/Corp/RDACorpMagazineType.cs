/*
 * Builds stored-procedure call descriptions for the issue-number table, whose key is the text code
 * TypeCode rather than a number. The caller fills the model in Item and then calls SQLParamters.
 * The operation selects a procedure, and Filter and GetMaxNum both derive an SQLEx condition from
 * the model through GetFilterFields. The three column values are then attached whatever the
 * operation.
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
    /// Tb_Corp_MagazineType:招聘期数维护信息表
    /// </summary>
    public class RDACorpMagazineType
    {
        #region 变量声明
        /// <summary>
        /// The one model that SQLParamters and GetFilterFields read. The Item setter assigns the
        /// reference without copying it.
        /// </summary>
        private DBComTables.Corp.TbCorpMagazineType mItem;  //试图Model变量声明
        #endregion

        #region 数据表结构

        // Tb_Corp_MagazineType Tb_Corp_MagazineType:招聘期数维护信息表
        // (
        //    [TypeCode] varchar(20)          not null,--期数代码:(号代码)
        //    [CorpID] int                    not null,--会员ID:
        //    [TypeName] nvarchar(50)         null,--中文名称:(中文名称)

        // )

        #endregion

        #region 构造函数
        /// <summary>
        /// Tb_Corp_MagazineType--构造函数
        /// </summary>
        public RDACorpMagazineType()
        {
            // Ensures Item is usable immediately. A null TypeCode on the model means no key clause
            // in filters.
            this.Item = new DBComTables.Corp.TbCorpMagazineType();
        }
        #endregion

        #region 属性

        /// <summary>
        /// Item--视图Model
        /// </summary>
        public DBComTables.Corp.TbCorpMagazineType Item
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

            // Beyond the four shared cases, this table also handles GetMaxNum. UpdateState sets
            // nothing before the field block.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbPara.CommandText = "Proc_Corp_MagazineType_Insert";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@TypeCode,@CorpID,@TypeName";
                    break;
                case DbParamtersEnum.Update:
                    mDbPara.CommandText = "Proc_Corp_MagazineType_Update";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@TypeCode,@CorpID,@TypeName";
                    break;
                case DbParamtersEnum.Delete:
                    mDbPara.CommandText = "Proc_Corp_MagazineType_Delete";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@TypeCode";
                    break;
                case DbParamtersEnum.Filter:
                    mDbPara.CommandText = "Proc_Corp_MagazineType_Filter";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@SQLEx";
					// Filter passes the built condition as SQLEx, so the key and any extra text
					// must be on the model before this call.
					strFilter = GetFilterFields();
                    mDbPara.Add("SQLEx", strFilter, 1000);
                    break;
                // GetMaxNum reuses the same filter builder as Filter, so the same TypeCode and
                // SQLEx rules shape the condition sent with it.
                case DbParamtersEnum.GetMaxNum:
                    mDbPara.CommandText = "Proc_Corp_MagazineType_GetMaxNum";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@SQLEx";
                    strFilter = GetFilterFields();
                    mDbPara.Add("SQLEx", strFilter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            #region 添加参数

						// Runs after every case. TypeCode passes 20 and TypeName 50, the widths of
						// varchar(20) and nvarchar(50) in the table-structure comment, and CorpID
						// passes SqlDbType.Int.
						mDbPara.Add("TypeCode", this.Item.TypeCode,20);
			mDbPara.Add("CorpID", this.Item.CorpID,SqlDbType.Int);
			mDbPara.Add("TypeName", this.Item.TypeName,50);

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
            if (mItem.TypeCode != null)
            {
                // Only null is skipped, so an empty TypeCode still gives " And TypeCode=''".
                // Single quotes are doubled before quoting: TypeCode A'B becomes " And
                // TypeCode='A''B'".
                strReturn.Append(" And TypeCode='" + mItem.TypeCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended after the key clause as given, with no quote doubling.
                strReturn.Append(mItem.SQLEx.ToString());
            }



            // Empty only when TypeCode and SQLEx are both null.
            return strReturn.ToString();
        }
        #endregion
    }
}
