/*
 * Connects the host's item calls to the general settings page. GenerateDetailUserControl must come
 * first: it creates the page and subscribes to its change event, and FillUserControl and
 * ClearUserControl then use that page. When the user applies changes, the page's values are
 * written into the item last filled and saved under the plug-in's id.
 */
using System;
using System.Windows.Forms;
using VideoOS.Platform;
using VideoOS.Platform.Admin;

namespace Milestone.Plugins.FaceMatching.PluginBase.Admin
{
    /// <summary>
    /// 一般設定ページを作成し、保存された項目との間で値を受け渡す
    /// </summary>
    public class FaceMatchingItemManager : ItemManager
    {
        /// <summary>
        /// Set only by GenerateDetailUserControl, so calling the other members first would
        /// dereference null.
        /// </summary>
        private ConfigPageGeneralSetting _page;
        private Item _item;

        public override UserControl GenerateDetailUserControl()
        {
            _page = new ConfigPageGeneralSetting();
            _page.ConfigurationChangedByUser += OnConfigurationChangedByUser;
            return _page;
        }

        public override void FillUserControl(Item item)
        {
            // Kept so the change handler writes into the same item the page was filled from.
            _item = item;
            _page.FillContent(item);
        }

        public override void ClearUserControl()
        {
            _page.ClearUserControl();
        }

        /// <summary>
        /// Applyで取り込んだ値を、FillContentが読むキーで項目に書き込み保存する
        /// </summary>
        private void OnConfigurationChangedByUser(object sender, EventArgs e)
        {
            // These keys must match the ones the page reads when filled, or saved values will not
            // come back.
            _item.Properties["Similarity"] = _page.Similarity;
            _item.Properties["GetLatestAlarm"] = _page.LatestAlarm;
            _item.Properties["StatisticalReport"] = _page.ReportDisplay;
            _item.Properties["ComfirmAlarmDel"] = _page.AlarmDeletion;
            _item.Properties["DispFaceFrame"] = _page.DispFaceFrame;
            _item.Properties["CertificateValidation"] = _page.CertificateValidation;
            // List choices are stored as the selected entry's numeric Id in text; filling parses
            // them back, and a non-number there throws FormatException.
            _item.Properties["InitialScreen"] = _page.InitialScreenSelectedItem.Id.ToString();
            _item.Properties["DateFormat"] = _page.DateFormatSelectedItem.Id.ToString();
            _item.Properties["TimeFormat"] = _page.TimeFormatSelectedItem.Id.ToString();
            Configuration.Instance.SaveItemConfiguration(FaceMatchingDefinition.PluginId, _item);
        }
    }
}
