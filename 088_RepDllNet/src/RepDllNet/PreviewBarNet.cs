/*
 * Declares an empty class whose constructor does nothing at all.
 */
namespace RepDllNet
{
    class PreviewBarNet
    {
        public PreviewBarNet()
        { }
    }
}
