/*
 * Serves dashboard data for a desktop page. Operate maps an operation code to one private builder,
 * and that builder returns a string. Most builders read parameters from the first row of the
 * supplied table, query the reporting connection and reshape the result. The ranking builders
 * number rows of Tb_DeskTop_经营主题 by a rate column and emit EasyUI JSON; the _new variants also
 * rank Tb_DeskTop_经营主题_old and attach each entity's rank change. Most queries share one login
 * scope: the bloc organization code sees organization summary rows (CommID = -1), and any other
 * login sees rows under its own organization. Other builders return a per-city amount list, a
 * payment-method summary, daily collected amounts and the hours left until midnight.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TWTools;

namespace Libraries
{
    public class DeskTopManagement : PubInfo
    {
        /// <summary>
        /// Entry point overriding PubInfo. It dispatches on OpType to one builder and returns its
        /// string, and an unrecognised OpType returns an empty string. Data must hold at least one
        /// row even for operations that ignore it, because Rows[0] is read before the switch.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "sflph":
                    result = sflph(Data);
                    break;
                case "zjlph":
                    result = zjlph(Data);
                    break;
                case "skfshz":
                    result = skfshz(Data);
                    break;
                case "GetTimsSpan":
                    result = GetTimsSpan();
                    break;
                case "LoadDataBrxz":
                    result = LoadDataBrxz();
                    break;
                    case "sflph_new":
                    result = sflph_new(Data);
                    break;
                case "zjlph_new":
                    result = zjlph_new(Data);
                    break;
                // The "qysfxx" code is routed to LoadMapqyje, the per-city amount list.
                case "qysfxx":
                    result = LoadMapqyje(Data);
                    break;
            }
            return result;
        }
        //距离凌晨还有多长时间（小时）
        private string GetTimsSpan()
        {
            // Returns the whole hours between now and the coming midnight as a two-digit string;
            // any exception is swallowed and null is returned.
            string result = null;
            try
            {
                // Midnight at the start of tomorrow, built from tomorrow's year, month and day.
                DateTime d1       = AppGlobal.CheckDateTime(DateTime.Now.AddDays(1).Year, DateTime.Now.AddDays(1).Month, DateTime.Now.AddDays(1).Day,0,0,0);
                DateTime d2     = DateTime.Now;
                TimeSpan p2     = new TimeSpan(d1.Ticks);
                TimeSpan p1     = new TimeSpan(d2.Ticks);
                // Duration makes the difference positive whichever way round the subtraction goes.
                // At 21:30:00 the span is 2:30:00; at 09:15:00 it is 14:45:00.
                TimeSpan p      = p1.Subtract(p2).Duration();          //时间差
                string h = p.Hours.ToString();    //小时差
                string s = p.Minutes.ToString();     //分钟差
                string ss = p.Seconds.ToString();     //秒差

                // Pads single-digit values with a leading zero, so 2 becomes "02" while 14 stays
                // "14".
                if (p.Hours < 10)
                {
                    h   = "0" + p.Hours.ToString();    //小时差
                }
                if (p.Minutes < 10)
                {
                    s   = "0" + p.Minutes.ToString();  //分钟差
                }
                if (p.Seconds < 10)
                {
                    ss  = "0" + p.Seconds.ToString();  //秒差
                }
                // Only the hour part is returned, so 21:30 yields "02" and 09:15 yields "14".
                // TimeSpan.Hours is the hour component, not the total, so a span of exactly 24
                // hours would give "00".
                result = h;

            }
            catch
            {

            }
            return result;
        }
        /// <summary>
        /// Ranks entities by the composite collection rate (本年综合收费率2, highest first). It returns up
        /// to five of them, within the StartSort..EndSort rank window, as EasyUI JSON.
        /// </summary>
        private string sflph(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            String StartSort;
            string EndSort = "0";
            StartSort = dr["StartSort"].ToString();
            EndSort = dr["EndSort"].ToString();

            // ROW_NUMBER assigns ranks over the whole scoped set inside the subquery, so the
            // numbers stay global after the outer window and name filters narrow the rows.
            string strsql = "select top 5 * from (SELECT  ROW_NUMBER() OVER(ORDER BY 本年综合收费率2 desc) AS ROWINDEX, * FROM Tb_DeskTop_经营主题 where 1>0 ";

            // Non-bloc logins see rows other than CommID -1 whose OrganCode starts with their own
            // code. The bloc login sees organization summary rows (CommID = -1), excluding
            // OrganCode '01'.
            if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)
            {
                strsql = strsql + " and OrganCode like '" + Bp.LoginOrganCode + "%' and CommID <> -1 ";
            }
            else
            {
                strsql += " and OrganCode <> '01' and CommID = -1 ";
            }
            // Keeps ranks from StartSort to EndSort inclusive. With 6 and 10 the page gets ranks 6
            // to 10, and top 5 caps the count even when the window is wider.
            strsql = strsql + " ) as a where a.ROWINDEX between " + AppGlobal.StrToInt(StartSort) + " and " + AppGlobal.StrToInt(EndSort) + "  ";

            // The name filter runs after numbering, so a name search returns that entity with its
            // overall rank rather than rank 1. Single quotes are doubled so the search text stays
            // inside the SQL string literal.
            if (dr["OrganName"].ToString() != "")
            {
                strsql = strsql + " and a.OrganName like '%" + dr["OrganName"].ToString().Replace("'", "''") + "%'";
            }

            DataTable dtpmck = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(strsql)).Tables[0];


            // Output columns use short keys read by the page; each output row copies one ranked
            // entity.
            DataTable dtsource = new DataTable();
            dtsource.Columns.Add("xh", typeof(string));       //序号
            dtsource.Columns.Add("qymc", typeof(string));        //企业名称
            dtsource.Columns.Add("qylztx", typeof(string));      //领珠头像    
            dtsource.Columns.Add("zhsfl", typeof(string));       //综合收费率   
            dtsource.Columns.Add("yslsfl", typeof(string));      //已收路收费率  
            dtsource.Columns.Add("yswssfl", typeof(string));     //应收未收收费率  
            dtsource.Columns.Add("kzsfl", typeof(string));       //空置收费率  

            foreach (DataRow d in dtpmck.Rows)

            {

                DataRow tr = dtsource.NewRow();


                // The display name is the organization name for the bloc login and the community
                // name otherwise, matching the kind of row the scope selected.
                if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    tr["qymc"] = d["OrganName"].ToString();
                }
                else
                {
                    tr["qymc"] = d["CommName"].ToString();
                }

                tr["xh"] = d["ROWINDEX"].ToString();
                tr["qylztx"] = d["OrganManagePhoto"].ToString();
                tr["zhsfl"] = d["本年综合收费率2"].ToString();
                tr["yslsfl"] = d["本年已收收费率"].ToString();
                tr["yswssfl"] = d["本年应收未收收费率"].ToString();
                tr["kzsfl"] = d["本年空置收费率"].ToString();
                dtsource.Rows.Add(tr);

            }
            return JSONHelper.DataTableToEasyUiJson(dtsource);
        }
        //已收费各省市的金额
        private string LoadMapqyje(DataTable Data)
        {
            // Sums the accumulated recovery amount (本年累计追缴金额) per organization over rows with
            // commid other than -1, paired with a city name. Unlike the rankings, this query is
            // not narrowed by the login.
            DataRow dr = Data.Rows[0];


            // Resolves the name of another database holding Tb_HSPR_Community, used as a
            // cross-database prefix in the query below.
            string dbname = ELBELIA.DBUtility.PubConstant.GetDbServerName("1853");


            // The city is taken from one community of the same organization, with every 市
            // character removed from it.
            string sql = "select OrganName,REPLACE((select top 1 city from  "+ dbname + ".dbo.Tb_HSPR_Community comm  where comm.OrganCode=j.OrganCode ),'市','')  as city ,sum(本年累计追缴金额) as je from Tb_DeskTop_经营主题 j\r\n" +
                        " where commid<> -1\r\n" +
                        " group by OrganCode,OrganName ";
            DataTable dtorgan = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(sql)).Tables[0];

            DataTable dtsource = new DataTable();
            // Each output row is one organization: name holds the city, value the summed amount
            // and organname the organization.
            dtsource.Columns.Add("name", typeof(string));
            dtsource.Columns.Add("value", typeof(string));
            dtsource.Columns.Add("organname", typeof(string));

            foreach (DataRow dr2 in dtorgan.Rows)
            {
                DataRow tr = dtsource.NewRow();
                tr["name"] = dr2["city"].ToString();
                tr["value"] = dr2["je"].ToString();
                tr["organname"] = dr2["organname"].ToString();
                dtsource.Rows.Add(tr);
            }



            // Uses JSONHelper.FromDataTable rather than the EasyUI format the rankings return.
            return JSONHelper.FromDataTable(dtsource);
        }
        /// <summary>
        /// Same scope, rank window, name filter and five-row cap as sflph, but ranks by the
        /// accumulated recovery rate (本年累计追缴率).
        /// </summary>
        private string zjlph(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            String StartSort;
            string EndSort = "0";
            StartSort = dr["StartSort"].ToString();
            EndSort = dr["EndSort"].ToString();

            string strsql = "select  top 5  * from (SELECT  ROW_NUMBER() OVER(ORDER BY 本年累计追缴率 desc) AS ROWINDEX, * FROM Tb_DeskTop_经营主题 where 1>0 ";


            if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)
            {
                strsql = strsql + " and OrganCode like '" + Bp.LoginOrganCode + "%' and CommID <> -1 ";
            }
            else
            {
                strsql += " and OrganCode <> '01' and CommID = -1 ";
            }



            strsql = strsql + " ) as a where a.ROWINDEX between " + AppGlobal.StrToInt(StartSort) + " and " + AppGlobal.StrToInt(EndSort) + "  ";

            if (dr["OrganName"].ToString() != "")
            {
                strsql = strsql + " and a.OrganName like '%" + dr["OrganName"].ToString().Replace("'", "''") + "%'";
            }

            DataTable dtpmck = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(strsql)).Tables[0];


            DataTable dtsource = new DataTable();
            dtsource.Columns.Add("xh", typeof(string));       //序号
            dtsource.Columns.Add("qymc", typeof(string));        //企业名称
            dtsource.Columns.Add("qylztx", typeof(string));      //领珠头像    
            dtsource.Columns.Add("zhsfl", typeof(string));       //综合收费率   
            dtsource.Columns.Add("yslsfl", typeof(string));      //已收路收费率  
            dtsource.Columns.Add("yswssfl", typeof(string));     //应收未收收费率  
            dtsource.Columns.Add("kzsfl", typeof(string));       //空置收费率  

            foreach (DataRow d in dtpmck.Rows)
            {

                DataRow tr = dtsource.NewRow();


                if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    tr["qymc"] = d["OrganName"].ToString();
                }
                else
                {
                    tr["qymc"] = d["CommName"].ToString();
                }

                tr["xh"] = d["ROWINDEX"].ToString();
                tr["qylztx"] = d["OrganManagePhoto"].ToString();
                // The output keys match sflph but carry the recovery rates here, so one page
                // layout can render either ranking.
                tr["zhsfl"] = d["本年累计追缴率"].ToString();
                tr["yslsfl"] = d["本年累计追缴已收追缴率"].ToString();
                tr["yswssfl"] = d["本年累计追缴应收未收追缴率"].ToString();
                tr["kzsfl"] = d["本年累计追缴空置追缴率"].ToString();
                dtsource.Rows.Add(tr);


            }

            return JSONHelper.DataTableToEasyUiJson(dtsource);
        }
        /// <summary>
        /// Summarises payment methods for every scoped row of Tb_DeskTop_经营主题_收款方式 into a single
        /// output row; no ranking or rank window is applied.
        /// </summary>
        private string skfshz(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            String StartSort;
            string EndSort = "0";
            StartSort = dr["StartSort"].ToString();
            EndSort = dr["EndSort"].ToString();

            string strsql = "select * from Tb_DeskTop_经营主题_收款方式 where 1>0 ";

            // Same login scope as the rankings: rows under the login's organization prefix, or
            // organization summary rows for the bloc login.
            if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)
            {
                strsql = strsql + " and OrganCode like '" + Bp.LoginOrganCode + "%' and CommID <> -1 ";

            }
            else
            {
                strsql += " and OrganCode <> '01' and CommID = -1 ";

            }



            DataTable dtpmck = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(strsql)).Tables[0];


            DataTable dtsource = new DataTable();
            dtsource.Columns.Add("CommNames", typeof(string));       //名称
            dtsource.Columns.Add("xj", typeof(string));        //现金
            dtsource.Columns.Add("fcdf", typeof(string));      //房产代付
            dtsource.Columns.Add("yjcd", typeof(string));       //预交冲抵
            dtsource.Columns.Add("sk", typeof(string));      //刷卡
            dtsource.Columns.Add("jm", typeof(string));     //减免

            string CommNames = "";
            string xj = "";
            string fcdf = "";
            string yjcd = "";
            string sk = "";
            string jm = "";

            // Each field is built as a comma-prefixed list in row order, so two rows with 现金 100
            // and 200 give xj ",100,200". The leading comma is present whenever rows exist, and
            // every field stays empty when none do.
            foreach (DataRow d in dtpmck.Rows)
            {
                if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    CommNames = CommNames + "," + d["OrganName"].ToString();
                }
                else
                {
                    CommNames = CommNames + "," + d["CommName"].ToString();
                }
                xj = xj + "," + d["现金"].ToString();
                fcdf = fcdf + "," + d["房产代付"].ToString();
                yjcd = yjcd + "," + d["预交冲抵"].ToString();
                sk = sk + "," + d["刷卡"].ToString();
                jm = jm + "," + d["减免"].ToString();
            }

            // All lists go into one row, so position n in CommNames lines up with position n in
            // each amount list.
            DataRow tr = dtsource.NewRow();

            tr["CommNames"] = CommNames;
            tr["xj"] = xj;
            tr["fcdf"] = fcdf;
            tr["yjcd"] = yjcd;
            tr["sk"] = sk;
            tr["jm"] = jm;

            dtsource.Rows.Add(tr);



            return JSONHelper.DataTableToEasyUiJson(dtsource);
        }

        /// <summary>
        /// Returns three amounts as "a万元,b万元,c万元". They are today's amount on cost items whose code
        /// starts with 0001, yesterday's amount on fees in the prior-years arrears table, and
        /// yesterday's amount on a fixed set of cost item IDs.
        /// </summary>
        private string LoadDataBrxz()
        {
            // Sums -DealAmount over receipts, offsets, waivers and their reversals for one
            // calendar day, 0:00:00 to 23:59:59 by this process's clock. Cost items come from the
            // corp database named by GetDBName for the login's corp.
            string strsql = "select sum(-DealAmount) as DealAmount from View_HSPR_FeesSerial_Static A with(nolock) where DealDate between '" + System.DateTime.Now.ToString("yyyy-MM-dd 0:00:00") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'  and(A.BussType = '实收' or BussType = '撤销实收' or BussType = '冲抵' or BussType = '撤销冲抵' or BussType = '减免' or BussType = '撤销减免')  and CorpCostID in(select CorpCostID from " + AppGlobal.GetDBName(Bp.LoginCorpID) + "..tb_hspr_corpcostitem where isdelete = 0 and costcode like '0001%' ) ";

            // Same business types over the whole of yesterday, restricted to fees whose FeesID
            // appears in Tb_DeskTop_经营主题_往年欠费明细.
            string strsql2 = "select sum(-DealAmount) as DealAmount from View_HSPR_FeesSerial_Static A with(nolock) where DealDate between '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 0:00:00") + "' and '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59") + "'  and(A.BussType = '实收' or BussType = '撤销实收' or BussType = '冲抵' or BussType = '撤销冲抵' or BussType = '减免' or BussType = '撤销减免')  and FeesID in (select FeesID  from Tb_DeskTop_经营主题_往年欠费明细) ";

            // Same business types over yesterday, restricted to the listed CorpCostID values.
            string strsql3 = "select sum(-DealAmount) as DealAmount from View_HSPR_FeesSerial_Static A with(nolock) where DealDate between '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 0:00:00") + "' and '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59") + "'  and(A.BussType = '实收' or BussType = '撤销实收' or BussType = '冲抵' or BussType = '撤销冲抵' or BussType = '减免' or BussType = '撤销减免')  and CorpCostID in(100000299,100000405,100000410,100000418,100000487,100000489)";

            // The bloc login gets no extra filter and sums across all communities; other logins
            // are narrowed by one of the two rules below, applied equally to all three queries.
            if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)
            {
                // With a positive LoginCommID the sums cover that single community.
                if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
                {
                    strsql = strsql + " and CommID = " + Bp.LoginCommID;

                    strsql2 = strsql2 + " and CommID = " + Bp.LoginCommID;
                    strsql3 = strsql3 + " and CommID = " + Bp.LoginCommID;
                }
                else
                {
                    // Without a community the sums cover every community whose OrganCode equals
                    // the login code exactly, looked up in the database named by GetDbServerName.
                    string dbname = ELBELIA.DBUtility.PubConstant.GetDbServerName("1853");

                    strsql = strsql + " and CommID in (select CommID from " + dbname + "..Tb_HSPR_Community where OrganCode = '" + Bp.LoginOrganCode + "') ";
                    strsql2 = strsql2 + " and CommID in (select CommID from " + dbname + "..Tb_HSPR_Community where OrganCode = '" + Bp.LoginOrganCode + "') ";
                    strsql3 = strsql3 + " and CommID in (select CommID from " + dbname + "..Tb_HSPR_Community where OrganCode = '" + Bp.LoginOrganCode + "') ";
                }
            }



            string rs = "0,0,0";

            DataTable dtpmck = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(strsql)).Tables[0];

            // A SUM without GROUP BY returns one row even when nothing matched, holding NULL.
            // DBNull.ToString() gives an empty string, and that is what StrToDec then receives.
            if (dtpmck.Rows.Count > 0)
            {
                // ConverJe divides by 10000 with two decimals, so a sum of 123456.78 produces
                // "12.35万元".
                rs = string.Format("{0:N2}", ConverJe(AppGlobal.StrToDec(dtpmck.Rows[0]["DealAmount"].ToString()))) + "万元";
            }
            else
            {
                rs = "0万元";
            }


            // Yesterday's arrears-related amount is appended after a comma as the second value.
            DataTable dtpmck2 = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(strsql2)).Tables[0];


            if (dtpmck.Rows.Count > 0)
            {
                rs = rs + "," + string.Format("{0:N2}", ConverJe(AppGlobal.StrToDec(dtpmck2.Rows[0]["DealAmount"].ToString()))) + "万元";
            }
            else
            {
                rs = "0万元,0万元";
            }

            // Yesterday's amount for the fixed cost items is appended as the third value.
            DataTable dtpmck3 = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(strsql3)).Tables[0];

            if (dtpmck.Rows.Count > 0)
            {
                rs = rs + "," + string.Format("{0:N2}", ConverJe(AppGlobal.StrToDec(dtpmck3.Rows[0]["DealAmount"].ToString()))) + "万元";
            }
            else
            {
                rs = "0万元,0万元,0万元";
            }
            return rs;

        }
        /// <summary>
        /// Divides by 10000 and rounds to two places with Math.Round's default banker's rounding.
        /// So 123456.78 gives 12.35, while 123450 (12.345) gives 12.34.
        /// </summary>
        private string ConverJe(decimal je)
        {
            return Math.Round((je / 10000), 2).ToString();
        }
        /// <summary>
        /// Ranks like sflph, then compares against the same ranking computed from
        /// Tb_DeskTop_经营主题_old. It reports each entity's rank change in pmqk and its accumulated
        /// recovery amount in sj.
        /// </summary>
        private string sflph_new(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            String StartSort;
            string EndSort = "0";
            StartSort = dr["StartSort"].ToString();
            EndSort = dr["EndSort"].ToString();

            // Only positive rates are ranked. The old-table query has no top clause, so every old
            // rank is available for lookup.
            string strsql = "select top 5 * from (SELECT  ROW_NUMBER() OVER(ORDER BY 本年综合收费率2  desc) AS ROWINDEX, * FROM Tb_DeskTop_经营主题 where 本年综合收费率2>0 ";

            string strsql2 = "select   * from (SELECT  ROW_NUMBER() OVER(ORDER BY 本年综合收费率2 desc ) AS ROWINDEX, * FROM Tb_DeskTop_经营主题_old where 本年综合收费率2>0 ";
            // With Sort "asc" the numbering inside stays highest-first; the reversal comes from
            // the outer order clause added further down.
            if (dr["Sort"].ToString() == "asc")
            {
                strsql = "select top 5 * from (SELECT  ROW_NUMBER() OVER(ORDER BY 本年综合收费率2 desc) AS ROWINDEX, * FROM Tb_DeskTop_经营主题 where 本年综合收费率2>0 ";
                strsql2 = "select   * from (SELECT  ROW_NUMBER() OVER(ORDER BY 本年综合收费率2 desc) AS ROWINDEX, * FROM Tb_DeskTop_经营主题_old where 本年综合收费率2>0 ";

            }



            // Unlike sflph, a non-bloc login matches OrganCode exactly rather than by prefix. Both
            // queries get the same scope, so old and new ranks are numbered over comparable sets.
            if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)
            {
                strsql = strsql + " and OrganCode = '" + Bp.LoginOrganCode + "' and CommID <> -1 ";
                strsql2 = strsql2 + " and OrganCode = '" + Bp.LoginOrganCode + "' and CommID <> -1 ";
            }
            else
            {
                strsql += " and OrganCode <> '01' and CommID = -1 ";
                strsql2 += " and OrganCode <> '01' and CommID = -1 ";
            }
            strsql += " ) as a where 1>0    ";
            strsql2 += " ) as a where 1>0  ";


            // The name filter is added to both queries after numbering, so it renumbers neither
            // ranking.
            if (dr["OrganName"].ToString() != "")
            {
                strsql = strsql + " and a.OrganName like '%" + dr["OrganName"].ToString().Replace("'", "''") + "%'";
                strsql2 = strsql2 + " and a.OrganName like '%" + dr["OrganName"].ToString().Replace("'", "''") + "%'";
            }
            // Ordering the outer result by ROWINDEX descending makes top 5 pick the five highest
            // rank numbers, the lowest positive rates, bottom first. With 20 ranked rows that is
            // ranks 20 down to 16.
            if (dr["Sort"].ToString() == "asc")
            {
                strsql += "order by ROWINDEX desc";
                strsql2 += "order by ROWINDEX desc";

            }

            DataTable dtpmck = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(strsql)).Tables[0];

            // The whole old ranking is loaded into memory for the per-row lookups below.
            DataTable ds2 = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(strsql2)).Tables[0];


            DataTable dtsource = new DataTable();
            dtsource.Columns.Add("xh", typeof(string));       //序号
            dtsource.Columns.Add("qymc", typeof(string));        //企业名称
            dtsource.Columns.Add("qylztx", typeof(string));      //领珠头像    
            dtsource.Columns.Add("zhsfl", typeof(string));       //综合收费率   
            dtsource.Columns.Add("yslsfl", typeof(string));      //已收路收费率  
            dtsource.Columns.Add("yswssfl", typeof(string));     //应收未收收费率  
            dtsource.Columns.Add("kzsfl", typeof(string));       //空置收费率  
            dtsource.Columns.Add("pmqk", typeof(string));       //排名情况
            dtsource.Columns.Add("sj", typeof(string));       //累计追缴金额
            foreach (DataRow d in dtpmck.Rows)

            {

                DataRow tr = dtsource.NewRow();



                // The old rank is looked up by organcode for organization rows and by commid for
                // community rows, the key that identifies the entity in both tables.
                DataRow[] drr = null;
                if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    tr["qymc"] = d["OrganName"].ToString();
                    drr = ds2.Select(" organcode='" + d["organcode"].ToString() + "'  ");

                }
                else
                {
                    tr["qymc"] = d["CommName"].ToString();

                    drr = ds2.Select(" commid='" + d["commid"].ToString() + "'  ");


                }


                

                tr["xh"] = d["ROWINDEX"].ToString();
                tr["qylztx"] = d["OrganManagePhoto"].ToString();
                tr["zhsfl"] = d["本年综合收费率2"].ToString();
                tr["yslsfl"] = d["本年已收收费率"].ToString();
                tr["yswssfl"] = d["本年应收未收收费率"].ToString();
                tr["kzsfl"] = d["本年空置收费率"].ToString();

                // With no matching old row the old rank stays 0; if several rows match, the first
                // one returned by Select is used.
                int oldRank = 0;
                if (drr.Length > 0)
                {
                   oldRank = AppGlobal.StrToInt(drr[0]["ROWINDEX"].ToString());
                }
              
                // pmqk is current rank minus old rank, so a negative value means the entity moved
                // up: rank 3 now and 5 before gives -2. An entity absent from the old table gets
                // its current rank, e.g. 3.
                tr["pmqk"] = AppGlobal.StrToInt(d["ROWINDEX"].ToString()) - oldRank;

                // sj carries the accumulated recovery amount, a column that sflph does not output.
                tr["sj"] = d["本年累计追缴金额"].ToString();
                dtsource.Rows.Add(tr);

            }
            return JSONHelper.DataTableToEasyUiJson(dtsource);
        }
        /// <summary>
        /// Recovery-rate counterpart of sflph_new. It ranks by 本年累计追缴率 in both tables with the same
        /// scope, name filter, asc handling and rank-change calculation, but without the sj column.
        /// </summary>
        private string zjlph_new(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            String StartSort;
            string EndSort = "0";
            StartSort = dr["StartSort"].ToString();
            EndSort = dr["EndSort"].ToString();

            // Rows with a zero or negative recovery rate are left out of both rankings, so they
            // get no rank and never appear in the list.
            string strsql = "select  top 5  * from (SELECT  ROW_NUMBER() OVER(ORDER BY 本年累计追缴率 desc) AS ROWINDEX, * FROM Tb_DeskTop_经营主题 where  本年累计追缴率>0 ";

            string strsql2 = "select   * from (SELECT  ROW_NUMBER() OVER(ORDER BY 本年累计追缴率 desc ) AS ROWINDEX, * FROM Tb_DeskTop_经营主题_old where  本年累计追缴率>0 ";

            if (dr["Sort"].ToString() == "asc")
            {
                strsql = "select top 5 * from (SELECT  ROW_NUMBER() OVER(ORDER BY 本年累计追缴率 desc) AS ROWINDEX, * FROM Tb_DeskTop_经营主题 where 本年累计追缴率>0 ";
                strsql2 = "select   * from (SELECT  ROW_NUMBER() OVER(ORDER BY 本年累计追缴率 desc) AS ROWINDEX, * FROM Tb_DeskTop_经营主题_old where 本年累计追缴率>0 ";

            }


            if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)
            {
                strsql = strsql + " and OrganCode = '" + Bp.LoginOrganCode + "' and CommID <> -1 ";
                strsql2 = strsql2 + " and OrganCode = '" + Bp.LoginOrganCode + "' and CommID <> -1 ";
            }
            else
            {
                strsql += " and OrganCode <> '01' and CommID = -1 ";
                strsql2 += " and OrganCode <> '01' and CommID = -1 ";
            }

            strsql += " ) as a where 1>0    ";
            strsql2 += " ) as a where 1>0  ";

            if (dr["OrganName"].ToString() != "")
            {
                strsql = strsql + " and a.OrganName like '%" + dr["OrganName"].ToString().Replace("'", "''") + "%'";
                strsql2 = strsql2 + " and a.OrganName like '%" + dr["OrganName"].ToString().Replace("'", "''") + "%'";
            }

            if (dr["Sort"].ToString() == "asc")
            {
                strsql += "order by ROWINDEX desc";
                strsql2 += "order by ROWINDEX desc";

            }


            DataTable dtpmck = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(strsql)).Tables[0];

            DataTable dtpmck2 = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(strsql2)).Tables[0];


            DataTable dtsource = new DataTable();
            dtsource.Columns.Add("xh", typeof(string));       //序号
            dtsource.Columns.Add("qymc", typeof(string));        //企业名称
            dtsource.Columns.Add("qylztx", typeof(string));      //领珠头像    
            dtsource.Columns.Add("zhsfl", typeof(string));       //综合收费率   
            dtsource.Columns.Add("yslsfl", typeof(string));      //已收路收费率  
            dtsource.Columns.Add("yswssfl", typeof(string));     //应收未收收费率  
            dtsource.Columns.Add("kzsfl", typeof(string));       //空置收费率  

            dtsource.Columns.Add("pmqk", typeof(string));       //排名情况

            foreach (DataRow d in dtpmck.Rows)

            {

                DataRow tr = dtsource.NewRow();

                // Matching keys mirror sflph_new: organcode for the bloc login, commid otherwise.
                DataRow[] drr = null;
                if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    tr["qymc"] = d["OrganName"].ToString();

                    drr = dtpmck2.Select(" organcode='" + d["organcode"].ToString() + "'  ");
                }
                else
                {
                    tr["qymc"] = d["CommName"].ToString();
                    drr = dtpmck2.Select(" commid='" + d["commid"].ToString() + "'  ");

                }



                tr["xh"] = d["ROWINDEX"].ToString();
                tr["qylztx"] = d["OrganManagePhoto"].ToString();
                tr["zhsfl"] = d["本年累计追缴率"].ToString();
                tr["yslsfl"] = d["本年累计追缴已收追缴率"].ToString();
                tr["yswssfl"] = d["本年累计追缴应收未收追缴率"].ToString();
                tr["kzsfl"] = d["本年累计追缴空置追缴率"].ToString();

                int oldRank = 0;
                if (drr.Length > 0)
                {
                    oldRank = AppGlobal.StrToInt(drr[0]["ROWINDEX"].ToString());
                }

                // Same rank difference as sflph_new: current rank minus old rank, or the current
                // rank itself when the old table has no match.
                tr["pmqk"] = AppGlobal.StrToInt(d["ROWINDEX"].ToString()) - oldRank;
                dtsource.Rows.Add(tr);


            }

            // Same EasyUI output as the other rankings, with the recovery rates under the sflph
            // keys.
            return JSONHelper.DataTableToEasyUiJson(dtsource);
        }

    }
}
