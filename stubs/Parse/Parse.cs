// Stand-in for the Parse SDK (not the Parse server): queries answer from stored rows, one JSON
// file a Parse class in the folder that PARSE_DATA names, by default the sample folder ParseData
// beside the program. A file value is stored as Parse's REST API writes it,
// {"__type": "File", "name": ..., "url": ...}; a relative url names a file beside the data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse
{
    public class ParseObject
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static ParseQuery<ParseObject> GetQuery(string className) => new ParseQuery<ParseObject>(className, new List<Func<ParseObject, bool>>());

        /// <summary>Null where the row has no such column, or a null value in it.</summary>
        public T Get<T>(string key) => values.TryGetValue(key, out object value) ? (T)value : default;

        internal static IEnumerable<ParseObject> Rows(string className)
        {
            string folder = Environment.GetEnvironmentVariable("PARSE_DATA") ?? Path.Combine(AppContext.BaseDirectory, "ParseData");
            using JsonDocument json = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, className + ".json")));
            return json.RootElement.EnumerateArray().Select(row =>
            {
                var parseObject = new ParseObject();
                foreach (JsonProperty column in row.EnumerateObject())
                    parseObject.values[column.Name] = column.Value.ValueKind switch
                    {
                        JsonValueKind.String => column.Value.GetString(),
                        JsonValueKind.Object => new ParseFile(new Uri(new Uri(Path.GetFullPath(folder) + "/"), column.Value.GetProperty("url").GetString())),
                        _ => null
                    };
                return parseObject;
            }).ToList();
        }
    }

    public class ParseQuery<T> where T : ParseObject
    {
        readonly string className;
        readonly List<Func<T, bool>> filters;

        internal ParseQuery(string className, List<Func<T, bool>> filters) => (this.className, this.filters) = (className, filters);

        public ParseQuery<T> WhereEqualTo(string key, object value) => new ParseQuery<T>(className, filters.Append(row => Equals(row.Get<object>(key), value)).ToList());

        /// <summary>The rows that match every WhereEqualTo.</summary>
        public Task<IEnumerable<T>> FindAsync() => Task.Run(() => ParseObject.Rows(className).Cast<T>().Where(row => filters.All(f => f(row))));
    }

    public class ParseFile
    {
        public ParseFile(Uri url) => Url = url;

        public Uri Url { get; }
    }
}
