/*
 * Base record holding a key, a name and an owning OPlayer.
 */
namespace EvmeRa.Objects;

internal class OBase
{
    public string key;

    public string name;

    public OPlayer owner;
}
