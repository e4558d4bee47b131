/*
 * Orientation values, with Undefined as default zero, and a call reporting the current one.
 */
namespace EvriNia.IDependencyServices
{
	public enum DeviceOrientations
	{
		Undefined,
		Landscape,
		Portrait
	}

    public interface IDeviceOrientation
	{
		DeviceOrientations GetOrientation();
	}
}
