// Stand-in for the Unity engine (UnityEngine): JsonUtility. Writes and reads the fields the engine
// serializes: public or [SerializeField] instance fields that are not [NonSerialized], of a
// primitive, enum, string, Unity value type, [Serializable] class or struct, or an array or List of
// those. Interface, object and Unity object fields are skipped; a null string is written as "" and a
// null serializable class as a new one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return string.Empty;
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint }))
                    WriteObject(writer, obj, obj.GetType());
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            using (var doc = JsonDocument.Parse(json))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                return ReadObject(doc.RootElement, type);
            }
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) chain.Insert(0, t);
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(Fields | BindingFlags.DeclaredOnly))
                {
                    if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    // Compiler-generated fields are skipped whatever their attributes, so the
                    // backing field of an auto-property marked [field: SerializeField] is neither
                    // written nor read here; Unity serializes such a field under its generated
                    // backing-field name.
                    if (f.IsDefined(typeof(CompilerGeneratedAttribute), false)) continue;
                    if (IsSerializable(f.FieldType)) yield return f;
                }
        }

        static Type ElementType(Type type)
        {
            if (type.IsArray && type.GetArrayRank() == 1) return type.GetElementType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return type.GetGenericArguments()[0];
            return null;
        }

        static bool IsPlain(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal);
        }

        static bool IsComposite(Type type)
        {
            if (type.IsInterface || type.IsAbstract || type.IsPointer || type == typeof(object)) return false;
            if (typeof(Object).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type)) return false;
            if (type.IsGenericType) return false;
            return type.IsDefined(typeof(SerializableAttribute), false) || (type.IsValueType && type.Namespace == "UnityEngine");
        }

        static bool IsSerializable(Type type)
        {
            if (IsPlain(type) || IsComposite(type)) return true;
            Type element = ElementType(type);
            return element != null && ElementType(element) == null && (IsPlain(element) || IsComposite(element));
        }

        static object NewInstance(Type type)
        {
            if (type.IsValueType) return Activator.CreateInstance(type);
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }

        static void WriteObject(Utf8JsonWriter writer, object obj, Type type)
        {
            writer.WriteStartObject();
            foreach (FieldInfo f in SerializedFields(type))
            {
                writer.WritePropertyName(f.Name);
                WriteValue(writer, f.GetValue(obj), f.FieldType);
            }
            writer.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter writer, object value, Type type)
        {
            if (type == typeof(string)) { writer.WriteStringValue((string)value ?? string.Empty); return; }
            if (type == typeof(bool)) { writer.WriteBooleanValue((bool)value); return; }
            if (type == typeof(char)) { writer.WriteNumberValue((char)value); return; }
            if (type == typeof(float)) { writer.WriteNumberValue((float)value); return; }
            if (type == typeof(double)) { writer.WriteNumberValue((double)value); return; }
            if (type == typeof(decimal)) { writer.WriteNumberValue((decimal)value); return; }
            if (type.IsEnum) type = Enum.GetUnderlyingType(type);
            if (type.IsPrimitive)
            {
                if (type == typeof(ulong)) writer.WriteNumberValue(Convert.ToUInt64(value));
                else writer.WriteNumberValue(Convert.ToInt64(value));
                return;
            }
            Type element = ElementType(type);
            if (element != null)
            {
                writer.WriteStartArray();
                if (value != null)
                    foreach (object item in (IEnumerable)value) WriteValue(writer, item, element);
                writer.WriteEndArray();
                return;
            }
            WriteObject(writer, value ?? NewInstance(type), type);
        }

        static object ReadObject(JsonElement json, Type type)
        {
            object obj = NewInstance(type);
            foreach (FieldInfo f in SerializedFields(type))
            {
                JsonElement item;
                if (json.TryGetProperty(f.Name, out item)) f.SetValue(obj, ReadValue(item, f.FieldType, f.GetValue(obj)));
            }
            return obj;
        }

        static object ReadValue(JsonElement json, Type type, object current)
        {
            if (json.ValueKind == JsonValueKind.Null) return current;
            if (type == typeof(string)) return json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText();
            if (type == typeof(bool)) return json.ValueKind == JsonValueKind.True || (json.ValueKind == JsonValueKind.Number && json.GetDouble() != 0);
            if (type.IsEnum) return Enum.ToObject(type, json.GetInt64());
            if (type == typeof(char)) return (char)json.GetInt32();
            if (type.IsPrimitive || type == typeof(decimal))
                return Convert.ChangeType(type == typeof(ulong) ? (object)json.GetUInt64() : type == typeof(float) || type == typeof(double) || type == typeof(decimal) ? (object)json.GetDouble() : json.GetInt64(), type, CultureInfo.InvariantCulture);
            Type element = ElementType(type);
            if (element != null)
            {
                var items = new List<object>();
                if (json.ValueKind == JsonValueKind.Array)
                    foreach (JsonElement e in json.EnumerateArray()) items.Add(ReadValue(e, element, element.IsValueType ? Activator.CreateInstance(element) : null));
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    return array;
                }
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in items) list.Add(item);
                return list;
            }
            return json.ValueKind == JsonValueKind.Object ? ReadObject(json, type) : current;
        }
    }
}
