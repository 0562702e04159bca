namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessEntity
{
    /// <summary>
    /// Valeur DSign_P en anglais et en français.
    /// </summary>
    public interface IDsignPValue
    {
        string valeurAnglais { get; set; }

        string valeurFrancais { get; set; }
    }
}
