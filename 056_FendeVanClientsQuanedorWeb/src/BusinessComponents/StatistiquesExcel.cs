/*
 * Writes a statistics report into an EPPlus worksheet one block at a time, for a caller that owns
 * the worksheet and tracks the current row. Each block pairs a header method, which fills a single
 * row, with a data method, which writes one row per item below a given row and returns the last
 * row written so the next block can start from it. Summary blocks place each network in the column
 * set by its position in ordreReseaux, with a total column after them. Protection and agent blocks
 * use fixed column orders that their header methods mirror, and column widths are fitted last.
 */
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
  /// <summary>
  /// Holds no state; every method works only on the worksheet and arguments it receives.
  /// </summary>
  public class StatistiquesExcel : IStatistiquesExcel
  {
    #region Interface IStatistiquesExcel c.f.

    /// <summary>
    /// Writes the period row, with labels in columns 1 and 3 and the start and end dates in columns
    /// 2 and 4.
    /// </summary>
    public void AjouterDates(int ligneCourante
      , DateTime dateDebut
      , DateTime dateFin
      , ExcelWorksheet workSheet)
    {
      workSheet.SetValue(ligneCourante, 1, Properties.Labels.statistiques_du);
      // Dates are stored as yyyy-MM-dd text rather than as Excel date values, so 2 March 2021
      // shows as 2021-03-02 whatever the cell format; the culture is built from the current
      // culture's two-letter language code.
      workSheet.SetValue(ligneCourante
        , 2
        , dateDebut.ToString("yyyy-MM-dd", CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.TwoLetterISOLanguageName)));
      workSheet.SetValue(ligneCourante, 3, Properties.Labels.statistiques_au);
      workSheet.SetValue(ligneCourante
        , 4
        , dateFin.ToString("yyyy-MM-dd", CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.TwoLetterISOLanguageName)));
    }

    /// <summary>
    /// ordreReseaux maps a network id to its position, and the network's name goes in column
    /// position + 1, leaving column 1 for row titles; {7:1, 3:2} puts network 7 in column 2,
    /// network 3 in column 3 and the total label in column 4. An id missing from nomReseaux throws
    /// KeyNotFoundException.
    /// </summary>
    public void AjouterEnteteColonnesSommaire(int ligneCourante, ExcelWorksheet workSheet, Dictionary<int, int> ordreReseaux, Dictionary<int, string> nomReseaux)
    {
      foreach (var item in ordreReseaux)
      {
        workSheet.SetValue(ligneCourante, item.Value + 1, nomReseaux[item.Key]);
      }

      // Count + 2 only lands right after the networks when their positions run from 1 to Count.
      workSheet.SetValue(ligneCourante, ordreReseaux.Count + 2, Properties.Labels.statistiques_total);
    }

    /// <summary>
    /// Writes one row per summary line starting on the row after ligneCourante and returns the last
    /// row written: starting at 5 with three lines fills rows 6 to 8 and returns 8, while an empty
    /// sequence returns 5 unchanged.
    /// </summary>
    public int AjouterBlocSommaire(IEnumerable<StatistiquesLigneSommaire> lignes, int ligneCourante, ExcelWorksheet workSheet, Dictionary<int, int> ordreReseaux)
    {
      int valeur;
      foreach (var item in lignes)
      {
        workSheet.SetValue(++ligneCourante, 1, item.Titre);

        foreach (var reseau in ordreReseaux)
        {
          // When a line has no value for a network, TryGetValue sets valeur to 0, so that cell
          // shows 0.
          item.Valeurs.TryGetValue(reseau.Key, out valeur);
          workSheet.SetValue(ligneCourante, reseau.Value + 1, valeur);
        }

        // The total comes from the line as given and is not summed from the network cells.
        workSheet.SetValue(ligneCourante, ordreReseaux.Count + 2, item.Total);
      }

      return ligneCourante;
    }

    /// <summary>
    /// Seven header cells in columns 1 to 7, in the same order AjouterProtections writes each row's
    /// values.
    /// </summary>
    public void AjouterEnteteColonnesProtection(int ligneCourante, ExcelWorksheet workSheet)
    {
      int colonneCourante = 0;
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_protections);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_reseau);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_enregistre_pour_propo);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_en_cotation_speciale);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_avec_transfo);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_avec_offre_preferentielle);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_protection_parente);
    }

    /// <summary>
    /// Follows the same row pattern as AjouterBlocSommaire: rows start after ligneCourante, the
    /// last row is returned, and an empty sequence returns it unchanged.
    /// </summary>
    public int AjouterProtections(IEnumerable<StatistiquesLigneProtection> lignes, int ligneCourante, ExcelWorksheet workSheet, Dictionary<int, int> ordreReseaux, Dictionary<int, string> nomReseaux)
    {
      int colonneCourante;
      foreach (var item in lignes)
      {
        ++ligneCourante;
        colonneCourante = 0;

        workSheet.SetValue(ligneCourante, ++colonneCourante, item.ProductCode);
        // Resolves the network id to its name; an unknown id throws KeyNotFoundException.
        workSheet.SetValue(ligneCourante, ++colonneCourante, nomReseaux[item.IdReseau]);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.EnregistreDSingP);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.EstCotationSpeciale);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.EstTransformation);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.OffrePreferentielle);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.ParentProductCode);
      }

      return ligneCourante;
    }

    /// <summary>
    /// Twenty-one header cells in columns 1 to 21, in the order AjouterAgents writes its values; a
    /// column added to one method must go at the same place in the other.
    /// </summary>
    public void AjouterEnteteColonnesAgents(int ligneCourante, ExcelWorksheet workSheet)
    {
      int colonneCourante = 0;
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_reseau);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_nom_agent);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_prenom_agent);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_illustrations_sauvegardees);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_illustrations_sauvegardees_propo);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_code_centre_financier);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_centre_financier_fr);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_centre_financier_en);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_designation_pro_fr);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_designation_pro_en);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.representant_cabinet);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.representant_telephone);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.representant_telephone_ext);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.representant_cellulaire);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.representant_telecopieur);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.representant_courriel);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_adresse_1);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.statistiques_adresse_2);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.representant_ville);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.representant_code_postal);
      workSheet.SetValue(ligneCourante, ++colonneCourante, Properties.Labels.representant_province);
    }

    /// <summary>
    /// Writes one row per agent below ligneCourante and returns the last row written; the network
    /// name lookup throws KeyNotFoundException for an unknown id.
    /// </summary>
    public int AjouterAgents(IEnumerable<StatistiquesLigneAgent> lignes, int ligneCourante, ExcelWorksheet workSheet, Dictionary<int, int> ordreReseaux, Dictionary<int, string> nomReseaux)
    {
      int colonneCourante;
      foreach (var item in lignes)
      {
        ++ligneCourante;
        colonneCourante = 0;

        workSheet.SetValue(ligneCourante, ++colonneCourante, nomReseaux[item.IdReseau]);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.Nom);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.Prenom);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.NombreIllustrationsSauvegardes);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.NombreIllustrationsSauvegardesDSignP);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.CodeCentreFinancier);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.CentreFinancierFR);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.CentreFinancierEN);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.DesignationProfessionnelleFR);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.DesignationProfessionnelleEN);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.Cabinet);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.TelephoneTravail);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.Extension);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.Cellulaire);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.Telecopieur);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.Courriel);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.AdresseLigne1);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.AdresseLigne2);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.Ville);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.CodePostal);
        workSheet.SetValue(ligneCourante, ++colonneCourante, item.Province);
      }

      return ligneCourante;
    }

    /// <summary>
    /// Fits columns 1 to nombreColonnes to their content, and a count of zero or less changes
    /// nothing; the fit uses the cells present at call time, so it belongs after all blocks are
    /// written.
    /// </summary>
    public void AjusterLargeurColonnes(ExcelWorksheet workSheet, int nombreColonnes)
    {
      for (int i = 0; i < nombreColonnes; ++i)
      {
        workSheet.Column(i + 1).AutoFit();
      }
    }

    #endregion
  }
}
