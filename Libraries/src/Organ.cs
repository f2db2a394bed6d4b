/*
 * Serves organization and project (community) requests. Operate picks a private handler by the
 * OpType string and returns that handler's text, or an empty string when no case matches. Handlers
 * read their inputs from the first row of the passed DataTable, or in a few cases from the current
 * HTTP request. They build filters or SQL text and run them through VelneRo, DbHelperSQLP or a Bll
 * class. Read handlers turn the result table into JSON, mostly EasyUI tree or grid JSON. Save and
 * delete handlers return "true", a refusal message, or JSON of the re-read record.
 */
using System;
using System.Data;
using BusinessRule;

using DBComTables.Sys;
using ELBELIA.Model.HSPR;
using System.Text;
using System.Linq;
using ELBELIA.DBUtility;
using System.Web;
using ELBELIA.BLL.HSPR;
using DBComTables.BackSys;
using DBComTables.Corp;

namespace Libraries
{
    /// <summary>
    /// 组织
    /// </summary>
    public class Organ : PubInfo
    {
        /// <summary>
        /// 操作
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">数据</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string strReturn = "";

            EasyUiTree treeOrgan = new EasyUiTree();
            DataSet ds = new DataSet();

            // Data.Rows[0] is read before dispatch, so an empty Data table throws
            // IndexOutOfRangeException whatever OpType is.
            DataRow row = Data.Rows[0];
            switch (OpType)
            {
                // Each case hands the whole table to one handler. An OpType with no case leaves
                // strReturn as "", which the caller receives unchanged.
                case "GetOrganTree":
                    strReturn = GetOrganTree(Data);
                    break;
                // "GetOrganTreeByOragan" and "GetOrganTreeByOrgan" are distinct keys that reach
                // different handlers. The first returns every organ with no filter; the second
                // narrows the list when Bp.LoginOrganCode is not "01".
                case "GetOrganTreeByOragan":
                    strReturn = GetOrganTreeByOragan(Data);
                    break;
                case "GetOrganTreeByOrgan":
                    strReturn = GetOrganTreeByOrgan(Data);
                    break;
                case "GetOrganTree_New":
                    strReturn = GetOrganTree_New(Data);
                    break;
                case "GetOrganTreeGridList":
                    strReturn = GetOrganTreeGridList(Data);
                    break;
                case "GetOrganTreeGridListUser":
                    strReturn = GetOrganTreeGridListUser(Data);
                    break;
                case "GetOrganTreeGridList2":
                    strReturn = GetOrganTreeGridList2(Data);
                    break;

                case "SaveComm":
                    strReturn = SaveComm(Data);
                    break;
                case "SaveCommVat":
                    strReturn = SaveCommVat(Data);
                    break;
                case "SaveOrgan":
                    strReturn = SaveOrgan(Data);
                    break;
                case "DeleteComm":
                    strReturn = DeleteComm(Data);
                    break;
                case "DeleteOrgan":
                    strReturn = DeleteOrgan(Data);
                    break;
                case "GetStreetList":
                    strReturn = GetStreetList(Data);
                    break;
                case "GetCommunityList":
                    strReturn = GetCommunityList(Data);
                    break;
                case "GetOrgan":
                    strReturn = GetOrgan(Data);
                    break;
                case "GetComm":
                    strReturn = GetComm(Data);
                    break;
                case "GetCommByBasic":
                    strReturn = GetCommByBasic(Data);
                    break;
                case "NoAuthorityOrganOrCommNode":
                    strReturn = NoAuthorityOrganOrCommNode(Data);
                    break;
            }
            return strReturn;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(object value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal: O'Neil
            // becomes O''Neil. A null reference gives "", and DBNull.Value also gives "" because
            // its ToString is empty.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获取项目列表
        /// </summary>
        private string GetComm(DataTable Data)
        {
            // Collects a chain of " and ..." conditions that is passed as a whole to
            // Bll_Tb_HSPR_Community.GetListJoin. The result table is returned as EasyUI grid JSON.
            StringBuilder strWhere = new StringBuilder();

            string strReturn = "";
            string hiSearchOrganCode = string.Empty;
            string searchCommname = string.Empty;
            DataRow row = Data.Rows[0];
            if (Data.Columns.Contains("hiSearchOrganCode"))
            {
                hiSearchOrganCode = row["hiSearchOrganCode"].ToString();
            }
            if (Data.Columns.Contains("searchCommname"))
            {
                searchCommname = row["searchCommname"].ToString();
            }
            // The first condition drops communities whose IsDelete is 1; isnull makes a NULL
            // IsDelete count as 0, so those rows stay.
            strWhere.Append(" and isnull(community.IsDelete,0)!=1");
            // Split on an empty string yields one empty element, but that array is only used
            // inside the non-empty branch below.
            string[] strOrganCodeNum = hiSearchOrganCode.Split(',');
            if (!string.IsNullOrEmpty(hiSearchOrganCode))
            {
                // 如果是传过来的是集团，则只过滤出集团下面的
                if (!strOrganCodeNum.Contains("01"))
                {
                    for (int j = 0; j < strOrganCodeNum.Length; j++)
                    {
                        if (j == 0)
                        {
                            strWhere.Append(" and (community.OrganCode = '" + SqlSafe(strOrganCodeNum[j]) + "'");
                        }
                        else
                        {
                            strWhere.Append(" or community.OrganCode = '" + SqlSafe(strOrganCodeNum[j]) + "'");
                        }

                    }
                    strWhere.Append(" ) ");
                }
                else
                {
                    // When the list contains "01", the posted codes are ignored. The filter falls
                    // back to an exact match on Bp.LoginOrganCode, and no organ filter is added
                    // when that code is itself "01".
                    if (Bp.LoginOrganCode != "01")
                    {
                        strWhere.Append(" and community.OrganCode = '" + Bp.LoginOrganCode + "'");
                    }
                }
            }
            else
            {
                // With no organ codes posted, the match is a prefix LIKE, so a login organ "0102"
                // also sees communities under "010201", "010202" and so on.
                if (Bp.LoginOrganCode != "01")
                {
                    strWhere.Append(" and community.OrganCode LIKE '" + Bp.LoginOrganCode + "%'");
                }

            }
            if (!string.IsNullOrEmpty(searchCommname))
            {
                // The name filter is a substring match on both sides, e.g. "Park" matches "Green
                // Park East".
                strWhere.Append(" and community.CommName like '%" + SqlSafe(searchCommname) + "%' ");
            }
            // 只能查看本项目
            if (row.Table.Columns.Contains("isCommID") && row["isCommID"].ToString().Equals("1") && Bp.LoginCommID != "0")
            {
                strWhere.Append(" and community.CommID = '" + Bp.LoginCommID + "' ");
            }
            strReturn = JSONHelper.DataTableToEasyUiJson(new Bll_Tb_HSPR_Community().GetListJoin(strWhere.ToString()).Tables[0]);
            return strReturn;
        }

        /// <summary>
        /// 通过项目基本参数页面调用获取项目信息审批完成入住收费来源数据表格中数据，根据项目权限条件加载
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetCommByBasic(DataTable Data)
        {
            // Unlike GetComm, this builder holds the whole SELECT, not just conditions, and is run
            // directly on PubConstant.PrivateConnectionString rather than Bp.LoginSQLConnStr.
            StringBuilder strWhere = new StringBuilder();
            string strReturn = "";
            string hiSearchOrganCode = string.Empty;
            string searchCommname = string.Empty;
            string developmentSubject = string.Empty;
            string propertyForm = string.Empty;
            string developmentState = string.Empty;
            string conventionalCharges = string.Empty;
            string salesFieldCharges = string.Empty;

            DataRow row = Data.Rows[0];
            if (Data.Columns.Contains("hiSearchOrganCode"))
            {
                hiSearchOrganCode = row["hiSearchOrganCode"].ToString();
            }
            if (Data.Columns.Contains("searchCommname"))
            {
                searchCommname = row["searchCommname"].ToString();
            }
            // Each optional basic-info filter stays empty, and so adds no condition, when its
            // column is absent from the request table or holds an empty value.
            if (Data.Columns.Contains("DevelopmentSubject"))
            {
                developmentSubject = row["DevelopmentSubject"].ToString();
            }
            if (Data.Columns.Contains("PropertyForm"))
            {
                propertyForm = row["PropertyForm"].ToString();
            }
            if (Data.Columns.Contains("DevelopmentState"))
            {
                developmentState = row["DevelopmentState"].ToString();
            }
            if (Data.Columns.Contains("ConventionalCharges"))
            {
                conventionalCharges = row["ConventionalCharges"].ToString();
            }
            if (Data.Columns.Contains("SalesFieldCharges"))
            {
                salesFieldCharges = row["SalesFieldCharges"].ToString();
            }

            // basicInfo.IsDelete = 0 sits in the ON clause, not the WHERE, so a community without
            // a live basic-info row still appears with NULL basic-info columns. Any equality
            // filter added later on a basicInfo column then removes such rows.
            string sql = @"SELECT community.*,organ.OrganName,
                            	   basicInfo.DevelopmentSubject,
                            	   basicInfo.PropertyForm,
                            	   basicInfo.DevelopmentState,
                            	   basicInfo.ConventionalCharges,
                            	   basicInfo.SalesFieldCharges
                            FROM dbo.Tb_HSPR_Community AS community
                            LEFT JOIN dbo.Tb_Sys_Organ AS organ ON community.OrganCode = organ.OrganCode
                            LEFT JOIN dbo.Tb_HSPR_BasicInfo AS basicInfo ON community.CommID = basicInfo.CommID AND basicInfo.IsDelete = 0";

            strWhere.Append(sql);
            strWhere.Append(" WHERE ISNULL(community.IsDelete,0)!=1");

            string[] strOrganCodeNum = hiSearchOrganCode.Split(',');
            // Same organ-code logic as GetComm, except that with no codes posted the login organ
            // is matched exactly, not by prefix, so child organs are not included here.
            if (!string.IsNullOrEmpty(hiSearchOrganCode))
            {
                // 如果是传过来的是集团，则只过滤出集团下面的
                if (!strOrganCodeNum.Contains("01"))
                {
                    for (int j = 0; j < strOrganCodeNum.Length; j++)
                    {
                        if (j == 0)
                        {
                            strWhere.Append(" AND (community.OrganCode = '" + SqlSafe(strOrganCodeNum[j]) + "'");
                        }
                        else
                        {
                            strWhere.Append(" OR community.OrganCode = '" + SqlSafe(strOrganCodeNum[j]) + "'");
                        }

                    }
                    strWhere.Append(" ) ");
                }
                else
                {
                    if (Bp.LoginOrganCode != "01")
                    {
                        strWhere.Append(" AND community.OrganCode = '" + Bp.LoginOrganCode + "'");
                    }
                }
            }
            else
            {
                if (Bp.LoginOrganCode != "01")
                {
                    strWhere.Append(" AND community.OrganCode = '" + Bp.LoginOrganCode + "'");
                }
            }

            if (!string.IsNullOrEmpty(searchCommname))
            {
                strWhere.Append(" AND community.CommName like '%" + SqlSafe(searchCommname) + "%' ");
            }

            // These five filters are exact equality matches on the joined Tb_HSPR_BasicInfo
            // columns and are ANDed together.
            if (!string.IsNullOrEmpty(developmentSubject))
            {
                strWhere.Append(" AND basicInfo.DevelopmentSubject = '" + SqlSafe(developmentSubject) + "'");
            }

            if (!string.IsNullOrEmpty(propertyForm))
            {
                strWhere.Append(" AND basicInfo.PropertyForm = '" + SqlSafe(propertyForm) + "'");
            }

            if (!string.IsNullOrEmpty(developmentState))
            {
                strWhere.Append(" AND basicInfo.DevelopmentState = '" + SqlSafe(developmentState) + "'");
            }

            if (!string.IsNullOrEmpty(conventionalCharges))
            {
                strWhere.Append(" AND basicInfo.ConventionalCharges = '" + SqlSafe(conventionalCharges) + "'");
            }

            if (!string.IsNullOrEmpty(salesFieldCharges))
            {
                strWhere.Append(" AND basicInfo.SalesFieldCharges = '" + SqlSafe(salesFieldCharges) + "'");
            }
            strReturn = JSONHelper.DataTableToEasyUiJson(new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strWhere.ToString()).Tables[0]);
            return strReturn;
        }

