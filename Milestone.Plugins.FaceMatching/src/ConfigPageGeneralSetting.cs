/*
 * Lets an administrator view and edit the face matching plugin's general options: six on/off flags
 * and three choices (start screen, date format, time format). FillContent copies values from an
 * Item's string properties into the controls, with "1" meaning on and each choice stored as its
 * enum's integer. Edits stay only in the controls until Apply, when Save turns the checkboxes into
 * "1"/"0" strings and the combo selections into SimpleItemViewModel properties, then raises
 * ConfigurationChangedByUser so a subscriber can read them. The constructor must run first because
 * it fills the three lists that FillContent searches.
 */
using ASM970.control.GUI.FMPanel.FaceMatching.UserControls;
using Milestone.Plugins.FaceMatching.Common;
using Milestone.Plugins.FaceMatching.SetupWindow;
using Milestone.Plugins.FaceMatching.SetupWindow.Properties;
using System;
using System.Collections.ObjectModel;
using System.Windows;

using VideoOS.Platform;
using VideoOS.Platform.Admin;

namespace Milestone.Plugins.FaceMatching.PluginBase.Admin
{
    public partial class ConfigPageGeneralSetting : ItemNodeUserControl
    {
        /// <summary>
        /// Invoked by Save through OnUserChange with this control as sender; it is a plain delegate
        /// field, so the owner assigns or combines handlers, and a null value is tolerated by the
        /// invoke.
        /// </summary>
        internal EventHandler ConfigurationChangedByUser;

        /// <summary>
        /// Each member's integer is what FillContent parses from the InitialScreen property and
        /// what each list entry carries as Id, so reordering or inserting members changes the
        /// meaning of stored numbers; for example StatisticalReport is 4 and PeopleSearch is 3.
        /// </summary>
        public enum SelectableInitialScrrens
        {
            Alarm,
            AlarmSearch,
            FaceSearch,
            PeopleSearch,
            StatisticalReport
        }

        /// <summary>
        /// Same integer contract, stored under DateFormat: DD_MM_YYYY is 0 and YYYY_MM_DD is 4,
        /// even though the list shows YYYY_MM_DD first.
        /// </summary>
        public enum DateFormat
        {
            DD_MM_YYYY,
            DD_MMM_YYYY,
            MM_DD_YYYY,
            MMM_DD_YYYY,
            YYYY_MM_DD
        }
        /// <summary>
        /// Stored under TimeFormat as 0 for the 24-hour entry and 1 for the 12-hour entry.
        /// </summary>
        public enum TimeFormat
        {
            HH_mm_ss,
            hh_mm_ss_tt
        }


