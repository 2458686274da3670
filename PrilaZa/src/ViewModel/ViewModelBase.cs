/*
 * Common base for the app's view models, built on the MvvmHelpers BaseViewModel for IsBusy, Title
 * and change notification. It stores an optional INavigation given at construction, holds a
 * protected page field, and offers overridable load and unload hooks that complete immediately.
 */
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

using MvvmHelpers;
using Xamarin.Forms;

namespace PrilaZa.ViewModel
{
    public class ViewModelBase : BaseViewModel
    {
        protected Page page;

        protected INavigation Navigation { get; }

        public ViewModelBase(INavigation navigation = null)
        {
            this.Navigation = navigation;
        }

        public virtual Task LoadAsync()
        {
            // Base does nothing.
            return Task.CompletedTask;
        }

        public virtual Task UnloadAsync()
        {
            // Base does nothing.
            return Task.CompletedTask;
        }
    }
}
