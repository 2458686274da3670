/*
 * A popup page that edits two polling intervals, one for LAN and one for Nexus, each paired with a
 * flag that switches that polling off. The page is its own binding context, and its setters raise
 * change notifications through an expression-based helper while greying out the matching entry.
 * Typed text is filtered and capped as it changes. Save parses the entries that are still enabled,
 * passes "lan|nexus" to CallbackEvent subscribers and closes every popup. Cancel and background
 * taps only close.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardSettingsSIAPPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Returns null if the BindingContext is anything other than a page of this type.
        /// </summary>
        public WizardSettingsSIAPPage ViewModel
        {
            get { return this.BindingContext as WizardSettingsSIAPPage; }
            set
            {
                this.BindingContext = value;
            }
        }

        private Color _lanColor;
        public Color LanColor
        {
            get => _lanColor;
            set
            {
                _lanColor = value;
                RaisePropertyChanged(() => LanColor);
            }
        }

        private Color _nexusColor;
        public Color NexusColor
        {
            get => _nexusColor;
            set
            {
                _nexusColor = value;
                RaisePropertyChanged(() => NexusColor);
            }
        }

        /// <summary>
        /// A checked flag means polling is off. The setter also sets the colour and disables the
        /// entry, so it may only run after InitializeComponent has created tbPollingLan.
        /// </summary>
        private bool _isLanChecked;
        public bool IsLanChecked
        {
            get => _isLanChecked;
            set
            {
                _isLanChecked = value;

                if (value)
                    LanColor = disabled;
                else
                    LanColor = enabled;

                tbPollingLan.IsEnabled = !value;
                RaisePropertyChanged(() => IsLanChecked);
            }
        }

        /// <summary>
        /// Mirrors IsLanChecked for the Nexus entry and colour.
        /// </summary>
        private bool _isNexusChecked;
        public bool IsNexusChecked
        {
            get => _isNexusChecked;
            set
            {
                _isNexusChecked = value;

                if (value)
                    NexusColor = disabled;
                else
                    NexusColor = enabled;

                tbPollingNexus.IsEnabled = !value;
                RaisePropertyChanged(() => IsNexusChecked);
            }
        }
        
        #region RaisePropertyChanged patch

        /// <summary>
        /// Turns a lambda such as () =&gt; LanColor into the member name "LanColor" and passes it
        /// to OnPropertyChanged.
        /// </summary>
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var name = GetMemberInfo(property).Name;
            OnPropertyChanged(name);
        }

        private MemberInfo GetMemberInfo(Expression expression)
        {
            MemberExpression operand;
            LambdaExpression lambdaExpression = (LambdaExpression)expression;
            // A UnaryExpression body is a conversion wrapped around the member access, for example
            // boxing when T is object. Any other body that is not a member access makes the cast
            // throw InvalidCastException.
            if (lambdaExpression.Body is UnaryExpression)
            {
                UnaryExpression body = (UnaryExpression)lambdaExpression.Body;
                operand = (MemberExpression)body.Operand;
            }
            else
            {
                operand = (MemberExpression)lambdaExpression.Body;
            }
            return operand.Member;
        }

        #endregion

        /// <summary>
        /// Upper bound enforced by tbPolling_TextChanged; maxStr is the same value as text.
        /// </summary>
        private int maxInt = 172800;
        private string maxStr = "172800";

        private Color disabled = Color.Gray;
        private Color enabled = Color.Black;

        public WizardSettingsSIAPPage(int? _SIAP_PollingTimeLAN, int? _SIAP_PollingTimeNexus, bool _isEnabledLAN, bool _isEnabledNexus)
        {
            InitializeComponent();
            ViewModel = this;

            // A disabled channel shows "10". An enabled channel with a null time keeps whatever
            // text the entry already has.
            if (!_isEnabledLAN)
            { tbPollingLan.Text = "10"; }
            else
            if (_SIAP_PollingTimeLAN != null)
            { tbPollingLan.Text = Convert.ToString(_SIAP_PollingTimeLAN); }

            if (!_isEnabledNexus)
            { tbPollingNexus.Text = "10"; }
            else
            if (_SIAP_PollingTimeNexus != null)
            { tbPollingNexus.Text = Convert.ToString(_SIAP_PollingTimeNexus); }

            // The flags are the inverse of the enabled arguments. Their setters already pick the
            // colours, so the two lines after them repeat the same result.
            IsLanChecked = !_isEnabledLAN;
            IsNexusChecked = !_isEnabledNexus;

            LanColor = IsLanChecked ? disabled : enabled;
            NexusColor = IsNexusChecked ? disabled : enabled;
        }

        public event EventHandler<object> CallbackEvent;

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }

        // ### Methods for supporting animations in your popup page ###

        // Invoked after an animation appearing
        protected override async Task OnAppearingAnimationEndAsync()
        {
        }

        // Invoked before an animation disappearing
        protected override async Task OnDisappearingAnimationBeginAsync()
        {
        }

        #region -------------- Events --------------

        private void OnSaveButtonTapped(object sender, EventArgs e)
        {
            // Disabled channels skip parsing and send 0. For example, LAN checked and Nexus text
            // "30" produce "0|30". If an enabled entry fails to parse, such as empty text, nothing
            // is sent and the popup stays open.
            bool polling_LAN = !IsLanChecked;
            bool polling_NEXUS = !IsNexusChecked;
            int tempLanPolling = 0;
            int tempNexusPolling = 0;
            bool parse_successLAN = true;
            bool parse_successNEXUS = true;

            if (polling_LAN)
            { parse_successLAN = Int32.TryParse(tbPollingLan.Text, out tempLanPolling); }
            if (!parse_successLAN)
            { tempLanPolling = 0; }

            if (polling_NEXUS)
            { parse_successNEXUS = Int32.TryParse(tbPollingNexus.Text, out tempNexusPolling); }
            if (!parse_successNEXUS)
            { tempNexusPolling = 0; }

            if (parse_successLAN & parse_successNEXUS)
            {
                CallbackEvent?.Invoke(this, $"{tempLanPolling}|{tempNexusPolling}");

                CloseAllPopup();
            }
        }

        private void OnAnnullaButtonTapped(object sender, EventArgs e)
        {
            CloseAllPopup();
        }

        // Invoked when background is clicked
        protected override bool OnBackgroundClicked()
        {
            // Return false if you don't want to close this popup page when a background of the popup page is clicked
            CloseAllPopup();
            // Closing is already started by CloseAllPopup, so false stops the plugin from closing
            // the page a second time.
            return false;
        }

        #endregion

        /// <summary>
        /// Pops every popup on the stack, not only this one. Callers do not wait for it to finish.
        /// </summary>
        private async void CloseAllPopup()
        {
            await this.Navigation.PopAllPopupAsync();
        }

        /// <summary>
        /// Shared by both entries. Empty or whitespace text is allowed through. Non-numeric text
        /// reverts to the previous value, and a number above 172800 becomes "172800", so typing
        /// "200000" shows "172800". Setting Text raises TextChanged again with the corrected value,
        /// which passes both checks.
        /// </summary>
        private void tbPolling_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                if (!EntryHelper.IsNumber(e.NewTextValue))
                {
                    (sender as Entry).Text = e.OldTextValue;
                }

                if (EntryHelper.IsNumber(e.NewTextValue) && Convert.ToInt32(e.NewTextValue) > maxInt)
                {
                    (sender as Entry).Text = maxStr;
                }
            }
        }
    }
}
