/*
 * Side-menu entry with a title, an icon and a MenuType, whose padding and font size are recomputed
 * from App.dpi on every read.
 */
using System.ComponentModel;

namespace PrilaZa
{
    public class MenuItem : INotifyPropertyChanged
    {
        private int sizePadding;
        private int sizeFont;

        public MenuItem()
        {
        }

        public string Title { get; set; }
        public string Icon { get; set; }
        public MenuType MenuType { get; set; }


        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }





        /// <summary>
        /// The getter ignores any stored value. It returns 10 when App.dpi is at most 0.1, 5 below
        /// 260, 8 below 340 and 10 otherwise, then writes that result into the field. For dpi 300:
        /// 300 is not below 260 but is below 340, so the result is 8.
        /// </summary>
        public int SizePadding
        {
            get
            {
                // Shifts each step up by 20, so the cut points are 260 and 340 rather than 240 and
                // 320.
                int threshold = 20;

                if (App.dpi <= 0.1f)
                {
                    sizePadding = 10;
                    return sizePadding;
                }
                else if (App.dpi < 240 + threshold)
                {
                    sizePadding = 5;
                }
                else if (App.dpi < 320 + threshold)
                {
                    sizePadding = 8;
                }
                else
                {
                    sizePadding = 10;
                }
                return sizePadding;
            }
            set
            {
                // A value set here is overwritten the next time the getter is read.
                sizePadding = value;
                OnPropertyChanged("sizePadding");
            }
        }

        /// <summary>
        /// Uses the same dpi steps as SizePadding, giving 24, 16, 20 and 24; for example, dpi 200
        /// gives 16.
        /// </summary>
        public int SizeFont
        {
            get
            {
                int threshold = 20;
                if (App.dpi <= 0.1f)
                {
                    sizeFont = 24;
                    return sizeFont;
                }
                else if (App.dpi < 240 + threshold)
                {
                    sizeFont = 16;
                }
                else if (App.dpi < 320 + threshold)
                {
                    sizeFont = 20;
                }
                else
                {
                    sizeFont = 24;
                }
                return sizeFont;
            }
            set
            {
                sizeFont = value;
                OnPropertyChanged("sizeFont");
            }
        }
    }
}