        /// <summary>
        /// 获取组织结构
        /// </summary>
        private string GetOrganTreeByOrgan(DataTable Data)
        {
            string filterStr = string.Empty;
            DataRow row = Data.Rows[0];

            TbSysOrgan organ = new TbSysOrgan();
            // For any login organ other than "01", the organ filter text names both "01" and the
            // login organ; for "01" SQLEx stays empty.
            if (Bp.LoginOrganCode != "01")
            {
                filterStr = " and OrganCode = '01' or OrganCode = '" + Bp.LoginOrganCode + "'";
            }
            organ.SQLEx = filterStr; //获取数据集

            // The filtered organ rows are turned into tree JSON keyed by OrganCode, labelled by
            // OrganName and nested by PrentOrganCode. OrganCode and PrentOrganCode are also
            // carried as extra attributes.
            DataTable DataSetOrgan = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_Base_Filter(ref organ);

            EasyUiTree treeOrgan = new EasyUiTree();
            string strResult = treeOrgan.GetTreeJsonByTable(DataSetOrgan, "OrganCode", "OrganName", "PrentOrganCode", "", "OrganCode,PrentOrganCode");
            return strResult;
        }

        /// <summary>
        /// 获取组织节点
        /// </summary>
        private string GetOrganTreeGridList(DataTable Data)
        {
            DataRow row = Data.Rows[0];

            // Entry nodes are fetched for Bp.LoginUserCode and Bp.LoginOrganCode. The extra
            // attribute list here also carries ParentOrganName and IsComp, which the sibling grid
            // handlers differ on.
            DataTable DataSetOrgan = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode.ToString(), Bp.LoginOrganCode);

