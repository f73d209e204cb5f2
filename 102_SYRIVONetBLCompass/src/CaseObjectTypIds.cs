namespace SYRIVO.Net.BL.Compass
{
    /// <summary>
    /// Compass case-object type ids (the TypeId of a CaseObject, see the catalog in CaseObject):
    /// the life application (Antrag, 25) and its customer, the insured person (VP, 27).
    /// </summary>
    public enum CaseObjectTypeId
    {
        VertragLeben = 25,
        Kunde = 27,
    }

    /// <summary>
    /// Compass relation type ids (the TypeId of a CaseObjectRelation, see the catalog in
    /// CaseObjectRelation) that lead from the insured person (VP) to its disease (38), sport (48)
    /// and foreign-stay (25) entries.
    /// </summary>
    public enum CaseObjectRelationTypeId
    {
        Vertragsperson = 38,
        Vertragsnehmer = 48,
        Risikovertragsperson = 25,
    }
}
