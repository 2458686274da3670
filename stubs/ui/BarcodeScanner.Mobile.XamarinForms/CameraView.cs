// Stands in for BarcodeScanner.Mobile.XamarinForms (5.x, with BarcodeScanner.Mobile.Core): the camera
// is an entry; a code typed into it while scanning (the text host sets it whole) is a detected barcode,
// raised as OnDetected and through OnDetectedCommand.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using BarcodeScanner.Mobile.Core;
using Xamarin.Forms;

namespace BarcodeScanner.Mobile.Core
{
    public class BarcodeResult
    {
        public string DisplayValue { get; set; }
    }

    public class OnDetectedEventArg : EventArgs
    {
        public List<BarcodeResult> BarcodeResults { get; set; }
    }
}

namespace BarcodeScanner.Mobile.XamarinForms
{
    public class CameraView : ContentView
    {
        public static readonly BindableProperty IsScanningProperty = BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(CameraView), true);
        public static readonly BindableProperty OnDetectedCommandProperty = BindableProperty.Create(nameof(OnDetectedCommand), typeof(ICommand), typeof(CameraView));
        public static readonly BindableProperty TorchOnProperty = BindableProperty.Create(nameof(TorchOn), typeof(bool), typeof(CameraView), false);

        public bool IsScanning { get => (bool)GetValue(IsScanningProperty); set => SetValue(IsScanningProperty, value); }
        public ICommand OnDetectedCommand { get => (ICommand)GetValue(OnDetectedCommandProperty); set => SetValue(OnDetectedCommandProperty, value); }
        public bool TorchOn { get => (bool)GetValue(TorchOnProperty); set => SetValue(TorchOnProperty, value); }
        /// <summary>
        /// Only TorchOn and IsScanning are read back in this stub, and TorchOn does nothing.
        /// VibrationOnDetected and ScanInterval are just stored, while the library uses them to
        /// vibrate on a detection and to space out its scans.
        /// </summary>
        public bool VibrationOnDetected { get; set; }
        public int ScanInterval { get; set; }

        public event EventHandler<OnDetectedEventArg> OnDetected;

        public CameraView()
        {
            var code = new Entry { Placeholder = "barcode" };
            code.TextChanged += (s, e) =>
            {
                if (!IsScanning || string.IsNullOrEmpty(code.Text))
                    return;
                // Each result carries only DisplayValue, taken from the typed text. The library's
                // BarcodeResult also reports the raw value and the barcode format.
                var arg = new OnDetectedEventArg { BarcodeResults = new List<BarcodeResult> { new BarcodeResult { DisplayValue = code.Text } } };
                code.Text = "";
                OnDetected?.Invoke(this, arg);
                if (OnDetectedCommand?.CanExecute(arg) == true)
                    OnDetectedCommand.Execute(arg);
            };
            Content = code;
        }
    }
}

namespace BarcodeScanner.Mobile.XamarinForms.Droid
{
    public static class RendererInitializer
    {
        // The Android renderer hook; the entry needs nothing from it.
        public static void Init() { }
    }
}
