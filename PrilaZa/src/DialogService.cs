using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using PrilaZa.Resx;

namespace PrilaZa
{
	/// <summary>
	/// Shows messages through the alert of the current main page and waits until the user closes
	/// it; the callback runs after that with the user's choice.
	/// </summary>
	public class DialogService : IDialogService
	{
		static Page CurrentPage => Application.Current.MainPage;

		/// <summary>
		/// The page alerts close themselves when answered; there is nothing left open to close.
		/// </summary>
		public void CloseAllDialogs()
		{
		}

		public async Task ShowError(string title, string message, string buttonText, Action afterHideCallback)
		{
			await ShowMessage(title, message, buttonText, afterHideCallback);
		}

		public async Task ShowError(string title, Exception error, string buttonText, Action afterHideCallback)
		{
			await ShowMessage(title, error.Message, buttonText, afterHideCallback);
		}

		public async Task ShowMessage(string title, string message)
		{
			await ShowMessage(title, message, AppResources.OkText, null);
		}

		public async Task ShowMessage(string title, string message, string buttonText)
		{
			await ShowMessage(title, message, buttonText, null);
		}

		public async Task ShowMessage(string title, string message, string buttonText, Action afterHideCallback)
		{
			await CurrentPage.DisplayAlert(title, message, buttonText);
			afterHideCallback?.Invoke();
		}

		public async Task<bool> ShowMessage(string title, string message, string buttonConfirmText, string buttonCancelText, Action<bool> afterHideCallback)
		{
			bool result = await CurrentPage.DisplayAlert(title, message, buttonConfirmText, buttonCancelText);
			afterHideCallback?.Invoke(result);
			return result;
		}
	}
}
