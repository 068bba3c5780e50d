// Stand-in for the host SDK's configuration service. The system's server that stores items is not
// here: SaveItemConfiguration prints the saved item's properties on one line instead.
using System;
using System.Linq;

namespace VideoOS.Platform
{
    public class Configuration
    {
        public static Configuration Instance { get; } = new Configuration();

        public void SaveItemConfiguration(Guid pluginId, Item item)
        {
            Console.WriteLine("SaveItemConfiguration " + pluginId + ": "
                + string.Join(" ", item.Properties.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
