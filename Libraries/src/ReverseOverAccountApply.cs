/*
 * Handles reverse-closing requests: list, insert or update, audit, unaudit, a count of unaudited
 * requests and a lookup of the current approved window, selected by OpType. Insert, the count and
 * the list go through Bll_Tb_HSPR_ReverseOverAccountApply. Audit and unaudit run stored procedures
 * through DbHelperSQLP on PubConstant.PrivateConnectionString. Replies are strings: true or false,
 * true|保存成功 or false|保存失败 for a save, EasyUI grid JSON for the list, and a four-field comma-joined
 * string from GetData.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model.HSPR;
using ELBELIA.BLL.HSPR;
using ELBELIA.DBUtility;
using System.Transactions;
using ELBELIA.Model;

namespace Libraries
{
    #region 反结账申请管理

    public class ReverseOverAccountApply : PubInfo
    {
        /// <summary>
        ///  反结账申请管理
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet _resultDataSet = new DataSet();
            DataRow Rows = Data.Rows[0];
            StringBuilder StrWhere = new StringBuilder();

            switch (OpType)
            {
                case "GetList":       //获取申请列表
                    Result = GetList(Data);
                    break;
                case "Insert":       //新增或保存
                    // Any positive return counts as saved. Insert returns 0 both when the BLL
                    // returns 0 and when it throws.
                    if (Insert(Rows) > 0)
                    {
                        Result = "true|保存成功";
                    }
                    else
                    {
                        Result = "false|保存失败";
                    }
                    break;
                case "CheckApply":       //检查未审核申请
                    // The sense is inverted relative to the count: one or more unaudited requests
                    // for the CommID gives false, and none gives true.
                    if (CheckApply() > 0)
                    {
                        Result = "false";
                    }
                    else
                    {
                        Result = "true";
                    }
                    break;
                case "Audit":       //审核
                    if (Audit(Rows) > 0)
                    {
                        Result = "true";
                    }
                    else
                    {
                        Result = "false";
                    }
                    break;
                case "UnAudit":       //取消审核
                    if (UnAudit(Rows) > 0)
                    {
                        Result = "true";
                    }
                    else
                    {
                        Result = "false";
                    }
                    break;
                case "GetData":       //获取日期
                    Result = GetData();
                    break;
                default:
                    break;
            }
            return Result;
        }

        /// <summary>
        /// 新增或保存
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>

        private int Insert(DataRow Row)
        {
            int _result = 0;
            Tb_HSPR_ReverseOverAccountApply Model = new Tb_HSPR_ReverseOverAccountApply();
            // The model is filled from the row by BaseModel.ToModel. An empty ID string selects
            // the add path, and any other value selects the update path.
            Model = BaseModel<Tb_HSPR_ReverseOverAccountApply>.ToModel(Row);
            if (string.IsNullOrEmpty(Model.ID.ToString()))
            {
                // On add, OrganCode, CommID and ApplyOverAccountPerson are taken from Bp and
                // overwrite whatever the row supplied.
                Model.OrganCode = Bp.LoginOrganCode;
                Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                Model.ApplyOverAccountPerson = Bp.LoginUserName;
                try
                {
                    _result = new Bll_Tb_HSPR_ReverseOverAccountApply().Add(Model);
                }
                catch
                {
                    _result = 0;
                }
            }
            else
            {
                try
                {
                    // On update, only UpdatePerson is stamped from Bp. CommID and the applicant
                    // keep the values from the row.
                    Model.UpdatePerson = Bp.LoginUserName;
                    _result = new Bll_Tb_HSPR_ReverseOverAccountApply().Update(Model);
                }
                catch
                {
                    _result = 0;
                }
            }
            return _result;
        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private int Audit(DataRow Row)
        {
            int _Result;
            // ID goes as VarChar(50), the auditor as NVarChar(50) and the reason as NVarChar(200).
            SqlParameter[] parameters ={
                                              new SqlParameter("@ID", SqlDbType.VarChar, 50),
                                              new SqlParameter("@Auditor", SqlDbType.NVarChar, 50),
                                              new SqlParameter("@AuditReason", SqlDbType.NVarChar, 200),
                                          };
            // The ID and AuditReason columns are required, and the auditor comes from
            // Bp.LoginUserName rather than from the row.
            parameters[0].Value = Row["ID"].ToString();
            parameters[1].Value = Bp.LoginUserName.ToString();
            parameters[2].Value = Row["AuditReason"].ToString();
            ELBELIA.Model.Cost.Tb_CM_SupplierReview _Tb_CM_SupplierReview = new ELBELIA.Model.Cost.Tb_CM_SupplierReview();
            DbHelperSQLP _DbHelperSQgL = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The procedure's result is read through out _Result and returned unchanged. Operate
            // treats any value above 0 as success.
            _DbHelperSQgL.RunProcedure("Proc_ReverseOverAccountApply_Audit", parameters, out _Result);
            return _Result;
        }

        /// <summary>
        /// 取消审核
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private int UnAudit(DataRow Row)
        {
            int _Result;
            SqlParameter[] parameters ={
                                              new SqlParameter("@ID", SqlDbType.VarChar, 50),
                                              new SqlParameter("@Auditor", SqlDbType.NVarChar, 50),
                                              new SqlParameter("@AuditReason", SqlDbType.NVarChar, 200),
                                          };
            parameters[0].Value = Row["ID"].ToString();
            parameters[1].Value = Bp.LoginUserName.ToString();
            parameters[2].Value = Row["AuditReason"].ToString();
            ELBELIA.Model.Cost.Tb_CM_SupplierReview _Tb_CM_SupplierReview = new ELBELIA.Model.Cost.Tb_CM_SupplierReview();
            DbHelperSQLP _DbHelperSQgL = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // UnAudit sends the same three parameters as Audit to the unaudit procedure, and
            // Operate reads the result the same way.
            _DbHelperSQgL.RunProcedure("Proc_ReverseOverAccountApply_UnAudit", parameters, out _Result);
            return _Result;
        }

        /// <summary>
        /// 获取未审核数量
        /// </summary>
        /// <returns></returns>
        public int CheckApply()
        {
            StringBuilder StrWhere = new StringBuilder();
            int _result = 0;
            // The count comes from loading every unaudited row for Bp.LoginCommID and taking the
            // row count of the first table.
            StrWhere.Append(" CommID ='" + Bp.LoginCommID + "' and IsAudit = 0 ");
            _result = new Bll_Tb_HSPR_ReverseOverAccountApply().GetList(StrWhere.ToString()).Tables[0].Rows.Count;
            return _result;
        }

        /// <summary>
        /// 获取日期
        /// </summary>
        /// <returns></returns>
        public string GetData()
        {
            StringBuilder StrWhere = new StringBuilder();
            // When nothing matches, the reply is false followed by three null placeholders, so it
            // has four comma-separated fields either way.
            string _result = "false,null,null,null";
            // This matches audited requests for the current calendar year whose
            // ApplyOverAccountSetDate is still later than now. DateTime.Now is formatted with the
            // current culture.
            StrWhere.Append(" CommID =" + Bp.LoginCommID + " and IsAudit = 1 " + "and OverAccountYear=" + DateTime.Now.Year.ToString() + " and  ApplyOverAccountSetDate>'" + DateTime.Now.ToString() + "'");
            DataTable dt = new Bll_Tb_HSPR_ReverseOverAccountApply().GetList(StrWhere.ToString()).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first matching row is used, and its begin, end and set dates are joined
                // after true, giving true,begin,end,set.
                _result = "true," + dt.Rows[0]["ApplyOverAccountBeginDate"].ToString() + "," + dt.Rows[0]["ApplyOverAccountEndDate"].ToString() + "," + dt.Rows[0]["ApplyOverAccountSetDate"].ToString();
            }
            return _result;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetList(DataTable Data)
        {
            DataSet _resultDataSet = new DataSet();
            DataRow Rows = Data.Rows[0];
            int rowCount = 0, rowTotal = 0;
            StringBuilder StrWhere = new StringBuilder();
            string _IsAudit = string.Empty;
            string _CommIDs = string.Empty;
            string _ReverseOverAccountPerson = string.Empty;
            string _OverAccountState = string.Empty;
            // Rows with IsDelete 1 are always excluded, and NULL counts as not deleted.
            StrWhere.Append(" AND ISNULL(IsDelete,0)!=1");

            if (Data.Columns.Contains("CommIDs"))
            {
                // An empty CommIDs value falls back to Bp.LoginCommID. If the column is absent, no
                // CommID filter applies at all.
                _CommIDs = Rows["CommIDs"].ToString();
                if (string.IsNullOrEmpty(Rows["CommIDs"].ToString()))
                {
                    _CommIDs = Bp.LoginCommID;
                }
            }
            if (Data.Columns.Contains("ReverseOverAccountPerson"))
            {
                _ReverseOverAccountPerson = Rows["ReverseOverAccountPerson"].ToString();
            }
            if (Data.Columns.Contains("OverAccountState"))
            {
                _OverAccountState = Rows["OverAccountState"].ToString();
            }
            if (Data.Columns.Contains("IsAudit"))
            {
                _IsAudit = Rows["IsAudit"].ToString();
            }

            if (!string.IsNullOrEmpty(_CommIDs))
            {
                // A value of 0 means all CommIDs. Otherwise both sides are wrapped in commas and
                // spaces are removed. For example, CommIDs "3, 12" becomes ",3,12,", which a
                // CommID of 12 matches as ",12," but 1 does not.
                if (_CommIDs != "0")
                {
                    StrWhere.Append(" AND CHARINDEX(','+CAST(CommID AS VARCHAR(20))+',',','+REPLACE('" + _CommIDs.Replace("'", "''") + "',' ','')+',')>0 ");
                }
            }
            if (!string.IsNullOrEmpty(_ReverseOverAccountPerson))
            {
                StrWhere.Append(" AND ApplyOverAccountPerson = '" + _ReverseOverAccountPerson.Replace("'", "''") + "' ");
            }
            if (!string.IsNullOrEmpty(_OverAccountState))
            {
                // State 0 keeps requests whose set date is still ahead, and any other value keeps
                // those already past. A set date exactly equal to GETDATE() matches neither.
                if (_OverAccountState == "0")
                {
                    StrWhere.Append(" AND ApplyOverAccountSetDate > GETDATE() ");
                }
                else
                {
                    StrWhere.Append(" AND ApplyOverAccountSetDate < GETDATE() ");
                }
            }
            if (!string.IsNullOrEmpty(_IsAudit))
            {
                // IsAudit passes through StrToInt before it is embedded.
                StrWhere.Append(" AND IsAudit = " + AppGlobal.StrToInt(_IsAudit).ToString());
            }
            // Results are sorted by CommID,OverAccountMonth with flag 1. page goes through
            // Convert.ToInt32, so a non-numeric page throws.
            _resultDataSet = new Bll_Tb_HSPR_ReverseOverAccountApply().GetList(ref rowCount, ref rowTotal, StrWhere.ToString(), Convert.ToInt32(Rows["page"]), Convert.ToInt32(Rows["rows"].ToString()), "CommID,OverAccountMonth", 1);
            // The WHERE fragment of the latest list call is stored on Bp.LoginExcelSQL after the
            // query runs.
            Bp.LoginExcelSQL = StrWhere.ToString();
            return JSONHelper.ToEasyUiGrid(_resultDataSet);
        }


    }

    #endregion

}
