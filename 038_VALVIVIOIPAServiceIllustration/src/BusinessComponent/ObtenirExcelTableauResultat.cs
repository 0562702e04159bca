/*
 * Builds an Excel workbook of a policy's custom projection results and returns it as bytes.
 * ObtenirTableauResultat loads the policy and its participation, asks the projection service for
 * the projection columns with their data, and asks the illustration service whether the policy is
 * CPP. It then passes all three to CreerExcelSelonPlateforme. That method picks the sheets by
 * product code and fills each one through GenererOnglet, which filters columns by scenario number,
 * writes a header in row 1 and writes values from row 2 down. The package exists only inside its
 * using block, and only its byte array leaves it.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Spreadsheets.Commands;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    /// <summary>
    /// Depends on four injected collaborators held in read-only fields. The database factory is
    /// used per call, so each export opens and disposes its own context.
    /// </summary>
    public class ObtenirExcelTableauResultat : IObtenirExcelTableauResultat
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IResourceTool _resourceTool;
        private readonly VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.Service.IProjection _serviceProjection; 
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IIllustration _serviceIllustration;

        public ObtenirExcelTableauResultat(IFendeVanDbContextFactory dbFactory,
                                          IResourceTool resourceTool,
                                          Service.ProjectionPersonnalisee.Interface.Service.IProjection serviceProjection,
                                          VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IIllustration serviceIllustration)
        {
            _dbContextFactory = dbFactory;
            _resourceTool = resourceTool;
            _serviceProjection = serviceProjection;
            _serviceIllustration = serviceIllustration;
        }

        /// <summary>
        /// Loads the policy read-only with its participation, because GererCodePaiement later reads
        /// the participation's payment code. Scenario is sent as 0 only for product code 1037400003
        /// and left null otherwise. The product code string is parsed to an int for Plateforme, so
        /// it has to be numeric. The workbook is built before the context is disposed.
        /// </summary>
        public async Task<ExportToExcelCommandResponse> ObtenirTableauResultat(ObtenirExcelTableauResultatRequete requete)
        {
            ExportToExcelCommandResponse retour = new ExportToExcelCommandResponse();

            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Common))
            {
                IPAPolicyEx policeEF = await contexteBD.IPAPolicyEx
                    .AsNoTracking()
                    .Include(i => i.IPAParticipation)
                    .Where(p => p.PolicyId == requete.PoliceId).FirstOrDefaultAsync();

                var colonnes = await _serviceProjection.ObtenirColonnesDonneesProjection(new ObtenirColonnesDonneesProjectionRequete
                {
                    PoliceId = requete.PoliceId,
                    Scenario = policeEF.PolicyProductCode == "1037400003" ? 0 : (int?)null,
                    Plateforme = int.Parse(policeEF.PolicyProductCode),
                    DoitRetournerDonnees = true,
                    DoitAppliquerReglesAffichages = requete.AppliquerReglesAffichage
                });

                bool estCPP = await _serviceIllustration.EstCPP(requete.PoliceId);

                return CreerExcelSelonPlateforme(retour, policeEF, colonnes, estCPP);
            }
        }

        /// <summary>
        /// Each product code gets its own set of sheets, and a code outside the three cases adds no
        /// sheet. The first two codes use a single Export sheet with the default scenario -1. For
        /// 1037400003, sheets are added in call order: scenario 1, scenario 2, then optionally the
        /// two payment sheets (scenarios 3 and 4), then optionally Global (scenario 0).
        /// </summary>
        private ExportToExcelCommandResponse CreerExcelSelonPlateforme(ExportToExcelCommandResponse retour, IPAPolicyEx policeEF, ReponseService<ObtenirColonnesDonneesProjectionReponse> colonnes, bool estCPP)
        {
            using (ExcelPackage excelPkg = new ExcelPackage())
            {
                switch (policeEF.PolicyProductCode)
                {
                    case "1037400001":
                        var workSheet = excelPkg.Workbook.Worksheets.Add("Export");
                        GenererOnglet(workSheet, colonnes.Donnees.ColonnesProjectionPersonnalisees, policeEF.PolicyProductCode, estCPP);
                        break;
                    case "1037400002":
                        var workSheetCotationFixe = excelPkg.Workbook.Worksheets.Add("Export");
                        GenererOnglet(workSheetCotationFixe, colonnes.Donnees.ColonnesProjectionPersonnalisees, policeEF.PolicyProductCode, estCPP);
                        break;
                    case "1037400003":
                        workSheet = excelPkg.Workbook.Worksheets.Add(_resourceTool.GetValue("ScenarioExcel.1"));
                        GenererOnglet(workSheet, colonnes.Donnees.ColonnesProjectionPersonnalisees, policeEF.PolicyProductCode, estCPP, 1);

                        workSheet = excelPkg.Workbook.Worksheets.Add(_resourceTool.GetValue("ScenarioExcel.2"));
                        GenererOnglet(workSheet, colonnes.Donnees.ColonnesProjectionPersonnalisees, policeEF.PolicyProductCode, estCPP, 2);

                        GererCodePaiement(policeEF, colonnes, excelPkg, workSheet, estCPP);

                        AjouterOngletCotationSpeciale(policeEF, colonnes, excelPkg, workSheet, estCPP);
                        break;
                }

                retour.ExcelDocument = excelPkg.GetAsByteArray();
                return retour;
            }
        }

        /// <summary>
        /// La cotation spéciale doit avoir l'onglet global
        /// </summary>
        private void AjouterOngletCotationSpeciale(IPAPolicyEx policeEF, ReponseService<ObtenirColonnesDonneesProjectionReponse> colonnes, ExcelPackage excelPkg, ExcelWorksheet workSheet, bool estCPP)
        {
            // Scenario 0 passes the filter in GenererOnglet for every column, so Global holds the
            // columns of all scenarios side by side.
            if (policeEF.EstCotationSpeciale)
            {
                workSheet = excelPkg.Workbook.Worksheets.Add("Global");
                GenererOnglet(workSheet, colonnes.Donnees.ColonnesProjectionPersonnalisees, policeEF.PolicyProductCode, estCPP, 0);
            }
        }

        /// <summary>
        /// Adds the two payment sheets only when the participation's payment code differs from
        /// AucunPaiement. The workSheet parameter is reassigned only locally, so the caller's
        /// variable is unchanged.
        /// </summary>
        private void GererCodePaiement(IPAPolicyEx policyEntity, ReponseService<ObtenirColonnesDonneesProjectionReponse> colonnes, ExcelPackage excelPkg, ExcelWorksheet workSheet, bool estCPP)
        {
            if (policyEntity.IPAParticipation.CodePaiementAbrege != FendeVan.Clients.Quanedor.Core.Types.Enums.CodePaiementAbrege.AucunPaiement)
            {
                workSheet = excelPkg.Workbook.Worksheets.Add(_resourceTool.GetValue("ScenarioExcelPaiementAbrege.1"));
                GenererOnglet(workSheet, colonnes.Donnees.ColonnesProjectionPersonnalisees, policyEntity.PolicyProductCode, estCPP, 3);

                workSheet = excelPkg.Workbook.Worksheets.Add(_resourceTool.GetValue("ScenarioExcelPaiementAbrege.2"));
                GenererOnglet(workSheet, colonnes.Donnees.ColonnesProjectionPersonnalisees, policyEntity.PolicyProductCode, estCPP, 4);
            }
        }

        /// <summary>
        /// Writes one sheet column per kept entry, in ascending Ordre. The row count lignes is
        /// taken from the list of the column written at position 1. Later fixed-value columns reuse
        /// it and repeat their single int that many times.
        /// </summary>
        private void GenererOnglet(ExcelWorksheet onglet, List<ColonneProjectionPersonnalisee> resultatCalcul, string plateforme, bool estCPP, int scenario = -1)
        {

            int col = 1;
            int lignes = 0;
            foreach (var colonne in resultatCalcul.OrderBy(o => o.Ordre)) //On ordonne les colonnes
            {
                // A column is kept when scenario is 0, when its name has no underscore, or when
                // the segment after its first underscore equals the scenario number. Example: with
                // scenario 2, Montant_2 and Age are kept but Montant_1 is skipped. With the
                // default -1, only names without an underscore pass, unless that segment is
                // literally -1.
                if (scenario == 0 || !colonne.Nom.Contains("_") || colonne.Nom.Split('_')[1] == scenario.ToString()) //On filtre par scénario quand il y a un scénario
                {
                    var labelId = ObtenirLibelle(colonne.Nom, plateforme, estCPP);

                    EcrireTitre(onglet, col, labelId);
                    int row = 2;
                    if (colonne.Valeurs is int) //Colonne à valeurs fixes, on met une seule valeur et on multiple par le nombre de lignes
                    {
                        for (int i = 0; i < lignes; i++)
                        {
                            onglet.Cells[row, col].Value = (int)colonne.Valeurs;
                            row++;
                        }
                        AppliqueFormat(colonne.Format, onglet.Cells[2, col, row, col].Style.Numberformat);
                    }
                    else
                    {
                        // Any Valeurs that is not an int is treated as a list. Only the column
                        // written first sets lignes from its count.
                        var valeurs = (System.Collections.IList)colonne.Valeurs;
                        if (col == 1)
                        {
                            lignes = valeurs.Count;
                        }
                         foreach (var valeur in valeurs)
                        {
                            // Format 1 writes each value as an int parsed from its text. Other
                            // formats keep decimals as numbers and cast everything else to string,
                            // so list items have to be decimal or string here.
                            if (colonne.Format == 1) 
                            {
                                onglet.Cells[row, col].Value = int.Parse(valeur.ToString());
                            }
                            else
                            {
                                if (valeur is decimal)
                                {
                                    onglet.Cells[row, col].Value = (decimal)valeur;
                                }
                                else
                                {
                                    onglet.Cells[row, col].Value = (string)valeur;
                                }
                            }
                            row++;
                        }
                        // row ends one past the last written value, so the range from row 2 to row
                        // covers every value plus the cell just below it.
                        AppliqueFormat(colonne.Format, onglet.Cells[2, col, row, col].Style.Numberformat);
                    }
                    col++;
                }
            }
        }

        /// <summary>
        /// Only formats 2 and 3 change the number format; any other value, including 1, leaves the
        /// cells as they are. Example: 1234.5 shows as 1,234.50 under format 2 and as 1,235 under
        /// format 3.
        /// </summary>
        private void AppliqueFormat(int formatProjectionPersonnalisee, ExcelNumberFormat excelNumberFormat)
        {
            if(formatProjectionPersonnalisee == 2)
            {
                excelNumberFormat.Format = "###,###,###,##0.00##";
            }
            else if (formatProjectionPersonnalisee == 3)
            {
                excelNumberFormat.Format = "###,###,###,##0";
            }

        }
        /// <summary>
        /// The header text is looked up again through GetValue, using whatever ObtenirLibelle
        /// returned.
        /// </summary>
        private void EcrireTitre(ExcelWorksheet onglet, int colIdx, string labelId)
        {
            onglet.Cells[1, colIdx].Value = _resourceTool.GetValue(labelId);
            onglet.Cells[1, colIdx].Style.Font.Bold = true;
            onglet.Cells[1, colIdx].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
        }

        /// <summary>
        /// Builds a resource key from the column name with its scenario suffix stripped, and tries
        /// the most specific key first. Example: column Montant_2 on platform 1037400001, not CPP,
        /// tries resultats.colonne_Montant_1037400001, then resultats.colonne_Montant. If neither
        /// is found, it returns that generic key text itself, so the result is never null.
        /// </summary>
        private string ObtenirLibelle(string colonne, string plateforme, bool estCPP)
        {
            if (colonne.Contains("_")) //Fonctionnalité de regroupement
            {
                colonne = colonne.Split('_')[0];
            }
            if (estCPP)
            {
                // CPP policies try the _cpp variant instead of the platform variant, with the same
                // fallback chain.
                return _resourceTool.GetString("resultats.colonne_" + colonne + "_cpp") ?? _resourceTool.GetString("resultats.colonne_" + colonne) ?? "resultats.colonne_" + colonne;
            }
            else
            {
                return _resourceTool.GetString("resultats.colonne_" + colonne + "_" + plateforme) ?? _resourceTool.GetString("resultats.colonne_" + colonne) ?? "resultats.colonne_" + colonne;
            }
        }
    }
}
