using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    /// <summary>
    /// One network record: id, name, two non-nullable default ids
    /// (DesignationProfessionnelleParDefaut, CentreFinancierParDefaut) and the sequences
    /// DesignationsProfessionnelles and CentresFinanciers.
    /// </summary>
    public interface IReseau
    {
        int Id { get; set; }

        string Nom { get; set; }

        int DesignationProfessionnelleParDefaut { get; set; }

        int CentreFinancierParDefaut { get; set; }

        IEnumerable<IDesignationProfessionnelle> DesignationsProfessionnelles { get; set; }
        IEnumerable<ICentreFinancier> CentresFinanciers { get; set; }
    }
}
