/*
 * Holds the current and total page numbers for a pagination control and raises a change
 * notification through the base view model on every assignment, even when the value is unchanged.
 * No range is enforced, so the current page may exceed the total or be negative.
 */
namespace VALVIVIO.IPA.Desktop.ViewModels.Controls
{
    public class PaginationControlViewModel : ViewModelBase
    {
        #region Fields

        private int currentPage;
        private int totalPage;

        #endregion

        #region Proprieties

        public int CurrentPage
        {
            get
            {
                return currentPage;
            }
            set
            {
                currentPage = value;
                OnPropertyChanged("CurrentPage");
            }
        }

        public int TotalPage
        {
            get
            {
                return totalPage;
            }
            set
            {
                totalPage = value;
                OnPropertyChanged("TotalPage");
            }
        }

        #endregion

        #region Constructors

        public PaginationControlViewModel()
        {

        }

        #endregion
    }
}
