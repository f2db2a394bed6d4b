/*
 * Builds DbParamters for reminder records in TbWorkFlowGeneralMainHasten, which are addressed by
 * GeneralMainCode. SQLParamters picks a stored procedure and @ list for the operation and then
 * adds all ten entity fields as parameters. Filter passes a fragment built by GetFilterFields as
 * @SQLEx. Item is the only shared state and must be filled before SQLParamters is called.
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
    /// Rda数据规则类：公文催办公文办理
    /// </summary>
    public class RDAWorkFlowGeneralMainHasten
    {
        #region 实体构造
        //-----------------------------公用属性操作------------------------------
        private TbWorkFlowGeneralMainHasten mItem;
        public RDAWorkFlowGeneralMainHasten()
        {
            // A default empty entity keeps Item non-null unless a caller assigns null.
            Item = new TbWorkFlowGeneralMainHasten();
        }
        public TbWorkFlowGeneralMainHasten Item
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
            // There is no default branch: unlisted operations get no CommandText but still receive
            // every field parameter.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myPar.CommandText = "Proc_WorkFlow_GeneralMain_Hasten_Insert";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert leaves out ZXBLR and ZXBLSJ, which only Update names; CutID comes
                    // last in both lists.
                    myPar.ProcParamters = "@GeneralMainCode,@Title,@FQR,@CBR,@BCBBM,@BCBR,@FQSJ,@CutID";
                    break;
                case DbParamtersEnum.Update:
                    myPar.CommandText = "Proc_WorkFlow_GeneralMain_Hasten_Update";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@GeneralMainCode,@Title,@FQR,@CBR,@BCBBM,@BCBR,@FQSJ,@ZXBLR,@ZXBLSJ,@CutID";
                    break;
                case DbParamtersEnum.Delete:
                    myPar.CommandText = "Proc_WorkFlow_GeneralMain_Hasten_Delete";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete identifies its target by GeneralMainCode; this record has no key of
                    // its own in these lists.
                    myPar.ProcParamters = "@GeneralMainCode";
                    break;
                case DbParamtersEnum.Filter://简单自定义条件查询
                    #region SQL语句支持
                    //拼写实体属性过滤条件
                    myPar.CommandText = "Proc_WorkFlow_GeneralMain_Hasten_Filter";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@SQLEx";

                    strFilter = GetFilterFields();
                    myPar.Add("SQLEx", strFilter, 1000);
                    #endregion
                    break;
            }
            #endregion
            // Added for every operation whichever procedure was chosen. CutID is sent as Int and
            // the two time fields as SmallDateTime.
            myPar.Add("GeneralMainCode", Item.GeneralMainCode, System.Data.SqlDbType.UniqueIdentifier);
            myPar.Add("Title", Item.Title, 100);
            myPar.Add("FQR", Item.FQR, 50);
            myPar.Add("CBR", Item.CBR, 50);
            myPar.Add("BCBBM", Item.BCBBM, 50);
            myPar.Add("BCBR", Item.BCBR, 50);
            myPar.Add("FQSJ", Item.FQSJ, System.Data.SqlDbType.SmallDateTime);
            myPar.Add("ZXBLR", Item.ZXBLR, 50);
            myPar.Add("ZXBLSJ", Item.ZXBLSJ, System.Data.SqlDbType.SmallDateTime);
            myPar.Add("CutID", Item.CutID, System.Data.SqlDbType.Int);
        
            return myPar;
        }
        /// <summary>
        /// 构建查询过滤器
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");


            if (mItem.GeneralMainCode != null)
            {
                // The column is qualified with the table name, which resolves only where the
                // procedure's query refers to that table by this name. Quotes in the value are
                // doubled.
                strWhere.Append(" And Tb_WorkFlow_GeneralMain_Hasten.GeneralMainCode='" + mItem.GeneralMainCode.ToString().Replace("'", "''") + "'");
            }


            if (mItem.SQLEx != null)
            {
                // The caller's condition is appended after the key condition with no change.
                strWhere.Append(mItem.SQLEx.ToString());
            }

            return strWhere.ToString();
        } 
    	#endregion
    }
 
}
