using System.Collections.Generic;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Core.Workflows.Spreadsheets.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using Ninject.Extensions.Conventions.BindingGenerators;
using Xunit;

namespace Workflows2.Tests
{
    public class SpreadsheetsTests
    {
        /// <summary>
        /// The spreadsheet helpers are bound through binding definitions
        /// ([Bind(typeof(ConnectionStringAlternativeBindingDefinition&lt;...&gt;))]): the kernel a
        /// host loads gives the helper for its interface, and the helper pads the shorter list
        /// columns with zeros to the longest one, leaving other columns alone.
        /// </summary>
        [Fact]
        public void Columns_helper_bound_through_its_binding_definition_pads_short_columns()
        {
            var kernel = new StandardKernel();
            kernel.Bind<IBindingGenerator>().To<SharedBindingGenerator>().Named("SharedBindingGenerator");
            kernel.Load(typeof(AttributeBindingModule).Assembly);

            var helper = kernel.Get<ISpreadsheetColumnsHelper>();
            var years = new List<int> { 1, 2, 3 };
            var values = new List<decimal> { 10.5m };
            var columns = new List<DataItem>
            {
                new DataItem { HeaderKey = "Years", TypeOfValue = typeof(List<int>), Value = years },
                new DataItem { HeaderKey = "Values", TypeOfValue = typeof(List<decimal>), Value = values },
                new DataItem { HeaderKey = "Name", TypeOfValue = typeof(string), Value = "case" }
            };

            helper.FillNotFullColumns(columns);

            Assert.IsType<SpreadsheetColumnsHelper>(helper);
            Assert.Equal(new List<int> { 1, 2, 3 }, years);
            Assert.Equal(new List<decimal> { 10.5m, 0m, 0m }, values);
            Assert.Equal("case", columns[2].Value);
        }
    }
}
