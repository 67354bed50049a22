// Stand-in for the SimpleJSON library: JSON.Parse / JSONNode.Parse hand the text to System.Text.Json and wrap
// the result. Reading is by int index and string key; a missing key or index, a JSON null, or text that is
// not JSON gives an empty node (Value "", AsInt 0, AsFloat 0) that compares equal to null.
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    /// <summary>
    /// One wrapper class for every kind of value; SimpleJSON's JSONArray, JSONObject, JSONString
    /// and its other subclasses do not exist here.
    /// </summary>
    public class JSONNode
    {
        static readonly JsonNodeOptions s_NodeOptions = new JsonNodeOptions();
        static readonly JsonDocumentOptions s_DocOptions = new JsonDocumentOptions
        {
            AllowTrailingCommas = true,
            CommentHandling = JsonCommentHandling.Skip
        };

        readonly JsonNode m_Node;

        JSONNode(JsonNode node) { m_Node = node; }

        bool IsEmpty { get { return m_Node == null; } }

        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON)) return new JSONNode(null);
            try
            {
                return new JSONNode(JsonNode.Parse(aJSON, s_NodeOptions, s_DocOptions));
            }
            catch (JsonException)
            {
                return new JSONNode(null);
            }
        }

        /// <summary>
        /// Get only in this stub; SimpleJSON's indexers also set values and add to arrays and
        /// objects.
        /// </summary>
        public virtual JSONNode this[int aIndex]
        {
            get
            {
                JsonArray array = m_Node as JsonArray;
                if (array == null || aIndex < 0 || aIndex >= array.Count) return new JSONNode(null);
                return new JSONNode(array[aIndex]);
            }
        }

        public virtual JSONNode this[string aKey]
        {
            get
            {
                JsonObject obj = m_Node as JsonObject;
                JsonNode found;
                if (obj == null || aKey == null || !obj.TryGetPropertyValue(aKey, out found)) return new JSONNode(null);
                return new JSONNode(found);
            }
        }

        /// <summary>A string's text, a number's or a bool's JSON text; "" for null, arrays, objects and missing nodes.</summary>
        public virtual string Value
        {
            // No setter here, unlike SimpleJSON, where assigning Value changes the node.
            get
            {
                JsonValue value = m_Node as JsonValue;
                if (value == null) return "";
                switch (value.GetValueKind())
                {
                    case JsonValueKind.String: return value.GetValue<string>();
                    case JsonValueKind.Number: return value.ToJsonString();
                    case JsonValueKind.True: return "true";
                    case JsonValueKind.False: return "false";
                    default: return "";
                }
            }
        }

        public virtual int AsInt { get { return (int)AsDouble(); } }

        public virtual float AsFloat { get { return (float)AsDouble(); } }

        double AsDouble()
        {
            double d;
            return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
        }

        public static bool operator ==(JSONNode a, object b)
        {
            if (ReferenceEquals(a, b)) return true;
            bool aNull = ReferenceEquals(a, null) || a.IsEmpty;
            bool bNull = b == null || (b is JSONNode n && n.IsEmpty);
            if (aNull || bNull) return aNull && bNull;
            return a.Equals(b);
        }

        public static bool operator !=(JSONNode a, object b) { return !(a == b); }

        public override bool Equals(object obj)
        {
            JSONNode other = obj as JSONNode;
            return !ReferenceEquals(other, null) && ReferenceEquals(other.m_Node, m_Node);
        }

        public override int GetHashCode() { return m_Node == null ? 0 : m_Node.GetHashCode(); }

        public override string ToString() { return m_Node == null ? "" : m_Node.ToJsonString(); }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON) { return JSONNode.Parse(aJSON); }
    }
}
