// Stands in for Acr.UserDialogs: the dialogs the app calls are shown as Xamarin.Forms page dialogs
// (DisplayAlert / DisplayPromptAsync) of the current main page on the main thread, so the host answers
// them; a toast is written to the console.
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    /// <summary>
    /// A prompt that the host cancels comes back with Ok false and empty text.
    /// </summary>
    public enum InputType { Default, Email, Number, NumericPassword }

    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
    }

    public class PromptConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        public string Placeholder { get; set; }
        public string Text { get; set; }
        public int? MaxLength { get; set; }
        public InputType InputType { get; set; }
        public PromptConfig SetTitle(string title) { Title = title; return this; }
        public PromptConfig SetMessage(string message) { Message = message; return this; }
        public PromptConfig SetInputMode(InputType inputType) { InputType = inputType; return this; }
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text) { Ok = ok; Text = text; }
        public bool Ok { get; }
        public string Text { get; }
    }

    public class ToastConfig
    {
        public ToastConfig(string message) { Message = message; }
        public string Message { get; }
        // A printed toast has no duration or colour.
        public ToastConfig SetDuration(int millis) => this;
        public ToastConfig SetBackgroundColor(System.Drawing.Color color) => this;
    }

    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null);
        Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null);
        Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null);
        IDisposable Toast(ToastConfig config);
    }

    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; } = new UserDialogs();

        // The Android activity hook; the page dialogs need nothing from it.
        public static void Init(object activity) { }

        static Page Page => Application.Current.MainPage;

        /// <summary>
        /// The returned CancellationTokenSource is not tied to the alert, so disposing it does not
        /// close the alert as in Acr.UserDialogs.
        /// </summary>
        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            AlertAsync(message, title, okText);
            return new CancellationTokenSource();
        }

        /// <summary>
        /// The cancel token is ignored here, in ConfirmAsync and in PromptAsync.
        /// </summary>
        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
            => Device.InvokeOnMainThreadAsync(() => Page.DisplayAlert(title, message, okText ?? "Ok"));

        public Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null)
            => Device.InvokeOnMainThreadAsync(() => Page.DisplayAlert(config.Title, config.Message, config.OkText, config.CancelText));

        public async Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null)
        {
            // NumericPassword gets the plain numeric keyboard, so the entry is not masked.
            var keyboard = config.InputType == InputType.Email ? Keyboard.Email : config.InputType == InputType.Default ? Keyboard.Default : Keyboard.Numeric;
            var text = await Device.InvokeOnMainThreadAsync(() => Page.DisplayPromptAsync(config.Title, config.Message, config.OkText, config.CancelText,
                config.Placeholder, config.MaxLength ?? -1, keyboard, config.Text ?? ""));
            return new PromptResult(text != null, text ?? "");
        }

        public Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null)
            => PromptAsync(new PromptConfig { Message = message, Title = title, OkText = okText ?? "Ok", CancelText = cancelText ?? "Cancel", Placeholder = placeholder, InputType = inputType }, cancelToken);

        public IDisposable Toast(ToastConfig config)
        {
            Console.WriteLine("[toast] " + config.Message);
            return new CancellationTokenSource();
        }
    }
}
