/*
 * Nests two UI enums: the main navigation tabs and the English/French language choice.
 */
using System;

namespace FendeVan.Shared.Infrastructure.Type
{
    public class UIEnums
	{
		
	public enum MainNavTab
        {
            /// <summary>
            /// Values run from 0 in declared order.
            /// </summary>
            Insured,
            PolicyDesign,
            PlanDesign,
            PolicyDetails,
            Transactions,
            Spreadsheet,
            ReportDesign,
            Application
        }

        public enum Language{
            English,
            French
        }
	}
}
