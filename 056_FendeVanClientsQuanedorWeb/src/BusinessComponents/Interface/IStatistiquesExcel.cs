/*
 * Contract that writes a statistics report into an EPPlus ExcelWorksheet block by block. Every
 * writer takes the row to start at, and AjouterBlocSommaire returns the row after its block, so
 * callers chain calls by feeding each returned row into the next one. Column headers are written
 * by separate void methods before their blocks.
 */
using System;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using OfficeOpenXml;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface
{
    public interface IStatistiquesExcel
    {
        /// <summary>
        /// Writes the period from dateDebut and dateFin at the given row. It returns nothing, so
        /// the caller advances the row itself.
        /// </summary>
        void AjouterDates(int ligneCourante, DateTime dateDebut, DateTime dateFin, ExcelWorksheet workSheet);
        /// <summary>
        /// ordreReseaux and nomReseaux are keyed by int. AjouterProtections and AjouterAgents take
        /// the same pair, so one set of dictionaries serves every block.
        /// </summary>
        void AjouterEnteteColonnesSommaire(int ligneCourante, ExcelWorksheet workSheet, Dictionary<int, int> ordreReseaux, Dictionary<int, string> nomReseaux);
        /// <summary> 
        /// Retourne la ligne après le bloc sommaire
        /// </summary>
        int AjouterBlocSommaire(IEnumerable<StatistiquesLigneSommaire> lignes, int ligneCourante, ExcelWorksheet workSheet, Dictionary<int, int> ordreReseaux);
        void AjouterEnteteColonnesProtection(int ligneCourante, ExcelWorksheet workSheet);
        int AjouterProtections(IEnumerable<StatistiquesLigneProtection> lignes, int ligneCourante, ExcelWorksheet workSheet, Dictionary<int, int> ordreReseaux, Dictionary<int, string> nomReseaux);
        void AjouterEnteteColonnesAgents(int ligneCourante, ExcelWorksheet workSheet);
        int AjouterAgents(IEnumerable<StatistiquesLigneAgent> lignes, int ligneCourante, ExcelWorksheet workSheet, Dictionary<int, int> ordreReseaux, Dictionary<int, string> nomReseaux);
        /// <summary>
        /// Takes the column count explicitly as nombreColonnes.
        /// </summary>
        void AjusterLargeurColonnes(ExcelWorksheet workSheet, int nombreColonnes);
    }
}
