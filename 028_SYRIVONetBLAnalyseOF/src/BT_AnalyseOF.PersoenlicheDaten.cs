using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
#if AVerbund    // VB.NET-Projekt kann nicht eingebunden werden
#endif
using SYRIVO.Net.BL.CytaVio;

namespace SYRIVO.Net.BL.AnalyseOF
{
    /// <summary>
    /// Implementierung zuständig für WPF-and-later-Oberfläche
    /// </summary>
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        private BT_ErfassungsfeldInfo GetGruppeKind(BT_Person kind, int? kindNummer)
        {
            BT_ErfassungsfeldInfo efiGruppeKind = new BT_ErfassungsfeldInfo { Schluessel = "GrpKind" + kindNummer, AnzeigeText = GetAnzeigenameDerPerson(kind, "Kind " + (kindNummer + 1)) };
            if (kindNummer == null)
                BT_AnalyseEfiFactory.WeitereEingabeKind.AddTo(efiGruppeKind, null, GetWertPersoenlicheDaten);
            else
            {
                // neues Kind
                efiGruppeKind.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);

                BT_AnalyseEfiFactory.Vorname.AddTo(efiGruppeKind, kind, GetWertPersoenlicheDaten);
                BT_AnalyseEfiFactory.Nachname.AddTo(efiGruppeKind, kind, GetWertPersoenlicheDaten);
                BT_AnalyseEfiFactory.Geschlecht().AddTo(efiGruppeKind, kind, GetWertPersoenlicheDaten);
                BT_ErfassungsfeldInfo<DateTime?> gebDat = BT_AnalyseEfiFactory.GebDat(BT_PersonArt.Kind);
                gebDat.PflichtFeld = true;
                gebDat.Max = DateTime.Today.Date;
                gebDat.AddTo(efiGruppeKind, kind, GetWertPersoenlicheDaten);
                BT_AnalyseEfiFactory.Beruf(kind).AddTo(efiGruppeKind, kind, GetWertPersoenlicheDaten);

                AddZuordnungKind(kind, efiGruppeKind);

                BT_ErfassungsfeldFabrik.InfoString("AnalysePartnerDatenNotiz", "Notiz").AddTo(efiGruppeKind, kind, GetWertPersoenlicheDaten);

                if (AnzahlKinder < 9 && (kindNummer + 1 == AnzahlKinder || kind == null))
                    BT_AnalyseEfiFactory.WeitereEingabe("Weitere Kinder?").AddTo(efiGruppeKind, kind, GetWertPersoenlicheDaten);
            }

