/*
 * Holds the settings for printing one building block: which variant to use, the variable values to
 * fill in, page and group placement flags, the footer rule, font overrides and column changes.
 * BT_DruckInfoErweitert, BT_DruckInfoGrafik and BT_DruckInfoGruppen build on it, and their
 * constructors pass through to these defaults. TabellenKopf and FussBaustein are objects of this
 * same type, so one block can carry a header block and a footer block, each with its own settings.
 * VariablenListe is created on first read, but DeleteSpalte and ListSpaltenBreite stay null until
 * their Add methods or setters supply a list.
 */
using System.Collections.Generic;

namespace SYRIVO.Net.DM.Druck
{
    /// <summary>
    /// Die Information der Daten die gedruckt werden sollen
    /// </summary>
    public class BT_DruckInfo
    {
        /// <summary>
        /// No constructor sets this, so it stays 0 until it is assigned.
        /// </summary>
        private int m_VariantenNrInReport;
        private string m_VariantenId;
        private List<BT_DruckVarWert>  m_VariablenListe;
        /// <summary>
        /// These nullable flags are null only after the parameterless constructor. The other
        /// constructors set them to false, so readers must handle three states.
        /// </summary>
        private bool? m_BausteinAufNeuerSeite;
        private BT_BausteinZusatzInfo m_ZusatzInfo;
        private BT_BausteinAbstand m_Abstand;
        private BT_BausteinFussAusgeben m_Fuss;
        /// <summary>
        /// Both links stay null until they are set. A linked block has its own settings and is not
        /// filled from this one.
        /// </summary>
        private BT_DruckInfo m_tabellenKopf;
        private BT_DruckInfo m_fussBaustein;
        private BT_Inhaltsverzeichnis m_inhaltsverzeichnis;
        private string m_elmevex;
        private bool? m_AnGruppeAnhaengen;
        private bool? m_ErsterBausteinInGruppe;
        private bool? m_LetzterBausteinInGruppe;
        /// <summary>
        /// Column numbers are stored as added, duplicates included, because AddDeleteSpalte can add
        /// the same number several times.
        /// </summary>
        private List<int> m_deleteSpalte;
        /// <summary>
        /// Each entry pairs a column with a width. The list is not keyed, so several entries for
        /// the same column can exist, kept in the order they were added.
        /// </summary>
        private List<KeyValuePair<int, int>> m_breiteSpalte;
        /// <summary>
        /// No constructor sets this. BT_DruckInfoErweitert.SpaltenBreiteSetzen is the shown code
        /// that sets it to true.
        /// </summary>
        private bool m_spalteSetzen;
        private bool m_SchriftsetzenJa = false;
        private int m_Schriftgroesse = 0;
        private bool m_FettsetzenJa = false;
        /// <summary>
        /// The constructors that take a variant id set this to -1. The parameterless constructor
        /// leaves it at 0, so the two ways of building the object differ here.
        /// </summary>
        private int m_Fett;
        private string m_bausteinname;
        private bool m_halberBaustein;

        /// <summary>
        /// Namen der Bausteine (Varianten) in den ELMEVEX-Vorlagen; der Name ist die VariantenId.
        /// </summary>
        public enum Bausteine
        {
            BT001A000,
            BT002A000,
            BT003A000,
            BT003A050,
            BT003A060,
            BT003A062,
            BT004A000,
            BT005A000,
            BT006AoP0,
            BT006AoP1,
            BT007A000,
            BT070A000,
            BT071A000,
            BT072A000,
            BT073A000,
            BT074A000,
            BT076A000,
            BT076A001,
            BT076A002,
            BT076A003,
            BT076A004,
            BT077A000,
            BT010P000,
            BT011P000,
            BT012P000,
            BT013P000,
            BT014P000,
            BT015P000,
            BT016P000,
            BT020P000,
            BT021P000,
            BT022P000
        }

        /// <summary>
        /// The parameterless constructor sets none of the defaults the other constructors set, so
        /// nullable flags stay null, enums take their zero values (Standard, Schmal,
        /// NurErsteSeite), ElmevexName is null and Fett is 0 instead of -1.
        /// </summary>
        public BT_DruckInfo()
        {
        }

        /// <summary>
        /// Sets the defaults: no new page, Standard info and spacing, no footer output, empty
        /// ElmevexName, all group flags false, Fett -1, and no variable list yet.
        /// </summary>
        public BT_DruckInfo(string _variantenId)
        {
            m_BausteinAufNeuerSeite = false;
            m_ZusatzInfo = BT_BausteinZusatzInfo.Standard;
            m_Abstand = BT_BausteinAbstand.Standard;
            m_Fuss = BT_BausteinFussAusgeben.KeineAusgabe;
            m_VariantenId = _variantenId;
            m_elmevex = "";
            m_AnGruppeAnhaengen = false;
            m_ErsterBausteinInGruppe = false;
            m_LetzterBausteinInGruppe = false;
            m_SchriftsetzenJa = false;
            m_Schriftgroesse = 0;
            m_FettsetzenJa = false;
            m_Fett = -1;
            m_halberBaustein = false;
        }

        /// <summary>
        /// Sets the same defaults as the one-argument constructor and keeps the caller's list
        /// object itself, so later changes the caller makes to that list show up here. If null is
        /// passed, VariablenListe creates an empty list on first read.
        /// </summary>
        public BT_DruckInfo(string _variantenId, List<BT_DruckVarWert> _variablenListe)
        {
            m_BausteinAufNeuerSeite = false;
            m_ZusatzInfo = BT_BausteinZusatzInfo.Standard;
            m_Abstand = BT_BausteinAbstand.Standard;
            m_Fuss = BT_BausteinFussAusgeben.KeineAusgabe;
            m_VariantenId = _variantenId;
            m_VariablenListe = _variablenListe;
            m_elmevex = "";
            m_AnGruppeAnhaengen = false;
            m_ErsterBausteinInGruppe = false;
            m_LetzterBausteinInGruppe = false;
            m_SchriftsetzenJa = false;
            m_Schriftgroesse = 0;
            m_FettsetzenJa = false;
            m_Fett = -1;
            m_halberBaustein = false;
        }