            EasyUiTree treeOrgan = new EasyUiTree();
            string strResult = treeOrgan.GetTreeJsonByTable(DataSetOrgan, "OrganCode", "OrganName", "PrentOrganCode","", "OrganCode,ParentOrganName,InPopedom,PrentOrganCode,IsComp");
            return strResult;

        }
        /// <summary>
        /// Same tree as GetOrganTreeGridList, but the user and organ come from the request row, not
        /// from Bp. A missing UserCode or OrganCode column is passed as an empty string.
        /// </summary>
        private string GetOrganTreeGridListUser(DataTable Data)
        {
            string USercode = "";
            string OrganCode = "";
            DataRow row = Data.Rows[0];
            if (Data.Columns.Contains("UserCode"))
            {
                USercode = row["UserCode"].ToString();
            }
            if (Data.Columns.Contains("OrganCode"))
            {
                OrganCode = row["OrganCode"].ToString();
            }
            DataTable DataSetOrgan = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(USercode, OrganCode);

            EasyUiTree treeOrgan = new EasyUiTree();
            string strResult = treeOrgan.GetTreeJsonByTable(DataSetOrgan, "OrganCode", "OrganName", "PrentOrganCode", "", "OrganCode,InPopedom,PrentOrganCode");
            return strResult;

        }
        /// <summary>
        /// Uses the same Bp values as GetOrganTreeGridList but omits ParentOrganName from the
        /// attributes, keeping IsComp.
        /// </summary>
        private string GetOrganTreeGridList2(DataTable Data)
        {
            DataRow row = Data.Rows[0];

            DataTable DataSetOrgan = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode, Bp.LoginOrganCode);

