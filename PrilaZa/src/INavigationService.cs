/*
 * Contract for navigation addressed by view-model type. The generic overloads require a
 * ViewModelBaseWizard subclass at compile time, while the Type overloads accept any Type; an
 * optional parameter is passed as object.
 */
using PrilaZa.ViewModel;
using System;
using System.Threading.Tasks;

namespace PrilaZa
{
    public interface INavigationService
    {
        Task InitializeAsync();
        Task NavigateToAsync<TViewModel>() where TViewModel : ViewModelBaseWizard;
        Task NavigateToAsync<TViewModel>(object parameter) where TViewModel : ViewModelBaseWizard;
        Task NavigateToAsync(Type viewModelType);
        Task NavigateToAsync(Type viewModelType, object parameter);
        Task NavigateBackAsync();
        Task RemoveLastFromBackStackAsync();
    }
}
