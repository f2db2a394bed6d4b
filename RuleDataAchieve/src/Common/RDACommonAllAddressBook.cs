/*
 * Turns one address-book model, held in Item, into a DbParamters describing a stored-procedure
 * call. The caller sets the model's fields and then calls SQLParamters. The operation chooses
 * which procedure and declared parameter list to use, and Filter also builds a condition string
 * through GetFilterFields from the same model. The IID, Title and Content values are attached
 * afterwards for every operation.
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
    /// Tb_Common_AllAddressBook:各部门通讯录表
    /// </summary>
    public class RDACommonAllAddressBook
    {
        #region 变量声明
        /// <summary>
        /// This is the model that both SQLParamters and GetFilterFields read. Assigning Item
        /// replaces it; nothing copies it.
        /// </summary>
        private DBComTables.Common.TbCommonAllAddressBook mItem;  //试图Model变量声明
        #endregion

        #region 数据表结构

        // Tb_Common_AllAddressBook Tb_Common_AllAddressBook:各部门通讯录表
        // (
        //    [IID]          int                  not null,--记录流水号:0

        // )

        #endregion

        #region 构造函数
        /// <summary>
        /// Tb_Common_AllAddressBook--构造函数
        /// </summary>
        public RDACommonAllAddressBook()
        {
            // A new model here means SQLParamters can be called straight away without a
            // NullReferenceException on Item.
            this.Item = new DBComTables.Common.TbCommonAllAddressBook();
        }
        #endregion

        #region 属性

        /// <summary>
        /// Item--视图Model
        /// </summary>
        public DBComTables.Common.TbCommonAllAddressBook Item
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

            // Only the Insert, Update, Delete and Filter cases set a procedure. UpdateState breaks
            // without touching mDbPara, and the three field parameters are still added below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbPara.CommandText = "Proc_Common_AllAddressBook_Insert";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@IID,@Title,@Content";
                    break;
                case DbParamtersEnum.Update:
                    mDbPara.CommandText = "Proc_Common_AllAddressBook_Update";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@IID,@Title,@Content";
                    break;
                case DbParamtersEnum.Delete:
                    mDbPara.CommandText = "Proc_Common_AllAddressBook_Delete";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbPara.CommandText = "Proc_Common_AllAddressBook_Filter";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@SQLEx";
					// On Filter, the condition comes from the current model, so the IID and SQLEx
					// must be set first.
					strFilter = GetFilterFields();
                    mDbPara.Add("SQLEx", strFilter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            #region 添加参数

						// This runs for each Type, so even a Delete that declares only @IID
						// carries Title and Content too. Content is passed as NText rather than
						// with a number like Title's 100.
						mDbPara.Add("IID", this.Item.IID,SqlDbType.Int);
			mDbPara.Add("Title", this.Item.Title,100);
			mDbPara.Add("Content", this.Item.Content,SqlDbType.NText);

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
                // Unlike a bare number, the ID is quoted: IID 7 gives " And IID='7'". An IID of 0
                // skips the clause.
                strReturn.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Anything in SQLEx follows the key clause directly, so it needs its own leading "
                // And".
                strReturn.Append(mItem.SQLEx.ToString());
            }



            // Returns "" when IID is 0 and SQLEx is null.
            return strReturn.ToString();
        }
        #endregion
    }
}
