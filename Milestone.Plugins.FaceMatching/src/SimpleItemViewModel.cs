/*
 * Pairs a display name with an integer id for combo box binding, raising a change notification
 * only when a property actually takes a new value.
 */
using Milestone.Plugins.FaceMatching.Common;
using VideoOS.Platform.Client;


namespace Milestone.Plugins.FaceMatching.PluginBase.Admin
{
    public class SimpleItemViewModel : ViewModel
    {

        string _Name;
        public string Name
        {

            get => _Name;
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }
        int _Id;
        public int Id
        {
            get => _Id;
            set
            {
                if (_Id != value)
                {
                    _Id = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public SimpleItemViewModel(string name, int id)
        {
            // Assigns through the setters, so a notification is raised for any name other than
            // null and any id other than 0.
            this.Name = name;
            this.Id = id;
        }



    }
}
