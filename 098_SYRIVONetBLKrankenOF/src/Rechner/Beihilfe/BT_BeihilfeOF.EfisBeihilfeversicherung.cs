/*
 * Builds the Beihilfe input fields for one person and adds them to the given group, each bound to
 * the person's Kranken product through GetWertProduktObj and SetWertProduktObj. It first works out
 * the entitled person, the income limit and the number of entitled persons, which feed the choice
 * lists of the compact, stationary and supplementary tariffs. Dental, hospital daily allowance and
 * care fields follow, with defaults chosen by federal state and age, and tariffs are removed from
 * the product wherever a field is hidden or not allowed. A missing birth date or an empty
 * stationary or supplementary list stops the method with a BT_Exception, and any fields added
 * before that stay in the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;
using BT_KrankenBasisResources = SYRIVO.Net.BL.KrankenBasis.Properties.Resources;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe
{
    public partial class BT_BeihilfeOF : BT_KrankenOF
    {
        /// <summary>
        /// erzeugt die BeihilfeVersicherungsErfassungsfelder für EfiObjekte aus Nicht-EFI-Objekten
        /// </summary>
        /// <param name="gruppe"></param>
        /// <param name="person"></param>
        /// <param name="enumPersonArt"></param>
        public void AddEfisBeihilfeversicherung(BT_ErfassungsfeldInfo gruppe, BT_Person person, BT_BeihilfeTarife.BT_EnumPersonArt enumPersonArt)
        {
            // The product of the person being edited; every field below reads from and writes to
            // it.
            BT_KrankenProdukt produkt = HoleKrankenProdukt(person);

            BT_Person kunde = getKunde();
            BT_Person vers = getPartner();
            BT_Person minder = getMinderjAnwaerter();

            // The policyholder's product is used only as a fallback source for the begin date when
            // the age for the daily rate field is computed.
            BT_KrankenProdukt produktVt = HoleKrankenProdukt(VN_ID, null);

            // The person's own federal state wins, and the customer's state is used only when the
            // person has none; if both are null, every state switch below takes its default
            // branch.
            BT_ST_Bundesland? st_Bl = person.GetBundesland() ?? kunde.GetBundesland();
            // The birth date is checked before any field is added, so this error leaves the group
            // untouched.
            if (person.Geburtsdatum_DateTime == null)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Fehler in AddBeihilfeversicherungsErfassungsfelder: Geburtsdatum der Person ist nicht belegt."));
            }

            // The Beihilfe-entitled person for this person is chosen from customer, partner and
            // minor applicant; their state and their civil-service status before the cutoff drive
            // the income limit and the lists below.
            var beihilfeBeruf = BT_KrankenBasis.GetBeihilfeberechtigtenZuPerson(kunde, vers, minder, person);

            var einkommensgrenze = BT_KrankenBasis.GetEinkommensgrenzeBundeslandBeihilfe(beihilfeBeruf.GetBundesland(), GetVerbeamtungVorStichtagFuerBeihilfe(beihilfeBeruf), false, false, false);

            BT_ErfassungsfeldInfo<string> kompakttarifEfi = BT_KrankenEfiFactory.KompakttarifEfi;

            int anzahlBeihilfberechtigte = GetAnzahlBeihilfeberechtigten_ZuPerson(kunde, vers, minder, person);
            // The compact, stationary and supplementary lists all receive the same entitled
            // person, income limit and count, so they stay consistent with each other.
            var auswahlListe = BT_BeihilfeInfo.Liste(beihilfeBeruf, person, einkommensgrenze, anzahlBeihilfberechtigte)
                                              .ToList();
            // Unlike the stationary and supplementary lists, an empty compact list is not an
            // error: the field keeps the choice list and default it already had and is still
            // added.
            if (auswahlListe.Any())
            {
                kompakttarifEfi.AuswahlListe = auswahlListe.ToList();
                BT_AuswahlEintrag<string> DefaultItem = auswahlListe.FirstOrDefault();
                if (DefaultItem != null)
                {
                    kompakttarifEfi.StandardWert = DefaultItem.Schluessel;
                }
            }
            // AddTo runs after the default is set, so the product gets the first list key when it
            // holds no value for this field yet.
            kompakttarifEfi.AddTo(gruppe, produkt, GetWertProduktObj, kompakttarifEfi.StandardWert, SetWertProduktObj, false);

            BT_ErfassungsfeldInfo<string> st_Beihilfe_erfassungsfeld = BT_KrankenEfiFactory.StationaerBeihilfeEfi;

            var ambulantListe = BT_BeihilfeStationaerInfo.Liste(beihilfeBeruf, person, einkommensgrenze,
                anzahlBeihilfberechtigte, produkt).ToList();

            if (ambulantListe.Any())
            {
                st_Beihilfe_erfassungsfeld.AuswahlListe = ambulantListe.ToList();
                BT_AuswahlEintrag<string> defaultAmbulant = ambulantListe.FirstOrDefault();
                if (defaultAmbulant != null)
                    st_Beihilfe_erfassungsfeld.StandardWert = defaultAmbulant.Schluessel;
            }
            else
            {
                // By this point the compact field is already in the group, so callers that catch
                // this exception see a partly filled group.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Fehler in AddBeihilfeversicherungsErfassungsfelder: Liste für stationären Tarif leer."));
            }

            // A single entry whose value is "<nicht absichern>" means nothing can be insured here;
            // the field keeps that entry as its default and only shows the age hint.
            if (ambulantListe.Count == 1 && ambulantListe[0].Wert == "<nicht absichern>")
            {
                st_Beihilfe_erfassungsfeld.AddHinweis((string.Format(BT_KrankenBasisResources.HinweisTarifNichtVersbarAlter, 33, "Tarif 'stationäre Ergänzung'")));
            }

            st_Beihilfe_erfassungsfeld.AddTo(gruppe, produkt, GetWertProduktObj, st_Beihilfe_erfassungsfeld.StandardWert, SetWertProduktObj, false);

            // falls Liste vorhanden und noch kein Std-Wert in EFI hinterlegt, füllen Listen-Wert als Standard-Wert der EFI-Komponente hinterlegen
            if (ambulantListe.Count > 0 &&
                st_Beihilfe_erfassungsfeld.StandardWert == null)
            {
                BT_AuswahlEintrag<string> EintragDefaultAmbulanteErgaenzung = ambulantListe.FirstOrDefault();
                if (EintragDefaultAmbulanteErgaenzung != null)
                {
                    st_Beihilfe_erfassungsfeld.SetStandardWert(EintragDefaultAmbulanteErgaenzung.Schluessel);
                    st_Beihilfe_erfassungsfeld.SetWert(EintragDefaultAmbulanteErgaenzung.Schluessel, false);
                    SetWertProdukt(st_Beihilfe_erfassungsfeld, produkt);
                }
                // With more than one entry the user still has a real choice, so children that
                // start with the input-error text are downgraded from "Fehler" to "Hinweis". Other
                // children are left as they are.
                if (ambulantListe.Count > 1 && st_Beihilfe_erfassungsfeld.KindInfos != null)
                {
                    foreach (var kindInfo in st_Beihilfe_erfassungsfeld.KindInfos)
                    {
                        if (kindInfo.Schluessel == "Fehler" && kindInfo.AnzeigeText.StartsWith("Ihre Eingabe in diesem Feld"))
                            kindInfo.Schluessel = "Hinweis";
                    }
                }
            }

            BT_ErfassungsfeldInfo<string> efiErgaenzungTarifBeihilfe = BT_KrankenEfiFactory.ErgaenzungBeihilfeEfi;

            // Unlike the other lists, the supplementary list also looks at the whole person list
            // and the pre-cutoff civil-service flag, besides the product.
            var ergaenzungsListe = BT_BeihilfeErgaenzungsInfo.Liste(beihilfeBeruf, person, produkt, PersonenListe.ToList(), GetVerbeamtungVorStichtagFuerBeihilfe(beihilfeBeruf), einkommensgrenze).ToList();
            if (ergaenzungsListe.Any())
            {
                efiErgaenzungTarifBeihilfe.AuswahlListe = ergaenzungsListe.ToList();
                BT_AuswahlEintrag<string> eintragDefaultErgaenzung = ergaenzungsListe.FirstOrDefault();
                if (eintragDefaultErgaenzung != null)
                    efiErgaenzungTarifBeihilfe.StandardWert = eintragDefaultErgaenzung.Schluessel;
            }
            else
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Fehler in AddBeihilfeversicherungsErfassungsfelder: Liste für Ergänzungstarif leer."));
            }

            efiErgaenzungTarifBeihilfe.AddTo(gruppe, produkt, GetWertProduktObj, efiErgaenzungTarifBeihilfe.StandardWert, SetWertProduktObj, false);

            // falls Liste vorhanden und noch kein Std-Wert in EFI hinterlegt, füllen Listen-Wert als Standard-Wert der EFI-Komponente hinterlegen
            if (ergaenzungsListe.Count > 0 &&
                efiErgaenzungTarifBeihilfe.StandardWert == null)
            {
                // Same fallback as for the stationary field: the first entry fills default, value
                // and product, and input-error children are downgraded to hints when several
                // entries exist.
                BT_AuswahlEintrag<string> EintragDefaultErgaenzung = ergaenzungsListe.FirstOrDefault();
                if (EintragDefaultErgaenzung != null)
                {
                    efiErgaenzungTarifBeihilfe.SetStandardWert(EintragDefaultErgaenzung.Schluessel);
                    efiErgaenzungTarifBeihilfe.SetWert(EintragDefaultErgaenzung.Schluessel, false);
                    SetWertProdukt(efiErgaenzungTarifBeihilfe, produkt);
                }
                if (ergaenzungsListe.Count > 1 && efiErgaenzungTarifBeihilfe.KindInfos != null)
                {
                    foreach (var kindInfo in efiErgaenzungTarifBeihilfe.KindInfos)
                    {
                        if (kindInfo.Schluessel == "Fehler" && kindInfo.AnzeigeText.StartsWith("Ihre Eingabe in diesem Feld"))
                            kindInfo.Schluessel = "Hinweis";
                    }
                }
            }

            BT_ErfassungsfeldInfo<string> zahnTarifBeihilfe = BT_KrankenEfiFactory.ZahnersatzErgaenzungEfi;
            // Key and label of the factory field are replaced so the dental field is stored and
            // shown under its Beihilfe-specific name.
            zahnTarifBeihilfe.Schluessel = "ZahnTarifBeihilfe";
            zahnTarifBeihilfe.AnzeigeText = "Zahnersatz- und Ambulante Ergänzung";

            // The choice list comes from the Beihilfe dental entries for this product, and its
            // first entry's key becomes the default.
            zahnTarifBeihilfe.AuswahlListe = BT_InfoTarifBasis<BT_ZahnInfo>.AuswahlListe(produkt,  BT_ZahnInfo.ListeBeihilfe()).ToList();
            if (zahnTarifBeihilfe.AuswahlListe.Count > 0)
            {
                BT_AuswahlEintrag<string> eintragDefaultZahnErgaenzung = zahnTarifBeihilfe.AuswahlListe.FirstOrDefault();
                if (eintragDefaultZahnErgaenzung != null)
                {
                    zahnTarifBeihilfe.StandardWert = eintragDefaultZahnErgaenzung.Schluessel;

                }
            }
            // The check is told whether either Beihilfe dental tariff is already set for this
            // person. If dental is allowed, the field only gets RechnenBeiWeiter; otherwise it is
            // hidden and its tariffs are cleared.
            if (BT_BeihilfeTarife.ZahntarifeBeihilfeErlaubt(person, produkt,
                GetTarifGesetztFuerPerson(KV_TARIFE.Zahntarife_Beihilfe, person) || GetTarifGesetztFuerPerson(KV_TARIFE.Zahntarif_Beihilfe_Kinder_bis_100_Euro_00_Eigenanteil, person),
                out var zahntarifPlausMeldungen))
            {
                zahnTarifBeihilfe.Kennzeichen = BT_Kennzeichen.RechnenBeiWeiter;
            }
            else
            {
                if (zahntarifPlausMeldungen != null && zahntarifPlausMeldungen.Count > 0)
                {
                    // Only the first plausibility message is attached to the field, even when the
                    // check returns several.
                    zahnTarifBeihilfe.AddMeldung(zahntarifPlausMeldungen.FirstOrDefault());
                }

                // The product is filled with the "Kein" dental choice, and the default below is
                // set to the same entry, so value and product agree.
                BT_InfoTarifBasis<BT_ZahnInfo>.FuelleBipro("Kein", produkt,
                                                           BT_ZahnInfo.Alle());

                zahnTarifBeihilfe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

                // Sobald wir von ambulanter/stationärer Beihilfe kein Häkchen locker bekommen, hängt auch das Häkchen
                // für Zahn an EFI-Keys, die visible nur von doitAmbulant oder doitStationär abhängen. Damit wird das Zahnhäkchen
                // bei ausgeschaltetem ambulant/stationär-Code auf visible gesetzt statt invisible. Wir sorgen deswegen hier dafür, dass der
                // Zahntarif-Beihilfe direkt gelöscht wird.
                produkt.SetzeOderLoescheTarif(KV_TARIFE.Zahntarife_Beihilfe, false);
                produkt.SetzeOderLoescheTarif(KV_TARIFE.Zahntarif_Beihilfe_Kinder_bis_100_Euro_00_Eigenanteil, false);

                zahnTarifBeihilfe.StandardWert = BT_ZahnInfo.Kein.Schluessel;
            }
            // Outside AngebotPlus the field is shown reduced to one line in the advice view.
            if (!TAA.IstAngebotPlus())
            {
                zahnTarifBeihilfe.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
            }

            // Wenn ein Produkt vorher einen Zahntarif muss es einen stationären Tarif gehabt haben
            // (da dieser im Zusammenhang mit dem Zahntarif angeboten wird). Dieser ist nach dem Umbau
            // aber nicht mehr in LocalProduct und wird entsprechend beim SaveProducts wieder angelegt, was zu einem
            // inkonsistenten Produktschnittstellenobjekt führt. Daher wird der stationäre Tarif hier gelöscht, um zu verhindern
            // dass der Tarif in ClearAll oder SaveProducts angelegt wird.
            if (produkt.HatZEP80() || produkt.HatPEG())
            {
                // BT_St is removed only when the product has BET together with ZEP80 or PEG.
                if (produkt.HatBET())
                    produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_St, false);
            }
            zahnTarifBeihilfe.AddTo(gruppe, produkt, GetWertProduktObj, zahnTarifBeihilfe.StandardWert, SetWertProduktObj, false);
            // The same removal runs again after the dental field is added, so BT_St is also
            // cleared if the product state after AddTo again shows BET together with ZEP80 or PEG.
            if (produkt.HatZEP80() || produkt.HatPEG())
            {
                if (produkt.HatBET())
                    produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_St, false);
            }

            #region EFI anlegen für Wahlleistung Krankenhaustagegeld ZALRORIX/Beihilfe TV-Nr. 51404
            BT_ErfassungsfeldInfo<Boolean?> efiKhtTvN51404_ZALRORIX_Beihilfe = BT_KrankenEfiFactory.KrankenhausTagegeldEfi;
            // The default for hospital daily allowance is true only in the ten listed states;
            // every other state, and a null state, defaults to false.
            switch (st_Bl)
            {
                case BT_ST_Bundesland.BadenWuerttemberg_BW:
                case BT_ST_Bundesland.Bayern_BY:
                case BT_ST_Bundesland.Brandenburg_BB:
                case BT_ST_Bundesland.HamburgerSenat:
                case BT_ST_Bundesland.MecklenburgVorpommern_MV:
                case BT_ST_Bundesland.Niedersachsen_NDS:
                case BT_ST_Bundesland.NordrheinWestfalen_NW:
                case BT_ST_Bundesland.Saarland_SL:
                case BT_ST_Bundesland.SchleswigHolstein_SH:
                case BT_ST_Bundesland.Thueringen_TH:
                    efiKhtTvN51404_ZALRORIX_Beihilfe.StandardWert = true;
                    break;

                default:
                    efiKhtTvN51404_ZALRORIX_Beihilfe.StandardWert = false;
                    break;

            }

            if (person.Geburtsdatum_DateTime == null)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Fehler in AddBeihilfeversicherungsErfassungsfelder: Geburtsdatum der Person ist nicht belegt."));
            }
            // The entry age is checked against the KHT_SEK_Wahlarzt_ZALRORIX_Beihilfe tariff, and
            // HinweisTarifNichtVersbarAlter is used as the message text.
            PruefeEintrittsalter(efiKhtTvN51404_ZALRORIX_Beihilfe, produkt, KV_TARIFE.KHT_SEK_Wahlarzt_ZALRORIX_Beihilfe, BT_KrankenBasisResources.HinweisTarifNichtVersbarAlter);

            efiKhtTvN51404_ZALRORIX_Beihilfe.AddTo(gruppe, produkt, GetWertProduktObj, efiKhtTvN51404_ZALRORIX_Beihilfe.StandardWert, SetWertProduktObj, false);
            #endregion

            #region EFI anlegen für Krankenhaustagegeld als Pauschalen pro Tag TV-Nr. 51408
            // The daily rate field exists only when the product already contains KHT.
            if (produkt.HatKHT())
            {
                // The age is taken on the product's begin date, falling back to the policyholder
                // product's begin and then to the first of next month. A person aged 20 on that
                // date still gets the child and youth maximum below; from 21 on the adult maximum
                // applies.
                int kindAlter = ((DateTime)person.Geburtsdatum_DateTime).Lebensalter(produkt.Beginn_DateTime ?? produktVt?.Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster());

                var efiKhtTvN51408_ZALRORIX_Beihilfe = BT_KrankenEfiFactory.KrankenhausTagessatzEfi(kindAlter);

                efiKhtTvN51408_ZALRORIX_Beihilfe.Max = kindAlter >= 21 ? BT_KrankenBegrenzungen.MaxTagessatzKHT : BT_KrankenBegrenzungen.MaxTagessatzKHTKinderJugendliche;
                // The error texts are formatted from the limits set just before them, so changing
                // Max or Min without formatting again would show an outdated number.
                efiKhtTvN51408_ZALRORIX_Beihilfe.MaxFehlerText = string.Format(BT_KrankenBasisResources.FehlerMaxTagessatz, efiKhtTvN51408_ZALRORIX_Beihilfe.Max);
                efiKhtTvN51408_ZALRORIX_Beihilfe.Min = BT_KrankenBegrenzungen.MinTagessatzKHT;
                efiKhtTvN51408_ZALRORIX_Beihilfe.MinFehlerText = string.Format(BT_KrankenBasisResources.FehlerMinTagessatz, efiKhtTvN51408_ZALRORIX_Beihilfe.Min);

                // Default daily rate by state: 25 for MV, NW, SH and TH; 40 for BB and SL; 15 for
                // BW, BY, the Hamburg senate and NDS; 25 for every other state and for a null
                // state.
                switch (st_Bl)
                {
                    case BT_ST_Bundesland.MecklenburgVorpommern_MV:
                    case BT_ST_Bundesland.NordrheinWestfalen_NW:
                    case BT_ST_Bundesland.SchleswigHolstein_SH:
                    case BT_ST_Bundesland.Thueringen_TH:
                        efiKhtTvN51408_ZALRORIX_Beihilfe.StandardWert = 25;
                        break;
                    case BT_ST_Bundesland.Brandenburg_BB:
                    case BT_ST_Bundesland.Saarland_SL:
                        efiKhtTvN51408_ZALRORIX_Beihilfe.StandardWert = 40;
                        break;
                    case BT_ST_Bundesland.BadenWuerttemberg_BW:
                    case BT_ST_Bundesland.Bayern_BY:
                    case BT_ST_Bundesland.HamburgerSenat:
                    case BT_ST_Bundesland.Niedersachsen_NDS:
                        efiKhtTvN51408_ZALRORIX_Beihilfe.StandardWert = 15;
                        break;
                    default:
                        efiKhtTvN51408_ZALRORIX_Beihilfe.StandardWert = 25;
                        break;
                }
                efiKhtTvN51408_ZALRORIX_Beihilfe.UpdateNoetig = true;
                // The rate is checked against the KHT_SEK_Wahlarzt_ZALRORIX_Beihilfe tariff, and only
                // the first message is shown.
                var eMSE = MeldungenTagegeldSatz(produkt, new List<string>() { KV_TARIFE.KHT_SEK_Wahlarzt_ZALRORIX_Beihilfe.ToString() });
                if (eMSE != null && eMSE.Count > 0)
                {
                    efiKhtTvN51408_ZALRORIX_Beihilfe.AddMeldung(eMSE.FirstOrDefault());
                }
                efiKhtTvN51408_ZALRORIX_Beihilfe.AddTo(gruppe, produkt, GetWertProduktObj, efiKhtTvN51408_ZALRORIX_Beihilfe.StandardWert, SetWertProduktObj, false);
            }
            #endregion

            BT_ErfassungsfeldInfo<string> efiNeuePflegevers = BT_KrankenEfiFactory.PflegepflichtversicherungEfi;
            efiNeuePflegevers.Schluessel = "BeihilfePflegePflichtVersicherungAuswahl";
            efiNeuePflegevers.AnzeigeText = "Pflegepflichtversicherung PVB";
            // Any partner relationship of type child, foster child or stepchild switches the care
            // field to the child list with contribution-free as default. All other persons,
            // including those with no relationships, get the full-contribution list.
            if (person.Partnerbeziehung != null
                && person.Partnerbeziehung.Any(
                    beziehung => beziehung.Art == BT_EnumPartnerbeziehungBasis.Kind_03
                               || beziehung.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05
                               || beziehung.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04))
            {
                efiNeuePflegevers.AuswahlListe = BT_BeihilfePflegePflichtInfo.ListeKind().ToList();
                // The default here is the entry's Text, not a key as in the tariff fields above.
                efiNeuePflegevers.StandardWert = BT_BeihilfePflegePflichtInfo.BeitragsfreiKind.Text;
            }
            else
            {
                efiNeuePflegevers.AuswahlListe = BT_BeihilfePflegePflichtInfo.Liste().ToList();
                efiNeuePflegevers.StandardWert = BT_BeihilfePflegePflichtInfo.VollerBeitrag.Text;
            }

            // The comparison below always gets a date, because a missing product begin is replaced
            // by the first of next month.
            DateTime? versBeginn = produkt.Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster();

            if (produkt.Beginn_DateTime == null)
                versBeginn = BT_AllgemeineFunktionen.NaechsterMonatsErster();

            // A begin before the earliest care start date disables the field: it shows a hint,
            // defaults to no cover, is hidden and optional, and BT_PVB is removed from the
            // product.
            if (versBeginn < BT_KrankenBegrenzungen.MinVersicherungsBeginnPflege)
            {
                efiNeuePflegevers.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null,
                    string.Format(BT_KrankenBasisResources.FehlerVersicherungsbeginnTarifErstAb, KV_TARIFE.BT_PVB.ToString(), BT_KrankenBegrenzungen.MinVersicherungsBeginnPflege.ToShortDateString())));
                efiNeuePflegevers.StandardWert = BT_PflegePflichtInfo.KeineAbsicherung.Text;
                efiNeuePflegevers.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_PVB.ToString(), false);
                efiNeuePflegevers.UpdateNoetig = true;
                efiNeuePflegevers.PflichtFeld = false;
            }
            efiNeuePflegevers.AddTo(gruppe, produkt, GetWertProduktObj, efiNeuePflegevers.StandardWert, SetWertProduktObj, false);
            // After AddTo the value is forced to no cover as well, so a value already stored in
            // the product cannot reenable care for an early begin date.
            if (versBeginn < BT_KrankenBegrenzungen.MinVersicherungsBeginnPflege)
            {
                efiNeuePflegevers.SetWert(BT_PflegePflichtInfo.KeineAbsicherung.Text, false);
            }
            // The BET fields are added here, between the compulsory care field and the
            // care-insurance flag, which sets their position in the group.
            AddBETErfassungsfelder(gruppe, produkt, null, true);

            BT_ErfassungsfeldInfo<Boolean?> efiPflege = BT_KrankenEfiFactory.PflegeVersicherungAbschliessenJN;
            // Clearing all flags first means the field carries only NurAnzeige, Unsichtbar and,
            // outside AngebotPlus, BeratungAufZeileReduzieren.
            efiPflege.Kennzeichen = null;
            efiPflege.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            efiPflege.StandardWert = false;

            // The care wish for this product is set to false before the field is added, and the
            // hidden field's default is also false.
            PflegeabsicherungGewuenschtFuerProdukt(produkt.ID, false);

            efiPflege.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_PVT, false);
            efiPflege.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "Bitte führen Sie die Berechnung einer Pflegeversicherung im  Profirechner-Zusatz bzw. im Pflegerechner aus"));
            if (!TAA.IstAngebotPlus())
            {
                efiPflege.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
            }
            // The care tariffs PVN, PVG, PVA and Plus are removed from the product, and their
            // per-person entries are removed from the technical data, so none of them stays set
            // for this person.
            produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_PVN, false);
            produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_PVG, false);
            produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_PVA, false);
            produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_Plus, false);
            TechnischeDaten.LoescheEintrag(GetSchluesselTarifGesetztFuerPerson(KV_TARIFE.BT_PVN.ToString(), person.PartnerID));
            TechnischeDaten.LoescheEintrag(GetSchluesselTarifGesetztFuerPerson(KV_TARIFE.BT_PVG.ToString(), person.PartnerID));
            TechnischeDaten.LoescheEintrag(GetSchluesselTarifGesetztFuerPerson(KV_TARIFE.BT_PVA.ToString(), person.PartnerID));
            TechnischeDaten.LoescheEintrag(GetSchluesselTarifGesetztFuerPerson(KV_TARIFE.BT_Plus.ToString(), person.PartnerID));

            efiPflege.AddTo(gruppe, produkt, GetWertProduktObj, efiPflege.StandardWert, SetWertProduktObj, false);
            // The wish was set to false above, so care fields are added only if it reads true
            // again after AddTo, and then only in AngebotPlus; otherwise the care tariffs and
            // entries are cleared once more.
            if (PflegeabsicherungGewuenschtFuerProdukt(produkt.ID))
            {
                if (TAA.IstAngebotPlus())
                {
                    AddPflegeVersicherungEfis(gruppe, produkt, null, person, PflegeDaten);
                }
            }
            else
            {
                produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_PVN, false);
                produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_PVG, false);
                produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_PVA, false);
                produkt.SetzeOderLoescheTarif(KV_TARIFE.BT_Plus, false);
                TechnischeDaten.LoescheEintrag(GetSchluesselTarifGesetztFuerPerson(KV_TARIFE.BT_PVN.ToString(), person.PartnerID));
                TechnischeDaten.LoescheEintrag(GetSchluesselTarifGesetztFuerPerson(KV_TARIFE.BT_PVG.ToString(), person.PartnerID));
                TechnischeDaten.LoescheEintrag(GetSchluesselTarifGesetztFuerPerson(KV_TARIFE.BT_PVA.ToString(), person.PartnerID));
                TechnischeDaten.LoescheEintrag(GetSchluesselTarifGesetztFuerPerson(KV_TARIFE.BT_Plus.ToString(), person.PartnerID));
            }

            // Last step: the per-person flag is set to false for this person after all fields have
            // been built.
            WarSchonAufProduktFuerPerson(person.PartnerID, false);

        }
    }
}
