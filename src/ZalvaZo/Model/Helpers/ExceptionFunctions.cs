using SyriZa_Lib;
using System;
using System.Security.Cryptography;

namespace SyriZa.Model.Helpers
{
	static class ExceptionFunctions
	{
		public static void Catch(Exception ex, string src)
		{
			Logging.Write(Logging.LogType.Error, $"({src})    {ex?.Message}");
		}
	}
}
