/*
 * Wraps one JSON text that Json.NET has parsed into tokens, with fractional numbers read as
 * decimal and date-like strings left as text. The lookup methods return null or empty values for
 * missing keys instead of throwing. SelectToken walks a slash-separated key path from Content;
 * GetDictionary, GetObject and GetTable use it and then convert the token they find. The static
 * ToDictionary, ToValue and ToTable work recursively: objects become MyDictionary, arrays become
 * DataTables with string columns, and scalars become their raw values. MyJsonConvert calls these
 * static methods directly.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemberClient
{
    /// <summary>
    /// 一个报文(JSON)的读取:按键取值、取字典、取对象、取表格
    /// </summary>
    public class MyJson
    {
        /// <summary>
        /// 报文根节点(解析失败时为 null)
        /// </summary>
        public object Content { get; private set; }

        /// <summary>
        /// 解析报文;数字按 decimal、日期按原文保留
        /// </summary>
        /// <param name="json">报文文本</param>
        public MyJson(string json)
        {
            // Empty or malformed text leaves Content null, and then every path lookup returns null
            // or an empty result.
            Content = Parse(json);
        }

        /// <summary>
        /// 解析 JSON 文本(失败时返回 null)
        /// </summary>
        public static JToken Parse(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
                {
                    // Decimal keeps amounts such as 0.1 exact, where double would round them.
                    // Leaving dates unparsed keeps time strings exactly as the server sent them.
                    reader.FloatParseHandling = FloatParseHandling.Decimal;
                    reader.DateParseHandling = DateParseHandling.None;
                    return JToken.ReadFrom(reader);
                }
            }
            catch (JsonException)
            {
                // Malformed text raises JsonReaderException, which is a JsonException, so it ends
                // up here as null.
                return null;
            }
        }

        /// <summary>
        /// 取节点下某键的值:字符串原样返回,对象与数组返回其 JSON 文本;没有时返回空串
        /// </summary>
        /// <param name="content">节点(Content 或其下级)</param>
        /// <param name="key">键名</param>
        public string GetDirValueByKey(object content, string key)
        {
            JObject obj = content as JObject;
            if (obj == null)
            {
                return string.Empty;
            }
            // A missing key gives a null token, which is handled the same way as an explicit JSON
            // null.
            JToken token = obj[key];
            if (token == null || token.Type == JTokenType.Null)
            {
                return string.Empty;
            }
            // Scalars use invariant formatting, so 12.5 stays "12.5" even under a culture that
            // uses a decimal comma.
            if (token is JValue)
            {
                return ValueToString((JValue)token);
            }
            // Nested objects and arrays come back as compact JSON text with no whitespace.
            return token.ToString(Formatting.None);
        }

        /// <summary>
        /// 取根节点下某键的对象为字典(值为字符串、数字等;下级对象为字典,数组为表格;没有时为空字典)
        /// </summary>
        /// <param name="key">键名</param>
        public MyDictionary<string, object> GetDictionary(string key)
        {
            // A missing key or a non-object value gives an empty dictionary, so callers can index
            // the result without checking for null.
            return ToDictionary(SelectToken(key) as JObject) ?? new MyDictionary<string, object>();
        }

        /// <summary>
        /// 取根节点下某键的内容转为对象
        /// </summary>
        /// <param name="key">键名</param>
        public T GetObject<T>(string key)
        {
            JToken token = SelectToken(key);
            if (token == null || token.Type == JTokenType.Null)
            {
                return default(T);
            }
            // ToObject errors caused by a shape mismatch are not caught here and reach the caller.
            return token.ToObject<T>();
        }

        /// <summary>
        /// 按路径("body/noticeinfo")取数组为表格
        /// </summary>
        /// <param name="path">以/分隔的键路径</param>
        public DataTable GetTable(string path)
        {
            return ToTable(SelectToken(path) as JArray, path);
        }

        /// <summary>
        /// 按以/分隔的路径取节点
        /// </summary>
        public JToken SelectToken(string path)
        {
            JToken token = Content as JToken;
            // For "body/noticeinfo" this reads Content["body"] and then ["noticeinfo"]. If a step
            // finds nothing, the next step sees a non-object and returns null.
            foreach (string key in path.Split('/'))
            {
                JObject obj = token as JObject;
                if (obj == null)
                {
                    return null;
                }
                token = obj[key];
            }
            return token;
        }

        /// <summary>
        /// 对象转为字典
        /// </summary>
        public static MyDictionary<string, object> ToDictionary(JObject obj)
        {
            if (obj == null)
            {
                return null;
            }
            MyDictionary<string, object> dic = new MyDictionary<string, object>();
            foreach (JProperty prop in obj.Properties())
            {
                // Each nested value is converted under its own key, so a nested array becomes a
                // table named after that key.
                dic[prop.Name] = ToValue(prop.Value, prop.Name);
            }
            return dic;
        }

        /// <summary>
        /// 节点转为界面使用的值:对象 → 字典,数组 → 表格,其余 → 字符串/数字
        /// </summary>
        public static object ToValue(JToken token, string name)
        {
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }
            if (token is JObject)
            {
                return ToDictionary((JObject)token);
            }
            if (token is JArray)
            {
                return ToTable((JArray)token, name);
            }
            // Scalars keep their Json.NET type: decimal for fractional numbers, an integer type
            // for whole numbers, and string or bool otherwise.
            return ((JValue)token).Value;
        }

        /// <summary>
        /// 数组(每项一个对象)转为表格:列为各行键名之并集,值为字符串
        /// </summary>
        public static DataTable ToTable(JArray array, string name)
        {
            if (array == null)
            {
                return null;
            }
            DataTable dt = new DataTable(name ?? string.Empty);
            foreach (JToken item in array)
            {
                JObject row = item as JObject;
                // Items that are not objects are skipped, so an array like [1,2] gives a table
                // with no rows.
                if (row == null)
                {
                    continue;
                }
                // Columns are the union of keys seen so far. Rows added before a column existed
                // hold DBNull in that column.
                foreach (JProperty prop in row.Properties())
                {
                    if (!dt.Columns.Contains(prop.Name))
                    {
                        dt.Columns.Add(prop.Name, typeof(string));
                    }
                }
                DataRow dr = dt.NewRow();
                foreach (JProperty prop in row.Properties())
                {
                    JValue value = prop.Value as JValue;
                    // A JSON null leaves the cell as DBNull, while a nested object or array is
                    // stored as compact JSON text.
                    if (value != null && value.Type != JTokenType.Null)
                    {
                        dr[prop.Name] = ValueToString(value);
                    }
                    else if (value == null)
                    {
                        dr[prop.Name] = prop.Value.ToString(Formatting.None);
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 值转为文本(数字按不变区域性)
        /// </summary>
        private static string ValueToString(JValue value)
        {
            if (value.Value == null)
            {
                return string.Empty;
            }
            IFormattable formattable = value.Value as IFormattable;
            if (formattable != null)
            {
                // A decimal 3.5 becomes "3.5" on any machine culture.
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            }
            return value.Value.ToString();
        }
    }
}
