/*
 * Runs handlers end to end and checks both the text each one answers and the SQL it sends. Each
 * test opens its own WebApp and signs in, either through SignIn with an optional company,
 * community or user, or through a GET to SignIn.aspx. It may then install SetRules answers keyed
 * by text the SQL must contain, post fields to a handler and action, and inspect the reply and
 * SqlLog. A later SetRules call takes the place of the earlier rules, as the empty call before the
 * second refund shows. SqlLog keeps every statement in the order sent, so Single, Last, FindIndex
 * and counts over it carry meaning.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>Libraries' handlers reached through M_Main's Service.ashx after the sign-in stand-in, against the SQL Server stand-in.</summary>
    [Collection("web")]
    public class HandlerTests
    {
        /// <summary>
        /// Shared car form that the add test posts twice. CustID and RoomID are plain numbers
        /// because the insert check looks for them as bare text beside the community parameter.
        /// </summary>
        static Dictionary<string, string> CarFields() => new Dictionary<string, string>
        {
            ["CarNum"] = "沪A-12345", ["Owner"] = "王小明", ["Brand"] = "Volvo", ["Category"] = "轿车", ["Color"] = "黑",
            ["Displacement"] = "2.0", ["CustID"] = "5501", ["RoomID"] = "6601", ["Remark"] = "地库",
        };

        [Fact]
        public async Task CarAddSavesThePostedValuesUnlessTheNumberIsTaken()
        {
            // Each test builds its own WebApp inside a using block, so sign-in state, rules and
            // the SQL log never carry from one test into the next.
            using (var web = new WebApp())
            {
                // The community id given here is expected back later as @CommID=1001001, so the
                // handler takes the community from the sign-in, not from the form, which has no
                // CommID field.
                await web.SignIn(commId: "1001001");
                // With no rules set, the duplicate-number count returns no matching row, so the
                // first add succeeds and answers "1".
                Assert.Equal("1", await web.Handler("Car", "add", CarFields()));
                // Single both finds the insert and proves it ran exactly once; zero or two inserts
                // would throw.
                var insert = web.SqlLog().Single(l => l.Contains("INSERT INTO [Tb_HSPR_Car]"));
                foreach (var value in new[] { "沪A-12345", "王小明", "Volvo", "@CommID=1001001", "5501", "6601" })
                    Assert.Contains(value, insert);

                // The count query now answers 1, which the handler reads as the car number already
                // being taken. The match text is the start of the statement, so the rule applies
                // whatever WHERE clause follows.
                web.SetRules(new { match = "SELECT COUNT(1) FROM Tb_HSPR_Car", columns = new[] { "n:int" }, rows = new[] { new object[] { 1 } } });
                // The taken-number branch answers "-2" rather than "1".
                Assert.Equal("-2", await web.Handler("Car", "add", CarFields()));
                // The log still holds exactly one insert, the one from the first add, which proves
                // the refused add wrote nothing.
                Assert.Single(web.SqlLog().Where(l => l.Contains("INSERT INTO [Tb_HSPR_Car]")));
            }
        }

        [Fact]
        public async Task CarSearchPagesTheSignedInCommunitysCars()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The paging procedure gets two canned rows plus output values; PageCount 1 and
                // Counts 2 stand for one page holding both cars.
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "CarID:nvarchar", "CarNum:nvarchar", "Owner:nvarchar" },
                    rows = new[] { new object[] { "c-1", "沪A-12345", "王小明" }, new object[] { "c-2", "沪B-54321", "李四" } }, outputs = new { PageCount = 1, Counts = 2 } });
                // Owner is a partial name, and page and rows are the paging fields that every
                // paged search in this class posts.
                var json = await web.Handler("Car", "search", new Dictionary<string, string> { ["Owner"] = "王", ["page"] = "1", ["rows"] = "10" });

                Assert.Contains("沪A-12345", json);
                Assert.Contains("沪B-54321", json);
                // The paging procedure receives the whole WHERE clause as text, so the test reads
                // the filter from the logged call instead of from a result.
                var call = web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage"));
                // The community filter comes from the sign-in and is written unquoted, as a
                // number.
                Assert.Contains("CommID = 1001001", call);
                // The owner text is wrapped in percent signs, making a contains-match.
                Assert.Contains("Owner like '%王%'", call);
            }
        }

        [Fact]
        public async Task MaterialSaveAddsANewNumberRefusesATakenOneAndTheListFiltersByName()
        {
            using (var web = new WebApp())
            {
                // SignIn with no arguments is enough wherever no company or community value is
                // checked.
                await web.SignIn();
                // HidOpType "add" selects the insert branch. The specification holds straight
                // double quotes so the test can see how the handler rewrites them.
                var fields = new Dictionary<string, string> { ["HidOpType"] = "add", ["Num"] = "WZ-0042", ["Name"] = "铜球阀", ["Specification"] = "DN25 \"铜\"" };
                // A successful material save answers the text "true".
                Assert.Equal("true", await web.Handler("MaterialInfoHandle", "Save", fields));
                var insert = web.SqlLog().Single(l => l.Contains("INSERT INTO [Tb_Mt_Material]"));
                Assert.Contains("WZ-0042", insert);
                Assert.Contains("铜球阀", insert);
                // The straight double quotes of the posted specification are expected in the
                // insert as right curly quotes, so the handler replaces them before writing.
                Assert.Contains("DN25 ”铜”", insert);

                // Any statement reading the material table now returns a row with number WZ-0042,
                // so the second save of the same fields meets an existing number.
                web.SetRules(new { match = "FROM [Tb_Mt_Material]", columns = new[] { "Id:nvarchar", "Num:nvarchar" }, rows = new[] { new object[] { "m-1", "WZ-0042" } } });
                // The refusal comes back as the handler's duplicate-number message instead of
                // "true".
                Assert.Equal("该编号已存在", await web.Handler("MaterialInfoHandle", "Save", fields));
                // A single insert in the log shows the refused save never reached the table.
                Assert.Single(web.SqlLog().Where(l => l.Contains("INSERT INTO [Tb_Mt_Material]")));

                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "Id:nvarchar", "Num:nvarchar", "Name:nvarchar" },
                    rows = new[] { new object[] { "m-1", "WZ-0042", "铜球阀" } }, outputs = new { PageCount = 1, Counts = 1 } });
                // The list action reads all of these filter fields, so each is posted empty and
                // only the fields set on the next line narrow the search.
                var search = new[] { "HidTypeId", "SelNum", "SelName", "SelSpell", "SelUnit", "SelBrand", "SelSpecification", "SelColor", "SelOriginPlace", "SelWarrantyPeriod", "IsDelete" }
                    .ToDictionary(k => k, k => "");
                // SelProperty, page and rows are added beside the name filter; the name is what
                // the later assertion follows into the SQL.
                search["SelName"] = "铜"; search["SelProperty"] = "1"; search["page"] = "1"; search["rows"] = "10";
                Assert.Contains("铜球阀", await web.Handler("MaterialInfoHandle", "GetInfoList", search));
                // Last picks the paging call of this list request, in case an earlier action in
                // the test also paged.
                Assert.Contains("Name like '%铜%'", web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task QualityTaskDoneMarksItCompletedAndTheTaskListFiltersByNumber()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Any read of the task table returns task t-7 with its number and an unfinished
                // status, giving the completion step a row to update.
                web.SetRules(new { match = "FROM [Tb_Qm_Task]", columns = new[] { "Id:nvarchar", "TaskNO:nvarchar", "TaskStatus:nvarchar", "Point:decimal" },
                    rows = new[] { new object[] { "t-7", "QM-2026-007", "未完成", 5 } } });
                // The reply is not checked; the test judges the action only by the update it
                // sends.
                await web.Handler("CsQuality", "OkTask", new Dictionary<string, string> { ["Id"] = "t-7" });

                // Single shows the completion writes one update.
                var update = web.SqlLog().Single(l => l.Contains("UPDATE [Tb_Qm_Task]"));
                // The completed-status text replaces the unfinished one read by the rule.
                Assert.Contains("已完成", update);
                // The task number from the read row is carried into the update, so the handler
                // writes back the fields it loaded and not just the status.
                Assert.Contains("QM-2026-007", update);
                Assert.Contains("t-7", update);

                // The then part supplies a second result set holding a TotalSize column after the
                // page rows, for a list action that reads both.
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "Id:nvarchar", "TaskNO:nvarchar", "TaskStatus:nvarchar" },
                    rows = new[] { new object[] { "t-7", "QM-2026-007", "已完成" } },
                    then = new { columns = new[] { "TotalSize:int" }, rows = new[] { new object[] { 1 } } }, outputs = new { PageCount = 1, Counts = 1 } });
                var list = await web.Handler("CsQuality", "GetTaskList", new Dictionary<string, string> { ["TaskNO"] = "QM-2026", ["page"] = "1", ["rows"] = "10" });
                Assert.Contains("QM-2026-007", list);
                // The filter is prefixed with the A alias, so the list query joins or aliases the
                // task table; a match on part of the number finds QM-2026-007.
                Assert.Contains("A.TaskNO like '%QM-2026%'", web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task QualityDictionaryEditThatKeepsTheNameIsSavedAndAnotherEntrysNameIsRefused()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The dictionary holds one entry, d-1, whose type and name match the edit below,
                // so any name-uniqueness check will find d-1.
                web.SetRules(new { match = "FROM [Tb_QM_Dictionary]", columns = new[] { "Id:nvarchar", "DType:nvarchar", "Name:nvarchar", "Sort:nvarchar" },
                    rows = new[] { new object[] { "d-1", "检查频次", "1次/月", "3" } } });
                // OpType "update" with Id d-1 edits the entry that already owns this name and
                // changes only Sort from 3 to 4.
                var fields = new Dictionary<string, string> { ["OpType"] = "update", ["Id"] = "d-1", ["DType"] = "检查频次", ["Name"] = "1次/月", ["Sort"] = "4" };
                // An empty reply means success for this action; a refusal would carry its message.
                Assert.Equal("", await web.Handler("CsQuality", "SaveDictionary", fields));
                var update = web.SqlLog().Single(l => l.Contains("UPDATE [Tb_QM_Dictionary]"));
                Assert.Contains("d-1", update);

                // The same fields under Id d-2 now claim a name that another entry (d-1) in the
                // same type holds.
                fields["Id"] = "d-2";
                // The refusal text is compared exactly, full-width exclamation mark included.
                Assert.Equal("同类型的字典名称不能重复！", await web.Handler("CsQuality", "SaveDictionary", fields));
                // The update count stays at one, so the refused edit wrote nothing.
                Assert.Single(web.SqlLog().Where(l => l.Contains("UPDATE [Tb_QM_Dictionary]")));
            }
        }

        [Fact]
        public async Task CustomerRenameLogSearchByNameStaysInTheSignedInCommunity()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // ChangeID is bigint, so the rule's number is sent back as a long in the JSON.
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "ChangeID:bigint", "CustName:nvarchar", "NewCustName:nvarchar" },
                    rows = new[] { new object[] { 9001, "王小明", "王晓明" } }, outputs = new { PageCount = 1, Counts = 1 } });
                // The lower-case action name is what the handler dispatches on.
                var list = await web.Handler("Customer", "searchchangename", new Dictionary<string, string> { ["CustName"] = "王", ["page"] = "1", ["rows"] = "10" });
                Assert.Contains("王晓明", list);
                var call = web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage"));
                // The whole clause is matched, the double space included, so it pins the exact
                // text: the community id from the sign-in comes first, and the name is matched
                // against both the old and the new name columns.
                Assert.Contains("CommID = 1001001 and (CustName  like '%王%' or NewCustName like '%王%')", call);
            }
        }

        [Fact]
        public async Task PersonSaveWritesThePersonAndTheListFiltersByNameAndDepartment()
        {
            using (var web = new WebApp())
            {
                // This test signs in by company rather than community.
                await web.SignIn(corpId: "1001");
                // The permission lookup answers 1, letting the save past its rights check; without
                // this rule the lookup finds no row.
                web.SetRules(new { match = "Tb_Sys_FunctionPope", columns = new[] { "n:int" }, rows = new[] { new object[] { 1 } } });
                // OpType "insert" with a given Id creates the person under that Id.
                var saved = await web.Handler("CSPerson", "SavePersonList", new Dictionary<string, string>
                {
                    ["OpType"] = "insert", ["Id"] = "p-0001", ["Name"] = "张测试", ["PaperCode"] = "110101199001011234",
                    ["Sex"] = "男", ["MobilePhone"] = "13800000001", ["DepCode"] = "0101",
                });
                Assert.Equal("true", saved);
                // The insert must carry the posted id, name, identity number and mobile phone.
                var insert = web.SqlLog().Single(l => l.Contains("INSERT INTO [Tb_Pm_PersonList]"));
                foreach (var value in new[] { "p-0001", "张测试", "110101199001011234", "13800000001" })
                    Assert.Contains(value, insert);

                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "Id:nvarchar", "Name:nvarchar" },
                    rows = new[] { new object[] { "p-0001", "张测试" }, new object[] { "p-0002", "张二" } }, outputs = new { PageCount = 1, Counts = 2 } });
                var list = await web.Handler("CSPerson", "SelectPersonList", new Dictionary<string, string> { ["Name"] = "张", ["DepCode"] = "0101", ["page"] = "1", ["rows"] = "10" });
                Assert.Contains("张二", list);
                var call = web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage"));
                // The name filter is written with upper-case LIKE and percent signs around the
                // posted text.
                Assert.Contains("Name LIKE '%张%'", call);
                // The department code is matched as a prefix, so departments under 0101 are
                // included.
                Assert.Contains("0101%", call);
            }
        }
    
        [Fact]
        public async Task FeesFreezeFreezesEachPostedFeeAndTheFeesListShowsTheCustomersUnpaidFees()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // AllFees is a JSON array of fees to act on; one fee, 7001, is posted, with
                // FreezeID 0. unFreeze "0" asks for a freeze.
                var fees = new Dictionary<string, string> { ["unFreeze"] = "0", ["FrzReason"] = "待核实", ["AllFees"] = "[{\"FeesID\":\"7001\",\"FreezeID\":\"0\"}]" };
                // The reply joins a success flag and a message with a vertical bar.
                Assert.Equal("true|冻结成功", await web.Handler("Fees", "FeesFreeze", fees));
                // The freeze procedure runs once for the one posted fee and carries the fee id,
                // the reason and the signed-in community.
                var freeze = web.SqlLog().Single(l => l.Contains("HSPR_FeesFreeze_InFreeze"));
                foreach (var value in new[] { "7001", "待核实", "1001001" })
                    Assert.Contains(value, freeze);

                // Reusing the same fields with unFreeze "1" sends the unfreeze request for the
                // same fee, which still has FreezeID 0.
                fees["unFreeze"] = "1";
                Assert.Equal("true|解除冻结成功", await web.Handler("Fees", "FeesFreeze", fees));
                // The unfreeze answers success, yet no unfreeze procedure is called for a fee
                // posted with FreezeID 0.
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("HSPR_FeesFreeze_UnFreeze"));

                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "FeesID:bigint", "CostName:nvarchar", "DueAmount:decimal" },
                    rows = new[] { new object[] { 7001, "物业费", 320.5 } }, outputs = new { PageCount = 1, Counts = 1 } });
                // Only a customer id and paging are posted; the unpaid restriction is added by the
                // handler itself.
                var list = await web.Handler("Fees", "feessearch", new Dictionary<string, string> { ["CustID"] = "5501", ["page"] = "1", ["rows"] = "10" });
                Assert.Contains("物业费", list);
                var call = web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage"));
                Assert.Contains("CustID = 5501", call);
                // IsCharge = 0 limits the list to fees not yet charged.
                Assert.Contains("IsCharge = 0", call);
            }
        }

        [Fact]
        public async Task CustomerTypeSaveChangesEachPostedCustomerAndTheOwnerListFiltersByName()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // CustTypeID2 is the new type; AllData lists each customer with its current type.
                var saved = await web.Handler("Customer", "SaveCustType", new Dictionary<string, string>
                    { ["CustTypeID2"] = "302", ["AllData"] = "[{\"CustID\":\"5501\",\"CustTypeID\":\"301\"}]" });
                Assert.Equal("true", saved);
                // The type update for customer 5501 must carry the new type, 302.
                Assert.Contains("302", web.SqlLog().Single(l => l.Contains("HSPR_Customer_UpdateCustType") && l.Contains("5501")));
                // The change-log procedure for the same customer must carry the old type, 301, so
                // the type is recorded as it was before the change.
                Assert.Contains("301", web.SqlLog().Single(l => l.Contains("HSPR_CustTypeChange_Ins") && l.Contains("5501")));

                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "CustID:bigint", "CustName:nvarchar" },
                    rows = new[] { new object[] { 5501, "王小明" } }, outputs = new { PageCount = 1, Counts = 1 } });
                var list = await web.Handler("Customer", "searchcustomer", new Dictionary<string, string> { ["CustName"] = "王", ["page"] = "1", ["rows"] = "10" });
                Assert.Contains("王小明", list);
                var call = web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage"));
                // Two spaces before like are part of the expected text, so the assertion pins the
                // handler's exact formatting.
                Assert.Contains("CustName  like '%王%'", call);
                // The customer search reads from the live-customer filter view.
                Assert.Contains("view_HSPR_Customer_LiveFilter", call);
            }
        }

        [Fact]
        public async Task RefundReceiptsWritesOneReceiptForThePostedRefundsAndMarksEachRefundedUnlessNoneIsLeft()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // Two rules at once. The refund filter returns two refunds of one customer and
                // room, 120.50 and 79.50, and the receipt insert reports ReceID 880001 as an
                // output, which the rest of the flow then uses.
                web.SetRules(new { match = "Proc_HSPR_RefundFees_Filter", columns = new[] { "RefundID:bigint", "CustID:bigint", "RoomID:bigint", "CanRefundAllAmount:decimal(18,2)" },
                    rows = new[] { new object[] { 9101, 5501, 6601, 120.50 }, new object[] { 9102, 5501, 6601, 79.50 } } },
                    new { match = "Proc_HSPR_RefundFeesReceipts_Insert", outputs = new { ReceID = 880001 } });
                // SelReturn lists the refund ids to pay out in one receipt. BillsSign is the bill
                // number and BillType its type.
                var refund = new Dictionary<string, string> { ["SelReturn"] = "9101,9102", ["hiBusinessType"] = "1", ["hiChargeMode"] = "现金", ["BillType"] = "12",
                    ["BillsSign"] = "TK-000777", ["DrawMoneyMan"] = "李退款", ["DrawIdentityCard"] = "110101198001010011", ["Memo"] = "多缴退还" };
                // Equal compares exactly: on success the handler answers true followed by the
                // receipt browse page with the new ReceID, and the full-width question mark is
                // part of the expected text.
                Assert.Equal("true|RefundFeesReceiptBrowse.aspx？ReceID=880001", await web.Handler("RefundFees", "RefundReceipts", refund));

                // Only refunds among the posted ids that are still unrefunded are read back, so an
                // already refunded one drops out.
                Assert.Contains("RefundID in (9101,9102) and IsRefund = 0", web.SqlLog().Single(l => l.Contains("Proc_HSPR_RefundFees_Filter")));
                var receipt = web.SqlLog().Single(l => l.Contains("Proc_HSPR_RefundFeesReceipts_Insert"));
                // The receipt amount is the sum of the rows read: 120.50 + 79.50 = 200.00.
                // Customer and room come from those rows, and the user code is admin because
                // SignIn without a user signs in as admin.
                foreach (var value in new[] { "@CommID=1001001", "@CustID=5501", "@RoomID=6601", "@RefundAmount=200.00", "@RefundBillSNum='TK-000777'", "@RefundMode='现金'",
                    "@BillTypeID=12", "@DrawMoneyMan='李退款'", "@PaperCode='110101198001010011'", "@Memo='多缴退还'", "@UserCode='admin'" })
                    Assert.Contains(value, receipt);
                // The bill type and bill number are also passed to the bill-use update.
                Assert.Contains("@BillTypeID=12, @BillsSign='TK-000777'", web.SqlLog().Single(l => l.Contains("Proc_HSPR_BillUse_UpdateData")));
                // Each refund gets a detail update tied to the new receipt. The id is taken from
                // after "@RefundID=" (10 characters) to the end of the line, so it must be the
                // last parameter, and the ids must come in the posted order.
                Assert.Equal(new[] { "9101", "9102" }, web.SqlLog().Where(l => l.Contains("Proc_HSPR_RefundFees_Detail_Update") && l.Contains("@ReceID=880001"))
                    .Select(l => l.Substring(l.IndexOf("@RefundID=") + 10)));

                // Calling with no rules drops the refund rows, so the filter returns nothing, the
                // state the second refund sees.
                web.SetRules();
                // With no unrefunded rows left the handler refuses with false and its message.
                Assert.Equal("false|费用已退，本次退款失败！", await web.Handler("RefundFees", "RefundReceipts", refund));
                // The filter ran again for the second request, for 2 in all.
                Assert.Equal(2, web.SqlLog().Count(l => l.Contains("Proc_HSPR_RefundFees_Filter")));
                // Still one receipt insert and two detail updates, so the refused request wrote
                // nothing.
                Assert.Single(web.SqlLog().Where(l => l.Contains("Proc_HSPR_RefundFeesReceipts_Insert")));
                Assert.Equal(2, web.SqlLog().Count(l => l.Contains("Proc_HSPR_RefundFees_Detail_Update")));
            }
        }

        [Fact]
        public async Task ReceptionSaveWritesTheReceptionAndItsTaskTheListFiltersByCallerAndACancelCanBeRefused()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The sign procedure returns JD-0042, which the handler must use as the new
                // reception number.
                web.SetRules(new { match = "Proc_Incident_GetReceptionSign", columns = new[] { "Sign:nvarchar" }, rows = new[] { new object[] { "JD-0042" } } });
                // The save posts a reception together with a reason code and an answer, the data
                // of a reception that is closed at once.
                var saved = await web.Handler("Reception", "SaveReception", new Dictionary<string, string>
                {
                    ["IncidentFlow"] = "0001", ["CommID"] = "1001001", ["CustHoldID"] = "8801", ["PostItUser"] = "赵报事", ["MobilePhone"] = "13900000042",
                    ["FixedTel"] = "021-5555", ["ReceState"] = "", ["InfoFrom"] = "电话", ["RegUser"] = "admin", ["ReceMemo"] = "厨房漏水", ["NetWorkAddr"] = "3栋",
                    ["ReceDocs"] = "", ["ReasonCodeList"] = "R01", ["AnswerContent"] = "已派人上门", ["IsOralAssign"] = "0",
                });
                Assert.Equal("true", saved);
                var insert = web.SqlLog().Single(l => l.Contains("Proc_Incident_Reception_Insert"));
                // Values are checked with their quotes so each is known to be passed as a string
                // argument. The flow-name text is not among the posted fields; the handler
                // supplies it.
                foreach (var value in new[] { "@ReceNum='JD-0042'", "@CustHoldID=8801", "'赵报事'", "'13900000042'", "'电话'", "'厨房漏水'", "'3栋'", "'快速处理流程'" })
                    Assert.Contains(value, insert);
                var task = web.SqlLog().Single(l => l.Contains("Proc_Incident_Task_Insert"));
                // The first single-quoted value of the reception insert must also appear in the
                // task insert, tying the task to its reception; the task also carries the reason
                // code, the answer and the finished state.
                foreach (var value in new[] { insert.Split('\'')[1], "'R01'", "'已派人上门'", "'已完结'" })
                    Assert.Contains(value, task);

                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "ReceCode:nvarchar", "ReceNum:nvarchar", "PostItUser:nvarchar" },
                    rows = new[] { new object[] { "r-42", "JD-0042", "赵报事" } }, outputs = new { PageCount = 1, Counts = 1 } });
                // Every filter field the search reads is posted empty so that only the caller's
                // phone narrows it.
                var search = new[] { "OrganCode", "CommID", "RegionName", "BuildName", "RoomSign", "CustName", "LinkmanTel", "ReceState", "InfoFrom", "ReceNum", "RegUser", "JSR",
                    "ReceStartDate", "ReceEndDate", "ReasonSortCode", "PayStateName", "RoomTypeList", "JGStartDate", "JGZGStartDate", "JGZGEndDate", "JGEndDate", "TaskType", "IsOralAssign" }
                    .ToDictionary(k => k, k => "");
                search["LinkmanTel"] = "1390000"; search["page"] = "1"; search["rows"] = "10";
                Assert.Contains("JD-0042", await web.Handler("Reception", "IncidentSearchReception", search));
                var call = web.SqlLog().Last(l => l.Contains("Proc_System_TurnPage"));
                Assert.Contains("View_Incident_Reception_Filter", call);
                // The phone is a contains-match on a null-guarded mobile column, so a partial
                // number finds the caller.
                Assert.Contains("PostItMobile,'') LIKE '%1390000%'", call);

                // A row count of 0 from the cancel procedure means no reception was cancelled.
                web.SetRules(new { match = "Proc_Incident_CancelReception", rowcount = 0 });
                // That zero count comes back to the client as an error-prefixed refusal.
                Assert.Equal("error:无法撤销", await web.Handler("Reception", "CancelReception", new Dictionary<string, string> { ["ReceCode"] = "r-42" }));
            }
        }

        [Fact]
        public async Task CommIntroDeleteRemovesOnlyARecordOfTheSignedInCommunity()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The action sqfc with OpType Delete removes a community record by IID.
                var delete = new Dictionary<string, string> { ["OpType"] = "Delete", ["IID"] = "42" };
                // With no rule the lookup finds nothing, so the handler answers false with its
                // not-found message.
                Assert.Equal("false:记录不存在", await web.Handler("CommIntro", "sqfc", delete));
                // The lookup is limited to the signed-in community, so an IID from another
                // community is not found.
                Assert.Contains("commid=1001001", web.SqlLog().Single(l => l.Contains("Proc_HSPR_ElegantDemeanor_Filter")));
                // A record not found in the community is never deleted.
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Proc_HSPR_ElegantDemeanor_Delete"));

                // Now the lookup returns record 42 of community 1001001, and the same request
                // deletes it once.
                web.SetRules(new { match = "Proc_HSPR_ElegantDemeanor_Filter", columns = new[] { "IID:bigint", "CommID:int" }, rows = new[] { new object[] { 42, 1001001 } } });
                Assert.Equal("true", await web.Handler("CommIntro", "sqfc", delete));
                Assert.Single(web.SqlLog().Where(l => l.Contains("Proc_HSPR_ElegantDemeanor_Delete")));
            }
        }

        [Fact]
        public async Task CorpCooperateDeleteRemovesOnlyARecordOfTheSignedInCompany()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(corpId: "1001");
                var delete = new Dictionary<string, string> { ["IID"] = "42" };
                // With no rule the ownership lookup finds nothing, so the delete answers false.
                Assert.Equal("false", await web.Handler("CorpCooperate", "delete", delete));
                // The lookup runs through the paging procedure, combining the signed-in company
                // and the posted IID.
                Assert.Contains("CorpID = 1001 AND IID = 42", web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage")));
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Proc_Corp_Cooperate_Delete"));

                // Once the lookup returns record 42 of company 1001, the delete goes ahead.
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "IID:bigint", "CorpID:int" }, rows = new[] { new object[] { 42, 1001 } }, outputs = new { PageCount = 1, Counts = 1 } });
                Assert.Equal("true", await web.Handler("CorpCooperate", "delete", delete));
                Assert.Single(web.SqlLog().Where(l => l.Contains("Proc_Corp_Cooperate_Delete")));
            }
        }

        [Fact]
        public async Task ParkingApprovalAnswersItsResultAsABoolean()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The approval is posted with every other field empty; no rules are set for this
                // request.
                var answer = await web.Handler("ComprehensiveAuditing", "EditParkingManage", new Dictionary<string, string>
                {
                    ["ID"] = "p-42", ["State"] = "审核通过", ["Reason"] = "", ["AuditingID"] = "a-42", ["ERPParkingCode"] = "", ["AuthorityPeople"] = "",
                });
                // The reply is JSON whose result is the boolean false, not the string "false".
                Assert.Contains("\"result\":false,", answer);
                // A failed approval carries its failure message beside the result.
                Assert.Contains("审核失败!", answer);
            }
        }

        [Fact]
        public async Task TemporaryParkingListKeepsToTheSignedInCommunity()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // Only a begin time is set; the empty end time must not drop the community filter.
                await web.Handler("Carpark", "ParkingTemporaryStopInfo", new Dictionary<string, string> { ["BeginTime"] = "2024-03-01", ["EndTime"] = "", ["page"] = "1", ["rows"] = "10" });
                var call = web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage"));
                Assert.Contains("View_HSPR_TempParkingFilter", call);
                // The community is written without spaces around the equals sign in this handler's
                // filter.
                Assert.Contains("CommID=1001001", call);
            }
        }

        [Fact]
        public async Task PrepaidOffsetApprovalInAClosedPeriodIsRefusedAndLeavesTheRoleUnaudited()
        {
            using (var web = new WebApp())
            {
                // Signs in through the page directly so a Roles value can be set; SignIn takes no
                // roles.
                var r = await web.Http.GetAsync(WebApp.Root + "/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&UserName=admin&Roles='000101'");
                Assert.True(r.IsSuccessStatusCode);
                // The reckoning check answers State 1, which the handler treats as a closed
                // accounting period.
                web.SetRules(new { match = "Proc_HSPR_RecknoFees_Check", columns = new[] { "State:int" }, rows = new[] { new object[] { 1 } } });
                // iIsAuditing 1 asks to approve roles 000101 for the given year and month.
                var answer = await web.Handler("AuditManage", "AuditingPreAudit", new Dictionary<string, string>
                {
                    ["iIsAuditing"] = "1", ["FeesRoleCodes"] = "000101", ["CreYear"] = "2024", ["CreMonth"] = "3", ["AuditID"] = "42",
                });

                Assert.StartsWith("false|", answer);
                // The refusal names the closed period.
                Assert.Contains("扎账", answer);
                // No statement touches the role auditing table, so the role stays unaudited.
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Tb_HSPR_AuditCorpCostItemFeesAuditing"));
            }
        }

        [Fact]
        public async Task FollowUpDeleteMarksOnlyTheUsersOwnRecordsDeleted()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Two ids are sent as a comma list, together with the user whose records may be
                // marked.
                await web.Handler("AppPageClass", "Delete_YX", new Dictionary<string, string> { ["idList"] = "f-1,f-2", ["UserCode"] = "zhang" });

                var update = web.SqlLog().Single(l => l.Contains("UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp SET IsDelete=1"));
                // Each id is quoted inside IN, and the user condition limits the update to that
                // user's own follow-ups.
                Assert.Contains("WHERE ID IN('f-1','f-2') AND FollowUpUserCode='zhang'", update);
            }
        }

        [Fact]
        public async Task BudgetFeesReportWithoutABudgetLevelRunsTheReport()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The report procedure returns one subject row for the JSON to carry.
                web.SetRules(new { match = "Proc_Budget_BudgetPlan_FeesReport", columns = new[] { "SubjectName:nvarchar", "Amount:decimal(18,2)" }, rows = new[] { new object[] { "物业费", 1200.5 } } });
                var json = await web.Handler("Budget", "Budget_BudgetPlan_FeesReport", new Dictionary<string, string> { ["BudgetCompany"] = "B01", ["BudgetYear"] = "2024" });

                Assert.Contains("物业费", json);
                // BudgetLevel is not posted, and the procedure receives it as NULL rather than as
                // an empty string.
                Assert.Contains(web.SqlLog(), l => l.Contains("Proc_Budget_BudgetPlan_FeesReport") && l.Contains("@BudgetLevel=NULL"));
            }
        }

        [Fact]
        public async Task BankCustSurrSearchTakesTheEndDatesAsUpperBounds()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Two date ranges, begin and charge, are posted as from and to pairs.
                await web.Handler("BankAgentSet", "SearchBankCustSurr", new Dictionary<string, string>
                {
                    ["BeginDate1"] = "2024-03-01", ["BeginDate2"] = "2024-03-31", ["ChargeDate1"] = "2024-04-01", ["ChargeDate2"] = "2024-04-30", ["page"] = "1", ["rows"] = "10",
                });

                // datediff(day, bound, column) >= 0 means on or after the bound and <= 0 means on
                // or before it. With the end of March as the bound, a row dated within March gives
                // a negative difference and passes.
                var call = web.SqlLog().Single(l => l.Contains("datediff(day,'2024-03-01',BeginDate)"));
                Assert.Contains("datediff(day,'2024-03-01',BeginDate) >= 0", call);
                Assert.Contains("datediff(day,'2024-03-31',BeginDate) <= 0", call);
                Assert.Contains("datediff(day,'2024-04-01',ChargeDate) >= 0", call);
                Assert.Contains("datediff(day,'2024-04-30',ChargeDate) <= 0", call);
            }
        }

        [Fact]
        public async Task PrepaidDetailListGivesTheTotalOfAllPages()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // One row comes back, but the outputs report 3 rows in all over 3 pages of size 1.
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "RecdID:bigint", "ReceID:int", "CustID:bigint" },
                    rows = new[] { new object[] { 1, 11, 5501 } }, outputs = new { PageCount = 3, Counts = 3 } });
                var json = await web.Handler("PrecReceFee", "searchprecostsdetail", new Dictionary<string, string> { ["CustID"] = "5501", ["page"] = "1", ["rows"] = "1" });
                // The total is the Counts output, 3, not the single row of this page.
                Assert.StartsWith("{\"total\":3,", json);
            }
        }

        [Fact]
        public async Task PrepaidOffsetListFiltersByPropertyFees()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // An empty page is enough; only the SQL text is checked.
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "IID:nvarchar" }, rows = new object[0], outputs = new { PageCount = 0, Counts = 0 } });
                var fields = new Dictionary<string, string> { ["IsProperty"] = "1", ["page"] = "1", ["rows"] = "10" };
                await web.Handler("PrecReceFee", "searchprecostsoffset", fields);
                // IsProperty 1 limits the list to offsets that have fees.
                Assert.Contains("and FeesCount > 0", web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task OldCustomerNameSearchWithoutAProjectLooksInEveryProject()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Both handlers below page through this same empty rule.
                web.SetRules(new { match = "Proc_System_TurnPage", columns = new[] { "CustID:bigint" }, rows = new object[0], outputs = new { PageCount = 0, Counts = 0 } });
                var fields = new Dictionary<string, string> { ["OldCustName"] = "王", ["page"] = "1", ["rows"] = "10" };
                // The same fields go to two handlers that both offer this search, and both must
                // behave the same.
                await web.Handler("PressureTest", "searchcustomercontain", fields);
                await web.Handler("Customer", "searchcustomercontain", fields);
                var calls = web.SqlLog().Where(l => l.Contains("Proc_System_TurnPage")).ToList();
                Assert.Equal(2, calls.Count);
                // \s+ accepts any whitespace between where and the name filter. Without a posted
                // project neither handler adds a project condition before it.
                Assert.All(calls, c => Assert.Matches(@"Tb_HSPR_CustomerChangeName where\s+CustName like '%王%'", c));
            }
        }

        [Fact]
        public async Task KeyReplaceWithATakenCodeLeavesTheOldKeyUntouched()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The key-code count finds one matching key, so the new code counts as taken.
                web.SetRules(new { match = "SELECT COUNT(1) FROM View_Tb_Key_KeyInfo", columns = new[] { "N:int" }, rows = new[] { new object[] { 1 } } });
                var answer = await web.Handler("Key_KeyInfo", "SaveReplace", new Dictionary<string, string>
                {
                    ["ID"] = "k1", ["CommID"] = "1001001", ["KeyCode"] = "A-02", ["DataType"] = "客户钥匙", ["OpType"] = "Edit", ["RegisterUserName"] = "张三",
                });

                // The handler answers with its duplicate-key message.
                Assert.Contains("钥匙编号重复", answer);
                // No statement carries the damaged-state text, so the old key is not marked.
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("已损坏"));
            }
        }

        [Fact]
        public async Task QuestionnaireStatisticsJobRunsInTheSignedInCompanysDatabase()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // StartTask queues a job rather than running the statistics in this request.
                await web.Handler("QuestionReportNew", "StartTask", new Dictionary<string, string> { ["CommIDs"] = "1001001", ["QPStarTime"] = "2024-01-01", ["QPEndTime"] = "2024-06-30" });
                var job = web.SqlLog().Single(l => l.Contains("Proc_Job_Begin"));
                Assert.Contains("Proc_QuestionnaireInvestigate_Static_NEW", job);
                // The database name is expected as HM after this sign-in, so the handler passes it
                // to the job.
                Assert.Contains("@DbName='HM'", job);
            }
        }

        [Fact]
        public async Task RenovationSentForAuditWithoutAuditRolesIsApproved()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // Three rules. One attached file exists, no audit roles are set up, and every
                // statement on the renovation table reports one row changed.
                web.SetRules(new { match = "FROM Tb_Reno_AttachedFile", columns = new[] { "n:int" }, rows = new[] { new object[] { 1 } } },
                    new { match = "from Tb_Reno_AuditingSet", columns = new[] { "n:int" }, rows = new[] { new object[] { 0 } } },
                    new { match = "Tb_Reno_Renovation", rowcount = 1 });
                // OpType edit sends renovation rn-1 for audit; the empty ApplicationPath is posted
                // as is.
                await web.Handler("Renovation", "SaveRenovationAuditing", new Dictionary<string, string> { ["OpType"] = "edit", ["ID"] = "rn-1", ["RoomID"] = "6601", ["QRCode"] = "qr-1.bmp", ["ApplicationPath"] = "" });
                // Last is used because more than one renovation statement can set AuditState
                // during the save; the final one decides.
                var state = web.SqlLog().Last(l => l.Contains("Tb_Reno_Renovation") && l.Contains("AuditState="));
                // With no audit roles configured the renovation goes straight to the audited
                // state.
                Assert.Contains("AuditState='已审核'", state);
                Assert.Contains("WHERE ID='rn-1'", state);
            }
        }

        [Fact]
        public async Task RenovationFeeSaveWritesTheFeeOfTheRenovation()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // An empty ID makes this an insert linking fee 880001 to renovation rn-1.
                await web.Handler("Renovation", "SaveFees", new Dictionary<string, string> { ["ID"] = "", ["RID"] = "rn-1", ["FeesID"] = "880001" });
                var insert = web.SqlLog().Single(l => l.Contains("Tb_Reno_Fees"));
                Assert.Contains("[RID],[FeesID]", insert);
                // Both values are quoted strings in the column order shown above.
                Assert.Contains("'rn-1','880001'", insert);
            }
        }

        [Fact]
        public async Task ParkingSearchBySaleStateFiltersTheReservedForSaleFlag()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // IsSale 1 filters on the reserved-for-sale flag.
                await web.Handler("Parking", "search", new Dictionary<string, string> { ["IsSale"] = "1", ["page"] = "1", ["rows"] = "10" });
                var call = web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage"));
                Assert.Contains("view_HSPR_Parking_Filter", call);
                // ISNULL treats a missing flag as 0, so only rows flagged 1 match.
                Assert.Contains("ISNULL(ReserveSale,0)=1", call);
            }
        }

        [Fact]
        public async Task WarehouseMaterialSaveKeepsAHashInTheStoragePlace()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // strJson carries rows as JSON; the storage place holds a hash sign.
                Assert.Equal("true", await web.Handler("MtWarehouseManager", "WarehouseManagerSave", new Dictionary<string, string>
                {
                    ["strJson"] = "{\"rows\":[{\"MaterialId\":\"m-7\",\"DepositPlace\":\"A区#3架\",\"BuyMethod\":\"统购\"}]}", ["WareHouseId"] = "w-1",
                }));
                var insert = web.SqlLog().Single(l => l.Contains("Tb_Mt_WareHouseMaterial") && l.Contains("INSERT"));
                // The hash sign reaches the insert unchanged.
                Assert.Contains("A区#3架", insert);
            }
        }

        [Fact]
        public async Task WarehouseMaterialAssignWithoutMaterialsOrWarehousesDeletesNothing()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Both id lists are empty while the other fields are filled.
                await web.Handler("MtWarehouseManager", "InsertAllWarehouseMaterial", new Dictionary<string, string>
                {
                    ["MaterialIdS"] = "", ["WarehouseIdS"] = "", ["SafeCount"] = "5", ["Taxes"] = "0.13", ["BuyMethod"] = "统购",
                });
                // Nothing is deleted when no materials or warehouses are named.
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Delete from Tb_Mt_WareHouseMaterial"));
            }
        }

        /// <summary>
        /// Shared order form for the two order tests, which differ only in OpType.
        /// </summary>
        static Dictionary<string, string> OrderFields(string opType) => new Dictionary<string, string>
        {
            ["OpType"] = opType, ["OrderCode"] = "YY-0815", ["OrderNum"] = "N-0815", ["OrderCommID"] = "1001001", ["RoomID"] = "6601",
            ["StartDate"] = "2024-03-01", ["EndDate"] = "2024-03-31", ["TotalAmount"] = "300", ["CorpStanID"] = "11", ["CorpCostID"] = "22",
        };

        [Fact]
        public async Task OrderEditAddsNoSecondPrepaidBill()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // An update of an existing order answers true.
                Assert.Equal("true", await web.Handler("CSManagement", "SaveOrder", OrderFields("update")));
                // No prepaid fee is inserted on an edit, so saving twice never bills twice.
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Proc_HSPR_Fees_Insert"));
            }
        }

        [Fact]
        public async Task NewOrdersPrepaidBillCarriesTheOrderCode()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // Inserting a new order creates its prepaid fee.
                Assert.Equal("true", await web.Handler("CSManagement", "SaveOrder", OrderFields("insert")));
                var insert = web.SqlLog().Single(l => l.Contains("Proc_HSPR_Fees_Insert"));
                // The fee row carries the order code, linking the bill to its order.
                Assert.Contains("@OrderCode='YY-0815'", insert);
            }
        }

        [Fact]
        public async Task PaymentConfigSaveStoresThePostedChannel()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // Id 0 makes this an add; channel is one of the posted config fields.
                Assert.Equal("true", await web.Handler("PaymentConfig", "add", new Dictionary<string, string>
                {
                    ["Id"] = "0", ["orgid"] = "o-1", ["appid"] = "a-1", ["custid"] = "c-1", ["appkey"] = "k-1", ["subbranch"] = "s-1", ["channel"] = "wxpay",
                }));
                var insert = web.SqlLog().Single(l => l.Contains("Proc_HSPR_PaymentConfig_Insert"));
                // The posted channel reaches the insert procedure.
                Assert.Contains("wxpay", insert);
            }
        }

        [Fact]
        public async Task FixedAssetsLossSearchByAssetMatchesTheAssetColumn()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Every search field is posted empty, then only the asset name is set.
                var fields = new[] { "WorkFlowTypeId", "UserName", "CheckStartDate", "CheckEndDate", "LossAssets", "LossDepart", "SLossDate", "ELossDate",
                    "SLossMoney", "ELossMoney", "SWorkDays", "EWorkDays", "CompleteName" }.ToDictionary(k => k, k => "");
                fields["LossAssets"] = "打印机"; fields["page"] = "1"; fields["rows"] = "10";
                await web.Handler("OAControl", "FixedAssetsLossTableSearch", fields);
                // The asset text is matched in the LossAssets column.
                Assert.Contains("LossAssets LIKE '%打印机%'", web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task LeaveSearchByReasonMatchesTheReasonColumn()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Same pattern for leave requests, with the reason field set.
                var fields = new[] { "WorkFlowTypeId", "UserName", "AskForLeaveUser", "CheckStartDate", "CheckEndDate", "WhatThing", "UseDepart",
                    "SDays", "EDays", "SWorkDays", "EWorkDays", "CompleteName", "Title" }.ToDictionary(k => k, k => "");
                fields["WhatThing"] = "探亲"; fields["page"] = "1"; fields["rows"] = "10";
                await web.Handler("OAControl", "AskForLeaveSearch", fields);
                // The reason text is matched in the WhatThing column.
                Assert.Contains("WhatThing LIKE '%探亲%'", web.SqlLog().Single(l => l.Contains("Proc_System_TurnPage")));
            }
        }

        [Fact]
        public async Task PotentialCustomerDeleteOfSeveralSelectedPassesTheWholeIdList()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Two ids joined by a comma, as a multi-row selection posts them.
                var ids = "6f9619ff-8b86-d011-b42d-00c04fc964f1,6f9619ff-8b86-d011-b42d-00c04fc964f2";
                // All three handlers get the same Del request.
                foreach (var handler in new[] { "Renting_PotentialCustomers", "Renting_PotentialCustomers_ZJ", "Renting_PotentialCustomers_Organ_ZJ" })
                    await web.Handler(handler, "Del", new Dictionary<string, string> { ["idList"] = ids });

                // One call per handler must carry @idList.
                var calls = web.SqlLog().Where(l => l.Contains("PotentialCustomers") && l.Contains("@idList")).ToArray();
                Assert.Equal(3, calls.Length);
                // Each call passes the whole list as one quoted string, not just its first id.
                Assert.All(calls, c => Assert.Contains("'" + ids + "'", c));
            }
        }

        [Fact]
        public async Task FollowUpDeleteOfSeveralRecordsIsRefusedWhenOneIsAnotherUsers()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The check for records of other users finds one, since SignIn without a user is
                // admin.
                web.SetRules(new { match = "WHERE ID IN ('f-1','f-2') AND FollowUpUserCode <>'admin'", columns = new[] { "N:int" }, rows = new[] { new object[] { 1 } } });
                var answer = await web.Handler("Renting_PotentialCustomers_FollowUp", "Del", new Dictionary<string, string> { ["idList"] = "f-1,f-2" });

                // The refusal says a record is not the user's own.
                Assert.Contains("不是本人跟进", answer);
                // No record is marked deleted when any one of them belongs to someone else.
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("SET IsDelete=1"));
            }
        }

        [Fact]
        public async Task SmsSplitIntoNumberedPartsKeepsEachPartWithinTheLimit()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The text is 39 characters long.
                var text = "Dear owner, the property fee is now due";
                // The message-update procedure returns the same text for the handler to split.
                web.SetRules(new { match = "Proc_Sms_MaySend_UpdateMsg", columns = new[] { "Message" }, rows = new[] { new object[] { text } } });
                // hiIsMul 1 asks for numbered parts of at most 20 characters each.
                await web.Handler("SMS", "MaySendCre", new Dictionary<string, string> { ["CustIDs"] = "5501", ["Message"] = text, ["hiIsMul"] = "1", ["LimitNum"] = "20" });

                // Each part is read from the @Message argument of an insert.
                var parts = web.SqlLog().Where(l => l.Contains("Proc_Sms_MaySend_Insert"))
                    .Select(l => System.Text.RegularExpressions.Regex.Match(l, "@Message='([^']*)'").Groups[1].Value).ToArray();
                // Each suffix such as (3-1) is 5 characters, leaving 15 characters of text per
                // part: 39 splits into 15, 15 and 9, so 3 parts.
                Assert.Equal(new[] { "(3-1)", "(3-2)", "(3-3)" }, parts.Select(p => p.Substring(p.Length - 5)));
                // The numbered parts, 20, 20 and 14 characters long, stay within the limit.
                Assert.All(parts, p => Assert.True(p.Length <= 20, p));
                // Joining the parts without their suffixes gives back the original text, so no
                // character is lost or repeated.
                Assert.Equal(text, string.Concat(parts.Select(p => p.Substring(0, p.Length - 5))));
            }
        }

        [Fact]
        public async Task EmptyRoomFeesJobGetsNoCostIdsWhenNoneOfTheSentOnesIsAnItemOfTheCommunity()
        {
            // The same fields are posted in two fresh WebApp instances, each with its own log and
            // rules.
            var fields = new Dictionary<string, string> { ["StartDate"] = "2024-05", ["CommIDs"] = "1001001", ["hCommID"] = "1001001", ["CorpCostIDs"] = "101" };
            using (var web = new WebApp())
            {
                await web.SignIn();
                await web.Handler("FinalEmptyRoomFeesReport", "StartTask", fields);
                var job = web.SqlLog().Single(l => l.Contains("Proc_Job_Begin"));
                // Without a cost-item rule, cost 101 is not an item of the community, so an empty
                // list is sent.
                Assert.Contains("@CorpCostIDs=''", job);
                // The unmatched id 101 does not reach the job.
                Assert.DoesNotContain("101", job);
            }
            using (var web = new WebApp())
            {
                await web.SignIn();
                // Cost 101 now maps to company cost 9001.
                web.SetRules(new { match = "Proc_HSPR_CostItem_Filter", columns = new[] { "CostID:int", "CorpCostID:int" }, rows = new[] { new object[] { 101, 9001 } } });
                await web.Handler("FinalEmptyRoomFeesReport", "StartTask", fields);
                // The job gets the mapped id 9001, not the posted one.
                Assert.Contains("@CorpCostIDs='9001'", web.SqlLog().Single(l => l.Contains("Proc_Job_Begin")));
            }
        }

        [Fact]
        public async Task PaymentBindingListKeepsATenantToItsOwnOrganWhateverOrganCodeIsPosted()
        {
            // CommID 0 and OrganCode 01 are posted; the first instance signs in with organ 0102.
            var fields = new Dictionary<string, string> { ["OrganCode"] = "01", ["CommID"] = "0", ["page"] = "1", ["rows"] = "10" };
            using (var web = new WebApp())
            {
                var r = await web.Http.GetAsync(WebApp.Root + "/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=zhao&UserName=zhao&OrganCode=0102");
                Assert.True(r.IsSuccessStatusCode);
                await web.Handler("PaymentSubject", "PaymentBindGetList", fields);
                // The posted 01 is ignored and the signed-in organ 0102 is used.
                Assert.Contains("OrganCode = 0102", web.SqlLog().Single(l => l.Contains("View_Tb_HSPR_PaymentBindList")));
            }
            using (var web = new WebApp())
            {
                // This sign-in as admin with organ 01 makes the second request.
                var r = await web.Http.GetAsync(WebApp.Root + "/SignIn.aspx?CorpID=1001&CommID=1001001&UserCode=admin&UserName=admin&OrganCode=01");
                Assert.True(r.IsSuccessStatusCode);
                // Now 0102 is posted instead.
                fields["OrganCode"] = "0102";
                await web.Handler("PaymentSubject", "PaymentBindGetList", fields);
                // For this sign-in no organ filter is applied at all.
                Assert.DoesNotContain("OrganCode =", web.SqlLog().Single(l => l.Contains("View_Tb_HSPR_PaymentBindList")));
            }
        }

        [Fact]
        public async Task WorkLogOfAnotherUserIsShownOnlyToAUserOnTheirAccessList()
        {
            // One work-log page rule, reused in both parts of the test.
            var page = new { match = "Proc_System_TurnPage", columns = new[] { "InfoId:nvarchar", "NowRecord:nvarchar", "Ex1:nvarchar", "Ex2:nvarchar", "WriteDate:nvarchar", "OutThing:nvarchar", "OutDate:nvarchar" },
                rows = new[] { new object[] { "w-1", "月度盘点", "1", "4", "2024-05-06", "外出", "2024-05-07" } }, outputs = new { PageCount = 1, Counts = 1 } };
            using (var web = new WebApp())
            {
                // User li views the log of user wang.
                await web.SignIn(userCode: "li");
                web.SetRules(page);
                // Without an access row the handler answers an empty array and never pages.
                Assert.Equal("[]", await web.Handler("OAWorkRecord", "SearchUser", new Dictionary<string, string> { ["UserCode"] = "wang" }));
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Proc_System_TurnPage"));
                // The access check asks whether wang shares his log with li.
                Assert.Contains("MyUserCode='wang' AND ToUserCode='li'", web.SqlLog().Single(l => l.Contains("Proc_OAPublicWork_WorkRecordNoticeUser_Filter")));

                // Adding an access row for wang to li lets the page through.
                web.SetRules(page, new { match = "Proc_OAPublicWork_WorkRecordNoticeUser_Filter", columns = new[] { "InfoId:int", "MyUserCode:nvarchar", "ToUserCode:nvarchar" }, rows = new[] { new object[] { 1, "wang", "li" } } });
                Assert.Contains("月度盘点", await web.Handler("OAWorkRecord", "SearchUser", new Dictionary<string, string> { ["UserCode"] = "wang" }));
            }
        }

        [Fact]
        public async Task ClaimCancelTakesBackOnlyThisReceiptsShareAndReopensARowItHadCompleted()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The link row ties 300 of record ls-1 to receipt 88.
                web.SetRules(new { match = "select * from Tb_HSPR_PayNotice_LSRelate", columns = new[] { "id:nvarchar", "rlid:nvarchar", "rlamount:decimal(18,2)", "rl_date:nvarchar", "rl_user:nvarchar", "rl_rece:nvarchar", "rl_drreceive:nvarchar", "rl_state:int" },
                    rows = new[] { new object[] { "r-1", "ls-1", 300, "2026-01-05", "admin", "88", "300", 0 } } });
                // The cancel takes receipt 88 back.
                Assert.Equal("true", await web.Handler("Allinpay", "LSRelateCancel", new Dictionary<string, string> { ["ReceID"] = "88" }));
                var update = web.SqlLog().Single(l => l.Contains("UPDATE Tb_HSPR_PayNotice_LS "));
                // Only this receipt's amount is subtracted from the record.
                Assert.Contains("RLAmount = isnull(RLAmount,0) - @RLamount", update);
                Assert.Contains("@id='ls-1'", update);
                // The amount may be written as 300 or 300.00; the word boundary rejects longer
                // numbers.
                Assert.Matches(@"@RLamount=300(\.00)?\b", update);
                // The completed flag is recomputed, so a record that was full turns back to not
                // completed.
                Assert.Contains("Is_Completed = CASE WHEN isnull(amount,0) = isnull(RLAmount,0) THEN '否'", update);
                // The link rows are deleted by receipt.
                Assert.Contains("rl_rece=@ReceID", web.SqlLog().Single(l => l.Contains("delete from Tb_HSPR_PayNotice_LSRelate")));
            }
        }

        [Fact]
        public async Task PropertyInfoAuditTogglesTheEntryNamedByItsId()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // IsAudit 1 for entry 77.
                Assert.Equal("true", await web.Handler("CommProperty", "IsAudit", new Dictionary<string, string> { ["InfoID"] = "77", ["IsAudit"] = "1" }));
                Assert.Contains("@InfoID=77", web.SqlLog().Single(l => l.Contains("Proc_HSPR_CommunityInfo_Shield")));
                // Only the community info procedure is used, not the activities one.
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("Proc_HSPR_CommActivities_Shield"));
            }
        }

        [Fact]
        public async Task QualityStandardSaveRefusesACodeThatAnotherStandardHolds()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The narrower rule comes first, so a check excluding st-1 finds nothing, while
                // other reads of the table see st-1 holding BZ-01.
                web.SetRules(new { match = "Id<>'st-1'", columns = new[] { "Id:nvarchar", "Code:nvarchar" } },
                    new { match = "FROM [Tb_Qm_Standard]", columns = new[] { "Id:nvarchar", "Code:nvarchar" }, rows = new[] { new object[] { "st-1", "BZ-01" } } });
                var fields = new Dictionary<string, string> { ["Id"] = "", ["Code"] = "BZ-01", ["CheckStandard"] = "地面无积水" };
                // A new standard with code BZ-01 is refused with -1.
                Assert.Equal("-1", await web.Handler("CsQuality", "SaveStandard", fields));
                fields["Id"] = "st-2";
                // Another standard, st-2, is refused as well.
                Assert.Equal("-1", await web.Handler("CsQuality", "SaveStandard", fields));
                // Neither refusal wrote anything.
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("INSERT INTO [Tb_Qm_Standard]") || l.Contains("UPDATE [Tb_Qm_Standard]"));

                fields["Id"] = "st-1";
                // Standard st-1 keeps its own code and is updated.
                Assert.Equal("1", await web.Handler("CsQuality", "SaveStandard", fields));
                Assert.Contains("st-1", web.SqlLog().Single(l => l.Contains("UPDATE [Tb_Qm_Standard]")));
            }
        }

        [Fact]
        public async Task KnowledgeTypeSaveWritesTheKnowledgeType()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                var fields = new Dictionary<string, string> { ["OpType"] = "edit", ["KnowTypeCode"] = "000001", ["KnowTypeName"] = "合同范本", ["OrganCode"] = "01" };
                // OpType edit updates type 000001.
                Assert.Equal("true", await web.Handler("KnowledgeTypeManage", "Save", fields));
                var update = web.SqlLog().Single(l => l.Contains("Proc_Sys_KnowledgeType_Update"));
                Assert.Contains("000001", update);
                Assert.Contains("合同范本", update);
                // Nothing about company cost is touched.
                Assert.DoesNotContain(web.SqlLog(), l => l.Contains("CorpCost"));
            }
        }

        [Fact]
        public async Task RectificationVerifiedAsPassedIsSavedBeforeTheTasksItemsAreCounted()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The rectification row ab-1 of task t-7 is not yet OK.
                web.SetRules(new { match = "FROM [Tb_Qm_TaskAbarbeitung]", columns = new[] { "Id:nvarchar", "TaskId:nvarchar", "IsOk:int" }, rows = new[] { new object[] { "ab-1", "t-7", 0 } } });
                var fields = new Dictionary<string, string> { ["Id"] = "ab-1", ["TaskId"] = "t-7", ["IsOk"] = "1", ["IsInTime"] = "是", ["ReduceCheckResult"] = "已整改合格" };
                // IsOk 1 marks it passed, and the handler answers "1".
                Assert.Equal("1", await web.Handler("CsQuality", "SaveHczgys", fields));
                var log = web.SqlLog().ToList();
                var update = log.FindIndex(l => l.Contains("UPDATE [Tb_Qm_TaskAbarbeitung]"));
                Assert.Contains("已整改合格", log[update]);
                // The update must come before the count over task t-7. If no count ran, FindIndex
                // gives -1 and the check fails.
                Assert.True(update < log.FindIndex(l => l.Contains("WHERE TaskId='t-7'")));
            }
        }

        [Fact]
        public async Task VisitPlanQuestionEditUpdatesTheQuestion()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // OpType edit saves question q-1.
                var fields = new Dictionary<string, string> { ["OpType"] = "edit", ["ID"] = "q-1", ["PlanID"] = "p-1", ["IssueProperty"] = "填空题", ["Sort"] = "3" };
                Assert.Equal("true", await web.Handler("Visit", "SaveVisitPlanQuestionnaire", fields));
                var update = web.SqlLog().Single(l => l.Contains("Update Tb_Visit_PlanQuestionnaire Set"));
                // The new sort value and the question id both appear in the update.
                Assert.Contains("[Sort]='3'", update);
                Assert.Contains("[ID]='q-1'", update);
            }
        }
    }
}
