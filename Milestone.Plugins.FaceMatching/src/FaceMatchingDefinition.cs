/*
 * Declares the plug-in to the host: a fixed id, a display name and a single item node whose
 * manager builds the settings page.
 */
using Milestone.Plugins.FaceMatching.PluginBase.Admin;
using System;
using System.Collections.Generic;
using VideoOS.Platform;

namespace Milestone.Plugins.FaceMatching.PluginBase
{
    /// <summary>
    /// プラグイン定義：ホストが読み込み、設定項目のノードを取得する
    /// </summary>
    public class FaceMatchingDefinition : PluginDefinition
    {
        /// <summary>
        /// The same id is passed when the item manager saves its configuration.
        /// </summary>
        internal static readonly Guid PluginId = new Guid("6b1f3c2e-8d4a-4f0b-9c57-2a9e1d7f4b30");

        /// <summary>
        /// The node and its manager are created once per definition, and ItemNodes returns this
        /// same list on every read.
        /// </summary>
        private readonly List<ItemNode> _itemNodes = new List<ItemNode> { new ItemNode(new FaceMatchingItemManager()) };

        public override Guid Id => PluginId;

        public override string Name => "Face Matching";

        public override List<ItemNode> ItemNodes => _itemNodes;
    }
}
