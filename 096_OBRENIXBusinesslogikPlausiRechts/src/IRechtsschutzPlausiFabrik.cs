/*
 * The contract the factory returns; callers run every check through ValidiereRechtsschutz.
 */
namespace OBRENIX.Businesslogik.Plausi.Rechtsschutz
{
    internal interface IRechtsschutzPlausiFabrik
    {
        void ValidiereRechtsschutz();
    }
}