        /// <summary>
        /// Backing list for the start screen combo box, created here so the constructor can add to
        /// it through InitialScreenItems.
        /// </summary>
        private ObservableCollection<SimpleItemViewModel> _InitialScreenItems = new ObservableCollection<SimpleItemViewModel>();
        /// <summary>
        /// Fills each combo box from its list with Name shown and Id as the value, and picks
        /// defaults of Alarm, DD_MM_YYYY and HH_mm_ss. Only the date combo gets an explicit
        /// SelectedItem; the other two rely on their default entry being first in the list.
        /// </summary>
        public ConfigPageGeneralSetting()
        {
            InitializeComponent();
            // Captions come from resources, replacing the designer placeholder texts.
            SimilarityLabel.Text = Resources.GeneralSettingSimilarity;
            LatestAlarmLabel.Text = Resources.GeneralSettingLatestAlaram;
            ReportLabel.Text = Resources.GeneralSettingStatisticalReport;
            AlarmDeletionLabel.Text = Resources.GeneralSettingComfirmAlarmDel;
            InitialScreenLabel.Text = Resources.GeneralSettingInitialScreen;
            FaceFrameOnTheAlarmFaceImageLabel.Text = Resources.FaceFrameOnTheAlarmFaceImage;
            CertificateValidationLabel.Text = Resources.GeneralSettingCertValidation;


            SimilarityCheckBox.Text = Resources.ON;
            LatestAlarmCheckBox.Text = Resources.ON;
            ReportDisplayCheckBox.Text = Resources.ON;
            AlarmDeletionCheckBox.Text = Resources.ON;
            FaceFrameOnTheAlarmFaceImageCheckBox.Text = Resources.ON;
            CertificateValidationCheckBox.Text = Resources.ON;

            // Initialize ComboBox - Initial Screen
            InitialScreenItems.Add(new SimpleItemViewModel(Resources.TabAlarm, (int)SelectableInitialScrrens.Alarm));
            InitialScreenItems.Add(new SimpleItemViewModel(Resources.TabAlarmSearch, (int)SelectableInitialScrrens.AlarmSearch));
            InitialScreenItems.Add(new SimpleItemViewModel(Resources.TabFaceSearch, (int)SelectableInitialScrrens.FaceSearch));
            // Listed in display order rather than id order.
            InitialScreenItems.Add(new SimpleItemViewModel(Resources.TabStatisticalReport, (int)SelectableInitialScrrens.StatisticalReport));
            InitialScreenItems.Add(new SimpleItemViewModel(Resources.TabPeopleSearch, (int)SelectableInitialScrrens.PeopleSearch));

            // DataSource is set after all entries are added, so the combo binds to the full list;
            // DisplayMember and ValueMember must match the property names on SimpleItemViewModel.
            InitialScreenComboBox.DataSource = InitialScreenItems;
            InitialScreenComboBox.DisplayMember = "Name";
            InitialScreenComboBox.ValueMember = "Id";

            // select an item
            SelectableInitialScrrens InitialScreenID = SelectableInitialScrrens.Alarm;
            // Only records the default in InitialScreenSelectedItem; it stays the reported value
            // until FillContent finds a stored screen or Save reads the combo.
            foreach (var ent in InitialScreenItems)
            {
                if (ent.Id == (int)InitialScreenID)
                {
                    this.InitialScreenSelectedItem = ent;
                    break;
                }
            }

            // Initialize ComboBox - Date Format
            DateFormatItems.Add(new SimpleItemViewModel(Resources.DateFormatYYYYMMDD, (int)DateFormat.YYYY_MM_DD));
            DateFormatItems.Add(new SimpleItemViewModel(Resources.DateFormatMMDDYYYY, (int)DateFormat.MM_DD_YYYY));
            DateFormatItems.Add(new SimpleItemViewModel(Resources.DateFormatMmmDDYYYY, (int)DateFormat.MMM_DD_YYYY));
            DateFormatItems.Add(new SimpleItemViewModel(Resources.DateFormatDDMMYYYY, (int)DateFormat.DD_MM_YYYY));
            DateFormatItems.Add(new SimpleItemViewModel(Resources.DateFormatDDMmmYYYY, (int)DateFormat.DD_MMM_YYYY));
            DateFormatComboBox.DataSource = DateFormatItems;
            DateFormatComboBox.DisplayMember = "Name";
            DateFormatComboBox.ValueMember = "Id";
            // The default sits fourth in the list, so the combo's SelectedItem is set as well as
            // the property.
            DateFormat selectedDateFormatID = DateFormat.DD_MM_YYYY;

            foreach (var ent in DateFormatItems) // DateFormat required selection
            {
                if (ent.Id == (int)selectedDateFormatID)
                {
                    this.DateFormatSelectedItem = ent;
                    this.DateFormatComboBox.SelectedItem = ent;
                    break;
                }
            }
            // Initialize ComboBox - TimeFormat
            TimeFormatItems.Add(new SimpleItemViewModel(Resources.TimeFormat24H, (int)TimeFormat.HH_mm_ss));
            TimeFormatItems.Add(new SimpleItemViewModel(Resources.TimeFormat12H, (int)TimeFormat.hh_mm_ss_tt));
            TimeFormatComboBox.DataSource = TimeFormatItems;
            TimeFormatComboBox.DisplayMember = "Name";
            TimeFormatComboBox.ValueMember = "Id";
            TimeFormat selectedTimeFormatID = TimeFormat.HH_mm_ss;

            foreach (var ent in TimeFormatItems)
            {
                if (ent.Id == (int)selectedTimeFormatID)
                {
                    this.TimeFormatSelectedItem = ent;
                    break;
                }
            }

            ApplyButton.Text = Resources.EditApply;
        }

