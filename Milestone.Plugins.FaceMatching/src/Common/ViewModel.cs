/*
 * Base class for view models that tells bound views when a named property has changed.
 */
using System.ComponentModel;

namespace Milestone.Plugins.FaceMatching.Common
{
    /// <summary>
    /// ビューモデルの基底：プロパティの変更を通知する
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call does nothing when no handler is subscribed.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
