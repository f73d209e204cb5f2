/*
 * Keeps the preset (Voreinstellung) records for a BT_BavOF owner: a container of inactive preset
 * records, one active record split into a commitment, a coverage and a surplus group, and a list
 * of individual preset entries. The state is built in one of three ways: fresh from the presets
 * allowed for the owner's Durchfuehrungsweg, restored from an incoming field-info tree, or
 * unpacked from a package made by DatenPaket. A restored tree is checked against the tariff stored
 * in each preset and is rebuilt if anything is missing or does not fit. Switching presets moves
 * the active record back into the container and the chosen one out of it, so the active key is the
 * first candidate key missing from the container. Edits coming back from the display are merged
 * field by field into the active groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// Holds the preset state for one BT_BavOF owner; the owner's Durchfuehrungsweg decides which
    /// presets are allowed and which one is the standard.
    /// </summary>
    class BT_Voreinstellungen
    {
        /// <summary>
        /// Key of the container that holds the inactive preset records; initialisierung also looks
        /// for this key inside GruppeVoreinstellungen.
        /// </summary>
        internal const string DATENEFIS = "DatenEfis";
        /// <summary>
        /// Key given to the group that AnzeigeExpanderErstellen hands to the owner's
        /// SetWertVoreinstellungen.
        /// </summary>
        internal const string AKTUALISIERUNG = "Aktualisierung";

        /// <summary>
        /// Keys of the three groups each preset record carries; the group properties and GetGruppe
        /// match slots by these keys.
        /// </summary>
        const string GRUPPEZUSAGE = "GruppeZusage";
        const string GRUPPEVERSICHERUNGSSCHUTZ = "GruppeVersicherungsSchutz";
        const string GRUPPEUEBERSCHUSS = "GruppeUeberschussbeteiligungInvestmentanlage";

        /// <summary>
        /// Container whose children are the inactive preset records, each keyed by its preset key
        /// and holding the three groups.
        /// </summary>
        BT_ErfassungsfeldInfo datenEfis;
        /// <summary>
        /// Active record: a container with one slot per group key; the group properties read and
        /// replace these slots.
        /// </summary>
        BT_ErfassungsfeldInfo aktuelleEinstellungen;
        /// <summary>
        /// Individual preset entries; their keys follow the allowed presets as candidates in
        /// StelleFehlendenSchluesselFest.
        /// </summary>
        List<BT_AuswahlEintrag<string>> individuelleVoreinstellungen;

        BT_BavOF BavOF { get; set; }
        /// <summary>
        /// Key of the active preset; the AktuelleEinstellungen setter keeps it in step, and it is
        /// set explicitly wherever a record becomes active.
        /// </summary>
        internal string AktuellerDatensatzSchluessel { get; set; }

        /// <summary>
        /// Builds the standard preset state from scratch for the owner's Durchfuehrungsweg.
        /// </summary>
        internal BT_Voreinstellungen(BT_BavOF bavOF)
        {
            BavOF = bavOF;
            DatenNeuErstellen();
        }
        /// <summary>
        /// Restores the state from a field-info tree such as a saved entry screen; falls back to a
        /// fresh build if the tree is incomplete or fails the tariff check.
        /// </summary>
        internal BT_Voreinstellungen(BT_BavOF bavOF, List<BT_ErfassungsfeldInfo> tabEfis)
        {
            BavOF = bavOF;

            initialisierung(tabEfis);
        }
        /// <summary>
        /// Unpacks the three parts from a package created by DatenPaket; the cast throws
        /// InvalidCastException if ErfassungsfeldInfo is of another type.
        /// </summary>
        internal BT_Voreinstellungen(BT_BavOF bavOF, BT_Antrag daten)
        {
            BavOF = bavOF;

            BT_VoreinstellungsDatenPaket paket = (BT_VoreinstellungsDatenPaket)daten.ErfassungsfeldInfo;
            // The fields are set directly and bypass the AktuelleEinstellungen setter, so
            // AktuellerDatensatzSchluessel is not set by this constructor.
            datenEfis = paket.DatenEfis;
            aktuelleEinstellungen = paket.AktuelleEinstellungen;
            individuelleVoreinstellungen = paket.IndividuelleVoreinstellungen;
        }

        /// <summary>
        /// Nur für BASV-Abfrage bzw. Durchleitung über Twin, Antrag.cs etc.
        /// </summary>
        internal BT_ErfassungsfeldInfo DatenPaket
        {
            // Each call creates a new package that refers to the current container, the active
            // record and the entry list; the package constructor stores the first two references
            // as they are.
            get { return new BT_VoreinstellungsDatenPaket(datenEfis, aktuelleEinstellungen, individuelleVoreinstellungen); }
  
        }

        BT_ErfassungsfeldInfo AktuelleEinstellungen
        {
            get { return aktuelleEinstellungen; }
            set
            {
                aktuelleEinstellungen = value;
                // Keeps the key in step with the record; a null value throws here because
                // Schluessel is read.
                AktuellerDatensatzSchluessel = value.Schluessel;
            }
        }

        internal BT_ErfassungsfeldInfo AktuellerDatensatz
        {
            get
            {
                // The active record has no entry in DatenEfis, so its key is the first candidate
                // missing there. Example: allowed presets A, B and C with DatenEfis holding A and
                // C give B. The result is null if every candidate is present.
                string schluessel = StelleFehlendenSchluesselFest();
                // KindInfos is filled through the collection initializer with the three current
                // groups; each of them is null while no active record exists.
                return new BT_ErfassungsfeldInfo(schluessel, schluessel)
                {
                    KindInfos = { GruppeZusage, GruppeVersicherungsschutz, GruppeUeberschuss }
                };
            }
        }

        internal BT_ErfassungsfeldInfo DatenEfis
        {
            get { return datenEfis; }
            private set { datenEfis = value; }
        }

        internal List<BT_AuswahlEintrag<string>> IndividuelleVoreinstellungen
        {
            get
            {
                // Created lazily so callers such as StelleFehlendenSchluesselFest can enumerate it
                // without a null check.
                if (individuelleVoreinstellungen == null)
                    individuelleVoreinstellungen = new List<BT_AuswahlEintrag<string>>();

                return individuelleVoreinstellungen;
            }
            set { individuelleVoreinstellungen = value; }
        }

        /// <summary>
        /// Reads the preset group out of the tree and assigns each part it recognises. All five
        /// parts (container, three groups and the KompaktVorbelegung entry) must be found and must
        /// pass datenKorrekt; otherwise everything is rebuilt with DatenNeuErstellen.
        /// </summary>
        void initialisierung(List<BT_ErfassungsfeldInfo> tabEfis)
        {
            bool alleErhalten = false;
            bool datenEfisErhalten = false;
            bool zusageErhalten = false;
            bool vsErhalten = false;
            bool ueberschussErhalten = false;
            bool aktDatensatzErhalten = false;

            // Creates the empty group slots first, because the group setters in the loop only
            // replace slots that already exist.
            InitialisiereAktuelleEinstellungen();
            
            // Only the top level is searched for Allgemein; it just gates the search, while the
            // preset group itself is looked up recursively in the whole tree.
            BT_ErfassungsfeldInfo efi = tabEfis.FirstOrDefault(x => x.Schluessel == "Allgemein");
            BT_ErfassungsfeldInfo gruppeVoreinstellungen = null;

            if (efi != null)
            {
                gruppeVoreinstellungen = GruppeVoreinstellungenRausziehen(tabEfis);

                if (gruppeVoreinstellungen != null)
                {
                    foreach (BT_ErfassungsfeldInfo kindEfi in gruppeVoreinstellungen.KindInfos)
                    {
                        switch (kindEfi.Schluessel)
                        {
                            case DATENEFIS:
                                DatenEfis = kindEfi;
                                datenEfisErhalten = true;
                                break;
                            case GRUPPEZUSAGE:
                                GruppeZusage = kindEfi;
                                zusageErhalten = true;
                                break;
                            case GRUPPEVERSICHERUNGSSCHUTZ:
                                GruppeVersicherungsschutz = kindEfi;
                                vsErhalten = true;
                                break;
                            case GRUPPEUEBERSCHUSS:
                                GruppeUeberschuss = kindEfi;
                                ueberschussErhalten = true;
                                break;
                            case "KompaktVorbelegung":
                                // The entry's text is the active preset key, and its data pairs
                                // are the individual preset entries.
                                AktuellerDatensatzSchluessel = kindEfi.WertText();
                                IndividuelleVoreinstellungen = kindEfi.DatenPaare;
                                aktDatensatzErhalten = true;
                                break;
                            default:
                                break;
                        }
                        // Stops as soon as all five parts are known, so later children of the
                        // group are not read.
                        if (datenEfisErhalten && zusageErhalten && vsErhalten && ueberschussErhalten && aktDatensatzErhalten)
                        {
                            alleErhalten = true;
                            break;
                        }
                    }
                }
            }
            
            // A missing part, or a tree with no Allgemein node or no preset group, leads to a full
            // rebuild; a complete set still has to pass the tariff check.
            if (!alleErhalten)
            {
                DatenNeuErstellen();
            }
            else
            {
                if (!datenKorrekt(gruppeVoreinstellungen))
                {
                    DatenNeuErstellen();
                }
            }
        }

        /// <summary>
        /// Checks that the tree is consistent: the DatenEfis child must exist and hold at least one
        /// record, the active preset key from KompaktVorbelegung must fit the tariff in the group's
        /// own coverage group, and each inactive record's key must fit the tariff in that record's
        /// coverage group.
        /// </summary>
        bool datenKorrekt(BT_ErfassungsfeldInfo gruppeVoreinstellungen)
        {
            // Local lookup in the incoming tree; it is not the field of the same name.
            BT_ErfassungsfeldInfo datenEfis = gruppeVoreinstellungen.KindInfos.FirstOrDefault(x => x.Schluessel == DATENEFIS);

            if (datenEfis == null || datenEfis.KindInfos.Count == 0)
                return false;

            string vorbelegung = GetWertEfiKompaktVorbelegung(gruppeVoreinstellungen);
            // A missing KompaktVorbelegung entry gives null, which PasstTarifZurVorbelegung
            // answers with false.
            if (!PasstTarifZurVorbelegung(vorbelegung, gruppeVoreinstellungen))
                return false;
            
            foreach (BT_ErfassungsfeldInfo efiDatenvorbelegung in datenEfis.KindInfos)
            {
                if (efiDatenvorbelegung == null)
                    return false;

                // For an inactive record the preset key is the record's own key, and the record
                // itself supplies the coverage group.
                vorbelegung = efiDatenvorbelegung.Schluessel;
                if (!PasstTarifZurVorbelegung(vorbelegung, efiDatenvorbelegung))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the text of the KompaktVorbelegung child, or null when that child is absent.
        /// </summary>
        string GetWertEfiKompaktVorbelegung(BT_ErfassungsfeldInfo gruppeVoreinstellungen)
        {
            BT_ErfassungsfeldInfo efi = gruppeVoreinstellungen.KindInfos.FirstOrDefault(x => x.Schluessel == "KompaktVorbelegung");
            if (efi != null)
            {
                return efi.WertText();
            }
            return null;
        }

        /// <summary>
        /// Reads TarifArt from the coverage group and returns null when the group or the field is
        /// missing; GetWertTarifauspraegung does the same for TarifAuspraegung.
        /// </summary>
        string GetWertTarifart(BT_ErfassungsfeldInfo gruppeVoreinstellungen)
        {
            BT_ErfassungsfeldInfo gruppeVersicherungsschutz = gruppeVoreinstellungen.KindInfos.FirstOrDefault(x => x.Schluessel == GRUPPEVERSICHERUNGSSCHUTZ);
            if (gruppeVersicherungsschutz != null)
            {
                BT_ErfassungsfeldInfo tarifart = gruppeVersicherungsschutz.KindInfos.FirstOrDefault(x => x.Schluessel == "TarifArt");
                if (tarifart != null)
                    return tarifart.WertText();
            }
            return null;
        }

        string GetWertTarifauspraegung(BT_ErfassungsfeldInfo gruppeVoreinstellungen)
        {
            BT_ErfassungsfeldInfo gruppeVersicherungsschutz = gruppeVoreinstellungen.KindInfos.FirstOrDefault(x => x.Schluessel == GRUPPEVERSICHERUNGSSCHUTZ);
            if (gruppeVersicherungsschutz != null)
            {
                BT_ErfassungsfeldInfo tarifauspraegung = gruppeVersicherungsschutz.KindInfos.FirstOrDefault(x => x.Schluessel == "TarifAuspraegung");
                if (tarifauspraegung != null)
                    return tarifauspraegung.WertText();
            }
            return null;
        }

        /// <summary>
        /// Decides whether a preset key fits the TarifArt and TarifAuspraegung found in the given
        /// record. Most keys need both the type and one specific BT_TarifAuspraegungInfo value;
        /// KlassischeRente accepts any non-null Auspraegung and SBU checks the type only. Example:
        /// DaxRente fits only when TarifArt equals the DaxRente type key and the Auspraegung
        /// matches NIRxx01V.
        /// </summary>
        bool PasstTarifZurVorbelegung(string vorbelegung, BT_ErfassungsfeldInfo gruppeVoreinstellungen)
        {
            string tarifart = GetWertTarifart(gruppeVoreinstellungen);
            string ausPraegung = GetWertTarifauspraegung(gruppeVoreinstellungen);

            switch (vorbelegung)
            {
                case "DaxVorteilsRente":
                    if (tarifart == BT_TarifArtInfo.DaxRente.Schluessel && BT_TarifAuspraegungInfo.NIRPxx01V.Equals(ausPraegung, true))
                        return true;
                    break;
                case "DaxRente":
                    if (tarifart == BT_TarifArtInfo.DaxRente.Schluessel && BT_TarifAuspraegungInfo.NIRxx01V.Equals(ausPraegung, true))
                        return true;
                    break;
                case "Konzept":
                    if (tarifart == BT_TarifArtInfo.KonzeptRente.Schluessel && BT_TarifAuspraegungInfo.NRxx61V.Equals(ausPraegung, true))
                        return true;
                    break;
                case "KlassischeRente":
                    if (tarifart == BT_TarifArtInfo.KlassischeRente.Schluessel && ausPraegung != null)
                        return true;
                    break;
                case "OptimumGarant":
                    if (tarifart == BT_TarifArtInfo.FondsRente.Schluessel && BT_TarifAuspraegungInfo.NFRxx70VS.Equals(ausPraegung, true))
                        return true;
                    break;
                case "VorteilsRenteOptimumGarant":
                    if (tarifart == BT_TarifArtInfo.FondsRente.Schluessel && BT_TarifAuspraegungInfo.NFRPxx70SV.Equals(ausPraegung, true))
                        return true;
                    break;
                case "VorteilsRente":
                    if (tarifart == BT_TarifArtInfo.KlassischeRente.Schluessel && BT_TarifAuspraegungInfo.NRPxx01V.Equals(ausPraegung, true))
                        return true;
                    break;
                case "SBU":
                    if (tarifart == BT_TarifArtInfo.SBU.Schluessel)
                        return true;
                    break;
                default:
                    // A null, blank or DoppelInvest key returns false, which makes the caller
                    // rebuild; any other unknown key throws NotImplementedException, so a new
                    // preset key needs its own case here.
                    if (!string.IsNullOrWhiteSpace(vorbelegung) && vorbelegung != "DoppelInvest")
                        throw new NotImplementedException(string.Format("interner Fehler: Voreinstellungen.PasstTarifZurVorbelegung(..) kann die Vorbelegung {0} nicht verarbeiten", vorbelegung));
                    break;
            }
            return false;
        }

        /// <summary>
        /// Copies a field-info tree by dispatching on the runtime generic type for string, int?,
        /// decimal? and bool? values; any other node gets only its key before its children are
        /// copied recursively.
        /// </summary>
        static BT_ErfassungsfeldInfo tiefeKopieErstellen(BT_ErfassungsfeldInfo efi)
        {
            if (efi is BT_ErfassungsfeldInfo<string>)
                return tiefeKopieErstellen<string>(efi);
            
            if (efi is BT_ErfassungsfeldInfo<int?>)
                return tiefeKopieErstellen<int?>(efi);
            
            if (efi is BT_ErfassungsfeldInfo<decimal?>)
                return tiefeKopieErstellen<decimal?>(efi);
            
            if (efi is BT_ErfassungsfeldInfo<bool?>)
                return tiefeKopieErstellen<bool?>(efi);

            BT_ErfassungsfeldInfo result = new BT_ErfassungsfeldInfo { Schluessel = efi.Schluessel };
            foreach (BT_ErfassungsfeldInfo kindInfo in efi.KindInfos)
            {
                result.Add(tiefeKopieErstellen(kindInfo));
            }

            return result;
        }

        /// <summary>
        /// Typed copy: sets the key, the selection list from GetAuswahlListe&lt;T&gt; and the
        /// value, then copies the children recursively; the cast needs efi to be a
        /// BT_ErfassungsfeldInfo&lt;T&gt;, which the dispatcher above checks first.
        /// </summary>
        static BT_ErfassungsfeldInfo tiefeKopieErstellen<T>(BT_ErfassungsfeldInfo efi)
        {
            BT_ErfassungsfeldInfo<T> result = new BT_ErfassungsfeldInfo<T>();
            result.Schluessel = efi.Schluessel;
            result.AuswahlListe = efi.GetAuswahlListe<T>();
            result.Wert = ((BT_ErfassungsfeldInfo<T>)efi).Wert;
            foreach (BT_ErfassungsfeldInfo kindInfo in efi.KindInfos)
            {
                result.Add(tiefeKopieErstellen(kindInfo));
            }

            return result;
        }

        /// <summary>
        /// Maps one of the three group keys to the active group; any other key gives null.
        /// </summary>
        internal BT_ErfassungsfeldInfo GetGruppe(string schluessel)
        {
            switch (schluessel)
            {
                case GRUPPEZUSAGE:
                    return GruppeZusage;
                case GRUPPEVERSICHERUNGSSCHUTZ:
                    return GruppeVersicherungsschutz;
                case GRUPPEUEBERSCHUSS:
                    return GruppeUeberschuss;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the named field from the named group, or null when either of them is unknown.
        /// </summary>
        internal BT_ErfassungsfeldInfo GetEfi(string schluesselGruppe, string schluesselEfi)
        {
            BT_ErfassungsfeldInfo gruppe = GetGruppe(schluesselGruppe);

            if (gruppe != null)
                gruppe = gruppe.KindInfos.FirstOrDefault(x => x.Schluessel == schluesselEfi);

            return gruppe;
        }

        internal BT_ErfassungsfeldInfo GetEfiausZusage(string schluesselEfi)
        {
            return GetEfi(GRUPPEZUSAGE, schluesselEfi);
        }
        internal BT_ErfassungsfeldInfo GetEfiausVersicherungsschutz(string schluesselEfi)
        {
            return GetEfi(GRUPPEVERSICHERUNGSSCHUTZ, schluesselEfi);
        }
        internal BT_ErfassungsfeldInfo GetEfiausUeberschuss(string schluesselEfi)
        {
            return GetEfi(GRUPPEUEBERSCHUSS, schluesselEfi);
        }

        /// <summary>
        /// The as-cast yields null when the field holds a different value type, so asking for int?
        /// on a decimal? field returns default(T) just like a missing field. For a non-nullable T
        /// such as int, a stored 0 cannot be told apart from a missing field.
        /// </summary>
        internal T GetWert<T>(string schluesselExpander, string schluesselEfi)
        {
            var efi = GetEfi(schluesselExpander, schluesselEfi) as BT_ErfassungsfeldInfo<T>;

            if (efi != null)
            {                    
                return efi.Wert;
            }

            return default(T);
        }

        /// <summary>
        /// Same lookup as GetWert&lt;T&gt;, fixed to one group; a missing or differently typed
        /// field gives default(T). The two methods below work the same way for coverage and
        /// surplus.
        /// </summary>
        internal T GetWertAusZusage<T>(string schluesselEfi)
        {
            var efi = GetEfiausZusage(schluesselEfi) as BT_ErfassungsfeldInfo<T>;

            if (efi != null)
            {
                return efi.Wert;
            }

            return default(T);
        }

        internal T GetWertAusVersicherungsschutz<T>(string schluesselEfi)
        {
            var efi = GetEfiausVersicherungsschutz(schluesselEfi) as BT_ErfassungsfeldInfo<T>;

            if (efi != null)
            {
                return efi.Wert;
            }

            return default(T);
        }

        internal T GetWertAusUeberschuss<T>(string schluesselEfi)
        {
            var efi = GetEfiausUeberschuss(schluesselEfi) as BT_ErfassungsfeldInfo<T>;

            if (efi != null)
            {
                return efi.Wert;
            }

            return default(T);
        }

        /// <summary>
        /// Reads the group slot of the active record; null while no active record exists.
        /// </summary>
        internal BT_ErfassungsfeldInfo GruppeZusage 
        { 
            get
            {
                if (AktuelleEinstellungen == null)
                    return null;

                return AktuelleEinstellungen.KindInfos.FirstOrDefault(x => x.Schluessel == GRUPPEZUSAGE);
            }
            // Replaces each slot keyed GruppeZusage with value; a null value or one with another
            // key puts an empty group of the right key there, so the slot keeps its key. If no
            // such slot exists the value is dropped. A missing active record is created first.
            set 
            {
                if (AktuelleEinstellungen == null)
                {
                    InitialisiereAktuelleEinstellungen();
                }

                for (int i = 0; i < AktuelleEinstellungen.KindInfos.Count; i++)
                {
                    if (AktuelleEinstellungen.KindInfos[i] != null)
                    {
                        if (AktuelleEinstellungen.KindInfos[i].Schluessel == GRUPPEZUSAGE)
                        {
                            if (value == null || value.Schluessel != GRUPPEZUSAGE)
                            {
                                AktuelleEinstellungen.KindInfos[i] = new BT_ErfassungsfeldInfo(GRUPPEZUSAGE);
                            }
                            else
                            {
                                AktuelleEinstellungen.KindInfos[i] = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same slot rules as GruppeZusage, applied to the coverage group.
        /// </summary>
        internal BT_ErfassungsfeldInfo GruppeVersicherungsschutz
        {
            get
            {
                if (AktuelleEinstellungen == null)
                    return null;

                return AktuelleEinstellungen.KindInfos.FirstOrDefault(x => x.Schluessel == GRUPPEVERSICHERUNGSSCHUTZ);
            }
            set
            {
                if (AktuelleEinstellungen == null)
                {
                    InitialisiereAktuelleEinstellungen();
                }

                for (int i = 0; i < AktuelleEinstellungen.KindInfos.Count; i++)
                {
                    if (AktuelleEinstellungen.KindInfos[i] != null)
                    {
                        if (AktuelleEinstellungen.KindInfos[i].Schluessel == GRUPPEVERSICHERUNGSSCHUTZ)
                        {
                            if (value == null || value.Schluessel != GRUPPEVERSICHERUNGSSCHUTZ)
                            {
                                AktuelleEinstellungen.KindInfos[i] = new BT_ErfassungsfeldInfo(GRUPPEVERSICHERUNGSSCHUTZ);
                            }
                            else
                            {
                                AktuelleEinstellungen.KindInfos[i] = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same slot rules as GruppeZusage, applied to the surplus group.
        /// </summary>
        internal BT_ErfassungsfeldInfo GruppeUeberschuss
        {
            get 
            {
                if (AktuelleEinstellungen == null)
                    return null;

                return AktuelleEinstellungen.KindInfos.FirstOrDefault(x => x.Schluessel == GRUPPEUEBERSCHUSS);
            }
            set 
            {
                if (AktuelleEinstellungen == null)
                {
                    InitialisiereAktuelleEinstellungen();
                }

                for (int i = 0; i < AktuelleEinstellungen.KindInfos.Count; i++)
                {
                    if (AktuelleEinstellungen.KindInfos[i] != null)
                    {
                        if (AktuelleEinstellungen.KindInfos[i].Schluessel == GRUPPEUEBERSCHUSS)
                        {
                            if (value == null || value.Schluessel != GRUPPEUEBERSCHUSS)
                            {
                                AktuelleEinstellungen.KindInfos[i] = new BT_ErfassungsfeldInfo(GRUPPEUEBERSCHUSS);
                            }
                            else
                            {
                                AktuelleEinstellungen.KindInfos[i] = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts over: a new enabled container replaces DatenEfis before the records for all
        /// allowed presets are built, so earlier inactive records are discarded.
        /// </summary>
        internal void DatenNeuErstellen()
        {
            BT_KompaktVorbelegungInfo.ErlaubteVoreinstellungen(BavOF.Durchfuehrungsweg);
            DatenEfis = new SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo(DATENEFIS, DATENEFIS);
            DatenEfis.AddKennzeichen(BT_Kennzeichen.Enabled);
            ErstelleEfisFuerStandardvoreinstellungen();
        }

        /// <summary>
        /// Builds one record per allowed preset, each from a preset BL created fresh and configured
        /// for that preset. The standard preset becomes the active record; all others go into
        /// DatenEfis.
        /// </summary>
        void ErstelleEfisFuerStandardvoreinstellungen()
        {
			List<BT_KompaktVorbelegungInfo> list = BT_KompaktVorbelegungInfo.ErlaubteVoreinstellungen(BavOF.Durchfuehrungsweg);

            // Guards against a missing container so the Add calls below have a target.
            if (DatenEfis == null)
            {
                DatenEfis = new BT_ErfassungsfeldInfo(DATENEFIS, DATENEFIS);
                DatenEfis.AddKennzeichen(BT_Kennzeichen.Enabled);
            }

            bool standardAktiviert = false;
            foreach (var vorbelegung in list)
            {
                // A new BL per preset keeps product attributes set for one preset from carrying
                // over into the next.
                BavOF.Voreinstellungen.VoreinstellungsBL = BavOF.CreateVoreinstellungsBl();
                // The SBU preset replaces the elementary products with a BU main insurance before
                // its attributes are applied.
                if (vorbelegung.Schluessel == BT_KompaktVorbelegungInfo.SBU.Schluessel)
                {
                    BavOF.Voreinstellungen.VoreinstellungsBL.LebenProdukt.Elementarprodukt.Clear();
                    BavOF.Voreinstellungen.VoreinstellungsBL.ErstelleBuHauptversicherung();
                }

                BT_KompaktVorbelegungInfo.SetProduktattribute(BavOF.Voreinstellungen.VoreinstellungsBL.LebenElementarProduktHV, vorbelegung.Schluessel);

                BT_ErfassungsfeldInfo info = new BT_ErfassungsfeldInfo(vorbelegung.Schluessel, vorbelegung.Text);
                // The three groups are found later by key, not by position, through FirstOrDefault
                // lookups.
                info.KindInfos.Add(BavOF.Voreinstellungen.VoreinstellungsBL.GetEfisVersorgungszusage());
                info.KindInfos.Add(BavOF.Voreinstellungen.VoreinstellungsBL.GetEfisVersicherungsschutz(false, vorbelegung.Schluessel));
                info.KindInfos.Add(BavOF.Voreinstellungen.VoreinstellungsBL.GetEfisUeberschuss(null, false));

                // Example: for Durchfuehrungsweg_5 with allowed presets DaxRente, InvestGarant and
                // SBU, InvestGarant becomes active and the other two are stored in DatenEfis.
                if (vorbelegung.Schluessel == GetStandardVoreinstellung())
                {
                    InitialisiereVoreinstellungsProperties(info);
                    standardAktiviert = true;
                }
                else
                {
                    DatenEfis.KindInfos.Add(info);
                }
            }

            // If the standard variant is not allowed here, no preset has been made active yet. The first
            // listed preset is moved out of DatenEfis and made active, so the invariant holds.
            if (DatenEfis.KindInfos.Count > 0)
            {
                if (!standardAktiviert)
                {
                    BT_ErfassungsfeldInfo info = DatenEfis.KindInfos.FirstOrDefault();
                    DatenEfis.KindInfos.Remove(info);
                    InitialisiereVoreinstellungsProperties(info);
                }
            }
        }

        /// <summary>
        /// Durchfuehrungsweg_5 uses InvestGarant as standard; every other Durchfuehrungsweg uses
        /// DaxRente.
        /// </summary>
        string GetStandardVoreinstellung()
        {
            switch (BavOF.Durchfuehrungsweg)
            {
                case BT_ST_Durchfuehrungsweg.Durchfuehrungsweg_5:
                    return BT_KompaktVorbelegungInfo.InvestGarant.Schluessel;
                default:
                    return BT_KompaktVorbelegungInfo.DaxRente.Schluessel;
            }
        }

        /// <summary>
        /// Makes a record active by putting its three groups into fresh slots of a new active
        /// container.
        /// </summary>
        void InitialisiereVoreinstellungsProperties(BT_ErfassungsfeldInfo info)
        {
            InitialisiereAktuelleEinstellungen();

            // Set after InitialisiereAktuelleEinstellungen, whose AktuelleEinstellungen setter
            // overwrites the key with that of the new empty container.
            AktuellerDatensatzSchluessel = info.Schluessel;
            // A record lacking a group gets an empty group of that key through the setter.
            GruppeZusage = info.KindInfos.FirstOrDefault(x => x.Schluessel == GRUPPEZUSAGE);
            GruppeVersicherungsschutz = info.KindInfos.FirstOrDefault(x => x.Schluessel == GRUPPEVERSICHERUNGSSCHUTZ);
            GruppeUeberschuss = info.KindInfos.FirstOrDefault(x => x.Schluessel == GRUPPEUEBERSCHUSS);
        }

        /// <summary>
        /// Replaces the active record with an empty container holding one empty group per key, the
        /// layout the group setters rely on.
        /// </summary>
        void InitialisiereAktuelleEinstellungen()
        {
            AktuelleEinstellungen = new BT_ErfassungsfeldInfo();
            AktuelleEinstellungen.KindInfos.Add(new BT_ErfassungsfeldInfo(GRUPPEZUSAGE));
            AktuelleEinstellungen.KindInfos.Add(new BT_ErfassungsfeldInfo(GRUPPEVERSICHERUNGSSCHUTZ));
            AktuelleEinstellungen.KindInfos.Add(new BT_ErfassungsfeldInfo(GRUPPEUEBERSCHUSS));
        }

        /// <summary>
        /// Returns DatenEfis followed by the given entries. Along the way it hands the owner a
        /// group keyed AKTUALISIERUNG holding the active record's three groups through
        /// SetWertVoreinstellungen; that group is not part of the returned list.
        /// </summary>
        internal List<BT_ErfassungsfeldInfo> AnzeigeExpanderErstellen(string schluessel, List<BT_ErfassungsfeldInfo> aktuell)
        {
            List<BT_ErfassungsfeldInfo> tab = new List<BT_ErfassungsfeldInfo>();
            tab.Add(DatenEfis);

            BT_ErfassungsfeldInfo gruppeVoreinstellungen = new BT_ErfassungsfeldInfo();
            gruppeVoreinstellungen.KindInfos.AddRange(AktuellerDatensatz.KindInfos);
            gruppeVoreinstellungen.Schluessel = AKTUALISIERUNG;
            BavOF.SetWertVoreinstellungen(gruppeVoreinstellungen);

            tab.AddRange(aktuell);

            return tab;
        }

        /// <summary>
        /// Merges edited fields from the display into the active groups by key. Commitment and
        /// coverage fields replace only fields that already exist, and incoming fields with unknown
        /// keys are ignored; surplus fields replace matching ones and unknown ones are appended.
        /// Needs an active record, since the group getters return null otherwise.
        /// </summary>
        internal void AenderungenUebernehmen(BT_ErfassungsfeldInfo gruppe)
        {
            foreach (BT_ErfassungsfeldInfo kindInfo in gruppe.KindInfos)
            {
                switch (kindInfo.Schluessel)
                {
                    case GRUPPEZUSAGE:
                        for (int k = 0; k < kindInfo.KindInfos.Count; k++)
                        {
                            for (int i = 0; i < GruppeZusage.KindInfos.Count; i++)
                            {
                                if (kindInfo.KindInfos[k].Schluessel == GruppeZusage.KindInfos[i].Schluessel)
                                {
                                    GruppeZusage.KindInfos[i] = kindInfo.KindInfos[k];
                                }
                            }
                        }
                        break;
                    case GRUPPEVERSICHERUNGSSCHUTZ:
                        for (int k = 0; k < kindInfo.KindInfos.Count; k++)
                        {
                            for (int i = 0; i < GruppeVersicherungsschutz.KindInfos.Count; i++)
                            {
                                if (kindInfo.KindInfos[k].Schluessel == GruppeVersicherungsschutz.KindInfos[i].Schluessel)
                                {
                                    GruppeVersicherungsschutz.KindInfos[i] = kindInfo.KindInfos[k];
                                }
                            }
                        }
                        break;
                    case GRUPPEUEBERSCHUSS:
                        // Skips the merge when the incoming group is the active one itself, since
                        // nothing would change.
                        if (kindInfo != GruppeUeberschuss)
                        {
                            for (int k = 0; k < kindInfo.KindInfos.Count; k++)
                            {
                                // add marks that a field with this key already exists; only fields
                                // without a match are appended after the inner loop.
                                bool add = false;
                                for (int i = 0; i < GruppeUeberschuss.KindInfos.Count; i++)
                                {
                                    if (kindInfo.KindInfos[k].Schluessel == GruppeUeberschuss.KindInfos[i].Schluessel)
                                    {
                                        add = true;
                                        // The depot configuration is merged row by row and column
                                        // by column instead of being replaced. Example: old rows
                                        // R1{C1,C2} and incoming R1{C2',C3} plus R2 give
                                        // R1{C1,C2',C3} and R2.
                                        if (kindInfo.KindInfos[k].Schluessel == "ProfiAuswahlDepots")
                                        {
                                            BT_ErfassungsfeldInfo currentKonfigurationEfi = kindInfo.KindInfos[k];
                                            BT_ErfassungsfeldInfo oldKonfigurationEfi = GruppeUeberschuss.KindInfos[i];
                                            foreach (var zeilePadSetter in currentKonfigurationEfi.KindInfos)
                                            {
                                                var oldZeile = oldKonfigurationEfi.KindInfos.FirstOrDefault(x => x.Schluessel == zeilePadSetter.Schluessel);
                                                if (oldZeile == null)
                                                {
                                                    oldKonfigurationEfi.KindInfos.Add(zeilePadSetter);
                                                    continue;
                                                }
                                                foreach (var spaltePadSetter in zeilePadSetter.KindInfos)
                                                {
                                                    var index = oldZeile.KindInfos.FindIndex(x => x.Schluessel == spaltePadSetter.Schluessel);
                                                    if (index < 0)
                                                        oldZeile.KindInfos.Add(spaltePadSetter);
                                                    else
                                                        oldZeile.KindInfos[index] = spaltePadSetter;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            GruppeUeberschuss.KindInfos[i] = kindInfo.KindInfos[k];
                                        }
                                    }
                                }
                                if (!add)
                                    GruppeUeberschuss.KindInfos.Add(kindInfo.KindInfos[k]);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }            
        }

        /// <summary>
        /// Switches the active preset to the record keyed schluesselNeuerDatensatz taken from
        /// DatenEfis; an unknown key does nothing. The old active record goes back into DatenEfis
        /// with its Aktualisiert flags cleared. Example: allowed A, B and C, active B and DatenEfis
        /// {A, C}; switching to C leaves DatenEfis {A, B} with C active.
        /// </summary>
        internal void EfiBaumAnpassen(string schluesselNeuerDatensatz)
        {
            if (DatenEfis != null)
            {
                BT_ErfassungsfeldInfo efi = DatenEfis.KindInfos.FirstOrDefault(kindEfi => kindEfi.Schluessel == schluesselNeuerDatensatz);

                if (efi == null)
                    return;

                // Captured before the group setters below replace the slots, so it keeps the old
                // groups; its key is still the old one because the target record is still in
                // DatenEfis at this point.
                BT_ErfassungsfeldInfo gruppe = AktuellerDatensatz;

                GruppeZusage = efi.KindInfos.FirstOrDefault(x => x.Schluessel == GRUPPEZUSAGE);
                GruppeVersicherungsschutz = efi.KindInfos.FirstOrDefault(x => x.Schluessel == GRUPPEVERSICHERUNGSSCHUTZ);
                GruppeUeberschuss = efi.KindInfos.FirstOrDefault(x => x.Schluessel == GRUPPEUEBERSCHUSS);

                aktualisiertKennzeichenEntfernen(gruppe);
                DatenEfis.KindInfos.Remove(efi);
                DatenEfis.KindInfos.Add(gruppe);
                // The chosen record itself becomes the active container, and the setter updates
                // AktuellerDatensatzSchluessel to its key.
                AktuelleEinstellungen = efi;
            }
        }

        /// <summary>
        /// Clears the Aktualisiert flag on the node and, recursively, on all its descendants.
        /// </summary>
        static void aktualisiertKennzeichenEntfernen(BT_ErfassungsfeldInfo efi)
        {
            efi.RemoveKennzeichen(BT_Kennzeichen.Aktualisiert);
            efi.KindInfos.ForEach(x => aktualisiertKennzeichenEntfernen(x));
        }

        /// <summary>
        /// Candidates in order: the allowed presets for the Durchfuehrungsweg, then the individual
        /// entries. Returns the first one not present in DatenEfis, or null; needs DatenEfis to be
        /// set.
        /// </summary>
        string StelleFehlendenSchluesselFest()
        {
            List<string> schluessel = new List<string>();

            BT_KompaktVorbelegungInfo.ErlaubteVoreinstellungen(BavOF.Durchfuehrungsweg).ForEach(x => schluessel.Add(x.Schluessel));
            IndividuelleVoreinstellungen.ForEach(x => schluessel.Add(x.Schluessel));

            return schluessel.FirstOrDefault(x => !DatenEfis.KindInfos.Any(y => y.Schluessel == x));
        }

        /// <summary>
        /// Depth-first search for the first node keyed GruppeVoreinstellungen: each node is
        /// checked, then its subtree, before the next sibling; null if there is none.
        /// </summary>
        static BT_ErfassungsfeldInfo GruppeVoreinstellungenRausziehen(List<BT_ErfassungsfeldInfo> tabEfis)
        {
            BT_ErfassungsfeldInfo result = null;
            for (int i = 0; i < tabEfis.Count; i++)
            {
                if (tabEfis[i].Schluessel == "GruppeVoreinstellungen")
                {
                    return tabEfis[i];
                }
                else
                {
                    result = GruppeVoreinstellungenRausziehen(tabEfis[i].KindInfos);
                    if (result != null)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Field-info subclass that carries the container, the active record and the individual
        /// entries through code that passes field infos around; the third constructor unpacks it.
        /// </summary>
        class BT_VoreinstellungsDatenPaket : BT_ErfassungsfeldInfo
        {
            BT_ErfassungsfeldInfo datenEfis;
            BT_ErfassungsfeldInfo aktuelleEinstellungen;
            BT_ErfassungsfeldInfo individuelleVoreinstellungen;

            internal BT_VoreinstellungsDatenPaket(BT_ErfassungsfeldInfo datenEfis, BT_ErfassungsfeldInfo aktuelleEinstellungen, List<BT_AuswahlEintrag<string>> individuelleVoreinstellungen)
            {
                this.datenEfis = datenEfis;
                this.aktuelleEinstellungen = aktuelleEinstellungen;
                // The entry list travels in the DatenPaare of a plain field info, and the
                // IndividuelleVoreinstellungen getter reads it back from there.
                this.individuelleVoreinstellungen = new BT_ErfassungsfeldInfo();
                this.individuelleVoreinstellungen.DatenPaare = individuelleVoreinstellungen;
            }

            internal BT_ErfassungsfeldInfo DatenEfis
            {
	            get { return datenEfis; }
            }

            internal BT_ErfassungsfeldInfo AktuelleEinstellungen
            {
	            get { return aktuelleEinstellungen; }
            }

            internal List<BT_AuswahlEintrag<string>> IndividuelleVoreinstellungen
            {
	            get { return individuelleVoreinstellungen.DatenPaare; }
            }
        }
    }
}
