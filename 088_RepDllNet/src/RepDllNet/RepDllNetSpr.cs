namespace RepDllNet
{
	/// <summary>
	/// These share their names with the structs in PeldeMex, so the type must be qualified when
	/// both namespaces are in scope.
	/// </summary>
	public struct OBJ_BDR_SIDE
	{
		public uint dicke;
		public uint option;
	};

	/// <summary>
	/// side has no fixed length here; callers fill in the number of entries.
	/// </summary>
	public struct OBJ_BORDER
	{
		public OBJ_BDR_SIDE[] side;
		public uint rundung;
		public btRepStdNet.zColorNet color;
	};

	public struct OBJ_SHADOW
	{
		public btRepStdNet.zPointNet pos;
		public btRepStdNet.zColorNet color;
	};

	public struct REP_LINE_ARROW
	{
		public uint typ;
		public uint laenge;
		public uint breite;
	};

	public struct REP_ZEILE_ABSATZ
	{
		public int einzug;
		public int abstand;
	};

	public delegate int imageexportfunc(int code, btRepPageListNet list, object UserData);
}
