/*
 * Pager control that moves a one-based PageIndex with first, previous, next and last buttons.
 * TotalCount, PageIndex and PageSize are dependency properties so they can be bound. TotalPages
 * and EstDernierePage have no storage and are computed on every read. For that reason, changes to
 * TotalCount and PageIndex also raise PropertyChanged for the computed names, which keeps bindings
 * to them current.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace VALVIVIO.IPA.Desktop.Views.Controls
{
    /// <summary>
    /// Logique d'interaction pour Pagingcontrol.xaml
    /// </summary>
    public partial class PagingControl : UserControl, INotifyPropertyChanged
    {
        #region Dependency Properties

        /// <summary>
        /// Total numbers of items in Items Source
        /// </summary>
        public static readonly DependencyProperty TotalCountProperty = DependencyProperty.Register("TotalCount",
            typeof(int), typeof(PagingControl),new UIPropertyMetadata(0,PropertyTotalCountChanged));

        /// <summary>
        /// Current Page Index
        /// </summary>
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register("PageIndex",
            typeof(int), typeof(PagingControl),new UIPropertyMetadata(0,PropertyPageIndexChanged));

        /// <summary>
        /// Initial Request item count before user make change
        /// </summary>
        public static readonly DependencyProperty PageSizeProperty = DependencyProperty.Register("PageSize",
            typeof(int), typeof(PagingControl),new UIPropertyMetadata(10));

        #endregion Dependency Properties

        #region Regular Properties

        /// <summary>
        /// Calculates total pages based on total count and page size
        /// </summary>
        public int TotalPages
        {
            get {
                // Ceiling division: TotalCount 25 with PageSize 10 gives 2, plus 1 for the
                // remainder of 5, so 3 pages; TotalCount 20 gives exactly 2. PageSize is the
                // divisor, so it needs to be nonzero.
                int nPage = (TotalCount / PageSize) + (((TotalCount % PageSize) == 0) ? 0 : 1);
                // An empty source still shows one page: TotalCount 0 gives 0, which is returned as
                // 1.
                return (nPage == 0) ? 1 : nPage;
            }
        }

        /// <summary>
        /// Check is it last page, IsEnabled = false on some buttons
        /// </summary>
        public bool EstDernierePage
        {
            // PageIndex defaults to 0, so with the default TotalCount of 0 (one page) this reads
            // false until a button sets the index to 1.
            get { return PageIndex == TotalPages; }
        }

        #endregion Regular Properties

        #region Events

        private void RaisePropertyChanged(string propertyName)
        {
            // Reads the handler once into a local, so a subscriber removed between the null check
            // and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Events

        #region Event Handlers
        private static void PropertyPageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PagingControl obj = d as PagingControl;
            if (obj != null)
            {
                obj.RaisePropertyChanged("PageIndex");
                // EstDernierePage depends on PageIndex, so it is raised again here; otherwise its
                // binding would go stale.
                obj.RaisePropertyChanged("EstDernierePage");
            }
        }

        private static void PropertyTotalCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PagingControl obj = d as PagingControl;
            if (obj != null)
            {
                obj.RaisePropertyChanged("TotalCount");
                // A new TotalCount changes TotalPages, and with it whether the current page is the
                // last one. PageSize has no change callback, so changing only PageSize raises none
                // of these.
                obj.RaisePropertyChanged("TotalPages");
                obj.RaisePropertyChanged("EstDernierePage");
            }
        }
        #endregion

        #region Regular Properties

        /// <summary>
        /// Total numbers of items in Items Source
        /// </summary>
        public int TotalCount
        {
            get { return (int)GetValue(TotalCountProperty); }
            set { SetValue(TotalCountProperty, value); }
        }

        /// <summary>
        /// Current Page Index
        /// </summary>
        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        /// <summary>
        /// Initial Request item count before user make change
        /// </summary>
        public int PageSize
        {
            get { return (int)GetValue(PageSizeProperty); }
            set { SetValue(PageSizeProperty, value); }
        }


        #endregion Regular Properties
        public PagingControl()
        {
            InitializeComponent();
        }

        private void BtnNextClick(object sender, RoutedEventArgs e)
        {
            // Stops at the last page; on the last page the click does nothing.
            if (PageIndex < TotalPages) PageIndex++;
        }

        private void BtnLastClick(object sender, RoutedEventArgs e)
        {
            PageIndex = TotalPages;
        }

        private void BtnPreviousClick(object sender, RoutedEventArgs e)
        {
            // Only decrements from pages above 1, so Previous never takes the index down to 0.
            if (PageIndex > 1) PageIndex--;
        }

        private void BtnFirstClick(object sender, RoutedEventArgs e)
        {
            PageIndex = 1;
        }
    }
    
}
