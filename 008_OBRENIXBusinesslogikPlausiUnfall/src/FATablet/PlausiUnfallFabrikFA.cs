/*
 * Chooses the FA-tablet plausibility for an accident offer from the product type and the insured
 * person's age. Pension is tested before invalidity protection, so a product that answers true to
 * both goes to a pension class.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using OBRENIX.Businesslogik.Plausi.Allgemein;

namespace OBRENIX.Businesslogik.Plausi.Unfall.FATablet
{
    internal class PlausiUnfallFabrikFA
    {
        internal IUnfallPlausiFabrik createPlausi(IBiPROZugriffUnfall produktZugriff, BT_List<IBT_Meldung> meldungsListe)
        {
            if (produktZugriff.IstFARente())
            {
                int? _alter = produktZugriff.GetAlterDerVersichertenPerson();
                // Ages above 79 go to the 80-plus class. An age of 79 or a missing age goes to the
                // standard pension class, whose own age check then reports the missing age.
                if (_alter != null && _alter > 79)
                {
                    return new PlausiRente80PlusUnfallFA(produktZugriff, meldungsListe);
                }
                else
                {
                    return new PlausiRenteUnfallFA(produktZugriff, meldungsListe);
                }                
            }
            else if (produktZugriff.IstFAInvaliditätsschutz())
            {
                return new PlausiInvaliditätsschutzUnfallFA(produktZugriff, meldungsListe);
            }
            else
                throw new NotImplementedException("Produkt wird nicht unterstützt.");            
        }
    }
}
