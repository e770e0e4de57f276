using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace ZalveVex.Presentation
{
    /// <summary>
    /// A window that shows the pages of a wizard, one at a time.
    /// </summary>
    public class WizardWindow : Window
    {
        private readonly Frame frame = new Frame { NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden };
        private readonly ObservableCollection<Page> pages = new ObservableCollection<Page>();
        private int pageIndex;

        /// <summary>
        /// Creates the window over the services of the host.
        /// </summary>
        public WizardWindow(IServiceProvider serviceProvider)
        {
            this.ServiceProvider = serviceProvider;
            this.pages.CollectionChanged += (sender, args) => this.ShowPage(this.pageIndex);
            this.Content = this.frame;
        }

        /// <summary>
        /// Gets the services of the host.
        /// </summary>
        public IServiceProvider ServiceProvider { get; private set; }

        /// <summary>
        /// Gets the pages of the wizard, in order.
        /// </summary>
        public IList Pages
        {
            get { return this.pages; }
        }

        private void ShowPage(int index)
        {
            if (index >= 0 && index < this.Pages.Count)
            {
                this.pageIndex = index;
                this.frame.Navigate(this.pages[index]);
            }
        }
    }
}
