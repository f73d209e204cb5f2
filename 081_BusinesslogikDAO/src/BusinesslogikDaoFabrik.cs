/*
 * Returns the test implementation backed by embedded CSV caches when fürTest is true, otherwise a
 * new BusinesslogikDao.
 */
using BusinesslogikDAO.TestdatenZugriff;

namespace BusinesslogikDAO
{
    public static class BusinesslogikDaoFabrik
    {
        public static IBusinesslogikDao ErzeugeZugriff(bool fürTest)
        {
            if(fürTest)
                return new BusinesslogikTestdatenZugriff();

            return new BusinesslogikDao();
        }

    }


}
