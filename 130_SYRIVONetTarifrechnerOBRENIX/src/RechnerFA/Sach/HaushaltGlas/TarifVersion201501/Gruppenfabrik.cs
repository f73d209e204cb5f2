/*
 * Turns the electronic glass-ceramic hob cover flag into the group number for the household glass
 * premium table: 1 when that cover is insured and 0 otherwise. The flag is copied into a readonly
 * field in the constructor, so later changes to the product data are not seen by BestimmeGruppe.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.HaushaltGlas.TarifVersion201501
{
	/// <summary>
	/// Gruppenfabrik für das Hausrat HaushaltsGlas Produkt.
	/// </summary>
	internal class Gruppenfabrik : IGruppeFabrik
	{
		#region Instanzfelder

		private readonly bool elektronikKochfeldMitversichert;

		#endregion

		#region Konstruktoren

		/// <exception cref="ArgumentNullException"><paramref name="produktZugriff"/> ist <see langword="null" />.</exception>
		public Gruppenfabrik(BiPROZugriffProduktHausrat produktZugriff)
		{
			if (produktZugriff == null)
			{
				throw new ArgumentNullException("produktZugriff");
			}

			elektronikKochfeldMitversichert = produktZugriff.IstElektronikGlaskeramikVersichert();
		}

		#endregion

		#region geerbte Methoden

		public int BestimmeGruppe()
		{
			return elektronikKochfeldMitversichert ? 1 : 0;
		}

		#endregion
	}
}
