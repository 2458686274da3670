/*
 * Contract for app dialogs: errors built from a message or from an Exception, plain messages, and
 * a confirm/cancel message that returns a bool and also passes a bool to its callback.
 */
using System;
using System.Threading.Tasks;

namespace PrilaZa
{
	public interface IDialogService
	{
        void CloseAllDialogs();
        Task ShowError(string title, string message, string buttonText, Action afterHideCallback);
        Task ShowError(string title, Exception error, string buttonText, Action afterHideCallback);
        Task ShowMessage(string title, string message);
        Task ShowMessage(string title, string message, string buttonText, Action afterHideCallback);
        Task<bool> ShowMessage(string title, string message, string buttonConfirmText, string buttonCancelText, Action<bool> afterHideCallback);
    }
}
