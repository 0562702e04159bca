/*
 * Asks for one field of one placement to change: NomChamps picks the field, and Valeur, typed
 * object, holds the new value unchecked at compile time.
 */
namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete
{
    public class MettreAJourFondPlacementRequete
    {
        public int IdPolice { get; set; }

        public int IdPlacement { get; set; }
        
        public ChampMiseAJourPlacement NomChamps { get; set; }
        
        public object Valeur { get; set; }

    }

    /// <summary>
    /// Values are numbered implicitly as Vide 0, Fond 1, Repartition 2 and NonTouche 3, so an unset
    /// NomChamps reads as Vide.
    /// </summary>
    public enum ChampMiseAJourPlacement
    { 
        Vide = 0,
        Fond,
        Repartition,
        NonTouche,
    }
}
