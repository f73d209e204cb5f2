/*
 * Gives typed, read-only access to the message and label texts kept in the embedded resource set
 * named in ResourceManager. Every string property looks up its own literal key through one shared,
 * lazily created ResourceManager, using the culture held in Culture, so the answer follows that
 * setting at the time of each read. The rechners and fabriks in this document pass these texts to
 * AllgemeinesPrüfungsModul, either as the name of a value checked for existence or as the text of
 * an error it builds, sometimes with extra arguments. The class holds only static state, and
 * nothing has to be called before reading a property.
 */
using System.Text;
using System.Resources;
using System.Reflection;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz
{
    /// <summary>
    /// GeneratedCode records the tool that produced the class, and DebuggerNonUserCode makes the
    /// debugger step over its members, so stepping into a text property continues in the caller
    /// rather than here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class RechtsSchutzSpezifischeMeldungsTexte
    {
        /// <summary>
        /// Cache for the single ResourceManager; it stays null until ResourceManager is first read
        /// and then keeps that instance for the life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Culture passed to every GetString call; while it is null, ResourceManager uses the
        /// current thread's CurrentUICulture, so texts follow the UI language of whichever thread
        /// reads them.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The constructor is empty and internal; every member is static, so an instance adds
        /// nothing, and the attribute silences the code-analysis rule about uncalled private code
        /// for it.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RechtsSchutzSpezifischeMeldungsTexte()
        {
        }

        /// <summary>
        /// Creates the manager on first access from the resource base name and this class's
        /// assembly, and later reads return the cached one. The base name must equal the manifest
        /// name of the embedded resources; otherwise construction still succeeds, but the first
        /// GetString throws MissingManifestResourceException.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.RechtsSchutzSpezifischeMeldungsTexte", typeof(RechtsSchutzSpezifischeMeldungsTexte).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the lookup culture for all properties of this class at once and for every
        /// thread, since the field is static. Setting it back to null restores the per-thread
        /// CurrentUICulture, and a culture without its own resources falls back through its parent
        /// cultures to the neutral resources.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Like every text property below, it forwards its literal key to GetString with
        /// resourceCulture and keeps no cache of its own, so a changed Culture takes effect on the
        /// next read. A key absent from the found resources yields null rather than an exception,
        /// and callers then receive that null as the message text.
        /// </summary>
        internal static string AllInNachlass
        {
            get
            {
                return ResourceManager.GetString("AllInNachlass", resourceCulture);
            }
        }

        /// <summary>
        /// The key holds an umlaut, like several others here. Lookup compares keys exactly, so the
        /// resx entry name must carry the same characters, and renaming only the property leaves
        /// the key unchanged.
        /// </summary>
        internal static string AnzahlMotorräder
        {
            get
            {
                return ResourceManager.GetString("AnzahlMotorräder", resourceCulture);
            }
        }

        internal static string ArbeitsRS
        {
            get
            {
                return ResourceManager.GetString("ArbeitsRS", resourceCulture);
            }
        }

        internal static string Beitragsfrei
        {
            get
            {
                return ResourceManager.GetString("Beitragsfrei", resourceCulture);
            }
        }

        internal static string BerufsRS
        {
            get
            {
                return ResourceManager.GetString("BerufsRS", resourceCulture);
            }
        }

        internal static string CrossSellingNachlass
        {
            get
            {
                return ResourceManager.GetString("CrossSellingNachlass", resourceCulture);
            }
        }

        internal static string DauerNachlass
        {
            get
            {
                return ResourceManager.GetString("DauerNachlass", resourceCulture);
            }
        }

        internal static string ElementarProduktIstKeineLeistungsart
        {
            get
            {
                return ResourceManager.GetString("ElementarProduktIstKeineLeistungsart", resourceCulture);
            }
        }

        internal static string FAGebäudeeinheit
        {
            get
            {
                return ResourceManager.GetString("FAGebäudeeinheit", resourceCulture);
            }
        }

        /// <summary>
        /// Several keys start with FA and differ from near-twins only by that prefix or by letter
        /// case, as FAKeineElementIDFürXXLBaustein beside FAKeineElementIdFürPBbzwPBVgefunden.
        /// Because lookup is case-sensitive, each property must keep its exact spelling.
        /// </summary>
        internal static string FAKeineElementIdFürBesitzverhältnisUndImmobilientyp
        {
            get
            {
                return ResourceManager.GetString("FAKeineElementIdFürBesitzverhältnisUndImmobilientyp", resourceCulture);
            }
        }

        internal static string FAKeineElementIdFürPBbzwPBVgefunden
        {
            get
            {
                return ResourceManager.GetString("FAKeineElementIdFürPBbzwPBVgefunden", resourceCulture);
            }
        }

        internal static string FAKeineElementIDFürXXLBaustein
        {
            get
            {
                return ResourceManager.GetString("FAKeineElementIDFürXXLBaustein", resourceCulture);
            }
        }

        internal static string FAkeineGruppeFürDauer
        {
            get
            {
                return ResourceManager.GetString("FAkeineGruppeFürDauer", resourceCulture);
            }
        }

        internal static string FAKeineTarifvarianteFürVersichertenkreis
        {
            get
            {
                return ResourceManager.GetString("FAKeineTarifvarianteFürVersichertenkreis", resourceCulture);
            }
        }

        internal static string FAKeineUntergruppeSBFürProdukt
        {
            get
            {
                return ResourceManager.GetString("FAKeineUntergruppeSBFürProdukt", resourceCulture);
            }
        }

        internal static string Gebäudeeigentum
        {
            get
            {
                return ResourceManager.GetString("Gebäudeeigentum", resourceCulture);
            }
        }

        /// <summary>
        /// The Vermieter product rechner uses this as the label when GetFlächeUnbebautesGrundstück
        /// is checked for presence before its value is read.
        /// </summary>
        internal static string Grundstücksfläche
        {
            get
            {
                return ResourceManager.GetString("Grundstücksfläche", resourceCulture);
            }
        }

        /// <summary>
        /// Serves the same role for the annual gross rent checked in BerechneVermieteteWohneinheit,
        /// as Nutzungszweck does for the usage purpose there.
        /// </summary>
        internal static string JahresBruttoMiete
        {
            get
            {
                return ResourceManager.GetString("JahresBruttoMiete", resourceCulture);
            }
        }

        internal static string KeineGruppeFürLeistungsartBereich
        {
            get
            {
                return ResourceManager.GetString("KeineGruppeFürLeistungsartBereich", resourceCulture);
            }
        }

        /// <summary>
        /// KeineGruppeSBFürProdukt, KeineUntergruppeSBFürProdukt and FAKeineUntergruppeSBFürProdukt
        /// are three separate keys. Picking the wrong property shows a different text without any
        /// compile error, since all of them return plain strings.
        /// </summary>
        internal static string KeineGruppeSBFürProdukt
        {
            get
            {
                return ResourceManager.GetString("KeineGruppeSBFürProdukt", resourceCulture);
            }
        }

        internal static string KeineUntergruppeFürAnzahlMotorräder
        {
            get
            {
                return ResourceManager.GetString("KeineUntergruppeFürAnzahlMotorräder", resourceCulture);
            }
        }

        internal static string KeineUntergruppeFürGebäudeeinheitEigentumBeitragsfrei
        {
            get
            {
                return ResourceManager.GetString("KeineUntergruppeFürGebäudeeinheitEigentumBeitragsfrei", resourceCulture);
            }
        }

        internal static string KeineUntergruppeFürKennzeichenartundNutzlastklasse
        {
            get
            {
                return ResourceManager.GetString("KeineUntergruppeFürKennzeichenartundNutzlastklasse", resourceCulture);
            }
        }

        internal static string KeineUntergruppeFürVersichertenkreis
        {
            get
            {
                return ResourceManager.GetString("KeineUntergruppeFürVersichertenkreis", resourceCulture);
            }
        }

        internal static string KeineUntergruppeSBFürProdukt
        {
            get
            {
                return ResourceManager.GetString("KeineUntergruppeSBFürProdukt", resourceCulture);
            }
        }

        /// <summary>
        /// The XXL UntergruppeFabrik throws this text through ErstelleFehlermeldung when none of
        /// its three XXL flags is set, so it is what a caller sees in that case.
        /// </summary>
        internal static string KeineUntergruppeVerkehrXXLBaustein
        {
            get
            {
                return ResourceManager.GetString("KeineUntergruppeVerkehrXXLBaustein", resourceCulture);
            }
        }

        internal static string KeinProduktFürLeistungsarBereichUndArt
        {
            get
            {
                return ResourceManager.GetString("KeinProduktFürLeistungsarBereichUndArt", resourceCulture);
            }
        }

        internal static string Kennzeichenart
        {
            get
            {
                return ResourceManager.GetString("Kennzeichenart", resourceCulture);
            }
        }

        internal static string LeistungsartArtID
        {
            get
            {
                return ResourceManager.GetString("LeistungsartArtID", resourceCulture);
            }
        }

        /// <summary>
        /// The Vermieter rechner passes two extra arguments with this text, the Leistungsart's
        /// ArtID and the Leistungsart-Bereich description, when a Leistungsart matches none of its
        /// three kinds.
        /// </summary>
        internal static string LeistungsartNichtVerfügbar
        {
            get
            {
                return ResourceManager.GetString("LeistungsartNichtVerfügbar", resourceCulture);
            }
        }

        internal static string LeistungsartWohnsitz
        {
            get
            {
                return ResourceManager.GetString("LeistungsartWohnsitz", resourceCulture);
            }
        }

        internal static string Nutzlastklasse
        {
            get
            {
                return ResourceManager.GetString("Nutzlastklasse", resourceCulture);
            }
        }

        internal static string Nutzungszweck
        {
            get
            {
                return ResourceManager.GetString("Nutzungszweck", resourceCulture);
            }
        }

        internal static string Produkteigenschaft
        {
            get
            {
                return ResourceManager.GetString("Produkteigenschaft", resourceCulture);
            }
        }

        internal static string ProduktFahrerRS
        {
            get
            {
                return ResourceManager.GetString("ProduktFahrerRS", resourceCulture);
            }
        }

        internal static string ProduktMieterUndEigentümerRS
        {
            get
            {
                return ResourceManager.GetString("ProduktMieterUndEigentümerRS", resourceCulture);
            }
        }

        internal static string ProduktPrivatBerufsRS
        {
            get
            {
                return ResourceManager.GetString("ProduktPrivatBerufsRS", resourceCulture);
            }
        }

        internal static string ProduktPrivatBerufVerkehrRS
        {
            get
            {
                return ResourceManager.GetString("ProduktPrivatBerufVerkehrRS", resourceCulture);
            }
        }

        internal static string ProduktPrivatBerufVerkehrsRSECO
        {
            get
            {
                return ResourceManager.GetString("ProduktPrivatBerufVerkehrsRSECO", resourceCulture);
            }
        }

        internal static string ProduktPrivatBerufVerkehrsRSTOP
        {
            get
            {
                return ResourceManager.GetString("ProduktPrivatBerufVerkehrsRSTOP", resourceCulture);
            }
        }

        internal static string ProduktPrivatRechtsschutzAb50
        {
            get
            {
                return ResourceManager.GetString("ProduktPrivatRechtsschutzAb50", resourceCulture);
            }
        }

        internal static string ProduktTorrania
        {
            get
            {
                return ResourceManager.GetString("ProduktTorrania", resourceCulture);
            }
        }

        internal static string ProduktStrafRS
        {
            get
            {
                return ResourceManager.GetString("ProduktStrafRS", resourceCulture);
            }
        }

        internal static string ProduktVerkehrsRSAllePKWVN
        {
            get
            {
                return ResourceManager.GetString("ProduktVerkehrsRSAllePKWVN", resourceCulture);
            }
        }

        internal static string ProduktVerkehrsRSFahrzeug
        {
            get
            {
                return ResourceManager.GetString("ProduktVerkehrsRSFahrzeug", resourceCulture);
            }
        }

        internal static string ProduktVerkehrsRSFürFamilie
        {
            get
            {
                return ResourceManager.GetString("ProduktVerkehrsRSFürFamilie", resourceCulture);
            }
        }

        internal static string ProduktVermieterRS
        {
            get
            {
                return ResourceManager.GetString("ProduktVermieterRS", resourceCulture);
            }
        }

        /// <summary>
        /// MindestZuschlagFabrik uses this twice: as the label when the Selbstbeteiligung is
        /// missing, and together with the offending amount when that amount is not 0, 150 or 250.
        /// </summary>
        internal static string Selbstbehalt
        {
            get
            {
                return ResourceManager.GetString("Selbstbehalt", resourceCulture);
            }
        }

        internal static string VerkehrsRS
        {
            get
            {
                return ResourceManager.GetString("VerkehrsRS", resourceCulture);
            }
        }

        internal static string Versichertenkreis
        {
            get
            {
                return ResourceManager.GetString("Versichertenkreis", resourceCulture);
            }
        }

        internal static string XXLMieterUndEigentümer
        {
            get
            {
                return ResourceManager.GetString("XXLMieterUndEigentümer", resourceCulture);
            }
        }

        internal static string XXLPrivatBerufsRS
        {
            get
            {
                return ResourceManager.GetString("XXLPrivatBerufsRS", resourceCulture);
            }
        }

        internal static string XXLPrivatBerufVerkehrsRSECO
        {
            get
            {
                return ResourceManager.GetString("XXLPrivatBerufVerkehrsRSECO", resourceCulture);
            }
        }

        internal static string XXLPrivatBerufVerkehrsRSTOP
        {
            get
            {
                return ResourceManager.GetString("XXLPrivatBerufVerkehrsRSTOP", resourceCulture);
            }
        }

        internal static string XXLRechtsschutzAb50
        {
            get
            {
                return ResourceManager.GetString("XXLRechtsschutzAb50", resourceCulture);
            }
        }

        internal static string XXLRechtsschutzAb50Verkehr
        {
            get
            {
                return ResourceManager.GetString("XXLRechtsschutzAb50Verkehr", resourceCulture);
            }
        }

        internal static string XXLVerkehrsRSAllePKWVN
        {
            get
            {
                return ResourceManager.GetString("XXLVerkehrsRSAllePKWVN", resourceCulture);
            }
        }

        internal static string XXLVerkehrsRSFahrzeug
        {
            get
            {
                return ResourceManager.GetString("XXLVerkehrsRSFahrzeug", resourceCulture);
            }
        }

        /// <summary>
        /// This is the last of the XXL keys. The XXL and Produkt properties follow the same plain
        /// lookup, and adding a text means adding the resx entry plus a property with the identical
        /// key.
        /// </summary>
        internal static string XXLVerkehrsRSFürFamilie
        {
            get
            {
                return ResourceManager.GetString("XXLVerkehrsRSFürFamilie", resourceCulture);
            }
        }
    }
}
