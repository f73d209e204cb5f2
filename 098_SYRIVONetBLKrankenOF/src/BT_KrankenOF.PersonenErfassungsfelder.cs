/*
 * Carries entry-field values from the dialog tree onto the person objects of a health-insurance
 * application, and supplies entry-field descriptions back to the dialog.
 * SetPersonenErfassungsfelder walks a tree of BT_ErfassungsfeldInfo groups. For each group it
 * picks the policyholder, partner, minor applicant or a child, and hands the fields to
 * SetWertPerson or SetWertPersonObj. It creates a partner or child on the fly when a birth-date
 * field has a value but that person does not exist yet. GetVersicherungsbeginnEfi builds the
 * start-date field with its date limits and error texts, and GetAngebotErfassungsfelder wraps the
 * result of the virtual GetGesamtvertragErfassungsfelder hook in a list.
 */
namespace SYRIVO.Net.BL.KrankenOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Resources;
    using System.Xml.Serialization;

    using SYRIVO.Net.BL.AnalyseOF;
    using SYRIVO.Net.BL.AntragKrankenOF;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Druckausgabesteuerung;
    using SYRIVO.Net.BL.Kranken;
    using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
    using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;


    /// <summary>
    /// Spezielle Businesslogik zur Steuerung der OF fuer Kranken-Antraege.
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region GUI (Input/Output)

        /// <summary>
        /// Uebertraegt die Werte der Erfassungsfelder auf die Dialogklasse.
        /// </summary>
        /// <param name="_liste"> Uebergabeparameter </param>
        public virtual void SetPersonenErfassungsfelder(List<BT_ErfassungsfeldInfo> _liste)
        {
            // The three persons are read once up front. Only partner is refreshed later, when a
            // partner birth date creates one, so entries handled before that point still see the
            // value read here.
            BT_Person kunde = getKunde();
            BT_Person partner = getPartner();
            BT_Person minderj = getMinderjAnwaerter();

            // When a top-level Krankenversicherung node exists, only its children are processed
            // and every other top-level entry is ignored; otherwise the list itself is treated as
            // the set of groups. If several entries share that key, FirstOrDefault takes the
            // first.
            var krankenversicherung = _liste.FirstOrDefault(e => e.Schluessel == "Krankenversicherung");
            foreach (BT_ErfassungsfeldInfo gruppe in krankenversicherung == null ? _liste : krankenversicherung.KindInfos)
            {
                // Called for every group before the switch, including groups whose key matches no
                // case and are otherwise skipped.
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(gruppe);
                switch (gruppe.Schluessel)
                {
                    case "GruppeVN":
                    case "GruppeVNA":
                        // Every direct child of a VN group goes to the policyholder via
                        // SetWertPersonObj. Only the income-data and current-insurance subgroups
                        // also pass their own children through SetWertPerson, so deeper entries of
                        // other subgroups are not transferred by this branch.
                        foreach (BT_ErfassungsfeldInfo gruppeVNMit in gruppe.KindInfos)
                        {
                            SetWertPersonObj(gruppeVNMit, kunde);
                            switch (gruppeVNMit.Schluessel)
                            {
                                case "GruppeEinkommensdaten":
                                case "GruppeDerzeitigeKV":
                                    foreach (
                                        BT_ErfassungsfeldInfo gruppeVNMitUnter in
                                            gruppeVNMit.KindInfos)
                                    {
                                        SetWertPerson(gruppeVNMitUnter, kunde);
                                    }
                                    break;
                            }
                        }
                        break;

                    case "GruppeMinderjAnwaerter":
                        foreach (
                            BT_ErfassungsfeldInfo eachGruppeMinderjAnwaerterInfo in
                                gruppe.KindInfos)
                        {
                            // Same pattern as the VN groups, but for the minor applicant, and only
                            // GruppeDerzeitigeKV is descended into. An income-data subgroup here
                            // gets only the SetWertPersonObj call on itself.
                            SetWertPersonObj(eachGruppeMinderjAnwaerterInfo, minderj);
                            switch (eachGruppeMinderjAnwaerterInfo.Schluessel)
                            {
                                case "GruppeDerzeitigeKV":
                                    foreach (
                                        BT_ErfassungsfeldInfo gruppeDerzeitigeKV in
                                            eachGruppeMinderjAnwaerterInfo.KindInfos)
                                    {
                                        SetWertPerson(gruppeDerzeitigeKV, minderj);
                                    }
                                    break;
                            }
                        }
                        break;

                    case "GruppePartner":
                        foreach (BT_ErfassungsfeldInfo gruppePartnerInfo in gruppe.KindInfos)
                        {
                            // Mirrors the VN branch for the partner, using whatever partner value
                            // the method holds at this point in the loop.
                            SetWertPersonObj(gruppePartnerInfo, partner);
                            switch (gruppePartnerInfo.Schluessel)
                            {
                                case "GruppeEinkommensdaten":
                                case "GruppeDerzeitigeKV":
                                    foreach (
                                        BT_ErfassungsfeldInfo gruppeDerzeitigeKV in
                                            gruppePartnerInfo.KindInfos)
                                    {
                                        SetWertPerson(gruppeDerzeitigeKV, partner);
                                    }
                                    break;
                            }
                        }
                        break;

                    case "GruppeKinder":
                        // Entries of the children group are handed over as one list to
                        // SetWertFuerKind instead of being walked here.
                        SetWertFuerKind(gruppe.KindInfos);
                        break;

                    case "GruppeBedarfsanalyse":
                    case "GruppeTarif":
                    case "GruppeTarifA":

                        // Each entry first gets aktuellePerson chosen by its key, with any nested
                        // fields written to that person. The entry itself is then written to that
                        // person after the switch. Every case assigns aktuellePerson, which the
                        // compiler requires because the local has no initial value.
                        foreach (BT_ErfassungsfeldInfo eachGruppe in gruppe.KindInfos)
                        {
                            BT_Person aktuellePerson;

                            switch (eachGruppe.Schluessel)
                            {
                                case "GruppeTarifKunde":
                                case "GruppeDerzeitigeKV":
                                case "GruppeEinkommensdaten":

                                    aktuellePerson = kunde;

                                    // For the policyholder, a nested GruppePflegeversicherung
                                    // contributes only its BedarfBundesland field via
                                    // SetWertPersonObj, and that group is not itself passed to
                                    // SetWertPerson. Every other nested entry goes to
                                    // SetWertPerson.
                                    foreach (BT_ErfassungsfeldInfo eachKindEintrag in eachGruppe.KindInfos)
                                    {
                                        if (eachKindEintrag.Schluessel == "GruppePflegeversicherung")
                                        {
                                            foreach (BT_ErfassungsfeldInfo learningGruppePflegeInfosEintrag in eachKindEintrag.KindInfos)
                                            {
                                                if (learningGruppePflegeInfosEintrag.Schluessel == "BedarfBundesland")
                                                {
                                                    SetWertPersonObj(learningGruppePflegeInfosEintrag, aktuellePerson);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            SetWertPerson(eachKindEintrag, aktuellePerson);
                                        }
                                    }

                                    break;

                                case "GruppeTarifPartner":
                                case "GruppeTarifPartnerA":
                                    aktuellePerson = partner;
                                    // Unlike the policyholder branch, every nested entry is
                                    // scanned for a BedarfBundesland child and is afterwards also
                                    // passed to SetWertPerson, a GruppePflegeversicherung entry
                                    // included.
                                    foreach (BT_ErfassungsfeldInfo gruppePartnerKindInfoEintrag in eachGruppe.KindInfos)
                                    {
                                        foreach (
                                            BT_ErfassungsfeldInfo gruppePartnerPflegeversicherungInfoSubEintrag in
                                                gruppePartnerKindInfoEintrag.KindInfos)
                                        {
                                            if (gruppePartnerPflegeversicherungInfoSubEintrag.Schluessel == "BedarfBundesland")
                                            {
                                                SetWertPersonObj(gruppePartnerPflegeversicherungInfoSubEintrag, aktuellePerson);
                                            }
                                        }

                                        SetWertPerson(gruppePartnerKindInfoEintrag, aktuellePerson);
                                    }
                                    break;

                                // Only selects the policyholder; the value itself is written by
                                // the SetWertPersonObj call after the switch.
                                case "Geburtsdatum":
                                    aktuellePerson = kunde;
                                    break;

                                case "GeburtsdatumPartner":
                                case "GebDatPartner":
                                    aktuellePerson = partner;

                                    // A partner is created only when the birth-date field carries
                                    // a value. The local partner is refreshed, so this entry and
                                    // any later entries in the loop write to the new partner,
                                    // while entries processed earlier already used the old value.
                                    // With no value and no partner, aktuellePerson stays null for
                                    // the write after the switch.
                                    if (aktuellePerson == null && eachGruppe.HatWert())
                                    {
                                        ErzeugePartner();
                                        partner = getPartner();
                                        aktuellePerson = partner;
                                    }

                                    break;

                                case "GruppePflegeversicherung":
                                    aktuellePerson = kunde;

                                    // A stand-alone Pflegeversicherung group is bound to the
                                    // policyholder and contributes only BedarfBundesland; the
                                    // group entry itself is written after the switch.
                                    foreach (BT_ErfassungsfeldInfo gruppePflegeversicherungInfoEintrag in eachGruppe.KindInfos)
                                    {
                                        if (gruppePflegeversicherungInfoEintrag.Schluessel == "BedarfBundesland")
                                        {
                                            SetWertPersonObj(gruppePflegeversicherungInfoEintrag, aktuellePerson);
                                        }
                                    }
                                    break;

                                case "GruppeVN":
                                case "GruppeVNA":
                                    aktuellePerson = kunde;
                                    // Inside a tariff group, a VN subgroup is handled like the
                                    // top-level VN case: each entry goes to SetWertPersonObj, and
                                    // the two known subgroups are flattened one level into
                                    // SetWertPerson.
                                    foreach (BT_ErfassungsfeldInfo gruppeVNAIterationsEintrag in eachGruppe.KindInfos)
                                    {
                                        SetWertPersonObj(gruppeVNAIterationsEintrag, aktuellePerson);

                                        switch (gruppeVNAIterationsEintrag.Schluessel)
                                        {
                                            case "GruppeEinkommensdaten":
                                            {
                                                foreach (BT_ErfassungsfeldInfo gruppeEinkommensdatenVNAIterationsEintrag in gruppeVNAIterationsEintrag.KindInfos)
                                                {
                                                    SetWertPerson(gruppeEinkommensdatenVNAIterationsEintrag, aktuellePerson);
                                                }
                                            }

                                                break;

                                            case "GruppeDerzeitigeKV":
                                            {
                                                foreach (BT_ErfassungsfeldInfo gruppeDerzeitigeKVVNAIterationsEintrag in gruppeVNAIterationsEintrag.KindInfos)
                                                {
                                                    SetWertPerson(gruppeDerzeitigeKVVNAIterationsEintrag, aktuellePerson);
                                                }
                                            }

                                                break;
                                        }
                                    }
                                    break;

                                default:
                                    if (eachGruppe.Schluessel.StartsWith("kind"))
                                    {
                                        // Reads exactly one character after "kind" as a one-based
                                        // child number, so "kind2" maps to GetKind(1), and
                                        // "kind12" also reads only the 1 and maps to GetKind(0). A
                                        // non-digit makes int.Parse throw FormatException, and a
                                        // key that is just "kind" makes Substring throw
                                        // ArgumentOutOfRangeException.
                                        var kindInd = int.Parse(eachGruppe.Schluessel.Substring("kind".Length, 1));

                                        aktuellePerson = GetKind(kindInd - 1);

                                        foreach (BT_ErfassungsfeldInfo gruppeKindInfoEintrag in eachGruppe.KindInfos)
                                        {
                                            // A child's nested fields follow the policyholder
                                            // rule: only BedarfBundesland is taken from a
                                            // Pflegeversicherung group, and everything else goes
                                            // through SetWertPerson.
                                            if (gruppeKindInfoEintrag.Schluessel == "GruppePflegeversicherung")
                                            {
                                                foreach (BT_ErfassungsfeldInfo gruppeKindPflegeInfoEintrag in gruppeKindInfoEintrag.KindInfos)
                                                {
                                                    if (gruppeKindPflegeInfoEintrag.Schluessel == "BedarfBundesland")
                                                    {
                                                        SetWertPersonObj(gruppeKindPflegeInfoEintrag, aktuellePerson);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                SetWertPerson(gruppeKindInfoEintrag, aktuellePerson);
                                            }
                                        }
                                    }
                                    // This test runs only for keys of the default branch that are
                                    // not "kind" keys; a "kind" group therefore keeps the child as
                                    // aktuellePerson, so the field write after the switch goes to
                                    // the child.
                                    else if (eachGruppe.Schluessel.StartsWith("GeburtsdatumKind"))
                                    {
                                        // Here the whole remainder of the key is the index, and it
                                        // is passed to GetKind unchanged. So "GeburtsdatumKind1"
                                        // asks for GetKind(1), whereas "kind1" above asks for
                                        // GetKind(0).
                                        var kindIndex = int.Parse(eachGruppe.Schluessel.Substring("GeburtsdatumKind".Length));
                                        aktuellePerson = GetKind(kindIndex);
                                        // A missing child with a filled birth date raises the
                                        // child count by exactly one and retries the lookup; if
                                        // the index still yields no child, a BT_Exception is
                                        // thrown. With no value and no child, aktuellePerson stays
                                        // null for the write after the switch.
                                        if (aktuellePerson == null && eachGruppe.HatWert())
                                        {
                                            SetAnzahlKinder(AnzahlKinder + 1);
                                            aktuellePerson = GetKind(kindIndex);
                                            if (aktuellePerson == null)
                                            {
                                                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Fehler in virtual void SetPersonenErfassungsfelder: Kind " + kindIndex + " konnte nicht erstellt werden."));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any other key in a tariff or analysis group falls back
                                        // to the policyholder.
                                        aktuellePerson = kunde;
                                    }

                                    break;
                            }

                            // This write runs after the switch, so a partner or child created just
                            // above receives the entry's value. For group entries it follows the
                            // writes of their nested fields.
                            SetWertPersonObj(eachGruppe, aktuellePerson);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Liefert die notwendigen Erfassungsfelder im Angebotsdialog.
        /// </summary>
        /// <param name="pruefen"> ist Pruefen moeglich? </param>
        /// <returns> Liste fuer die Darstellung der Erfassungsfelder </returns>
        public virtual List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen)
        {
            List<BT_ErfassungsfeldInfo> liste = new List<BT_ErfassungsfeldInfo>();
            // The list has exactly one element, whatever GetGesamtvertragErfassungsfelder yields;
            // with the base implementation in this class that element is null.
            liste.Add(GetGesamtvertragErfassungsfelder());

            return liste;
        }

        #endregion GUI (Input/Output)

        #region Tarif/Leistsungsbaustein

        /// <summary>
        /// Uebertraegt die Erfassungsfelder der Gruppe Tarif im Kranken-Angebotsdialog.
        /// </summary>
        /// <param name="gruppe"> Erfassungsfelder zu den Tarifen </param>
        /// <param name="person"> zu tarifierende Person </param>
        /// <param name="berufkriterien"> die ggf. fuer die Tarifierung verwendeten Berufkriterien </param>
        protected virtual void AddTarifErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_Person person, BT_Berufkriterien berufkriterien = null)
        {
        }

        #endregion Tarif/Leistsungsbaustein

        #region Produkt

        /// <summary>
        /// Liefert die Erfassungsfeldinformationen fuer den Versicherungsbeginn
        /// </summary>
        /// <param name="produkt">Produkt</param>
        /// <returns>Erfassungsfeldinformation</returns>
        public BT_ErfassungsfeldInfo<DateTime?> GetVersicherungsbeginnEfi(BT_KrankenProdukt produkt)
        {
            // The field description comes from BT_KrankenEfiFactory. The method then sets the
            // update flag, limits and error texts on the object it received and returns that same
            // object.
            BT_ErfassungsfeldInfo<DateTime?> VersicherungsbeginnEfi = BT_KrankenEfiFactory.VersicherungsbeginnEfi;

            if (produkt.IstVollversicherung() ||
                produkt.IstZusatzversicherung())
            {
                // Pruefung der Selbststaendigkeit fuer
                // den Beginn 'Neugruendung' bzw. die Beachtung
                // des Tarifs in der Berechnung.
                BT_Person personVN = produkt.GetVersichertePerson(PartnerListe);
                // UpdateNoetig is raised only for a self-employed insured person whose occupation
                // counts as a new business at the product's start date. Nothing here sets it back
                // to false, so in every other case it keeps the value the factory provided.
                if (personVN != null && personVN.IstSelbststaendig() && personVN.Berufstaetigkeit != null &&
                    personVN.Berufstaetigkeit.IstNeugruendung(produkt.Beginn_DateTime))
                {
                    VersicherungsbeginnEfi.UpdateNoetig = true;
                }
            }

            // Tatsaechliche Begrenzung
            VersicherungsbeginnEfi.Min = BT_KrankenBegrenzungen.MinVersicherungsBeginn(produkt);
            // Both limits come from the product and must be set before the error texts, which are
            // built from them. A Min later than today selects the "not before" message, otherwise
            // the backdating message, each filled with Min as a short date in the current culture.
            // For example, a Min three weeks ahead of today gives the "not before" text, and a Min
            // a month back gives the backdating text.
            VersicherungsbeginnEfi.Max = BT_KrankenBegrenzungen.MaxVersicherungsBeginn(produkt);

            // Fehlertext begrenzung
            VersicherungsbeginnEfi.MinFehlerText = string.Format(
                DateTime.Today < VersicherungsbeginnEfi.Min
                    ? KrankenBasis.Properties.Resources.FehlerVersicherungsbeginnNichtVor
                    : KrankenBasis.Properties.Resources.FehlerRueckdatierungBis, VersicherungsbeginnEfi.Min.Value.ToShortDateString());
            // The upper limit has a single message, the forward-dating text filled with Max as a
            // short date.
            VersicherungsbeginnEfi.MaxFehlerText = string.Format(
                KrankenBasis.Properties.Resources.FehlerVordatierungBis, VersicherungsbeginnEfi.Max.Value.ToShortDateString());

            return VersicherungsbeginnEfi;
        }

        #endregion


        /// <summary>
        /// Liefert die ggf. vorhandenen Erfassungsfelder zum Gesamtvertrag.
        /// </summary>
        /// <returns> Erfassungsfelder zum Gesamtvertrag </returns>
        public virtual BT_ErfassungsfeldInfo GetGesamtvertragErfassungsfelder()
        {
            // The base class supplies no Gesamtvertrag fields. An override can return a group
            // here, which GetAngebotErfassungsfelder then places as the only entry of its list.
            return null;
        }
    }
}
