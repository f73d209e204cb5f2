/*
 * Declares, inside the partial class BT_KrankenBasis, one protected and four public enumerations
 * and nothing that uses them. Each enum numbers its members from 0 in order, except where a value
 * is written explicitly. Inserting or reordering members therefore changes every value after the
 * change.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Security.Cryptography.X509Certificates;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.SteuerRechner;
using System.Runtime.Caching;


namespace SYRIVO.Net.BL.KrankenBasis
{
    public partial class BT_KrankenBasis : BT_Basis
    {
        #region Tarifsteuerung

        /// <summary>
        /// Only BT_KrankenBasis and its subclasses can name this enum. Values run from Zentrale 0
        /// to ZentatorBkvSyvizo 4. Telefonverkauf, ZentatorBkv and ZentatorBkvSyvizo also appear in
        /// BT_TechnischeDatenEnum as 15, 16 and 17, so an integer cast between the two enums does
        /// not map each name to the same name.
        /// </summary>
        protected enum Aktion
        {
            Zentrale,
            Dezentrale,
            ZentatorBkv,
            Telefonverkauf,
            ZentatorBkvSyvizo
        }

        public enum BT_KompassEnum
        {
            KompassVariante,
            KompassVariante1Anbieten,
            KompassVariante2Anbieten,
            KompassVariante3Anbieten
        }

        /// <summary>
        /// Integral = 3 follows directly after Variante3, which is 2, so no two members share a
        /// value. Komfort through Vitalpremium then take 4 to 8.
        /// </summary>
        public enum BT_KompassVarianteEnum
        {
            Variante1,
            Variante2,
            Variante3,
            Integral = 3,
            Komfort,
            Nahtlos,
            Premium,
            Prämienbonus,
            Vitalpremium,
        }

        /// <summary>
        /// The 39 members run 0 to 38 in blocks. The ambulatory and stationary blocks each hold
        /// three variants of four levels, so AmbVar2Stufe1 is 4*1+1 = 5 and StatVar3Stufe3 is
        /// 12+4*2+3 = 23. Each variant then has four contribution entries starting at 24, so
        /// BeitragGesamtVar3 is 35, and the three headings take 36 to 38.
        /// </summary>
        public enum BT_KompassTabelleZugriffEnum
        {
            AmbVar1Stufe0,
            AmbVar1Stufe1,
            AmbVar1Stufe2,
            AmbVar1Stufe3,
            AmbVar2Stufe0,
            AmbVar2Stufe1,
            AmbVar2Stufe2,
            AmbVar2Stufe3,
            AmbVar3Stufe0,
            AmbVar3Stufe1,
            AmbVar3Stufe2,
            AmbVar3Stufe3,
            StatVar1Stufe0,
            StatVar1Stufe1,
            StatVar1Stufe2,
            StatVar1Stufe3,
            StatVar2Stufe0,
            StatVar2Stufe1,
            StatVar2Stufe2,
            StatVar2Stufe3,
            StatVar3Stufe0,
            StatVar3Stufe1,
            StatVar3Stufe2,
            StatVar3Stufe3,
            BeitragIndivVar1,
            BeitragNPVVar1,
            FoerderungVar1,
            BeitragGesamtVar1,
            BeitragIndivVar2,
            BeitragNPVVar2,
            FoerderungVar2,
            BeitragGesamtVar2,
            BeitragIndivVar3,
            BeitragNPVVar3,
            FoerderungVar3,
            BeitragGesamtVar3,
            ProduktUeberschriftVar1,
            ProduktUeberschriftVar2,
            ProduktUeberschriftVar3,
        }

        public enum BT_TechnischeDatenEnum
        {
            AlleTarifeGesetzt,
            Anwartschaft,
            BeginnVorRechnungGesetzt,
            Berechnungsgrundlage,
            betrieblicheKrankenversicherung,
            FreieHeilfuersorgeNachAbd,
            GeburtsdatumVorRechnungGesetzt,
            HatVorschauOderSendenGeklickt,
            EvradorStandardInVoreinstellungenGesetzt,
            ManuelleRisikozuschlaegeGewuenscht,
            PflegeabsicherungGewuenschtFuerProdukt,
            TarifGewuenschtFuerPerson,
            VollZusatzKompaktMeldungen,
            WarSchonAufProdukt,
            VerkaeuferPersonalnummer,
            Telefonverkauf,
            ZentatorBkv,
            ZentatorBkvSyvizo,
            firmaKundennrNoch,
            TD_BESONDERETARIFEAN,
            /// <summary>
            /// The twenty members above already fill 0 to 19, so the explicit 20 leaves no gap.
            /// Adding a member above this one without changing the 20 would give two names the
            /// value 20. The members below take 21 to 34.
            /// </summary>
            EingabeListePflege = 20,
            GeburtsdatumGesetzt,
            Gesellschaftsbezeichnung,
            GesundheitsabfrageWurdeAbgeschlossen,
            IstVorschauOderSendenGeklickt,
            OptionZahn,
            PTF,
            PflegerechnerUebergabe,
            ProduktSchonAngezeigt,
            TarifGewuenscht,
            TechnischeDatenSchluessel,
            VerkaufsproduktbeginnGesetzt,
            VersicherungsartPartner,
            Vertragsstatus,
            WarSchonAufProduktFuerPerson,
        }

        /// <summary>
        /// No values are written explicitly, so the members run from Beitragsbemessungsgrenze 0 to
        /// KVErhoehungspotenzial 18.
        /// </summary>
        public enum BT_VersorgungsLueckeEnum
        {
            Beitragsbemessungsgrenze,
            BruttoeinkommenMonat,
            BruttoeinkommenMonat70,
            EinkuenfteJahr,
            EinkuenfteJahr70,
            Jahr,
            Krankengeldanspruch,
            NettoeinkommenMonat90,
            NiedrigsterWertAusRechengroessen,
            SozialversicherungsabzugProzentMitKindern,
            SozialversicherungsabzugProzentOhneKinder,
            Sozialversicherungsabzug,
            NettoeinkommenMonat,
            Versorgungsluecke,
            VersorgungsbedarfMonat,
            ArbeitgeberzuschussKV,
            ArbeitgeberzuschlussPflege,
            BeihilfeErhoehungspotenzial,
            KVErhoehungspotenzial,
        }
        #endregion
    }
}
