/*
 * Builds DbParamters for attachment rows held in TbWorkFlowGeneralAdjunct. SQLParamters maps an
 * operation to a stored procedure and its @ list, then adds all six entity fields as parameters.
 * Delete identifies its target by GeneralAdjunctCode, while DeleteMain uses GeneralCode instead.
 * Filter joins a key condition from GetFilterFields with the caller's SQLEx into one fragment sent
 * as @SQLEx. Item must be set before SQLParamters is called, since both methods read it.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data.SqlClient;
using System.Data;
using DBComTables.WorkFlow;
using DBComTables.House;

namespace RuleDataAchieve.WorkFlow
{
    /// <summary>
    /// Rda数据规则类：附件
    /// </summary>
    public class RDAWorkFlowGeneralAdjunct
    {

        #region 实体构造
        //-----------------------------公用属性操作------------------------------
        private TbWorkFlowGeneralAdjunct mItem;
        public RDAWorkFlowGeneralAdjunct()
        {
            // A default empty entity means the methods below never meet a null Item unless a
            // caller assigns one.
            Item = new TbWorkFlowGeneralAdjunct();
        }
        public TbWorkFlowGeneralAdjunct Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }

        }
 
        /// <summary>
        /// SQL参数列表
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {

            StringBuilder strSQL = new StringBuilder("");
            DbParamters myPar = new DbParamters();
            string strFilter = "";

            #region 执行参数集
            // There is no default branch, so an unlisted operation leaves CommandText unset while
            // the field parameters are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myPar.CommandText = "Proc_WorkFlow_GeneralAdjunct_Insert";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@GeneralAdjunctCode,@GeneralCode,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Update:
                    myPar.CommandText = "Proc_WorkFlow_GeneralAdjunct_Update";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@GeneralAdjunctCode,@GeneralCode,@AdjunctName,@FilPath,@FileExName,@FileSize";


                    break;
                case DbParamtersEnum.Delete:
                    myPar.CommandText = "Proc_WorkFlow_GeneralAdjunct_Delete";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@GeneralAdjunctCode";
                    break;
                // Keys on GeneralCode instead of the attachment's own code, so that is the only
                // name listed for this procedure.
                case DbParamtersEnum.DeleteMain:
                    myPar.CommandText = "Proc_WorkFlow_GeneralAdjunct_DeleteMain";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@GeneralCode";
                    break;

                case DbParamtersEnum.Filter://简单自定义条件查询
                    #region SQL语句支持
                    //拼写实体属性过滤条件
                    myPar.CommandText = "Proc_WorkFlow_GeneralAdjunct_Filter";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@SQLEx";

                    strFilter = GetFilterFields();
                    myPar.Add("SQLEx", strFilter, 1000);
                    #endregion
                    break;
            }
            #endregion
           

            // Added for every operation whichever procedure was chosen. GeneralAdjunctCode is sent
            // as text of size 20 and GeneralCode as a uniqueidentifier.
            myPar.Add("GeneralAdjunctCode", Item.GeneralAdjunctCode, 20);
            myPar.Add("GeneralCode", Item.GeneralCode, System.Data.SqlDbType.UniqueIdentifier);
            myPar.Add("AdjunctName", Item.AdjunctName, 100);
            myPar.Add("FilPath", Item.FilPath, 300);
            myPar.Add("FileExName", Item.FileExName, 10);
            myPar.Add("FileSize", Item.FileSize, System.Data.SqlDbType.Decimal);

            return myPar;
        }
        /// <summary>
        /// 构建查询过滤器
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");


            // Only null means no key condition; an empty string still produces " And
            // GeneralAdjunctCode=''".
            if (mItem.GeneralAdjunctCode != null)
            {
                // Single quotes are doubled so the value stays inside the literal: a code of A'1
                // is written as A''1 between the quotes.
                strWhere.Append(" And GeneralAdjunctCode='" + mItem.GeneralAdjunctCode.ToString().Replace("'", "''") + "'");
            }


            if (mItem.SQLEx != null)
            {
                // Appended unchanged after the key condition, so the text must bring its own
                // leading " And ".
                strWhere.Append(mItem.SQLEx.ToString());
            }

            return strWhere.ToString();
        } 
    	#endregion
    }
}
