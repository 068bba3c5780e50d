// Stand-in for the host SDK's plug-in definition: what the host reads of a plug-in when it loads it.
using System;
using System.Collections.Generic;

namespace VideoOS.Platform
{
    public abstract class PluginDefinition
    {
        public abstract Guid Id { get; }

        public abstract string Name { get; }

        public abstract List<ItemNode> ItemNodes { get; }
    }

    /// <summary>
    /// One kind of configuration item in the host's tree, handled by its item manager.
    /// </summary>
    public class ItemNode
    {
        public ItemNode(Admin.ItemManager itemManager)
        {
            ItemManager = itemManager;
        }

        public Admin.ItemManager ItemManager { get; }
    }
}
