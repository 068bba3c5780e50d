// Stand-in for the host SDK's Item: a configuration item with string properties.
using System.Collections.Generic;

namespace VideoOS.Platform
{
    public class Item
    {
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        public bool Contains(string key)
        {
            return Properties.ContainsKey(key);
        }
    }
}
