/*
 * Part of the pension-compass facade: it routes surplus-investment input fields to the matching
 * product calculator and exposes inherited operations through an explicit interface
 * implementation. SetWertUeberschuss takes a group field and picks the private, allowance or basic
 * calculator by the group's key. It then hands each child field, together with that calculator's
 * product, to the calculator. The interface members each forward unchanged to the same-named base
 * method.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.RentenKompass;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.LebenOF.Rechner.BasisRente;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.RentenKompassOF
{
	/// <summary>
	/// Fassade für die Rentenkompass-Anwendung.
	/// </summary>
	public partial class BT_RentenKompassOF : BT_RentenKompass, IBT_Oberflaechensteuerung
		, IBT_Zentator
		, IBT_Druck
	{
		#region private

		private void SetWertUeberschuss(BT_ErfassungsfeldInfo _efi)
		{
			// A null field throws at once; a key matching none of the three groups falls through
			// the switch and changes nothing.
			if (_efi == null) throw new ArgumentNullException("_efi", "SetWertUeberschuss benötigt EFI");

			// String cases match the key exactly, including case.
			switch (_efi.Schluessel)
			{
				case "GruppeUeberschussPrivat":					
					foreach (BT_ErfassungsfeldInfo _kindefi in _efi.KindInfos)
					{
						// The product is fetched again for each child field and passed by ref, so
						// every call works on what the getter returns at that moment.
						BT_Produkt einprivat = GetPrivatProdukt();
						PrivatRechner.setWertInUeberschussInvest(_kindefi, ref einprivat);
					}
					break;

				case "GruppeUeberschussZulage":
					foreach (BT_ErfassungsfeldInfo _kindefi in _efi.KindInfos)
					{
						BT_Produkt einzulagen = GetZulagenProdukt();
						ZulagenRechner.setWertInUeberschussInvest(_kindefi, ref einzulagen);
					}
					break;

				case "GruppeUeberschussBasis":					
					foreach (BT_ErfassungsfeldInfo _kindefi in _efi.KindInfos)
					{
						BT_Produkt einbasis = GetBasisProdukt();
						BasisRechner.setWertInUeberschussInvest(_kindefi, ref einbasis);
					}
					break;
			}
		}


		#endregion private

		#region IBT_Oberflaechensteuerung Members

		/// <summary>
		/// Explicit implementation, reachable only through an IBT_Oberflaechensteuerung reference;
		/// base is used to reach the inherited method.
		/// </summary>
		void IBT_Oberflaechensteuerung.SetzeAnwendungsart(BT_ST_Herkunft _herkunft)
		{
			base.SetzeAnwendungsart(_herkunft);
		}

		void IBT_Oberflaechensteuerung.SetzeDirektlink(bool? _direktlink)
		{
			base.SetzeDirektlink(_direktlink);
		}

		void IBT_Oberflaechensteuerung.SetzeCloudErgaenzung(bool? _cloudergaenzung)
		{
			base.SetzeCloudErgaenzung(_cloudergaenzung);
		}

		string IBT_Oberflaechensteuerung.DownloadFolder()
		{
			return base.DownloadFolder();
		}

		void IBT_Oberflaechensteuerung.ClearDownloadFolder(DateTime maxD)
		{
			base.ClearDownloadFolder(maxD);
		}

		List<string> IBT_Oberflaechensteuerung.GetMailReplyAdresse(BT_Typ? _typ, string _id)
		{
			return base.GetMailReplyAdresse(_typ, _id);
		}

		List<string> IBT_Oberflaechensteuerung.GetMailCCAdresse(BT_Typ? _typ, string _id)
		{
			return base.GetMailCCAdresse(_typ, _id);
		}

		List<string> IBT_Oberflaechensteuerung.GetMailBCCAdresse(BT_Typ? _typ, string _id)
		{
			return base.GetMailBCCAdresse(_typ, _id);
		}

		#endregion
	}
}
