// Stands in for Xamarin.Forms.GoogleMaps: the map is a list of Xamarin.Forms views: the shown region,
// a label per pin (a tap on it is a tap on the pin's info window) and an entry where a "lat,lon"
// typed is a long press on the map at that point.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Xamarin
{
    public static class FormsGoogleMaps
    {
        // The Android activity hook; the map needs nothing from it.
        public static void Init(object activity, object bundle) { }
    }
}

namespace Xamarin.Forms.GoogleMaps
{
    public struct Position
    {
        public Position(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
        public override string ToString() => Latitude.ToString("0.######", CultureInfo.InvariantCulture) + "," + Longitude.ToString("0.######", CultureInfo.InvariantCulture);
    }

    public struct Distance
    {
        Distance(double meters) => Meters = meters;
        public double Meters { get; }
        public static Distance FromMeters(double meters) => new Distance(meters);
    }

    public class MapSpan
    {
        public MapSpan(Position center, Distance radius) { Center = center; Radius = radius; }
        public Position Center { get; }
        public Distance Radius { get; }
        public static MapSpan FromCenterAndRadius(Position center, Distance radius) => new MapSpan(center, radius);
    }

    public enum PinType { Generic, Place }
    public enum MapType { Street }

    // The text map draws no markers.
    public class BitmapDescriptor { }

    public static class BitmapDescriptorFactory
    {
        /// <summary>
        /// The color is ignored here and every call gives the same empty descriptor, unlike the
        /// library, where DefaultMarker gives a marker tinted with that color.
        /// </summary>
        public static BitmapDescriptor DefaultMarker(Color color) => new BitmapDescriptor();
    }

    public class Pin
    {
        public PinType Type { get; set; }
        public string Label { get; set; }
        public string Address { get; set; }
        public Position Position { get; set; }
        public float Rotation { get; set; }
        public object Tag { get; set; }
        public BitmapDescriptor Icon { get; set; }
    }

    public class InfoWindowClickedEventArgs : EventArgs
    {
        public InfoWindowClickedEventArgs(Pin pin) => Pin = pin;
        public Pin Pin { get; }
    }

    public class MapLongClickedEventArgs : EventArgs
    {
        public MapLongClickedEventArgs(Position point) => Point = point;
        public Position Point { get; }
    }

    public class Map : StackLayout
    {
        readonly Label region = new Label();
        readonly StackLayout pins = new StackLayout();

        public Map()
        {
            var press = new Entry { Placeholder = "lat,lon" };
            press.TextChanged += (s, e) =>
            {
                var p = press.Text?.Split(',');
                if (p?.Length == 2 && double.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) && double.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lon))
                {
                    press.Text = "";
                    MapLongClicked?.Invoke(this, new MapLongClickedEventArgs(new Position(lat, lon)));
                }
            };
            Children.Add(region);
            Children.Add(pins);
            Children.Add(press);
            Pins.CollectionChanged += (s, e) =>
            {
                pins.Children.Clear();
                foreach (var pin in Pins.ToList())
                {
                    var label = new Label { Text = pin.Label + " - " + pin.Address + " (" + pin.Position + ")" };
                    label.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => InfoWindowClicked?.Invoke(this, new InfoWindowClickedEventArgs(pin))) });
                    pins.Children.Add(label);
                }
            };
        }

        public ObservableCollection<Pin> Pins { get; } = new ObservableCollection<Pin>();
        /// <summary>
        /// This is only stored in this stub, while in the library it shows the device's own
        /// location on the map.
        /// </summary>
        public bool MyLocationEnabled { get; set; }
        public MapType MapType { get; set; }

        public event EventHandler<InfoWindowClickedEventArgs> InfoWindowClicked;
        public event EventHandler<MapLongClickedEventArgs> MapLongClicked;

        /// <summary>
        /// The animate argument is ignored and the region is only written into the label, whereas
        /// the library moves the map's camera, animating when animate is true.
        /// </summary>
        public void MoveToRegion(MapSpan region, bool animate = true)
        {
            this.region.Text = "Map: " + region.Center + " r " + region.Radius.Meters + " m";
        }
    }
}
