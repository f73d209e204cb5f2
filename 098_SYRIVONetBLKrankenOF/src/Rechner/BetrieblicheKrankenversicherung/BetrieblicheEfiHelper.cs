/*
 * Helps handle input-field infos in the company health insurance flow. IsGruppenSchluesselEfi
 * treats a field as a group when its key starts with any listed prefix, and a null field as not a
 * group.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    public static class BetrieblicheEfiHelper
    {
        private static readonly String[] GruppenSchluessel = { 
                  "AngebotAngebotPlus"
                , "ExpanderModulUeberschrift"
                , "GruppeButtonZeile"
                , "TabelleBetrieblicheKvTarife"
                , "GruppeUnternehmensAngaben"
                , "GruppeVersSchutz"
                , "GruppeProdukte"
                , "Tarife"
                , "TabellenUeberschrift"
                , "ZusatzStationaer"
                , "ZusatzZahn"
                , "ZusatzErgaenzung"
                , "SonstigeTarife"
				, "zeile"
				, "Ausgabe"
				, FachlicheSchluesselAkmPp.Versicherungsbeginn
	            , "GruppeAnschrift"
	            , "StrasseHausnummer"
	            , "LandPlzOrt"
	            , "AngebotMitAntrag"
	            , "Antrag"
	            , "KrankenVVG"
        };

		public static bool IsGruppenSchluesselEfi(BT_ErfassungsfeldInfo efi)
		{
			if (efi == null)
			{
				return false;
			}
			
			// A prefix match is enough, so "GruppeProdukte_1" counts as a group.
			return GruppenSchluessel.Any(item => efi.Schluessel.StartsWith(item));
		}

		public static int GetFinanzierungsNum(String schluessel)
		{
	        String tmp = schluessel;
			int lastPos = tmp.LastIndexOf("_F", StringComparison.Ordinal);
	        if (lastPos > 0)
	        {
		        // For "Tarif_F12", the text becomes "F12" and its digits give 12. Without "_F",
		        // every digit and minus sign in the key is kept, so "A1_B2" gives 12. A key with
		        // no digits gives -1.
		        tmp = tmp.Substring(lastPos + 1);
	        }
	        int retVal;
	        if (! Int32.TryParse(new String(Array.FindAll(tmp.ToCharArray(), c => (Char.IsDigit(c) || (c == '-')))), out retVal))
	        {
		        return -1;
	        }
	        return retVal;
		}
    }
}
