using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;


namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	/// <summary>
	/// Data-Member-File für die partielle Klasse BT_Tarifierung des Namespace SYRIVO.Net.DM.Bipro.Tarifierung
	/// </summary>
	public partial class BT_Tarifierung 
	{
		/// <summary>
		/// Konstruktor für eine Instanz der Klasse zur Neuinitialisierung eines vorhandenen Objektes.
		/// </summary>
		public BT_Tarifierung()
		{
        }
		
		/// <summary>
		/// Konstruktor für eine Instanz der Klasse mit der Möglichkeit zur Initialisierung
		/// </summary>
		/// <param name="_initFlag">Kennzeichen, ob die Objektdaten belegt werden sollen</param>
		public BT_Tarifierung(bool _initFlag)
			: base(_initFlag)
		{
			// The base constructor gets the flag first, so base data is set before this class
			// fills its own.
			if (_initFlag)
				this.Initialize();

		}
		

        public override void Initialize()
        {
        }

	}
}
