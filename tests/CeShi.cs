/*
 * Base for all tests. xUnit builds one instance per test, Kai rebuilds the scene after clearing
 * static fields and saved settings, and Dispose fails the test if any exception was logged
 * meanwhile. Parallel runs are turned off for the assembly because the tests share these statics
 * and one PlayerPrefs file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// 每个测试：干净的PlayerPrefs和静态状态，用Game的场景启动，跑第一帧；脚本抛出的异常算失败
public abstract class CeShi : IDisposable
{
	readonly List<string> yichang = new List<string> ();
	protected manager m;

	static CeShi ()
	{
		// This is set in the static constructor so that PlayerPrefs, which reads the variable on
		// every access, uses a fresh temp file for this run instead of the user's.
		Environment.SetEnvironmentVariable ("PLAYERPREFS_PATH", Path.Combine (Path.GetTempPath (), "ceshi-" + Guid.NewGuid (), "PlayerPrefs.txt"));
	}

	protected void Kai (VersionManager.CurVersion ver = VersionManager.CurVersion.PhoneEng, bool yindao = true, bool qingKong = true)
	{
		if (qingKong)
			PlayerPrefs.DeleteAll ();
		if (yindao)
			PlayerPrefs.SetInt ("yindao", 0);
		LevelManager.LevelData.Clear ();
		manager.v = Vector3.zero;
		manager.lastset = manager.IsWanJiaWuDi = YinDaoManager.YinDaoIng = VersionManager.isEnglish = VersionManager.isPhone = false;
		manager.firstDiao = true;
		pengzhuang.curLianJi = 0;
		JiaSuButtonManager.inst = null;
		ChangJing.Jian (ver);
		Application.logMessageReceived += (text, stack, type) => {
			if (type == LogType.Exception)
				yichang.Add (text);
		};
		Engine.Frame ();
		m = manager.inst;
	}

	// 开始第一关，敌人停住并挪开，等玩家出生后的闪烁结束
	protected void KaiJu (int guan = 1)
	{
		if (guan == 1)
			Ming ("manager OnStartGameButton");
		else
			m.InitGame (guan, 0, 3);
		m.stopdaozei ();
		List<Transform> diren = DiRen ();
		for (int i = 0; i < diren.Count; i++)
			diren [i].position = new Vector3 (80 + 160 * i, 200, 0);
		Deng (1.1f);
	}

	protected void Ming (params string[] lines)
	{
		foreach (string line in lines)
			Program.ZhiXing (line, Console.Out);
	}

	protected static void Deng (float s) => Engine.Run (s);

	protected List<Transform> DiRen () => m.DaozeiFenzu.transform.Cast<Transform> ().ToList ();

	protected static string Tu (GameObject go) => go.GetComponent<Image> ().sprite.name;

	// 美术字现在显示的数字
	protected static string Zi (MeiShuTextManager z) => string.Concat (z.transform.Cast<Transform> ().Select (t => Tu (t.gameObject)));

	protected Rigidbody2D Ti => m.me.GetComponent<Rigidbody2D> ();

	// 把玩家放在某处，速度清零
	protected void Fang (Vector3 p)
	{
		m.me.transform.position = p;
		Ti.velocity = Vector2.zero;
	}

	public void Dispose ()
	{
		Assert.Empty (yichang);
	}
}
