/*
 * Extension methods that pick the class to use for a professional record by falling back through
 * several of its fields in a fixed order.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using System;

namespace VALVIVIO.IPA.Service.Core.Models.Models.Extensions
{
  public  static class RenseignementProfessionnelExtensions
    {
      /// <summary>
      /// Retourne la classe relevée, sinon la classe de la profession, sinon la classe
      /// </summary>
      /// <param name="renseignementProfessionnel"></param>
      /// <returns></returns>
      public static string ClasseFinale(this RenseignementProfessionnel renseignementProfessionnel)
      {
          // Precedence: a non-empty ClasseRelevee wins, then the profession's ClasseProfession,
          // then Classe, which may itself be null or empty; for example ClasseRelevee "" with
          // ClasseProfession "X" gives "X", and a null Profession is skipped by the
          // null-conditional operator.
          if (!String.IsNullOrEmpty(renseignementProfessionnel.ClasseRelevee)) return renseignementProfessionnel.ClasseRelevee;
          if (!String.IsNullOrEmpty(renseignementProfessionnel.Profession?.ClasseProfession)) return renseignementProfessionnel.Profession.ClasseProfession;
          return renseignementProfessionnel.Classe;
      }

      public static string ClasseEssentielFinale(this RenseignementProfessionnel renseignementProfessionnel)
      {
          // Unlike ClasseFinale, this ignores ClasseRelevee entirely; a null Profession or empty
          // ClasseEssentiel falls through to Classe.
          if (!String.IsNullOrEmpty(renseignementProfessionnel.Profession?.ClasseEssentiel)) return renseignementProfessionnel.Profession.ClasseEssentiel;
          return renseignementProfessionnel.Classe;
      }
    }
}
