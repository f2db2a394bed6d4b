/*
 * Exercises lease-contract fee calculation, room lease overlap checks and contract deletes through
 * Service.ashx handlers. Contract and setting rows are supplied as set procedure results.
 * ContractRules builds the rules for one contract and its one setting, varying only the audit
 * flag. The fee tests then read the logged fee-insert calls to see how the lease was split into
 * periods and amounts. Rule order matters where one procedure name is a prefix of another.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>Libraries' lease-contract fee calculation (RoomRental LeaseConFeesCalc -> CaluFee) through M_Main's Service.ashx.</summary>
    [Collection("web")]
    public class RentalTests
    {
        // The contract (monthly, paid by lease period, not continuous) and its one setting: 1 x 1000 a month from 16 Jan to 31 Mar.
        static object[] ContractRules(int auditing) => new object[]
        {
            // before Proc_HSPR_LeaseContract_Filter: that name is a prefix of this one
            new { match = "Proc_HSPR_LeaseContract_FilterAuditing", columns = new[] { "IsAuditing:int" }, rows = new[] { new object[] { auditing } } },
            new { match = "Proc_HSPR_LeaseContract_Filter",
                columns = new[] { "ContID:bigint", "LeaseBeginDate:nvarchar", "LeaseEndDate:nvarchar", "FavBeginDate:nvarchar", "FavEndDate:nvarchar",
                    "PostponeDate:nvarchar", "PayPeriod:int", "PayType:int", "IsContinueTime:int" },
                rows = new[] { new object[] { 8801, "2026-01-16", "2026-03-31", "", "", "", 1, 0, 0 } } },
            new { match = "Proc_HSPR_LeaseContractSetting_Filter",
                columns = new[] { "SetID:bigint", "CustID:bigint", "RoomID:bigint", "CostID:bigint", "RoundingNum:int", "ContPeriod:int", "ContNum:decimal",
                    "CalcType:int", "ContPrice:decimal", "IncreType:int", "IncreRate:decimal", "IncrePeriod:int", "DueDate:nvarchar", "BeginDate:nvarchar",
                    "EndDate:nvarchar", "IsWaiv:int", "WaivBeginDate:nvarchar", "WaivEndDate:nvarchar" },
                rows = new[] { new object[] { 9901, 5501, 6601, 7701, 2, 1, 1, 0, 1000, 0, 0, 0, "2026-01-16", "2026-01-16", "2026-03-31", 0, "", "" } } },
        };

        [Fact]
        public async Task LeaseConFeesCalcBillsWholeMonthsAndProratesTheBrokenOneUnlessUnderAudit()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // Only the contract id is posted; everything else comes from the filter
                // procedures' rows.
                var cont = new Dictionary<string, string> { ["ContID"] = "8801" };

                // An audit flag of 0 lets the calculation go ahead.
                web.SetRules(ContractRules(auditing: 0));
                Assert.Equal("true|合同费用计算成功！", await web.Handler("RoomRental", "LeaseConFeesCalc", cont));
                var fees = web.SqlLog().Where(l => l.Contains("Proc_HSPR_AuditingLeaseConFeesNew_Insert")).ToArray();
                // Expects three fee rows: two whole monthly periods and the broken tail. The tail
                // is 1000 × 16 / 31 = 516.129…, kept to the setting's RoundingNum of 2 places as
                // 516.13.
                Assert.Equal(3, fees.Length);
                // From a start on the 16th, each whole period runs to the 15th of the next month
                // and bills the full ContPrice of 1000 × ContNum 1.
                Assert.Contains("@FeesStateDate='2026-01-16 00:00:00.000', @FeesEndDate='2026-02-15 00:00:00.000', @DueAmount=1000,", fees[0]);
                Assert.Contains("@FeesStateDate='2026-02-16 00:00:00.000', @FeesEndDate='2026-03-15 00:00:00.000', @DueAmount=1000,", fees[1]);
                // the broken month is the tail, 16 - 31 Mar: 16 of March's 31 days of 1000
                Assert.Contains("@FeesStateDate='2026-03-16 00:00:00.000', @FeesEndDate='2026-03-31 00:00:00.000', @DueAmount=516.13,", fees[2]);
                // Each fee row carries ids from the contract and setting rows. For example, SetID
                // 9901 becomes @ContSetID.
                foreach (var value in new[] { "@ContID=8801", "@CustID=5501", "@RoomID=6601", "@CostID=7701", "@ContSetID=9901" })
                    Assert.Contains(value, fees[2]);

                // The same contract, now flagged as under audit.
                web.SetRules(ContractRules(auditing: 1));
                Assert.Equal("false|合同处于审核中", await web.Handler("RoomRental", "LeaseConFeesCalc", cont));
                // The count staying at 3 shows that the audited run wrote no further fee rows.
                Assert.Equal(3, web.SqlLog().Count(l => l.Contains("Proc_HSPR_AuditingLeaseConFeesNew_Insert")));
            }
        }

        [Fact]
        public async Task LeaseRoomCheckFindsAnApprovedLeaseLyingWithinTheNewRange()
        {
            using (var web = new WebApp())
            {
                await web.SignIn();
                // The rule answers only when the overlap query uses the new room's range, and it
                // returns C1, so the range posted for C2 collides with an existing lease.
                web.SetRules(new { match = "t.LeaseBeginTime, 23) BETWEEN '2024-01-01' AND '2024-12-31'", columns = new[] { "ContractID:nvarchar" }, rows = new[] { new object[] { "C1" } } });
                var answer = await web.Handler("LeaseManage", "ValidateLeaseContractRoom", new Dictionary<string, string>
                {
                    ["ContractID"] = "C2",
                    ["RoomData"] = "[{\"RoomID\":\"11\",\"RoomSign\":\"1-101\",\"LeaseBeginTime\":\"2024-01-01\",\"LeaseEndTime\":\"2024-12-31\"}]",
                });

                // A found overlap makes the result false, and the reply names the room by its
                // RoomSign.
                Assert.Contains("\"result\":false", answer);
                Assert.Contains("1-101", answer);
            }
        }

        [Fact]
        public async Task ContractDeleteOfSeveralSelectedContractsNamesEachOne()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // The delete is logged as an UPDATE of the contract table, answered as one row.
                web.SetRules(new { match = "UPDATE dbo.Tb_Renting_Contract ", rowcount = 1 });
                // idList is comma-separated; both contracts are selected at once.
                Assert.Contains("\"result\":true", await web.Handler("Renting_Contract", "Del", new Dictionary<string, string> { ["idList"] = "ct-1,ct-2" }));
                var delete = web.SqlLog().Single(l => l.Contains("UPDATE dbo.Tb_Renting_Contract "));
                // The ids are expected inline and quoted, both for the contract rows and for rows
                // linked by ContractID.
                Assert.Contains("ID in ('ct-1','ct-2')", delete);
                Assert.Contains("ContractID IN ('ct-1','ct-2')", delete);
            }
        }

        [Fact]
        public async Task RentalContractDeleteOfSeveralSelectedContractsPassesEachOne()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                web.SetRules(new { match = "UPDATE dbo.Tb_Renting_RentalContract ", rowcount = 1 });
                Assert.Contains("\"result\":true", await web.Handler("Renting_RentalContract", "Del", new Dictionary<string, string> { ["idList"] = "rc-1,rc-2" }));
                var delete = web.SqlLog().Single(l => l.Contains("UPDATE dbo.Tb_Renting_RentalContract "));
                // Here each id goes as its own numbered parameter, @Id0 then @Id1, in idList
                // order.
                Assert.Contains("RentalContractID IN (@Id0,@Id1)", delete);
                Assert.Contains("@Id0='rc-1', @Id1='rc-2'", delete);
            }
        }

        [Fact]
        public async Task LeaseConFeesCalcStoresAOneOffFixedPriceOnceWhetherPaidByMonthPartsOrContinuous()
        {
            using (var web = new WebApp())
            {
                await web.SignIn(commId: "1001001");
                // Runs twice: first PayType 1 and not continuous, then PayType 0 and continuous.
                // Each run must bill the one-off price once.
                foreach (var (payType, continuous) in new[] { (1, 0), (0, 1) })
                {
                    // The FilterAuditing, FilterCust and FilterContinue rules come before the
                    // plain setting Filter, whose name is a prefix of theirs.
                    web.SetRules(new object[] {
                        new { match = "Proc_HSPR_LeaseContract_FilterAuditing", columns = new[] { "IsAuditing:int" }, rows = new[] { new object[] { 0 } } },
                        new { match = "Proc_HSPR_LeaseContract_Filter", columns = new[] { "ContID:bigint", "LeaseBeginDate", "LeaseEndDate", "FavBeginDate", "FavEndDate", "PostponeDate",
                            "PayPeriod:int", "PayType:int", "IsContinueTime:int" }, rows = new[] { new object[] { 8801, "2026-01-16", "2026-03-31", "", "", "", 1, payType, continuous } } },
                        new { match = "Proc_HSPR_LeaseContractSetting_FilterCust", columns = new[] { "CustID:bigint", "RoomID:bigint", "CostID:bigint" }, rows = new[] { new object[] { 5501, 6601, 7701 } } },
                        new { match = "Proc_HSPR_LeaseContractSetting_FilterContinue", columns = new[] { "BeginDate", "EndDate", "DueDate" }, rows = new[] { new object[] { "2026-01-16", "2026-03-31", "2026-01-16" } } },
                        // one-off (ContPeriod 0) at the fixed price (CalcType 1) of 1000
                        new { match = "Proc_HSPR_LeaseContractSetting_Filter", columns = new[] { "SetID:bigint", "CustID:bigint", "RoomID:bigint", "CostID:bigint", "RoundingNum:int", "ContPeriod:int",
                            "ContNum:decimal", "CalcType:int", "ContPrice:decimal", "IncreType:int", "IncreRate:decimal", "IncrePeriod:int", "DueDate", "BeginDate", "EndDate", "IsWaiv:int", "WaivBeginDate", "WaivEndDate" },
                            rows = new[] { new object[] { 9901, 5501, 6601, 7701, 2, 0, 1, 1, 1000, 0, 0, 0, "2026-01-16", "2026-01-16", "2026-03-31", 0, "", "" } } } });
                    // Log length before this run, so only the new fee inserts are checked.
                    var before = web.SqlLog().Length;
                    Assert.Equal("true|合同费用计算成功！", await web.Handler("RoomRental", "LeaseConFeesCalc", new Dictionary<string, string> { ["ContID"] = "8801" }));
                    // Single demands exactly one fee row for the one-off setting, at 1000 with or
                    // without two decimals.
                    Assert.Matches(@"@DueAmount=1000(\.00)?,", Assert.Single(web.SqlLog().Skip(before), l => l.Contains("Proc_HSPR_AuditingLeaseConFeesNew_Insert")));
                }
            }
        }
    }
}
