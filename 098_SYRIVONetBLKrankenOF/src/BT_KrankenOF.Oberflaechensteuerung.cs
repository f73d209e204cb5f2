using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;



namespace SYRIVO.Net.BL.KrankenOF
{
	/// <summary>
	/// KrankenOF
	/// </summary>
	public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
	{
		
		/// <summary>
		/// Wird für das ClearDownloadfolder benötigt.
		/// </summary>
		void IBT_Oberflaechensteuerung.ClearDownloadFolder(DateTime maxD)
		{
			// The explicit interface implementation only forwards to the base class, so interface
			// callers get the inherited behaviour unchanged.
			base.ClearDownloadFolder(maxD);
		}

		/// <summary>
		/// Ermittelt die Mailadresse die bei Anfragen in der Mailfunktion standardmässig als Replyadresse angegeben werden soll.
		/// </summary>
		/// <param name="_typ">Angabe des typs (Angebot oder Antrag)</param>
		/// <param name="_id">Geschäftsvorgang ID.</param>
		List<string> IBT_Oberflaechensteuerung.GetMailReplyAdresse(BT_Typ? _typ, string _id)
		{
			return base.GetMailReplyAdresse(_typ, _id);
		}

		/// <summary>
		/// Ermittelt die Mailadresse die bei Anfragen in der Mailfunktion standardmässig als CC-Adresse angegeben werden soll.
		/// </summary>
		/// <param name="_typ">Angabe des typs (Angebot oder Antrag)</param>
		/// <param name="_id">Geschäftsvorgang ID.</param>
		List<string> IBT_Oberflaechensteuerung.GetMailCCAdresse(BT_Typ? _typ, string _id)
		{
			return base.GetMailCCAdresse(_typ, _id);
		}

		/// <summary>
		/// Ermittelt die Mailadresse die bei Anfragen in der Mailfunktion standardmässig als BCC-Adresse angegeben werden soll.
		/// </summary>
		/// <param name="_typ">Angabe des typs (Angebot oder Antrag)</param>
		/// <param name="_id">Geschäftsvorgang ID.</param>
		List<string> IBT_Oberflaechensteuerung.GetMailBCCAdresse(BT_Typ? _typ, string _id)
		{
			return base.GetMailBCCAdresse(_typ, _id);
		}

		/// <summary>
		/// True only when a first sold product exists, the request's DokumentID list contains the
		/// SEITE_7 page name, and the request's ProduktID equals that product's ID.
		/// </summary>
		private bool Dokument7ProduktbausteinVorhanden(BT_Dokumentanforderung docanf)
		{
			// Only the first entry of Verkaufsproduktlist is checked; an empty list yields null
			// and the method returns false.
			BT_Verkaufsprodukt verkaufsprodukt = this.Verkaufsproduktlist.FirstOrDefault();
			if (verkaufsprodukt != null)
			{
				// Matching is exact string equality against the enum member's name, so case or
				// spelling differences do not match. A null entry in DokumentID would throw here.
				bool geht = docanf.DokumentID.Any(str => str.Equals(BT_Enumerationen.SeitenID.SEITE_7.ToString()));

				// The null check on ProduktID must come before Equals, otherwise a request without
				// a product would throw instead of returning false.
				return geht && docanf.ProduktID != null && docanf.ProduktID.Equals(verkaufsprodukt.ID);
			}
			return false;
		}
	}
}
