// Plain stand-in for Unity's JsonUtility, handing the work to System.Text.Json with Unity's field rules.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        // Public and [SerializeField] fields of serializable types, no properties, enums as numbers.
        static readonly JsonSerializerOptions sOptions = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UnityFields } }
        };

        static void UnityFields(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            info.Properties.Clear();
            if (info.CreateObject == null && !info.Type.IsAbstract) info.CreateObject = () => Activator.CreateInstance(info.Type, true);
            for (Type t = info.Type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || (f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || !Serializable(f.FieldType)) continue;
                    JsonPropertyInfo p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                    p.Get = f.GetValue;
                    p.Set = f.SetValue;
                    info.Properties.Add(p);
                }
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.Namespace == "UnityEngine" && t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
        }

        public static string ToJson(object obj) { return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), sOptions); }

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, sOptions); }

        // Overwrites only the fields the text names (Resources.Load fills its ScriptableObjects so).
        internal static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonTypeInfo info = sOptions.GetTypeInfo(objectToOverwrite.GetType());
            using (JsonDocument doc = JsonDocument.Parse(json))
                foreach (JsonProperty jp in doc.RootElement.EnumerateObject())
                    foreach (JsonPropertyInfo p in info.Properties)
                        if (p.Name == jp.Name) p.Set(objectToOverwrite, jp.Value.Deserialize(p.PropertyType, sOptions));
        }
    }
}
