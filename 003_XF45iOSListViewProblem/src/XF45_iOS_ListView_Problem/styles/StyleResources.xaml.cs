/*
 * Resource dictionary whose entries come from XAML markup compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace XF45_iOS_ListView_Problem.styles {
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StyleResources : Xamarin.Forms.ResourceDictionary {
        
        public StyleResources() {
            // Loads the XAML-defined resources into this dictionary; without this call it stays
            // empty.
            this.InitializeComponent();
        }
    }
}
