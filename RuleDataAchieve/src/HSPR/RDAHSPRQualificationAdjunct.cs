/*
 * Builds stored-procedure calls for a file attached to a qualification record held in Item,
 * covering insert, update, delete by AdjunctCode, delete by QualificationID, and filter.
 * SQLParamters sets the procedure and parameter names, then adds all six fields of Item; the
 * filter case also adds text built by GetFilterFields. The key AdjunctCode is a string, so the
 * filter tests it for null rather than for zero.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 执行资格证书附件表 RDA
    /// </summary>
    public class RDAHSPRQualificationAdjunct
    {
        /// <summary>
        /// Record read by both methods when they run; set it through Item before building a call.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRQualificationAdjunct mItem;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRQualificationAdjunct()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRQualificationAdjunct();
        }
        
        /// <summary>
        /// 数据对象
        /// </summary>
        /// <value>The item.</value>
        public DBComTables.TELTEVIA.TbHSPRQualificationAdjunct Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        
        /// <summary>
        /// 根据操作类型形成操作参数
        /// </summary>
        /// <param name="Type">操作类型</param>
        /// <returns></returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters rdbPara = new KernelDev.DataAccess.DbParamters();
            string strFilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rdbPara.CommandText = "Proc_HSPR_QualificationAdjunct_Insert";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the same six names, so the insert call carries
                    // AdjunctCode as a value.
                    rdbPara.ProcParamters = "@AdjunctCode,@QualificationID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Update:
                    rdbPara.CommandText = "Proc_HSPR_QualificationAdjunct_Update";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@AdjunctCode,@QualificationID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Delete:
                    rdbPara.CommandText = "Proc_HSPR_QualificationAdjunct_Delete";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@AdjunctCode";
                    break;
                case DbParamtersEnum.Filter:
                    rdbPara.CommandText = "Proc_HSPR_QualificationAdjunct_Filter";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@SQLEx";
                    strFilterFields = this.GetFilterFields();
                    // The filter text goes in before the six field values.
                    rdbPara.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.DeleteMain:
                    rdbPara.CommandText = "Proc_HSPR_QualificationAdjunct_DeleteMain";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // DeleteMain names only @QualificationID, so it reaches rows through that
                    // column instead of AdjunctCode.
                    rdbPara.ProcParamters = "@QualificationID";
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // AdjunctCode uses the numeric overload with 20; QualificationID is sent as NVarChar
            // through the SqlDbType overload, and FileSize as Decimal.
            rdbPara.Add("AdjunctCode", Item.AdjunctCode, 20);
            rdbPara.Add("QualificationID", Item.QualificationID, SqlDbType.NVarChar);
            rdbPara.Add("AdjunctName", Item.AdjunctName, 100);
            rdbPara.Add("FilPath", Item.FilPath, 300);
            rdbPara.Add("FileExName", Item.FileExName, 10);
            rdbPara.Add("FileSize", Item.FileSize, SqlDbType.Decimal);
            return rdbPara;
        }

        /// <summary>
        /// 获得过滤条件
        /// </summary>
        /// <returns>过滤条件的SQL</returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            // A null code adds no clause, but an empty string still adds " And AdjunctCode=''".
            if (mItem.AdjunctCode != null)
            {
                // Each single quote in the code is doubled so it stays inside the literal; A'1
                // becomes " And AdjunctCode='A''1'".
                sb.Append(" And AdjunctCode='" + mItem.AdjunctCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended after the code clause as given.
                sb.Append(mItem.SQLEx.ToString());
            }
            // Empty when AdjunctCode and SQLEx are both null.
            return sb.ToString();
        }


    }
}
