using System;
using System.IO;
using System.Linq;
using Android.Content;
using PrilaZa.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(Share_Android))]
namespace PrilaZa.Droid
{
    /// <summary>
    /// Shares text, or images saved to the cache folder, through an ACTION_SEND intent.
    /// </summary>
    public class Share_Android : IShare
    {
        public async void Share(string subject, string message, ImageSource[] imageSource)
        {
            // The app's cache folder, in the app's own folder (the host runs in it), as Android gives each app its own.
            var folder = Path.GetFullPath("cache");
            Directory.CreateDirectory(folder);
            var files = new string[imageSource.Length];
            for (int i = 0; i < imageSource.Length; i++)
            {
                files[i] = (imageSource[i] as FileImageSource)?.File;
                if (imageSource[i] is IStreamImageSource streamSource)
                {
                    files[i] = Path.Combine(folder, $"image{i}.png");
                    using (var stream = await streamSource.GetStreamAsync())
                    using (var file = File.Create(files[i]))
                        await stream.CopyToAsync(file);
                }
            }
            var intent = new Intent(Intent.ActionSend, new Uri("file://" + string.Join(",", files.Where(f => f != null))));
            intent.PutExtra("android.intent.extra.SUBJECT", subject).PutExtra("android.intent.extra.TEXT", message);
            Android.App.Application.Context.StartActivity(intent);
        }

        public void ShareText(string subject, string message)
        {
            var intent = new Intent(Intent.ActionSend).PutExtra("android.intent.extra.SUBJECT", subject).PutExtra("android.intent.extra.TEXT", message);
            Android.App.Application.Context.StartActivity(intent);
        }
    }
}
