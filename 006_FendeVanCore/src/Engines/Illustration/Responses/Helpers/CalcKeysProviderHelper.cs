/*
 * Builds the DataItemHeader descriptors used to look up a policy's calculation values, and parses
 * brace-wrapped "key=value" text into numbers. Every header gets EntityType.Policy, and its
 * CalcResponseKey is the calc key, optionally prefixed by a scenario and a separator. The isFixed
 * overload delegates to the scenario overload and sets one extra flag, and the list methods build
 * one header per key in input order. SingleStringToArray returns the shape that
 * ValueArrayToDictionary accepts, so the two together turn such text into an int-to-int map.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
    [Bind()]
    public class CalcKeysProviderHelper : ICalcKeysProviderHelper
    {
        public FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader GetDataItemHeader(string scenario, string calcKey, bool isFixed, bool isPercentage = false, string calcKeySeparator = "_")
        {
            // Because isPercentage is a bool, this call resolves to the scenario overload below,
            // and IsFixed is set afterwards on the header it returns.
            var header = GetDataItemHeader(scenario, calcKey, isPercentage, calcKeySeparator);
            header.IsFixed = isFixed;
            return header;
        }

        public FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader GetDataItemHeader(string scenario, string calcKey, bool isPercentage = false, string calcKeySeparator = "_")
        {
            // Example: scenario "Base", calcKey "CSV" and the default separator give the key
            // "Base_CSV", while a null scenario gives just "CSV".
            FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader header =
                new FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader()
                {
                    HeaderKey = calcKey,
                    EntityType = EntityType.Policy,
                    CalcResponseKey = (scenario == null ? $"{calcKey}" : $"{scenario}{calcKeySeparator}{calcKey}"),
                    Scenario = scenario,
                    IsPercentage = isPercentage
                };
            return header;
        }

        public List<FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader> GetAllDataItemHeaders(string scenario, string[] calcKeys, bool isPercentage = false, string calcKeySeparator = "_")
        {
            // Unlike the single-header overload, this joins the scenario with no null check, so a
            // null scenario gives keys such as "_CSV".
            return calcKeys.Select(
                    calcKey =>
                        new FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader()
                        {
                            HeaderKey = calcKey,
                            EntityType = EntityType.Policy,
                            CalcResponseKey = $"{scenario}{calcKeySeparator}{calcKey}",
                            Scenario = scenario,
                            IsPercentage = isPercentage
                        })
                .ToList();
        }

        /// <summary>
        /// Scenario is left unset here, and the key is the bare calc key.
        /// </summary>
        public FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader GetDataItemHeader(string calcKey, bool isPercentage = false)
        {
            FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader header =
            new FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader()
            {
                HeaderKey = calcKey,
                EntityType = EntityType.Policy,
                CalcResponseKey = $"{calcKey}",
                IsPercentage = isPercentage
            };
            return header;
        }

        public List<FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader> GetAllDataItemHeaders(string[] calcKeys, bool isPercentage = false)
        {
            return calcKeys.Select(
                    calcKey =>
                        new FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader()
                        {
                            HeaderKey = calcKey,
                            EntityType = EntityType.Policy,
                            CalcResponseKey = $"{calcKey}",
                            IsPercentage = isPercentage
                        })
                .ToList();

        }

        public string[] SingleStringToArray(string value)
        {
            // Example: "{1=5, 2=7}" becomes ["1=5","2=7"]. Spaces are removed everywhere,
            // including inside values, and text with no comma gives a one-element array.
            return value.Replace("{", "").Replace("}", "").Replace(" ", "").Split(',');
        }

        public Dictionary<int, int> ValueArrayToDictionary(string[] array, string keyword)
        {
            // A null array, an empty array, or a single blank entry (what "{}" becomes after
            // SingleStringToArray) all give an empty map.
            if(array == null || !array.Any() || (array.Count() == 1 && String.IsNullOrWhiteSpace(array.ElementAt(0))))
                return new Dictionary<int, int>();

            // Trace with keyword "year" and entry "Year_5=120.75": the key is lowercased to
            // "year_5", stripped to "_5", then to "5", giving 5, and the value parses to 120. The
            // keyword is matched after lowercasing, so only a lowercase keyword is removed.
            // Duplicate keys make ToDictionary throw, and an entry without '=' fails when reading
            // ss[1].
            return array.Select(s => s.Split('='))
                    .ToDictionary(ss => int.Parse(ss[0].ToLower().Replace(keyword, "").Replace("_", "")),
                                  ss => SafeParse(ss[1])
                                );
        }

        private int SafeParse(string value)
        {
            // Cuts the text at the first '.', so "120.75" gives 120 and "-3.9" gives -3. Text with
            // no dot is parsed whole. A dot at index 0 is not cut, so ".5" reaches int.Parse
            // unchanged and throws FormatException.
            return int.Parse(value.Substring(0, value.IndexOf('.') > 0 ? value.IndexOf('.') : value.Length));
        }
    }
}
