/*
 * Builds dashboard figures from the Tb_DeskTop_Resource report tables and returns them as JSON
 * strings. Operate picks one loader by the OpType string. Each loader writes a T-SQL query, runs
 * it through a new DbHelperSQLP on Bp.LoginSQLRpConnStr and serializes the DataSet with
 * JSONHelper.FromDataSet. Most loaders narrow the query by comparing Bp.LoginOrganCode with
 * TypeRule.GardaLio.BlocCode and by testing Bp.LoginCommID, though the order of tests and the
 * filters differ between loaders. Some loaders reshape the result first, either packing column
 * values into comma lists on the first row or adding bucket-index columns; LoadDataJgqk also calls
 * LoadDataZZSShow to get its owner-count scale.
 */
using ELBELIA.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Libraries
{

    /// <summary>
    /// Operate is the single entry point. Every loader takes its connection string from
    /// Bp.LoginSQLRpConnStr, and LoadDatayuanbing is the only loader that reads a value out of the
    /// Data argument.
    /// </summary>
    public class DesktopResourceReport : PubInfo
    {
        /// <summary>
        /// Data must hold at least one row, because Rows[0] is read before the switch and throws
        /// IndexOutOfRangeException on an empty table.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {

            // When OpType matches no case, Operate returns this starting string unchanged instead
            // of JSON.
            string sql = " where 1=1 ";
            EasyUiTree _TreeObj = new EasyUiTree();
            DataSet ds = new DataSet();
            //Data 只有一行
            DataRow dr = Data.Rows[0];

            System.Text.StringBuilder strWhere = new System.Text.StringBuilder();


            // The switch compares OpType case-sensitively, and each case replaces sql with the
            // JSON its loader returns.
            switch (OpType)
            {

                case "LoadData":
                    sql = LoadData(Data);
                    break;
                case "LoadDataSsXm":
                    sql = LoadDataSsXm(Data);
                    break;
                case "LoadDatamj":
                    sql = LoadDatamj(Data);
                    break;
                case "LoadDataQymj":
                    sql = LoadDataQymj(Data);
                    break;
                case "LoadDatamjlist":
                    sql = LoadDatamjlist(Data);
                    break;
                case "LoadDataAllmj":
                    sql = LoadDataAllmj(Data);
                    break;
                case "LoadDatayuanbing":
                    sql = LoadDatayuanbing(Data);
                    break;
                case "LoadDataJgqk":
                    sql = LoadDataJgqk(Data);
                    break;
                case "LoadDataZZS":
                    sql = LoadDataZZS(Data);
                    break;
                case "LoadDataSdt":
                    sql = LoadDataSdt(Data);
                    break;
                case "LoadDataXMS":
                    sql = LoadDataXMS(Data);
                    break;
            }

            return sql;
        }

        /// <summary>
        /// 初始加载数据信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            // This scope filter is shared by the Tb_DeskTop_Resource queries below: the base
            // totals, dt3 and dt4. The BlocCode test comes first, so a BlocCode login gets no
            // filter even when LoginCommID is set. A CommID above zero gives an exact CommID
            // match. Any other login matches organcode as a prefix, so a code of 0102 also picks
            // up 010203.
            string whereSql = "  where 1=1 ";

            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)  //如果是集团登录
            {



            }
            else if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)//如果是小区登录)
            {
                whereSql = whereSql + " and   CommID =  " + Bp.LoginCommID;
            }
            else if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)//如果是集团用户名下单位)
            {
                whereSql = whereSql + " and   organcode  like'" + Bp.LoginOrganCode + "%' "; ;
            }

            DataRow dr = Data.Rows[0];


            //基础数据区块   

            string sql1 = " select sum(面积) mj, CONVERT(int ,sum(业主数)) ys,CONVERT(int ,sum(住宅数)) zz,CONVERT(int ,sum(车位)) cw,CONVERT(int ,sum(商铺)) sp\r\n\t\t\t\t\t\t ,CONVERT(int ,sum(楼宇数)) ly,CONVERT(int ,sum(房屋数)) fw,CONVERT(int ,sum(客户数)) kh , sum(本月增加面积) ssmj, CONVERT(int ,sum(本月增加业主数)) ssyz, \r\n\t\t\t\t\t\tCONVERT(int , sum(本月增加住宅数)) sszz, CONVERT(int ,sum(本月增加车位)) sscw , CONVERT(int ,sum(本月增加商铺)) sssp, CONVERT(int ,sum(本月增加楼宇数)) ssly, \r\n\t\t\t\t\t\t CONVERT(int ,sum(本月增加房屋数)) ssfw, CONVERT(int ,sum(本月增加客户数)) sskh from Tb_DeskTop_Resource " + whereSql + " ";
            // The first table holds one row of scoped totals and this-month increments, with each
            // count cast to int. It keeps whatever table name Query gives it, while every later
            // table is renamed before it is merged.
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);

            //承接或交付小区 本月新接小区数量

            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)  //如果是集团登录
            {
                // For a BlocCode login, dt1 sums Count over all rows stamped yesterday. Style 120
                // formats both sides as yyyy-mm-dd, so only the date part has to match.
                sql1 = "     select sum(count) num from Tb_DeskTop_TakenOverCommCount a  where CONVERT(varchar(10),StatTime,120)  = CONVERT(varchar(10), DATEADD(day,-1 ,GETDATE()),120) ";

            }
            else if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)//如果是小区登录)
            {
                // A login with CommID above zero gets the constant 1 instead of a table lookup.
                sql1 = "   select 1  as num  ";               
            }
            else if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)//如果是集团用户名下单位)
            {
                // Other logins take a single Count (top 1) from yesterday's rows whose organcode
                // starts with LoginOrganCode.
                sql1 = "   select top 1 Count as num from Tb_DeskTop_TakenOverCommCount a where organcode like'" + Bp.LoginOrganCode + "%' and CONVERT(varchar(10),StatTime,120)  = CONVERT(varchar(10), DATEADD(day,-1 ,GETDATE()),120)  ";
            }

            DataSet ds1 = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            // The rename is needed because DataSet.Merge matches tables by name. Under the same
            // default name these rows would be merged into the first table instead of arriving as
            // a separate dt1 table.
            ds1.Tables[0].TableName = "dt1";
            ds.Merge(ds1);

            // dt11 and dt2 read Tb_DeskTop_Resource_CommNum without the scope filter, so every
            // login gets the same figures.
            sql1 = "   select sum(buildarea) as num from Tb_DeskTop_Resource_CommNum ";
            DataSet ds11 = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            ds11.Tables[0].TableName = "dt11";
            ds.Merge(ds11);




            // The name/value aliases give the province and commnum columns the same pair shape
            // that dt3 returns.
            sql1 = "   select province name, commnum  value from Tb_DeskTop_Resource_CommNum ";
            DataSet ds2 = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            ds2.Tables[0].TableName = "dt2";
            ds.Merge(ds2);

            // dt3 sums RoomBuildArea for each statename within the login scope.
            sql1 = "   select statename name,sum(RoomBuildArea) value from  Tb_DeskTop_Resource_RoomState   " + whereSql + " group by statename  ";
            DataSet ds3 = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            ds3.Tables[0].TableName = "dt3";
            ds.Merge(ds3);


            // dt4 wraps each sum in isnull, so a scope with no rows returns zeros instead of
            // NULLs.
            sql1 = "   select isnull( sum(面积),0) as jzmj,isnull( sum(套内面积),0) tnmj,isnull( sum(公摊面积),0) gtmj,isnull( sum(花园面积),0) hymj from Tb_DeskTop_Resource  " + whereSql + " ";
            DataSet ds4 = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            ds4.Tables[0].TableName = "dt4";
            ds.Merge(ds4);

            //新发布项目按竣工年限排序             
            whereSql = "";
            //如果是小区登录
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                // sc is the number of months between ManageTime and now, divided by 12.0 and cast
                // to Decimal(10,2); for example, 30 months gives 2.50. The LEFT JOIN keeps
                // communities that have no Tb_DeskTop_Resource row, with hs NULL and mj 0.
                whereSql = "  select   a.commname, YEAR(a.ManageTime) year , CONVERT( Decimal(10,2) ,DATEDIFF(MONTH,a.ManageTime,GETDATE())/12.0 ) as sc  ,b.住宅数 hs, isnull( b.面积,0) mj    FROM " + PubConstant.DbName_Hm_wygl_new_1853 + ".dbo.Tb_HSPR_Community a\r\n\t\t\t\t\t\t\t\tleft join Tb_DeskTop_Resource b on a.CommId =  b.CommId    where     a.organcode like'" + Bp.LoginOrganCode + "%' ";
            }
            else if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)//如果是集团用户名下单位)   
            {
                // This is the same query as the CommID case: both branches filter communities by
                // organcode prefix rather than by CommID.
                whereSql = "  select   a.commname, YEAR(a.ManageTime) year , CONVERT( Decimal(10,2) ,DATEDIFF(MONTH,a.ManageTime,GETDATE())/12.0 ) as sc  ,b.住宅数 hs, isnull( b.面积,0) mj    FROM " + PubConstant.DbName_Hm_wygl_new_1853 + ".dbo.Tb_HSPR_Community a\r\n\t\t\t\t\t\t\t\tleft join Tb_DeskTop_Resource b on a.CommId =  b.CommId    where     a.organcode like'" + Bp.LoginOrganCode + "%' ";
            }
            // This check is a separate if, not an else, and runs last. A BlocCode login therefore
            // always ends with the unfiltered top 20 query, even if an earlier branch set
            // whereSql, and across the three branches whereSql is never left empty.
            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)  //如果是集团登录
            {
                whereSql = "  select top 20 a.commname, YEAR(a.ManageTime) year , CONVERT( Decimal(10,2) ,DATEDIFF(MONTH,a.ManageTime,GETDATE())/12.0 ) as sc  ,b.住宅数 hs, isnull( b.面积,0) mj    FROM " + PubConstant.DbName_Hm_wygl_new_1853 + ".dbo.Tb_HSPR_Community a\r\n\t\t\t\t\t\t\t\tleft join Tb_DeskTop_Resource b on a.CommId =  b.CommId  ";
            }





            // At this point whereSql holds a complete SELECT statement, not a filter fragment.
            sql1 = whereSql;
            DataSet ds6 = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            ds6.Tables[0].TableName = "dt6";
            ds.Merge(ds6);



            //返回的datatable序列化为json
            string jsonTree = JSONHelper.FromDataSet(ds);

            return jsonTree;

        }


        /// <summary>
        /// 按物业区域查询项目
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string LoadDatayuanbing(DataTable Data)
        {
            string sql1 = "";

            // The wyqy value comes from the first Data row, with single quotes doubled so the
            // value stays inside its SQL string literal. No login scope is applied. Because the
            // filter is on b.wyqy, communities without a Tb_DeskTop_Resource row drop out despite
            // the LEFT JOIN.
            sql1 = "  select   a.commname, YEAR(a.ManageTime) year , CONVERT( Decimal(10,2) ,DATEDIFF(MONTH,a.ManageTime,GETDATE())/12.0 ) as sc  ,b.住宅数 hs, isnull( b.面积,0) mj,b.wyqy     FROM " + PubConstant.DbName_Hm_wygl_new_1853 + ".dbo.Tb_HSPR_Community a\r\n\t\t\t\t\t\t\t\tleft join Tb_DeskTop_Resource b on a.CommId =  b.CommId where wyqy='" + Data.Rows[0]["wyqy"].ToString().Replace("'", "''") + "' ";


            DataSet ds6 = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            // The result uses the same dt6 table name and columns as the community list in
            // LoadData, with wyqy added.
            ds6.Tables[0].TableName = "dt6";

            string jsonTree = JSONHelper.FromDataSet(ds6);

            return jsonTree;
        }



        /// <summary>
        /// 小区面积排名 按小区范围加载
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDatamjlist(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // The whole query runs as one batch. @total is the sum of BuildArea over every row,
            // and each row's bl is its BuildArea as a percentage of that total; for example, 250
            // out of 1000 gives 25.00. Rows come back largest BuildArea first, and no login scope
            // applies.
            string sql1 = " declare @total decimal(18,2)\r\n\t\t\t\t\t\t\tselect @total = sum(BuildArea) from Tb_DeskTop_Resource_CommNum  \r\n\t\t\t\t\t\t\t select Province,CommNum,isnull( BuildArea,0) BuildArea,  CONVERT(decimal(18,2),isnull(  BuildArea,0)*100/@total) bl from Tb_DeskTop_Resource_CommNum order by buildarea desc  ";
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            string jsonTree = JSONHelper.FromDataSet(ds);
            return jsonTree;
        }

        /// <summary>
        /// 小区面积排名
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDatamj(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // This query is unscoped, and its value/name aliases give the pair shape that the
            // other chart queries return.
            string sql1 = "  select buildarea as value ,province name  from Tb_DeskTop_Resource_CommNum ";
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            string jsonTree = JSONHelper.FromDataSet(ds);
            return jsonTree;
        }


        /// <summary>
        /// 本月项目
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataSsXm(DataTable Data)
        {
            // The CommID test comes first here, so a login with CommID above zero matches
            // organcode exactly even when it is BlocCode. A BlocCode login without a CommID gets
            // no filter.
            string whereSql = "";
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)//如果是小区登录)
            {
                whereSql = " and  organcode='" + Bp.LoginOrganCode + "' ";
            }
            else if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)//如果是集团用户名下单位)
            {
                whereSql = " and  organcode like '" + Bp.LoginOrganCode + "%' ";
            }
            // num is yesterday's Count total minus the Count total on the last day of the month
            // before yesterday's month. The date expression counts months from day 0 to yesterday
            // and adds one to reach the first day of the next month. It then steps back one month
            // to the first of yesterday's month and back one more day. isnull turns a missing day
            // into 0: 12 yesterday and 10 at the baseline give 2, and 12 with no baseline row
            // gives 12.
            string sql1 = "select (isnull(sum([Count]),0)-( select isnull(sum([Count]),0)  from Tb_DeskTop_TakenOverCommCount a  where 1=1 \r\n            " + whereSql + "  and CONVERT(VARCHAR(10),StatTime,120)=CONVERT(VARCHAR(10), DATEADD(d, -1,DATEADD(m, -1,DATEADD(mm,DATEDIFF(m, 0,CONVERT(CHAR(10), DATEADD(DAY,-1, GETDATE()), 120))+ 1, 0))), 120))) num  from Tb_DeskTop_TakenOverCommCount a  where 1=1 \r\n            " + whereSql + "  and CONVERT(VARCHAR(10),StatTime,120) =CONVERT(VARCHAR(10), DATEADD(DAY,-1, GETDATE()), 120)";

            DataSet ds = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            string jsonTree = JSONHelper.FromDataSet(ds);
            return jsonTree;
        }

        /// <summary>
        /// 物业区域统计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataQymj(DataTable Data)
        {
            string whereSql = " ";
            //集团登录账号
            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                // Each sum is divided by 10000 before the cast to decimal(18,2), so 25000 becomes
                // 2.50. Only a BlocCode login skips the organcode prefix filter; LoginCommID is
                // not checked here.
                whereSql = "  select  wyqy, CONVERT(decimal(18,2), isnull( sum(住宅面积)/10000,0)) mj,CONVERT(decimal(18,2),isnull( sum(商铺面积)/10000,0)) sp,CONVERT(decimal(18,2),isnull( sum(地下室面积)/10000,0) ) dxs,CONVERT(int,isnull( sum(车位),0)) cw from Tb_DeskTop_Resource    group by wyqy  order by wyqy asc ";
            }
            else
            {
                whereSql = " select  wyqy, CONVERT(decimal(18,2), isnull( sum(住宅面积)/10000,0)) mj,CONVERT(decimal(18,2),isnull( sum(商铺面积)/10000,0)) sp,CONVERT(decimal(18,2),isnull( sum(地下室面积)/10000,0) ) dxs,CONVERT(int,isnull( sum(车位),0)) cw from Tb_DeskTop_Resource   where  organcode like '" + Bp.LoginOrganCode + "%'   group by wyqy  order by wyqy asc  ";
            }
            DataRow dr = Data.Rows[0];
            string sql1 = whereSql;
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);

            //数据处理成前端组件需要的数组格式
            string wymc = "";
            string zzmj = "";
            string spmj = "";
            string dxsmj = "";
            string cwsm = "";
            // Builds one comma-joined list per column in wyqy order, with a comma after each
            // value. For example, rows A and B with mj 1.50 and 2.00 give "A,B," and "1.50,2.00,".
            for (int a = 0; a < ds.Tables[0].Rows.Count; a++)
            {
                wymc = wymc + ds.Tables[0].Rows[a]["wyqy"].ToString() + ",";
                zzmj = zzmj + ds.Tables[0].Rows[a]["mj"].ToString() + ",";
                spmj = spmj + ds.Tables[0].Rows[a]["sp"].ToString() + ",";
                dxsmj = dxsmj + ds.Tables[0].Rows[a]["dxs"].ToString() + ",";
                cwsm = cwsm + ds.Tables[0].Rows[a]["cw"].ToString() + ",";
            }

            // The new columns exist on every row but are filled only on the first row, so the
            // other rows hold DBNull in them.
            ds.Tables[0].Columns.Add("qymc", typeof(string));
            ds.Tables[0].Columns.Add("arrzz", typeof(string));
            ds.Tables[0].Columns.Add("arrsp", typeof(string));
            ds.Tables[0].Columns.Add("arrdxs", typeof(string));
            ds.Tables[0].Columns.Add("arrcw", typeof(string));
            //汇总后的数组写入第一行数据
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Substring drops the trailing comma. The Rows.Count check keeps this from running
                // on empty lists, where Length - 1 would be -1 and Substring would throw.
                ds.Tables[0].Rows[0]["qymc"] = wymc.Substring(0, wymc.Length - 1);
                ds.Tables[0].Rows[0]["arrzz"] = zzmj.Substring(0, zzmj.Length - 1);
                ds.Tables[0].Rows[0]["arrsp"] = spmj.Substring(0, spmj.Length - 1);
                ds.Tables[0].Rows[0]["arrdxs"] = dxsmj.Substring(0, dxsmj.Length - 1);
                ds.Tables[0].Rows[0]["arrcw"] = cwsm.Substring(0, cwsm.Length - 1);
            }

            string jsonTree = JSONHelper.FromDataSet(ds);
            return jsonTree;
        }


        private string LoadDataSdt(DataTable Data)
        {
            // Returns unscoped totals per wyqy, with mj and zzs both divided by 10000 and xms
            // counting non-null CommID values, largest mj first.
            string whereSql = " select wyqy, CONVERT(decimal(18, 2), isnull(sum(住宅面积) / 10000, 0)) mj,  CONVERT(decimal(18, 2), isnull(sum(住宅数) / 10000, 0)) zzs,count(CommID) as xms from Tb_DeskTop_Resource group by wyqy\r\n order by mj desc ";
            DataRow dr = Data.Rows[0];
            string sql1 = whereSql;
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            string jsonTree = JSONHelper.FromDataSet(ds);
            return jsonTree;

        }


        /// <summary>
        /// 当前员工的区域面积
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataAllmj(DataTable Data)
        {
            string whereSql = " ";
            //如果集团登陆查看全部面积
            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                // A BlocCode login gets totals summed over the whole table as a single row.
                whereSql = "  select   isnull( sum(住宅面积),0) mj,isnull( sum(商铺面积),0) sp,isnull( sum(地下室面积),0)  dxs,isnull( sum(车位),0) cw from Tb_DeskTop_Resource ";
            }
            else if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)//如果是小区登录)
            {
                // A CommID login reads the columns without sum, so it gets one row for each
                // matching Tb_DeskTop_Resource row rather than one total row. commid is compared
                // against a quoted string.
                whereSql = "  select isnull(  住宅面积 ,0) mj,isnull( 商铺面积 ,0) sp,isnull( 地下室面积,0)  dxs,isnull(  车位 ,0) cw from Tb_DeskTop_Resource  where  commid ='" + Bp.LoginCommID + "' ";
            }
            else if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)//如果是集团用户名下单位)
            {
                // Other logins get one row of sums over the organcodes that start with
                // LoginOrganCode.
                whereSql = "  select isnull( sum(住宅面积),0) mj,isnull( sum(商铺面积),0) sp,isnull( sum(地下室面积),0)  dxs,isnull( sum(车位),0) cw from Tb_DeskTop_Resource  where  organcode like '" + Bp.LoginOrganCode + "%'    ";
            }

            DataRow dr = Data.Rows[0];
            string sql1 = whereSql;
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            string jsonTree = JSONHelper.FromDataSet(ds);

            return jsonTree;
        }


        /// <summary>
        /// 竣工情况排名统计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataJgqk(DataTable Data)
        {
            string whereSql = " ";
            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)  //如果是集团登录
            {
                // A BlocCode login groups by organcode and joins Tb_Sys_Organ for the name; the
                // LEFT JOIN keeps organcodes that have no organ row, with dq NULL. Ascending order
                // on zcmj puts the largest area in the last row, which the bucket width below
                // reads.
                whereSql = " select A.organcode,B.OrganName as dq,isnull( COUNT(CommID),0) cd,isnull( sum(业主数),0)  yzs,isnull( sum(面积),0) zcmj \r\n                        from Tb_DeskTop_Resource A \r\n                        LEFT JOIN " + PubConstant.DbName_Hm_wygl_new_1853 + ".dbo.Tb_Sys_Organ B ON A.organcode = B.OrganCode \r\n                        GROUP BY A.organcode,B.OrganName order by zcmj";
            }
            else if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)//如果是小区登录)
            {
                whereSql = "  select CommID,CommName as dq,isnull( COUNT(CommID),0) cd,isnull( sum(商铺面积),0) sp,isnull( sum(业主数),0)  yzs,isnull( sum(面积),0) zcmj from Tb_DeskTop_Resource \r\n                      where  organcode like'" + Bp.LoginOrganCode + "%'  GROUP BY CommID,CommName  order by zcmj ";
            }
            else if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)//如果是集团用户名下单位)  
            {
                // Both non-BlocCode branches are identical: one row per CommID and CommName under
                // the organcode prefix.
                whereSql = "  select CommID,CommName as dq,isnull( COUNT(CommID),0) cd,isnull( sum(商铺面积),0) sp,isnull( sum(业主数),0)  yzs,isnull( sum(面积),0) zcmj from Tb_DeskTop_Resource \r\n                      where  organcode like '" + Bp.LoginOrganCode + "%'  GROUP BY CommID,CommName  order by zcmj ";
            }

            DataRow dr = Data.Rows[0];
            string sql1 = whereSql;
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);

            //追加一个面积分级字段
            DataColumn column = ds.Tables[0].Columns.Add("_Index", Type.GetType("System.Int32"));
            //平均分 24等份 求出最大值的万单位的值 返回数整数
            decimal bcmj = ds.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["zcmj"]) : 0;
            // This is the bucket width in units of 10000: the largest zcmj split into 24 parts and
            // rounded up. For example, 1000000 / 24 / 10000 is 4.17, which rounds up to 5. With no
            // rows the width is 0, and the loops below do nothing.
            decimal bwdw = Math.Ceiling(bcmj / Convert.ToDecimal(24) / Convert.ToDecimal(10000));
            //累加生成各级指标值
            decimal tem = bwdw;
            List<decimal> zhibiao = new List<decimal>();
            // The thresholds are the width times 1 to 24, so a width of 5 gives 5, 10 and so on up
            // to 120. Because of the ceiling, the last threshold is at least the largest zcmj, so
            // every row finds a bucket.
            for (int i = 1; i <= 24; i++)
            {
                zhibiao.Add(tem);
                tem = tem + bwdw;
            }


            // For each row, zcmj/10000 is tested against the thresholds in order, and the first
            // test that passes sets _Index and breaks. At j = 0, a value up to the first threshold
            // gets 0 and a value up to the second gets 1. After that, a value equal to threshold j
            // gets j, and a value between thresholds j and j+1 gets j+1. With width 5, zcmj 30000
            // (3) gets 0, 120000 (12) gets 2 and 1000000 (100) gets 19.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                for (int j = 0; j < zhibiao.Count; j++)
                {
                    //如果是第一个(小于最小值 给第一个赋值为0 （不断增加 直到相等 给这个数据赋值为相等的数字）)
                    if (j == 0)
                    {
                        //第一条指标（将总面积转换为万单位后进入指标）
                        if (Convert.ToDecimal(ds.Tables[0].Rows[i]["zcmj"]) / Convert.ToDecimal(10000) <= zhibiao[j])
                        {
                            ds.Tables[0].Rows[i]["_Index"] = j.ToString();
                            break;
                        }
                        else if (Convert.ToDecimal(ds.Tables[0].Rows[i]["zcmj"]) / Convert.ToDecimal(10000) >= zhibiao[j] && Convert.ToDecimal(ds.Tables[0].Rows[i]["zcmj"]) / Convert.ToDecimal(10000) <= zhibiao[j + 1])
                        {
                            ds.Tables[0].Rows[i]["_Index"] = (j + 1).ToString();
                            break;
                        }
                    }
                    else
                    {
                        if (Convert.ToDecimal(ds.Tables[0].Rows[i]["zcmj"]) / Convert.ToDecimal(10000) == zhibiao[j])
                        {
                            ds.Tables[0].Rows[i]["_Index"] = j.ToString();
                            break;
                        }
                        else
                        {

                            //如果是最后一个
                            if (j == zhibiao.Count - 1)
                            {
                                if (Convert.ToDecimal(ds.Tables[0].Rows[i]["zcmj"]) / Convert.ToDecimal(10000) >= zhibiao[j])
                                {
                                    ds.Tables[0].Rows[i]["_Index"] = j.ToString();
                                    break;
                                }
                            }
                            else
                            {
                                if (Convert.ToDecimal(ds.Tables[0].Rows[i]["zcmj"]) / Convert.ToDecimal(10000) >= zhibiao[j] && Convert.ToDecimal(ds.Tables[0].Rows[i]["zcmj"]) / Convert.ToDecimal(10000) <= zhibiao[j + 1])
                                {
                                    ds.Tables[0].Rows[i]["_Index"] = (j + 1).ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
            }


            //追加一个业主数分级字段
            DataColumn column_ys = ds.Tables[0].Columns.Add("_yzsIndex", Type.GetType("System.Int32"));
            //平均分 6等份 求出最大值的万单位的值 保留一位小数（舍入为0时取原值）
            DataSet sql = LoadDataZZSShow();
            // LoadDataZZSShow repeats this method's grouping and filter but orders by yzs, so its
            // row at the same last index carries the largest yzs.
            decimal yzs = ds.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(sql.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["yzs"]) : 0;
            // The width is in units of 10000 over 6 parts, rounded to one decimal with
            // Math.Round's default round-half-to-even rule. For example, a largest yzs of 30000
            // gives 0.5, so the thresholds run from 0.5 to 3.0.
            decimal yzs_bwdw = Math.Round(yzs / Convert.ToDecimal(6) / Convert.ToDecimal(10000), 1);
            // When rounding gives 0, for example 2000 giving 0.0333, the unrounded width is used
            // so the thresholds do not all become 0. The width is still 0 when the largest yzs is
            // 0.
            if (yzs_bwdw == 0)
                yzs_bwdw = yzs / Convert.ToDecimal(6) / Convert.ToDecimal(10000);


            //累加生成各级指标值
            decimal temYzs = yzs_bwdw;
            List<decimal> zhibiaoyzs = new List<decimal>();
            // There are six thresholds: the width times 1 to 6.
            for (int i = 1; i <= 6; i++)
            {
                zhibiaoyzs.Add(temYzs);
                temYzs = temYzs + yzs_bwdw;
            }


            // The matching rules are the same as for _Index, applied to yzs/10000 against six
            // thresholds, so the indexes run from 0 to 5. With width 0.5, yzs 8000 (0.8) gets 1.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                for (int j = 0; j < zhibiaoyzs.Count; j++)
                {
                    //如果是第一个(小于最小值 给第一个赋值为0 （不断增加 直到相等 给这个数据赋值为相等的数字）)
                    if (j == 0)
                    {
                        //第一条指标（将业主数转换为万单位后进入指标）
                        if (Convert.ToDecimal(ds.Tables[0].Rows[i]["yzs"]) / Convert.ToDecimal(10000) <= zhibiaoyzs[j])
                        {
                            ds.Tables[0].Rows[i]["_yzsIndex"] = j.ToString();
                            break;
                        }
                        else if (Convert.ToDecimal(ds.Tables[0].Rows[i]["yzs"]) / Convert.ToDecimal(10000) >= zhibiaoyzs[j] && Convert.ToDecimal(ds.Tables[0].Rows[i]["yzs"]) / Convert.ToDecimal(10000) <= zhibiaoyzs[j + 1])
                        {
                            ds.Tables[0].Rows[i]["_yzsIndex"] = (j + 1).ToString();
                            break;
                        }
                    }
                    else
                    {
                        if (Convert.ToDecimal(ds.Tables[0].Rows[i]["yzs"]) / Convert.ToDecimal(10000) == zhibiaoyzs[j])
                        {
                            ds.Tables[0].Rows[i]["_yzsIndex"] = j.ToString();
                            break;
                        }
                        else
                        {

                            //如果是最后一个
                            if (j == zhibiaoyzs.Count - 1)
                            {
                                // Rounding can leave the largest value above the sixth threshold;
                                // for example, 0.54 rounds to 0.5, putting the top at 3.0 against
                                // 3.24. This test still assigns 5 to such rows.
                                if (Convert.ToDecimal(ds.Tables[0].Rows[i]["yzs"]) / Convert.ToDecimal(10000) >= zhibiaoyzs[j])
                                {
                                    ds.Tables[0].Rows[i]["_yzsIndex"] = j.ToString();
                                    break;
                                }
                            }
                            else
                            {
                                if (Convert.ToDecimal(ds.Tables[0].Rows[i]["yzs"]) / Convert.ToDecimal(10000) >= zhibiaoyzs[j] && Convert.ToDecimal(ds.Tables[0].Rows[i]["yzs"]) / Convert.ToDecimal(10000) <= zhibiaoyzs[j + 1])
                                {
                                    ds.Tables[0].Rows[i]["_yzsIndex"] = (j + 1).ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
            }



            string jsonTree = JSONHelper.FromDataSet(ds);
            return jsonTree;
        }

        /// <summary>
        /// 住宅数排名统计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataZZS(DataTable Data)
        {
            // Runs the same queries as LoadDataZZSShow, but serializes the result instead of
            // returning the DataSet.
            string whereSql = " ";
            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)  //如果是集团登录
            {
                whereSql = " select A.organcode,B.OrganName,isnull( sum(业主数),0)  yzs  \r\n                        from Tb_DeskTop_Resource A \r\n                        LEFT JOIN " + PubConstant.DbName_Hm_wygl_new_1853 + ".dbo.Tb_Sys_Organ B ON A.organcode = B.OrganCode \r\n                        GROUP BY A.organcode,B.OrganName order by yzs";
            }
            else if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)//如果是小区登录)
            {
                whereSql = "  select CommID,CommName,isnull( sum(业主数),0)  yzs from Tb_DeskTop_Resource where  organcode like '" + Bp.LoginOrganCode + "%' GROUP BY CommID,CommName  order by yzs ";
            }
            else if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)//如果是集团用户名下单位)  
            {
                whereSql = "  select CommID,CommName,isnull( sum(业主数),0)  yzs from Tb_DeskTop_Resource where  organcode like '" + Bp.LoginOrganCode + "%' GROUP BY CommID,CommName  order by yzs ";
            }

            DataRow dr = Data.Rows[0];
            string sql1 = whereSql;
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);
            string jsonTree = JSONHelper.FromDataSet(ds);
            return jsonTree;
        }

        /// <summary>
        /// 项目数排名统计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataXMS(DataTable Data)
        {
            string whereSql = " ";


            //集团登录账号
            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                // xms counts the rows for each wyqy. Only a BlocCode login skips the organcode
                // prefix filter.
                whereSql = " select  wyqy, count(1) as xms from Tb_DeskTop_Resource group by wyqy  order by wyqy asc ";
            }
            else
            {
                whereSql = " select  wyqy, count(1) as xms from Tb_DeskTop_Resource where  organcode like '" + Bp.LoginOrganCode + "%' group by wyqy  order by wyqy asc ";
            }
            DataRow dr = Data.Rows[0];
            string sql1 = whereSql;
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);

            //数据处理成前端组件需要的数组格式
            string wymc = "";
            string zzmj = "";

            // Uses the same comma-list packing as LoadDataQymj: wyqy names go into wymc and counts
            // into arrxms, on the first row only. For example, A with 3 and B with 5 give "A,B"
            // and "3,5".
            for (int a = 0; a < ds.Tables[0].Rows.Count; a++)
            {
                wymc = wymc + ds.Tables[0].Rows[a]["wyqy"].ToString() + ",";
                zzmj = zzmj + ds.Tables[0].Rows[a]["xms"].ToString() + ",";

            }

            ds.Tables[0].Columns.Add("wymc", typeof(string));
            ds.Tables[0].Columns.Add("arrxms", typeof(string));
            // This guard keeps Substring from getting a length of -1 when no rows come back.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].Rows[0]["wymc"] = wymc.Substring(0, wymc.Length - 1);
                ds.Tables[0].Rows[0]["arrxms"] = zzmj.Substring(0, zzmj.Length - 1);
            }


            string jsonTree = JSONHelper.FromDataSet(ds);
            return jsonTree;
        }



        private DataSet LoadDataZZSShow()
        {
            // Only LoadDataJgqk calls this method, and it needs the raw DataSet so it can read the
            // last row by index.
            string whereSql = " ";
            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)  //如果是集团登录
            {
                whereSql = " select A.organcode,B.OrganName,isnull( sum(业主数),0)  yzs  \r\n                        from Tb_DeskTop_Resource A \r\n                        LEFT JOIN " + PubConstant.DbName_Hm_wygl_new_1853 + ".dbo.Tb_Sys_Organ B ON A.organcode = B.OrganCode \r\n                        GROUP BY A.organcode,B.OrganName order by yzs";
            }
            else if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)//如果是小区登录)
            {
                whereSql = "  select CommID,CommName,isnull( sum(业主数),0)  yzs from Tb_DeskTop_Resource where  organcode like '" + Bp.LoginOrganCode + "%' GROUP BY CommID,CommName  order by yzs ";
            }
            else if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)//如果是集团用户名下单位)  
            {
                whereSql = "  select CommID,CommName,isnull( sum(业主数),0)  yzs from Tb_DeskTop_Resource where  organcode like '" + Bp.LoginOrganCode + "%' GROUP BY CommID,CommName  order by yzs ";
            }


            string sql1 = whereSql;
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLRpConnStr.ToString()).Query(sql1);

            return ds;
        }

    }
}
