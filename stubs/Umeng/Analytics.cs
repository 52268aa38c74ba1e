// Stand-in for the Umeng analytics SDK: no service is reached; the events it is sent are recorded,
// and written out while logging is on.
using System;
using System.Collections.Generic;

namespace Umeng
{
	public class Analytics
	{
		// Host side, not Umeng's API: the events sent so far.
		public static readonly List<string> events = new List<string>();
		static bool log;

		protected static void Send(string line)
		{
			events.Add(line);
			if (log) Console.WriteLine("[umeng] " + line);
		}

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			Send("start " + appKey + " / " + channelId);
		}

		public static void SetLogEnabled(bool value)
		{
			log = value;
		}
	}

	public class GA : Analytics
	{
		public static void StartLevel(string level)
		{
			Send("startLevel " + level);
		}

		public static void FinishLevel(string level)
		{
			Send("finishLevel " + level);
		}
	}
}
