/*
 * Empty class holding no data, with only a parameterless constructor.
 */
namespace EvmeRa.Objects
{
	internal class OItem
	{
		public OItem()
		{
		}
	}
}
