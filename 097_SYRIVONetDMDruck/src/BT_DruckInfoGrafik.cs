/*
 * Carries chart data on top of the extended print info: x values, y values, y labels, line series
 * and a label-only flag. The series pair one x value with a list of y values. XWert, YWert and
 * YText are created on first read. ListeLinie stays null until an AddListeLinieWerte call or the
 * setter. GroessterWert and KleinsterWert are stored as given and are never computed from the data
 * here.
 */
using System.Collections.Generic;

namespace SYRIVO.Net.DM.Druck
{
    /// <summary>
    /// Die Information der Daten die gedruckt werden sollen
    /// </summary>
    public class BT_DruckInfoGrafik : BT_DruckInfoErweitert
    {
	    private List<decimal> _yWert;
	    private List<int> _xWert;
	    private List<KeyValuePair<int, List<decimal>>> _mLinie;
	    private List<string> _yText;

	    private decimal _groessterWert;
	    private decimal _kleinsterWert;
    
	    private bool _nurLabel;

	    /// <summary>
	    /// Each constructor sets _nurLabel to false, which matches the field's default.
	    /// </summary>
	    public BT_DruckInfoGrafik()
	    {
		    _nurLabel = false;
	    }
	    public BT_DruckInfoGrafik(string _variantenId) : base(_variantenId)
	    {
		    _nurLabel = false;
	    }
	    public BT_DruckInfoGrafik(string _variantenId, List<BT_DruckVarWert> _variablenListe) : base(_variantenId, _variablenListe)
	    {
		    _nurLabel = false;
	    }

	    public string GrafikName { get;  set; }

	    public List<int> XWert
	    {
		    get
		    {
			    if (_xWert == null)
			    {
				    _xWert = new List<int>();
			    }
			    return _xWert;
		    }
		    set { _xWert = value; }
	    } 

	    public List<decimal> YWert
	    {
		    get
		    {
			    if (_yWert == null)
			    {
				    _yWert = new List<decimal>();
			    }
			    return _yWert;
		    }
		    set { _yWert = value; }
	    }

	    public List<KeyValuePair<int, List<decimal>>> ListeLinie
	    {
		    get { return _mLinie; }
		    set { _mLinie = value; }
	    }

	    /// <summary>
	    /// Wraps the single y value in a new one-element list. For example, (4, 2.5m) adds the pair
	    /// (4, [2.5]).
	    /// </summary>
	    public void AddListeLinieWerte(int _xWert, decimal _yWert)
	    {
		    if (_mLinie == null)
		    {
			    _mLinie = new List<KeyValuePair<int, List<decimal>>>();
		    }
		    _mLinie.Add(new KeyValuePair<int, List<decimal>>(_xWert, new List<decimal> { _yWert }));
	    }

	    /// <summary>
	    /// Stores the caller's list object itself, null included, so later changes to it are
	    /// visible in ListeLinie. No merge is done with an existing entry for the same x.
	    /// </summary>
	    public void AddListeLinieWerte(int _xWert, List<decimal> _yWert)
	    {
		    if (_mLinie == null)
		    {
			    _mLinie = new List<KeyValuePair<int, List<decimal>>>();
		    }
		    _mLinie.Add(new KeyValuePair<int, List<decimal>>(_xWert, _yWert));
	    }

	    public List<string> YText
	    {
		    get
		    {
			    if (_yText == null)
			    {
				    _yText = new List<string>();
			    }
			    return _yText;
		    }
		    set { _yText = value; }
	    }

	    public decimal GroessterWert
	    {
		    get { return _groessterWert; }
		    set { _groessterWert = value; }
	    }

	    public decimal KleinsterWert
	    {
		    get { return _kleinsterWert; }
		    set { _kleinsterWert = value; }
	    }
	    public bool NurLabel
	    {
		    get { return _nurLabel; }
		    set { _nurLabel = value; }
	    }
    }
}
