// Stand-in for the Unity engine (UnityEngine.JsonUtility): JSON of the serialized fields of an object
// (public fields and [SerializeField] fields, not properties, not [NonSerialized]), through System.Text.Json.
using System;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = Make(false), s_Pretty = Make(true);

        static JsonSerializerOptions Make(bool indented) => new JsonSerializerOptions
        {
            IncludeFields = true,
            WriteIndented = indented,
            NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { SerializedFieldsOnly } },
        };

        static void SerializedFieldsOnly(JsonTypeInfo ti)
        {
            if (ti.Kind != JsonTypeInfoKind.Object) return;
            for (int i = ti.Properties.Count - 1; i >= 0; i--)
            {
                MemberInfo m = ti.Properties[i].AttributeProvider as MemberInfo;
                if (m is PropertyInfo || (m is FieldInfo f && f.IsDefined(typeof(NonSerializedAttribute), false)))
                    ti.Properties.RemoveAt(i);
            }
            for (Type t = ti.Type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsDefined(typeof(SerializeField), true)) continue;
                    FieldInfo field = f;
                    JsonPropertyInfo p = ti.CreateJsonPropertyInfo(f.FieldType, f.Name);
                    p.Get = o => field.GetValue(o);
                    p.Set = (o, v) => field.SetValue(o, v);
                    ti.Properties.Add(p);
                }
        }

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) =>
            obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? s_Pretty : s_Options);
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            return JsonSerializer.Deserialize(json, type, s_Options);
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            object fresh = FromJson(json, objectToOverwrite.GetType());
            if (fresh == null) return;
            using (JsonDocument doc = JsonDocument.Parse(json))
                for (Type t = objectToOverwrite.GetType(); t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (doc.RootElement.TryGetProperty(f.Name, out _)) f.SetValue(objectToOverwrite, f.GetValue(fresh));
        }
    }
}
