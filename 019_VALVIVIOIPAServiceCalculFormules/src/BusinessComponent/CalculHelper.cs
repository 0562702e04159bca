namespace VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent
{
    using System;

    /// <summary>
    /// Classe contenant les méthodes générales de calcul
    /// </summary>
    public static class CalculHelper
    {
        /// <summary>
        /// Représente le nombre de décimale.
        /// </summary>
        private const int _NombrePrecisionDecimal = 2;

        /// <summary>
        /// Représente le nombre de décimale à utiliser pour le capsil.
        /// </summary>
        private const int _NombrePrecisionDecimalCapsil = 5;

        /// <summary>
        /// Arrondis un Decimal pour le capsil avec 5 décimales significatives
        /// </summary>
        /// <param name="value">The Value to Round</param>
        /// <returns>Decimal rounded</returns>
        public static decimal CAPSILRound(this decimal value)
        {
            // Five decimals with halves rounded away from zero, as in all rounding of this class.
            return Round(value, CalculHelper._NombrePrecisionDecimalCapsil);
        }

        /// <summary>
        /// Arrondis un Decimal avec 2 décimales significatives
        /// </summary>
        /// <param name="value">The Value to Round</param>
        /// <returns>Decimal rounded</returns>
        public static decimal Round(this decimal value)
        {
            return Round(value, CalculHelper._NombrePrecisionDecimal);
        }

        /// <summary>
        /// Arrondis un Decimal avec le nombre de décimale à utiliser.
        /// </summary>
        /// <param name="value">The Value to Round</param>
        /// <param name="precision">Nombre de décimale à utilisé pour l'arrondis</param>
        /// <returns>Decimal rounded</returns>
        public static decimal RoundExacte(this decimal value, int precision)
        {
            return Round(value, precision);
        }

        /// <summary>
        /// Arrondi à la valeur supérieur
        /// </summary>
        /// <param name="valeur">la valeur à arrondir</param>
        /// <returns>Retourne la valeur entière supérieur de la valeur</returns>
        public static decimal Ceiling(this decimal valeur)
        {
            decimal valeurArrondi = decimal.Ceiling(valeur);
            return valeurArrondi;
        }

        /// <summary>
        /// Tronquer le chiffre selon le nombre de décimales spécifiées
        /// </summary>
        /// <param name="value">Valeur à tronquer</param>
        /// <param name="precision">Nombre de décimale à conserver</param>
        /// <returns>Montant de d'argent tronquée</returns>
        public static decimal Tronquer(this decimal value, int precision)
        {
            // Math.Pow works in double; precision 2 gives a factor of exactly 100.
            decimal puissance = (decimal)Math.Pow(10, precision);
            // Truncate cuts toward zero: 1.239 at precision 2 gives 1.23, and -1.239 gives -1.23.
            decimal valeurArrondi = decimal.Truncate(value * puissance) / puissance;
            return valeurArrondi;
        }

        /// <summary>
        /// Arrondit un Decimal selon la valeur de précision avec l'algorythme midpoint away from zero.
        /// </summary>
        /// <param name="valeur">Valeur à arrondir</param>
        /// <param name="precision">Nombre de décimale à utiliser</param>
        /// <returns>Retourne un Decimal arrondi</returns>
        private static decimal Round(decimal valeur, int precision)
        {
            // AwayFromZero turns 2.345 into 2.35 and -2.345 into -2.35, unlike the default
            // banker's rounding that gives 2.34.
            return decimal.Round(valeur, precision, MidpointRounding.AwayFromZero);
        }
    }
}
