/*
 * Holds only an empty constructor, with no state or behaviour.
 */
namespace RepDllNet
{
	internal class PageTreeNet
	{
	 public PageTreeNet()
	{
	}
	}
}
