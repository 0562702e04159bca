using System.ComponentModel;
using FendeVan.Core.Models.Synchronization;
using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;
using Xunit;

namespace Core.Tests
{
    public class SyncDisplayInformationTests
    {
        /// <summary>
        /// A list bound to the synchronisation cases (a BindingList, as a UI list binds them) is told
        /// when the code checks a case.
        /// </summary>
        [Fact]
        public void Bound_list_is_told_when_the_code_checks_a_portfolio()
        {
            var portfolio = new SyncPortfolioDisplayInformation();
            var list = new BindingList<SyncPortfolioDisplayInformation> { portfolio };
            ListChangedEventArgs change = null;
            list.ListChanged += (sender, e) => change = e;

            portfolio.IsChecked = true;

            Assert.Equal(ListChangedType.ItemChanged, change?.ListChangedType);
        }

        /// <summary>
        /// The same for the desktop's synchronisation window cases, which its view model unchecks
        /// once synchronised.
        /// </summary>
        [Fact]
        public void Bound_list_is_told_when_the_code_unchecks_a_desktop_case()
        {
            var syncCase = new IPASyncCaseDisplayInformation { IsChecked = true };
            var list = new BindingList<IPASyncCaseDisplayInformation> { syncCase };
            ListChangedEventArgs change = null;
            list.ListChanged += (sender, e) => change = e;

            syncCase.IsChecked = false;

            Assert.Equal(ListChangedType.ItemChanged, change?.ListChangedType);
        }
    }
}
