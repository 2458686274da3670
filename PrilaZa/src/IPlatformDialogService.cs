/*
 * Platform alert contract: a one-button alert with a plain callback, and a two-button confirm
 * whose callback receives a bool.
 */
using System;
using System.Threading.Tasks;

namespace PrilaZa
{
    public interface IPlatformDialogService
    {
        void CloseAllDialogs();
        Task<bool> ShowAlert(string title, string content, string okButton, Action callback);
        Task<bool> ShowAlertConfirm(string title, string content, string confirmButton, string cancelButton, Action<bool> callback);
    }
}
