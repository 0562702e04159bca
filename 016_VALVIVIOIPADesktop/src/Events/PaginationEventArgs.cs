/*
 * Carries paging state in an event payload; the three-argument constructor fills current page,
 * page size and selected page, and leaves ItemCount at zero until a caller sets it.
 */
using System;

namespace VALVIVIO.IPA.Desktop.Events
{
    public class PaginationEventArgs : EventArgs
    {
        public int CurrentPage { get; set; }

        public int PageSize { get; set; }
        public int SelectedPage { get; set; }
        public int ItemCount { get; set; }

        public PaginationEventArgs() { }

        public PaginationEventArgs(int currentPage, int pageSize, int selectedPage)
        {
            CurrentPage = currentPage;
            PageSize = pageSize;
            SelectedPage = selectedPage;
        }
    }
}
