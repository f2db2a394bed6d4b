/*
 * Keeps each login user's rent-quote groups for the login community and turns them into chart data
 * for buildings. Save swaps in a complete new set of groups in one transaction, and GetList
 * returns them with their bounds. BuildingPriceDataStructure passes the user, the community and a
 * building filter to a stored procedure. It returns the procedure's legend and series tables, or a
 * prompt when no groups exist.
 */
using System;
using System.Linq;
using System.Data;
using ELBELIA.DBUtility;
using Common.SystemBase;
using Model.SystemBase;
using ELBELIA.Model.Renting;
using System.Data.SqlClient;

namespace Libraries
{
    public class Renting_Products_AnalysisPrice : SystemBase.BaseClass
    {
        public Renting_Products_AnalysisPrice()
        {
            // Reads and writes both use the base table.
            TableName = Tb_Renting_Products_AnalysisPrice._tableName;
            TableView = Tb_Renting_Products_AnalysisPrice._tableName;
            Key = Tb_Renting_Products_AnalysisPrice._keyName;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public string GetList(DataRow dr)
        {
            ExportModel exportModel = GetListSqlWhere(dr);
            // Rows come back in ascending order of the requested field, limited to Sort and the
            // two rent-quote bounds.
            return GetListDataTable(exportModel.SqlWhere, "", "", dr["SortField"].ToString(), "ASC", exportModel.Field);

        }

        public ExportModel GetListSqlWhere(DataRow dr)
        {
            ExportModel m = new ExportModel();
            // Only the groups of the current user in the current community are listed;
            // soft-deleted ones are hidden.
            string sqlWhere = " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "' AND UserCode='" + LoginUserCode + "' ";
            m.Field = @" Sort,StartingRentQuote,EndRentQuote";
            m.SqlWhere = sqlWhere;
            m.View = TableView;
            m.BaseConfig = LoginSQLConnStr;
            return m;
        }
        /// <summary>
        /// 保存
        /// </summary>
        public string Save(DataRow dr)
        {
            Tb_Renting_Products_AnalysisPrice m = new Tb_Renting_Products_AnalysisPrice();
            ExecResult result = new ExecResult();
            string strSql = string.Empty;
            try
            {
                // Existing groups are removed first, so the submitted rows replace them entirely;
                // submitting none clears them.
                strSql = "DELETE dbo.Tb_Renting_Products_AnalysisPrice WHERE CommID='" + LoginCommID + "' AND UserCode='" + LoginUserCode + "'";
                DataTable dtDetail = JSONHelper.JsonToDataTable(dr["DetailResult"].ToString());
                foreach (DataRow drD in dtDetail.Rows)
                {
                    // The single model instance is refilled per row; ID, community, user and audit
                    // fields are set again each time before the INSERT text is appended.
                    Utils.DataRowToModel(m, drD);
                    m.AddUserId = LoginUserCode;
                    m.AddTime = System.DateTime.Now;
                    m.IsDelete = (int)Utils.DeleteStatus.NotDelete;
                    m.ID = Guid.NewGuid().ToString();
                    // The session community ID is converted from text to the model's integer
                    // CommID.
                    m.CommID = AppGlobal.StrToInt(LoginCommID);
                    m.UserCode=LoginUserCode;
                    strSql = strSql + UtilsSqlHelper.GetInsertSql(m) + ";";
                }

                // The batch runs in one transaction, so a failed insert also undoes the delete.
                strSql = @"BEGIN TRAN  ADD_Tran  BEGIN TRY  " + strSql + @" COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";

                // Success does not depend on the row count; only an exception marks failure.
                new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(strSql);
                result.result = true;
            }
            catch (Exception ex)
            {
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return result.ToJson();
        }


        /// <summary>
        /// 构建楼盘价格分布图数据结构
        /// </summary>
        public string BuildingPriceDataStructure(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                // Unlike the distance analysis, the numeric bounds here filter on distance, while
                // the groups themselves split by rent quote.
                string sqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]{
                      {"NativePlaceProvince","like"}
                      ,{"NativePlaceCity","like"}
                      ,{"NativePlaceDistrict","like"}
                      ,{"RenoAttribute","stringin"}//装修情况
                      ,{"PropertyCategory","stringin"}//物业类型
                      ,{"PropertyFinelinesID","stringin"}//产品细线
                      ,{"RentAndSellType","stringin"}//租售类型
                      ,{"BusinessFormID","stringin"}//业态
                      ,{"DistanceStart","num>="}
                      ,{"DistanceEnd","num<="}
                  });
                sqlWhere += " AND ISNULL(IsDelete,0)=0 ";
                

                // The procedure receives the filter as text, plus the user and community that
                // select the groups.
                SqlParameter[] paras={
	               new SqlParameter("@UserCode",SqlDbType.VarChar,50)
            	   ,new SqlParameter("@CommID",SqlDbType.VarChar,50)
                   ,new SqlParameter("@SqlWhere",SqlDbType.VarChar)
	                  };
                paras[0].Value = LoginUserCode;
                paras[1].Value = LoginCommID;
                paras[2].Value = sqlWhere;
                DataSet ds = new DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_" + Tb_Renting_Products_AnalysisPrice._tableName + "_PieData", paras, "ds");

                // With no tables returned, the reply carries neither success nor a message.
                if (ds.Tables.Count > 0)
                {
                    // An ErrorMessage column signals that no rent groups exist yet, and the reply
                    // asks the user to set them up.
                    if (ds.Tables[0].Columns.Contains("ErrorMessage"))
                    {
                        result.msg = "请先设置租金分组";
                    }
                    else
                    {
                        // The two tables are renamed so the chart reads them as LegendData and
                        // SeriesData.
                        ds.Tables[0].TableName = "LegendData";
                        ds.Tables[1].TableName = "SeriesData";
                        result.result = true;
                        result.data = ds.ToJson();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message goes back to the caller.
                result.msg = ex.Message.ToString();
            }
            return result.ToJson();
        }

    }
}
