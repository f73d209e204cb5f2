/*
 * Marks a cache's load phase: not yet loaded, loading, loaded.
 */
namespace BusinesslogikDAO.TestdatenZugriff
{
    enum CacheZustand
    {
        INITIAL,
        LADEN,
        FERTIG
    }
}
