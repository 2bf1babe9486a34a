// Stands in for Unity's JsonUtility (UnityEngine): Unity's field rules on top of System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonDocumentOptions s_ReadOptions = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            Type t = obj.GetType();
            if (t.IsPrimitive || t.IsEnum || obj is string || t.IsArray || SerializeRules.ListElement(t) != null) return "{}";
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = prettyPrint, IndentSize = 4, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                    WriteObject(w, obj, 0);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            if (obj is ISerializationCallbackReceiver r) r.OnBeforeSerialize();
            w.WriteStartObject();
            foreach (FieldInfo f in SerializeRules.Fields(obj.GetType()))
            {
                if (obj is Object && f.DeclaringType.Assembly == SerializeRules.StubAssembly) continue;
                w.WritePropertyName(f.Name);
                WriteValue(w, f.GetValue(obj), f.FieldType, depth);
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object v, Type t, int depth)
        {
            if (typeof(Object).IsAssignableFrom(t))
            {
                w.WriteStartObject();
                w.WriteNumber("instanceID", (v as Object) != null ? ((Object)v).GetInstanceID() : 0);
                w.WriteEndObject();
                return;
            }
            if (t == typeof(string)) { w.WriteStringValue((string)v ?? ""); return; }
            if (t == typeof(bool)) { w.WriteBooleanValue((bool)v); return; }
            if (t.IsEnum) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
            if (t == typeof(float)) { w.WriteNumberValue((float)v); return; }
            if (t == typeof(double)) { w.WriteNumberValue((double)v); return; }
            if (t == typeof(char)) { w.WriteNumberValue((char)v); return; }
            if (t == typeof(ulong)) { w.WriteNumberValue((ulong)v); return; }
            if (t.IsPrimitive) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
            Type et = t.IsArray ? t.GetElementType() : SerializeRules.ListElement(t);
            if (et != null)
            {
                w.WriteStartArray();
                if (v != null) foreach (object e in (IEnumerable)v) WriteValue(w, e, et, depth);
                w.WriteEndArray();
                return;
            }
            if (depth >= 10) { w.WriteStartObject(); w.WriteEndObject(); return; }
            WriteObject(w, v ?? SerializeRules.Create(t), depth + 1);
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (typeof(MonoBehaviour).IsAssignableFrom(type) || typeof(ScriptableObject).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            using (JsonDocument doc = Parse(json))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object || type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsArray || SerializeRules.ListElement(type) != null)
                    throw new ArgumentException("JSON must represent an object type.");
                object obj = SerializeRules.Create(type);
                ReadObject(obj, doc.RootElement, 0);
                return obj;
            }
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            using (JsonDocument doc = Parse(json))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                ReadObject(objectToOverwrite, doc.RootElement, 0);
            }
        }

        static JsonDocument Parse(string json)
        {
            try { return JsonDocument.Parse(json, s_ReadOptions); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message); }
        }

        static void ReadObject(object obj, JsonElement e, int depth)
        {
            foreach (FieldInfo f in SerializeRules.Fields(obj.GetType()))
            {
                if (obj is Object && f.DeclaringType.Assembly == SerializeRules.StubAssembly) continue;
                if (!e.TryGetProperty(f.Name, out JsonElement v)) continue;
                if (typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                if (ReadValue(f.FieldType, v, f.GetValue(obj), depth, out object result)) f.SetValue(obj, result);
            }
            if (obj is ISerializationCallbackReceiver r) r.OnAfterDeserialize();
        }

        static bool ReadValue(Type t, JsonElement e, object current, int depth, out object result)
        {
            result = null;
            try
            {
                if (t == typeof(string))
                {
                    result = e.ValueKind == JsonValueKind.String ? e.GetString() : e.ValueKind == JsonValueKind.Null ? "" : e.GetRawText();
                    return true;
                }
                if (t == typeof(bool))
                {
                    if (e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.False) { result = e.GetBoolean(); return true; }
                    if (e.ValueKind == JsonValueKind.Number) { result = e.GetDouble() != 0; return true; }
                    return false;
                }
                if (t.IsEnum)
                {
                    if (e.ValueKind == JsonValueKind.Number) { result = Enum.ToObject(t, e.GetInt64()); return true; }
                    if (e.ValueKind == JsonValueKind.String && Enum.TryParse(t, e.GetString(), out object ev)) { result = ev; return true; }
                    return false;
                }
                if (t.IsPrimitive)
                {
                    double d;
                    if (e.ValueKind == JsonValueKind.Number) d = e.GetDouble();
                    else if (e.ValueKind == JsonValueKind.String && double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double ds)) d = ds;
                    else return false;
                    if (t == typeof(float)) result = (float)d;
                    else if (t == typeof(double)) result = d;
                    else if (t == typeof(long) && e.ValueKind == JsonValueKind.Number && e.TryGetInt64(out long l)) result = l;
                    else if (t == typeof(ulong) && e.ValueKind == JsonValueKind.Number && e.TryGetUInt64(out ulong ul)) result = ul;
                    else result = Convert.ChangeType(Math.Truncate(d), t, CultureInfo.InvariantCulture);
                    return true;
                }
                Type et = t.IsArray ? t.GetElementType() : SerializeRules.ListElement(t);
                if (et != null)
                {
                    List<object> items = new List<object>();
                    if (e.ValueKind == JsonValueKind.Array)
                        foreach (JsonElement item in e.EnumerateArray())
                            items.Add(ReadValue(et, item, null, depth, out object iv) ? iv : (et.IsValueType ? Activator.CreateInstance(et) : null));
                    else if (e.ValueKind != JsonValueKind.Null) return false;
                    if (t.IsArray)
                    {
                        Array a = Array.CreateInstance(et, items.Count);
                        for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                        result = a;
                    }
                    else
                    {
                        IList l = (IList)Activator.CreateInstance(t);
                        foreach (object o in items) l.Add(o);
                        result = l;
                    }
                    return true;
                }
                if (typeof(Object).IsAssignableFrom(t)) return false;
                if (depth >= 10) return false;
                object inst = current ?? SerializeRules.Create(t);
                if (e.ValueKind == JsonValueKind.Object) ReadObject(inst, e, depth + 1);
                else if (e.ValueKind != JsonValueKind.Null) return false;
                result = inst;
                return true;
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is FormatException || ex is OverflowException)
            {
                return false;
            }
        }
    }
}
