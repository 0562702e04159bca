/*
 * Builds a ReqtsAgeAndAmount over one in-memory chart and checks which cell ObtenirReqts picks for
 * an amount and an age. The chart's key "VIENEWTERM20" is the input's chart name, request type and
 * plan code joined together. Each cell's code names its own bounds, so the expected string shows
 * which band was picked.
 */
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.AgeAndAmountView;
using VALVIVIO.TPP.Exigences.Commun;
using Xunit;

namespace TPP.Tests
{
    /// <summary>
    /// The age-and-amount chart with three amount bands (from 10 000, 100 000 and 500 000) and three
    /// age bands (from 18, 41 and 61): each cell gives the code "amount/age" of its two lower bounds.
    /// </summary>
    public class ReqtsAgeAndAmountTests
    {
        /// <summary>
        /// Minimal IDonneesRegles that carries only the context the rule reads.
        /// </summary>
        private class Regles : IDonneesRegles
        {
            public IContextDonneesRegles Context { get; set; }
        }

        private static ReqtsAgeAndAmount Table()
        {
            // The levels are amount lower bound, then age lower bound, then requirement codes.
            var montants = new Dictionary<decimal, Dictionary<int, List<CodesExigence>>>();
            foreach (decimal montant in new[] { 10000m, 100000m, 500000m })
            {
                // The amount is formatted without decimals, so the cell at 100000 and 41 holds
                // "100000/41".
                montants[montant] = new[] { 18, 41, 61 }.ToDictionary(age => age,
                    age => new List<CodesExigence> { new CodesExigence { CodeVALVIVIO = montant.ToString("0") + "/" + age, CodeAcord = "1" } });
            }
            var charts = new Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>> { ["VIENEWTERM20"] = montants };
            // Only the chart dictionary is given and every other part of the context is null, so
            // this path of the rule must read charts alone.
            return new ReqtsAgeAndAmount(new Regles { Context = new ContextDonneesRegles(null, charts, null, null, null) });
        }

        [Theory]
        // Below the first bound, the first band.
        [InlineData(5000, 30, "10000/18")]
        [InlineData(250000, 10, "100000/18")]
        [InlineData(5000, 10, "10000/18")]
        // Inside and above the bounds.
        [InlineData(250000, 50, "100000/41")]
        [InlineData(100000, 41, "100000/41")]
        [InlineData(900000, 70, "500000/61")]
        public void ObtenirReqts_DonneLaBandeDuMontantEtDeLAge(int montant, int age, string code)
        {
            var input = new InputReqtsAgeAndAmountDTO
            {
                ChartNameXPert = "VIE", TypeDemandeXPert = "NEW", PlanCodeXPert = "TERM20",
                AgeMontant = new AgeMontantDTO { Montant = montant, Age = age },
            };

            // Expecting a single code also checks that only one cell is returned, never a
            // neighbouring band as well.
            Assert.Equal(new[] { code }, Table().ObtenirReqts(input).Select(c => c.CodeVALVIVIO));
        }
    }
}
