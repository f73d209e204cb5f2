/*
 * Builds the `Case` that describes a life insurance application, its policyholder and the persons
 * on the policy, with the question requests they raise. It does this one of two ways: it
 * deserializes a fixed XML template, or it assembles a new case from the application data held by
 * the instance. On the assembled path, the header fields are set first, then exactly two `Source`
 * entries chosen by the broker and inquiry flags, then the `Items` list is filled by the
 * application, policyholder and insured-person factories. Those factories share one `PosRequest`
 * list passed by reference, and the list is attached to the case at the end. `Antrag`, `TAA` and
 * `GetVersichertePersonen` supply the data, so they must be usable before the method is called on
 * the assembled path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Basis;
using System.Security.Cryptography;

namespace SYRIVO.Net.BL.AntragLeben
{
    /// <summary>
    /// Baslisklasse für die Antragsstellung einer Leben-Risiko Versicherung
    /// </summary>
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        #region Methoden

        /// <summary>
        /// Returns a complete `Case` graph for one application. `_dummyVerwenden` decides between
        /// the template path and the assembled path. On the template path only `_vorabanfrage`
        /// matters, and it switches to the second template. On the assembled path, `_vollstaendig`
        /// sets the `Complete` flag. `_antragMakler`, `_voranfrageMakler` and `_vorabanfrage` pick
        /// the two sources, and the two inquiry flags are combined into one argument for every
        /// insured person. For example, calling with (false, true, false, false, false) yields a
        /// complete case whose second source is the default risk-data source, unless a product
        /// reports `IstNES`.
        /// </summary>
        private Case erstelleCompassFall(bool _dummyVerwenden, bool _vollstaendig, Boolean _vorabanfrage, Boolean _antragMakler, Boolean _voranfrageMakler)
        {
            // On the assembled path this instance is the one returned. On the template path,
            // `Deserialize` assigns a new object through its out parameter, so this empty instance
            // is discarded there.
            Case sourceCase = new Case();
            // The template path reads none of the application data and ignores `_vollstaendig`,
            // `_antragMakler` and `_voranfrageMakler`. Its case is always marked `Complete="No"`,
            // has `Id` `BT_LEER`, and has no broker sources, whatever flags are passed.
            if (_dummyVerwenden)
            {
                // The default template lists two sources. Source 1, the conditions, is complete
                // and is the only one with `DefaultSource="Yes"`. Source 2, the risk data with
                // `TypeId` 4, is incomplete. The object graph is linked by Id through the
                // `CaseObjectRelation` entries: Antrag 0 to Tarifangabe 1, 1 to Leistung 2, 2 to
                // Beitragszahlung 4, 2 to VP 3, VP 3 to Beruf 6, and Antrag 0 to VN 5 and VP 3. VN
                // 5 carries `Identifies="3"`, so the policyholder is the same person as VP 3. Many
                // VP and Beruf attributes have empty values tagged `Source="2"`, left open for
                // that source.
                string dummySourceCaseString = @"<?xml version=""1.0"" encoding=""Unicode"" standalone=""yes""?>" +
                    @"<Case Complete=""No"" Locale=""de"" CSP=""0"" NumberOfSourceChanges=""1"" Id=""BT_LEER"" CaseMode=""POS"">" +
                    @"   <Source Complete=""Yes"" TypeIdName=""Vertragsbedingungen"" DefaultSource=""Yes"" Id=""1"" RelatedCaseObject=""0"" TypeId=""1""></Source>" +
                    @"   <Source Complete=""No"" TypeIdName=""Risikodaten Evridex mit Gesundheitsfragen POS"" Id=""2"" RelatedCaseObject=""0"" TypeId=""4""></Source>" +
                    @"   <PosRequest ModuleId=""100000119"" Id=""3"" RelatedCaseObject=""3"" SuppressedByResult=""No"" GeneratedInSource=""2"" ModuleName=""Fin Allgemeines Modul""></PosRequest> " +
                    @"   <PosRequest ModuleId=""100000131"" Id=""4"" RelatedCaseObject=""6"" SuppressedByResult=""No"" GeneratedInSource=""2"" ModuleName=""Beruf (allgemein)""></PosRequest> " +
                    @"   <CaseObject Id=""0"" TypeId=""25"" TypeIdName=""Antrag""> " +
                   @"    <CaseAttribute TypeId=""0"" TypeIdName=""Antrags-ID""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <StringValue Value=""BT_LEER""></StringValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""214"" TypeIdName=""Antragstellungsdatum""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""250"" TypeIdName=""Sonderwagnisangaben vorhanden (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""ja"" Id=""1""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""38"" TypeIdName=""Vorversicherungen (eigene) vorhanden (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""ja"" Id=""1""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""175"" TypeIdName=""BAV""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""keine BAV"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""365"" TypeIdName=""Vermittler Name""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue>" +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""102"" TypeIdName=""Vermittler-Kennzeichen""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue>" +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""366"" TypeIdName=""Vermittler Nationalität""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue>" +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""364"" TypeIdName=""Userdata""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </CaseObject> " +
                   @"   <Benefit Id=""1"" TypeId=""0"" TypeIdName=""Tarifangabe""> " +
                   @"    <CaseAttribute TypeId=""355"" TypeIdName=""LV-Vertragsart""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""Einzelleben"" Id=""3""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""108"" TypeIdName=""Tarif-Name""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <StringValue Value=""IBU""></StringValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""356"" TypeIdName=""Zusatz-Tarif-Typ-1""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""357"" TypeIdName=""Zusatz-Tarif-Typ-2""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""94"" TypeIdName=""Tarif-Art""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""Allgemein"" Id=""2""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""271"" TypeIdName=""LV-Typ""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""Gemischte Versicherung"" Id=""3""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""11"" TypeIdName=""Tarif-Typ""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""BU"" Id=""10""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </Benefit> " +
                   @"   <EventPayment Id=""2"" TypeId=""1"" TypeIdName=""beantragte Versicherungsleistung""> " +
                   @"    <CaseAttribute TypeId=""177"" TypeIdName=""Rückgewähr (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""nein"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""359"" TypeIdName=""Zusatz-Ereignis-Typ-1""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""333"" TypeIdName=""Untersuchungsgruppe""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""Untersuchungs-Gruppe 01"" Id=""10""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""394"" TypeIdName=""inclusive Unfalldeckung (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""nein"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""259"" TypeIdName=""Bonus-Höhe""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""%"" Value=""0.0"" Unit=""12""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""360"" TypeIdName=""Zusatz-Ereignis-Typ-2""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""351"" TypeIdName=""Kapitalauszahlung (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""nein"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""37"" TypeIdName=""Ugrenzenalter""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""41.0"" Unit=""16""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""121"" TypeIdName=""Versicherungsdauer""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""26.0"" Unit=""16""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""161"" TypeIdName=""Ereignis-Typ""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""BU"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""316"" TypeIdName=""Wartefrist""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""292"" TypeIdName=""Prüfungsalter""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""41.0"" Unit=""16""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""103"" TypeIdName=""Versicherungssumme""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""262"" TypeIdName=""Umtauschrecht (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""nein"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""105"" TypeIdName=""Leistungsdauer""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""26.0"" Unit=""16""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""222"" TypeIdName=""Rentenhöhe""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""EUR/Jahr"" Value=""12000.0"" Unit=""1""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </EventPayment> " +
                   @"   <Payment Id=""4"" TypeId=""0"" TypeIdName=""Beitragszahlung""> " +
                   @"    <CaseAttribute TypeId=""12"" TypeIdName=""enthaltener Zuschlag Prozent""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""%"" Value=""0.0"" Unit=""12""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""354"" TypeIdName=""laufender Beitrag""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""EUR/Jahr"" Value=""100.0"" Unit=""1""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""15"" TypeIdName=""Einmalbeitrag""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""EUR"" Value=""0.0"" Unit=""14""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""77"" TypeIdName=""enthaltener Zuschlag Promille""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""%o"" Value=""0.0"" Unit=""9""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""41"" TypeIdName=""Beitragszahlungsdauer""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""26.0"" Unit=""16""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </Payment> " +
                   @"   <CaseObject Id=""3"" TypeId=""27"" TypeIdName=""VP""> " +
                   @"    <CaseAttribute TypeId=""260"" TypeIdName=""gutartige Tumorerkrankungen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""36"" TypeIdName=""Gewicht""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""72"" TypeIdName=""berufliche Gefahren (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""307"" TypeIdName=""Person-ID""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <StringValue Value=""VP1""></StringValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""61"" TypeIdName=""Nationalität""> " +
                   @"     <CaseAttributeValue Source=""2""> " +
                   @"      <DBRefValue Name=""Deutschland"" Key=""D"" Locale=""de""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""176"" TypeIdName=""Wohnsitz""> " +
                   @"     <CaseAttributeValue Source=""2""> " +
                   @"      <DBRefValue Name=""Deutschland"" Key=""D"" Locale=""de""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""278"" TypeIdName=""Stoffwechselerkrankungen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""257"" TypeIdName=""Psyche oder Sucht (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""236"" TypeIdName=""Erwerbsunfähigkeit/Schwerbehinderung (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""288"" TypeIdName=""Postleitzahl""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <StringValue Value=""90427""></StringValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""277"" TypeIdName=""Gehirn oder Nerven (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""256"" TypeIdName=""bösartige Tumoren (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""258"" TypeIdName=""Infektionskrankheiten (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""311"" TypeIdName=""Sport (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""78"" TypeIdName=""Familienstand""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""verheiratet"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""280"" TypeIdName=""Erkrankungen der Harn- oder Geschlechtsorgane (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""254"" TypeIdName=""Behandlung in den letzten 5 Jahren (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""265"" TypeIdName=""Gehör (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""281"" TypeIdName=""Erkrankungen des Verdauungssystems (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""268"" TypeIdName=""Bewegungsapparat (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""231"" TypeIdName=""Rauchen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""267"" TypeIdName=""Auslandsreisen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""266"" TypeIdName=""Augenerkrankungen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""169"" TypeIdName=""Frage 4b: Medikamente (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""283"" TypeIdName=""Herz- und Kreislauferkrankungen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""44"" TypeIdName=""Name""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <StringValue Value=""1. VP""></StringValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""158"" TypeIdName=""Größe""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""33"" TypeIdName=""Vorversicherung (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""252"" TypeIdName=""Erschwerungen Vorversicherungen  (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""73"" TypeIdName=""Geschlecht""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""männlich"" Id=""2""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""264"" TypeIdName=""Haut oder Allergie (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""52"" TypeIdName=""KIZV Leistungen (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""nein"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""282"" TypeIdName=""Atemwegserkrankungen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""253"" TypeIdName=""Operationen oder Unfälle (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""21"" TypeIdName=""Antragstellungsalter""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""41.0"" Unit=""16""></SingleValue>" +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </CaseObject> " +
                   @"   <CaseObject Id=""6"" TypeId=""12"" TypeIdName=""Beruf""> " +
                   @"    <CaseAttribute TypeId=""616"" TypeIdName=""Prozentsatz Bürotätigkeit""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""617"" TypeIdName=""Prozentsatz handwerkliche/körperliche Tätigkeit""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""247"" TypeIdName=""Branche""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""386"" TypeIdName=""Berufsklassen-Schlüssel""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""127"" TypeIdName=""Berufs-Stellung""> " +
                   @"     <CaseAttributeValue Source=""2""> " +
                   @"      <DBRefValue Name=""Angestellter"" Id=""11""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""209"" TypeIdName=""Berufs-ID""> " +
                   @"     <CaseAttributeValue Source=""2""> " +
                   @"      <DBRefValue Name=""Diplom-Ingenieur/in"" Key=""600099"" Locale=""de""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""135"" TypeIdName=""Jahreseinkommen aktuell""> " +
                   @"     <CaseAttributeValue Source=""3""><SingleValue UnitName=""EUR/Jahr"" Value=""40000.0"" Unit=""1"" /> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </CaseObject> " +
                   @"   <CaseObject TypeIdName=""VN"" Id=""5"" TypeId=""28"" Identifies=""3""></CaseObject> " +
                   @"   <CaseObjectRelation From=""0"" TypeIdName=""Antrag hat Tarifangabe"" To=""1"" TypeId=""43""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""1"" TypeIdName=""Tarif hat beantragte Versicherungsleistung"" To=""2"" TypeId=""47""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""2"" TypeIdName=""beantragte Versicherungsleistung hat Beitragszahlung"" To=""4"" TypeId=""53""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""2"" TypeIdName=""beantragte Versicherungsleistung hat VP"" To=""3"" TypeId=""20""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""3"" TypeIdName=""Vertragsperson hat Beruf"" To=""6"" TypeId=""14""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""0"" TypeIdName=""Antrag hat VN"" To=""5"" TypeId=""50""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""0"" TypeIdName=""Antrag hat VP"" To=""3"" TypeId=""49""></CaseObjectRelation> " +
                   @"  </Case>";

                // The pre-inquiry case needs a different source type and a different
                // insured-person Id. For that reason the whole string is replaced rather than
                // edited, and the first template is then never parsed.
                if (_vorabanfrage)
                {
                    // This template differs from the default one in two ways only. Source 2 has a
                    // different name and `TypeId` 7, and the VP object has `Id` 101 instead of 3.
                    // Every reference to that Id follows the change: `PosRequest` 3's
                    // `RelatedCaseObject`, VN 5's `Identifies`, and the relations of type 20, 14
                    // and 49 now point to 101. A change to the VP Id in one place without the
                    // others would leave relations pointing at an object that does not exist. The
                    // Tarif, Leistung, Beitrag and Beruf content is the same as in the default
                    // template.
                    dummySourceCaseString = @"<?xml version=""1.0"" encoding=""Unicode"" standalone=""yes""?>" +
                    @"<Case Complete=""No"" Locale=""de"" CSP=""0"" NumberOfSourceChanges=""1"" Id=""BT_LEER"" CaseMode=""POS"">" +
                    @"   <Source Complete=""Yes"" TypeIdName=""Vertragsbedingungen"" DefaultSource=""Yes"" Id=""1"" RelatedCaseObject=""0"" TypeId=""1""></Source>" +
                    @"   <Source Complete=""No"" TypeIdName=""Risikodaten Evridex VORABANFRAGE - POS"" Id=""2"" RelatedCaseObject=""0"" TypeId=""7""></Source>" +
                    @"   <PosRequest ModuleId=""100000119"" Id=""3"" RelatedCaseObject=""101"" SuppressedByResult=""No"" GeneratedInSource=""2"" ModuleName=""Fin Allgemeines Modul""></PosRequest> " +
                    @"   <PosRequest ModuleId=""100000131"" Id=""4"" RelatedCaseObject=""6"" SuppressedByResult=""No"" GeneratedInSource=""2"" ModuleName=""Beruf (allgemein)""></PosRequest> " +
                    @"   <CaseObject Id=""0"" TypeId=""25"" TypeIdName=""Antrag""> " +
                   @"    <CaseAttribute TypeId=""0"" TypeIdName=""Antrags-ID""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <StringValue Value=""BT_LEER""></StringValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""214"" TypeIdName=""Antragstellungsdatum""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""250"" TypeIdName=""Sonderwagnisangaben vorhanden (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""ja"" Id=""1""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""38"" TypeIdName=""Vorversicherungen (eigene) vorhanden (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""ja"" Id=""1""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""175"" TypeIdName=""BAV""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""keine BAV"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""365"" TypeIdName=""Vermittler Name""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue>" +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""102"" TypeIdName=""Vermittler-Kennzeichen""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue>" +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""366"" TypeIdName=""Vermittler Nationalität""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue>" +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""364"" TypeIdName=""Userdata""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </CaseObject> " +
                   @"   <Benefit Id=""1"" TypeId=""0"" TypeIdName=""Tarifangabe""> " +
                   @"    <CaseAttribute TypeId=""355"" TypeIdName=""LV-Vertragsart""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""Einzelleben"" Id=""3""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""108"" TypeIdName=""Tarif-Name""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <StringValue Value=""IBU""></StringValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""356"" TypeIdName=""Zusatz-Tarif-Typ-1""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""357"" TypeIdName=""Zusatz-Tarif-Typ-2""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""94"" TypeIdName=""Tarif-Art""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""Allgemein"" Id=""2""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""271"" TypeIdName=""LV-Typ""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""Gemischte Versicherung"" Id=""3""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""11"" TypeIdName=""Tarif-Typ""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""BU"" Id=""10""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </Benefit> " +
                   @"   <EventPayment Id=""2"" TypeId=""1"" TypeIdName=""beantragte Versicherungsleistung""> " +
                   @"    <CaseAttribute TypeId=""177"" TypeIdName=""Rückgewähr (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""nein"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""359"" TypeIdName=""Zusatz-Ereignis-Typ-1""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""333"" TypeIdName=""Untersuchungsgruppe""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""Untersuchungs-Gruppe 01"" Id=""10""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""394"" TypeIdName=""inclusive Unfalldeckung (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""nein"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""259"" TypeIdName=""Bonus-Höhe""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""%"" Value=""0.0"" Unit=""12""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""360"" TypeIdName=""Zusatz-Ereignis-Typ-2""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""351"" TypeIdName=""Kapitalauszahlung (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""nein"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""37"" TypeIdName=""Ugrenzenalter""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""41.0"" Unit=""16""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""121"" TypeIdName=""Versicherungsdauer""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""26.0"" Unit=""16""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""161"" TypeIdName=""Ereignis-Typ""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""BU"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""316"" TypeIdName=""Wartefrist""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""292"" TypeIdName=""Prüfungsalter""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""41.0"" Unit=""16""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""103"" TypeIdName=""Versicherungssumme""> " +
                   @"     <CaseAttributeValue></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""262"" TypeIdName=""Umtauschrecht (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""nein"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""105"" TypeIdName=""Leistungsdauer""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""26.0"" Unit=""16""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""222"" TypeIdName=""Rentenhöhe""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""EUR/Jahr"" Value=""12000.0"" Unit=""1""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </EventPayment> " +
                   @"   <Payment Id=""4"" TypeId=""0"" TypeIdName=""Beitragszahlung""> " +
                   @"    <CaseAttribute TypeId=""12"" TypeIdName=""enthaltener Zuschlag Prozent""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""%"" Value=""0.0"" Unit=""12""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""354"" TypeIdName=""laufender Beitrag""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""EUR/Jahr"" Value=""100.0"" Unit=""1""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""15"" TypeIdName=""Einmalbeitrag""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""EUR"" Value=""0.0"" Unit=""14""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""77"" TypeIdName=""enthaltener Zuschlag Promille""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""%o"" Value=""0.0"" Unit=""9""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""41"" TypeIdName=""Beitragszahlungsdauer""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""26.0"" Unit=""16""></SingleValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </Payment> " +
                   @"   <CaseObject Id=""101"" TypeId=""27"" TypeIdName=""VP""> " +
                   @"    <CaseAttribute TypeId=""260"" TypeIdName=""gutartige Tumorerkrankungen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""36"" TypeIdName=""Gewicht""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""72"" TypeIdName=""berufliche Gefahren (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""307"" TypeIdName=""Person-ID""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <StringValue Value=""VP1""></StringValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""61"" TypeIdName=""Nationalität""> " +
                   @"     <CaseAttributeValue Source=""2""> " +
                   @"      <DBRefValue Name=""Deutschland"" Key=""D"" Locale=""de""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""176"" TypeIdName=""Wohnsitz""> " +
                   @"     <CaseAttributeValue Source=""2""> " +
                   @"      <DBRefValue Name=""Deutschland"" Key=""D"" Locale=""de""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""278"" TypeIdName=""Stoffwechselerkrankungen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""257"" TypeIdName=""Psyche oder Sucht (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""236"" TypeIdName=""Erwerbsunfähigkeit/Schwerbehinderung (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""288"" TypeIdName=""Postleitzahl""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <StringValue Value=""90427""></StringValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""277"" TypeIdName=""Gehirn oder Nerven (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""256"" TypeIdName=""bösartige Tumoren (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""258"" TypeIdName=""Infektionskrankheiten (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""311"" TypeIdName=""Sport (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""78"" TypeIdName=""Familienstand""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""verheiratet"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""280"" TypeIdName=""Erkrankungen der Harn- oder Geschlechtsorgane (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""254"" TypeIdName=""Behandlung in den letzten 5 Jahren (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""265"" TypeIdName=""Gehör (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""281"" TypeIdName=""Erkrankungen des Verdauungssystems (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""268"" TypeIdName=""Bewegungsapparat (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""231"" TypeIdName=""Rauchen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""267"" TypeIdName=""Auslandsreisen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""266"" TypeIdName=""Augenerkrankungen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""169"" TypeIdName=""Frage 4b: Medikamente (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""283"" TypeIdName=""Herz- und Kreislauferkrankungen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""44"" TypeIdName=""Name""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <StringValue Value=""1. VP""></StringValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""158"" TypeIdName=""Größe""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""33"" TypeIdName=""Vorversicherung (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""252"" TypeIdName=""Erschwerungen Vorversicherungen  (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""73"" TypeIdName=""Geschlecht""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""männlich"" Id=""2""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""264"" TypeIdName=""Haut oder Allergie (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""52"" TypeIdName=""KIZV Leistungen (j/n)""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <DBRefValue Name=""nein"" Id=""0""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""282"" TypeIdName=""Atemwegserkrankungen (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""253"" TypeIdName=""Operationen oder Unfälle (j/n)""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""21"" TypeIdName=""Antragstellungsalter""> " +
                   @"     <CaseAttributeValue> " +
                   @"      <SingleValue UnitName=""Jahr(e)"" Value=""41.0"" Unit=""16""></SingleValue>" +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </CaseObject> " +
                   @"   <CaseObject Id=""6"" TypeId=""12"" TypeIdName=""Beruf""> " +
                   @"    <CaseAttribute TypeId=""616"" TypeIdName=""Prozentsatz Bürotätigkeit""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""617"" TypeIdName=""Prozentsatz handwerkliche/körperliche Tätigkeit""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""247"" TypeIdName=""Branche""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""386"" TypeIdName=""Berufsklassen-Schlüssel""> " +
                   @"     <CaseAttributeValue Source=""2""></CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""127"" TypeIdName=""Berufs-Stellung""> " +
                   @"     <CaseAttributeValue Source=""2""> " +
                   @"      <DBRefValue Name=""Angestellter"" Id=""11""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""209"" TypeIdName=""Berufs-ID""> " +
                   @"     <CaseAttributeValue Source=""2""> " +
                   @"      <DBRefValue Name=""Diplom-Ingenieur/in"" Key=""600099"" Locale=""de""></DBRefValue> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"    <CaseAttribute TypeId=""135"" TypeIdName=""Jahreseinkommen aktuell""> " +
                   @"     <CaseAttributeValue Source=""3""><SingleValue UnitName=""EUR/Jahr"" Value=""40000.0"" Unit=""1"" /> " +
                   @"     </CaseAttributeValue> " +
                   @"    </CaseAttribute> " +
                   @"   </CaseObject> " +
                   @"   <CaseObject TypeIdName=""VN"" Id=""5"" TypeId=""28"" Identifies=""101""></CaseObject> " +
                   @"   <CaseObjectRelation From=""0"" TypeIdName=""Antrag hat Tarifangabe"" To=""1"" TypeId=""43""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""1"" TypeIdName=""Tarif hat beantragte Versicherungsleistung"" To=""2"" TypeId=""47""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""2"" TypeIdName=""beantragte Versicherungsleistung hat Beitragszahlung"" To=""4"" TypeId=""53""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""2"" TypeIdName=""beantragte Versicherungsleistung hat VP"" To=""101"" TypeId=""20""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""101"" TypeIdName=""Vertragsperson hat Beruf"" To=""6"" TypeId=""14""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""0"" TypeIdName=""Antrag hat VN"" To=""5"" TypeId=""50""></CaseObjectRelation> " +
                   @"   <CaseObjectRelation From=""0"" TypeIdName=""Antrag hat VP"" To=""101"" TypeId=""49""></CaseObjectRelation> " +
                   @"  </Case>";
                }

                // Objekt aus /Compass Source wird in Objekt .NET Framework deserialisiert
                Case.Deserialize(dummySourceCaseString, out sourceCase);
            }
            else
            {
                // personenbezogene IDs die Daten beschreiben im compass Xml das gleiche format 

                //wird nach compass konvertiert und kann 
                // übergebenen werden
                string idPrefix = "0";


                // The case Id is the first five characters of the policyholder's partner Id, or
                // the whole Id if it is shorter. For example, "1234567" gives "12345" and "ABC"
                // stays "ABC"; `Math.Min` prevents `Substring` from running past the end. The same
                // shortened value is later passed to `AntragsFactory`, so the header and the
                // application object get it from the same source.
                sourceCase.Id = Antrag.Versicherungsnehmer.PartnerID.Substring(0, Math.Min(Antrag.Versicherungsnehmer.PartnerID.Length, 5));

                // The fixed header values `CSP` "0", one source change and mode POS match the
                // attributes of both templates. This keeps assembled and template cases alike in
                // their header.
                sourceCase.CSP = "0";

                // wenn _vollstaendig dann in auf vollständig setzen (Komples=0)
                // ansonsten auf unvollstaändig setzen (Complete=1)
                sourceCase.NumberOfSourceChanges = "1";
                // POS is the only mode set here, so every case this method returns has `CaseMode`
                // POS, whichever path built it.
                sourceCase.CaseMode = CaseCaseMode.POS;
                // Unlike the templates, which are always incomplete, the assembled path lets the
                // caller choose. True gives `CaseComplete.Yes` and false gives `CaseComplete.No`.
                if (_vollstaendig)
                {
                    sourceCase.Complete = CaseComplete.Yes;
                }
                else
                {
                    sourceCase.Complete = CaseComplete.No;
                }
                // `Complete` is an enum value paired with a `Specified` flag. Following the
                // XmlSerializer `*Specified` pattern, `Complete` counts as present only while this
                // flag is true, so it is set after both branches.
                sourceCase.CompleteSpecified = true;
                // The locale "de" is fixed and is the same as the `Locale` attribute of both
                // templates.
                sourceCase.Locale = "de";

                //  Vertragsbedingungen als Pflichtfeld muss immer angegeben sein

                sourceCase.Source =
                        new List<Source>();




                // The first source is picked here, and it is always the one with Id "1". If either
                // broker flag is set, the broker conditions entry with `TypeId` 334 is used. If
                // neither is set, the plain conditions entry with `TypeId` 1 is used. The
                // non-short-circuit `|` evaluates both booleans but gives the same result as `||`.
                // For example, `_antragMakler` false and `_voranfrageMakler` true takes this
                // branch.
                if (_antragMakler | _voranfrageMakler)
                //  Vertragsbedingungen als Pflichtfeld muss immer angegeben sein
                { 
                    // The broker conditions source keeps the same Id "1" and `RelatedCaseObject`
                    // "0" as the plain one. Only its name and `TypeId` differ, so anything that
                    // refers to source 1 works with either variant.
                    Source createdsourceElement0 =
                            new global::SYRIVO.Net.BL.Compass.Source();
                    // The conditions source is marked complete, like source 1 in the templates.
                    // The data source added next is always incomplete.
                    createdsourceElement0.Complete =
                         SourceComplete.Yes;
                    createdsourceElement0.TypeIdName =
                            "Vertragsbedingungen Touch Voranfrage Makler";
                    createdsourceElement0.Id =
                            "1";
                    createdsourceElement0.RelatedCaseObject =
                            "0";
                    // `TypeId` and `TypeIdName` are set as a pair. Here `TypeId` 334 goes with the
                    // broker conditions label, while the plain branch below pairs `TypeId` 1 with
                    // its own label.
                    createdsourceElement0.TypeId =
                            "334";
                    // Added before the data source, so `Source[0]` is always the conditions entry
                    // and `Source[1]` the data entry on this path.
                    sourceCase.Source.Add(createdsourceElement0);
                
                }
                else
                {
                    // Has the same content as source 1 in the templates, except that
                    // `DefaultSource` is not set. On the assembled path the default mark moves to
                    // the second source instead.
                    Source createdsourceElement0 =
                            new global::SYRIVO.Net.BL.Compass.Source();
                    createdsourceElement0.Complete =
                            SourceComplete.Yes;
                    createdsourceElement0.TypeIdName =
                            "Vertragsbedingungen";
                    createdsourceElement0.Id =
                            "1";
                    createdsourceElement0.RelatedCaseObject =
                            "0";
                    // `TypeId` "1" is the same key the templates use for their conditions source.
                    // Assembled cases without broker flags therefore match the templates in this
                    // entry.
                    createdsourceElement0.TypeId =
                            "1";
                    // After this branch or the broker branch above, the list holds exactly one
                    // conditions entry with Id "1".
                    sourceCase.Source.Add(createdsourceElement0);
                }

                // Picks the second source, the one with Id "2". The order of checks is:
                // `_voranfrageMakler`, then `_antragMakler`, then `_vorabanfrage`, then the
                // product check, then the fallback. Only the first match runs, so exactly one
                // default source is added. For example, with both `_antragMakler` and
                // `_voranfrageMakler` true, `TypeId` 333 is chosen and `_antragMakler` has no
                // effect on this source. It still affects the first source and the `PosRequest`
                // attachment at the end.
                if (_voranfrageMakler) //_touch
                     //es darf nur eine source als Default gesetzt sein eine muss aber auch default sein 
                { 
                    // The broker pre-inquiry data source uses `TypeId` 333. With
                    // `_voranfrageMakler` set, the first source is always the broker conditions
                    // entry with `TypeId` 334, so these two always appear together.
                    Source createdsourceElement1 =
                            new global::SYRIVO.Net.BL.Compass.Source();
                    // The data source starts incomplete. This matches source 2 in the templates,
                    // which also has `Complete="No"`.
                    createdsourceElement1.Complete =
                            SourceComplete.No;
                    createdsourceElement1.TypeIdName =
                            "Touch Voranfrage Makler";
                    createdsourceElement1.Id =
                            "2";
                    createdsourceElement1.RelatedCaseObject =
                            "0";
                    createdsourceElement1.TypeId =
                            "333";
                    // The first source never sets `DefaultSource`, so this entry is the only one
                    // marked as default in the case.
                    createdsourceElement1.DefaultSource =
                            SourceDefaultSource.Yes;
                    // Without the `Specified` flag the `DefaultSource` value would not count as
                    // set, and the case would have no default source.
                    createdsourceElement1.DefaultSourceSpecified =
                            true;
                    // Every branch of this chain adds exactly one entry, so `Source` ends up with
                    // two items.
                    sourceCase.Source.Add(createdsourceElement1);
                }
                else if (_antragMakler) //_touch
                //es darf nur eine source als Default gesetzt sein eine muss aber auch default sein 
                {
                    // Reached when `_antragMakler` is set but `_voranfrageMakler` is not, and uses
                    // `TypeId` 9. The first source is then the broker conditions entry. This is
                    // also the only case in which `PosRequest`s are withheld at the end.
                    Source createdsourceElement2 =
                           new global::SYRIVO.Net.BL.Compass.Source();
                    createdsourceElement2.Complete =
                           SourceComplete.No;
                    createdsourceElement2.TypeIdName =
                            "Touch Antrag Makler";
                    createdsourceElement2.Id =
                           "2";
                    createdsourceElement2.RelatedCaseObject =
                            "0";
                    // `TypeId` "9" must stay paired with this label, because the `TypeIdName`
                    // string above is the only readable identification of the entry.
                    createdsourceElement2.TypeId =
                           "9";
                    createdsourceElement2.DefaultSource =
                           SourceDefaultSource.Yes;
                    createdsourceElement2.DefaultSourceSpecified =
                           true;
                    sourceCase.Source.Add(createdsourceElement2);
                }
                else if (_vorabanfrage) //nicht touch
                {
                    //es darf nur eine source als Default gesetzt sein eine muss aber auch default sein 
                    Source createdsourceElement3 =
                            new global::SYRIVO.Net.BL.Compass.Source();
                    // Reached only when `_vorabanfrage` is set and neither broker flag is. The
                    // name and `TypeId` 7 match source 2 of the pre-inquiry template, so assembled
                    // and template pre-inquiry cases agree on this source.
                    createdsourceElement3.Complete =
                            SourceComplete.No;
                    createdsourceElement3.TypeIdName =
                            "Risikodaten Evridex VORABANFRAGE - POS";
                    createdsourceElement3.Id =
                            "2";
                    createdsourceElement3.RelatedCaseObject =
                            "0";
                    createdsourceElement3.TypeId =
                            "7";
                    // Like every data source variant, this one alone carries the default mark. The
                    // Id "2" and `RelatedCaseObject` "0" are the same in all variants.
                    createdsourceElement3.DefaultSource =
                            SourceDefaultSource.Yes;
                    createdsourceElement3.DefaultSourceSpecified =
                            true;
                    sourceCase.Source.Add(createdsourceElement3);
                }
                else if (Antrag.GetLebenProdukte().Any(_p => _p.IstNES())) //nicht touch
                {
                    //es darf nur eine source als Default gesetzt sein eine muss aber auch default sein 
                    Source createdsourceElement3 =
                        new global::SYRIVO.Net.BL.Compass.Source();
                    // Reached when none of the three flags is set and at least one life product of
                    // the application returns true from `IstNES`. `Any` stops at the first such
                    // product. If the product list is empty, `Any` returns false and the fallback
                    // below is used.
                    createdsourceElement3.Complete =
                        SourceComplete.No;
                    createdsourceElement3.TypeIdName =
                        "Risikodaten Evridex mit Gesundheitsfragen NES - POS";
                    createdsourceElement3.Id =
                        "2";
                    createdsourceElement3.RelatedCaseObject =
                        "0";
                    // `TypeId` "8" is the key of the `IstNES` variant. It sits between the
                    // pre-inquiry key 7 above and the fallback key 10 below.
                    createdsourceElement3.TypeId =
                        "8";
                    createdsourceElement3.DefaultSource =
                        SourceDefaultSource.Yes;
                    createdsourceElement3.DefaultSourceSpecified =
                        true;
                    sourceCase.Source.Add(createdsourceElement3);
                }
                else //nicht touch
                {
                   
                    // The fallback, used when no flag is set and no product reports `IstNES`; that
                    // includes an application with no life products at all. It uses `TypeId` 10
                    // and, unlike the default template, not `TypeId` 4.
                    Source createdsourceElement3 =
                            new global::SYRIVO.Net.BL.Compass.Source();
                    createdsourceElement3.Complete =
                            SourceComplete.No;
                    createdsourceElement3.TypeIdName =
                            "SB 2.0 - Risikodaten Evridex mit Gesundheitsfragen - POS";
                    createdsourceElement3.Id =
                            "2";
                    createdsourceElement3.RelatedCaseObject =
                            "0";
                    createdsourceElement3.TypeId =
                            "10";
                    // As in the other variants, this is the single default source. The conditions
                    // entry added first stays non-default.
                    createdsourceElement3.DefaultSource =
                            SourceDefaultSource.Yes;
                    createdsourceElement3.DefaultSourceSpecified =
                            true;
                    sourceCase.Source.Add(createdsourceElement3);
                }








                // `Items` is an untyped list, so the factories can add any of the element kinds
                // the templates show: case objects, benefits, event payments, payments and
                // relations. The order of items follows the order of the factory calls below:
                // application, then policyholder, then each insured person.
                sourceCase.Items = new List<object>();
                // This one list collects the `PosRequest`s from the policyholder factory and from
                // every insured-person factory. It is passed by `ref`, so a factory may also
                // replace it, and the final list is read only after the loop.
                List<PosRequest> posrequests = new List<PosRequest>();

                // The shortened case Id from above goes into the application object. The prefix
                // "0" and the value "1" are passed the same way to all three factories.
                sourceCase.Items.AddRange(AntragsFactory(idPrefix, sourceCase.Id, "1")); //Antrag
                // The policyholder factory is called once, before any insured person, and may add
                // `PosRequest`s to the shared list.
                sourceCase.Items.AddRange(VersicherungsnehmerFactory(idPrefix, "1", ref posrequests));//VN  

                // The list is indexed by position, and each person's 1-based position becomes
                // their number in the case.
                var vpListe = GetVersichertePersonen();
                // The counter runs from 1 to `Count` and the list index is one lower. With two
                // persons, i=1 reads `vpListe[0]` and i=2 reads `vpListe[1]`. An empty list skips
                // the loop, and the case then holds only the application and policyholder items.
                for (int i = 1; i <= vpListe.Count; i++)
                {
                    var vp = vpListe[i - 1];
                    // The first life product of `TAA` is fetched on every pass, and its start date
                    // is passed for every person. All insured persons therefore share the same
                    // start date.
                    var l = TAA.GetErstesLebenProdultVonTAA();
                    // The last argument is true when either inquiry flag is set. For example,
                    // `_vorabanfrage` false and `_voranfrageMakler` true pass true.
                    // `_antragMakler` alone passes false.
                    var vpCaseObject = VersichertePersonFactory(idPrefix, i, "1", vp, ref posrequests, l.Beginn_DateTime, (_vorabanfrage || _voranfrageMakler));

                    // Takes the first `Benefit` in the person's items, or null if there is none.
                    // Only this one is removed below.
                    var tarifangabeTemp = vpCaseObject.FirstOrDefault(o => o is Benefit) as Benefit;
                    // If the person's items contain no `Benefit`, they are added unchanged.
                    if (tarifangabeTemp != null)
                    {
                        // Because `&&` binds tighter than `||`, the predicate is (`Benefit` with
                        // the found Id) or (`CaseObjectRelation` whose `To` is that Id). It
                        // removes the benefit and every relation pointing to it; relations
                        // starting from it and other benefits stay. For example, with a found Id
                        // "7", relations with `To` "7" are dropped but one with `To` "8" is kept.
                        vpCaseObject.RemoveAll(
                            o =>
                            o is Benefit && (o as Benefit).Id == tarifangabeTemp.Id
                            ||
                            o is CaseObjectRelation && (o as CaseObjectRelation).To == tarifangabeTemp.Id);
                    }


                    // Each person's remaining items are appended as one block, in list order,
                    // after the application and policyholder items.
                    sourceCase.Items.AddRange(vpCaseObject);  //VP
                }

                // Requests are attached only when `_antragMakler` is false and at least one was
                // collected. For example, `_antragMakler` true with three collected requests
                // attaches none. If the list is empty or `_antragMakler` is true, `PosRequest`
                // keeps the value the new `Case` started with.
                if (!_antragMakler && posrequests.Count > 0) //Basier-3
                    sourceCase.PosRequest = posrequests;
            }
            // Returns the deserialized template or the assembled case. On the assembled path,
            // `Source`, `Items` and the header are always set, and `PosRequest` is set only under
            // the condition above.
            return sourceCase;
        }

        #endregion Methoden
    }
}