        public string VariantenId
        {
            get { return m_VariantenId; }
            set { m_VariantenId = value; }
        }

        public string ElmevexName
        {
            get { return m_elmevex; }
            set { m_elmevex = value; }
        }

        public int VariantenNrInReport
        {
            get { return m_VariantenNrInReport; }
            set { m_VariantenNrInReport = value; }
        }

        /// <summary>
        /// The getter never returns null. It creates an empty list when the field is null, even
        /// right after the setter was given null, so a plain read can change the object's state.
        /// </summary>
        public List<BT_DruckVarWert> VariablenListe
        {
            get
            {
                if (m_VariablenListe == null)
                {
                    m_VariablenListe = new List<BT_DruckVarWert>();
                }
                return m_VariablenListe;
            }
            set { m_VariablenListe = value; }
        }

        public bool? BausteinAufNeuerSeite
        {
            get { return m_BausteinAufNeuerSeite; }
            set { m_BausteinAufNeuerSeite = value; }
        }

        public bool? AnGruppeAnhaengen
        {
            get { return m_AnGruppeAnhaengen; }
            set { m_AnGruppeAnhaengen = value; }
        }

        public bool? ErsterBausteinInGruppe
        {
            get { return m_ErsterBausteinInGruppe; }
            set { m_ErsterBausteinInGruppe = value; }
        }

        public bool? LetzterBausteinInGruppe
        {
            get { return m_LetzterBausteinInGruppe; }
            set { m_LetzterBausteinInGruppe = value; }
        }
        
        public BT_BausteinZusatzInfo ZusatzInfo
        {
            get { return m_ZusatzInfo; }
            set { m_ZusatzInfo = value; }
        }

        public BT_BausteinAbstand Abstand
        {
            get { return m_Abstand; }
            set { m_Abstand = value; }
        }

        public BT_BausteinFussAusgeben FussAusgabe
        {
            get { return m_Fuss; }
            set { m_Fuss = value; }
        }

        public BT_DruckInfo TabellenKopf
        {
            get { return m_tabellenKopf; }
            set { m_tabellenKopf = value; }
        }

        public BT_Inhaltsverzeichnis Inhaltsverzeichnis
        {
            get { return m_inhaltsverzeichnis; }
            set { m_inhaltsverzeichnis = value; }
        }

        public BT_DruckInfo FussBaustein
        {
            get { return m_fussBaustein; }
            set { m_fussBaustein = value; }
        }

        /// <summary>
        /// Unlike VariablenListe, this returns null until AddDeleteSpalte or the setter supplies a
        /// list.
        /// </summary>
        public List<int> DeleteSpalte
        {
            get { return m_deleteSpalte; }
            set { m_deleteSpalte = value; }
        }

        /// <summary>
        /// Adds the column number _wieOft times. For example, (3, 2) on a fresh object gives [3,
        /// 3]. If _wieOft is 0 or negative, nothing is added, but the list is still created, so
        /// DeleteSpalte becomes empty rather than null.
        /// </summary>
        public void AddDeleteSpalte(int _delEineSpalte, int _wieOft = 1)
        {
            if (m_deleteSpalte == null)
            {
                m_deleteSpalte = new List<int>();
            }
            for (int a = 0; a < _wieOft; a++)
            {
                m_deleteSpalte.Add(_delEineSpalte);
            }
        }

        /// <summary>
        /// Null until AddListSpaltenBreite or the setter supplies a list.
        /// </summary>
        public List<KeyValuePair<int, int>> ListSpaltenBreite
        {
            get { return m_breiteSpalte; }
            set { m_breiteSpalte = value; }
        }

        /// <summary>
        /// Always appends and never replaces an earlier entry. For example, (2, 40) and then (2,
        /// 60) leaves both pairs in the list.
        /// </summary>
        public void AddListSpaltenBreite(int _spalte, int _breite)
        {
            if (m_breiteSpalte == null)
            {
                m_breiteSpalte = new List<KeyValuePair<int, int>>();
            }
            m_breiteSpalte.Add(new KeyValuePair<int, int>(_spalte, _breite));
        }
        
        public bool SpaltenSetzen
        {
            get { return m_spalteSetzen; }
            set { m_spalteSetzen = value; }
        }

        public bool SchriftsetzenJa
        {
            get { return m_SchriftsetzenJa; }
            set { m_SchriftsetzenJa = value; }
        }

        /// <summary>
        /// A value of 0 goes with SchriftsetzenJa false in the constructors that take a variant id.
        /// The two settings are independent fields that the caller sets separately.
        /// </summary>
        public int Schriftgroesse
        {
            get { return m_Schriftgroesse; }
            set { m_Schriftgroesse = value; }
        }

        public bool FettsetzenJa
        {
            get { return m_FettsetzenJa; }
            set { m_FettsetzenJa = value; }
        }

        public int Fett
        {
            get { return m_Fett; }
            set { m_Fett = value; }
        }

        /// <summary>
        /// False after either constructor that takes a variant id, and also false by default after
        /// the parameterless one.
        /// </summary>
        public bool HalberBaustein
        {
            get { return m_halberBaustein; }
            set { m_halberBaustein = value; }
        }
    }
}
