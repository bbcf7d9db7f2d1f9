// Small working replacement for FFImageLoading.Forms' CachedImage: loads its Source off the main
// thread, reads the picture's size and raises Success with it.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using FFImageLoading.Forms.CachedImageEvents;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : View
    {
        static readonly HttpClient http = new HttpClient();

        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage), null,
            propertyChanged: (bindable, oldValue, newValue) => ((CachedImage)bindable).Load((ImageSource)newValue));

        public static readonly BindableProperty AspectProperty = BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(CachedImage), Aspect.AspectFit);

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public Aspect Aspect
        {
            get => (Aspect)GetValue(AspectProperty);
            set => SetValue(AspectProperty, value);
        }

        public event EventHandler<SuccessEventArgs> Success;

        void Load(ImageSource source)
        {
            if (source == null)
                return;
            // This stub neither caches nor draws: each new Source is read again and only its size
            // is reported, whereas FFImageLoading's CachedImage caches and displays the picture.
            Task.Run(async () =>
            {
                try
                {
                    // Only URI and file sources are read here; any other source fails the cast and
                    // is only logged, whereas FFImageLoading also loads stream sources.
                    using (var stream = source is UriImageSource uri ? await http.GetStreamAsync(uri.Uri) : File.OpenRead(((FileImageSource)source).File))
                    {
                        var info = SixLabors.ImageSharp.Image.Identify(stream) ?? throw new InvalidDataException("not a picture");
                        Success?.Invoke(this, new SuccessEventArgs(new ImageInformation { OriginalWidth = info.Width, OriginalHeight = info.Height }));
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine($"{source}: {e.Message}");
                }
            });
        }
    }
}

namespace FFImageLoading.Forms.CachedImageEvents
{
    public class SuccessEventArgs : EventArgs
    {
        public SuccessEventArgs(ImageInformation imageInformation)
        {
            ImageInformation = imageInformation;
        }

        public ImageInformation ImageInformation { get; }
    }
}

namespace FFImageLoading.Work
{
    public class ImageInformation
    {
        public int OriginalWidth { get; internal set; }
        public int OriginalHeight { get; internal set; }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        // Nothing to set up here: CachedImage loads its pictures itself.
        public static void Init()
        {
        }
    }
}
