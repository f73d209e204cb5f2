/*
 * Turns a nullable country code into an integer nationality code for host data, and reads one
 * option from the main insurance. Null and XX give 0. Several countries have codes of their own,
 * and a few groups of countries share one. Any country not listed in the switch goes to a second
 * method, which returns either the shared group code or the code used for Germany. The two
 * conversion methods are static and hold no state.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Antrag;

namespace BT_LebenToHost
{
	public partial class BT_Hostdatenfuellen
	{
		#region Sonstige Hilfsmethoden

		/// <summary>
		/// Worked example: DE and Deutschland_D both give 72070000, and a null argument skips the
		/// switch and reaches the final return 0.
		/// </summary>
		private static Int32 KonvertiertStaatsangehoerigkeitzuinteger(Nullable<BT_ST_Laenderkennzeichen> land)
		{
			if(land.HasValue)
			{
				switch (land.Value)
				{
					case BT_ST_Laenderkennzeichen.XX:
						return 0;

					case BT_ST_Laenderkennzeichen.Deutschland_D:
					case BT_ST_Laenderkennzeichen.DE:
						return 72070000;

					case BT_ST_Laenderkennzeichen.VereinigtesKoenigreich_GB:
						return 72010000;
						
					case BT_ST_Laenderkennzeichen.Faeroeer_FR:
					case BT_ST_Laenderkennzeichen.Frankreich_F:
						return 72020000;								
						
					case BT_ST_Laenderkennzeichen.Oesterreich_A:
					case BT_ST_Laenderkennzeichen.AT:	// Österreich
						return 72030000;

					case BT_ST_Laenderkennzeichen.Schweiz_CH:
						return 72040000;

					case BT_ST_Laenderkennzeichen.Spanien_E:
					case BT_ST_Laenderkennzeichen.ElSalvador_ES:	// Spanien
						return 72050000;

					case BT_ST_Laenderkennzeichen.BE:
					case BT_ST_Laenderkennzeichen.Niederlande_NL:
					case BT_ST_Laenderkennzeichen.IT:
					case BT_ST_Laenderkennzeichen.Daenemark_DK:
					case BT_ST_Laenderkennzeichen.SE:
					case BT_ST_Laenderkennzeichen.PT:	

						return 72060000;

					// Example: Iran_IR has no case of its own, so it falls through to here and
					// ends up with 72070000.
					default:
						return KonvertiertRestlicheStaatsangehoerigkeit(land);
				}
			}

			return 0;
		}

		private static Int32 KonvertiertRestlicheStaatsangehoerigkeit(Nullable<BT_ST_Laenderkennzeichen> land)
		{
			// The comparisons lift to nullable, but this is only reached with a value. The listed
			// exceptions get 72070000, the same code as Germany, while every other country gets the
			// group code 72060000. Spanien_E never arrives here: the switch above gives it Spain's code.
			if(   land != BT_ST_Laenderkennzeichen.ZZ
			   && land != BT_ST_Laenderkennzeichen.Iran_IR
			   && land != BT_ST_Laenderkennzeichen.Griechenland_GR
			   && land != BT_ST_Laenderkennzeichen.GS
			   && land != BT_ST_Laenderkennzeichen.FK
			   && land != BT_ST_Laenderkennzeichen.Spanien_E
			   && land != BT_ST_Laenderkennzeichen.Ukraine_UA
			   && land != BT_ST_Laenderkennzeichen.XK
			   
			)
			{
				return 72060000;
			}

			return 72070000;
		}

		private Nullable<Boolean> getUmstellungAufComfortBU()
		{
			// The `as` cast gives null when hauptversicherung is null or is some other type, so
			// either case returns null.
			BT_ArbeitskraftAbsicherung buebt = hauptversicherung as BT_ArbeitskraftAbsicherung;

			if(buebt != null)
			{
				return buebt.BUUmstellungsoption;
			}

			return null;
		}		
		
		#endregion
	}
}
