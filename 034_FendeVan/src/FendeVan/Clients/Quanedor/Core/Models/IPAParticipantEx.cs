/*
 * Extends Participant with two search columns that Update fills from LastName and FirstName
 * through RetirerCaracteresSpeciaux, plus a display name computed on each read and never stored.
 */
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Tools.Extensions;
using FendeVan.Core.Models;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
	public class IPAParticipantEx : Participant, IRecherche
	{
		#region PROPRIETES

		[Column("EstPreneur")]
		[DefaultValue("false")]
		public bool IPA_EstPreneur { get; set; }

		[Column("NomRecherche")]
		[MaxLength(50)]
		public string IPA_NomRecherche { get; set; }

		[Column("PrenomRecherche")]
		[MaxLength(50)]
		public string IPA_PrenomRecherche { get; set; }

		/// <summary>
		/// Example: FirstName A, MiddleName B, LastName C gives "A B. C"; with no middle name it
		/// gives "A C", and Trim drops the leftover space when a first or last name is null.
		/// </summary>
		[NotMapped]
		public string NomComplet => string.IsNullOrEmpty(this.MiddleName) 
			? $"{this.FirstName ?? string.Empty} {this.LastName ?? string.Empty}".Trim()
			: $"{this.FirstName ?? string.Empty} {this.MiddleName ?? string.Empty}. {this.LastName ?? string.Empty}".Trim();

		#endregion

		#region METHODES

		public void Update()
		{
			IPA_NomRecherche = this.LastName.RetirerCaracteresSpeciaux();
			IPA_PrenomRecherche = this.FirstName.RetirerCaracteresSpeciaux();
		}

		#endregion METHODES
	}
}