            return efiGruppeKind;
        }

        private void AddZuordnungKind(BT_Person kind, BT_ErfassungsfeldInfo efiGruppeKind)
        {
            BT_ErfassungsfeldInfo<string> zuordnungSteuer = BT_AnalyseEfiFactory.ZuordnungSteuer;
            zuordnungSteuer.AddTo(efiGruppeKind, kind, GetWertPersonObj);

            BT_ErfassungsfeldInfo<string> zuordnungRiester = BT_AnalyseEfiFactory.ZuordnungRiester;
            zuordnungRiester.AddTo(efiGruppeKind, kind, GetWertPersonObj);
            if (zuordnungSteuer.Wert != BT_KundePartnerInfo.Kunde.Schluessel && zuordnungSteuer.Wert != BT_KundePartnerInfo.Partner.Schluessel)
            {
                BT_KundePartnerInfo.FuelleBipro(null, kind, Kunde, EhegatteBzwLebenspartner, Daten, analyseSteuer: null, analyseRiester: true);
                zuordnungRiester.AddKennzeichen(BT_Kennzeichen.Bedingung);
            }

            BT_BedingungGenerator bedingungKind = BT_BedingungFabrik.AddKennzeichen(zuordnungSteuer.Schluessel, BT_Vergleich.Gleich, BT_KundePartnerInfo.KeinKindergeld.Schluessel, zuordnungRiester.Schluessel, BT_Kennzeichen.Bedingung);
            efiGruppeKind.AddBedingung(bedingungKind);
        }

        private object GetWertPersoenlicheDaten(BT_ErfassungsfeldInfo efi, object personObj)
        {
            BT_Person person = personObj as BT_Person;
            var kundePerson = KundeAlsPerson;
            switch (efi.Schluessel)
            {
                case "Bundesland":
                    return person?.GetBundeslandWohnort().ToString();

                case "WohnenMieteEigentum":
                case "WohnenTyp":
                case "WohnenFlaeche":
                    return person != null && person == kundePerson ? GetWertBesitzWohnen(efi) : null;

                case "AnalysePartnerDatenNotiz":
                    // keine Notiz beim Kunden und Partner
                    if (person != null && person != KundeAlsPerson && person != EhegatteBzwLebenspartner)
                    {
                        if (person.GetAnalysePartnerDaten() == null)
                            person.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());

                        return person.GetAnalysePartnerDaten().Notiz;
                    }
                    else
                        return null;

                case "WeitereEingabe":     // Speziallfall: Button an der Kundenebene, Geht auf Partnerebene und Kindebene 
                    return false;
                case "WeitereEingabePartner":
                    if (EhegatteBzwLebenspartner != null)
                        return true;
                    return false;
                case "WeitereEingabeKind":
                    if (AnzahlKinder == 0)
                        return false;
                    return true;
                default:
                    return person != null ? GetWertPersonObj(efi, person) : null;
            }
        }

        private object GetWertBesitzWohnen(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null)
                return null;

            string key = efi.Schluessel;
            switch (key)
            {
                case "WohnenMieteEigentum":
                    BT_MieteEigentumInfo meinfo = BT_MieteEigentumInfo.Create(Analyse);
                    return meinfo == null ? null : meinfo.Schluessel;

                case "WohnenTyp":
                    BT_ImmoblienTypInfo geInfo = BT_ImmoblienTypInfo.Create(Analyse);
                    return geInfo == null ? null : geInfo.Schluessel;

                case "WohnenGebaeudeWertTyp":
                    BT_GebaeudeWertInfo gv = BT_GebaeudeWertInfo.Create(Analyse);
                    return gv == null ? null : gv.Schluessel;

                case "WohnenGebaeudeWert":
                    return Wohnsituation?.Wert;

                case "WohnenFlaeche":
                    return Wohnsituation?.Wohnflaeche;

                case "WohnenOeltankJN":
                    return Wohnsituation?.OeltankVorhanden;

                case "WohnenOeltankLiter":
                    return Wohnsituation?.FassungsvermoegenOeltank;

                case "WohnenNeubauGeplantJN":
                    return Analyse?.GetGeplanterNeubau() != null;

                case "WohnenNeubauGeplantJahr":
                    return Analyse?.GetGeplanterNeubau()?.Baujahr;

                case "WohnenNeubauGeplantSumme":
                    return Analyse?.GetGeplanterNeubau()?.Bausumme;

                case "WohnenBaujahr":
                    return Wohnsituation?.Baujahr;

                default:
                    return null;
            }
        }

        private object GetWertBeratungseinstellung(BT_ErfassungsfeldInfo efi)
        {
            if (AnalyseDaten == null)
                return null;

            switch (efi.Schluessel)
            {
                case "SituationRundumSchutzMobil":
                    return AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.RundumSchutzMobil);

                case "SituationExistenzsicherheit":
                    return AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit);

                case "SituationSchutzHabUndGut":
                    return AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.HabUndGut);

                case "SituationZukunftssicherheit":
                    return AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Zukunftssicherheit);

                case "SituationEinzelanalyse":
                    return AnalyseDaten.Beratungsthema;

                default:
                    return null;
            }
        }

        private object GetWertBesitzSonstiges(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null)
                return null;

            string key = efi.Schluessel;
            switch (key)
            {
                case "BesitzImmobilieJN":
                    var analyseImmobilien = Analyse;
                    return analyseImmobilien != null ? analyseImmobilien.AnzahlVermieteteImmobilien() > 0 : (bool?)null;

                case "BesitzAutoJN":
                    return AnalyseDaten?.Eigentum?.KfzVorhanden;

                case "BesitzOldtimerJN":
                    return AnalyseDaten?.Eigentum?.OldtimerVorhanden;

                case "BesitzMotorradJN":
                    return AnalyseDaten?.Eigentum?.MotorradVorhanden;

                case "BesitzMopedJN":
                    return AnalyseDaten?.Eigentum?.MopedVorhanden;

                case "BesitzPferdJN":
                    return AnalyseDaten?.Eigentum?.PferdeVorhanden;

                case "BesitzHundJN":
                    return AnalyseDaten?.Eigentum?.HundeVorhanden;

                case "BesitzSportbootJN":
                    var analyse = AnalyseDaten;
                    if (analyse?.Eigentum == null)
                        return null;
                    else if (analyse.Eigentum.SegelbooteVorhanden == true || analyse.Eigentum.MotorbooteVorhanden == true)
                        return true;
                    else if (analyse.Eigentum.SegelbooteVorhanden == false || analyse.Eigentum.MotorbooteVorhanden == false)
                        return false;
                    else
                        return null;

                case "HobbyJagdJN":
                    return AnalyseDaten?.Freizeit?.Jagd;

                case "HobbySonstigesJN":
                    return AnalyseDaten?.Freizeit?.Hobby.Any();
                case "HobbySonstigesText":
                    if(efi is BT_ErfassungsfeldInfo<string> textefi)
                        textefi.SetMaxLaenge("Bezeichnung", typeof(BT_Hobby));
                    return AnalyseDaten?.GetHobbyText(false);

                default:
                    return null;
            }
        }

        private object GetWertVermieteteImmobilie(BT_ErfassungsfeldInfo efi, object vermieteteImmobilieObject)
        {
            BT_Immobilie immobilie = vermieteteImmobilieObject as BT_Immobilie;
            if (vermieteteImmobilieObject != null && immobilie == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertBesitzSonstigesObj benötigt BT_Immobilie"));
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "getWertBesitzSonstigesObj benötigt BT_Immobilie");
                throw ex;
            }

            if (efi.Schluessel.StartsWith("BesitzImmobilieTyp"))
            {
                BT_ImmoblienTypInfo info = BT_ImmoblienTypInfo.Create(immobilie?.Immobilientyp);
                return info == null ? null : info.Schluessel;
            }
            else
                return null;
        }

        #region Schreiben

        public void SetTabPersoenlicheDaten(BT_ErfassungsfeldInfo expander)
        {
            foreach (BT_ErfassungsfeldInfo efi in expander.KindInfos)
            {
                string key = efi.Schluessel;
                if(key == "GrpPerson")
                    SetPersoenlicheDaten(efi);
                else if (efi.Schluessel.StartsWith("GrpKind"))
                    SetPersoenlicheDaten(efi);
                else
                    SetBeratungseinstellung(efi);
            }
        }

        private void SetPersoenlicheDaten(BT_ErfassungsfeldInfo efiPersonenGruppe)
        {
            foreach (BT_ErfassungsfeldInfo efi in efiPersonenGruppe.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    case "GrpKunde":
                        SetWertPersonDaten(efi, KundeAlsPerson);
                        break;
                    case "GrpPartner":
                        SetWertPersonDaten(efi, EhegatteBzwLebenspartner);
                        break;
                    default:
                        if (efi.Schluessel.StartsWith("GrpKind"))
                        {
                            string kindNummer = efi.Schluessel.Substring("GrpKind".Length);
                            int index = 0;
                            BT_Person kind = null;
                            if (int.TryParse(kindNummer, out index))
                            {
                                BT_Partner kunde = Kunde;
                                if (Daten.GetKinder(kunde.PartnerID).Count == 0)
                                { // Fall, dass in Vers. mit mehreren Kindern noch kein Kind angelegt wurde (wird automatisch erzeugt, wenn Kind erfasst wird)
                                    SetKinder(1, kunde);
                                }

                                kind = Daten.GetKinder(kunde.PartnerID).ElementAtOrDefault(index) as BT_Person;
                                if (kind == null)
                                    break;
                            }

                            SetWertPersonDaten(efi, kind);
                        }
                        else
                            SetBeratungseinstellung(efi);      // efiGruppe Erfassungstyp ist nicht Kind, Partner etc., sondern "BeratungsThema" mit mehreren Teilbereichen im äußeren Node 

                        break;
                }
            }
        }

        private void SetBeratungseinstellung(BT_ErfassungsfeldInfo efiGruppe)
        {
            if (AnalyseDaten == null)
                AnalyseDaten = new BT_AnalyseDaten();

            switch (efiGruppe.Schluessel)
            {
                case "SituationRundumSchutzMobil":
                    AnalyseDaten.SetTeilanalyseErfassung(BT_ST_TeilanalyseArt.RundumSchutzMobil, efiGruppe.WertBool());
                    break;
                case "SituationExistenzsicherheit":
                    AnalyseDaten.SetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit, efiGruppe.WertBool());
                    break;
                case "SituationSchutzHabUndGut":
                    AnalyseDaten.SetTeilanalyseErfassung(BT_ST_TeilanalyseArt.HabUndGut, efiGruppe.WertBool());
                    break;
                case "SituationZukunftssicherheit":
                    AnalyseDaten.SetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Zukunftssicherheit, efiGruppe.WertBool());
                    break;
                case "SituationEinzelanalyse":
                    AnalyseDaten.Beratungsthema = efiGruppe.WertText();
                    break;
            }
        }
        private void SetWertPersonDaten(BT_ErfassungsfeldInfo efiGruppe, BT_Person person)
        {
            if (efiGruppe.IstDatenLoeschen())
            {
                KundeAlsPerson.Partnerbeziehung.RemoveAll(x => x.PartnerID == person.PartnerID);
                if (EhegatteBzwLebenspartner != null)
                    EhegatteBzwLebenspartner.Partnerbeziehung.RemoveAll(x => x.PartnerID == person.PartnerID);
                PartnerListe.RemoveAll(x => x.PartnerID == person.PartnerID);
            }

            foreach (BT_ErfassungsfeldInfo efi in efiGruppe.KindInfos)
                SetWertPerson(efi, person);
        }
        #endregion


        #region Lesen
        private void CreateEfiPersoenlicheDaten(BT_ErfassungsfeldInfo efiGruppe, BT_Person person, BT_PersonArt? personArt, bool pflichtfeld)
        {
            BT_ErfassungsfeldInfo<string> efiVorname = BT_AnalyseEfiFactory.Vorname;
            efiVorname.PflichtFeld = pflichtfeld;
            efiVorname.AddTo(efiGruppe, person, GetWertPersoenlicheDaten);

            BT_ErfassungsfeldInfo<string> efiNachname = BT_AnalyseEfiFactory.Nachname;
            efiNachname.PflichtFeld = pflichtfeld;
            efiNachname.AddTo(efiGruppe, person, GetWertPersoenlicheDaten);

            BT_AnalyseEfiFactory.Geschlecht(pflichtfeld).AddTo(efiGruppe, person, GetWertPersoenlicheDaten);

            if (person != KundeAlsPerson && person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamter_03)
                pflichtfeld = true;
            BT_ErfassungsfeldInfo<DateTime?> gebdat = BT_AnalyseEfiFactory.GebDat(personArt);
            gebdat.PflichtFeld = pflichtfeld;
            gebdat.AddTo(efiGruppe, person, GetWertPersoenlicheDaten);
        }

        #endregion
    }
}
