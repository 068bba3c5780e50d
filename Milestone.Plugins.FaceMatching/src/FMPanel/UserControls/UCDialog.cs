/*
 * Builds a small WPF message window in code: an optional icon and a wrapping text block side by
 * side, above a button that closes the window. Callers add messages line by line, name the button
 * and choose whether the icon shows before showing the window. The window sizes itself to its
 * content and cannot be resized.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ASM970.control.GUI.FMPanel.FaceMatching.UserControls
{
    /// <summary>
    /// メッセージダイアログ：アイコン、メッセージ、閉じるボタン
    /// </summary>
    public class UCDialog : Window
    {
        /// <summary>
        /// The icon starts collapsed and takes no space until ExcIconVisibility makes it visible.
        /// </summary>
        private readonly Image _icon = new Image
        {
            // アイコンは空白の画像
            Source = BitmapSource.Create(32, 32, 96, 96, PixelFormats.Bgra32, null, new byte[32 * 32 * 4], 32 * 4),
            Width = 32,
            Height = 32,
            Margin = new Thickness(12),
            Visibility = Visibility.Collapsed
        };
        /// <summary>
        /// MaxWidth with wrapping keeps long messages from widening the window beyond about 400
        /// units, since the window sizes to its content.
        /// </summary>
        private readonly TextBlock _message = new TextBlock { Margin = new Thickness(12), TextWrapping = TextWrapping.Wrap, MaxWidth = 400 };
        /// <summary>
        /// IsDefault lets Enter press the button, and its Click handler set in the constructor
        /// closes the window.
        /// </summary>
        private readonly Button _button = new Button { Margin = new Thickness(12), MinWidth = 75, HorizontalAlignment = HorizontalAlignment.Right, IsDefault = true };

        public UCDialog()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            _button.Click += (sender, e) => Close();

            var messageRow = new StackPanel { Orientation = Orientation.Horizontal };
            messageRow.Children.Add(_icon);
            messageRow.Children.Add(_message);
            var content = new StackPanel();
            content.Children.Add(messageRow);
            content.Children.Add(_button);
            Content = content;
        }

        /// <summary>
        /// メッセージを追加する（エラーは赤字）
        /// </summary>
        public void AddMessage(string message, bool isError)
        {
            // A line break goes only between messages, so the first message has no blank line
            // above it.
            if (_message.Inlines.Count > 0) _message.Inlines.Add(new LineBreak());
            var run = new Run(message);
            if (isError) run.Foreground = Brushes.Red;
            _message.Inlines.Add(run);
        }

        /// <summary>
        /// The button has no caption until this is called.
        /// </summary>
        public void SetBtnName(string name)
        {
            _button.Content = name;
        }

        public void ExcIconVisibility(Visibility visibility)
        {
            _icon.Visibility = visibility;
        }
    }
}
