/*
 * Builds a tabbed page for one control unit, with four child pages fed from it and a title taken
 * from its name.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    public partial class SistemaMainPage : TabbedPage
    {
        private CentraleItem _centrale;
        public SistemaMainPage(CentraleItem centrale)
        {
            InitializeComponent();

            _centrale = centrale;

            // Tabs appear in the order they are added.
            this.Children.Add(new SistemaPage(centrale));
            this.Children.Add(new AreeZonePage(centrale));
            this.Children.Add(new EventiPage(centrale.IdCentrale, AlertCellaType.AllarmeCell));
            this.Children.Add(new SmartHomePage(centrale.IdCentrale));

            int l = 30;

            // Names over 30 characters become the first 27, trimmed, plus "...", so a 35-character
            // name shows as at most 30 characters; a name of exactly 30 stays whole.
            if (_centrale.Name.Length > l)
            {
                this.Title = _centrale.Name.Substring(0, l-3).Trim() + "...";
            }
            else
            {
                this.Title = _centrale.Name;
            }            
        }
    }
}
