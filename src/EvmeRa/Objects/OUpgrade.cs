/*
 * Empty class whose sole member is a parameterless constructor.
 */
namespace EvmeRa.Objects
{
	internal class OUpgrade
	{
		public OUpgrade()
		{
		}
	}
}
