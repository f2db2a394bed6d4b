// Stand-in for SQL Server (a plain stand-in, holds no data): the seed rules a run or test gives it, read from a JSON file on each request.
// [{"match": "up_GetUser", "columns": ["ID:int", "Name:nvarchar", "Amount:decimal(18,2)"], "rows": [[1, "Ann", 2.5]],
//   "outputs": {"@Total": 5}, "return": 0, "rowcount": 1, "then": {"columns": [...], "rows": [...]}}]   -- first rule whose match the batch text / procedure name contains;
//   "then" is a further result set after the rule's own (and may hold its own "then");
//   a bulk copy's destination: the first rule whose match its first batch (select * from <table>) contains gives the table's columns
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace SqlServerStub
{
    class Column
    {
        public string Name; public TypeInfo Type;

        // "Name:type", or "Name" (nvarchar)
        public static Column Of(string spec) => spec.LastIndexOf(':') is int k && k >= 0
            ? new Column { Name = spec.Substring(0, k), Type = TypeInfo.Of(spec.Substring(k + 1)) }
            : new Column { Name = spec, Type = TypeInfo.Of("nvarchar") };
    }

    class Rule
    {
        public List<Column> Columns; public List<object[]> Rows;
        public Dictionary<string, object> Outputs; public int? Return; public long? RowCount; public Rule Then;

        public object Output(string name) =>
            Outputs?.FirstOrDefault(kv => kv.Key.TrimStart('@').Equals(name.TrimStart('@'), StringComparison.OrdinalIgnoreCase)).Value;
    }

    static class Rules
    {
        public static string FilePath;

        public static Rule Find(string text)
        {
            if (!File.Exists(FilePath)) return null;
            string json;
            using (var s = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var rd = new StreamReader(s)) json = rd.ReadToEnd();
            if (json.Trim() == "") return null;
            object[] all;
            try { all = (object[])new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.DeserializeObject(json); }
            catch (Exception e) { throw new InvalidDataException("rules file " + FilePath + ": " + e.Message); }
            foreach (Dictionary<string, object> d in all)
            {
                var match = Get(d, "match") as string;
                if (string.IsNullOrEmpty(match) || text.IndexOf(match, StringComparison.OrdinalIgnoreCase) < 0) continue;
                return Read(d);
            }
            return null;
        }

        static Rule Read(Dictionary<string, object> d)
        {
                var rule = new Rule { Outputs = Get(d, "outputs") as Dictionary<string, object> };
                if (Get(d, "columns") is object[] cols)
                {
                    rule.Columns = cols.Select(c => Column.Of((string)c)).ToList();
                    rule.Rows = ((Get(d, "rows") as object[]) ?? new object[0]).Select(r => (object[])r).ToList();
                    for (int i = 0; i < rule.Columns.Count; i++)
                        rule.Columns[i].Type.Fit(rule.Rows.Select(r => i < r.Length ? r[i] : null));
                }
                if (Get(d, "return") != null) rule.Return = Convert.ToInt32(Get(d, "return"));
                if (Get(d, "rowcount") != null) rule.RowCount = Convert.ToInt64(Get(d, "rowcount"));
                if (Get(d, "then") is Dictionary<string, object> then) rule.Then = Read(then);
                return rule;
        }

        static object Get(Dictionary<string, object> d, string key) => d.TryGetValue(key, out var v) ? v : null;
    }
}
