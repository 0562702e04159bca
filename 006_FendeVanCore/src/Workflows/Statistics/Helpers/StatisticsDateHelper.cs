/*
 * Works out the start date of a statistics period from a stored quick-filter index, and picks the
 * culture used to present statistics, mapping two regional cultures onto their European
 * counterparts.
 */
using System;
using System.Globalization;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Statistics.Helpers
{
    [Bind]
    public class StatisticsDateHelper : IStatisticsDateHelper
    {
        private readonly IDateTimeHelper _dateTimeHelper;

        public StatisticsDateHelper(IDateTimeHelper dateTimeHelper)
        {
            _dateTimeHelper = dateTimeHelper;
        }

        /// <summary>
        /// Anchors on the first day of the current month and steps back 1, 3, 6 or 12 months for
        /// indexes 0 to 3; for example, on 15 March index 1 gives 1 December of the previous year.
        /// Any other index, such as the custom value 4, gives null.
        /// </summary>
        public DateTime? GetDateFromQuickFilter(int commandDateQuickFilter)
        {
            var currentDate = new DateTime(_dateTimeHelper.GetNow().Year, _dateTimeHelper.GetNow().Month, 1);
            switch (commandDateQuickFilter)
            {
                case 0:
                    return currentDate.AddMonths(-1);
                case 1:
                    return currentDate.AddMonths(-3);
                case 2:
                    return currentDate.AddMonths(-6);
                case 3:
                    return currentDate.AddMonths(-12);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds a new culture from the current culture's name, except that fr-CA becomes fr-FR
        /// and es-MX becomes es-ES.
        /// </summary>
        public CultureInfo GetWorkingCulture()
        {
            var cultureInfo = new CultureInfo(CultureInfo.CurrentCulture.Name);

            switch (CultureInfo.CurrentCulture.Name)
            {
                case "fr-CA":
                    cultureInfo = new CultureInfo("fr-FR");
                    break;
                case "es-MX":
                    cultureInfo = new CultureInfo("es-ES");
                    break;
            }
            return cultureInfo;
        }
    }
}
