using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity.AutorisationPEIntranet;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Claims;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization
{
    internal partial class IXRARIXAuthorizationPointEntreeIntranet
    {
        private IXRARIXRepository mSecurityRepository;

        private IXRARIXRepository SecurityRepository
        {
            get
            {
                return mSecurityRepository;
            }
        }

        /// <summary>
        /// The repository is created per instance, so every authorisation call goes through this
        /// object's own repository.
        /// </summary>
        public IXRARIXAuthorizationPointEntreeIntranet()
        {
            mSecurityRepository = null;
            mSecurityRepository = new IXRARIXRepository();
        }

        /// <summary>
        /// Autoriser accès dossiers utilisateur interne
        /// </summary>
        /// <param name="nomPhysiqueApplication">Nom physique d'application</param>
        /// <param name="targetRessource">ressource cible</param>
        /// <param name="callerIdentity">Identité de l'usager</param>
        /// <param name="pteHeader">Point d'entrées du header</param>
        /// <returns>Vraie si l'accès aux dossiers est autorisé</returns>
        public bool AutoriserAccesDossiersUtilisateurInterne(string nomPhysiqueApplication, string targetRessource, ClaimsIdentity callerIdentity, PointEntreeCollection pteHeader)
        {
            bool isSuccess = false;
            string codeUsager = string.Empty;
            List<PointEntreeSystemeEntity> pointsEntree = null;
            List<int> groupesUtilisateur = null;
            List<MessageEntity> messages = null;
            List<PointEntreAutoriseEntity> pointsEntreeAutorise = null;

            try
            {
                messages = new List<MessageEntity>();

                // codeUsager comes from callerIdentity.Name, so a null identity throws here. That
                // exception is traced and rethrown by the catch below.
                AssemblerParamEntreeAutorisationAccesDossierUtilsInterne(pteHeader, callerIdentity, ref codeUsager, ref pointsEntree, ref groupesUtilisateur);

                // The validations stop at the first failing group. Messages gathered before that
                // point are the only ones logged here.
                if (!AppliquerValidations(targetRessource, codeUsager, pointsEntree, groupesUtilisateur, messages))
                {
                    Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Messages d'erreurs : {0}", string.Join(",", messages.Select(msg => msg.IdMessage).ToArray()));
                    isSuccess = false;
                }
                else
                {
                    // This is reached only after every validation passed, so pointsEntree is
                    // non-null, non-empty and groupesUtilisateur has at least one group.
                    pointsEntreeAutorise = SecurityRepository.GetPointEntreeAutorise(pointsEntree, groupesUtilisateur);

                    // Access is granted only when the repository returns as many authorised
                    // entries as were requested. For example, 3 requested and 2 authorised means
                    // denial. A null result is also a denial.
                    if (pointsEntreeAutorise != null && pointsEntree.Count == pointsEntreeAutorise.Count)
                    {
                        Tracing.Information(MethodBase.GetCurrentMethod().Name, "IXRARIX0234I : Tous les points d'entrées demandés sont autorisés.");
                        // The success and failure messages are added to a list that stays local to
                        // this method, so callers never see them.
                        messages.Add(new MessageEntity("IXRARIX0234I"));
                        isSuccess = true;
                    }
                    else
                    {
                        Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "IXRARIX0504C : Certains points d'entrées demandés ne sont pas autorisés.");
                        messages.Add(new MessageEntity("IXRARIX0504C"));
                        isSuccess = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Tracing.Exception(MethodBase.GetCurrentMethod().Name, ex);
                // A bare throw keeps the original stack trace. Failures reach the caller as
                // exceptions and are never turned into a false result.
                throw;
            }

            return isSuccess;
        }

        #region AutoriserAccesPointEntreeIntranet

        /// <summary>
        /// Autoriser l'accès d'un Point d'entrées de l'intranet
        /// </summary>
        /// <param name="pointsEntree">Point d'entrées</param>
        /// <param name="listeGroupeUtils">Liste de l'identifiant des groupes d'utilisateurs</param>
        /// <param name="indAutorise">Indicateur d'autorisation</param>
        /// <param name="codeModeAcces">Code du mode d'accès</param>
        internal void AutoriserAccesPointEntreeIntranet(PointEntreeSystemeEntity pointsEntree, List<int> listeGroupeUtils,
                                                            ref bool indAutorise, ref string codeModeAcces)
        {
            List<PointEntreAutoriseEntity> listePointEntreAutoriseEntity = null;
            List<PointEntreeSystemeEntity> listePointEntreeSystemeEntity = new System.Collections.Generic.List<
                                                                                PointEntreeSystemeEntity>();

            listePointEntreeSystemeEntity.Add(pointsEntree);

            listePointEntreAutoriseEntity = SecurityRepository.GetPointEntreeAutorise(listePointEntreeSystemeEntity, listeGroupeUtils);

            // A single entry point is sent, so exactly one authorised result means granted. An
            // empty result, a null or any other count leaves it denied.
            if (listePointEntreAutoriseEntity != null && listePointEntreAutoriseEntity.Count == 1)
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Le point d'entrée est autorisé.");

                indAutorise = true;

                // The access mode is fetched only on success. On denial, indAutorise and
                // codeModeAcces keep whatever values the caller passed in.
                codeModeAcces = SecurityRepository.GetCodeModeAccesPermissif(listePointEntreeSystemeEntity, listeGroupeUtils);
            }
            else
            {
                // On denial nothing is assigned to the ref parameters. Callers must initialise
                // them to the denied state.
                Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Le point d'entrée n'est pas autorisé.");
            }
        }

        #endregion
    }
}
