using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public partial class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        public IColonne MNARPAR(IColonne colMNARPAR, int iDuree, IColonne colMontantAssuranceFiscalite, IColonne colBAL, IColonne colT1, IColonne colReserveTheoriqueTotalePAR, IColonne colSupplementAssurance, IProjectionGlobaleContext context)
        {
            // The column is created only on the first call and then reused across durations, so
            // later calls extend the same list.
            colMNARPAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colMNARPAR, "MNARPAR", context.ScenarioEnCours); 

	        decimal val;
            // Duration 1 uses the current-year insurance supplement, and later durations use T1
            // from the previous year instead. Both branches read BAL at iDuree-1, so BAL needs an
            // element for the year before each duration, including duration 1.
            if (iDuree == 1)
		        val = _formulesGlobale.MNARPARDureeUn(
			           montantAssuranceFiscalité: colMontantAssuranceFiscalite.ObtenirElement(iDuree),
			           bAL: colBAL.ObtenirElement(iDuree-1),
			           supplementAssurance: colSupplementAssurance.ObtenirElement(iDuree),
			           reserveTheoriqueTotalePAR: colReserveTheoriqueTotalePAR.ObtenirElement(iDuree));
	        else
		        val = _formulesGlobale.MNARPARDureeAutreQueUn(
			            montantAssuranceFiscalité: colMontantAssuranceFiscalite.ObtenirElement(iDuree),
			            bAL: colBAL.ObtenirElement(iDuree-1),
			            t1Participation: colT1.ObtenirElement(iDuree-1),
			            reserveTheoriqueTotalePAR: colReserveTheoriqueTotalePAR.ObtenirElement(iDuree));
	
			// Each call appends one year, so calls must run for durations 1, 2, 3… in order. The
			// element count then matches the duration.
			colMNARPAR.Elements.Add(val);

	        return colMNARPAR;
        }

        public IColonne MNARTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

	        IColonne col = null;
	        var colMNAR = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
		            .SelectMany(x => x.ColonneElements)
		            .Where(x => x.Id == "MNARCouverture")
		            .ToArray(); 


	        // When no coverage carries an MNARCouverture column, nothing is added to the table and
	        // null is returned. Callers must handle the null.
	        if (colMNAR.Any())
	        {
		        col = Colonne.Creer("MNARTotal"); 

		        for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
		        {
			        // Each year is the sum over every coverage's column for that year. For
			        // example, coverages with 100 and 40 give 140.
			        col.Elements.Add(colMNAR.Sum(x => x.ObtenirElement(iDuree)));
		        }

		        context.Tableau.ColonneElements.Add(col);
	        }

	        return col;
        }

        public IColonne CNAPTotal(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

	        IColonne col = null;
	        var colcnap = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
		            .SelectMany(x => x.ColonneElements)
		            .Where(x => x.Id == "CNAPCouverture")
		            .ToArray(); 


	        // When no coverage carries a CNAPCouverture column, this returns null. The cumulative
	        // and CBR totals then receive a null column.
	        if (colcnap.Any())
	        {
		        col = Colonne.Creer("CNAPTotal"); 

		        for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
		        {
			        col.Elements.Add(colcnap.Sum(x => x.ObtenirElement(iDuree)));
		        }

		        context.Tableau.ColonneElements.Add(col);
	        }

	        return col;
        }

        public IColonne CNAPCumulatifTotal(IColonne colCNAPTotal, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

			var colCNAPCumulatifTotal = Colonne.Creer(duréeFinProjection, "CNAPCumulatifTotal");

			// This is a running total. A yearly CNAP of 10, 5, 3 gives 10, 15, 18. Each year reads
			// the element appended on the previous pass, so the loop must stay in increasing
			// order.
			for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
			{
		        var val = iDuree == 1 
					? colCNAPTotal.ObtenirElement(iDuree) 
			        : _gestOpSimple.Additionner(colCNAPCumulatifTotal.ObtenirElement(iDuree - 1), colCNAPTotal.ObtenirElement(iDuree));

				colCNAPCumulatifTotal.Elements.Add(val);
			}
			
	        context.Tableau.ColonneElements.Add(colCNAPCumulatifTotal);
			return colCNAPCumulatifTotal; 
		}

        public IColonne PrimeDeBasePourCBRTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

	        IColonne col = null;
	        var colPDCBR = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
		            .SelectMany(x => x.ColonneElements)
		            .Where(x => x.Id == "PrimeDeBasePourCBR")
		            .ToArray(); 


	        // When no coverage has PrimeDeBasePourCBR, this returns null and adds nothing to the
	        // table.
	        if (colPDCBR.Any())
	        {
		        col = Colonne.Creer("PrimeDeBasePourCBRTotale"); 

		        for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
		        {
			        col.Elements.Add(colPDCBR.Sum(x => x.ObtenirElement(iDuree)));
		        }

		        context.Tableau.ColonneElements.Add(col);
	        }

	        return col;
        }

        public IColonne PrimeDeBasePourCBRCumulativePAR(IColonne colPrimeDeBasePourCBRCumulativePAR, int iDuree,
	        IColonne colPrimeDeBasePourCBRPAR, IProjectionGlobaleContext context)
        {
	        colPrimeDeBasePourCBRCumulativePAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colPrimeDeBasePourCBRCumulativePAR,
		        "PrimeDeBasePourCBRCumulativePAR", context.ScenarioEnCours);

	        decimal val;
	        // Per-call version of the running total. It relies on the previous duration having
	        // already been appended to this same column.
	        if (iDuree == 1)
				//"=$AH21"
		        val = colPrimeDeBasePourCBRPAR.ObtenirElement(iDuree);
	        else
				//"=$BC20+$AH21"
		        val = _gestOpSimple.Additionner(colPrimeDeBasePourCBRCumulativePAR.ObtenirElement(iDuree - 1),
			        colPrimeDeBasePourCBRPAR.ObtenirElement(iDuree));



	        colPrimeDeBasePourCBRCumulativePAR.Elements.Add(val);

	        return colPrimeDeBasePourCBRCumulativePAR;
        }

        public IColonne PrimeDeBasePourCBRCumulativeTotale(IColonne colPrimeDeBasePourCBRTotale, IProjectionGlobaleContext context)
        {
			var duréeFinProjection = context.Durees.FinProjectionIllustration;

			var colPrimeDeBasePourCBRCumulativeTotale = Colonne.Creer(duréeFinProjection, "PrimeDeBasePourCBRCumulativeTotale");

			// This is a running total of the base premium, built the same way as the cumulative
			// CNAP. Yearly values 200, 200 give 200, 400.
			for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
			{
		        var val = iDuree == 1 
					? colPrimeDeBasePourCBRTotale.ObtenirElement(iDuree) 
			        : _gestOpSimple.Additionner(colPrimeDeBasePourCBRCumulativeTotale.ObtenirElement(iDuree - 1), colPrimeDeBasePourCBRTotale.ObtenirElement(iDuree));

				colPrimeDeBasePourCBRCumulativeTotale.Elements.Add(val);
			}
			
	        context.Tableau.ColonneElements.Add(colPrimeDeBasePourCBRCumulativeTotale);
			return colPrimeDeBasePourCBRCumulativeTotale; 
		}

        public IColonne PrimeDeBasePourCBRPAR(IColonne colPrimeDeBasePourCBRPAR, int iDuree,
	        IColonne colPrimeOuvrantDroitAuxParticipations, IColonne colPrimePayeeParParticipationsTotale, IProjectionGlobaleContext context)
        {
	        colPrimeDeBasePourCBRPAR = Colonne.CreerSiNull(context.Durees.FinProjectionIllustration, colPrimeDeBasePourCBRPAR,
		        "PrimeDeBasePourCBRPAR", context.ScenarioEnCours);

	        var val = _formulesGlobale.PrimeDeBasePourCBRPAR((colPrimeOuvrantDroitAuxParticipations.ObtenirElement(iDuree)),
		        colPrimePayeeParParticipationsTotale.ObtenirElement(iDuree));

	        colPrimeDeBasePourCBRPAR.Elements.Add(val);

	        return colPrimeDeBasePourCBRPAR;
        }

        public IColonne CBRTotal(IColonne colPrimeDeBasePourCBRTotale, IColonne colCNAPTotal,
	        IProjectionGlobaleContext context)
        {
			var duréeFinProjection = context.Durees.FinProjectionIllustration;

			var colCBRTotal = Colonne.Creer(duréeFinProjection, "CBRTotal");

			for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
			{
		        decimal val;
		        // In year 1 the adjusted cost basis is the base premium minus CNAP, for example
		        // 500 − 120 = 380. Later years combine the previous year's basis with this year's
		        // premium and CNAP, so years must be appended in order.
		        if (iDuree == 1)
			        val = _gestOpSimple.Soustraire(colPrimeDeBasePourCBRTotale.ObtenirElement(iDuree),
				        colCNAPTotal.ObtenirElement(iDuree));
		        else
			        val = _formulesGlobale.CBRTotal((colCBRTotal.ObtenirElement(iDuree - 1)),
				        colPrimeDeBasePourCBRTotale.ObtenirElement(iDuree), colCNAPTotal.ObtenirElement(iDuree));

					colCBRTotal.Elements.Add(val);
			}

	        context.Tableau.ColonneElements.Add(colCBRTotal);

	        return colCBRTotal;
        }

        public IColonne CBRTRAD(IColonne colCBRTotal, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

	        var colCBRTRAD = Colonne.Creer(duréeFinProjection, "CBRTRAD");

	        for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
	        {
		        // Floors the cost basis at zero. A basis of -50 gives 0, and 380 stays 380.
		        var val = _gestOpSimple.Maximum(0, (colCBRTotal.ObtenirElement(iDuree)));
		        colCBRTRAD.Elements.Add(val);
	        }

	        context.Tableau.ColonneElements.Add(colCBRTRAD);

	        return colCBRTRAD;
        }

        public IColonne ChangementDirection(IColonne colChangementDirection, int iteration, IColonne colEclipsePossible, IProjectionGlobaleContext context)
        {
			//"=IF(AQ21=1,-1,IF($AP21<>$AP20,-$AT20,$AT20))

	        colChangementDirection = Colonne.CreerSiNull(colChangementDirection, "ChangementDirection", context.ScenarioEnCours); 
	
	        decimal val;
			
	        // The first iteration always starts at -1. After that the sign flips whenever
	        // EclipsePossible differs from the previous iteration and is kept otherwise. For
	        // example, EclipsePossible 0,0,1,1,0 gives -1,-1,1,1,-1. The iteration number is used
	        // directly as the element index.
	        if (iteration == 1)
		        val = -1;
			else if (colEclipsePossible.ObtenirElement(iteration) != colEclipsePossible.ObtenirElement(iteration - 1))
				val = -colChangementDirection.ObtenirElement(iteration - 1); 
			else
				val = colChangementDirection.ObtenirElement(iteration - 1);


	        // The value is appended rather than written at an index, so the method must be called
	        // once per iteration in increasing order. Otherwise the previous-iteration lookup
	        // reads the wrong element.
	        colChangementDirection.Elements.Add(val);

	        return colChangementDirection;
		}

        public IColonne PrimeFRTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
	        var duréeFinProjection = context.Durees.FinProjectionIllustration;

	        IColonne col = null;
	        var colPrimeFRTotale = couvertures.Select(x => x.DonneesCouvCourante.TableauColonne)
		            .SelectMany(x => x.ColonneElements)
		            .Where(x => x.Id == "PrimeModaleFR")
		            .ToArray(); 


	        // When no coverage has PrimeModaleFR, this returns null and adds nothing to the table.
	        if (colPrimeFRTotale.Any())
	        {
		        col = Colonne.Creer(duréeFinProjection, "PrimeFRTotale"); 

		        for (var iDuree = 1; iDuree <= duréeFinProjection; iDuree++)
		        {
			        col.Elements.Add(colPrimeFRTotale.Sum(x => x.ObtenirElement(iDuree)));
		        }

		        context.Tableau.ColonneElements.Add(col);
	        }

	        return col;
        }
    }
}
