/*
 * Prepares stored-procedure calls for the area reference table from the model in Item.
 * SQLParamters maps the requested operation to a procedure name and its declared parameter names.
 * It then attaches the model's seven column values, including the IssueDate date. For Filter it
 * first asks GetFilterFields for a condition string built from the model's IID and SQLEx, so the
 * model must be filled before the call.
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
    /// Tb_Common_AreaInfo:地区参考信息表
    /// </summary>
    public class RDACommonAreaInfo
    {
        #region 变量声明
        /// <summary>
        /// Shared by SQLParamters (through Item) and GetFilterFields (directly). Both see the same
        /// object, and assigning Item swaps it whole.
        /// </summary>
        private DBComTables.Common.TbCommonAreaInfo mItem;  //试图Model变量声明
        #endregion

        #region 数据表结构

        // Tb_Common_AreaInfo Tb_Common_AreaInfo:地区参考信息表
        // (
        //    [IID]        bigint              not null,--记录流水号:0

        // )

        #endregion

        #region 构造函数
        /// <summary>
        /// Tb_Common_AreaInfo--构造函数
        /// </summary>
        public RDACommonAreaInfo()
        {
            // Gives Item a default model so a caller may set fields on it without assigning a new
            // one.
            this.Item = new DBComTables.Common.TbCommonAreaInfo();
        }
        #endregion

        #region 属性

        /// <summary>
        /// Item--视图Model
        /// </summary>
        public DBComTables.Common.TbCommonAreaInfo Item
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

            // Insert and Update declare the same seven names, and Delete declares only the key.
            // UpdateState leaves command text and type unset on the new object before the field
            // block runs.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbPara.CommandText = "Proc_Common_AreaInfo_Insert";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@IID,@CorpCode,@TypeCode,@Title,@Content,@UserName,@IssueDate";
                    break;
                case DbParamtersEnum.Update:
                    mDbPara.CommandText = "Proc_Common_AreaInfo_Update";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@IID,@CorpCode,@TypeCode,@Title,@Content,@UserName,@IssueDate";
                    break;
                case DbParamtersEnum.Delete:
                    mDbPara.CommandText = "Proc_Common_AreaInfo_Delete";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbPara.CommandText = "Proc_Common_AreaInfo_Filter";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@SQLEx";
					// The filter condition is added as SQLEx ahead of the seven field parameters.
					strFilter = GetFilterFields();
                    mDbPara.Add("SQLEx", strFilter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            #region 添加参数

						// This is reached for every Type, so the result always holds all seven
						// model values. IssueDate goes as DateTime and Content as NText, while the
						// other text columns pass a number.
						mDbPara.Add("IID", this.Item.IID,SqlDbType.BigInt);
			mDbPara.Add("CorpCode", this.Item.CorpCode,20);
			mDbPara.Add("TypeCode", this.Item.TypeCode,20);
			mDbPara.Add("Title", this.Item.Title,100);
			mDbPara.Add("Content", this.Item.Content,SqlDbType.NText);
			mDbPara.Add("UserName", this.Item.UserName,50);
			mDbPara.Add("IssueDate", this.Item.IssueDate,SqlDbType.DateTime);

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
                // The ID is quoted inside the clause: IID 15 produces " And IID='15'". Zero adds
                // nothing.
                strReturn.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended unchanged after the key clause. With IID 15 and SQLEx " And
                // TypeCode='A'", the result is " And IID='15' And TypeCode='A'".
                strReturn.Append(mItem.SQLEx.ToString());
            }



            // Empty when IID is 0 and SQLEx is null.
            return strReturn.ToString();
        }
        #endregion
    }
}
