/*
 * Loads a rules XML document from the path given by IPathReglesXML and checks its stored checksum.
 * It then returns five named tables by deserializing the inner XML of matching elements into typed
 * dictionaries. Loading and verifying both happen in the constructor, so an instance is created
 * only if the file loaded and the checksum matched. The Obtenir methods then read the same
 * document on each call. Each public accessor pairs an element name with a target type and casts
 * the deserializer's object result back to that type.
 */
using System;
using System.Collections.Generic;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using VALVIVIO.TPP.Exigences.Commun.AccesDonnees;
using VALVIVIO.TPP.Exigences.Commun;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.LireReglesXML
{
    /// <summary>
    /// Permet d'extraire les tables d'un document de règles formattée HTOut.
    /// </summary>
    public class LecteurReglesXML : IDeterminerExigencesAccesDonnees
    {
        private readonly IXmlDocumentWrapper _xmlDoc;
        private readonly IValidateurChecksumReglesXML _validateurChecksumReglesXML;
        private readonly IDeserialisateurXML _deserialisateurXML;
        private readonly IPathReglesXML _pathReglesXML;
        /// <summary>
        /// Target types passed to the deserializer. Each must stay identical to the cast in its
        /// matching accessor, or that cast fails at run time.
        /// </summary>
        private Type _typeRetourAgeAndAmountView = typeof(Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>>);
        private Type _typeRetourRuleExpressions = typeof(Dictionary<CodesExigence, string>);
        private Type _typeRetourTableCodes = typeof(Dictionary<string, Dictionary<string, Dictionary<string, string>>>);
        private Type _typeRetourExigencesSelection = typeof(Dictionary<string, DetailsExigence>);
        private Type _typeRetourRelationExigence = typeof(Dictionary<string, List<string>>);

        public LecteurReglesXML(IXmlDocumentWrapper xmlDoc, IValidateurChecksumReglesXML validateurChecksumReglesXML, IDeserialisateurXML deserialisateurXML, IPathReglesXML pathReglesXML)
        {
            _xmlDoc = xmlDoc;
            _validateurChecksumReglesXML = validateurChecksumReglesXML;
            _deserialisateurXML = deserialisateurXML;
            _pathReglesXML = pathReglesXML;
            // Loading must come before the checksum check because the validator reads the loaded
            // document. A failure in either step leaves the constructor as an exception.
            InitialiserLecteurXml();
        }

        private void InitialiserLecteurXml()
        {
            ChargerXmlDoc();
            VerifierChecksum();
        }

        private void ChargerXmlDoc()
        {
            try
            {
                _xmlDoc.Charger(_pathReglesXML.ObtenirPath());
            }
            catch (Exception ex)
            {
                // Any load failure is rethrown as TPPXmlException, which wraps the original
                // exception and carries the file path.
                throw ObtenirExceptionConstructeur(ex);
            }
        }

        private Exceptions.Commun.TPPXmlException ObtenirExceptionConstructeur(Exception ex)
        {
            Exceptions.Commun.TPPXmlException exceptionConstructeur;
            // A FileNotFoundException maps to code 17602, and any other exception type maps to
            // 17609.
            if (ex is System.IO.FileNotFoundException)
            {
                exceptionConstructeur = new Exceptions.Commun.TPPXmlException(17602, ex, _pathReglesXML.ObtenirPath());
            }
            else
            {
                exceptionConstructeur = new Exceptions.Commun.TPPXmlException(17609, ex, _pathReglesXML.ObtenirPath());
            }
            return exceptionConstructeur;
        }

        private void VerifierChecksum()
        {
            // While reading it, the validator removes the Checksum element from _xmlDoc, so that
            // element is no longer in the document after construction. A mismatch raises
            // TPPValidationException 17608 with the path.
            if (!_validateurChecksumReglesXML.ValiderChecksum(_xmlDoc))
            {
                throw new Exceptions.Commun.TPPValidationException(17608, _pathReglesXML.ObtenirPath());
            }
        }

        #region "Implementation de IDeterminerExigencesAccesDonnees"

        public Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>> ObtenirAgeAndAmountView()
        {
            return (Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>>)ObtenirTable("AgeAndAmountView", _typeRetourAgeAndAmountView);
        }

        public Dictionary<CodesExigence, string> ObtenirRuleExpressions()
        {
            return (Dictionary<CodesExigence, string>)ObtenirTable("RuleExpressions", _typeRetourRuleExpressions);
        }

        public Dictionary<string, Dictionary<string, Dictionary<string, string>>> ObtenirTableCodes()
        {
            return (Dictionary<string, Dictionary<string, Dictionary<string, string>>>)ObtenirTable("TableCodes", _typeRetourTableCodes);
        }

        public Dictionary<string, DetailsExigence> ObtenirExigencesSelection()
        {
            return (Dictionary<string, DetailsExigence>)ObtenirTable("ExigencesSelection", _typeRetourExigencesSelection);
        }

        public Dictionary<string, List<string>> ObtenirRelationExigence()
        {
            return (Dictionary<string, List<string>>)ObtenirTable("RelationExigence", _typeRetourRelationExigence);
        }

        private object ObtenirTable(string nomBorne, Type typeRetour)
        {
            // The element is selected under ElementDocument by its bare name. Only its InnerXml,
            // not the element itself, is passed to the deserializer.
            var valeurXml = _xmlDoc.ElementDocument.SelectSingleNode(nomBorne).InnerXml;
            return _deserialisateurXML.Deserialiser(valeurXml, typeRetour);
        }
        #endregion
    }
}
