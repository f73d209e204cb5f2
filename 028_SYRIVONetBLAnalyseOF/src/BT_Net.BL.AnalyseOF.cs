/*
 * Defines a fixed set of string keys and a three-valued person kind, with no logic of its own. The
 * static class holds only public const string fields, clustered by member-name prefix into tab,
 * group, person, salary, expense, pension, contract, property, consent and page keys. Code that
 * uses a key gets its literal value, and because these are constants C# copies the value into
 * every referencing assembly at compile time, so a changed value reaches other assemblies only
 * after they are rebuilt. Member name and value often differ, so anything that matches on text
 * must use the value as written.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AnalyseOF;

namespace SYRIVO.Net.BL.AnalyseOF
{
    /// <summary>
    /// Static, so it cannot be instantiated and carries no state beyond its constants. C# string
    /// equality and switch on strings compare ordinally and case-sensitively by default, so "Strom"
    /// and "strom" would count as different keys; the casing of every value below matters.
    /// </summary>
    public static class BT_AnalyseEfiSchluessel
    {
        /// <summary>
        /// The named tab keys use the member name without the Tab prefix as their value, so
        /// TabGesetzlicheRente gives "GesetzlicheRente". TabBlatt04 to TabBlatt13 run from 04 to 13
        /// without gaps and keep a leading zero, so a key built from the number 4 must read
        /// "Blatt04", not "Blatt4".
        /// </summary>
        public const string TabVersorgung = "Versorgung";
        public const string TabGesundheit = "Gesundheit";
        public const string TabRisiko = "Risiko";
        public const string TabVermoegen = "Vermoegen";
        public const string TabAusgabe = "Ausgabe";
        public const string TabEinwilligungen = "Einwilligungen";
        public const string TabBeratung = "Beratung";
        public const string TabPersoenlicheDaten = "PersoenlicheDaten";
        public const string TabEinnahmenAusgaben = "EinnahmenAusgaben";
        public const string TabGesetzlicheRente = "GesetzlicheRente";
        public const string TabRundumSchutzMobil = "RundumSchutzMobil";
        public const string TabSchutzHabUndGut = "SchutzHabUndGut";
        public const string TabExistenzsicherheit = "Existenzsicherheit";
        public const string TabBlatt04 = "Blatt04";
        public const string TabBlatt05 = "Blatt05";
        public const string TabBlatt06 = "Blatt06";
        public const string TabBlatt07 = "Blatt07";
        public const string TabBlatt08 = "Blatt08";
        public const string TabBlatt09 = "Blatt09";
        public const string TabBlatt10 = "Blatt10";
        public const string TabBlatt11 = "Blatt11";
        public const string TabBlatt12 = "Blatt12";
        public const string TabBlatt13 = "Blatt13";

        public const string Abschluss = "Abschluss";

        /// <summary>
        /// Most group keys shorten the Gruppe of the member name to Grp in the value, so
        /// GruppeKunde gives "GrpKunde". GruppePersonen gives the singular "GrpPerson", and several
        /// later groups keep the full word "Gruppe", so a value cannot be derived mechanically from
        /// its member name.
        /// </summary>
        public const string GruppeKunde = "GrpKunde";
        public const string GruppePartner = "GrpPartner";
        public const string GruppeKinder = "GrpKinder";
        public const string GruppeKind = "GrpKind";
        public const string GruppePersonen = "GrpPerson";

        public const string GruppeKfz = "GrpKfz";
        public const string GruppeUnfall = "GrpUnfall";
        public const string GruppeRechtschutz = "GrpRechtschutz";
        public const string GruppeHaftpflicht = "GrpHaftpflicht";
        public const string GruppeHausrat = "GrpHausrat";
        /// <summary>
        /// The value carries the extra word Hausrat, so it differs from GruppeHausrat's value
        /// "GrpHausrat". The two keys stay distinct, but a test for values that contain "Hausrat"
        /// matches both.
        /// </summary>
        public const string GruppeWohngebaede = "GrpWohngebaedeHausrat";
        public const string GruppeGesetzlicheRente = "GrpGesetzlicheRente";
        public const string GruppeEinkommenssituation = "GrpEinkommenssituation";
        public const string GruppeAusgabensituation = "GrpAusgabensituation";

        public const string GruppeKrankenversicherung = "GrpKrankenversicherung";
        public const string GruppePflegeversicherung = "GrpPflegeversicherung";
        public const string GruppeRisikoversicherung = "GrpRisikoversicherung";
        public const string GruppeKapitalVertraege = "GrpKapitalVertraege";

        public const string GruppeFolgetermin = "GrpFolgetermin";
        public const string GruppeNotiz = "GrpNotiz";
        public const string GruppeKalender = "GrpKalender";

        /// <summary>
        /// Member name and value use different words, so anything that matches on the string sees
        /// "GrpAnalyse", not "GrpAusgabe".
        /// </summary>
        public const string GruppeAusgabe = "GrpAnalyse";

        /// <summary>
        /// The value drops the word Schutz: GruppeRundumSchutzMobil gives "GrpRundumMobil", while
        /// BeratungRundumSchutzMobil keeps the full phrase.
        /// </summary>
        public const string GruppeRundumSchutzMobil = "GrpRundumMobil";
        public const string GruppeExistenzsicherheit = "GrpExistenzsicherheit";
        public const string GruppeHabUndGut = "GrpHabUndGut";
        public const string GruppeZukunftssicherheit = "GrpZukunftssicherheit";

        public const string GruppeGlasversicherung = "GrpGlasversicherung";
        public const string GruppeWeitereHabUndGut = "GrpWeitereHabUndGut";

        /// <summary>
        /// Person values start with "Pers" and shorten some words, so PersonFamilienstand gives
        /// "PersFamStand" and PersonKindZuordnungSteuer gives "PersKindSteuer". PersonArbeitgeber's
        /// value begins with "Pern", so a starts-with test on "Pers" covers eight of these nine
        /// keys but not that one.
        /// </summary>
        public const string PersonGebDat = "PersGebDat";
        public const string PersonGeschlecht = "PersGeschlecht";
        public const string PersonStellung = "PersStellung";
        public const string PersonBeruf = "PersBeruf";
        public const string PersonArbeitgeber = "PernArbeitgeber";
        public const string PersonFamilienstand = "PersFamStand";
        public const string PersonAnzahlKinder = "PersAnzahlKinder";
        public const string PersonKindZuordnungSteuer = "PersKindSteuer";
        public const string PersonKindZuordnungRiester = "PersKindRiester";

        public const string Bundesland = "Bundesland";

        /// <summary>
        /// These values equal their member names, and "WeitereEingabe" at the later key of that
        /// name is a prefix of both. A starts-with test on "WeitereEingabe" therefore matches all
        /// three keys.
        /// </summary>
        public const string WeitereEingabePartner = "WeitereEingabePartner";
        public const string WeitereEingabeKind = "WeitereEingabeKind";        
        public const string AnalysePartnerDatenNotiz = "AnalysePartnerDatenNotiz";

        /// <summary>
        /// Unlike the Grp keys above, these two values keep the full word "Gruppe".
        /// </summary>
        public const string GruppeGesamteVersorgungssituation = "GruppeGesamteVersorgungssituation";
        public const string GruppeVersorgungssituation = "GruppeVersorgungssituation";
        
        /// <summary>
        /// The Beratung keys use values that start with "Situation", the same prefix as the
        /// Situation keys below. A starts-with test on "Situation" therefore matches all nine keys
        /// from BeratungRundumSchutzMobil through SituationVermoegen, not just the four named
        /// Situation.
        /// </summary>
        public const string BeratungRundumSchutzMobil = "SituationRundumSchutzMobil";
        public const string BeratungExistenzsicherheit = "SituationExistenzsicherheit";
        public const string BeratungSchutzHabUndGut = "SituationSchutzHabUndGut";
        public const string BeratungZukunftssicherheit = "SituationZukunftssicherheit";

        public const string BeratungEinzelanalyse = "SituationEinzelanalyse";

        public const string SituationVersorgung = "SituationVersorgung";
        public const string SituationGesundheit = "SituationGesundheit";
        public const string SituationRisiko = "SituationRisiko";
        public const string SituationVermoegen = "SituationVermoegen";

        /// <summary>
        /// Only the group key shortens to "GrpGehalt"; every other Gehalt key here uses its member
        /// name as its value.
        /// </summary>
        public const string GruppeGehalt = "GrpGehalt";
        public const string GehaltKiSt = "GehaltKiSt";
        public const string GehaltKVArt = "GehaltKVArt";
        public const string GehaltKVUnternehmen = "GehaltKVUnternehmen";
        public const string GehaltKVBeitragMtl = "GehaltKVBeitragMtl";
        public const string GehaltKVSteuerBeitragMtl = "GehaltKVSteuerBeitragMtl";
        public const string GehaltPflegeBeitragMtl = "GehaltPflegeBeitragMtl";
        public const string GehaltPflegeSteuerBeitragMtl = "GehaltPflegeSteuerBeitragMtl";
        public const string GehaltPflegeZusatz = "GehaltPflegeZusatz";


        public const string GehaltBruttoMtl = "GehaltBruttoMtl";
        public const string GehaltAnzahl = "GehaltAnzahl";

        public const string VorgabeArt = "VorgabeArt";
        public const string VorgabeRente = "VorgabeRente";
        public const string VorgabeRentePartner = "VorgabeRentePartner";

        public const string GehaltNettoMtl = "GehaltNettoMtl";
        public const string GehaltBruttoAnno = "GehaltBruttoAnno";
        public const string GehaltVwlAG = "GehaltVwlAG";

        public const string GruppeEinnahmen = "GrpEinnahmen";
        public const string EinnahmenSonstige = "EinnahmenSonstige";


        /// <summary>
        /// Betrag and Zahlweise are plain words with no prefix, so they can match exactly only
        /// where no other key with the same text is in play.
        /// </summary>
        public const string Betrag = "Betrag";
        public const string Zahlweise = "Zahlweise";

        public const string GruppeAusgabenUeberschrift = "GrpAusgabenUeberschrift";
        public const string GruppeAusgaben = "GrpAusgaben";
        public const string GruppeKredit = "GruppeKredit";

        /// <summary>
        /// TabelleAusgaben keeps its member name as its value, unlike the Grp group keys just
        /// above.
        /// </summary>
        public const string TabelleAusgaben = "TabelleAusgaben";
        /// <summary>
        /// For most expense amounts, appending "Zahlweise" to the amount's value gives its
        /// frequency key, for example "Strom" and "StromZahlweise". Thirteen pairs work this way.
        /// AusgabenSonstig, Hausgeld and Grundsteuer do not: their frequency values are
        /// "AusgabenSonstigesZahlweise", "HausgeldZahlweise" and "GrunsteuerZahlweise".
        /// AusgabenSchulden and KreditAblauf have no frequency key at all.
        /// </summary>
        public const string AusgabenMiete = "AusgabenMiete";
        public const string AusgabenMieteZahlweise = "AusgabenMieteZahlweise";
        public const string AusgabenLebensunterhalt = "AusgabenLebensunterhalt";
        public const string AusgabenLebensunterhaltZahlweise = "AusgabenLebensunterhaltZahlweise";
        public const string AusgabenSchulden = "AusgabenSchulden";
        public const string AusgabenSonstig = "AusgabenSonstig";
        public const string AusgabenSonstigesZahlweise = "AusgabenSonstigesZahlweise";
        public const string AusgabeArt = "AusgabeArt";

        /// <summary>
        /// The member names speak of Rate and Kredit, but the values use a loan word. The first two
        /// values spell "Dahrlehen" and the Ablauf value spells "Darlehen", so a single starts-with
        /// test on either spelling matches only part of this trio.
        /// </summary>
        public const string Ratenhoehe = "Dahrlehen";
        public const string KreditZahlweise = "DahrlehenZahlweise";
        public const string KreditAblauf = "DarlehenAblauf";
        /// <summary>
        /// The value is "Hauslged", which does not share its stem with the frequency key
        /// "HausgeldZahlweise". A lookup that builds one from the other gets no match.
        /// </summary>
        public const string Hausgeld = "Hauslged";
        public const string HausgeldZahlweise = "HausgeldZahlweise";
        public const string Verbindlichkeiten = "Verbindlichkeiten";
        public const string VerbindlichkeitenZahlweise = "VerbindlichkeitenZahlweise";
        
        
        public const string Strom = "Strom";
        public const string StromZahlweise = "StromZahlweise";

        public const string Wasser = "Wasser";
        public const string WasserZahlweise = "WasserZahlweise";

        /// <summary>
        /// The member is named Heizung, but both values use "Heizkosten". Appending "Zahlweise" to
        /// the amount value still gives the frequency key.
        /// </summary>
        public const string Heizung = "Heizkosten";
        public const string HeizungZahlweise = "HeizkostenZahlweise";


        public const string Abfall  = "Abfall";
        public const string AbfallZahlweise  = "AbfallZahlweise";

        /// <summary>
        /// The frequency key's member name and value both read "Grunsteuer", without the d, so they
        /// differ from the amount value "Grundsteuer" in that letter.
        /// </summary>
        public const string Grundsteuer = "Grundsteuer";
        public const string GrunsteuerZahlweise = "GrunsteuerZahlweise";

        public const string Telefon = "Telefon";
        public const string TelefonZahlweise = "TelefonZahlweise";
        
        public const string Rundfunkgebuehr = "Rundfunkgebuehr";
        public const string RundfunkgebuehrZahlweise = "RundfunkgebuehrZahlweise";

        public const string Freizeit = "Freizeit";
        public const string FreizeitZahlweise = "FreizeitZahlweise";

        public const string Urlaub = "Urlaub";
        public const string UrlaubZahlweise = "UrlaubZahlweise";

        public const string Mobilitaet = "Mobilitaet";
        public const string MobilitaetZahlweise = "MobilitaetZahlweise";


        /// <summary>
        /// Several customer keys shorten Kunde to "Knd", as in "GrpKndVersorgung", the Gesundheit,
        /// Risiko and Besitz groups and KundenNr's "KndNr". GruppeKundeVersorgungRisiko and
        /// GruppeKundeVersorgungRechtschutz keep "Kunde" in full, so a search for "Knd" misses
        /// those two.
        /// </summary>
        public const string GruppeKundeVersorgung = "GrpKndVersorgung";            
        public const string GruppeVersorgung = "GruppeVersorgung";

        /// <summary>
        /// All three values equal their member names and share the prefix "RenteBeginn". A
        /// starts-with test on that prefix matches exactly these three keys.
        /// </summary>
        public const string RenteBeginnVorgabeArt = "RenteBeginnVorgabeArt";
        public const string RenteBeginnDatum = "RenteBeginnDatum";
        public const string RenteBeginnAlter = "RenteBeginnAlter";
        
        public const string GruppeGesetzlicheVersorgung = "GrpGesetzlicheVersorgung";
        /// <summary>
        /// GruppeZusatzversorgung keeps "Gruppe" in its value, while the other four groups in this
        /// block use "Grp".
        /// </summary>
        public const string GruppeZusatzversorgung = "GruppeZusatzversorgung";
        public const string GruppeBav = "GrpBav";
        public const string GruppePrivateVersorgung = "GrpPrivateVersorgung";
        public const string GruppeUnfallAbsicherung = "GrpUnfallAbsicherung";

        public const string BisherigeRentenanwartschaft = "BisherigeRentenanwartschaft";        

        /// <summary>
        /// These values equal their member names. RenteBu is a prefix of "RenteBuHalb" and
        /// "RenteBuOeffentlicherDienst", and RenteAlter and RenteTod are prefixes of their
        /// OeffentlicherDienst keys, so only exact comparison tells each key from its longer
        /// sibling.
        /// </summary>
        public const string RenteBu = "RenteBu";
        public const string RenteBuHalb = "RenteBuHalb";        
        public const string RenteBuOeffentlicherDienst = "RenteBuOeffentlicherDienst";
        public const string RenteAlter = "RenteAlter";
        public const string RenteAlterOeffentlicherDienst = "RenteAlterOeffentlicherDienst";
        public const string RenteTod = "RenteTod";
        public const string RenteTodOeffentlicherDienst = "RenteTodOeffentlicherDienst";

        public const string GruppeSonstige = "GrpSonstige";
        public const string SonstigeTxt = "SonstigeTxt";

        /// <summary>
        /// The Rechtschutz keys use their member names as values. The four RisikoSparte keys share
        /// one prefix with RisikoSparteStrafrecht, so a starts-with test on "RisikoSparte" matches
        /// five keys.
        /// </summary>
        public const string OberpunktRechtschutz = "OberpunktRechtschutz";
        public const string RisikoSparteBeruf = "RisikoSparteBeruf";
        public const string RisikoSpartePrivat = "RisikoSpartePrivat";
        public const string RisikoSparteVerkehr = "RisikoSparteVerkehr";
        public const string RisikoSparteGrundstueckMiete = "RisikoSparteGrundstueckMiete";

        public const string RisikoSparteStrafrecht = "RisikoSparteStrafrecht";

        public const string OberpunktVersicherteGefahrenWohngebaeude = "OberpunktVersicherteGefahrenWohngebaeude";
        public const string OberpunktVersicherteGefahrenHausrat = "OberpunktVersicherteGefahrenHausrat";

        /// <summary>
        /// "VersicherteGefahrenElementar" is a prefix of "VersicherteGefahrenElementarHausrat", so
        /// a starts-with test on the first matches both. Only exact comparison separates them.
        /// </summary>
        public const string VersicherteGefahrenFeuer = "VersicherteGefahrenFeuer";
        public const string VersicherteGefahrenLeitungswasser = "VersicherteGefahrenLeitungswasser";
        public const string VersicherteGefahrenSturm = "VersicherteGefahrenSturm";
        public const string VersicherteGefahrenElementar = "VersicherteGefahrenElementar";
        public const string VersicherteGefahrenElementarHausrat = "VersicherteGefahrenElementarHausrat";
        public const string VersicherteGefahrenRueckstau = "VersicherteGefahrenRueckstau";


        public const string VersicherteGefahrenElektronik = "VersicherteGefahrenElektronik";
        public const string VersicherteGefahrenUeberspannung = "VersicherteGefahrenUeberspannung";
        public const string VersicherteGefahrenFahrrad = "VersicherteGefahrenFahrrad";

        /// <summary>
        /// The button's value reads "ButtonAddNeuenVertrag", not the German verb of its member
        /// name. GruppeBestehendeVertraege and GruppeBestehenderVertrag differ only in their
        /// ending, "e" against "er".
        /// </summary>
        public const string GruppeBestehendeVertraege = "GrpBestehendeVertraege";
        public const string GruppeBestehendePflegeVertraege = "GrpBestehendePflegeVertraege";
        public const string GruppeBestehenderVertrag = "GrpBestehenderVertrag";        
        public const string ButtonNeuenVertragHinzufuegen = "ButtonAddNeuenVertrag";


        /// <summary>
        /// Most contract values start with "Vtrg", but VertragBuArt, VertragAlterArt,
        /// VertragAlterWert, VertragUnfallUebergangsleistung and VertragGapDeckung start with
        /// "Vertrag". A prefix test on "Vtrg" misses those five.
        /// </summary>
        public const string VertragDurchfuehrungsweg = "VtrgDurchfuehrungsweg";
        public const string VertragFinanzierungsform = "VtrgFinanzForm";
        public const string VertragTarifArt = "VtrgTarifArt";
        /// <summary>
        /// The member name and its value use different words. Anything that matches on the string
        /// sees the value "VtrgRenvarexJN".
        /// </summary>
        public const string VertragEvradorJN = "VtrgRenvarexJN";
        public const string VertragGesellschaft = "VtrgGesellschaft";
        public const string VertragBezeichnung = "VtrgBezeichnung";
        public const string VertragVsnr = "VtrgVsnr";
        public const string VertragBeginn = "VtrgBeginn";
        public const string VertragEnde = "VtrgEnde";

        public const string VertragBuArt = "VertragBuArt";
        public const string VertragBuUeberschrift = "VtrgBuUeberschrift";
        public const string VertragBuAuszahlungsweise = "VtrgBuAuszahlungsweise";
        /// <summary>
        /// These two values capitalise "BU", while VertragBuUeberschrift and
        /// VertragBuAuszahlungsweise use "Bu". A case-sensitive prefix test on "VtrgBu" finds only
        /// the latter two.
        /// </summary>
        public const string VertragBuWert = "VtrgBUWert";
        public const string VertragBuEnde = "VtrgBUEnde";

        public const string DreadDiseaseBaustein = "DreadDiseaseBaustein";
        public const string DreadDiseaseLeistung = "DreadDiseaseLeistung";

        public const string VertragAlterUeberschrift = "VtrgAlterUeberschrift";
        public const string VertragAlterArt = "VertragAlterArt";
        public const string VertragAlterWert = "VertragAlterWert";
        public const string VertragAlterEnde = "VtrgAlterEnde";

        public const string VertragTodUeberschrift = "VtrgTodUeberschrift";
        
        public const string VertragTodArt = "VtrgTodArt";
        public const string VertragTodWert = "VtrgTodWert";
        public const string VertragTodEnde = "VtrgTodEnde";
        public const string VertragGrundsumme = "VtrgGrundsumme";
        public const string VertragHoechsstumme = "VtrgHoechsstumme";
        public const string VertragRente = "VtrgRente";
        public const string VertragAssistance = "VtrgAssistance";
        public const string VertragUnfalltagegeld = "VtrgUnfalltagegeld";
        public const string VertragUnfallAbTag = "VtrgUnfallAbTag";
        /// <summary>
        /// The value drops the word Unfall, giving "VertragUebergangsleistung", and it starts with
        /// "Vertrag" rather than "Vtrg".
        /// </summary>
        public const string VertragUnfallUebergangsleistung = "VertragUebergangsleistung";
        public const string VertragKrankenhaustagegeld = "VtrgKrankenhaustagegeld";


        /// <summary>
        /// The value shortens the last word, giving "VtrgKosmetischeOp".
        /// </summary>
        public const string VertragKosmetischeOperationen = "VtrgKosmetischeOp";

        public const string VertragZalrorixErgaenzungJN = "VtrgZalrorixErgaenzungJN";
        public const string VertragZahnersatzJN = "VtrgZahnersatzJN";
        public const string VertragStationaerJN = "VtrgStationaerJN";
        public const string VertragStationaerAnzahlBetten = "VtrgStationaerAnzahlBetten";
        
        public const string VertragVorsorgeJN = "VtrgVorsorgeJN";
        public const string VertragKrankenhausTagegeldJN = "VtrgKrankenhausTagegeldJN";
        public const string VertragKrankenhausTagegeldEur = "VtrgKrankenhausTagegeldEur";
        public const string VertragPflegeTagEur = "VtrgPflegeTagEur";
        public const string VertragPflegeBahr = "VtrgPflegeBahr";
        public const string VertragPflegeMonatEur = "VtrgPflegeMonatEur";
        /// <summary>
        /// The JN key writes "An" and the Eur key writes "AN". Under case-sensitive comparison
        /// these two stems differ, so "VtrgKrankentagegeldAn" is a prefix of the first key only.
        /// </summary>
        public const string VertragKrankentagegeldAnJN = "VtrgKrankentagegeldAnJN";
        public const string VertragKrankentagegeldANEur = "VtrgKrankentagegeldANEur";
        public const string VertragKrankentagegeldAb = "VtrgKrankentagegeldAb";
        public const string VertragKrankenAuslandJN = "VtrgKrankenAuslandJN";

        /// <summary>
        /// The value shortens Zahlweise to "Zw", unlike the expense frequency keys above, which
        /// spell the word out.
        /// </summary>
        public const string VertragZahlweise = "VtrgZw";
        public const string VertragBeitrag = "VtrgBeitrag";
        public const string VertragAGBeitrag = "VtrgAGBeitrag";
        public const string VertragNotiz = "VtrgNotiz";
        public const string VertragTarif = "VtrgTarif";
        public const string VertragKasko = "VtrgKasko";

        public const string VertragHsn = "VtrgHsn";
        public const string VertragTsn = "VtrgTsn";
        public const string VertragSfKfzHaftpflicht = "VtrgSfKfzHaftpflicht";
        public const string VertragSfVollkasko = "VtrgSfVollkasko";
        public const string VertragKmProJahr = "VtrgKmProJahr";
        public const string VertragErstzulassung = "VtrgErstzulassung";
        public const string VertragErstzulassungVN = "VtrgErstzulassungVN";


        /// <summary>
        /// These values equal their member names. RisikoArt and RisikoVorgabeArt share no prefix
        /// beyond "Risiko", which they also share with the RisikoSparte keys.
        /// </summary>
        public const string VorsorgeImAlter = "VorsorgeImAlter";
        public const string BetrieblicheAltersvorsorge = "BetrieblicheAltersvorsorge";
        public const string Kindervorsorge = "Kindervorsorge";
        public const string Bkv = "Bkv";
        public const string RisikoArt = "RisikoArt";
        public const string RisikoVorgabeArt = "RisikoVorgabeArt";
        public const string RisikoLeistung = "RisikoLeistung";

        /// <summary>
        /// The Bedarf group values place "Grp" after "Bedarf", as in "BedarfGrpBU", rather than at
        /// the start.
        /// </summary>
        public const string BedarfGruppeAnlegerprofil = "BedarfGrpAnlegerprofil";
        public const string BedarfAnlegerprofil = "BedarfAnlegerprofil";

        public const string BedarfGruppeBU = "BedarfGrpBU";
        public const string BedarfGruppeAlter = "BedarfGrpAlter";

        public const string GruppeGesundheitBedarf = "GrpGesundheitBedarf";
        public const string GruppeKundeVersorgungGesundheit = "GrpKndVersorgungGesundheit";
        public const string GruppePartnerVersorgungGesundheit = "GrpPartnerVersorgungGesundheit";
        public const string GruppeKindVersorgungGesundheit = "GrpKindVersorgungGesundheit";


        public const string GruppeZalrorix = "GrpZalrorix";
        public const string ZalrorixJN = "ZalrorixJN";
        public const string ZalrorixSeit = "ZalrorixSeit";
        public const string ZalrorixBeitragssatz = "ZalrorixBeitragssatz";
        public const string GpvBeitragssatz = "GpvBeitragssatz";

        public const string GruppePkv = "GrpPkv";
        public const string PkvJN = "PkvJN";
        public const string PkvArt = "PkvArt";
        public const string GruppePkvAlleLeistungen = "GrpPkvAlleLeistungen";

        public const string GruppeKrankentagegeld = "GrpKrankentagegeld";

        public const string GruppeKundeRisiko = "GrpKndRisiko";

        public const string GruppeKundeBesitz = "GrpKndBesitz";

        /// <summary>
        /// Apart from the Grp group key, the Wohnen keys use their member names as values. The
        /// three WohnenNeubauGeplant keys share that prefix, so a starts-with test on it matches
        /// exactly those three.
        /// </summary>
        public const string GruppeBesitzWohnen = "GrpBesitzWohnen";
        public const string WohnenMieteEigentum = "WohnenMieteEigentum";
        public const string WohnenTyp = "WohnenTyp";

        public const string WohnenGebaeudeWertTyp = "WohnenGebaeudeWertTyp";
        public const string WohnenGebaeudeWert = "WohnenGebaeudeWert";
        public const string WohnenFlaeche = "WohnenFlaeche";
        public const string WohnenBaujahr = "WohnenBaujahr";
        public const string WohnenOeltankJN = "WohnenOeltankJN";
        public const string WohnenOeltankLiter = "WohnenOeltankLiter";

        public const string WohnenNeubauGeplantJN = "WohnenNeubauGeplantJN";
        public const string WohnenNeubauGeplantJahr = "WohnenNeubauGeplantJahr";
        public const string WohnenNeubauGeplantSumme = "WohnenNeubauGeplantSumme";

        public const string GruppeBesitzSonstiges = "GrpBesitzSonstiges";
        /// <summary>
        /// All of these property and hobby keys use their member names as values. The JN keys can
        /// be told from HobbySonstigesText only by their suffix, since both HobbySonstiges keys
        /// share that stem.
        /// </summary>
        public const string BesitzImmobilieJN = "BesitzImmobilieJN";
        public const string BesitzImmobilieTyp = "BesitzImmobilieTyp";
        public const string BesitzAutoJN = "BesitzAutoJN";
        public const string BesitzOldtimerJN = "BesitzOldtimerJN";
        public const string BesitzMotorradJN = "BesitzMotorradJN";
        public const string BesitzMopedJN = "BesitzMopedJN";
        public const string BesitzPferdJN = "BesitzPferdJN";
        public const string BesitzHundJN = "BesitzHundJN";
        public const string BesitzSportbootJN = "BesitzSportbootJN";
        public const string HobbyJagdJN = "HobbyJagdJN";
        public const string HobbySonstigesJN = "HobbySonstigesJN";
        public const string HobbySonstigesText = "HobbySonstigesText";

        public const string HobbyDesPartners = "HobbyDesPartners";

        public const string GruppeKundeVersorgungRisiko = "GrpKundeVersorgungRisiko";
        public const string GruppeKundeVersorgungRechtschutz = "GrpKundeVersorgungRechtschutz";
        public const string VertragSparte = "VtrgSparte";
        public const string VertragSummeUnbegrenzt = "VtrgSummeUnbegrenzt";
        public const string VertragSumme = "VtrgSumme";
        public const string VertragSelbstbeteiligungJN = "VtrgSelbstbeteiligungJN";
        public const string VertragSelbstbeteiligungWert = "VtrgSelbstbeteiligungWert";
        public const string VertragSelbstbeteiligungKfzTk = "VtrgSelbstbeteiligungKfzTk";
        public const string VertragSelbstbeteiligungKfzVk = "VtrgSelbstbeteiligungKfzVk";
        public const string VertragKfzKennzeichen = "VtrgKfzKennzeichen";

        public const string VertragGapDeckung = "VertragGapDeckung";


        /// <summary>
        /// GruppeKundeVermoegenVorhanden keeps "Kunde" unshortened, and the contract kind uses the
        /// "Vtrg" prefix like the other contract keys.
        /// </summary>
        public const string GruppeKundeVermoegenVorhanden = "GrpKundeVermoegenVorhanden";
        public const string GruppeVermoegen = "GrpVermoegen";
        public const string VertragVermoegenArt = "VtrgVermoegenArt";


        /// <summary>
        /// AnalyseFreigegebenAm, AnalysevertragJN and DatumAnalysevertrag all use their member
        /// names as values. AnalysevertragJN writes "vertrag" in lower case.
        /// </summary>
        public const string AnalyseFreigegebenAm = "AnalyseFreigegebenAm";

        public const string AnalysevertragJN = "AnalysevertragJN";
        public const string DatumAnalysevertrag = "DatumAnalysevertrag";

        public const string GrundlageErfassung = "GrundlageErfassung";

        public const string KundenNr = "KndNr";
        public const string RenvarexMitarbeiter = "RenvarexMitarbeiter";

        public const string UmfangDruckausgabeGruppe = "UmfangDruckausgabeGruppe";
        public const string UmfangDruckausgabe = "UmfangDruckausgabe";

        /// <summary>
        /// The four page keys use their member names as values and share the prefix "Seite".
        /// </summary>
        public const string SeiteErfassteDaten = "SeiteErfassteDaten";
        public const string SeiteAnalyse = "SeiteAnalyse";
        public const string SeiteZusammenfassung = "SeiteZusammenfassung";
        public const string SeiteVertragsspiegel = "SeiteVertragsspiegel";

        /// <summary>
        /// Parameter zum Auslösen der Datenübertragung
        /// </summary>
        public const string ButtonDatenUebertragen = "ButtonDatenUebertragen";

        public const string WeitereEingabe = "WeitereEingabe";
        public const string VersichertePerson = "VersichertePerson";
        public const string HinweisDruckausgabe = "HinweisDruckausgabe";
        /// <summary>
        /// The follow-up values are the bare words "Folgetermin", "Datum" and "Thema", without the
        /// group name. Any other key whose value is exactly one of these words would match the same
        /// text.
        /// </summary>
        public const string UeberschriftFolgetermin = "Folgetermin";
        public const string FolgeterminDatum = "Datum";
        public const string FolgeterminThema = "Thema";
        /// <summary>
        /// "Notiz" is also a suffix of "VtrgNotiz" and "AnalysePartnerDatenNotiz", so an ends-with
        /// test on it matches all three keys.
        /// </summary>
        public const string Notiz = "Notiz";
        public const string GespraechUhrzeit = "GespraechUhrzeit";



        public const string UnterschreibenOhneZentator = "UnterschreibenOhneZentator";
        public const string GruppeEinwilligungen = "GruppeEinwilligungen";
        public const string GruppeAnalyseAuftrag = "GruppeAnalyseAuftrag";
        public const string GruppeWerbung = "GruppeWerbung";
        public const string GruppeErklaerung = "GruppeErklaerung";
        /// <summary>
        /// Member name and value use different words, so anything that matches on the string sees
        /// "Erklaerung". That value appears in "GruppeErklaerung" without being its prefix.
        /// </summary>
        public const string Hinweis = "Erklaerung";
        public const string GruppeDatenschutz = "GruppeDatenschutz";

        public const string Datenschutz = "Datenschutz";

        public const string UnterschreibenHinweis = "UnterschreibenHinweis";
        public const string AnalyseAuftragDrucken = "AnalyseAuftragDrucken";
        public const string WerbeeinwilligungDrucken = "WerbeeinwilligungDrucken";
        public const string VertragVorhanden = "VertragVorhanden";
        public const string Wiedervorlage = "Wiedervorlage";
        public const string KalenderInfo = "KalenderInfo";
        public const string ButtonEmailVersand = "ButtonEmailVersand";
        public const string ButtonModulRentenkompassWechsel = "ButtonModulRentenkompassWechsel";
        /// <summary>
        /// The three column headings are numbered from 1 to 3. The key for column n reads
        /// "UeberschriftSpalte" followed by n, so column 2 gives "UeberschriftSpalte2".
        /// </summary>
        public const string TabellenUeberschrift = "TabellenUeberschrift";
        public const string UeberschriftSpalte1 = "UeberschriftSpalte1";
        public const string UeberschriftSpalte2 = "UeberschriftSpalte2";
        public const string UeberschriftSpalte3 = "UeberschriftSpalte3";
        /// <summary>
        /// Anzeigetext der Auszahlung als Kapital (BT_AuszahlungInfo.Liste).
        /// </summary>
        public const string Kapital = "Kapital";
    }

    /// <summary>
    /// The members take C#'s implicit values Kunde = 0, Partner = 1 and Kind = 2, and
    /// default(BT_PersonArt) is Kunde, so an unset field reads as Kunde. Inserting or reordering
    /// members shifts these numbers for any value stored or compared as an integer.
    /// </summary>
    public enum BT_PersonArt
    {
        Kunde,
        Partner,
        Kind
    }
}
