// Stand-in for MaterialDesignThemes.Wpf.SnackbarMessageQueue (the package is not served here): holds the messages
// that a Snackbar shows one after another. It touches no WPF type.
using System;
using System.Collections.Generic;

namespace MaterialDesignThemes.Wpf
{
    public class SnackbarMessageQueue
    {
        private readonly Queue<object> _messages = new Queue<object>();

        internal event EventHandler MessageQueued;

        public void Enqueue(object content)
        {
            _messages.Enqueue(content);
            MessageQueued?.Invoke(this, EventArgs.Empty);
        }

        internal bool TryDequeue(out object content)
        {
            return _messages.TryDequeue(out content);
        }
    }
}
