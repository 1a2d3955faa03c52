/*
 * Empty class, used as the owner type in OBase.
 */
namespace EvmeRa.Objects;

internal class OPlayer
{
	public OPlayer()
	{
	}
}
