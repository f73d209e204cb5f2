/*
 * Public checking contract: a plain validation and an FA validation, both given the product
 * access.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;

namespace OBRENIX.Businesslogik.Plausi.Rechtsschutz
{
    public interface IRechtsschutzPlausi
    {
        void Validiere(IBiPROZugriffRechtsschutz produktZugriff);

        void ValidiereFA(IBiPROZugriffRechtsschutz produktZugriff);
    }
}
