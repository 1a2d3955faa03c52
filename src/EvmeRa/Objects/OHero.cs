/*
 * Empty class; it declares nothing beyond a parameterless constructor.
 */
namespace EvmeRa.Objects
{
	internal class OHero
	{
		public OHero()
		{
		}
	}
}
