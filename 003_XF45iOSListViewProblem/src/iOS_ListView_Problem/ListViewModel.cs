/*
 * Holds a collection of ten sample entries for a view to bind to and reloads them through a
 * command. The constructor fills Items, and RefreshCommand runs ExecuteRefreshCommand, which
 * empties that same collection, waits a second, adds the same ten entries again and resets
 * IsRefreshing. Bound views learn of changes in two ways: PropertyChanged for Items and
 * IsRefreshing, and the collection's own change events for added or removed entries. Because a
 * refresh changes the existing collection instead of assigning a new one, no Items notification is
 * raised during it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace iOS_ListView_Problem
{
    public class ListViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private ObservableCollection<ListClass> _items;
        /// <summary>
        /// Assigning raises PropertyChanged for Items so that bindings switch to the new instance.
        /// There is no equality check, so assigning the same instance notifies again. Adding or
        /// removing entries goes through the collection's own events, not through this setter.
        /// </summary>
        public ObservableCollection<ListClass> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                OnPropertyChanged("Items");
            }
        }
        int i = 0;
        public ListViewModel()
        {
            // This assignment goes through the property setter, but no handler can be attached yet
            // inside the constructor, so the notification reaches nobody.
            Items = new ObservableCollection<ListClass>();
            // There are ten entries with Id 1 to 10, and their images cycle through three
            // addresses. Title and text lengths alternate between short (odd Ids) and long (even
            // Ids).
            Items.Add(new ListClass { Id = 1, Header = new DateTime(2020,01,01) , ImageUrl = "https://media.example/x1.png", Title = "Title Title Title Title 1", Text = "Text Text Text Text Text Text Text Text Text Text Text 1" });
            Items.Add(new ListClass { Id = 2, Header = new DateTime(2020, 01, 02), ImageUrl = "https://media.example/x2.jpg", Title = "Title Title Title Title Title Title Title Title Title Title Title 2", Text = "Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text 2" });
            Items.Add(new ListClass { Id = 3, Header = new DateTime(2020, 01, 03), ImageUrl = "https://media.example/x3.jpg", Title = "Title Title Title Title 3", Text = "Text Text Text Text Text Text Text Text Text Text Text 3" });
            Items.Add(new ListClass { Id = 4, Header = new DateTime(2020, 01, 04), ImageUrl = "https://media.example/x1.png", Title = "Title Title Title Title Title Title Title Title Title Title Title Title Title Title 4", Text = "Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text 4" });
            Items.Add(new ListClass { Id = 5, Header = new DateTime(2020, 01, 05), ImageUrl = "https://media.example/x2.jpg", Title = "Title Title Title Title 5", Text = "Text Text Text Text Text Text Text Text Text Text Text 5" });
            Items.Add(new ListClass { Id = 6, Header = new DateTime(2020, 01, 06), ImageUrl = "https://media.example/x3.jpg", Title = "Title Title Title Title Title Title Title Title Title Title Title 6", Text = "Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text 6" });
            Items.Add(new ListClass { Id = 7, Header = new DateTime(2020, 01, 07), ImageUrl = "https://media.example/x1.png", Title = "Title Title Title Title 7", Text = "Text Text Text Text Text Text Text Text Text Text Text 7" });
            Items.Add(new ListClass { Id = 8, Header = new DateTime(2020, 01, 08), ImageUrl = "https://media.example/x2.jpg", Title = "Title Title Title Title Title Title Title Title Title Title Title Title Title Title 8", Text = "Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text 8" });
            Items.Add(new ListClass { Id = 9, Header = new DateTime(2020, 01, 09), ImageUrl = "https://media.example/x3.jpg", Title = "Title Title Title Title 9", Text = "Text Text Text Text Text Text Text Text Text Text Text 9" });
            Items.Add(new ListClass { Id = 10, Header = new DateTime(2020, 01, 10), ImageUrl = "https://media.example/x1.png", Title = "Title Title Title Title Title Title Title Title TitleTitle Title Title Title Title Title Title Title 10", Text = "Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text 10" });
        }

        /// <summary>
        /// The ?. skips the call when no handler is subscribed, so raising with no listeners does
        /// nothing. Names are passed as literal strings, so renaming a property means changing its
        /// string to match.
        /// </summary>
        public void OnPropertyChanged(string propertyName) =>
               PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private bool isRefreshing;
        public bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                // Setting the value it already holds returns early, so bound controls see an event
                // only on a real change.
                if (isRefreshing == value)
                    return;

                isRefreshing = value;
                OnPropertyChanged("IsRefreshing");
            }
        }

        private ICommand refreshCommand;
        /// <summary>
        /// The command is created on first read and cached, so every later read returns the same
        /// instance. It is built without a can-execute delegate, so it always reports that it can
        /// run.
        /// </summary>
        public ICommand RefreshCommand => refreshCommand ?? (refreshCommand = new Command(async () => await ExecuteRefreshCommand()));
        private async Task ExecuteRefreshCommand()
        {
            // Clearing first empties the bound list, and it stays empty for the whole delay below.
            Items.Clear();
            // The collection holds zero entries for this one-second pause. Item count goes 10,
            // then 0, then back to 10 once the adds finish.
            await Task.Delay(1000);
            // These adds repeat the constructor's ten entries one for one. Any change to the
            // sample data has to be made in both places to keep them identical. Each Add raises
            // its own collection change event.
            Items.Add(new ListClass { Id = 1, Header = new DateTime(2020, 01, 01), ImageUrl = "https://media.example/x1.png", Title = "Title Title Title Title 1", Text = "Text Text Text Text Text Text Text Text Text Text Text 1" });
            Items.Add(new ListClass { Id = 2, Header = new DateTime(2020, 01, 02), ImageUrl = "https://media.example/x2.jpg", Title = "Title Title Title Title Title Title Title Title Title Title Title 2", Text = "Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text 2" });
            Items.Add(new ListClass { Id = 3, Header = new DateTime(2020, 01, 03), ImageUrl = "https://media.example/x3.jpg", Title = "Title Title Title Title 3", Text = "Text Text Text Text Text Text Text Text Text Text Text 3" });
            Items.Add(new ListClass { Id = 4, Header = new DateTime(2020, 01, 04), ImageUrl = "https://media.example/x1.png", Title = "Title Title Title Title Title Title Title Title Title Title Title Title Title Title 4", Text = "Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text 4" });
            Items.Add(new ListClass { Id = 5, Header = new DateTime(2020, 01, 05), ImageUrl = "https://media.example/x2.jpg", Title = "Title Title Title Title 5", Text = "Text Text Text Text Text Text Text Text Text Text Text 5" });
            Items.Add(new ListClass { Id = 6, Header = new DateTime(2020, 01, 06), ImageUrl = "https://media.example/x3.jpg", Title = "Title Title Title Title Title Title Title Title Title Title Title 6", Text = "Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text 6" });
            Items.Add(new ListClass { Id = 7, Header = new DateTime(2020, 01, 07), ImageUrl = "https://media.example/x1.png", Title = "Title Title Title Title 7", Text = "Text Text Text Text Text Text Text Text Text Text Text 7" });
            Items.Add(new ListClass { Id = 8, Header = new DateTime(2020, 01, 08), ImageUrl = "https://media.example/x2.jpg", Title = "Title Title Title Title Title Title Title Title Title Title Title Title Title Title 8", Text = "Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text 8" });
            Items.Add(new ListClass { Id = 9, Header = new DateTime(2020, 01, 09), ImageUrl = "https://media.example/x3.jpg", Title = "Title Title Title Title 9", Text = "Text Text Text Text Text Text Text Text Text Text Text 9" });
            Items.Add(new ListClass { Id = 10, Header = new DateTime(2020, 01, 10), ImageUrl = "https://media.example/x1.png", Title = "Title Title Title Title Title Title Title Title TitleTitle Title Title Title Title Title Title Title 10", Text = "Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text 10" });
            // This runs only after all ten entries are back. If the value is already false, the
            // setter's guard means no event fires. The shown code only ever sets this property to
            // false, never to true.
            IsRefreshing = false;
        }
    }
}
