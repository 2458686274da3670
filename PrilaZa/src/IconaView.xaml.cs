/*
 * A compiled-XAML Grid view that serves as its own binding source.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IconaView : Grid
    {
        public int MyId { get; set; }

        public IconaView()
        {
            InitializeComponent();

            // Bindings in the markup resolve against this view's own properties; this must run
            // after InitializeComponent.
            BindingContext = this;
        }  
    }
}
