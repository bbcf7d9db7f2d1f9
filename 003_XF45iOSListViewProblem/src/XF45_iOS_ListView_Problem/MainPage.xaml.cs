/*
 * Binds the page to a ListViewModel and, as each cached image loads, sets that image's height so
 * it fills the screen width at its original aspect ratio.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using iOS_ListView_Problem;
using FFImageLoading.Forms;
using FFImageLoading.Work;
using FFImageLoading.Forms.CachedImageEvents;

namespace XF45_iOS_ListView_Problem
{
    [DesignTimeVisible (false)]
    public partial class MainPage : ContentPage
    {
        public MainPage ()
        {
            InitializeComponent();
            BindingContext = new ListViewModel();
        }

        void TapGestureRecognizer_Tapped(object sender, System.EventArgs e) {
            
        }

        void CachedImage_Success (object sender, SuccessEventArgs e)
        {
            try {
                CachedImage imageSender = (CachedImage)sender;
                if (imageSender != null && e != null && e.ImageInformation != null) {
                    // The height change is queued onto the main thread, where Xamarin.Forms layout
                    // properties are set.
                    Device.BeginInvokeOnMainThread (() => {
                        // For example, a screen width of 375 and an 800x600 image give 375 * (600
                        // / 800) = 281.25.
                        imageSender.HeightRequest = App.ScreenWidth * ((double)e.ImageInformation.OriginalHeight / (double)e.ImageInformation.OriginalWidth);
                    });
                }
            } catch (Exception) {
                
            }
        }
    }
}
