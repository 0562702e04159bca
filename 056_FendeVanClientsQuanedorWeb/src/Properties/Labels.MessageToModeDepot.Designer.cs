namespace FendeVan.Clients.Quanedor.Web.Properties
{
    public partial class Labels {

        /// <summary>
        ///   Looks up a localized string similar to Surassurez-vous que le nom de la démonstration contient moins de 100 caractères..
        /// </summary>
        public static string message_IPA0160 {
            get {
                return ResourceManager.GetString("message.IPA0160", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs incorrectes.
        /// </summary>
        public static string message_IPA0160_titre {
            get {
                return ResourceManager.GetString("message.IPA0160.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ce nom de fiche existe déjà. Veuillez choisir un nom différent..
        /// </summary>
        public static string message_IPA0161 {
            get {
                return ResourceManager.GetString("message.IPA0161", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nom de fichier déjà existant.
        /// </summary>
        public static string message_IPA0161_titre {
            get {
                return ResourceManager.GetString("message.IPA0161.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avant de sauvegarder le nouveau client, vous devez remplir tous les champs obligatoires..
        /// </summary>
        public static string message_IPA0162 {
            get {
                return ResourceManager.GetString("message.IPA0162", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Informations manquantes.
        /// </summary>
        public static string message_IPA0162_titre {
            get {
                return ResourceManager.GetString("message.IPA0162.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Si vous confirmez que toutes les informations de la section &apos;Assurabilité&apos; sont correctes, vous pouvez passer à la section &apos;Plan d’Assurance&apos;. Pour ce faire, cliquez sur le bouton &apos;Plan d’Assurance&apos;.&lt;br/&gt;&lt;br/&gt;Si vous souhaitez revoir les informations, cliquez sur le bouton &apos;Assurabilité&apos; pour retourner à la section &apos;Assurabilité&apos;..
        /// </summary>
        public static string message_IPA0163 {
            get {
                return ResourceManager.GetString("message.IPA0163", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section &apos;Assurabilité&apos; remplie.
        /// </summary>
        public static string message_IPA0163_titre {
            get {
                return ResourceManager.GetString("message.IPA0163.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Afin de procéder à la recherche des meilleures solutions techniques, vous devez remplir les sections &apos;Client&apos;, &apos;Assurabilité&apos; et &apos;Plan d’Assurance&apos;. Veuillez revoir les sections dont le symbole n’est pas présent..
        /// </summary>
        public static string message_IPA0164 {
            get {
                return ResourceManager.GetString("message.IPA0164", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avant de calculer les primes et trouver la meilleure solution technique, vous devez remplir toutes les sections obligatoires..
        /// </summary>
        public static string message_IPA0165 {
            get {
                return ResourceManager.GetString("message.IPA0165", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certains primes sont invalides. Vérifiez votre saisie..
        /// </summary>
        public static string message_IPA0166 {
            get {
                return ResourceManager.GetString("message.IPA0166", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0166_titre {
            get {
                return ResourceManager.GetString("message.IPA0166.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pour créer un sous-client, veuillez d&apos;abord sauvegarder ce client..
        /// </summary>
        public static string message_IPA0167 {
            get {
                return ResourceManager.GetString("message.IPA0167", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client non sauvegardé.
        /// </summary>
        public static string message_IPA0167_titre {
            get {
                return ResourceManager.GetString("message.IPA0167.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous devez remplir au moins tous les champs obligatoires de la section Client avant de compléter les autres sections..
        ///&lt;ul&gt;
        ///&lt;li&gt;Client, Nom de famille&lt;/li&gt;
        ///&lt;li&gt;Client, Prénom&lt;/li&gt;
        ///&lt;li&gt;Client, Date de naissance&lt;/li&gt;
        ///&lt;li&gt;Client, Sexe&lt;/li&gt;
        ///&lt;li&gt;Client, État civil&lt;/li&gt;
        ///&lt;li&gt;Client, Langue préférée&lt;/li&gt;
        ///&lt;li&gt;Client, Type de relation&lt;/li&gt;
        ///&lt;li&gt;Client, Lien avec le propriétaire&lt;/li&gt;
        ///&lt;li&gt;Client, Type&lt;/li&gt;
        ///&lt;li&gt;Client, Fumeur&lt;/li&gt;
        ///&lt;li&gt;Client, Date de simulation&lt;/li&gt;
        ///&lt;li&gt;Client, Cycle de facturation&lt;/li&gt;
        ///&lt;li&gt;Client, Montant de la cotisation actuelle&lt;/li&gt;
        ///&lt;li&gt;Client, Age du bénéficiaire&lt;/li&gt;
        ///&lt;li&gt;Client, Rendement annuel net brut&lt;/li&gt;
        ///&lt;li&gt;Client, Âge pivot&lt;/li&gt;
        ///&lt;li&gt;Client, Prestation de retrait&lt;/li&gt;
        ///&lt;li&gt;Client, Âge du bénéficiaire du [rest of string was truncated]&quot;;.
        /// </summary>
        public static string message_IPA0168 {
            get {
                return ResourceManager.GetString("message.IPA0168", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Informations manquantes.
        /// </summary>
        public static string message_IPA0168_titre {
            get {
                return ResourceManager.GetString("message.IPA0168.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous devez remplir au moins tous les champs obligatoires de la section Assurabilité avant de compléter les autres sections..
        /// </summary>
        public static string message_IPA0169 {
            get {
                return ResourceManager.GetString("message.IPA0169", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Informations manquantes.
        /// </summary>
        public static string message_IPA0169_titre {
            get {
                return ResourceManager.GetString("message.IPA0169.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pour cibler la proposition, vous devez d&apos;abord remplir toutes les options obligatoires..
        /// </summary>
        public static string message_IPA0170 {
            get {
                return ResourceManager.GetString("message.IPA0170", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous devez d&apos;abord choisir un montant spécifique..
        /// </summary>
        public static string message_IPA0171 {
            get {
                return ResourceManager.GetString("message.IPA0171", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Montant invalide (minimum 0$ ou 10 000$ par personne rémunérée).
        /// </summary>
        public static string message_IPA0172 {
            get {
                return ResourceManager.GetString("message.IPA0172", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0172_titre {
            get {
                return ResourceManager.GetString("message.IPA0172.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indiquez un nom de famille comportant moins de 120 caractères..
        /// </summary>
        public static string message_IPA0173 {
            get {
                return ResourceManager.GetString("message.IPA0173", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nom de famille invalide.
        /// </summary>
        public static string message_IPA0173_titre {
            get {
                return ResourceManager.GetString("message.IPA0173.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statut de transmission invalide..
        /// </summary>
        public static string message_IPA0174 {
            get {
                return ResourceManager.GetString("message.IPA0174", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statut de transmission invalide.
        /// </summary>
        public static string message_IPA0174_titre {
            get {
                return ResourceManager.GetString("message.IPA0174.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aucun courrier trouvé avec ce statut de transmission..
        /// </summary>
        public static string message_IPA0175 {
            get {
                return ResourceManager.GetString("message.IPA0175", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aucun courrier trouvé avec l&apos;ID SAA entré..
        /// </summary>
        public static string message_IPA0177 {
            get {
                return ResourceManager.GetString("message.IPA0177", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aucun courrier trouvé avec cet identifiant..
        /// </summary>
        public static string message_IPA0178 {
            get {
                return ResourceManager.GetString("message.IPA0178", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Écrit non trouvé.
        /// </summary>
        public static string message_IPA0178_titre {
            get {
                return ResourceManager.GetString("message.IPA0178.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indiquez un prénom comportant moins de 120 caractères..
        /// </summary>
        public static string message_IPA0179 {
            get {
                return ResourceManager.GetString("message.IPA0179", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Informations manquantes.
        /// </summary>
        public static string message_IPA0180 {
            get {
                return ResourceManager.GetString("message.IPA0180", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pour modifier la simulation, vous devez copier cette dernière..
        /// </summary>
        public static string message_IPA0181 {
            get {
                return ResourceManager.GetString("message.IPA0181", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulation fermée.
        /// </summary>
        public static string message_IPA0182 {
            get {
                return ResourceManager.GetString("message.IPA0182", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulation fermée.
        /// </summary>
        public static string message_IPA0182_titre {
            get {
                return ResourceManager.GetString("message.IPA0182.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0183 {
            get {
                return ResourceManager.GetString("message.IPA0183", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certains champs obligatoires ne sont pas entrés pour : &lt;ul&gt;&lt;li&gt;Le prospect / la proposition.&lt;/li&gt;&lt;/ul&gt; Veuillez remplir les champs obligatoires.
        /// </summary>
        public static string message_IPA0183_titre {
            get {
                return ResourceManager.GetString("message.IPA0183.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0184 {
            get {
                return ResourceManager.GetString("message.IPA0184", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certains champs obligatoires ne sont pas entrés pour : &lt;ul&gt;&lt;li&gt;Le prospect / la proposition.&lt;/li&gt;&lt;/ul&gt; Veuillez remplir les champs obligatoires..
        /// </summary>
        public static string message_IPA0185 {
            get {
                return ResourceManager.GetString("message.IPA0185", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Montants invalides.
        /// </summary>
        public static string message_IPA0185_titre {
            get {
                return ResourceManager.GetString("message.IPA0185.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certains champs obligatoires ne sont pas entrés pour : &lt;ul&gt;&lt;li&gt;Les bénéficiaires.&lt;/li&gt;&lt;li&gt;La calculatrice.&lt;/li&gt;&lt;/ul&gt; Veuillez remplir les champs obligatoires..
        /// </summary>
        public static string message_IPA0186 {
            get {
                return ResourceManager.GetString("message.IPA0186", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0187 {
            get {
                return ResourceManager.GetString("message.IPA0187", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certains champs obligatoires ne sont pas entrés pour : &lt;ul&gt;&lt;li&gt;Les bénéficiaires.&lt;/li&gt;&lt;li&gt;La calculatrice.&lt;/li&gt;&lt;/ul&gt; Veuillez remplir les champs obligatoires..
        /// </summary>
        public static string message_IPA0188 {
            get {
                return ResourceManager.GetString("message.IPA0188", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Montants invalides.
        /// </summary>
        public static string message_IPA0188_titre {
            get {
                return ResourceManager.GetString("message.IPA0188.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certains champs obligatoires ne sont pas entrés pour : &lt;ul&gt;&lt;li&gt;Les bénéficiaires.&lt;/li&gt;&lt;/ul&gt; Veuillez remplir les champs obligatoires..
        /// </summary>
        public static string message_IPA0189 {
            get {
                return ResourceManager.GetString("message.IPA0189", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0190 {
            get {
                return ResourceManager.GetString("message.IPA0190", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0190_titre {
            get {
                return ResourceManager.GetString("message.IPA0190.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certains champs obligatoires ne sont pas entrés pour : &lt;ul&gt;&lt;li&gt;Les bénéficiaires.&lt;/li&gt;&lt;/ul&gt; Veuillez remplir les champs obligatoires.
        /// </summary>
        public static string message_IPA0191 {
            get {
                return ResourceManager.GetString("message.IPA0191", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Montants invalides.
        /// </summary>
        public static string message_IPA0191_titre {
            get {
                return ResourceManager.GetString("message.IPA0191.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Un des bénéficiaires d&apos;assurance demandé est invalide. La somme des pourcentages doit être égale à 100%..
        /// </summary>
        public static string message_IPA0192 {
            get {
                return ResourceManager.GetString("message.IPA0192", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fermer.
        /// </summary>
        public static string message_IPA0192_fermer {
            get {
                return ResourceManager.GetString("message.IPA0192.fermer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Un des bénéficiaires d&apos;assurance accidentelle est invalide. La somme des pourcentages doit être égale à 100%..
        /// </summary>
        public static string message_IPA0193 {
            get {
                return ResourceManager.GetString("message.IPA0193", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized title of message IPA0193.
        /// </summary>
        public static string message_IPA0193_titre {
            get {
                return ResourceManager.GetString("message.IPA0193.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certains champs obligatoires ne sont pas entrés pour : &lt;ul&gt;&lt;li&gt;Le client ou la proposition.&lt;/li&gt;&lt;/ul&gt; Veuillez remplir les champs obligatoires..
        /// </summary>
        public static string message_IPA0194 {
            get {
                return ResourceManager.GetString("message.IPA0194", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Non, je conserve les données.
        /// </summary>
        public static string message_IPA0194_fermer {
            get {
                return ResourceManager.GetString("message.IPA0194.fermer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0194_titre {
            get {
                return ResourceManager.GetString("message.IPA0194.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le cas {0} est invalide..
        /// </summary>
        public static string message_IPA0195 {
            get {
                return ResourceManager.GetString("message.IPA0195", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0195_titre {
            get {
                return ResourceManager.GetString("message.IPA0195.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le cas {0} est invalide..
        /// </summary>
        public static string message_IPA0196 {
            get {
                return ResourceManager.GetString("message.IPA0196", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0196_titre {
            get {
                return ResourceManager.GetString("message.IPA0196.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le client ne peut pas réduire son montant d&apos;assurance pour le moment..
        /// </summary>
        public static string message_IPA0197 {
            get {
                return ResourceManager.GetString("message.IPA0197", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0197_titre {
            get {
                return ResourceManager.GetString("message.IPA0197.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0198 {
            get {
                return ResourceManager.GetString("message.IPA0198", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0198_titre {
            get {
                return ResourceManager.GetString("message.IPA0198.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Les sections &apos;Assurabilité&apos; et &apos;Plan d’assurance&apos; doivent être remplies ou un courrier du genre &apos;Enregistrement de paiement&apos; doit être chargé pour réanimer la police..
        /// </summary>
        public static string message_IPA0199 {
            get {
                return ResourceManager.GetString("message.IPA0199", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0199_titre {
            get {
                return ResourceManager.GetString("message.IPA0199.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0200 {
            get {
                return ResourceManager.GetString("message.IPA0200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0200_titre {
            get {
                return ResourceManager.GetString("message.IPA0200.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0201 {
            get {
                return ResourceManager.GetString("message.IPA0201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous ne pouvez pas avoir un montant égal a 0 pour l&apos;assurance invalidité au dessus de 55 ans. Le montant assuré a été arrondi au montant suivant 500$..
        /// </summary>
        public static string message_IPA0202 {
            get {
                return ResourceManager.GetString("message.IPA0202", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0202_titre {
            get {
                return ResourceManager.GetString("message.IPA0202.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pour sauvegarder vos derniers changements, nous devons d&apos;abord copier les dernières simulations..
        /// </summary>
        public static string message_IPA0203 {
            get {
                return ResourceManager.GetString("message.IPA0203", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0203_titre {
            get {
                return ResourceManager.GetString("message.IPA0203.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indiquez une date d&apos;occupation antérieure à aujourd&apos;hui..
        /// </summary>
        public static string message_IPA0204 {
            get {
                return ResourceManager.GetString("message.IPA0204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0204_titre {
            get {
                return ResourceManager.GetString("message.IPA0204.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to La modification du mode de dépot de la police entraînera la révision de plusieurs autres sections. Voulez-vous continuer?.
        /// </summary>
        public static string message_IPA0205 {
            get {
                return ResourceManager.GetString("message.IPA0205", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Non.
        /// </summary>
        public static string message_IPA0205_non {
            get {
                return ResourceManager.GetString("message.IPA0205.non", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oui.
        /// </summary>
        public static string message_IPA0205_oui {
            get {
                return ResourceManager.GetString("message.IPA0205.oui", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le montant de prime minimal est atteint..
        /// </summary>
        public static string message_IPA0206 {
            get {
                return ResourceManager.GetString("message.IPA0206", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string message_IPA0206_titre {
            get {
                return ResourceManager.GetString("message.IPA0206.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ce montant de prime exige un contrôle renforcé..
        /// </summary>
        public static string message_IPA0207 {
            get {
                return ResourceManager.GetString("message.IPA0207", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0208 {
            get {
                return ResourceManager.GetString("message.IPA0208", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le taux de l&apos;hypothèque / prêt pour le client n&apos;est pas renseigné..
        /// </summary>
        public static string message_IPA0209 {
            get {
                return ResourceManager.GetString("message.IPA0209", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information manquante.
        /// </summary>
        public static string message_IPA0209_titre {
            get {
                return ResourceManager.GetString("message.IPA0209.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Un montant pour un terme demandé est invalide. Le terme pour le besoin demandé est invalide..
        /// </summary>
        public static string message_IPA0210 {
            get {
                return ResourceManager.GetString("message.IPA0210", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0210_titre {
            get {
                return ResourceManager.GetString("message.IPA0210.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Montant invalide.
        /// </summary>
        public static string message_IPA0211 {
            get {
                return ResourceManager.GetString("message.IPA0211", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0212 {
            get {
                return ResourceManager.GetString("message.IPA0212", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0212_titre {
            get {
                return ResourceManager.GetString("message.IPA0212.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0213 {
            get {
                return ResourceManager.GetString("message.IPA0213", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0213_titre {
            get {
                return ResourceManager.GetString("message.IPA0213.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0214 {
            get {
                return ResourceManager.GetString("message.IPA0214", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0214_titre {
            get {
                return ResourceManager.GetString("message.IPA0214.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0215 {
            get {
                return ResourceManager.GetString("message.IPA0215", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0215_titre {
            get {
                return ResourceManager.GetString("message.IPA0215.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0216 {
            get {
                return ResourceManager.GetString("message.IPA0216", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0217 {
            get {
                return ResourceManager.GetString("message.IPA0217", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0217_titre {
            get {
                return ResourceManager.GetString("message.IPA0217.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pour mettre à jour le camapgin, vous devez cocher &apos;Actif&apos;..
        /// </summary>
        public static string message_IPA0218 {
            get {
                return ResourceManager.GetString("message.IPA0218", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0218_titre {
            get {
                return ResourceManager.GetString("message.IPA0218.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le taux pour le terme choisi est différent de celui saisi. Modifiez le terme choisi ou corrigez le taux saisi..
        /// </summary>
        public static string message_IPA0219 {
            get {
                return ResourceManager.GetString("message.IPA0219", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0219_titre {
            get {
                return ResourceManager.GetString("message.IPA0219.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le montant d&apos;assurance doit constituer un même ratio interne pour tous les clients..
        /// </summary>
        public static string message_IPA0220 {
            get {
                return ResourceManager.GetString("message.IPA0220", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avertissement.
        /// </summary>
        public static string message_IPA0220_titre {
            get {
                return ResourceManager.GetString("message.IPA0220.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aucun champ pour la gestion des maladies graves n&apos;est activé..
        /// </summary>
        public static string message_IPA0221 {
            get {
                return ResourceManager.GetString("message.IPA0221", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation.
        /// </summary>
        public static string message_IPA0221_titre {
            get {
                return ResourceManager.GetString("message.IPA0221.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pour sauvegarder vos derniers changements, nous devons d’abord copier les dernières simulations..
        /// </summary>
        public static string message_IPA0222 {
            get {
                return ResourceManager.GetString("message.IPA0222", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Validation.
        /// </summary>
        public static string message_IPA0222_titre {
            get {
                return ResourceManager.GetString("message.IPA0222.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aucune option n’a été sélectionnée pour le calcul de la meilleure solution. Veuillez sélectionner une option dans l’onglet Options du panneau de recherche..
        /// </summary>
        public static string message_IPA0223 {
            get {
                return ResourceManager.GetString("message.IPA0223", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation.
        /// </summary>
        public static string message_IPA0223_titre {
            get {
                return ResourceManager.GetString("message.IPA0223.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tous les produits qui figurent dans l’enveloppe ont été identifiés pour la recherche technique..
        /// </summary>
        public static string message_IPA0224 {
            get {
                return ResourceManager.GetString("message.IPA0224", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation.
        /// </summary>
        public static string message_IPA0224_titre {
            get {
                return ResourceManager.GetString("message.IPA0224.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous n’avez pas complété le rapport SAA préliminaire..
        /// </summary>
        public static string message_IPA0225 {
            get {
                return ResourceManager.GetString("message.IPA0225", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avertissements.
        /// </summary>
        public static string message_IPA0225_titre {
            get {
                return ResourceManager.GetString("message.IPA0225.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Votre demande de validation est partie. Vous serez notifié lorsque l’analyse sera prête..
        /// </summary>
        public static string message_IPA0226 {
            get {
                return ResourceManager.GetString("message.IPA0226", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Succès.
        /// </summary>
        public static string message_IPA0226_titre {
            get {
                return ResourceManager.GetString("message.IPA0226.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous n’avez sélectionné aucun client pour lequel demander une analyse..
        /// </summary>
        public static string message_IPA0227 {
            get {
                return ResourceManager.GetString("message.IPA0227", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0227_titre {
            get {
                return ResourceManager.GetString("message.IPA0227.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Votre demande de soumission d&apos;offre d&apos;assurance a été acceptée. Vous serez informé dès que le dossier sera prêt..
        /// </summary>
        public static string message_IPA0228 {
            get {
                return ResourceManager.GetString("message.IPA0228", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0228_titre {
            get {
                return ResourceManager.GetString("message.IPA0228.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aucun client nʼa été sélectionné pour la soumission..
        /// </summary>
        public static string message_IPA0229 {
            get {
                return ResourceManager.GetString("message.IPA0229", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0229_titre {
            get {
                return ResourceManager.GetString("message.IPA0229.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous ne pouvez pas cocher un produit et lʼinterdire au même moment. Vous ne pouvez pas choisir les deux actions pour un même produit..
        /// </summary>
        public static string message_IPA0230 {
            get {
                return ResourceManager.GetString("message.IPA0230", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0230_titre {
            get {
                return ResourceManager.GetString("message.IPA0230.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Les produits suivants sont non disponibles. Veuillez les interdire dans les préférences du démonstrateur : [&lt;ul&gt;{0}&lt;/ul&gt;].
        /// </summary>
        public static string message_IPA0231 {
            get {
                return ResourceManager.GetString("message.IPA0231", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0231_titre {
            get {
                return ResourceManager.GetString("message.IPA0231.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avant la conversion SAS, nous devons d&apos;abord copier les dernières simulations..
        /// </summary>
        public static string message_IPA0232 {
            get {
                return ResourceManager.GetString("message.IPA0232", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Montants invalides.
        /// </summary>
        public static string message_IPA0232_titre {
            get {
                return ResourceManager.GetString("message.IPA0232.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Commande réussie.
        /// </summary>
        public static string message_IPA0233 {
            get {
                return ResourceManager.GetString("message.IPA0233", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0233_titre {
            get {
                return ResourceManager.GetString("message.IPA0233.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L&apos;ordre de passage est invalide. Il contient des double. Le produit {0} a le rang {1} et le produit {2} le rang {1}..
        /// </summary>
        public static string message_IPA0234 {
            get {
                return ResourceManager.GetString("message.IPA0234", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0234_titre {
            get {
                return ResourceManager.GetString("message.IPA0234.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Les primes ont été calculées avec l&apos;ancien entretien réseau. Pour des résultats à jour, veuillez recalculer..
        /// </summary>
        public static string message_IPA0235 {
            get {
                return ResourceManager.GetString("message.IPA0235", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primes non à jour.
        /// </summary>
        public static string message_IPA0235_titre {
            get {
                return ResourceManager.GetString("message.IPA0235.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le montant d&apos;épargne régulier pour l&apos;ajustement BP est invalide..
        /// </summary>
        public static string message_IPA0236 {
            get {
                return ResourceManager.GetString("message.IPA0236", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Épargne régulier invalide.
        /// </summary>
        public static string message_IPA0236_titre {
            get {
                return ResourceManager.GetString("message.IPA0236.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ce courrier est déjà sélecitonné pour l&apos;importation..
        /// </summary>
        public static string message_IPA0237 {
            get {
                return ResourceManager.GetString("message.IPA0237", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Courrier déjà sélectionné.
        /// </summary>
        public static string message_IPA0237_titre {
            get {
                return ResourceManager.GetString("message.IPA0237.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sauvegarde réussie.
        /// </summary>
        public static string message_IPA0238 {
            get {
                return ResourceManager.GetString("message.IPA0238", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0238_titre {
            get {
                return ResourceManager.GetString("message.IPA0238.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avant la conversion SAS d&apos;une proposition, nous devons d&apos;abord copier les dernières simulations..
        /// </summary>
        public static string message_IPA0239 {
            get {
                return ResourceManager.GetString("message.IPA0239", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0239_titre {
            get {
                return ResourceManager.GetString("message.IPA0239.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Montants invalides.
        /// </summary>
        public static string message_IPA0240 {
            get {
                return ResourceManager.GetString("message.IPA0240", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Montants invalides.
        /// </summary>
        public static string message_IPA0240_titre {
            get {
                return ResourceManager.GetString("message.IPA0240.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veuillez indiquer une date de départ..
        /// </summary>
        public static string message_IPA0241 {
            get {
                return ResourceManager.GetString("message.IPA0241", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0241_titre {
            get {
                return ResourceManager.GetString("message.IPA0241.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S&apos;il vous plaît sélectionner au moins un client..
        /// </summary>
        public static string message_IPA0242 {
            get {
                return ResourceManager.GetString("message.IPA0242", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Préférences manquantes.
        /// </summary>
        public static string message_IPA0242_titre {
            get {
                return ResourceManager.GetString("message.IPA0242.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S&apos;il vous plaît sélectionner au moins un produit..
        /// </summary>
        public static string message_IPA0243 {
            get {
                return ResourceManager.GetString("message.IPA0243", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Préférences manquantes.
        /// </summary>
        public static string message_IPA0243_titre {
            get {
                return ResourceManager.GetString("message.IPA0243.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Téléchargement terminé..
        /// </summary>
        public static string message_IPA0244 {
            get {
                return ResourceManager.GetString("message.IPA0244", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Déjà modifié..
        /// </summary>
        public static string message_IPA0245 {
            get {
                return ResourceManager.GetString("message.IPA0245", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Téléchargement du Journal des Versements pour ce produit..
        /// </summary>
        public static string message_IPA0246 {
            get {
                return ResourceManager.GetString("message.IPA0246", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remplissez tous les champs avec un * pour demander une protection..
        /// </summary>
        public static string message_IPA0247 {
            get {
                return ResourceManager.GetString("message.IPA0247", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Demande de protection.
        /// </summary>
        public static string message_IPA0248 {
            get {
                return ResourceManager.GetString("message.IPA0248", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Demande de protection.
        /// </summary>
        public static string message_IPA0248_titre {
            get {
                return ResourceManager.GetString("message.IPA0248.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Agent contacté..
        /// </summary>
        public static string message_IPA0249 {
            get {
                return ResourceManager.GetString("message.IPA0249", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Agent non contacté.
        /// </summary>
        public static string message_IPA0249_titre {
            get {
                return ResourceManager.GetString("message.IPA0249.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revenus sous-estimés..
        /// </summary>
        public static string message_IPA0250 {
            get {
                return ResourceManager.GetString("message.IPA0250", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revenus sous-estimés.
        /// </summary>
        public static string message_IPA0250_titre {
            get {
                return ResourceManager.GetString("message.IPA0250.titre", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Le montant de la protection Invalidité des personnes rémunérées est supérieur à la classe CRILJ. Le montant sera ramené à une valeur possible..
        /// </summary>
        public static string message_IPA0251 {
            get {
                return ResourceManager.GetString("message.IPA0251", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Classe.
        /// </summary>
        public static string message_IPA0251_classe {
            get {
                return ResourceManager.GetString("message.IPA0251.classe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revenus.
        /// </summary>
        public static string message_IPA0251_revenu {
            get {
                return ResourceManager.GetString("message.IPA0251.revenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revenus et montant de la protection.
        /// </summary>
        public static string message_IPA0251_titre {
            get {
                return ResourceManager.GetString("message.IPA0251.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Impossible de convertir ce format en projet personnalisé..
        /// </summary>
        public static string message_IPA0252 {
            get {
                return ResourceManager.GetString("message.IPA0252", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erreur.
        /// </summary>
        public static string message_IPA0252_titre {
            get {
                return ResourceManager.GetString("message.IPA0252.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veuillez sélectionner la fréquence et le type..
        /// </summary>
        public static string message_IPA0253 {
            get {
                return ResourceManager.GetString("message.IPA0253", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0253_titre {
            get {
                return ResourceManager.GetString("message.IPA0253.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fréquence invalide..
        /// </summary>
        public static string message_IPA0254 {
            get {
                return ResourceManager.GetString("message.IPA0254", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0254_titre {
            get {
                return ResourceManager.GetString("message.IPA0254.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ordre invalide..
        /// </summary>
        public static string message_IPA0255 {
            get {
                return ResourceManager.GetString("message.IPA0255", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0255_titre {
            get {
                return ResourceManager.GetString("message.IPA0255.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veuillez sélectionner la fréquence du produit..
        /// </summary>
        public static string message_IPA0256 {
            get {
                return ResourceManager.GetString("message.IPA0256", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erreur fréquence de paiement.
        /// </summary>
        public static string message_IPA0256_titre {
            get {
                return ResourceManager.GetString("message.IPA0256.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Révision annuelle..
        /// </summary>
        public static string message_IPA0257 {
            get {
                return ResourceManager.GetString("message.IPA0257", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0257_titre {
            get {
                return ResourceManager.GetString("message.IPA0257.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veuillez sélectionner la fréquence du projet personnalisé..
        /// </summary>
        public static string message_IPA0258 {
            get {
                return ResourceManager.GetString("message.IPA0258", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to fréquence du projet personnalisé.
        /// </summary>
        public static string message_IPA0258_titre {
            get {
                return ResourceManager.GetString("message.IPA0258.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veuillez d&apos;abord choisir un projet personnalisé puis cliquez sur le bouton pour lancer le démonstrateur..
        /// </summary>
        public static string message_IPA0259 {
            get {
                return ResourceManager.GetString("message.IPA0259", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0259_titre {
            get {
                return ResourceManager.GetString("message.IPA0259.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modification de revenus.
        /// </summary>
        public static string message_IPA0260 {
            get {
                return ResourceManager.GetString("message.IPA0260", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modification de revenus.
        /// </summary>
        public static string message_IPA0260_titre {
            get {
                return ResourceManager.GetString("message.IPA0260.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Versement invalide..
        /// </summary>
        public static string message_IPA0261 {
            get {
                return ResourceManager.GetString("message.IPA0261", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Versement invalide.
        /// </summary>
        public static string message_IPA0261_titre {
            get {
                return ResourceManager.GetString("message.IPA0261.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veuillez remplir tous les champs du dernier élément avant d&apos;ajouter un élément..
        /// </summary>
        public static string message_IPA0262 {
            get {
                return ResourceManager.GetString("message.IPA0262", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ajout d&apos;un nouvel élément invalide.
        /// </summary>
        public static string message_IPA0262_titre {
            get {
                return ResourceManager.GetString("message.IPA0262.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veuillez remplir tous les champs de l&apos;entretien réseau. .
        /// </summary>
        public static string message_IPA0263 {
            get {
                return ResourceManager.GetString("message.IPA0263", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veuillez entrer le montant pour l&apos;ajustement du besoin net..
        /// </summary>
        public static string message_IPA0264 {
            get {
                return ResourceManager.GetString("message.IPA0264", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sauvegarde réussie.
        /// </summary>
        public static string message_IPA0265 {
            get {
                return ResourceManager.GetString("message.IPA0265", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Impossible d&apos;ajouter un nouvel utilisateur..
        /// </summary>
        public static string message_IPA0265_titre {
            get {
                return ResourceManager.GetString("message.IPA0265.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remplissez tous les champs avec un * pour demander une protection..
        /// </summary>
        public static string message_IPA0266 {
            get {
                return ResourceManager.GetString("message.IPA0266", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Demande de protection.
        /// </summary>
        public static string message_IPA0266_titre {
            get {
                return ResourceManager.GetString("message.IPA0266.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide..
        /// </summary>
        public static string message_IPA0267 {
            get {
                return ResourceManager.GetString("message.IPA0267", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0267_titre {
            get {
                return ResourceManager.GetString("message.IPA0267.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide..
        /// </summary>
        public static string message_IPA0268 {
            get {
                return ResourceManager.GetString("message.IPA0268", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0268_titre {
            get {
                return ResourceManager.GetString("message.IPA0268.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide..
        /// </summary>
        public static string message_IPA0269 {
            get {
                return ResourceManager.GetString("message.IPA0269", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0269_titre {
            get {
                return ResourceManager.GetString("message.IPA0269.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veuillez sélectionner au moins 3 champs..
        /// </summary>
        public static string message_IPA0270 {
            get {
                return ResourceManager.GetString("message.IPA0270", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Champs invalides.
        /// </summary>
        public static string message_IPA0270_titre {
            get {
                return ResourceManager.GetString("message.IPA0270.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veuillez sélectionner un seul et unique propriétaire pour la copropriété individuelle..
        /// </summary>
        public static string message_IPA0271 {
            get {
                return ResourceManager.GetString("message.IPA0271", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Impossible d&apos;accéder au fichier.
        /// </summary>
        public static string message_IPA0271_titre {
            get {
                return ResourceManager.GetString("message.IPA0271.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revenus insuffisants RoP.
        /// </summary>
        public static string message_IPA0272 {
            get {
                return ResourceManager.GetString("message.IPA0272", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revenus insuffisants RoP.
        /// </summary>
        public static string message_IPA0272_titre {
            get {
                return ResourceManager.GetString("message.IPA0272.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le montant minimal requis pour ce produit est de 100,000.  Selon les revenus indiqués, le montant d&apos;assurance initial sera ramené à 100,000. .
        /// </summary>
        public static string message_IPA0273 {
            get {
                return ResourceManager.GetString("message.IPA0273", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Montant insuffisant IPPR.
        /// </summary>
        public static string message_IPA0273_titre {
            get {
                return ResourceManager.GetString("message.IPA0273.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0274 {
            get {
                return ResourceManager.GetString("message.IPA0274", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0274_titre {
            get {
                return ResourceManager.GetString("message.IPA0274.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Montant de primes associés aux versements protégés.
        /// </summary>
        public static string message_IPA0275 {
            get {
                return ResourceManager.GetString("message.IPA0275", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0275_titre {
            get {
                return ResourceManager.GetString("message.IPA0275.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hors de la grille de versement.
        /// </summary>
        public static string message_IPA0276 {
            get {
                return ResourceManager.GetString("message.IPA0276", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeur invalide.
        /// </summary>
        public static string message_IPA0276_titre {
            get {
                return ResourceManager.GetString("message.IPA0276.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous ne pouvez pas avoir un montant maximum plus bas que le montant minimum..
        /// </summary>
        public static string message_IPA0277 {
            get {
                return ResourceManager.GetString("message.IPA0277", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Montants invalides.
        /// </summary>
        public static string message_IPA0277_titre {
            get {
                return ResourceManager.GetString("message.IPA0277.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veuillez remplir tous les champs de la section entretien..
        /// </summary>
        public static string message_IPA0278 {
            get {
                return ResourceManager.GetString("message.IPA0278", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Champs invalides.
        /// </summary>
        public static string message_IPA0278_titre {
            get {
                return ResourceManager.GetString("message.IPA0278.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le .FMT est endommagé ou a été modifié..
        /// </summary>
        public static string message_IPA0279 {
            get {
                return ResourceManager.GetString("message.IPA0279", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le montant de la protection est sous le montant minimum..
        /// </summary>
        public static string message_IPA0280 {
            get {
                return ResourceManager.GetString("message.IPA0280", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le montant du versement est supérieur au montant d&apos;assurance..
        /// </summary>
        public static string message_IPA0281 {
            get {
                return ResourceManager.GetString("message.IPA0281", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le montant du versement est requis..
        /// </summary>
        public static string message_IPA0282 {
            get {
                return ResourceManager.GetString("message.IPA0282", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Une importation de MFU est en cours. Veuillez attendre la fin de l&apos;importation..
        /// </summary>
        public static string message_IPA0283 {
            get {
                return ResourceManager.GetString("message.IPA0283", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le contrôle renforcé a été validé..
        /// </summary>
        public static string message_IPA0284 {
            get {
                return ResourceManager.GetString("message.IPA0284", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le montant d&apos;assurance pour le besoin demandé est sous le montant d&apos;assurance minimum..
        /// </summary>
        public static string message_IPA0285 {
            get {
                return ResourceManager.GetString("message.IPA0285", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0286 {
            get {
                return ResourceManager.GetString("message.IPA0286", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0286_titre {
            get {
                return ResourceManager.GetString("message.IPA0286.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs manquantes.
        /// </summary>
        public static string message_IPA0287 {
            get {
                return ResourceManager.GetString("message.IPA0287", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0287_titre {
            get {
                return ResourceManager.GetString("message.IPA0287.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0288 {
            get {
                return ResourceManager.GetString("message.IPA0288", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0288_titre {
            get {
                return ResourceManager.GetString("message.IPA0288.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0289 {
            get {
                return ResourceManager.GetString("message.IPA0289", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valeurs invalides.
        /// </summary>
        public static string message_IPA0289_titre {
            get {
                return ResourceManager.GetString("message.IPA0289.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indiquez au moins 2 projets pour comparer..
        /// </summary>
        public static string message_IPA0290 {
            get {
                return ResourceManager.GetString("message.IPA0290", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attention.
        /// </summary>
        public static string message_IPA0290_titre {
            get {
                return ResourceManager.GetString("message.IPA0290.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avec l&apos;arrivée du nouveau Séparation de l&apos;assurance temporaire universelle et du régime d&apos;épargne ou simplement le Séparation de l&apos;assurance temporaire universelle, im­po­sé par le ministère des Finances, vous pouvez maintenant indiquer à vos clients la façon de se protéger et d’épargner en utilisant une seule et même police
        ///&lt;!--Avec le nouveau régime d’épargne-assurance appelé le Séparation de l&apos;assurance temporaire universelle -séparation adopté par le ministère des Finances, vous pouvez maintenant dire à vos clients comment acheter à la fois la protection et l&apos;investissement avec une seule et même «police d&apos;assurance-vie ».--&gt;.
        /// </summary>
        public static string ModeDepot_1 {
            get {
                return ResourceManager.GetString("ModeDepot.1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avec l&apos;arrivée du nouveau Séparation de l&apos;assurance temporaire universelle et du régime d&apos;épargne ou simplement le Séparation de l&apos;assurance temporaire universelle, im­po­sé par le ministère des Finances, vous pouvez maintenant indiquer à vos clients la façon de se protéger et d’épargner en utilisant une seule et même police.  Ne restez pas les bras ballants ! Utilisez cet argument commercial à votre avantage..
        /// </summary>
        public static string ModeDepot_1_info {
            get {
                return ResourceManager.GetString("ModeDepot.1.info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le dépôt fractionné est le mode par défaut. Il permet de verser un surplus à la police au cours d&apos;une année d&apos;assurance donnée..
        /// </summary>
        public static string ModeDepot_2 {
            get {
                return ResourceManager.GetString("ModeDepot.2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le dépôt fractionné est le mode par défaut. Il permet de verser un surplus à la police au cours d&apos;une année d&apos;assurance donnée. Avec ce dépôt, chaque année d&apos;assurance est évaluée indépendamment aux limites des règles déterminées par le ministère des Finances..
        /// </summary>
        public static string ModeDepot_2_info {
            get {
                return ResourceManager.GetString("ModeDepot.2.info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le dépôt échelonné des primes d&apos;assurance est un mode de dépôt accsessible aux clients qui ont souscrit une police d&apos;assurance automatique autorisant le report des surplus..
        /// </summary>
        public static string ModeDepot_3 {
            get {
                return ResourceManager.GetString("ModeDepot.3", resourceCulture);
            }
        }
    }
}
