/*
 * Handles energy apportionment records: paged and type-filtered lists over
 * View_Tb_EnergyConsumptionApportionment_Filter, single-record lookup, and insert, update and
 * delete through stored procedures. Operate routes the first request row by opType. Edit and Del
 * report through _resultMsgTemplate, filled with "true" when the procedure's out value is above
 * zero.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using ELBELIA.Model.Data;
using ELBELIA.DBUtility;
using Model.SystemBase;
using ELBELIA.Model.HSPR;

namespace Libraries
{
    /// <summary>
    /// 能耗分摊
    /// </summary>
    public class EnergyConsumptionApportionment : PubInfo
    {
        /// <summary>
        /// 后台请求入口
        /// </summary>
        /// <param name="opType"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override string Operate(string opType, DataTable data)
        {
            string result = "";
            // Rows[0] requires at least one row, and an unknown opType returns "".
            DataRow drow = data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();
            switch (opType)
            {
                case "GetList": result = GetList(drow); break;//查找 
                case "GetListWhere": result = GetListWhere(drow); break;//查找 
                case "Edit": result = Edit(drow); break;//编辑
                case "GetModelByID": result = GetModelByID(drow); break;//根据ID查找
                case "Del": result = Del(drow); break;//删除
            }

            return result;
        }

        #region 控制器方法
        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string GetList(DataRow row)
        {
            StringBuilder whereTemp = new StringBuilder();

            #region 获取异步参数
            // Each pair names a request column and a condition kind for BaseFun.ConvertSearchSql.
            // The two date columns appear twice, with mindateYMD and maxdateYMD, to give a lower
            // and an upper bound.
            string sqlWhere = BaseFun.ConvertSearchSql(row, new string[,]
          {
          {"PlanApportionmentTime","mindateYMD"},
          {"PlanApportionmentTime","maxdateYMD"},
          {"ActualApportionmentTime","mindateYMD"},
          {"ActualApportionmentTime","maxdateYMD"},
           {"ApportionmentType","string="},
            {"ApportionmentState","string="},
             {"ReasonsForNonApportionment","string="}
          });
            whereTemp.Append(sqlWhere);
            
            // The CommID filter is added only when the login CommID converts to a nonzero integer.
            // The organisation filter uses a prefix match unless the code is "01".
            if (AppGlobal.StrToInt(Bp.LoginCommID.ToString()) != 0)
                whereTemp.Append(" AND CommID=" + Bp.LoginCommID.ToString());
            if (Bp.LoginOrganCode.ToString() != "01")
                whereTemp.Append(" AND ISNULL(OrganCode,'') LIKE '" + Bp.LoginOrganCode.ToString() + "%'");
            // The clause is saved on Bp.LoginExcelSQL before the query runs.
            Bp.LoginExcelSQL = whereTemp.ToString();
            #endregion
            int PageCount = 0, Counts = 0;

            // The connection string comes from a new BasePage rather than Bp. Rows are ordered by
            // ID with flag 1, and "*" selects all columns.
            DataSet dsTemp = BaseGetData.GetList(new BasePage().LoginSQLConnStr, out PageCount, out Counts,
                whereTemp.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()),
                "ID", 1, "View_Tb_EnergyConsumptionApportionment_Filter", "ID", "*");
            return JSONHelper.ToEasyUiGrid(dsTemp);
        }

        /// <summary>
        /// 根据类型查找
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string GetListWhere(DataRow row)
        {
            StringBuilder sbWhere = new StringBuilder();

            // Returns every row of the given Type, unpaged, with quotes in Type doubled.
            sbWhere.Append(string.Format("select * from View_Tb_EnergyConsumptionApportionment_Filter where Type='{0}'", row["Type"].ToString().Replace("'", "''")));
            DataTable dtTemp = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(sbWhere.ToString()).Tables[0];
            return JSONHelper.FromDataTable(dtTemp);
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string Edit(DataRow row)
        {
            Tb_EnergyConsumptionApportionment model = new Tb_EnergyConsumptionApportionment();
            AppGlobal.FillModel(row, model);
            // OrganCode and CommID are overwritten from the login values on both insert and
            // update. int.Parse throws when Bp.LoginCommID is not an integer, and nothing here
            // catches it.
            model.OrganCode = Bp.LoginOrganCode;
            model.CommID = int.Parse(Bp.LoginCommID);
            int resultValue = 0;
            string sqlName = "Proc_Tb_EnergyConsumptionApportionment_Insert";
            // A null or empty ID selects the insert procedure with a new GUID; any other ID
            // selects the update procedure.
            if (string.IsNullOrEmpty(model.ID))
            {
                model.ID = Guid.NewGuid().ToString();
            }
            else
            {
                sqlName = "Proc_Tb_EnergyConsumptionApportionment_Update";
            }
            // The procedure parameters come from Help.GetParameter(model), and resultValue is set
            // through RunProcedure's out argument.
            new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).RunProcedure(sqlName, Help.GetParameter(model), out resultValue);
            // The two empty strings fill the remaining slots of the template.
            return string.Format(_resultMsgTemplate, (resultValue > 0 ? "true" : "false"), "", "");
        }
        /// <summary>
        /// 根据id查找模型
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string GetModelByID(DataRow row)
        {
            StringBuilder sbWhere = new StringBuilder();

            sbWhere.Append(string.Format("select * from View_Tb_EnergyConsumptionApportionment_Filter where id='{0}'", row["ID"].ToString().Replace("'", "''")));
            DataTable dtTemp = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(sbWhere.ToString()).Tables[0];
            // Rows[0] throws IndexOutOfRangeException when no row has the given ID.
            return JSONHelper.FromDataRow(dtTemp.Rows[0]);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string Del(DataRow row)
        {
            // The ID is sent as a typed parameter, and VarChar(36) fits the 36-character GUID
            // strings that Edit generates.
            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[]{
                    new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 36)};
            sqlParams[0].Value = row["ID"].ToString();
            int resultValue = 0;
            new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).RunProcedure("Proc_Tb_EnergyConsumptionApportionment_Delete", sqlParams, out resultValue);
            // Uses the same reply format as Edit.
            return string.Format(_resultMsgTemplate, (resultValue > 0 ? "true" : "false"), "", "");
        }

        #endregion
    }
}
