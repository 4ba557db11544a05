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
		if (ci [0] == "wait" && ci.Length == 2 && float.TryParse (ci [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float miao)) {
			Engine.Run (miao);
			return;
		}
		GameObject go = GameObject.Find (ci [0]);
		float[] shu = new float[Math.Max (ci.Length - 2, 0)];
		bool dui = ci.Length >= 2 && ci.Length <= 4 && go != null;
		for (int i = 2; dui && i < ci.Length; i++)
			dui = float.TryParse (ci [i], NumberStyles.Float, CultureInfo.InvariantCulture, out shu [i - 2]);
		if (!dui) {
			output.WriteLine ("no such command or active object: " + line + " (OBJECT METHOD [N [N]], wait SECONDS or show)");
			return;
		}
		object arg = null;
		if (shu.Length == 1)
			arg = shu [0];
		if (shu.Length == 2)
			arg = new Vector2 (shu [0], shu [1]);
		// 像按钮或摇杆那样，在一帧里发生
		go.SendMessage (ci [1], arg);
		Engine.Frame ();
	}
}
