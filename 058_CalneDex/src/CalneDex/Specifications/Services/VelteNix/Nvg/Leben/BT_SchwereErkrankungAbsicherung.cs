/*
 * Declares the serializable BT_SchwereErkrankungAbsicherung type, a BT_Elementarprodukt for the
 * life namespace that can be filled from the DM object of the same name.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.DB;
using CalneDex.Specifications.Services.Properties;
using CalneDex.Specifications.Services;
using SYRIVO.Net.DM.Zendelio.Leben;
using CalneDex.Specifications.Services.VelteNix.Basis;
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using CalneDex.Specifications.Services.VelteNix.Bipro.Leben;

namespace CalneDex.Specifications.Services.VelteNix.Nvg.Leben
{
     [DataContract(), XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/nvg-leben", TypeName = "SchwereErkrankungAbsicherung", IncludeInSchema = true)]
     [Serializable] 	public class BT_SchwereErkrankungAbsicherung : BT_Elementarprodukt
     {
		#region Konstruktoren
		public BT_SchwereErkrankungAbsicherung() : base() {
		}
		/// <summary>
		/// A null DM object leaves the instance as the base constructor set it. Otherwise filling
		/// is left to an Initialize overload that this class does not declare itself.
		/// </summary>
		public BT_SchwereErkrankungAbsicherung(SYRIVO.Net.DM.Zendelio.Leben.BT_SchwereErkrankungAbsicherung _schwereErkrankungAbsicherungDM) : base() {
			if (_schwereErkrankungAbsicherungDM == null)
				return;
		Initialize (_schwereErkrankungAbsicherungDM);
		}
		#endregion
     }
} //Ende Namespace "CalneDex.Specifications.Services.VelteNix.Nvg.Leben"
