/*
 * Part of BT_Kranken that checks whether a health product's tariffs match what the insured
 * person's beihilfe situation allows, reads Kranken configuration values, and converts between
 * tariff or insurance-type strings and enum values. PruefeBeihilfe works out the beihilfe-eligible
 * person, the income limit and the eligible count once, then runs a series of independent checks:
 * basis tariffs, stationary tariffs, supplement tariffs, per-tariff rules and matching
 * Anwartschaft IDs. Each failed check adds an error message and clears the result flag, so one
 * call reports every problem at once. The static configuration properties throw BT_Exception when
 * the KrankenKonfiguration entry is missing or the value is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Meldung;
using Resources = SYRIVO.Net.BL.KrankenBasis.Properties.Resources;
using BT_EnumPartnerbeziehungBasis = SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumPartnerbeziehungBasis;

namespace SYRIVO.Net.BL.Kranken
{
    public partial class BT_Kranken : BT_KrankenBasis
    {
        #region Methoden

        /// <summary>
        /// Prüfung der Beihilfetarife und Risiken
        /// </summary>
        public bool PruefeBeihilfe(BT_KrankenProdukt _produkt)
        {
            // The customer, partner and minor are fetched first because they are needed to find
            // who holds the beihilfe entitlement for the insured person.
            BT_Person Kunde = getKunde();
            BT_Person Partner = getPartner();
            BT_Person Minderjaehrig = getMinderjAnwaerter();

            // A missing product counts as passing and adds no messages.
            if (_produkt == null)
            {
                return true;
            }

            var versichertePerson = _produkt.GetVersichertePerson(PartnerListe);
            // This person's Bundesland and Verbeamtung date choose the income limit that the later
            // tariff lookups use.
            BT_Person beihilfeberechtigter = GetBeihilfeberechtigtenZuPerson(Kunde, Partner, Minderjaehrig, versichertePerson);
            bool erfolg = true;

            var awAnzahlBeihilfeberechtigte = GetAnzahlBeihilfeberechtigten_ZuPerson(Kunde, Partner, Minderjaehrig,
                                                                                     versichertePerson);

            // Despite its name, the result is a collection of allowed basis tariff enums. It is
            // compared with the selected tariffs below.
            var anzahlGuetigerBasistarife = BT_BeihilfeTarife.GetErlaubteBasisTarife(beihilfeberechtigter, versichertePerson, GetEinkommensgrenzeBundeslandBeihilfe(beihilfeberechtigter.GetBundesland(), GetVerbeamtungVorStichtagFuerBeihilfe(beihilfeberechtigter), false, false, false), awAnzahlBeihilfeberechtigte);

            var ausgewaehlteTarife = new List<DM.Bipro.Kranken.BT_Tarif.KV_TARIFE>();

            foreach (var tarif in _produkt.Elementarprodukt.OfType<BT_Tarif>().Where(_tarif => BT_BeihilfeTarife.IstBasisTarif(KV_TarifID(_tarif.TarifID))))
            {
                ausgewaehlteTarife.Add(KV_TarifID(tarif.TarifID));
            }

            // The sets must match exactly. If allowed is {A,B} and selected is {A,C}, the counts
            // are both 2, but the intersection {A} has 1 element, so this is an error. If allowed
            // is {A} and selected is {A,A}, the counts 1 and 2 differ, so this is also an error.
            if (anzahlGuetigerBasistarife.Count != ausgewaehlteTarife.Count || anzahlGuetigerBasistarife.Intersect(ausgewaehlteTarife).Count() != anzahlGuetigerBasistarife.Count)
            {
                //Fehler
                String erlaubteTarife = String.Empty;
                foreach (var anzahl in anzahlGuetigerBasistarife)
                {
                    // Builds a slash-separated list for the message. Allowed [X,Y] gives "X/Y/",
                    // and the trim then gives "X/Y".
                    erlaubteTarife += anzahl + "/";
                }
                erlaubteTarife = erlaubteTarife.TrimEnd('/');

                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, String.Format(Resources.FehlerBasisTarifFuerPerson, GetBezeichnungPerson(versichertePerson), erlaubteTarife)));
                erfolg = false;
            }



            // Stationäre Tarife
            List<DM.Bipro.Kranken.BT_Tarif.KV_TARIFE> erlaubteStationaereTarife;
            // Collects the stationary tariffs actually chosen in the product, to compare them with
            // the allowed set.
            var stationaereTarifeVorhanden = new List<DM.Bipro.Kranken.BT_Tarif.KV_TARIFE>();
            // Stationäre Tarife
            foreach (var tarif in _produkt.Elementarprodukt.OfType<BT_Tarif>().Where(_tarif => BT_BeihilfeTarife.IstStationaererTarif(KV_TarifID(_tarif.TarifID))))
            {
                stationaereTarifeVorhanden.Add(KV_TarifID(tarif.TarifID));
            }

            erlaubteStationaereTarife = BT_BeihilfeTarife.GetErlaubteStationaereTarife(beihilfeberechtigter, versichertePerson, GetEinkommensgrenzeBundeslandBeihilfe(beihilfeberechtigter.GetBundesland(), GetVerbeamtungVorStichtagFuerBeihilfe(beihilfeberechtigter), false, false, false), awAnzahlBeihilfeberechtigte, _produkt);
            // Any only runs the lambda when at least one stationary tariff is chosen, so a product
            // with none never fails here. Otherwise every chosen tariff must be allowed, and the
            // counts must be equal. Chosen {S1} with allowed {S1,S2} fails because 1 ≠ 2.
            if (stationaereTarifeVorhanden.Any(_tarif => !erlaubteStationaereTarife.Contains(_tarif)
                        || (stationaereTarifeVorhanden.Count > 0 && !(stationaereTarifeVorhanden.Count == erlaubteStationaereTarife.Count))))
            {
                String erlaubteTarife = String.Empty;
                // When nothing is allowed, a fixed sentence replaces the empty tariff list in the
                // message.
                if (!erlaubteStationaereTarife.Any())
                {
                    erlaubteTarife = "Es kann kein stationärer Tarif abgeschlossen werden.";
                }
                else
                {
                    foreach (var anzahl in erlaubteStationaereTarife)
                    {
                        erlaubteTarife += anzahl + "/";
                    }
                    erlaubteTarife = erlaubteTarife.TrimEnd('/');
                }

                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, String.Format(Resources.FehlerStationaererTarifFuerPerson, GetBezeichnungPerson(versichertePerson), erlaubteTarife)));
                erfolg = false;
            }

            // Ergänzungstarife
            var erlaubteErgaenzungstarife = new List<DM.Bipro.Kranken.BT_Tarif.KV_TARIFE>();

            // Despite its name, this list collects the supplement tariffs that are present in the
            // product, not the permitted ones.
            foreach (var tarif in _produkt.Elementarprodukt.OfType<BT_Tarif>().Where(_tarif => BT_BeihilfeTarife.IstErgaenzungsTarif(KV_TarifID(_tarif.TarifID))))
            {
                erlaubteErgaenzungstarife.Add(KV_TarifID(tarif.TarifID));
            }

            // At most one supplement tariff is allowed. Null means that none may be chosen.
            DM.Bipro.Kranken.BT_Tarif.KV_TARIFE? ergaenzungsTarifErlaubt =
                BT_BeihilfeTarife.GetErlaubtenErgaenzungsTarif(beihilfeberechtigter, versichertePerson,
                                                               _produkt, PersonenListe.ToList(),
                                                               GetVerbeamtungVorStichtagFuerBeihilfe(beihilfeberechtigter),
                                                               GetEinkommensgrenzeBundeslandBeihilfe(
                                                                   beihilfeberechtigter.GetBundesland(),
                                                                   GetVerbeamtungVorStichtagFuerBeihilfe(
                                                                       beihilfeberechtigter)));


            // Every chosen supplement must equal the single allowed one. When the allowed value is
            // null, any chosen supplement fails. An empty selection never fails.
            if (erlaubteErgaenzungstarife.Any(_tarif => _tarif != ergaenzungsTarifErlaubt))
            {
                //Fehler
                var erlaubtTarif = ergaenzungsTarifErlaubt != null
                                       ? ergaenzungsTarifErlaubt.ToString()
                                       : "Es kann kein Ergänzungs-Tarif abgeschlossen werden.";
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, String.Format(Resources.FehlerErgaenzungsTarifFuerPerson, GetBezeichnungPerson(versichertePerson), erlaubtTarif)));
                erfolg = false;
            }

            // These checks run for every tariff in the product, whatever its category.
            foreach (var tarif in _produkt.Elementarprodukt.OfType<BT_Tarif>())
            {
                var tarifEnum = KV_TarifID(tarif.TarifID);
                // A tariff outside the beihilfe tariff set is always an error, even if the checks
                // above passed.
                if (!BT_BeihilfeTarife.IstTarifAusBeihilfe(tarifEnum))
                {
                    // FEHLER
                    MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, string.Format(Resources.FehlerTarifNichtAusBeihilfe, tarifEnum)));
                    erfolg = false;
                }

                // For PVB tariffs, the recorded answer about limiting the care contribution must
                // be one of the valid answers.
                if (tarif.IstPVB())
                {
                    // Beitragsbegrenzung

                    var moeglicheAnswers = versichertePerson.Partnerbeziehung == null
                                               ? BT_BeihilfePflegePflichtInfo.Liste().ToList()
                                               : (versichertePerson.Partnerbeziehung.Any(_beziehung => _beziehung.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || _beziehung.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || _beziehung.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04)
                                                      ?
                                                          BT_BeihilfePflegePflichtInfo.ListeKind().ToList()
                                                      : BT_BeihilfePflegePflichtInfo.Liste().ToList());

                    var ppvHoechstbeitrag = BT_BeihilfePflegePflichtInfo.Create(versichertePerson, _produkt, true);

                    // The check fails when no answer could be built or when its Text equals no
                    // entry's Wert.
                    if (ppvHoechstbeitrag == null || !moeglicheAnswers.Any(_eintrag => _eintrag.Wert == ppvHoechstbeitrag.Text))
                    {
                        MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, string.Format(Resources.FehlerPVBBeitragsbegrenzungFuerPersonFehlt, GetBezeichnungPerson(versichertePerson))));
                        erfolg = false;
                    }
                }

                if (tarif.IstZEP80())
                {
                    // FEHLER
                    List<IBT_Meldung> meldungen;
                    // The dental check supplies its own messages through the out parameter, and
                    // they are appended unchanged.
                    if (!BT_BeihilfeTarife.ZahntarifeBeihilfeErlaubt(versichertePerson, _produkt, true, out meldungen))
                    {
                        Meldungen.AddRange(meldungen);
                        erfolg = false;
                    }
                }

                if (tarif.HatAnwartschaft())
                {
                    // Starts as null. AnwartschaftErlaubt fills it through ref when it reports a
                    // failure.
                    List<IBT_Meldung> meldungen = null;
                    if (!BT_BeihilfeTarife.AnwartschaftErlaubt(tarifEnum, ref meldungen))
                    {
                        Meldungen.AddRange(meldungen);
                        erfolg = false;
                    }
                }
            }

            // This is a deferred query, so the calls to Any, First, Count and the foreach below
            // each evaluate it again.
            var tarife = _produkt.Elementarprodukt.OfType<BT_Tarif>().Where(_tarif => BT_BeihilfeTarife.IstBasisTarif(KV_TarifID(_tarif.TarifID)));
            // The first basis tariff's Anwartschaft ID is the reference. It is null when the
            // product has no basis tariff.
            var awvIdHauptTarif = tarife.Any() ? tarife.First().AnwartschaftID : null;
            // This only applies with two or more basis tariffs. All of them must share the first
            // one's Anwartschaft ID, so IDs "1" and null on two basis tariffs raise the error.
            if (tarife.Count() > 1 && tarife.Any(_tarif => _tarif.AnwartschaftID != awvIdHauptTarif))
            {
                // ERROR
                var tarifAusgabe = string.Empty;
                foreach (var tarif in tarife)
                {
                    tarifAusgabe += BT_KrankenBasis.TarifIdFuerAusgabe(KV_TarifID(tarif.TarifID)) + ", ";
                }
                // "A, B, " becomes "A, B": trimming the trailing space first exposes the last
                // comma so it can be removed.
                tarifAusgabe = tarifAusgabe.TrimEnd(' ').TrimEnd(',');

                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, String.Format(Resources.FehlerAwvUnterschiedlich, _produkt.ID, tarifAusgabe)));
                erfolg = false;
            }

            // False if any check above failed. The checks do not stop at the first failure.
            return erfolg;
        }

        /// <summary>
        /// Returns false when the insured person is null or no partner is found for its PartnerID.
        /// Otherwise the partner's own setting for the given care type decides.
        /// </summary>
        protected bool GetAbsicherungGewuenscht(BT_VersichertePerson _p, BT_ST_Versorgungsart _versorgungsArt)
        {
            if (_p == null)
            {
            return false;
                }

            BT_Partner partner = HolePartner(_p.PartnerID);

            if (partner == null)
            {
                return false;
            }

            return partner.GetAbsicherungGewuenscht(_versorgungsArt);
        }

        #endregion

        #region Klassenmethoden

        /// <summary>
        /// Liest den KvTab-Pfad aus der Konfiguration
        /// </summary>
        public static string KvTabPfadAusConfig
        {
            get
            {
                // The configuration is looked up again on each access.
                var krankenKonf = BT_Konfiguration.GetKonfiguration("KrankenKonfiguration") as BT_KrankenKonfiguration;
                // Returns the path only when it is non-empty. A missing configuration or an empty
                // path leads to the exception below.
                if (krankenKonf != null && krankenKonf.KvTabellenPfad.Length > 0)
                {
                    return krankenKonf.KvTabellenPfad;
                }

                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Error_EnsureNotNull, String.Format("{0} {1}", "Die Konfiguration konnte nicht gelesen werden.", "KvTabellen-Pfad konnte nicht automatisch gelesen werden.")));
            }
        }

        public static DateTime BapTerminAusConfig
        {
            get
            {
                var krankenKonf = BT_Konfiguration.GetKonfiguration("KrankenKonfiguration") as BT_KrankenKonfiguration;
                if (krankenKonf != null && krankenKonf.BapTermin.Length > 0)
                {
                    // DateTime.Parse uses the current culture and throws a FormatException if the
                    // stored text is not a date.
                    return DateTime.Parse(krankenKonf.BapTermin);
                }

                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Error_EnsureNotNull, String.Format("{0} {1}", "Die Konfiguration konnte nicht gelesen werden.", "Kv-Beitragsanpassung konnte nicht automatisch gelesen werden.")));
            }
        }

        public static DateTime BapTerminPflegeAusConfig
        {
            get
            {
                // Same pattern as BapTerminAusConfig, but for the care adjustment date. IstUnisex
                // uses this date as its cut-off.
                var krankenKonf = BT_Konfiguration.GetKonfiguration("KrankenKonfiguration") as BT_KrankenKonfiguration;
                if (krankenKonf != null && krankenKonf.BapTerminPflege.Length > 0)
                {
                    return DateTime.Parse(krankenKonf.BapTerminPflege);
                }

                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Error_EnsureNotNull, String.Format("{0} {1}", "Die Konfiguration konnte nicht gelesen werden.", "Kv-Beitragsanpassung konnte nicht automatisch gelesen werden.")));
            }
        }

        #region Umwandlungen

        /// <summary>
        /// Linear search in which the array position becomes the enum value, so kvversarten must be
        /// ordered like KV_VERSART. The string comparison is case-sensitive. No match, including
        /// null input, returns NIX.
        /// </summary>
        public static KV_VERSART KV_VersartID(string _versart)
        {
            for (int i = 0; i < kvversarten.Length; i++)
            {
                if (kvversarten[i].Equals(_versart))
                {
                    return (KV_VERSART)i;
                }
            }
            return KV_VERSART.NIX;
        }

        public static String KV_VersartID(KV_VERSART _versartid)
        {
            // Reverse mapping by array index. NIX has no entry and returns "<keine>" instead.
            return _versartid != KV_VERSART.NIX ? kvversarten[(int)_versartid] : "<keine>";
        }

        public static Boolean IstAuslandsreisekranken(String _tarif)
        {
            // Unknown strings map to NIX and are rejected before the enum overload runs. The other
            // string overloads below follow the same pattern.
            BT_Tarif.KV_TARIFE tarif = KV_TarifID(_tarif);
            if (tarif == BT_Tarif.KV_TARIFE.NIX)
            {
                return false;
            }

            return IstAuslandsreisekranken(tarif);
        }

        public static Boolean IstAuslandsreisekranken(BT_Tarif.KV_TARIFE _tarifid)
        {
            // Only REKUZ70 and REKUZ90 count as foreign travel tariffs.
            return (_tarifid == BT_Tarif.KV_TARIFE.REKUZ70 ||
                    _tarifid == BT_Tarif.KV_TARIFE.REKUZ90);
        }

        public static Boolean IstPflegepflicht(String _tarif)
        {
            BT_Tarif.KV_TARIFE tarif = KV_TarifID(_tarif);
            if (tarif == BT_Tarif.KV_TARIFE.NIX)
            {
                return false;
            }

            return IstPflegepflicht(tarif);
        }

        public static Boolean IstPflegepflicht(BT_Tarif.KV_TARIFE _tarifid)
        {
            // Only the two STGZPFLEGEPFLICHTKIND variants count as compulsory care tariffs.
            return (_tarifid == BT_Tarif.KV_TARIFE.STGZPFLEGEPFLICHTKINDZ || _tarifid == BT_Tarif.KV_TARIFE.STGZPFLEGEPFLICHTKIND);
        }

        public static Boolean IstNettotarif(BT_Tarif.KV_TARIFE _tarifid)
        {
            // A fixed whitelist. Any tariff not listed, including NIX, is not a net tariff.
            switch (_tarifid)
            {
                case BT_Tarif.KV_TARIFE.GZSEHHILFEZ:
                case BT_Tarif.KV_TARIFE.GZZAHNERSATZPRO:
                case BT_Tarif.KV_TARIFE.STGZPFLEGEPFLICHTKIND:
                case BT_Tarif.KV_TARIFE.SZPF90N: 	//SZPF90+ 
                case BT_Tarif.KV_TARIFE.SZPF90CN:   //SZPF90C+ 
                case BT_Tarif.KV_TARIFE.TZPF90: 	//TZPF90+ 
                case BT_Tarif.KV_TARIFE.TZPF90C: 	//TZPF90C+ 
                case BT_Tarif.KV_TARIFE.PKVKIUA: 	//PKVKIU+ 
                case BT_Tarif.KV_TARIFE.PKVKIUN: 	//PKVKIUN 
                case BT_Tarif.KV_TARIFE.KIUC: 		//PKVKIUC 
                case BT_Tarif.KV_TARIFE.KIUCP: 		//PKVKIUCP 
                case BT_Tarif.KV_TARIFE.KIUCPZ: 	//PKVKIUCPZ 
                case BT_Tarif.KV_TARIFE.KIUGRPCP:   //PKVKIUGRPCP 
                case BT_Tarif.KV_TARIFE.KIUQP: 		//PKVKIUQP 
                case BT_Tarif.KV_TARIFE.KIUQPI: 	// PKVKIUQPI 
                    return true;

                default:
                    return false;
            }
        }

        public static Boolean IstUnisex(BT_Tarif.KV_TARIFE _tarifid, DateTime? _beginn)
        {
            // Listed tariffs are unisex only from the care adjustment date onward. Unlisted
            // tariffs return false without reading the configuration, so a missing configuration
            // only throws for listed tariffs.
            switch (_tarifid)
            {
                case BT_Tarif.KV_TARIFE.GZMS80CP:
                case BT_Tarif.KV_TARIFE.GZMS80U:
                case BT_Tarif.KV_TARIFE.GZZAHNERSATZ:
                case BT_Tarif.KV_TARIFE.GZMS80CU:
                case BT_Tarif.KV_TARIFE.DENTALEKU90HVZ:
                case BT_Tarif.KV_TARIFE.KIUCP:
                case BT_Tarif.KV_TARIFE.KIUCPZ:
                case BT_Tarif.KV_TARIFE.KIUGRPCP:
                case BT_Tarif.KV_TARIFE.KIUQP:
                case BT_Tarif.KV_TARIFE.KIUQPI:
                case BT_Tarif.KV_TARIFE.PKVKIUA:
                case BT_Tarif.KV_TARIFE.TZPF90: 	//TZPF90+ 
                case BT_Tarif.KV_TARIFE.TZPF90C: 	//TZPF90C+ 
                // 07/2014 neue bzw. zusaetzlich unisex-Tarife
                case BT_Tarif.KV_TARIFE.STAMS: 	    //STA-MS 
                case BT_Tarif.KV_TARIFE.STAMSZ: 	//STA-MSZ 
                case BT_Tarif.KV_TARIFE.SMA2: 	    //SMA2 
                case BT_Tarif.KV_TARIFE.SMA2Z:      //SMA2Z 
                    // The comparison is lifted over the nullable begin date, so a null begin
                    // returns false. A begin equal to the configured date counts as unisex.
                    return (_beginn >= BapTerminPflegeAusConfig);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Delegates to the enum overload after rejecting unknown tariff strings.
        /// </summary>
        public static Boolean IstVolltarif(String _tarif)
        {
            BT_Tarif.KV_TARIFE tarifenum = KV_TarifID(_tarif);
            if (tarifenum == BT_Tarif.KV_TARIFE.NIX)
            {
                return false;
            }
            return IstVolltarif(tarifenum);
        }

        /// <summary>
        /// Same string-to-enum pattern, delegating to the enum overload for the ZALRORIX check.
        /// </summary>
        public static Boolean IstZALRORIXZusatztarif(String _tarif)
        {
            BT_Tarif.KV_TARIFE tarifenum = KV_TarifID(_tarif);
            if (tarifenum == BT_Tarif.KV_TARIFE.NIX)
            {
                return false;
            }
            return IstZALRORIXZusatztarif(tarifenum);
        }


        #endregion
        #endregion
    }
}