        internal void ClearUserControl()
        {
        }
        /// <summary>
        /// Copies stored settings into the controls. A missing key leaves that control as it was,
        /// keeping the constructor's default or an earlier value. Only the exact string "1" checks
        /// a box; "0", "true" or any other text unchecks it. The string properties such as
        /// Similarity are not touched and keep their values until Save.
        /// </summary>
        internal void FillContent(Item item)
        {
            //General setting
            if (item.Contains("Similarity"))
            {
                SimilarityCheckBox.Checked = (item.Properties["Similarity"] == "1");
            }
            if (item.Contains("GetLatestAlarm"))
            {
                LatestAlarmCheckBox.Checked = (item.Properties["GetLatestAlarm"] == "1");
            }
            if (item.Contains("StatisticalReport"))
            {
                ReportDisplayCheckBox.Checked = (item.Properties["StatisticalReport"] == "1");
            }
            if (item.Contains("ComfirmAlarmDel"))
            {
                AlarmDeletionCheckBox.Checked = (item.Properties["ComfirmAlarmDel"] == "1");
            }
            if (item.Contains("DispFaceFrame"))
            {
                FaceFrameOnTheAlarmFaceImageCheckBox.Checked = (item.Properties["DispFaceFrame"] == "1");
            }
            if (item.Contains("CertificateValidation"))
            {
                CertificateValidationCheckBox.Checked = (item.Properties["CertificateValidation"] == "1");
            }
            if (item.Contains("InitialScreen"))
            {
                // int.Parse throws on a non-numeric value. A number with no matching entry, such
                // as 7, runs through the loop without a match and leaves the previous selection in
                // place.
                SelectableInitialScrrens InitialScreenID = (SelectableInitialScrrens)int.Parse(item.Properties["InitialScreen"]);
                foreach (var ent in InitialScreenItems)
                {
                    if (ent.Id == (int)InitialScreenID)
                    {
                        this.InitialScreenSelectedItem = ent;
                        this.InitialScreenComboBox.SelectedItem = ent;
                        break;
                    }
                }
            }
            if (item.Contains("DateFormat"))
            {
                // Same parse and lookup as the start screen, against the date list.
                DateFormat selectedDateFormatID = (DateFormat)int.Parse(item.Properties["DateFormat"]);
                foreach (var ent in DateFormatItems) // DateFormat required selection
                {
                    if (ent.Id == (int)selectedDateFormatID)
                    {
                        this.DateFormatSelectedItem = ent;
                        this.DateFormatComboBox.SelectedItem = ent;
                        break;
                    }
                }
            }
            if (item.Contains("TimeFormat"))
            {
                // Same parse and lookup, against the two-entry time list.
                TimeFormat selectedTimeFormatID = (TimeFormat)int.Parse(item.Properties["TimeFormat"]);
                foreach (var ent in TimeFormatItems)
                {
                    if (ent.Id == (int)selectedTimeFormatID)
                    {
                        this.TimeFormatSelectedItem = ent;
                        this.TimeFormatComboBox.SelectedItem = ent;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The six flag properties hold "1" or "0" only after Save; before the first Apply they are
        /// null, since neither the constructor nor FillContent sets them.
        /// </summary>
        string similarity;
        internal string Similarity
        {
            get { return similarity; }
            set { similarity = value; }
        }

        private string _LatestAlarm;

        public string LatestAlarm
        {
            get { return _LatestAlarm; }
            set { _LatestAlarm = value; }
        }

        private string _ReportDisplay;

        public string ReportDisplay
        {
            get { return _ReportDisplay; }
            set { _ReportDisplay = value; }
        }

        private string _AlarmDeletion;

        public string AlarmDeletion
        {
            get { return _AlarmDeletion; }
            set { _AlarmDeletion = value; }
        }

        private string _DispFaceFrame;
        public string DispFaceFrame
        {
            get { return _DispFaceFrame; }
            set { _DispFaceFrame = value; }
        }
        private string _CertificateValidation;
        public string CertificateValidation
        {
            get { return _CertificateValidation; }
            set { _CertificateValidation = value; }
        }
        /// <summary>
        /// Replacing the list only swaps the reference; the combo box stays bound to the list given
        /// in the constructor.
        /// </summary>
        public ObservableCollection<SimpleItemViewModel> InitialScreenItems
        {
            get => _InitialScreenItems;
            set
            {
                if (_InitialScreenItems != value)
                {
                    _InitialScreenItems = value;
                }
            }
        }
        private SimpleItemViewModel _InitialScreenSelectedItem;
        /// <summary>
        /// Setting this does not move the combo box selection; FillContent sets both, and Save
        /// copies the combo's choice back here.
        /// </summary>
        public SimpleItemViewModel InitialScreenSelectedItem
        {
            get => _InitialScreenSelectedItem;
            set
            {
                if (_InitialScreenSelectedItem != value)
                {
                    _InitialScreenSelectedItem = value;
                }
            }
        }
        private ObservableCollection<SimpleItemViewModel> _DateFormatItems = new ObservableCollection<SimpleItemViewModel>();

        public ObservableCollection<SimpleItemViewModel> DateFormatItems
        {
            get => _DateFormatItems;
            set
            {
                if (_DateFormatItems != value)
                {
                    _DateFormatItems = value;
                }
            }
        }
        private SimpleItemViewModel _DateFormatSelectedItem;
        public SimpleItemViewModel DateFormatSelectedItem
        {
            get => _DateFormatSelectedItem;
            set
            {
                if (_DateFormatSelectedItem != value)
                {
                    _DateFormatSelectedItem = value;
                }
            }
        }

        private ObservableCollection<SimpleItemViewModel> _TimeFormatItems = new ObservableCollection<SimpleItemViewModel>();

        public ObservableCollection<SimpleItemViewModel> TimeFormatItems
        {
            get => _TimeFormatItems;
            set
            {
                if (_TimeFormatItems != value)
                {
                    _TimeFormatItems = value;
                }
            }
        }
        private SimpleItemViewModel _TimeFormatSelectedItem;
        public SimpleItemViewModel TimeFormatSelectedItem
        {
            get => _TimeFormatSelectedItem;
            set
            {
                if (_TimeFormatSelectedItem != value)
                {
                    _TimeFormatSelectedItem = value;
                }
            }
        }
        /// <summary>
        /// Saves first, so ConfigurationChangedByUser handlers run before the confirmation appears;
        /// ShowDialog then blocks until the user closes the message.
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            Save();
            UCDialog okDialog = new UCDialog();
            okDialog.AddMessage(ASM970.control.GUI.FMPanel.FaceMatching.Properties.Resources.STR_SRV_PARAM_SAVED, false);
            okDialog.SetBtnName(ASM970.control.GUI.FMPanel.FaceMatching.Properties.Resources.STR_01_045);
            okDialog.ExcIconVisibility(Visibility.Visible);
            okDialog.ShowDialog();
        }

        /// <summary>
        /// Reads every control at the moment Apply is pressed. If a combo has no selection, the
        /// cast yields null for that selected-item property.
        /// </summary>
        void Save()
        {
            Similarity = (SimilarityCheckBox.Checked) ? "1" : "0";
            LatestAlarm = (LatestAlarmCheckBox.Checked) ? "1" : "0";
            ReportDisplay = (ReportDisplayCheckBox.Checked) ? "1" : "0";
            AlarmDeletion = (AlarmDeletionCheckBox.Checked) ? "1" : "0";
            DispFaceFrame = (FaceFrameOnTheAlarmFaceImageCheckBox.Checked) ? "1" : "0";
            CertificateValidation = (CertificateValidationCheckBox.Checked) ? "1" : "0";

            // Initial Screen
            this.InitialScreenSelectedItem = (SimpleItemViewModel)this.InitialScreenComboBox.SelectedItem;

            // DateFormat
            this.DateFormatSelectedItem = (SimpleItemViewModel)this.DateFormatComboBox.SelectedItem;

            // TimeFormat
            this.TimeFormatSelectedItem = (SimpleItemViewModel)this.TimeFormatComboBox.SelectedItem;

            OnUserChange(null, null);
        }
        /// <summary>
        /// Sends this control as sender with a new EventArgs; the incoming arguments are ignored.
        /// </summary>
        void OnUserChange(object sender, EventArgs e)
        {
            ConfigurationChangedByUser?.Invoke(this, new EventArgs());
        }
    }
}
