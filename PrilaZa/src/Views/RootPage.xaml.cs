/*
 * Hosts the app shell: a menu page in the master pane, and a detail pane that switches to one
 * navigation page per menu entry. NavigateAsync builds or reuses those pages in a dictionary keyed
 * by menu type, then installs the chosen one as Detail. On non-tablet idioms it also hides the
 * menu. The Maps entry is gated by CheckPermission, which asks for location access on Android and
 * reports exceptions through App Center crash tracking and an alert. The constructor starts
 * navigation to Home without awaiting it, so the first detail page may be set after construction
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PrilaZa.Control;
using Microsoft.AppCenter.Crashes;
using MvvmHelpers;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace PrilaZa.Views
{
    public class RootPage : MasterDetailPage
    {
        /// <summary>
        /// When true, NavigateAsync returns right after swapping the detail page and leaves the
        /// menu pane as it is.
        /// </summary>
        public static bool IsUWPDesktop { get; set; }

        /// <summary>
        /// Read only when the Home page is first created, and passed into HomePage.
        /// </summary>
        bool _fromLogin;

        /// <summary>
        /// Holds one navigation page per menu type. Home, Calendario, Profilo and Scan are built
        /// once and reused, so they keep their navigation stacks. Clienti, Programmazione, Alerts,
        /// Maps, Servizi and Broadcast are removed and rebuilt on every call.
        /// </summary>
        Dictionary<MenuType, NavigationPage> Pages { get; set; }

        public RootPage(bool fromLogin)
        {
            Pages = new Dictionary<MenuType, NavigationPage>();
            Master = new MenuPage(this);
            BindingContext = new BaseViewModel
            {
                Title = " ",
                Icon = ""

            };

            _fromLogin = fromLogin;
            // Not awaited: the constructor carries on while Home is built, and Detail may still be
            // unset when it returns.
            NavigateAsync(MenuType.Home);
            InvalidateMeasure();
        }

        public async Task NavigateAsync(MenuType id)
        {
            // Each branch in this chain removes any cached entry before adding a new page, so
            // every visit gets a fresh page and an empty stack.
            if (id == MenuType.Clienti)
            {
                if (Pages.ContainsKey(id))
                {
                    Pages.Remove(id);
                }
                Pages.Add(id, new TalmenexNavigationPage(new ClientiPage()));
            }
            else if (id == MenuType.Programmazione)
            {
                if (Pages.ContainsKey(id))
                {
                    Pages.Remove(id);
                }
                Pages.Add(id, new TalmenexNavigationPage(new WizardContainerPage()));
            }
            else if (id == MenuType.Alerts)
            {
                if (Pages.ContainsKey(id))
                {
                    Pages.Remove(id);
                }
                Pages.Add(id, new TalmenexNavigationPage(new AlertPage(AlertCellaType.GuastiCell)));
            }
            else if (id == MenuType.Maps)
            {
                if (Pages.ContainsKey(id))
                {
                    Pages.Remove(id);
                }

                // When permission is refused, the menu is closed and Detail is left unchanged. The
                // Maps entry was already removed, so the next selection asks again.
                if (await CheckPermission())
                    Pages.Add(id, new TalmenexNavigationPage(new MapsPage()));
                else
                {
                    IsPresented = false;
                    return;
                }
            }
            else if (id == MenuType.Servizi)
            {
                if (Pages.ContainsKey(id))
                {
                    Pages.Remove(id);
                }
                Pages.Add(id, new TalmenexNavigationPage(new ServicesPage()));
            }
            else if (id == MenuType.Broadcast)
            {
                if (Pages.ContainsKey(id))
                {
                    Pages.Remove(id);
                }
                Pages.Add(id, new TalmenexNavigationPage(new BroadcastNotificationPage()));
            }
            else if (!Pages.ContainsKey(id))
            {
                switch (id)
                {
                    case MenuType.Home:
                        Pages.Add(id, new TalmenexNavigationPage(new HomePage(_fromLogin)));
                        break;
                    case MenuType.Alerts:
                        Pages.Add(id, new TalmenexNavigationPage(new AlertPage(AlertCellaType.GuastiCell)));
                        break;
                    case MenuType.Clienti:
                        Pages.Add(id, new TalmenexNavigationPage(new ClientiPage()));
                        break;
                    case MenuType.Calendario:
                        Pages.Add(id, new TalmenexNavigationPage(new CalendarioPage()));
                        break;
                    case MenuType.Profilo:
                        Pages.Add(id, new TalmenexNavigationPage(new ProfiloPage()));

                        break;
                    case MenuType.Scan:
                        Pages.Add(id, new TalmenexNavigationPage(new CustomScanPage()));
                        break;
                    case MenuType.Maps:
                        if (await CheckPermission())
                            Pages.Add(id, new TalmenexNavigationPage(new MapsPage()));
                        else
                        {
                            IsPresented = false;
                            return;
                        }
                        break;
                    case MenuType.Programmazione:
                        Pages.Add(id, new TalmenexNavigationPage(new WizardContainerPage()));

                        break;
                    case MenuType.Servizi:
                        Pages.Add(id, new TalmenexNavigationPage(new ServicesPage()));
                        break;
                    case MenuType.Broadcast:
                        Pages.Add(id, new TalmenexNavigationPage(new BroadcastNotificationPage()));
                        break;
                    default:
                        break;
                }
            }

            var newPage = Pages[id];
                
            if (newPage == null)
                return;

            if (Detail != null)
            {
                // On WPF and UWP, the outgoing detail is popped to its root without animation
                // before the swap. A cached page shown again later therefore starts at its root
                // there, while other platforms keep its stack.
                if (Device.RuntimePlatform == "WPF" || Device.RuntimePlatform == "UWP")
                {
                   await Detail.Navigation.PopToRootAsync(false);
                }
            }
                
            Detail = newPage;
            // The zero-valued MenuType is popped to its root with animation each time it is
            // selected.
            if (Detail != null && id == 0)
            {
                await Detail.Navigation.PopToRootAsync(true);
            }

            if (IsUWPDesktop)
                return;

            // On tablets the menu stays open beside the detail; on other idioms it is hidden after
            // a choice.
            if (Device.Idiom != TargetIdiom.Tablet)
            {
                IsPresented = false;
            }

        }

        /// <summary>
        /// Returns true only when location status ends as Granted. Off Android, status starts as
        /// Granted and nothing is requested. On Android, a denied or unknown status triggers a
        /// request, and if the result lacks a Location entry, the checked status is kept.
        /// </summary>
        async Task<bool> CheckPermission()
        {
            try
            {
                var status = PermissionStatus.Granted;
                if (Device.RuntimePlatform == Device.Android)
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location);

                if (status != PermissionStatus.Granted)
                {
                    Dictionary<Permission, PermissionStatus> results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Location);
                    if (results.ContainsKey(Permission.Location))
                        status = results[Permission.Location];
                }

                if (status == PermissionStatus.Granted)
                {
                    return true;
                }
                else if (status != PermissionStatus.Unknown)
                {
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Failures are logged to App Center, shown to the user, and treated as a denial.
                Crashes.TrackError(ex);
                await DisplayAlert("Exception","Error: "+ex.ToString(),"OK");
                return false;
            }
        }
    }
}
