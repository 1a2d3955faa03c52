/*
 * Holds a single integer timing value in a public field.
 */
namespace EvmeRa.Objects
{
	internal class OTiming
	{
		public int timing;
	}
}
