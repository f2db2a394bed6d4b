/*
 * Groups the codes that the account handlers compare against into small sealed classes. Each code
 * sits in a private static field behind a static property with a getter and a setter. A value is
 * therefore shared across the process, and an assignment changes it for every later reader. None
 * of these classes holds instance state or calls other code.
 */
namespace TypeRule
{
    // Codes read by the Libraries handlers: 入账方式, 居住类型, 审核类别, 账务类型 and the like.

    /// <summary>
    /// 入账方式
    /// </summary>
    public sealed class TWAccountWay
    {
        /// <summary>
        /// The initial values 1 to 5 are all distinct. The setters accept any value, so one
        /// assignment could make two ways share a code.
        /// </summary>
        private static int mChgFee = 1;
        private static int mRefund = 2;
        private static int mPreCosts = 3;
        private static int mPreRefund = 4;
        private static int mSurplus = 5;

        /// <summary>收费</summary>
        public static int ChgFee { get { return mChgFee; } set { mChgFee = value; } }
        /// <summary>退款</summary>
        public static int Refund { get { return mRefund; } set { mRefund = value; } }
        /// <summary>预交(预存登记)</summary>
        public static int PreCosts { get { return mPreCosts; } set { mPreCosts = value; } }
        /// <summary>预交退款</summary>
        public static int PreRefund { get { return mPreRefund; } set { mPreRefund = value; } }
        /// <summary>现金结转</summary>
        public static int Surplus { get { return mSurplus; } set { mSurplus = value; } }
    }

    /// <summary>
    /// 居住类型
    /// </summary>
    public sealed class TWLiveType
    {
        /// <summary>
        /// Owner is 1, Client is 2 and OTher is 3. The property keeps its capital T, so callers
        /// must spell it OTher.
        /// </summary>
        private static int mOwner = 1;
        private static int mClient = 2;
        private static int mOTher = 3;

        /// <summary>业主</summary>
        public static int Owner { get { return mOwner; } set { mOwner = value; } }
        /// <summary>租户</summary>
        public static int Client { get { return mClient; } set { mClient = value; } }
        /// <summary>其它(同住人)</summary>
        public static int OTher { get { return mOTher; } set { mOTher = value; } }
    }

    /// <summary>
    /// 审核类别：数字 n 对应 Tb_HSPR_AuditingSet.IsAuditing{n}（AppGlobal.GetIsAuditing）
    /// </summary>
    public sealed class TWAuditType
    {
        /// <summary>
        /// By that mapping, AllFees (1) reads IsAuditing1 and Contract (4) reads IsAuditing4.
        /// </summary>
        private static int mAllFees = 1;
        private static int mAllPreOffset = 2;
        private static int mPaymentApply = 3;
        private static int mContract = 4;

        /// <summary>费用审核</summary>
        public static int AllFees { get { return mAllFees; } set { mAllFees = value; } }
        /// <summary>预交冲抵审核</summary>
        public static int AllPreOffset { get { return mAllPreOffset; } set { mAllPreOffset = value; } }
        /// <summary>付款申请审核</summary>
        public static int PaymentApply { get { return mPaymentApply; } set { mPaymentApply = value; } }
        /// <summary>合同审核</summary>
        public static int Contract { get { return mContract; } set { mContract = value; } }
    }

    /// <summary>
    /// 账务类型(AccountFlag)
    /// </summary>
    public sealed class TWAccountType
    {
        /// <summary>
        /// Only one account flag is defined here: Sporadic, with the value 1.
        /// </summary>
        private static int mSporadic = 1;

        /// <summary>临时账</summary>
        public static int Sporadic { get { return mSporadic; } set { mSporadic = value; } }
    }

    /// <summary>
    /// 计费公式(StanFormula，字符串)
    /// </summary>
    public sealed class TWStanFormula
    {
        /// <summary>
        /// These codes are strings, not ints, so callers compare text. "5" matches Dosage, but the
        /// number 5 or the text "05" would not. The values jump from "5" straight to "11" and then
        /// run to "15".
        /// </summary>
        private static string mDosage = "5";
        private static string mQuarterFixed = "11";
        private static string mQuarterBuildArea = "12";
        private static string mQuarterInteriorArea = "13";
        private static string mQuarterGardenArea = "14";
        private static string mQuarterParkArea = "15";

        /// <summary>按用量</summary>
        public static string Dosage { get { return mDosage; } set { mDosage = value; } }
        /// <summary>按季固定金额</summary>
        public static string QuarterFixed { get { return mQuarterFixed; } set { mQuarterFixed = value; } }
        /// <summary>按季建筑面积</summary>
        public static string QuarterBuildArea { get { return mQuarterBuildArea; } set { mQuarterBuildArea = value; } }
        /// <summary>按季套内面积</summary>
        public static string QuarterInteriorArea { get { return mQuarterInteriorArea; } set { mQuarterInteriorArea = value; } }
        /// <summary>按季花园面积</summary>
        public static string QuarterGardenArea { get { return mQuarterGardenArea; } set { mQuarterGardenArea = value; } }
        /// <summary>按季车位面积</summary>
        public static string QuarterParkArea { get { return mQuarterParkArea; } set { mQuarterParkArea = value; } }
    }

    /// <summary>
    /// 费用状态
    /// </summary>
    public sealed class TWCostType
    {
        /// <summary>
        /// Provisional is 3; this class defines no other cost state.
        /// </summary>
        private static int mProvisional = 3;

        /// <summary>临时费用</summary>
        public static int Provisional { get { return mProvisional; } set { mProvisional = value; } }
    }
}
