/// <summary>
/// Delegate over a searched text and a list entry, returning bool.
/// </summary>
public delegate bool istAehnlichDelegat(string _gesuchterText, string _listeneintrag);