            EasyUiTree treeOrgan = new EasyUiTree();
            string strResult = treeOrgan.GetTreeJsonByTable(DataSetOrgan, "OrganCode", "OrganName", "PrentOrganCode", "", "OrganCode,InPopedom,PrentOrganCode,IsComp");
            return strResult;

        }
        /// <summary>
        /// 删除组织
        /// </summary>
        private string DeleteOrgan(DataTable Data)
        {
            // The delete runs only when Sys_Organ_CheckUse returns true. Otherwise nothing is
            // changed and the refusal text is returned in place of "true".
            string strReturn = "true";
            DataRow row = Data.Rows[0];
            bool bflag = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_CheckUse(row["OrganCode"].ToString());
            if (bflag)
            {
                new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_Base_Delete(row["OrganCode"].ToString());
            }
            else
            {
                strReturn = "不允许删除";
            }
            return strReturn;
        }

        /// <summary>
        /// 删除项目
        /// </summary>
        private string DeleteComm(DataTable Data)
        {
            // Requires a CommID column. AppGlobal.StrToInt turns it into the integer used by both
            // the check and the delete.
            string strReturn = "true";
            DataRow row = Data.Rows[0];
            bool bflag = new VelneRo(Bp.LoginSQLConnStr).HSPR_Community_CheckUse(AppGlobal.StrToInt(row["CommID"].ToString()));
            if (bflag)
            {
                new VelneRo(Bp.LoginSQLConnStr).HSPR_Community_Base_Delete(AppGlobal.StrToInt(row["CommID"].ToString()));
                // After the community delete, the matching VAT setting is removed by the VATCode
                // that BaseModel.ToModel maps out of the same request row. That step is not
                // reached when the check refuses the delete.
                Tb_HSPR_CommunityVATSetting model = new Tb_HSPR_CommunityVATSetting();
                Bll_Tb_HSPR_CommunityVATSetting bll = new Bll_Tb_HSPR_CommunityVATSetting();
                model = BaseModel<Tb_HSPR_CommunityVATSetting>.ToModel(row);
                bll.Delete(model.VATCode);
            }
            else
            {
                strReturn = "不允许删除";
            }
            return strReturn;
        }

        /// <summary>
        /// 保存组织
        /// </summary>
        private string SaveOrgan(DataTable Data)
        {
            // Reads a fixed set of columns from the row (OrganCode, OrganName, IsComp, Num,
            // IsOrganComp, IsArea, OpType, the three rates, CityCompany, txtYz, txtZz); a missing
            // one throws ArgumentException.
            string strReturn = "true";
            DataRow row = Data.Rows[0];
            // A requested IsComp value is kept only when Sys_Organ_CheckComp approves this
            // OrganCode; otherwise it is forced to 0 before saving.
            bool bflag1 = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_CheckComp(row["OrganCode"].ToString());
            int Isomp = AppGlobal.StrToInt(row["IsComp"].ToString());
            if (!bflag1)
            {
                Isomp = 0;
            }
            TbSysOrgan organ = new TbSysOrgan();
            organ.OrganCode = row["OrganCode"].ToString();
            organ.OrganName = row["OrganName"].ToString();
            organ.IsComp = Isomp;
            organ.Num = AppGlobal.StrToInt(row["Num"].ToString());
            string OrganCode = row["OrganCode"].ToString();
            string strIsOrganComp = row["IsOrganComp"].ToString();
            string strIsArea = row["IsArea"].ToString();
            // OpType "edit" in any letter case updates an existing organ; any other value inserts
            // a new one.
            if (row["OpType"].ToString().ToLower() == "edit")
            {
                new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_Base_Update(ref organ);
                string sql1 = string.Format(@"select count(*) as count from Tb_HSPR_CoreIndex where OrganCode='{0}'", SqlSafe(row["OrganCode"]));
                DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql1);
                // Core-index upsert: zero rows for this OrganCode inserts a new core-index row,
                // otherwise the existing row's three rates and CityCompany are rewritten.
                if (Convert.ToInt32(ds.Tables[0].Rows[0]["count"]) == 0)
                {
                    InsertCoreIndexOrgan(row, row["OrganCode"].ToString());
                }
                else
                {
                    string UpadteCorindex = string.Format(@"update Tb_HSPR_CoreIndex set RecoveryRate={0},ChargeRate={1},ArrearsRecoveryRate={2},CityCompany='{3}' where OrganCode='{4}'", AppGlobal.StrToDec(row["RecoveryRate"].ToString()), AppGlobal.StrToDec(row["ChargeRate"].ToString()), AppGlobal.StrToDec(row["ArrearsRecoveryRate"].ToString()), SqlSafe(row["CityCompany"]), SqlSafe(row["OrganCode"]));
                    new DbHelperSQLP(Bp.LoginSQLConnStr).Query(UpadteCorindex);
                }

                // The delete and insert are sent as one batch, so an edit leaves exactly one
                // Tb_Sys_OrganPartial row per OrganCode, as long as no other row was added between
                // them.
                string sql = "delete Tb_Sys_OrganPartial where OrganCode ='" + SqlSafe(row["OrganCode"]) + "';  Insert into Tb_Sys_OrganPartial(OrganCode,IsOrganComp,IsArea) values('" + SqlSafe(OrganCode) + "','" + SqlSafe(strIsOrganComp) + "','" + SqlSafe(strIsArea) + "')  ";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            else
            {
                string newOrgan = string.Empty;
                // The insert reports the new organ code through the out parameter. It overwrites
                // the local OrganCode, which the core-index and partial-info inserts below then
                // use.
                new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_Base_Insert(ref organ, out OrganCode);
                newOrgan = OrganCode;
                InsertCoreIndexOrgan(row, newOrgan);

                string sql1 = " Insert into Tb_Sys_OrganPartial(OrganCode,IsOrganComp,IsArea) values('" + SqlSafe(OrganCode) + "','" + SqlSafe(strIsOrganComp) + "','" + SqlSafe(strIsArea) + "')  ";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql1);
            }
            // The saved organ is re-read by organ.OrganCode, and its JSON is fixed as the return
            // value before the seal and license steps run.
            organ.SQLEx = " AND OrganCode='" + SqlSafe(organ.OrganCode) + "'";
            DataTable Dst = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_Base_Filter(ref organ);
            strReturn = JSONHelper.FromDataTable(Dst);


            string strSQL = "";
            // Seal-number upsert keyed by the request's OrganCode: an existing row gets OrganNum
            // from txtYz, otherwise a row is inserted with SerialNumber '1'.
            strSQL = "SELECT Count(1) FROM Tb_Dictionary_SealRegistrationNumber WHERE OrganCode='" + SqlSafe(row["OrganCode"]) + "';";
            DataTable DataSet = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSQL.ToString()).Tables[0];
            if (DataSet.Rows.Count > 0 && Convert.ToInt32(DataSet.Rows[0][0]) > 0)
            {
                strSQL = string.Format("UPDATE Tb_Dictionary_SealRegistrationNumber SET OrganNum = '{0}' WHERE OrganCode='{1}';", SqlSafe(row["txtYz"]), SqlSafe(row["OrganCode"]));
            }
            else
            {
                strSQL = string.Format("INSERT INTO [Tb_Dictionary_SealRegistrationNumber] ( [OrganCode] , [OrganNum] , [SerialNumber] ) VALUES ( '{0}' , '{1}' , '1' );", SqlSafe(row["OrganCode"]), SqlSafe(row["txtYz"]));
            }
            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSQL.ToString());

            // The same upsert pattern for the license-number table, using txtZz as OrganNum.
            strSQL = "SELECT Count(1) FROM Tb_Dictionary_LicenseNumber WHERE OrganCode='" + SqlSafe(row["OrganCode"]) + "';";
            DataSet = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSQL.ToString()).Tables[0];
            if (DataSet.Rows.Count > 0 && Convert.ToInt32(DataSet.Rows[0][0]) > 0)
            {
                strSQL = string.Format("UPDATE Tb_Dictionary_LicenseNumber SET OrganNum = '{0}' WHERE OrganCode='{1}';", SqlSafe(row["txtZz"]), SqlSafe(row["OrganCode"]));
            }
            else
            {
                strSQL = string.Format("INSERT INTO [Tb_Dictionary_LicenseNumber] ( [OrganCode] , [OrganNum] , [SerialNumber] ) VALUES ( '{0}' , '{1}' , '1' );", SqlSafe(row["OrganCode"]), SqlSafe(row["txtZz"]));
            }
            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSQL.ToString());
            return strReturn;
        }

        /// <summary>
        /// 获取街道列表
        /// </summary>
        private string GetStreetList(DataTable Data)
        {
            DataRow row = Data.Rows[0];

            // Streets are filtered by BoroughID equal to the request's Area value and returned as
            // plain table JSON.
            string filterStr = " and BoroughID = '" + SqlSafe(row["Area"]) + "'";
            TbSystemStreet Street = new TbSystemStreet();
            Street.SQLEx = filterStr; //获取数据集


            // Runs against the connection chosen by VelneRo(3) rather than Bp.LoginSQLConnStr.
            DataTable DataSet = new VelneRo(3).System_Street_Base_Filter(ref Street);
            string strReturn = JSONHelper.FromDataTable(DataSet);
            return strReturn;
        }

        /// <summary>
        /// 获取小区列表
        /// </summary>
        private string GetCommunityList(DataTable Data)
        {
            DataRow row = Data.Rows[0];

            // Communities of the reference list are filtered by StreetID equal to the request's
            // Street value, through the same VelneRo(3) connection.
            string filterStr = " and StreetID = '" + SqlSafe(row["Street"]) + "'";
            TbSystemCommunity Community = new TbSystemCommunity();
            Community.SQLEx = filterStr; //获取数据集

            DataTable DataSet = new VelneRo(3).System_Community_Base_Filter(ref Community);
            string strReturn = JSONHelper.FromDataTable(DataSet);
            return strReturn;
        }

        /// <summary>
        /// 保存项目
        /// </summary>
        private string SaveComm(DataTable Data)
        {
            string strReturn = "false";
            DataRow row = Data.Rows[0];
            #region 验证物业项目数量是否足够

            // One filter string is reused for both the corporation row and the count of its
            // projects, so both look only at non-deleted rows of Bp.LoginCorpID.
            string checkStr = "  and IsDelete = 0 and CorpID = " + Bp.LoginCorpID + " ";
            int intCommCount = 0;//记录公司物业项目数 
            int intCommreg = 0;//记录公司已注册的物业项目数量
            TbSystemCorp Corp = new TbSystemCorp();
            Corp.SQLEx = checkStr;
            DataTable CorpDs = new VelneRo().System_Corp_Base_Filter(ref Corp);
            // If no corporation row is found, intCommCount stays 0. Any count, including 0, then
            // meets the limit and the save is refused.
            if (CorpDs.Rows.Count > 0)
            {
                intCommCount = AppGlobal.StrToInt(CorpDs.Rows[0]["CommNum"].ToString());
            }
            CorpDs.Dispose();
            TbHSPRCommunity Ht = new TbHSPRCommunity();
            Ht.SQLEx = checkStr;
            DataTable ds = new VelneRo(Bp.LoginSQLConnStr).HSPR_Community_Base_Filter(ref Ht);
            intCommreg = ds.Rows.Count;
            ds.Dispose();

            // Example: CommNum 10 with 10 existing projects gives "false:..." and nothing is
            // written. The check runs before the edit/add branch, so it applies to edits as well
            // as inserts.
            if (intCommreg >= intCommCount)
            {
                strReturn = "false:项目数量超过限制";
                return strReturn;
            }

            #endregion

            TbHSPRCommunity Ts = new TbHSPRCommunity();
            // The model is filled from the row first. The lines after it then overwrite the
            // spelling, number and address fields from differently named request columns.
            Ts = BaseModel<TbHSPRCommunity>.ToModel(row);
            Ts.CommSpell = AppGlobal.getSpells(row["CommName"].ToString().Trim());
            Ts.Num = AppGlobal.StrToInt(row["CommNum"].ToString());
            Ts.Borough = row["Area"].ToString();
            Ts.Province = row["ProvinceName"].ToString();
            Ts.City = row["CityName"].ToString();
            Ts.Borough = row["AreaName"].ToString();
            //新增或者修改项目时，把CRMCode放到项目基础参数里面
            Ts.CRMCode = row["CRMCode"].ToString();
            // "edit" in any letter case updates; anything else inserts a new project.
            if (row["OpType"].ToString().ToLower() == "edit")
            {
                new VelneRo(Bp.LoginSQLConnStr).HSPR_Community_Base_Update(ref Ts);
                string sql1 = string.Format(@"select count(*) as count from Tb_HSPR_CoreIndex where CommID='{0}'", SqlSafe(row["CommID"]));
                DataSet dsCoreIndex = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql1);
                // Keeps Tb_HSPR_BasicInfo.PropertyProject in step with the project name for
                // non-deleted basic-info rows of this CommID.
                string sql2 = string.Format(@"update Tb_HSPR_BasicInfo set PropertyProject='{0}' where CommID={1} and ISNULL(IsDelete,0)=0 ", SqlSafe(Ts.CommName), Ts.CommID);
                new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql2);
                // Core-index upsert for the project: with no row for this CommID a new one is
                // inserted, otherwise only the three rates are updated.
                if (Convert.ToInt32(dsCoreIndex.Tables[0].Rows[0]["count"]) == 0)
                {
                    InsertCoreIndexComm(row, row["CommID"].ToString());
                }
                else
                {
                    string UpadteCorindex = string.Format(@"update Tb_HSPR_CoreIndex set RecoveryRate={0},ChargeRate={1},ArrearsRecoveryRate={2} where CommID='{3}'", AppGlobal.StrToDec(row["RecoveryRate"].ToString()), AppGlobal.StrToDec(row["ChargeRate"].ToString()), AppGlobal.StrToDec(row["ArrearsRecoveryRate"].ToString()), SqlSafe(row["CommID"]));
                    new DbHelperSQLP(Bp.LoginSQLConnStr).Query(UpadteCorindex);
                }

                //宣传名
                string promotionNameNew = SqlSafe(row["PromotionName"]);
                // The IF EXISTS batch makes the promotion-name save an upsert: one supplement row
                // per CommID is updated if present, or inserted.
                string strSql2 = @"if exists(select ID from Tb_HSPR_CommunitySupplementInfo where CommID=" + Ts.CommID.ToString() + @")
                begin
                    update Tb_HSPR_CommunitySupplementInfo set PromotionName = '" + promotionNameNew + "' where CommID = " + Ts.CommID.ToString() + @"
                end
                else
                    begin
                        insert into Tb_HSPR_CommunitySupplementInfo(CommID,PromotionName)

                    values(" + Ts.CommID.ToString() + @",'" + promotionNameNew + @"')
                end";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql2);

            }
            else //保存时写入单位ID
            {
                // CorpID is set only on insert. An edited project keeps whatever CorpID the model
                // carries from the row.
                Ts.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID.ToString());
                int newCommID = 0;

                // The insert returns the new id through newCommID. Ts.CommID, passed by ref, is
                // what the following SQL uses.
                new VelneRo(Bp.LoginSQLConnStr).HSPR_Community_Base_Insert(ref Ts, out newCommID);

                int idx = Ts.CommID;
                // Copies customer types from Tb_Dictionary_CustomerType into the new project for
                // dictionary codes it does not have yet. For CommID 12 the base is the text 12
                // followed by eight zeros (1200000000). With no existing rows the new ids become
                // 1200000001, 1200000002, … in DictionaryCode order; otherwise they continue from
                // the current maximum.
                string sqlo = string.Format(@"insert into Tb_HSPR_CustType
                            select(select isnull(max(custtypeid), {0}) from Tb_HSPR_CustType where commid = {1}) + ROW_NUMBER() over(order by DictionaryCode) ,
                            {2},DictionaryCode,DictionaryName
                            from Tb_Dictionary_CustomerType where DictionaryCode not in (
                            select CustTypeSign from Tb_HSPR_CustType where commid = {3})", idx + "00000000", idx, idx, idx);
                //自动将最小值加1 防止主键重复
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlo).ToString();

                #region 宣传名

                string promotionNameNew = SqlSafe(row["PromotionName"]);
                string strSql = @"if exists(select ID from Tb_HSPR_CommunitySupplementInfo where CommID=" + Ts.CommID.ToString() + @")
                begin
                    update Tb_HSPR_CommunitySupplementInfo set PromotionName = '" + promotionNameNew + "' where CommID = " + Ts.CommID.ToString() + @"
                end
                else
                    begin
                        insert into Tb_HSPR_CommunitySupplementInfo(CommID,PromotionName)

                    values(" + Ts.CommID.ToString() + @",'" + promotionNameNew + @"')
                end";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

                #endregion

                // The project core-index row is inserted with newCommID, the value from the
                // insert's out parameter.
                InsertCoreIndexComm(row, newCommID.ToString());
            }

            //保存后重新查询数据，用于返回前台
            new VelneRo(Bp.LoginSQLConnStr).HSPR_Community_ChargesMode_InsUpdate(Ts.CommID, AppGlobal.StrToInt(row["ChargesMode"].ToString()));
            // Charges mode is always written for Ts.CommID. Parking name and URL are written
            // through HSPR_Community_ParkingMode_InsUpdate after it.
            if (row["ParkingName"].ToString() != null && row["ParkingURL"].ToString() != null)
            {
                new VelneRo(Bp.LoginSQLConnStr).HSPR_Community_ParkingMode_InsUpdate(Ts.CommID, row["ParkingName"].ToString(), row["ParkingURL"].ToString());
            }


            // The project is re-read by CommID, and that table's JSON is the success return.
            Ts.SQLEx = " AND CommID='" + Ts.CommID.ToString() + "'";
            DataTable Dst = new VelneRo(Bp.LoginSQLConnStr).HSPR_Community_Base_Filter(ref Ts);
            strReturn = JSONHelper.FromDataTable(Dst);
            return strReturn;
        }

        /// <summary>
        /// 添加项目核心指标
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="CommID"></param>
        private void InsertCoreIndexComm(DataRow Row, string CommID)
        {
            // The project row leaves OrganCode empty. The three rates come from AppGlobal.StrToDec
            // and are formatted into the SQL unquoted, as numbers.
            string sql2 = string.Format(@"insert into Tb_HSPR_CoreIndex(OrganCode,CommID,RecoveryRate,ChargeRate,ArrearsRecoveryRate) 
                                              values ('','{0}',{1},{2},{3})", SqlSafe(CommID), AppGlobal.StrToDec(Row["RecoveryRate"].ToString()), AppGlobal.StrToDec(Row["ChargeRate"].ToString()), AppGlobal.StrToDec(Row["ArrearsRecoveryRate"].ToString()));
            new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql2);
        }

        /// <summary>
        /// 添加组织核心指标
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="Organ"></param>
        private void InsertCoreIndexOrgan(DataRow Row, string Organ)
        {
            // The mirror of InsertCoreIndexComm for an organ: CommID is left empty, OrganCode and
            // CityCompany are quoted, and the rates are unquoted numbers.
            string sql2 = string.Format(@"insert into Tb_HSPR_CoreIndex(OrganCode,CommID,RecoveryRate,ChargeRate,ArrearsRecoveryRate,CityCompany) 
                                              values ('{0}','',{1},{2},{3},'{4}')", SqlSafe(Organ), AppGlobal.StrToDec(Row["RecoveryRate"].ToString()), AppGlobal.StrToDec(Row["ChargeRate"].ToString()), AppGlobal.StrToDec(Row["ArrearsRecoveryRate"].ToString()), SqlSafe(Row["CityCompany"]));
            new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql2);
        }

        /// <summary>
        /// 保存项目增值税设置
        /// </summary>
        private string SaveCommVat(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];
                Tb_HSPR_CommunityVATSetting model = new Tb_HSPR_CommunityVATSetting();
                Bll_Tb_HSPR_CommunityVATSetting bll = new Bll_Tb_HSPR_CommunityVATSetting();
                model = BaseModel<Tb_HSPR_CommunityVATSetting>.ToModel(Row);
                model.CommID = AppGlobal.StrToInt(Row["CommID"].ToString());
                // Upsert keyed by CommID: any existing setting for the project means Update with
                // the model mapped from the row, including its VATCode. With none, a new GUID
                // VATCode and VATType 1 are assigned before Add.
                var dataList = bll.GetModelList(" CommID = " + AppGlobal.StrToInt(Row["CommID"].ToString()));
                if (dataList.Count > 0)
                {
                    bll.Update(model);
                }
                else
                {
                    model.VATCode = Guid.NewGuid().ToString();
                    model.VATType = 1;
                    bll.Add(model);
                }
                return "true";
            }
            catch
            { return "false"; }
        }

        /// <summary>
        /// 获取组织树
        /// </summary>
        private string GetOrganTree(DataTable Data)
        {

            // Empty arguments ask Sys_Organ_GetAllNodes for the whole organ set. InPopedom is
            // carried as a node attribute beside the code and parent code.
            DataTable DataSetOrgan = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetAllNodes("", "");

            EasyUiTree treeOrgan = new EasyUiTree();
            string strResult = treeOrgan.GetTreeJsonByTable(DataSetOrgan, "OrganCode", "OrganName", "PrentOrganCode", "", "OrganCode,InPopedom,PrentOrganCode");
            return strResult;

        }

        /// <summary>
        /// 获取组织树(编辑)
        /// </summary>
        private string GetOrganTreeByOragan(DataTable Data)
        {
            DataRow row = Data.Rows[0];

            TbSysOrgan organ = new TbSysOrgan();
            // The filter model is passed with no SQLEx set, unlike GetOrganTreeByOrgan, so no
            // organ restriction is added here.
            DataTable DataSetOrgan = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_Base_Filter(ref organ);

            EasyUiTree treeOrgan = new EasyUiTree();
            string strResult = treeOrgan.GetTreeJsonByTable(DataSetOrgan, "OrganCode", "OrganName", "PrentOrganCode", "", "OrganCode,PrentOrganCode");
            return strResult;
        }
        /// <summary>
        /// 获取组织结构Tree
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetOrganTree_New(DataTable Data)
        {
            // Inputs come from the HTTP request, not Data. A missing index converts to 0, while a
            // missing BuildSNum, CommID or FloorSum throws NullReferenceException at ToString.
            int index = Convert.ToInt32(HttpContext.Current.Request["index"]);//组织层次
            string organ = Bp.LoginOrganCorp;
            string BuildSNum = HttpContext.Current.Request["BuildSNum"].ToString();
            string CommID = HttpContext.Current.Request["CommID"].ToString();
            string FloorSum = HttpContext.Current.Request["FloorSum"].ToString();

            DataTable DataSetOrgan = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetAllNodes_New("", organ, index, BuildSNum, CommID, FloorSum);
            // Selects rows whose PrentOrganCode is NULL or empty, i.e. top-level nodes. Their
            // count is passed to GetTreeJsonByTable_New.
            string strWhere1 = string.Format("ISNULL({0},'')='{1}'", "PrentOrganCode", "");
            DataRow[] trrows = DataSetOrgan.Select(strWhere1);
            EasyUiTree treeOrgan = new EasyUiTree();
            // Level 5 adds RoomID to the attributes carried on each node; every other level uses
            // the list without it.
            string columnsName = index == 5 ? "TrueCode,InPopedom,IsClick,HasComm,OrderCode,BuildSNum,InPopedom,indexselect,FloorSNum,RoomID" : "TrueCode,InPopedom,IsClick,HasComm,OrderCode,BuildSNum,InPopedom,indexselect,FloorSNum";
            string strResult = treeOrgan.GetTreeJsonByTable_New(DataSetOrgan, trrows.Length, "OrganCode", "OrganName", "PrentOrganCode", "", columnsName);
            return strResult;
        }

        /// <summary>
        /// 通过组织编码获取组织名称
        /// </summary>
        private string GetOrgan(DataTable Data)
        {
            // Looks through the entry nodes of Bp.LoginUserCode and Bp.LoginOrganCode. The first
            // row whose RoleOrgan equals the requested OrganCode supplies the name, and no match
            // gives "".
            string organCode = HttpContext.Current.Request["OrganCode"].ToString();
            DataTable DataSetOrgan = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode.ToString(), Bp.LoginOrganCode);
            foreach (DataRow row in DataSetOrgan.Rows)
            {
                if (row["RoleOrgan"].ToString() == organCode)
                    return row["OrganName"].ToString();
            }
            return "";
        }

        private string NoAuthorityOrganOrCommNode(DataTable dt)
        {
            // The parent code is the organ code minus its last two characters: "010203" has parent
            // "0102", and a two-character code gets NULL, turned into ''. Type '0' marks organ
            // nodes.
            string SqlCommand = "SELECT OrganCode id, ISNULL(CASE WHEN LEN(OrganCode) = 2 THEN NULL ELSE SUBSTRING(OrganCode, 1, LEN(OrganCode) - 2) END, '') AS PrentOrganCode, OrganName text, '0' type FROM Tb_Sys_Organ  WHERE IsDelete=0 ";

            string hasComm = "";

            // With Comm = "1", every non-deleted project is appended as a type '1' node. It hangs
            // under its OrganCode, and its id is CommID cast to text so both parts of the union
            // share one id column.
            if (dt.Columns.Contains("Comm") && dt.Rows[0]["Comm"].ToString() == "1")//添加项目节点
            {
                string where = "";
                // A non-empty OrganCode limits the organ part of the union to codes matching that
                // pattern. The same value is passed to the tree builder as its fourth argument.
                if (dt.Columns.Contains("OrganCode") && !string.IsNullOrWhiteSpace(dt.Rows[0]["OrganCode"].ToString()))
                {
                    where = " AND OrganCode LIKE '" + SqlSafe(dt.Rows[0]["OrganCode"]) + "'";
                    hasComm = dt.Rows[0]["OrganCode"].ToString();
                }
                SqlCommand = "SELECT OrganCode id, ISNULL(CASE WHEN LEN(OrganCode) = 2 THEN NULL ELSE SUBSTRING(OrganCode, 1, LEN(OrganCode) - 2) END, '') AS PrentOrganCode, OrganName text, '0' type FROM Tb_Sys_Organ  WHERE IsDelete=0 " + where + " union all SELECT CAST(CommID AS VARCHAR(36)) id, OrganCode PrentOrganCode, CommName text, '1' type FROM Tb_HSPR_Community  WHERE IsDelete=0 ";
            }

            dt = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(SqlCommand).Tables[0];
            // The query result replaces the input table; the tree is built on id, text and
            // PrentOrganCode, and type is carried on each node.
            string strReturn = new EasyUiTree().GetTreeJsonByTable(dt, "id", "text", "PrentOrganCode", hasComm, "type");
            return strReturn;
        }
    }
}
