/*
 * Turns one TbWorkFlowAccept entity into a DbParamters description of a stored-procedure call. A
 * caller fills Item and then calls SQLParamters with an operation. The switch picks the procedure
 * name and its list of @ names, and the method then adds every entity field as a parameter
 * whatever the operation. For Filter, GetFilterFields first builds a condition fragment from Item,
 * which is passed as @SQLEx. Item is the only shared state, so it must be set before SQLParamters
 * runs.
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
    /// Rda数据规则类：用户受理通知 
    /// </summary>
    public class RDAWorkFlowAccept
    {


//-----------------------------公用属性操作------------------------------
        private TbWorkFlowAccept mItem;
        public RDAWorkFlowAccept()
        {
            // Starts with an empty entity so SQLParamters and GetFilterFields can read Item
            // without a null check; assigning null to Item later would make both of them throw.
            Item = new TbWorkFlowAccept();
        }
        public TbWorkFlowAccept Item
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
            // There is no default branch: for an operation not listed here, CommandText and
            // ProcParamters stay unset, and only the field parameters below are added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myPar.CommandText = "Proc_WorkFlow_Accept_Insert";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same ten parameters, while Delete names only the
                    // key.
                    myPar.ProcParamters = "@InfoID,@GeneralMainCode,@GeneralDecomposeCode,@Title,@CorpID,@DepName,@UserName,@FlowDegree,@State,@DisposeTime";
                    break;
                case DbParamtersEnum.Update:
                    myPar.CommandText = "Proc_WorkFlow_Accept_Update";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@InfoID,@GeneralMainCode,@GeneralDecomposeCode,@Title,@CorpID,@DepName,@UserName,@FlowDegree,@State,@DisposeTime";
                    break;
                case DbParamtersEnum.Delete:
                    myPar.CommandText = "Proc_WorkFlow_Accept_Delete";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter://简单自定义条件查询
                    #region SQL语句支持
                    //拼写实体属性过滤条件
                    myPar.CommandText = "Proc_WorkFlow_Accept_Filter";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@SQLEx";

                    // SQLEx is added here, before the field parameters, and only for Filter.
                    strFilter = GetFilterFields();
                    myPar.Add("SQLEx", strFilter, 1000);
                    #endregion
                    break;
            }
            #endregion
            // These run for every operation, so each returned object carries all field values; the
            // ProcParamters list set above names the ones the chosen procedure takes.
            myPar.Add("InfoID", Item.InfoID, System.Data.SqlDbType.BigInt);
            myPar.Add("GeneralMainCode", Item.GeneralMainCode, System.Data.SqlDbType.UniqueIdentifier);
            myPar.Add("GeneralDecomposeCode", Item.GeneralDecomposeCode, System.Data.SqlDbType.UniqueIdentifier);
            myPar.Add("Title", Item.Title, 200);
            myPar.Add("CorpID", Item.CorpID, 20);
            myPar.Add("DepName", Item.DepName, 20);
            myPar.Add("UserName", Item.UserName, 20);
            myPar.Add("FlowDegree", Item.FlowDegree, 20);
            myPar.Add("State", Item.State, 20);
            myPar.Add("DisposeTime", Item.DisposeTime, System.Data.SqlDbType.DateTime);

            return myPar;
        }
        /// <summary>
        /// 构建查询过滤器
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");


            // 0 is treated as no key. With InfoID 42 and SQLEx " And State='1'" the result is "
            // And InfoID='42' And State='1'"; with InfoID 0 and SQLEx null the result is "".
            if (mItem.InfoID != 0)
            {
                strWhere.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }


            // Appended verbatim after the key condition, so the text must begin with its own
            // connector, such as " And ".
            if (mItem.SQLEx != null)
            {
                strWhere.Append(mItem.SQLEx.ToString());
            }

            return strWhere.ToString();
        }
    }
}
