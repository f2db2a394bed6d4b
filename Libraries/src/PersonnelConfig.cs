/*
 * Handles the personnel configuration record through Operate. ConfigSave updates the first stored
 * row, keeping its ID, or adds a new row when none exists. ConfigGet returns all rows as EasyUI
 * JSON. CheckMoneyConversion validates a salary formula by passing it to the Proc_Pm_CheckFormula
 * procedure and accepting any result that converts to a decimal.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using Common;
using DBComTables.Sys;
using Model;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;

namespace Libraries
{
    public class PersonnelConfig : PubInfo
    {
        Bll_Tb_Pm_Config B_Tb_Pm_Config = new Bll_Tb_Pm_Config();
        Tb_Pm_Config M_Tb_Pm_Config = new Tb_Pm_Config();

        #region 基础方法
        /// <summary>
        ///功能描述：按不同操作类型返回对应的操作结果
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // "0" is returned for an unmatched operation name; both save branches set "1".
            string Str = "0";
            EasyUiTree e = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow Row = Data.Rows[0];//当前行记录
            switch (OpType)
            {
                case "ConfigSave":
                    ds = B_Tb_Pm_Config.GetAllList();  //判断是否以存在记录
              if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The update takes the ID of the first stored row, so when several rows exist
                    // only that one changes.
                    M_Tb_Pm_Config = BaseModel<ELBELIA.Model.Pm.Tb_Pm_Config>.ToModel(Row);
                    M_Tb_Pm_Config.UpdateTime = DateTime.Now;
                    M_Tb_Pm_Config.ID = ds.Tables[0].Rows[0]["ID"].ToString();
                    B_Tb_Pm_Config.Update(M_Tb_Pm_Config);
                    Str = "1";
                }
                else
                {
                    M_Tb_Pm_Config = BaseModel<ELBELIA.Model.Pm.Tb_Pm_Config>.ToModel(Row);
                    M_Tb_Pm_Config.UpdateTime = DateTime.Now;
                    M_Tb_Pm_Config.ID = Guid.NewGuid().ToString();
                    // ISDELETE is set to 0 only on insert; the update path keeps whatever ToModel
                    // produced from the row.
                    M_Tb_Pm_Config.ISDELETE = 0;
                    B_Tb_Pm_Config.Add(M_Tb_Pm_Config);
                    Str = "1";
                }
                    break;
                case "ConfigGet":
                    Str = JSONHelper.DataTableToEasyUiJson(B_Tb_Pm_Config.GetAllList().Tables[0]);
                    break;
                case "CheckMoneyConversion":
         
                    string strMoneyConversion = Row["MoneyConversion"].ToString().Trim();
                    if (strMoneyConversion != "")
                    {
                        // The "*<绩效百分比>" factor is removed before the check only when it is
                        // preceded by "*". For example, "Base*1.2*<绩效百分比>" is sent as "Base*1.2".
                        if (strMoneyConversion.IndexOf("<绩效百分比>") > -1) strMoneyConversion = strMoneyConversion.Replace("*<绩效百分比>", "");
                        Str = SalaryRuleCheck(strMoneyConversion);
                        try
                        {
                            // The procedure's Result is accepted only when it converts to a
                            // decimal. Otherwise, including the "error" text from SalaryRuleCheck,
                            // the conversion exception's message is returned to the caller.
                            decimal vdecimal =Convert.ToDecimal(Str);
                            Str = "true";
                        }
                        catch(Exception ex)
                        {
                            return ex.Message.ToString(); 
                        }
                    }
                    else Str = "true";
                    break;
            }
            return Str;
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 公式规则小程序
        /// </summary>
        /// <param name="Formula"></param>
        /// <returns></returns>
        private string SalaryRuleCheck(string Formula)
        {
            // Sends the formula as one VarChar(3000) parameter and returns the Result column of
            // the first row returned. Any failure, including a result with no rows, yields
            // "error".
            try
            {
                SqlParameter[] arrayParameter = new SqlParameter[1];
                arrayParameter[0] = new SqlParameter("@Formula", SqlDbType.VarChar, 3000);
                arrayParameter[0].Value = Formula;  
                ELBELIA.DBUtility.DbHelperSQLP dbSqlp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
                string cmdText = "Proc_Pm_CheckFormula";
                DataTable dt = dbSqlp.RunProcedure(cmdText, arrayParameter, "RetDataSet").Tables[0];
                string result = dt.Rows[0]["Result"].ToString();
                return result;
            }
            catch
            {
                return "error";
            }
        }
        #endregion
    }
}
