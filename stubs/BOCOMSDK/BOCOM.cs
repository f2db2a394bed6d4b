// Stands in for the Bank of Communications payment SDK (class BOCOMSDK.BOCOM): only the members the program
// calls. No bank is reached: each order cancellation is written, one line each, to the file named by the
// appSettings key BocomStandInLog (default: <temp>/bocom-standin.log) and is answered as accepted.
using System;
using System.Configuration;
using System.IO;

namespace BOCOMSDK
{
    public class BOCOM
    {
        private readonly bool test;

        /// <param name="isTest">true: the bank's test environment.</param>
        public BOCOM(bool isTest) { test = isTest; }

        /// <summary>Cancels (refunds) a merchant order; true when the bank accepts it.</summary>
        public bool CancelOrder(string merNo, string subMerNo, string key, string merOrderNo, string tranTime, string clientIp)
        {
            string log = ConfigurationManager.AppSettings["BocomStandInLog"];
            if (string.IsNullOrEmpty(log)) log = Path.Combine(Path.GetTempPath(), "bocom-standin.log");
            File.AppendAllText(log, string.Join("\t", DateTime.Now.ToString("s"), test ? "test" : "prod", "CancelOrder", merNo, subMerNo, merOrderNo, tranTime, clientIp) + Environment.NewLine);
            return true;
        }
    }
}
