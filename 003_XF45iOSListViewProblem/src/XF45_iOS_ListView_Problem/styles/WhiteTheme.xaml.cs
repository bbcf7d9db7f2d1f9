/*
 * Code-behind for a XAML resource dictionary compiled with the app, filled by InitializeComponent
 * when constructed.
 */
using Xamarin.Forms.Xaml;

namespace XF45_iOS_ListView_Problem.styles {
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WhiteTheme : Xamarin.Forms.ResourceDictionary {
        
        public WhiteTheme() {
            this.InitializeComponent();
        }
    }
}
