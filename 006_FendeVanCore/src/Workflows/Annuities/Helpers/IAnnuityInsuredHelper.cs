/*
 * Returns the insured who is the joint annuitant of an annuity.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Annuities.Helpers
{
    public interface IAnnuityInsuredHelper
    {
        Insured GetJointAnnuitant(Annuity annuityToUpdate);
    }
}
