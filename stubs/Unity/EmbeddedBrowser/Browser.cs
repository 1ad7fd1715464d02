// Stand-in for the ZenFulcrum embedded browser: holds the url it is sent to and tells onLoad, rendering no page (it has no Texture).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ZenFulcrum.EmbeddedBrowser
{
    // Data the browser hands out: a string, or a table of named nodes.
    public class JSONNode
    {
        public JSONNode(object value)
        {
            Value = value;
        }

        public object Value { get; }

        public JSONNode this[string key] => Value is Dictionary<string, JSONNode> d && d.TryGetValue(key, out JSONNode n) ? n : new JSONNode(null);

        public string AsJSON
        {
            get
            {
                if (Value is Dictionary<string, JSONNode> d) return "{" + string.Join(",", d.Select(kv => Quote(kv.Key) + ":" + kv.Value.AsJSON)) + "}";
                return Value == null ? "null" : Quote(Value.ToString());
            }
        }

        private static string Quote(string s)
        {
            return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }

    public class Browser : MonoBehaviour
    {
        public string Url { get; private set; }

        public Texture2D Texture { get; }

        public event Action<JSONNode> onLoad;

        public void LoadURL(string url)
        {
            Url = url;
            onLoad?.Invoke(new JSONNode(new Dictionary<string, JSONNode> { { "url", new JSONNode(url) } }));
        }
    }
}
