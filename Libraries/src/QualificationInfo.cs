/*
 * Handles company qualification records through the Bll_Tb_HSPR_QualificationInfo business class.
 * Operate reads its parameters from the first row of the incoming table. When the OrganCode column
 * is absent, it falls back to the login organization. It then runs Insert, GetList or Delete and
 * returns a plain string: "true|…" or "false|…", grid JSON, or "true" or "false". Insert chooses
 * between add and update by whether QualificationID is empty. A new record is tied either to the
 * organization or to the CommID of the logged-in user. GetModel and GetModelByQualificationId
 * build WHERE text for single-record lookups, and GetList passes paging straight through.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using Libraries;

namespace Libraries
{
    public class QualificationInfo: PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            //包含完整信息的 DataRow 对象。
            DataRow Row = Data.Rows[0];//[0]中包含了参数的名称 值 等信息   用于获取参数的值
            DataSet ds = new DataSet();
            string QualificationID = string.Empty;
            string OrganCode = string.Empty;//部门
            // If the column is missing, QualificationID stays empty, and a Delete call then passes
            // "" to the business class.
            if (Data.Columns.Contains("QualificationID"))
            {
                QualificationID = Row["QualificationID"].ToString();
            }
            // A present but empty OrganCode column gives "", and GetList then adds no organization
            // filter. Only an absent column falls back to the login organization.
            if (Data.Columns.Contains("OrganCode"))
            {
                OrganCode = Row["OrganCode"].ToString(); //企业部门ID
            }
            else
            {
                OrganCode = Bp.LoginOrganCode; //企业部门ID
            }
            StringBuilder Str = new StringBuilder();
            switch (OpType)
            {
                case "Insert":
                    // Insert returns 0 both on failure and on any exception, so every problem
                    // reaches the caller as "false|保存失败".
                    if (Insert(Row) > 0)
                        result = "true|保存成功";
                    else
                        result = "false|保存失败";
                    break;
                case "GetList":
                    int pageCount, recordCount;
                    if (!string.IsNullOrEmpty( OrganCode))
                    {
                        // Single quotes are doubled so the value stays inside the SQL literal; for
                        // example A'B becomes A''B.
                        Str.Append(" and OrganCode = '" + OrganCode.Replace("'", "''") + "' ");
                    }
                    // Page index and page size come from the page and rows columns. Rows are
                    // sorted by QualificationID with sort flag 1, and the page and record counts
                    // are not passed on.
                    ds = GetList(out pageCount, out recordCount, Str.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "QualificationID", 1);
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "Delete":
                    try
                    {
                        // The exception is swallowed, so the caller only sees "false", with no
                        // reason.
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_QualificationInfo().Delete(QualificationID);
                        result = "true";
                    }
                    catch (Exception)
                    {
                        result = "false";
                    }
                    break;

            }

            return result;
        }


        /// <summary>
        /// 插入更新
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private int Insert(DataRow Row)
        {
            int result = 0;
            ELBELIA.Model.HSPR.Tb_HSPR_QualificationInfo reModel = new ELBELIA.Model.HSPR.Tb_HSPR_QualificationInfo();
           // The model is filled from the columns of Row, and that result replaces the instance
           // created just above.
           reModel = BaseModel<ELBELIA.Model.HSPR.Tb_HSPR_QualificationInfo>.ToModel(Row);
            if (string.IsNullOrEmpty(reModel.QualificationID))
            {
                reModel.QualificationID = Guid.NewGuid().ToString();//存在记录ID
                // A login CommID that converts to 0 stamps the record with the login OrganCode.
                // Any other value stamps it with the CommID. Only one of the two is set here.
                if (AppGlobal.StrToInt(Bp.LoginCommID) == 0)
                {
                    reModel.OrganCode = Bp.LoginOrganCode ;//部门
                }
                else
                {
                    reModel.CommID= AppGlobal.StrToInt(Bp.LoginCommID);//园区
                }
                //添加
                try
                {
                    result = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_QualificationInfo().Add(reModel);
                }
                catch (Exception)
                {
                    result = 0;
                }
            }
            else
            {
                // An update keeps whatever OrganCode and CommID the row carries; the login values
                // are applied only to new records.
                try
                {
                    result = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_QualificationInfo().Update(reModel);
                }
                catch (Exception)
                {
                    result = 0;
                }
                //修改
            }

            return result;
        }
        /// <summary>
        /// 根据部门ID 获取资质消息
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <returns></returns>
        public ELBELIA.Model.HSPR.Tb_HSPR_QualificationInfo GetModel(string OrganCode)
        {
            StringBuilder StrSql = new StringBuilder();
            StrSql.Append("SELECT * FROM Tb_HSPR_QualificationInfo WHERE 1=1");
            // A CommID of "0" adds no park filter and organization "01" adds no organization
            // filter, so a user with both matches every record.
            if (Bp.LoginCommID != "0")
            {
                StrSql.Append(" and CommID = "+AppGlobal.StrToInt(Bp.LoginCommID).ToString());
            }
            if ( Bp.LoginOrganCode != "01")
            {
                StrSql.Append(" and OrganCode = '"+ Bp.LoginOrganCode+ "'");
            }
            ELBELIA.Model.HSPR.Tb_HSPR_QualificationInfo Model = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_QualificationInfo().GetModel(StrSql.ToString());
            return Model;
        }
        /// <summary>
        /// 用资质Id 获取企业资质信息
        /// </summary>
        /// <param name="QualificationId">前台传来的QualificationId</param>
        /// <returns></returns>
        public ELBELIA.Model.HSPR.Tb_HSPR_QualificationInfo GetModelByQualificationId(string QualificationId)
        {
            StringBuilder StrSql = new StringBuilder();
            StrSql.Append("SELECT * FROM Tb_HSPR_QualificationInfo WHERE 1=1");
            // A null id is treated as empty, and quotes are doubled in the same way as the GetList
            // filter.
            StrSql.Append( "and QualificationId = '"+ (QualificationId ?? string.Empty).Replace("'", "''") + "'");      
            ELBELIA.Model.HSPR.Tb_HSPR_QualificationInfo Model = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_QualificationInfo().GetModel(StrSql.ToString());
            return Model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(out int PageCount,out int Counts, string strWhere, int PageIndex, int PageSize, string SortField, int sort)
        {
            // strWhere is appended by the business class as it is, so each caller must already
            // have escaped any values in it.
            return new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_QualificationInfo().GetList(out PageCount,out Counts, strWhere, PageIndex, PageSize, SortField, sort);
        }

    }
}
