/*
 * Declares age to the nearest birthday, computed from nullable dates.
 */
using System;
namespace VALVIVIO.IPA.Service.Client.BusinessWorkflow
{
    public interface IAge
    {
        int CalculerAgePlusProcheAnniversaire(DateTime? dateNaissance, DateTime? dateReference);
    }
}
