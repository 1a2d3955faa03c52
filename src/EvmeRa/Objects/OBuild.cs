/*
 * Empty class with only a parameterless constructor and no state.
 */
namespace EvmeRa.Objects;

internal class OBuild
{
	public OBuild()
	{
	}
}
