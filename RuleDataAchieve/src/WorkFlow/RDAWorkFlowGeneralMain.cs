/*
 * Builds DbParamters for the main flow record in TbWorkFlowGeneralMain. SQLParamters chooses a
 * stored procedure and @ list for the operation, then adds all thirteen entity fields as
 * parameters. Filter also adds @SQLEx, built by GetFilterFields from the key and the caller's
 * condition text. Delete and DeleteAll both key on GeneralMainCode but call different procedures.
 * Item must be set before these methods run, since they read nothing else.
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
    /// Rda数据规则类：公文流转-主表
    /// </summary>
    public class RDAWorkFlowGeneralMain
    {
 
        #region 实体构造
        //-----------------------------公用属性操作------------------------------
        private TbWorkFlowGeneralMain mItem;
        public RDAWorkFlowGeneralMain()
        {
            // Starts with an empty entity so both methods can read Item without a null check.
            Item = new TbWorkFlowGeneralMain();
        }
        public TbWorkFlowGeneralMain Item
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
                    myPar.CommandText = "Proc_WorkFlow_GeneralMain_Insert";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert names DrafMan, DrafDate, WorkState and TYPE, which the Update list
                    // leaves out, so an update does not name the drafting fields.
                    myPar.ProcParamters = "@GeneralMainCode,@Title,@FlowDegree,@Content,@Memo,@DrafMan,@DrafDate,@WorkState,@TYPE,@DocumentTypeCode";
                    break;
                case DbParamtersEnum.Update:
                    myPar.CommandText = "Proc_WorkFlow_GeneralMain_Update";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@GeneralMainCode,@Title,@FlowDegree,@Content,@Memo,@DocumentTypeCode";

                    break;
                case DbParamtersEnum.Delete:
                    myPar.CommandText = "Proc_WorkFlow_GeneralMain_Delete";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@GeneralMainCode";
                    break;
                case DbParamtersEnum.DeleteAll:
                    // Uses the same key as Delete but a separate procedure, which decides what is
                    // removed.
                    myPar.CommandText = "Proc_WorkFlow_GeneralMainAll_Delete";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@GeneralMainCode";
                    break;
                case DbParamtersEnum.Filter://简单自定义条件查询
                    #region SQL语句支持
                    //拼写实体属性过滤条件
                    myPar.CommandText = "Proc_WorkFlow_GeneralMain_Filter";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@SQLEx";

                    strFilter = GetFilterFields();
                    myPar.Add("SQLEx", strFilter, 1000);
                    #endregion
                    break;
            }
            #endregion


            // Added for every operation. CutID, FinishDate and DocumentID appear in no @ list
            // above but are still added. FlowDegree is sent as NVarChar with no size, and the two
            // dates as SmallDateTime.
            myPar.Add("GeneralMainCode", Item.GeneralMainCode, SqlDbType.UniqueIdentifier);
            myPar.Add("CutID", Item.CutID, SqlDbType.BigInt);
            myPar.Add("Title", Item.Title, 200);
            myPar.Add("FlowDegree", Item.FlowDegree, SqlDbType.NVarChar);
            myPar.Add("Content", Item.Content, SqlDbType.NText);
            myPar.Add("Memo", Item.Memo, SqlDbType.NText);
            myPar.Add("DrafMan", Item.DrafMan, 20);
            myPar.Add("DrafDate", Item.DrafDate, SqlDbType.SmallDateTime);
            myPar.Add("FinishDate", Item.FinishDate, SqlDbType.SmallDateTime);
            myPar.Add("WorkState", Item.WorkState, System.Data.SqlDbType.SmallInt);
            myPar.Add("DocumentID", Item.DocumentID, 100);
            myPar.Add("TYPE", Item.TYPE, 10);
            myPar.Add("DocumentTypeCode", Item.DocumentTypeCode, 100);
            return myPar;
        }
        /// <summary>
        /// 构建查询过滤器
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");


            // Null means no key condition; otherwise the value is quoted with single quotes
            // doubled, e.g. A'B becomes A''B inside the literal.
            if (mItem.GeneralMainCode != null)
            {
                strWhere.Append(" And GeneralMainCode='" + mItem.GeneralMainCode.ToString().Replace("'", "''") + "'");
            }


            if (mItem.SQLEx != null)
            {
                // The caller's text is appended unchanged, so it must begin with its own " And ".
                strWhere.Append(mItem.SQLEx.ToString());
            }

            return strWhere.ToString();
        } 
    	#endregion
    }

}
