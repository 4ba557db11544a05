using System;
using System.Globalization;
using System.IO;
using UnityEngine;

// 启动：建场景，然后每行读一个命令：OBJECT METHOD [N [N]]（占一帧）、wait SECONDS、show
public static class Program
{
	public static int Main (string[] args)
	{
		VersionManager.CurVersion ver = VersionManager.CurVersion.PhoneEng;
		if (args.Length > 0 && !Enum.TryParse (args [0], out ver)) {
			Console.Error.WriteLine ("usage: Game [PhoneEng|PhoneZh|TVxxxx]");
			return 2;
		}
		ChangJing.Jian (ver);
		bool tuichu = false;
		Application.quitting += () => tuichu = true;
		Engine.Frame ();
		string line;
		while (!tuichu && (line = Console.ReadLine ()) != null)
			ZhiXing (line, Console.Out);
		return 0;
	}

	public static void ZhiXing (string line, TextWriter output)
	{
		string[] ci = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (ci.Length == 0 || ci [0].StartsWith ("#"))
			return;
		if (ci [0] == "show") {
			Engine.Show (output);
			return;
		}
		if (ci [0] == "wait" && ci.Length == 2) {
			Engine.Run (float.Parse (ci [1], CultureInfo.InvariantCulture));
			return;
		}
		GameObject go = GameObject.Find (ci [0]);
		if (ci.Length < 2 || ci.Length > 4 || go == null) {
			output.WriteLine ("no active object " + ci [0] + " (OBJECT METHOD [N [N]], wait SECONDS or show)");
			return;
		}
		object arg = null;
		if (ci.Length == 3)
			arg = float.Parse (ci [2], CultureInfo.InvariantCulture);
		if (ci.Length == 4)
			arg = new Vector2 (float.Parse (ci [2], CultureInfo.InvariantCulture), float.Parse (ci [3], CultureInfo.InvariantCulture));
		// 像按钮或摇杆那样，在一帧里发生
		go.SendMessage (ci [1], arg);
		Engine.Frame ();
	}
}
