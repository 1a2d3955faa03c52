/*
 * Exception whose message is a fixed prefix followed by the given path.
 */
using System;

namespace EvmeRa.Helper;

public class NotReplayException : Exception
{
    public NotReplayException(string path) : base("Is not replay format: " + path)
    {
    }
}
