// Stand-in for Telerik UI for Blazor, written from this project's callers.
namespace Telerik.Blazor
{
    /// <summary>Shows alert and confirm dialogs in the TelerikRootComponent that cascades it.</summary>
    public class DialogFactory
    {
        private readonly Action changed;
        internal DialogFactory(Action changed) => this.changed = changed;

        internal string Text, Title, OkText, CancelText;
        internal bool IsConfirm;
        internal TaskCompletionSource<bool> Pending;

        public Task AlertAsync(string text, string title = null) => Show(text, title, false);
        public Task<bool> ConfirmAsync(string text, string title = null) => Show(text, title, true);
        public Task<bool> ConfirmAsync(string text, string title, string confirmButtonText, string cancelButtonText) =>
            Show(text, title, true, confirmButtonText, cancelButtonText);

        private Task<bool> Show(string text, string title, bool confirm, string okText = null, string cancelText = null)
        {
            // The button texts fall back to fixed English "OK" and "Cancel", while the library
            // takes its defaults from its localized messages.
            Text = text; Title = title; IsConfirm = confirm; OkText = okText ?? "OK"; CancelText = cancelText ?? "Cancel";
            Pending = new TaskCompletionSource<bool>();
            changed();
            return Pending.Task;
        }

        internal void Close(bool result)
        {
            var pending = Pending;
            Pending = null;
            changed();
            pending?.TrySetResult(result);
        }
    }
}
