/*
 * Supplies the column list for a rate query built by TauxBdCalculBase. Every selected column is
 * the single duration column matching the age, repeated once per kept position. The WHERE clause,
 * parameters and ordering all come from the base class.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using System.Collections.Generic;
using System.Data.SqlClient;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.DataAccess
{
    /// <summary>
    /// Obtient les données de la première duree de l'age pour la table IPAT1006_TA_PRODT
    /// </summary>
    public class TauxBdCalculAge
        : TauxBdCalculBase
    {
        public TauxBdCalculAge(ICalculDataReader dataReader)
            : base(dataReader)
        {
        }

        protected override string ObtenirColonnes(ElementsVariationsBd elementsVariations)
        {
            string colonne;

            // Without an age, all 101 columns from TA_DUREE_0 to TA_DUREE_100 are selected and
            // FinPmtDesPrimes is ignored.
            if (elementsVariations.Age == null)
            {
                colonne = "TA_DUREE_0, TA_DUREE_1, TA_DUREE_2, TA_DUREE_3, TA_DUREE_4, TA_DUREE_5, TA_DUREE_6, TA_DUREE_7, TA_DUREE_8, TA_DUREE_9, TA_DUREE_10, TA_DUREE_11, TA_DUREE_12, TA_DUREE_13, TA_DUREE_14, TA_DUREE_15, TA_DUREE_16, TA_DUREE_17, TA_DUREE_18, TA_DUREE_19, TA_DUREE_20, TA_DUREE_21, TA_DUREE_22, TA_DUREE_23, TA_DUREE_24, TA_DUREE_25, TA_DUREE_26, TA_DUREE_27, TA_DUREE_28, TA_DUREE_29, TA_DUREE_30, TA_DUREE_31, TA_DUREE_32, TA_DUREE_33, TA_DUREE_34, TA_DUREE_35, TA_DUREE_36, TA_DUREE_37, TA_DUREE_38, TA_DUREE_39, TA_DUREE_40, TA_DUREE_41, TA_DUREE_42, TA_DUREE_43, TA_DUREE_44, TA_DUREE_45, TA_DUREE_46, TA_DUREE_47, TA_DUREE_48, TA_DUREE_49, TA_DUREE_50, TA_DUREE_51, TA_DUREE_52, TA_DUREE_53, TA_DUREE_54, TA_DUREE_55, TA_DUREE_56, TA_DUREE_57, TA_DUREE_58, TA_DUREE_59, TA_DUREE_60, TA_DUREE_61, TA_DUREE_62, TA_DUREE_63, TA_DUREE_64, TA_DUREE_65, TA_DUREE_66, TA_DUREE_67, TA_DUREE_68, TA_DUREE_69, TA_DUREE_70, TA_DUREE_71, TA_DUREE_72, TA_DUREE_73, TA_DUREE_74, TA_DUREE_75, TA_DUREE_76, TA_DUREE_77, TA_DUREE_78, TA_DUREE_79, TA_DUREE_80, TA_DUREE_81, TA_DUREE_82, TA_DUREE_83, TA_DUREE_84, TA_DUREE_85, TA_DUREE_86, TA_DUREE_87, TA_DUREE_88, TA_DUREE_89, TA_DUREE_90, TA_DUREE_91, TA_DUREE_92, TA_DUREE_93, TA_DUREE_94, TA_DUREE_95, TA_DUREE_96, TA_DUREE_97, TA_DUREE_98, TA_DUREE_99, TA_DUREE_100";
            }
            else
            {
                int age = elementsVariations.Age.Value;
                List<string> listeColonnes = new List<string>();

                // The same column name is added on every kept pass, so the result row holds one
                // copy of the age column per position. For example, age 35 with FinPmtDesPrimes 3
                // gives "TA_DUREE_35, TA_DUREE_35, TA_DUREE_35".
                string colonneAge = $"TA_DUREE_{age}";

                for (int index = 0; index <= 100; index++)
                {
                    // Positions from FinPmtDesPrimes onward are dropped. With no value all 101
                    // positions stay, and with 0 the list is empty.
                    if (elementsVariations.FinPmtDesPrimes.HasValue && index >= elementsVariations.FinPmtDesPrimes.Value)
                    {
                        continue;
                    }

                    listeColonnes.Add(colonneAge);
                }

                colonne = string.Join(", ", listeColonnes);
            }

            return colonne;
        }
    }
}
