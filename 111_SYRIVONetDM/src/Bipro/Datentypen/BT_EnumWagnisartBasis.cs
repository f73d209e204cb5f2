using System;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Abbildung einer Enum-Wert-Datenkombination für die
    /// Enum-Struktur BT_STE_WagnisartBasis
    /// </summary>
    [BT_EnumKlasseAttribute]
    public class BT_EnumWagnisartBasis : DM.Basis.BT_EnumItem
    {
        /// <summary>
        /// Heizöltank oberirdisch innen – im Gebäude
        /// </summary>
        public static BT_EnumWagnisartBasis HeizoeltankOberirdischIn_0210
        {
            // Each read returns a new item. The numeric suffix is part of the enum member name, so
            // the text GetEnumItem accepts is the full name, suffix included.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.HeizoeltankOberirdischIn_0210,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Heizöltank unterirdisch
        /// </summary>
        public static BT_EnumWagnisartBasis HeizoeltankUnterirdisch_0310
        {
            // Same pattern: new item per read, Wert paired with BT_STE_WagnisartBasis.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.HeizoeltankUnterirdisch_0310,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für Mitversicherung der Wagnisart "bis zu 3 Mio. EUR" bei weiteren
        /// Wagnissen (jeweils Beitrag für den Versicherungswert / die Versicherungssumme
        /// inkl. Bauwert).
        /// </summary>
        public static BT_EnumWagnisartBasis ZuschlagFuerBauenMitWert_1599
        {
            // Same pattern; the lookup text must carry the "_1599" suffix exactly as in the enum
            // name.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.ZuschlagFuerBauenMitWert_1599,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für einen HUNDMit einer Anzahl von
        /// </summary>
        public static BT_EnumWagnisartBasis HundMengeneinheitAnzahl_3001
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.HundMengeneinheitAnzahl_3001,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein REIT- UND ZUGTIEREMit einer Anzahl von Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis ReitUndZugtiereMengeneinheit_3010
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.ReitUndZugtiereMengeneinheit_3010,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für einen BAUHERRENMit einer Anzahl von Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis BauherrenMengeneinheit_8008
        {
            // The 8008 and 8010 members are distinct values, each with its own lookup branch.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.BauherrenMengeneinheit_8008,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein BAUHERRENMit einer Anzahl von Stück/en und Sonderklausel für
        /// Nichterrichtung von Wohngebäuden und gewerblich genutzten Räumen innerhalb einer
        /// angemessenen Zeitspanne
        /// </summary>
        public static BT_EnumWagnisartBasis BauherrenMitEigenerOder_8010
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.BauherrenMitEigenerOder_8010,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Haus / Grundbesitz (unbebaute Grundstücke)Mit einer Fläche in qm
        /// </summary>
        public static BT_EnumWagnisartBasis UnbebauteGrundstueckeInQm_8017
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.UnbebauteGrundstueckeInQm_8017,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Haus / Grundbesitz (Mietshaus)Mit Anzahl der Wohneinheiten
        /// </summary>
        public static BT_EnumWagnisartBasis HausUndGrundbesitz_8018
        {
            // The 8018 and 8023 members are distinct values, even though both cover Haus und
            // Grundbesitz.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.HausUndGrundbesitz_8018,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Haus / Grundbesitz (Zuschlag für an Dritte vermieteten
        /// Wohnraum) beim Grundbesitzrisiko ohne Teileigentum (von)Mit Anzahl der
        /// Wohneinheiten
        /// </summary>
        public static BT_EnumWagnisartBasis HausUndGrundbesitzVon_8023
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.HausUndGrundbesitzVon_8023,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für einen JAGDSCHEINMit einer Anzahl von Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis JahresjagdscheinMengeneinheit_8602
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.JahresjagdscheinMengeneinheit_8602,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für einen TAGESJAGDSCHEIN, BRIEF- UND BUCHSE und FERNGLÄSERMit einer
        /// Anzahl von Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis TagesjagdscheinMengeneinheit_8603
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.TagesjagdscheinMengeneinheit_8603,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für Mitversicherung der Wagnisarten "Privathaftpflicht für Familien mit
        /// Kindern" und "Privathaftpflicht für 1-Person-Risiko mit Kindern" (Kinderzuschlag)Mit
        /// einer Anzahl von Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis PrivathaftpflichtMengeneinheit_9001
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.PrivathaftpflichtMengeneinheit_9001,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für Mitversicherung der Wagnisart "Privathaftpflicht für alleinstehende
        /// Senioren" bei Ehepaar
        /// </summary>
        public static BT_EnumWagnisartBasis ZuschlagFuerMitversicherung_9005
        {
            // Three members share the base name ZuschlagFuerMitversicherung; only the suffix tells
            // them apart. Removing it would make the names collide.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.ZuschlagFuerMitversicherung_9005,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für Mitversicherung der Wagnisart"Privathaftpflicht für Familien oder 1
        /// Person-Haushalt mit Aupair/Kinderpflegeausbildung"
        /// </summary>
        public static BT_EnumWagnisartBasis ZuschlagFuerMitversicherung_9012
        {
            // Same pattern; the suffix "_9012" is what distinguishes this member.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.ZuschlagFuerMitversicherung_9012,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für Mitversicherung der Wagnisarten "Privathaftpflicht für Familien oder 1
        /// Person-Haushalt mit Au-pair/Kinderpflegeausbildung", "Privathaftpflicht für
        /// alleinstehende Senioren" und "Privathaftpflicht für Familien oder 1 Person-Haushalt
        /// mit studentischen Pflegepraktikanten oder Au-pair/Kinderpflegeausbildung"
        /// </summary>
        public static BT_EnumWagnisartBasis ZuschlagFuerMitversicherung_9015
        {
            // Same pattern; the suffix "_9015" is what distinguishes this member.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.ZuschlagFuerMitversicherung_9015,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für Mitversicherung des MOTORBOOTES im OrtstarifMit einer Leistungsstärke
        /// in kW
        /// </summary>
        public static BT_EnumWagnisartBasis MotorbootBis7KWMengeneinheit_9410
        {
            // Each motorboat kW band is its own enum value and property; there is no range lookup
            // by kW here.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.MotorbootBis7KWMengeneinheit_9410,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Motorboot bis 18 kWMit einer Leistungsstärke in kW
        /// </summary>
        public static BT_EnumWagnisartBasis MotorbootBis18KWMengeneinheit_9432
        {
            // Same pattern for the next kW band.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.MotorbootBis18KWMengeneinheit_9432,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Motorboot bis 37 kWMit einer Leistungsstärke in kW
        /// </summary>
        public static BT_EnumWagnisartBasis MotorbootBis37KWMengeneinheit_9433
        {
            // Same pattern for the next kW band.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.MotorbootBis37KWMengeneinheit_9433,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Motorboot bis 59 kWMit einer Leistungsstärke in kW
        /// </summary>
        public static BT_EnumWagnisartBasis MotorbootBis59KWMengeneinheit_9434
        {
            // Same pattern for the next kW band.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.MotorbootBis59KWMengeneinheit_9434,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Motorboot bis 74 kWMit einer Leistungsstärke in kW
        /// </summary>
        public static BT_EnumWagnisartBasis MotorbootBis74KWMengeneinheit_9435
        {
            // Same pattern for the next kW band.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.MotorbootBis74KWMengeneinheit_9435,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Motorboot bis 92 kWMit einer Leistungsstärke in kW
        /// </summary>
        public static BT_EnumWagnisartBasis MotorbootBis92KWMengeneinheit_9436
        {
            // Same pattern for the next kW band.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.MotorbootBis92KWMengeneinheit_9436,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Motorboot bis 110 kWMit einer Leistungsstärke in kW
        /// </summary>
        public static BT_EnumWagnisartBasis MotorbootBis110KWMengeneinheit_9437
        {
            // Same pattern for the next kW band.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.MotorbootBis110KWMengeneinheit_9437,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für Mitversicherung eines Motorbootes über 110 kWMit einer Anzahl von
        /// Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis MotorbootUeber110KWAnzahl_9438
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.MotorbootUeber110KWAnzahl_9438,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Segelboot/Jacht bis 50 qmMit einer Anzahl von Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis SegelbootJachtBis50Qm_9443
        {
            // The sail sizes are separate values with no ordering logic; the suffixes are not
            // ordered by size (50 qm is 9443, 10 qm is 9470).
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.SegelbootJachtBis50Qm_9443,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Segelboot/Jacht über 50 qmMit Anzahl von Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis SegelbootJachtUeber50Qm_9445
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.SegelbootJachtUeber50Qm_9445,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Ruderboot/Paddelboot etc.Mit einer Fläche in qm
        /// </summary>
        public static BT_EnumWagnisartBasis RuderbootePaddelbooteEtc_9453
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.RuderbootePaddelbooteEtc_9453,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für eine/n WINDSURFBRETT/-SEGELAnzahl von Stück/enMit einer Anzahl von
        /// Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis WindsurfbretterMengeneinheit_9462
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.WindsurfbretterMengeneinheit_9462,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Segelboot/Jacht bis 10 qmMit Anzahl von Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis SegelbootJachtBis10Qm_9470
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.SegelbootJachtBis10Qm_9470,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Segelboot/Jacht bis 15 qmMit Sitzplätze
        /// </summary>
        public static BT_EnumWagnisartBasis SegelbootJachtBis15Qm_9471
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.SegelbootJachtBis15Qm_9471,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Segelboot/Jacht bis 20 qmMit Anzahl von Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis SegelbootJachtBis20Qm_9472
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.SegelbootJachtBis20Qm_9472,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Zuschlag für ein Segelboot/Jacht bis 30 qmMit Anzahl von Stück/en
        /// </summary>
        public static BT_EnumWagnisartBasis SegelbootJachtBis30Qm_9473
        {
            // Same pattern: new item per read with the value and its enum type.
            get
            {
                return new BT_EnumWagnisartBasis
                {
                    Wert = BT_STE_WagnisartBasis.SegelbootJachtBis30Qm_9473,
                    EnumTyp = typeof (BT_STE_WagnisartBasis)
                };
            }
        }

        /// <summary>
        /// Methode zum Ermitteln eines Enumitems aus einem Enumwert eines
        /// Enumeratorentyps
        /// </summary>
        /// <param name="enumItem">Enumwert als String</param>
        /// <returns>Enumitem</returns>
        public static DM.Basis.BT_EnumItem GetEnumItem(string enumItem)
        {
            // The text must equal the full enum member name, including the numeric suffix,
            // case-sensitively. For example "HundMengeneinheitAnzahl_3001" matches, but "3001"
            // alone does not. The chain checks up to 32 branches in sequence, each building a new
            // item. Text with no match, including null, ends in the BT_Exception below.
            if (enumItem == HeizoeltankOberirdischIn_0210.Wert.ToString()) return HeizoeltankOberirdischIn_0210;
            else if (enumItem == HeizoeltankUnterirdisch_0310.Wert.ToString()) return HeizoeltankUnterirdisch_0310;
            else if (enumItem == ZuschlagFuerBauenMitWert_1599.Wert.ToString()) return ZuschlagFuerBauenMitWert_1599;
            else if (enumItem == HundMengeneinheitAnzahl_3001.Wert.ToString()) return HundMengeneinheitAnzahl_3001;
            else if (enumItem == ReitUndZugtiereMengeneinheit_3010.Wert.ToString()) return ReitUndZugtiereMengeneinheit_3010;
            else if (enumItem == BauherrenMengeneinheit_8008.Wert.ToString()) return BauherrenMengeneinheit_8008;
            else if (enumItem == BauherrenMitEigenerOder_8010.Wert.ToString()) return BauherrenMitEigenerOder_8010;
            else if (enumItem == UnbebauteGrundstueckeInQm_8017.Wert.ToString()) return UnbebauteGrundstueckeInQm_8017;
            else if (enumItem == HausUndGrundbesitz_8018.Wert.ToString()) return HausUndGrundbesitz_8018;
            else if (enumItem == HausUndGrundbesitzVon_8023.Wert.ToString()) return HausUndGrundbesitzVon_8023;
            else if (enumItem == JahresjagdscheinMengeneinheit_8602.Wert.ToString()) return JahresjagdscheinMengeneinheit_8602;
            else if (enumItem == TagesjagdscheinMengeneinheit_8603.Wert.ToString()) return TagesjagdscheinMengeneinheit_8603;
            else if (enumItem == PrivathaftpflichtMengeneinheit_9001.Wert.ToString()) return PrivathaftpflichtMengeneinheit_9001;
            else if (enumItem == ZuschlagFuerMitversicherung_9005.Wert.ToString()) return ZuschlagFuerMitversicherung_9005;
            else if (enumItem == ZuschlagFuerMitversicherung_9012.Wert.ToString()) return ZuschlagFuerMitversicherung_9012;
            else if (enumItem == ZuschlagFuerMitversicherung_9015.Wert.ToString()) return ZuschlagFuerMitversicherung_9015;
            else if (enumItem == MotorbootBis7KWMengeneinheit_9410.Wert.ToString()) return MotorbootBis7KWMengeneinheit_9410;
            else if (enumItem == MotorbootBis18KWMengeneinheit_9432.Wert.ToString()) return MotorbootBis18KWMengeneinheit_9432;
            else if (enumItem == MotorbootBis37KWMengeneinheit_9433.Wert.ToString()) return MotorbootBis37KWMengeneinheit_9433;
            else if (enumItem == MotorbootBis59KWMengeneinheit_9434.Wert.ToString()) return MotorbootBis59KWMengeneinheit_9434;
            else if (enumItem == MotorbootBis74KWMengeneinheit_9435.Wert.ToString()) return MotorbootBis74KWMengeneinheit_9435;
            else if (enumItem == MotorbootBis92KWMengeneinheit_9436.Wert.ToString()) return MotorbootBis92KWMengeneinheit_9436;
            else if (enumItem == MotorbootBis110KWMengeneinheit_9437.Wert.ToString()) return MotorbootBis110KWMengeneinheit_9437;
            else if (enumItem == MotorbootUeber110KWAnzahl_9438.Wert.ToString()) return MotorbootUeber110KWAnzahl_9438;
            else if (enumItem == SegelbootJachtBis50Qm_9443.Wert.ToString()) return SegelbootJachtBis50Qm_9443;
            else if (enumItem == SegelbootJachtUeber50Qm_9445.Wert.ToString()) return SegelbootJachtUeber50Qm_9445;
            else if (enumItem == RuderbootePaddelbooteEtc_9453.Wert.ToString()) return RuderbootePaddelbooteEtc_9453;
            else if (enumItem == WindsurfbretterMengeneinheit_9462.Wert.ToString()) return WindsurfbretterMengeneinheit_9462;
            else if (enumItem == SegelbootJachtBis10Qm_9470.Wert.ToString()) return SegelbootJachtBis10Qm_9470;
            else if (enumItem == SegelbootJachtBis15Qm_9471.Wert.ToString()) return SegelbootJachtBis15Qm_9471;
            else if (enumItem == SegelbootJachtBis20Qm_9472.Wert.ToString()) return SegelbootJachtBis20Qm_9472;
            else if (enumItem == SegelbootJachtBis30Qm_9473.Wert.ToString()) return SegelbootJachtBis30Qm_9473;
            else
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(default(BT_ST_Meldungsart), null, string.Format(Resources.EnummemberNichtGefunden, enumItem)));
        }

        /// <summary>
        /// ctor
        /// </summary>
        public BT_EnumWagnisartBasis()
        {
        }
    }
}
