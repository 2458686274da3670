/*
 * Sizes the text and the square frames and icons of this view from the screen density in App.dpi,
 * which every method reads but none sets. The constructor picks label font sizes once, and the two
 * SizeChanged handlers set fixed square sizes on whichever frame or image raised the event. All
 * three sort App.dpi into the same bands: small below 340, normal below 500, and big otherwise. A
 * value of 0.1 or less gets the big sizes.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CentraleView : ContentView
    {
        public CentraleView()
        {
            // The labels must exist before their FontSize is set, so InitializeComponent has to
            // run first.
            InitializeComponent();

            // The margin of 20 moves each band edge up, so 320 becomes 340 and 480 becomes 500.
            int scost = 20;
            // A density of 0.1 or less is taken as the largest band, so it gets font sizes 16 and
            // 22 rather than the small ones.
            if(App.dpi <= 0.1f)
            {                
                lbStato.FontSize = 16;
                lbIndirizzo.FontSize = 16;
                lbBox1.FontSize = 16;
                lbBox2.FontSize = 16;
                lbBox3.FontSize = 16;
                lbBox4.FontSize = 16;
                titleBox1.FontSize = 16;
                titleBox2.FontSize = 16;
                titleBox3.FontSize = 16;
                titleBox4.FontSize = 16;
                lbNomeImpianto.FontSize = 22;
            }
            else
            {
                // For example, a dpi of 330 is below 340, so it falls here and gets font size 12,
                // with 16 for the plant name.
                if (App.dpi < 320 + scost)
                {
                    //small
                    lbStato.FontSize = 12;
                    lbIndirizzo.FontSize = 12;
                    lbBox1.FontSize = 12;
                    lbBox2.FontSize = 12;
                    lbBox3.FontSize = 12;
                    lbBox4.FontSize = 12;
                    titleBox1.FontSize = 12;
                    titleBox2.FontSize = 12;
                    titleBox3.FontSize = 12;
                    titleBox4.FontSize = 12;
                    lbNomeImpianto.FontSize = 16;
                }
                else
                {
                    // A dpi of 490 is below 500 and lands in the normal band. A dpi of exactly 500
                    // falls through to big.
                    if (App.dpi < 480 + scost)
                    {
                        //normal
                        lbStato.FontSize = 14;
                        lbIndirizzo.FontSize = 14;
                        lbBox1.FontSize = 14;
                        lbBox2.FontSize = 14;
                        lbBox3.FontSize = 14;
                        lbBox4.FontSize = 14;
                        titleBox1.FontSize = 14;
                        titleBox2.FontSize = 14;
                        titleBox3.FontSize = 14;
                        titleBox4.FontSize = 14;
                        lbNomeImpianto.FontSize = 18;
                    }
                    else
                    {
                        //big                    
                        lbStato.FontSize = 16;
                        lbIndirizzo.FontSize = 16;
                        lbBox1.FontSize = 16;
                        lbBox2.FontSize = 16;
                        lbBox3.FontSize = 16;
                        lbBox4.FontSize = 16;
                        titleBox1.FontSize = 16;
                        titleBox2.FontSize = 16;
                        titleBox3.FontSize = 16;
                        titleBox4.FontSize = 16;
                        lbNomeImpianto.FontSize = 22;
                    }
                }
            }           
        }

        /// <summary>
        /// Frames get 28, 36 or 48 units square for the small, normal and big bands, and 48 when
        /// the density is 0.1 or less.
        /// </summary>
        private void Handle_SizeChanged(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if this handler is attached to anything other
            // than a Frame.
            var view = (Frame)sender;
            int scost = 20;
            if (App.dpi <= 0.1f)
            {
                view.WidthRequest = 48;
                view.HeightRequest = 48;
            }
            else
            {
                if (App.dpi < 320 + scost)
                {
                    view.WidthRequest = 28;
                    view.HeightRequest = 28;
                }
                else
                {
                    if (App.dpi < 480 + scost)
                    {
                        view.WidthRequest = 36;
                        view.HeightRequest = 36;
                    }
                    else
                    {
                        view.WidthRequest = 48;
                        view.HeightRequest = 48;
                    }
                }
            }
        }

        /// <summary>
        /// Icons get 18, 24 or 32 units square, using the same dpi bands as the frames.
        /// </summary>
        private void Icons_SizeChanged(object sender, EventArgs e)
        {
            // The sender must be an Image, or this cast throws.
            var view = (Image)sender;
            int scost = 20;
            if (App.dpi <= 0.1f)
            {
                view.WidthRequest = 32;
                view.HeightRequest = 32;
            }
            else
            {
                if (App.dpi < 320 + scost)
                {
                    view.WidthRequest = 18;
                    view.HeightRequest = 18;
                }
                else
                {
                    if (App.dpi < 480 + scost)
                    {
                        view.WidthRequest = 24;
                        view.HeightRequest = 24;
                    }
                    else
                    {
                        view.WidthRequest = 32;
                        view.HeightRequest = 32;
                    }
                }
            }
        }
    }
}
