/*
 * Contains nothing but an empty constructor, with no fields or methods.
 */
namespace RepDllNet
{
	class btImgExportDlgNet
	{
	 public btImgExportDlgNet()
	{
	}
	}
}
