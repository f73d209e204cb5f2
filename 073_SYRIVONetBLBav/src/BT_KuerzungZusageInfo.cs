/*
 * Models the three ways a pension commitment can be reduced on leaving (none, by commitment
 * duration, by service time) as keyed info entries whose key is the enum member's name. Selection
 * lists offer either all three entries or a single default that GetKuerzung picks from the
 * person's job status and the product. The outsourcing list offers service-time reduction plus,
 * for some persons or users, duration reduction. Create maps a key or enum value back to an entry,
 * and FuelleBipro writes the matching enum into a BT_Zusage. GetKuerzung and its callers need
 * non-null person and produkt.
 */
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BAV
{
	public class BT_KuerzungZusageInfo : BT_InfoMitSchluessel
	{
		/// <summary>
		/// The enum value this entry stands for; it is set once in the constructor and exposed
		/// through Kuerzung.
		/// </summary>
		private readonly BT_ST_Zusagekuerzung kuerzung;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="schluessel"></param>
		/// <param name="text"></param>
		/// <param name="kuerzung"></param>
		private BT_KuerzungZusageInfo(string _schluessel, string _text, BT_ST_Zusagekuerzung kuerzung)
			: base(_text, _schluessel)
		{
			this.kuerzung = kuerzung;
		}
		/// <summary>
		/// Schluessel zur eindeutigen identifizierung
		/// </summary>
		public BT_ST_Zusagekuerzung Kuerzung
		{
			get { return kuerzung; }
		}

		/// <summary>
		/// Keine Zusagekürzung
		/// </summary>
		public static BT_KuerzungZusageInfo Keine
		{
			// Each access builds a new instance. The key is the enum name, so Create("Keine") and
			// Create(BT_ST_Zusagekuerzung.Keine) find the same entry.
			get { return new BT_KuerzungZusageInfo(BT_ST_Zusagekuerzung.Keine.ToString(), "Keine", BT_ST_Zusagekuerzung.Keine); }
		}

		/// <summary>
		/// Zusagedauerabhängige Zusagekürzung
		/// </summary>
		public static BT_KuerzungZusageInfo Zusagedauerabhaengig
		{
			get { return new BT_KuerzungZusageInfo(BT_ST_Zusagekuerzung.Zusagedauerabhaengig.ToString(), "Zusagedauerabhängig", BT_ST_Zusagekuerzung.Zusagedauerabhaengig); }
		}

		/// <summary>
		/// Dienstzeitabhängige Zusagekürzung
		/// </summary>
		public static BT_KuerzungZusageInfo Dienstzeitabhaengig
		{
			// The display text reads Dienstzeitdauerabhängig, but the key stays the enum name
			// Dienstzeitabhaengig.
			get { return new BT_KuerzungZusageInfo(BT_ST_Zusagekuerzung.Dienstzeitabhaengig.ToString(), "Dienstzeitdauerabhängig", BT_ST_Zusagekuerzung.Dienstzeitabhaengig); }
		}

		/// <summary>
		/// The fixed order Keine, Zusagedauerabhaengig, Dienstzeitabhaengig decides the order of
		/// the selection list.
		/// </summary>
		public static IEnumerable<BT_KuerzungZusageInfo> Alle()
		{
			yield return Keine;
			yield return Zusagedauerabhaengig;
			yield return Dienstzeitabhaengig;
		}

		public static List<BT_AuswahlEintrag<string>> Auswahlliste(BT_Person person, BT_Produkt produkt, IBT_Benutzer benutzer)
		{
			List<BT_AuswahlEintrag<string>> kuerzungsListe = new List<BT_AuswahlEintrag<string>>();
			
			// A null user falls into the else branch, so without the right the list holds exactly
			// one entry, the default from GetKuerzung.
			if (benutzer != null && benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_KuerzungZusageAenderbar))
			{
				foreach (BT_KuerzungZusageInfo itm in Alle())
				{
					kuerzungsListe.Add(itm.AuswahlEintrag());
				}
			}
			else
			{
				kuerzungsListe.Add(GetKuerzung(person, produkt).AuswahlEintrag());	
			}			
			return kuerzungsListe;
		}


		public static List<BT_AuswahlEintrag<string>> AuswahllisteAuslagerung(BT_Person person, IBT_Benutzer benutzer)
		{
			List<BT_AuswahlEintrag<string>> kuerzungsListe = new List<BT_AuswahlEintrag<string>>();

			// Service-time reduction is always offered and always first. Duration reduction is
			// added only for a controlling managing partner or a user with the Bav_ZeroGrenzen
			// right, so the list has one or two entries.
			kuerzungsListe.Add(Dienstzeitabhaengig.AuswahlEintrag());
			if (person.IstBeherrschenderGgf() || (benutzer != null && benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen)))
			{
				kuerzungsListe.Add(Zusagedauerabhaengig.AuswahlEintrag());
			};
			return kuerzungsListe;
		}
		/// <summary>
		/// Gibt eine Info auf Basis des übergebenen Bäschlüssels zurück
		/// </summary>
		/// <param name="schluessel"></param>
		/// <returns></returns>
		public static BT_KuerzungZusageInfo Create(string schluessel)
		{
			// An unknown or null key gives null.
			BT_KuerzungZusageInfo info = Alle().FirstOrDefault(x => x.Schluessel == schluessel);
			return info;
		}
		/// <summary>
		/// Gibt eine Info auf Basis des übergebenen Types zurück
		/// </summary>
		/// <param name="kuerzung"></param>
		/// <returns></returns>
		public static BT_KuerzungZusageInfo Create(BT_ST_Zusagekuerzung? kuerzung)
		{
            // A null argument matches no entry and gives null, because Kuerzung is never null.
            BT_KuerzungZusageInfo info = Alle().FirstOrDefault(x => x.Kuerzung == kuerzung);
			return info;
		}
		/// <summary>
		/// Übergibt den Text auf bipro
		/// </summary>
		/// <param name="schluessel"></param>
		/// <param name="zusage"></param>
		public static void FuelleBipro(string schluessel, BT_Zusage zusage)
		{
			BT_KuerzungZusageInfo info = Create(schluessel);
			// An unknown key clears any reduction already stored on the commitment rather than
			// leaving the old value in place.
			if (info == null)
			{
				if (zusage != null)
				{
					zusage.KuerzungBeiAusscheiden = null;
				}
				return;
			}

			if (zusage == null)
			{
				zusage = new BT_Zusage();
			}
			zusage.KuerzungBeiAusscheiden = info.Kuerzung;
		}

		/// <summary>
		/// Gibt die Regelkürzug der Zusage zurück
		/// </summary>
		/// <param name="person"></param>
		/// <param name="produkt"></param>
		/// <returns></returns>
		public static string GetStandardWert(BT_Person person, BT_Produkt produkt)
		{
			// Returns the key, for example "Dienstzeitabhaengig" when no rule in GetKuerzung
			// applies.
			return GetKuerzung(person, produkt).Schluessel;
		}

        /// <summary>
        /// Gibt die Regelkürzug der Zusage zurück
        /// </summary>
        /// <param name="person"></param>
        /// <param name="produkt"></param>
        /// <returns></returns>
        private static BT_KuerzungZusageInfo GetKuerzung(BT_Person person, BT_Produkt produkt)
        {
            // The checks run in order and the first match wins. Leadership statuses, or individual
            // employment data with a Bolz single-premium product, give Keine. Field staff, or a
            // Bolz product with ongoing contributions, give Zusagedauerabhaengig. Everything else
            // gives Dienstzeitabhaengig. Example: IndividuelleAnstellungsdaten with a Bolz product
            // paid by ongoing contributions fails the first check and returns
            // Zusagedauerabhaengig.
            bool produktIstBolz = produkt.HatBolz();
            if ((person.GetBerufsstatus() == BT_ST_Berufsstatus.Gesellschafter
                    || person.GetBerufsstatus() == BT_ST_Berufsstatus.Vorstand
                    || person.GetBerufsstatus() == BT_ST_Berufsstatus.AGeschaeftsfuehrer
                    || person.GetBerufsstatus() == BT_ST_Berufsstatus.GGeschaeftsfuehrer
                    || (person.GetBerufsstatus() == BT_ST_Berufsstatus.IndividuelleAnstellungsdaten
                        && produktIstBolz
                        && produkt.IstEinmalbeitrag())))
            {
                return Keine;
            }

            // && binds tighter than ||, so a field-staff person qualifies whatever the product.
            // When Berufstaetigkeit is null, only the Bolz-with-ongoing-contributions test
            // decides.
            if ((person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Aussendienst)
                || produktIstBolz && !produkt.IstEinmalbeitrag())
            {
                return Zusagedauerabhaengig;
            }

            return Dienstzeitabhaengig;
        }
	}
}
