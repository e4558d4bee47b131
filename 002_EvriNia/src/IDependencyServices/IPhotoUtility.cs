/*
 * Contract to load an image file resized to a width and height, returned as bytes.
 */
namespace EvriNia.IDependencyServices
{
	public interface IPhotoUtility
	{
		byte[] LoadAndResizeBitmap(string fileName, int width, int height);
	}
}
