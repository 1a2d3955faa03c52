/*
 * Logs exception messages as errors, prefixed by the source name in parentheses.
 */
using EvmeRa;
using System;
using System.Security.Cryptography;

namespace SyriZa.Model.Helpers
{
	static class ExceptionFunctions
	{
		public static void Catch(this Exception ex, string src = null)
		{
			Logging.Write(Logging.LogType.Error, $"({src})    {ex?.Message}");
		}
	}
}
