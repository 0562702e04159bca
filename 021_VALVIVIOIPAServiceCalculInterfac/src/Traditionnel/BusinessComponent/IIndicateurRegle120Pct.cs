/*
 * Three methods with the same signature build an IWorkflow for the 120% rule indicator of the
 * current coverage among all coverages: a general flow, one for the base coverage and one for the
 * linked coverage.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent
{
    public interface IIndicateurRegle120Pct
    {
        IWorkflow ObtenirFluxIndicateurRegle120Pct(IDonneesCouverture donneesCouvCourante,
                                                   IDonneesCouvertures donneesCouvs);

        IWorkflow ObtenirFluxIndicateurRegle120PctBase(IDonneesCouverture donneesCouvCourante,
                                                       IDonneesCouvertures donneesCouvs);

        IWorkflow ObtenirFluxIndicateurRegle120PctLiee(IDonneesCouverture donneesCouvCourante,
                                                       IDonneesCouvertures donneesCouvs);
    }
}
