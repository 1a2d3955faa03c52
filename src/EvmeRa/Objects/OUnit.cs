/*
 * Empty class with no fields; only a parameterless constructor is declared.
 */
namespace EvmeRa.Objects
{
	internal class OUnit
	{
		public OUnit()
		{
		}
	}
}
