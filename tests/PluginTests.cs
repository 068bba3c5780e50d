/*
 * Tests the plug-in the way the host uses it: the definition's item manager builds the settings
 * page, fills it from an item, and on apply writes the page back into that item. Page state is
 * read through controls found by name, so these tests depend on those control names and on the Id
 * order of the three lists. The round-trip test checks that a value written by apply is shown the
 * same way when a fresh page is filled from the item.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Milestone.Plugins.FaceMatching.PluginBase;
using Milestone.Plugins.FaceMatching.PluginBase.Admin;
using VideoOS.Platform;
using VideoOS.Platform.Admin;
using Xunit;

namespace FaceMatchingPlugin.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// The order here fixes the order of digits in the string State builds.
        /// </summary>
        static readonly string[] CheckBoxes = { "SimilarityCheckBox", "LatestAlarmCheckBox", "ReportDisplayCheckBox",
            "AlarmDeletionCheckBox", "FaceFrameOnTheAlarmFaceImageCheckBox", "CertificateValidationCheckBox" };
        static readonly string[] ComboBoxes = { "InitialScreenComboBox", "DateFormatComboBox", "TimeFormatComboBox" };

        // As the host does: the item node's item manager makes the page, which goes in a window.
        static ItemManager Open(out ConfigPageGeneralSetting page)
        {
            ItemManager itemManager = new FaceMatchingDefinition().ItemNodes[0].ItemManager;
            page = (ConfigPageGeneralSetting)itemManager.GenerateDetailUserControl();
            // The page is placed in a form whose control is created, so its controls exist in a
            // window before the item manager fills them.
            new Form { Controls = { page } }.CreateControl();
            return itemManager;
        }

        static Item ItemWith(params string[] keyValues)
        {
            var item = new Item();
            // Arguments are read as key, value pairs; an odd count would index past the end.
            for (int i = 0; i < keyValues.Length; i += 2) item.Properties[keyValues[i]] = keyValues[i + 1];
            return item;
        }

        static string State(ConfigPageGeneralSetting page)
        {
            // Gives one digit per check box then the three selected Ids, e.g. "111111 3,2,1" after
            // filling from an item with every flag "1" and lists 3, 2 and 1.
            return string.Concat(CheckBoxes.Select(name => ((CheckBox)page.Controls.Find(name, true)[0]).Checked ? "1" : "0"))
                + " " + string.Join(",", ComboBoxes.Select(name => ((SimpleItemViewModel)((ComboBox)page.Controls.Find(name, true)[0]).SelectedItem).Id));
        }

        [Fact]
        public void Page_OpensWithItsThreeListsAndDefaultSelections()
        {
            ConfigPageGeneralSetting page;
            Open(out page);

            // The lists are not in Id order, so a selected index and an Id differ; for example
            // index 2 of the date list is Id 3.
            Assert.Equal(new[] { 0, 1, 2, 4, 3 }, page.InitialScreenItems.Select(i => i.Id));
            Assert.Equal(new[] { 4, 2, 3, 0, 1 }, page.DateFormatItems.Select(i => i.Id));
            Assert.Equal(new[] { 0, 1 }, page.TimeFormatItems.Select(i => i.Id));
            Assert.Equal(0, page.InitialScreenSelectedItem.Id);
            Assert.Equal(0, page.DateFormatSelectedItem.Id);
            Assert.Equal(0, page.TimeFormatSelectedItem.Id);
        }

        [Fact]
        public void FillUserControl_SetsThePageFromTheStoredItem()
        {
            ConfigPageGeneralSetting page;
            ItemManager itemManager = Open(out page);

            itemManager.FillUserControl(ItemWith("Similarity", "1", "GetLatestAlarm", "1", "StatisticalReport", "1",
                "ComfirmAlarmDel", "1", "DispFaceFrame", "1", "CertificateValidation", "1",
                "InitialScreen", "3", "DateFormat", "2", "TimeFormat", "1"));
            Assert.Equal("111111 3,2,1", State(page));
            Assert.Equal(3, page.InitialScreenSelectedItem.Id);

            // Only "1" checks a box: Similarity "0" and DispFaceFrame "yes" uncheck theirs, keys
            // the item lacks keep the earlier state, and the unknown key is ignored, giving
            // "011101".
            itemManager.FillUserControl(ItemWith("Similarity", "0", "DispFaceFrame", "yes", "Unknown", "1"));
            Assert.Equal("011101 3,2,1", State(page));

            // A list value that is not a number makes filling throw FormatException.
            Assert.Throws<FormatException>(() => itemManager.FillUserControl(ItemWith("DateFormat", "MM/DD")));
        }

        [Fact]
        public void Apply_WritesThePageIntoTheItem_AndAFreshPageShowsTheSameState()
        {
            ConfigPageGeneralSetting page;
            ItemManager itemManager = Open(out page);
            // Trace: after filling, flipping every box gives Similarity 1, LatestAlarm 0, Report
            // 1, AlarmDeletion 1, FaceFrame 1, Certificate 0, and indexes 1, 2, 0 select Ids 1, 3,
            // 0 from the lists shown above.
            Item item = ItemWith("GetLatestAlarm", "1", "CertificateValidation", "1", "InitialScreen", "4", "TimeFormat", "1");
            itemManager.FillUserControl(item);

            // The user turns every box over and picks other entries in the three lists.
            foreach (string name in CheckBoxes)
            {
                var box = (CheckBox)page.Controls.Find(name, true)[0];
                box.Checked = !box.Checked;
            }
            ((ComboBox)page.Controls.Find("InitialScreenComboBox", true)[0]).SelectedIndex = 1;
            ((ComboBox)page.Controls.Find("DateFormatComboBox", true)[0]).SelectedIndex = 2;
            ((ComboBox)page.Controls.Find("TimeFormatComboBox", true)[0]).SelectedIndex = 0;

            // Apply's first step; the button's handler goes on to open the WPF dialog.
            typeof(ConfigPageGeneralSetting).GetMethod("Save", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
            // Sorting keys ordinally makes the expected string independent of the dictionary's
            // order; the renamed keys such as GetLatestAlarm and ComfirmAlarmDel are the ones the
            // item manager writes.
            Assert.Equal("CertificateValidation=0 ComfirmAlarmDel=1 DateFormat=3 DispFaceFrame=1 GetLatestAlarm=0 "
                + "InitialScreen=1 Similarity=1 StatisticalReport=1 TimeFormat=0",
                string.Join(" ", item.Properties.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value)));

            ConfigPageGeneralSetting freshPage;
            Open(out freshPage).FillUserControl(item);
            // A new page filled from the saved item shows the same boxes and selections as the
            // page that was applied.
            Assert.Equal(State(page), State(freshPage));
        }
    }
}
