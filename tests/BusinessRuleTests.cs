/*
 * Exercises VelneRo, TWMaterial and one data-access call directly against a SqlStub, then two
 * calls that go through the web application's handler and page. Each test opens its own SqlStub or
 * WebApp in a using block, so its rules and its SQL log last only for that test. Rules set before
 * a call name a text to match in the command and give the columns, rows and output values the call
 * gets back. After the call, the test finds the logged command by its procedure name and checks
 * the values it carried.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using BusinessRule;
using DBComTables.TELTEVIA;
using Xunit;

namespace Tests
{
    /// <summary>BusinessRule's business calls against the SQL Server stand-in.</summary>
    public class BusinessRuleTests
    {
        [Fact]
        public void IncidentFilterSendsTheEntityConditionAndReturnsTheSeededRows()
        {
            using (var sql = new SqlStub())
            {
                // The rule keyed on the filter procedure returns one row, and its IncidentID and
                // IncidentContent columns are what the assertions read back.
                sql.SetRules(new { match = "Proc_HSPR_IncidentAccept_Filter", columns = new[] { "IncidentID:bigint", "IncidentContent:nvarchar" },
                    rows = new[] { new object[] { 101, "厨房水管漏水" } } });
                var item = new TbHSPRIncidentAccept { IncidentID = 101 };
                // The entity is passed by ref, and its IncidentID of 101 reaches the procedure as
                // the condition text IncidentID='101', which the log check below looks for.
                DataTable rows = new VelneRo(sql.ConnectionString).HSPR_IncidentAccept_Filter(ref item);

                Assert.Equal("厨房水管漏水", rows.Rows[0]["IncidentContent"]);
                // Single fails the test if the filter procedure was logged more than once or not
                // at all.
                Assert.Contains("IncidentID='101'", sql.LogLines().Single(l => l.Contains("Proc_HSPR_IncidentAccept_Filter")));
            }
        }

        [Fact]
        public void PagingCallReturnsThePageWithItsCounts()
        {
            using (var sql = new SqlStub())
            {
                // The outputs PageCount 3 and Counts 25 come back through the out parameters,
                // apart from the two rows on the page: 25 records at 10 a page make three pages.
                sql.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "LogCode:bigint" },
                    rows = new[] { new object[] { 11 }, new object[] { 12 } }, outputs = new { PageCount = 3, Counts = 25 } });
                DataTable page = new VelneRo(sql.ConnectionString).Sys_Log_CutPage(out int pageCount, out int counts, " AND UserCode='admin'", 2, 10);

                Assert.Equal(2, page.Rows.Count);
                Assert.Equal(3, pageCount);
                Assert.Equal(25, counts);
                var call = sql.LogLines().Single(l => l.Contains("Proc_System_TurnPage"));
                // The view is queried with an always-true WHERE 1=1 prefix, so the caller's
                // condition, which starts with AND, can be appended as it stands.
                Assert.Contains("FROM view_Sys_Log_Filter WHERE 1=1", call);
                Assert.Contains("@PageIndex=2", call);
            }
        }

        [Fact]
        public void StatisticReturnsItsOutputIdAndRecordsNothingWithoutAmountOrType()
        {
            using (var sql = new SqlStub())
            {
                // This rule answers any command containing MultiInsUpdate with the output StatID
                // 77.
                sql.SetRules(new { match = "MultiInsUpdate", outputs = new { StatID = 77 } });
                // With an amount of 12.5 the call reaches the procedure and returns the output id
                // as a long.
                Assert.Equal(77L, new VelneRo(sql.ConnectionString).HSPR_FeesCommissColligateSecStatist_MultiInsUpdate(
                    7, "admin", "2026-01-01", "2026-12-31", "2026-01-01", "2026-12-31", 0, 1, 2, "月", "物业费", 12.5m));
                // With an amount of 0 the call returns 0 and is expected to send nothing, so the
                // log below holds only the first call's line.
                Assert.Equal(0L, new VelneRo(sql.ConnectionString).HSPR_FeesCommissColligateSecStatist_MultiInsUpdate(
                    7, "admin", "2026-01-01", "2026-12-31", "2026-01-01", "2026-12-31", 0, 1, 2, "月", "物业费", 0m));
                Assert.Single(sql.LogLines().Where(l => l.Contains("MultiInsUpdate")));
            }
        }

        [Fact]
        public void DeletesCallTheirOwnProcedureWithTheRecordKey()
        {
            using (var sql = new SqlStub())
            {
                // Each delete builds a new VelneRo on the same connection string, and the shared
                // log collects all five commands.
                new VelneRo(sql.ConnectionString).HSPR_OffsetPre_Base_Delete(31);
                new VelneRo(sql.ConnectionString).HSPR_PreCostsReceiptsAdjunct_Delete("ADJ-7");
                new VelneRo(sql.ConnectionString).Hostel_RemoveApply_Delete(42);
                // Only the first argument, 7, is checked, as @CommID; the values 42 and 3 are not
                // asserted.
                new VelneRo(sql.ConnectionString).Hostel_RemoveApplyScope_Delete(7, 42, 3);
                new VelneRo(sql.ConnectionString).HSPR_CommActivitiesMessage_Delete("MSG-5");
                var log = sql.LogLines();

                Assert.Contains("@OffsetID=31", log.Single(l => l.Contains("Proc_HSPR_OffsetPre_Delete")));
                Assert.Contains("@AdjunctCode='ADJ-7'", log.Single(l => l.Contains("Proc_HSPR_PreCostsReceiptsAdjunct_Delete")));
                Assert.Contains("@ApplyID=42", log.Single(l => l.Contains("Proc_Hostel_RemoveApply_Delete")));
                Assert.Contains("@CommID=7", log.Single(l => l.Contains("Proc_Hostel_RemoveApplyScope_Delete")));
                Assert.Contains("@MsgCode='MSG-5'", log.Single(l => l.Contains("Proc_HSPR_CommActivitiesMessage_Delete")));
            }
        }

        [Fact]
        public void PaymentConfigSaveSendsItsIdAndCommunity()
        {
            using (var sql = new SqlStub())
            {
                var item = new TbPaymentConfig { Id = 5, CommID = 1001001, Config = "{}" };
                // Both the key Id and CommID are asserted, because the update is expected to send
                // them together.
                new VelneRo(sql.ConnectionString).HSPR_PaymentConfig_Base_Update(ref item);
                var call = sql.LogLines().Single(l => l.Contains("Proc_HSPR_PaymentConfig_Update"));

                Assert.Contains("@Id=5", call);
                Assert.Contains("@CommID=1001001", call);
            }
        }

        [Fact]
        public void FriendlyLinkKeepsASiteAddressLongerThanFiftyCharacters()
        {
            using (var sql = new SqlStub())
            {
                // The address is 72 characters long, so a parameter cut to 50 would log a
                // shortened value and the full-text Contains check would fail.
                var url = "http://www.example.com/community/services/links/friendly-site-index.html";
                var item = new DBComTables.Corp.TbCorpRelationConnect { CorpID = 1001, WebAddress = url };
                new VelneRo(sql.ConnectionString).Corp_RelationConnect_Insert(ref item);

                Assert.Contains("@WebAddress='" + url + "'", sql.LogLines().Single(l => l.Contains("Proc_Corp_RelationConnect_Insert")));
            }
        }

        [Fact]
        public void PlanExecutorsAreLoadedForTheGivenCommunity()
        {
            using (var sql = new SqlStub())
            {
                // The plan code P-1 and community 1001001 are both passed, but only the community
                // is asserted, as @CommID on the executor lookup.
                new TWMaterial(sql.ConnectionString).Club_BuyPlanUserList("P-1", 1001001);

                Assert.Contains("@CommID=1001001", sql.LogLines().Single(l => l.Contains("Proc_Club_GetWorkUser")));
            }
        }

        [Fact]
        public void RoleLevelAddSendsANewIdWithTheRoleAndLevel()
        {
            using (var sql = new SqlStub())
            {
                // The first argument is the level and the second is the role, as the asserted
                // parameter names show; the newly generated id is not checked.
                new VelneRo(sql.ConnectionString).Sys_RoleLevel_Add("L01", "R01");
                var add = sql.LogLines().Single(l => l.Contains("Proc_Tb_Sys_RoleLevelPope_ADD"));

                Assert.Contains("@RoleCode='R01'", add);
                Assert.Contains("@CLevelCode='L01'", add);
            }
        }

        [Fact]
        public void RoomOrderPlaceholderCountsTheRoomsOfTheUnitsBeforeOnTheFloor()
        {
            using (var sql = new SqlStub())
            {
                // The row gives one-digit building, unit and floor widths, rooms two digits wide,
                // two rooms per floor, and the pattern building, dash, floor, room.
                sql.SetRules(new { match = "Proc_HSPR_Building_GetPattern", columns = new[] { "BuildWidth:int", "UnitWidth:int", "FloorWidth:int", "RoomWidth:int", "PerFloorNum:int", "PatternValue:nvarchar" },
                    rows = new[] { new object[] { 1, 1, 1, 2, 2, "[B]-[F][R]" } } });

                // The expected 1-303 reads as building 1, floor 3, then room 3 padded to two
                // digits: room 1 of unit 2 follows the 2 rooms of unit 1 on that floor, so 2 + 1 =
                // 3.
                Assert.Equal("1-303", new VelneRo(sql.ConnectionString).HSPR_Building_GetPattern(1001001, 1, "2", "3", "1"));
            }
        }

        [Fact]
        public void ManagerAndCourseSavesAndTheBuildingNumberCheckSendEveryValueTheirProcedureNames()
        {
            using (var sql = new SqlStub())
            {
                var manager = new DBComTables.BackSys.TbSystemManager { ManagerName = "张经理", LoginCode = "zjl" };
                new VelneRo(sql.ConnectionString).System_Manager_Base_Insert(ref manager);
                var course = new DBComTables.Personnel.TbPersonnelTrainCourse { TrainCourseName = "消防培训", TrainMode = "集中授课", TrainTeacher = "李老师", CheckMode = "笔试", CoursewareType = "视频" };
                new VelneRo(sql.ConnectionString).Personnel_TrainCourse_Base_Insert(ref course);
                // The building check is not a VelneRo call: RDAHSPRBuildingCom builds the
                // CheckSNum command, and DataAccess runs it as a DataTable query so that it
                // reaches the log.
                var building = new RuleDataAchieve.House.RDAHSPRBuildingCom { Item = new DBComTables.House.TbHSPRBuildingCom { CommID = 1001001, BuildID = 12, BuildSNum = 3 } };
                using (var db = new KernelDev.DataAccess.DataAccess(sql.ConnectionString))
                    db.DataTable(building.SQLParamters(RuleDataAchieve.DbParamtersEnum.CheckSNum));
                var log = sql.LogLines();

                // The manager item sets no IsDelete, yet the insert is expected to send
                // @IsDelete=0.
                Assert.Contains("@IsDelete=0", log.Single(l => l.Contains("Proc_System_Manager_Insert")));
                // The four course fields must appear next to each other, in this order, in the
                // logged parameter list.
                Assert.Contains("@TrainMode='集中授课', @TrainTeacher='李老师', @CheckMode='笔试', @CoursewareType='视频'", log.Single(l => l.Contains("Proc_Personnel_TrainCourse_Insert")));
                Assert.Contains("@BuildSNum=3", log.Single(l => l.Contains("Proc_HSPR_Building_CheckSNum")));
            }
        }

        [Fact]
        public void ChangeTypeFilterLooksUpTheGivenId()
        {
            using (var sql = new SqlStub())
            {
                var item = new DBComTables.Personnel.TbPersonnelChangeType { ID = 7 };
                // The ID 7 becomes the quoted condition ID='7' on the filter procedure.
                new VelneRo(sql.ConnectionString).Personnel_ChangeType_Base_Filter(ref item);

                Assert.Contains("ID='7'", sql.LogLines().Single(l => l.Contains("Proc_Personnel_ChangeType_Filter")));
            }
        }
    }

    /// <summary>BusinessRule's calls reached through their handlers and pages in the web start.</summary>
    [Collection("web")]
    public class BusinessRuleWebTests
    {
        [Fact]
        public async Task RootRightSaveAddsTheRightWithTheRoleAndModuleInTheirPlaces()
        {
            using (var web = new WebApp())
            {
                // Signing in comes first, so the handler call below runs with a signed-in session.
                await web.SignIn();
                // SelRoleMenuList joins role, function code and a trailing 1 with underscores; the
                // save is expected to split it so that R01 lands in @RoleCode and F0203 in
                // @FunCode.
                await web.Handler("RootRight", "SaveRoot", new Dictionary<string, string> { ["SelRoleMenuList"] = "R01_F0203_1" });
                var add = web.SqlLog().Single(l => l.Contains("Proc_Sys_Function_Add"));

                Assert.Contains("@RoleCode='R01'", add);
                Assert.Contains("@FunCode='F0203'", add);
            }
        }

        [Fact]
        public async Task NewRoomSignFollowsTheBuildingsPattern()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The lookups give floor 3 and room 2, and the pattern [F][R] with rooms two
                // digits wide builds 3 followed by 02, so the insert page should prefill 302.
                web.SetRules(new { match = "Proc_HSPR_Room_GetFloorSNum", columns = new[] { "FloorSNum:int" }, rows = new[] { new object[] { 3 } } },
                    new { match = "Proc_HSPR_Room_GetSNum", columns = new[] { "RoomSNum:int" }, rows = new[] { new object[] { 2 } } },
                    new { match = "Proc_HSPR_Building_GetPattern", columns = new[] { "BuildWidth:int", "UnitWidth:int", "FloorWidth:int", "RoomWidth:int", "PerFloorNum:int", "PatternValue:nvarchar" },
                    rows = new[] { new object[] { 1, 1, 1, 2, 2, "[F][R]" } } });
                var html = await web.Page("/sys/RoomManage.aspx?OPType=Insert");

                // The regex accepts the id and value attributes in either order on the RoomSign
                // tag.
                Assert.Matches("id=\"RoomSign\"[^>]*value=\"302\"|value=\"302\"[^>]*id=\"RoomSign\"", html);
            }
        }
    }
}
