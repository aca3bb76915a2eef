// Stand-in for MaterialDesignThemes.Wpf.Snackbar (the package is not served here): shows each message of its
// MessageQueue for a few seconds, one after another, and hides while the queue is empty.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MaterialDesignThemes.Wpf
{
    public class Snackbar : Border
    {
        public static readonly DependencyProperty MessageQueueProperty = DependencyProperty.Register(nameof(MessageQueue),
            typeof(SnackbarMessageQueue), typeof(Snackbar), new PropertyMetadata(null, OnMessageQueueChanged));

        private readonly TextBlock _message = new TextBlock { TextWrapping = TextWrapping.Wrap };
        private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(4) };

        public Snackbar()
        {
            Child = _message;
            Visibility = Visibility.Collapsed;
            _timer.Tick += (sender, e) => ShowNextMessage();
        }

        public SnackbarMessageQueue MessageQueue
        {
            get => (SnackbarMessageQueue)GetValue(MessageQueueProperty);
            set => SetValue(MessageQueueProperty, value);
        }

        private static void OnMessageQueueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var snackbar = (Snackbar)d;
            if (e.NewValue is SnackbarMessageQueue queue)
            {
                queue.MessageQueued += (sender, args) => snackbar.Dispatcher.Invoke(() =>
                {
                    if (!snackbar._timer.IsEnabled)
                    {
                        snackbar.ShowNextMessage();
                    }
                });
            }
        }

        private void ShowNextMessage()
        {
            _timer.Stop();
            if (MessageQueue != null && MessageQueue.TryDequeue(out object content))
            {
                // This stub shows each message as its ToString text, whereas the real Snackbar
                // presents the message content through its content template.
                _message.Text = content?.ToString();
                Visibility = Visibility.Visible;
                _timer.Start();
            }
            else
            {
                Visibility = Visibility.Collapsed;
            }
        }
    }
}
