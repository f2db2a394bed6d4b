// Stands in for TWTools.Push, the client of the app push services (JPush and the portal): only the members
// the program calls. No push service is reached: each message is written, one line each, to the file named
// by the appSettings key PushStandInLog (default: <temp>/push-standin.log).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace TWTools.Push
{
    public enum PushChannel { Jpush, Portal, Both }

    public enum PushAudienceCategory { Alias, ALIAS, PushByAlias, Tags, TAG, SpecificsMobileTel, Portal, CorpApp }

    public class PushAudience
    {
        public PushAudienceCategory Category { get; set; }
        public List<string> Objects { get; } = new List<string>();
    }

    public class PushModel
    {
        public PushModel() { }
        public PushModel(string appKey, string masterSecret) : this(appKey, masterSecret, PushChannel.Jpush, 3) { }
        public PushModel(string appKey, string masterSecret, PushChannel channel, int timeToLiveDays)
        {
            AppKey = appKey; MasterSecret = masterSecret; Channel = channel; TimeToLiveDays = timeToLiveDays;
        }

        public string AppKey { get; set; }
        public string MasterSecret { get; set; }
        public string AppSecret { get; set; }
        public PushChannel Channel { get; set; }
        public int TimeToLiveDays { get; set; }
        public string AppIdentifier { get; set; }
        public string Command { get; set; }
        public string CommandName { get; set; }
        public string KeyInfomation { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public int Badge { get; set; }
        public bool LowerExtraKey { get; set; }
        public bool APNSIsProduction { get; set; }
        public PushAudience Audience { get; } = new PushAudience();
        public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();
    }

    public static class Push
    {
        private static readonly object gate = new object();

        /// <summary>Sends the message to its audience in the background (here: writes it to the stand-in log); answers at once.</summary>
        public static string SendAsync(PushModel model)
        {
            Task.Run(() =>
            {
                string log = ConfigurationManager.AppSettings["PushStandInLog"];
                if (string.IsNullOrEmpty(log)) log = Path.Combine(Path.GetTempPath(), "push-standin.log");
                string line = string.Join("\t", DateTime.Now.ToString("s"), model.Channel, model.AppIdentifier, model.Command, model.Title, model.Message,
                    model.Audience.Category, string.Join(",", model.Audience.Objects), string.Join(",", model.Extras.Select(e => e.Key + "=" + e.Value)));
                lock (gate) File.AppendAllText(log, line.Replace("\r", " ").Replace("\n", " ") + Environment.NewLine);
            });
            return "";
        }
    }
}
