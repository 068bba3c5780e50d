// Stand-in for the management client that loads the plug-in: it creates the plug-in definition, shows
// its item node's detail page filled from an item whose properties come from the command line as
// KEY=VALUE, and clears the page when the window closes.
using Milestone.Plugins.FaceMatching.PluginBase;
using System;
using System.Windows.Forms;
using VideoOS.Platform;
using VideoOS.Platform.Admin;

namespace ManagementClient
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            PluginDefinition definition = new FaceMatchingDefinition();
            ItemManager itemManager = definition.ItemNodes[0].ItemManager;

            var item = new Item();
            foreach (string arg in args)
            {
                string[] pair = arg.Split(new[] { '=' }, 2);
                item.Properties[pair[0]] = pair[1];
            }

            var window = new Form { Text = definition.Name, AutoSize = true };
            UserControl page = itemManager.GenerateDetailUserControl();
            window.Controls.Add(page);
            itemManager.FillUserControl(item);
            window.FormClosed += (sender, e) => itemManager.ClearUserControl();
            Application.Run(window);
        }
    }
}
