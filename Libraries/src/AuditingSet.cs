/*
 * Saves the audit-wide settings and the incident-handling flags. Save inserts or updates the
 * TbHSPRAuditingSet record, choosing insert when SetID is empty. It then always writes the fees
 * surplus setting, and when an IsAuditing25 column is sent it sets that value on every row of
 * tb_HSPR_AuditingSet. SaveIncidentDealSet passes two integer flags to BusinessRule.VelneRo. Any
 * other OpType returns an empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using DBComTables.Charges;

namespace Libraries
{
    /// <summary>
    /// 审计-审计设置
    /// </summary>
    public class AuditingSet : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree eTree = new EasyUiTree();
            DataSet retDataSet = new DataSet();
            DataRow dr;
            dr = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();
            switch (OpType)
            {
                case "Save": // 保存
                    result = Save(Data);
                    break;
                case "SaveIncidentDealSet": // 保存事件处理设置
                    result = SaveIncidentDealSet(Data);
                    break;
            }
            return result;
        }
        private string Save(DataTable Data)
        {
            // This local Bp is used for the whole method instead of the class field declared at
            // the end of the class.
            BasePage Bp = new BasePage();
            DataRow Row = Data.Rows[0];

            TbHSPRAuditingSet model = new TbHSPRAuditingSet();
            model = BaseModel<TbHSPRAuditingSet>.ToModel(Row);

            // An empty SetID is taken to mean no settings record exists yet, so one is inserted.
            if (Row["SetID"].ToString() == "")
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_AuditingSet_Base_Insert(ref model);
            }
            else
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_AuditingSet_Base_Update(ref model);
            }

            //-----************ 保存收费剩余额控制 ***********--------
            DBComTables.Charges.TbHSPRFeesSurplusSetting feesModel = new TbHSPRFeesSurplusSetting();
            // Only SurplusGame and RoundingNum are set on the surplus model, and both are required
            // columns of the row.
            feesModel.SurplusGame = AppGlobal.StrToInt(Row["SurplusGame"].ToString());
            feesModel.RoundingNum = AppGlobal.StrToInt(Row["RoundingNum"].ToString());
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_FeesSurplusSetting_InsUpdate(ref feesModel);

            if (Data.Columns.Contains("IsAuditing25")) //  2%调整为25%是否执行复审
            {
                string IsAuditing25 = Row["IsAuditing25"].ToString();
                // The update has no WHERE clause, so every row of tb_HSPR_AuditingSet gets the
                // value. It runs after the model save, so it overrides whatever that save wrote to
                // this column.
                string sqlUpdateIsAuditing25 = "update tb_HSPR_AuditingSet set IsAuditing25= '" + IsAuditing25.Replace("'", "''") + "'";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlUpdateIsAuditing25);
            }
            return "true";
        }
        /// <summary>
        /// 保存事件处理设置
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveIncidentDealSet(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow Row = Data.Rows[0];
            // Both flags are required columns and are converted with AppGlobal.StrToInt before the
            // call.
            string IsCoordinate = Row["IsCoordinate"].ToString();
            string IsDisp = Row["IsDisp"].ToString();

            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_AuditingSet_IncidentDealSet(
                AppGlobal.StrToInt(IsCoordinate),
                AppGlobal.StrToInt(IsDisp));
            return "true";

        }

        BasePage Bp = new BasePage();

    }
}
