/*
 * Checks the interface: the countdown and its colour change, the score screen and best score saved
 * in PlayerPrefs, digit text set through SetZi, two rotating effects and console logging. It also
 * tests MultiKeyDictionary on its own. ShiJian joins the minute and second digit displays as M:SS.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// 倒计时、结算、美术字、旋转特效、日志和双键表
public class JieMianCeShi : CeShi
{
	string ShiJian => Zi (m.FenZhong) + ":" + Zi (m.MiaoShu);

	[Fact]
	public void DaoJiShi ()
	{
		Kai ();
		KaiJu ();
		Assert.Equal ("2:59", ShiJian);
		Assert.Equal (Color.white, m.timeBianseObject.GetComponent<Image> ().color);
		// The clock starts at 2:59 and is still white at 0:31. One second later at 0:30 the time
		// object and every digit turn red.
		Deng (148);
		Assert.Equal ("0:31", ShiJian);
		Assert.Equal (Color.white, m.MiaoShu.transform.GetChild (0).GetComponent<Image> ().color);
		Deng (1);
		Assert.Equal ("0:30", ShiJian);
		Assert.Equal (Color.red, m.timeBianseObject.GetComponent<Image> ().color);
		Assert.All (m.FenZhong.transform.Cast<Transform> ().Concat (m.MiaoShu.transform.Cast<Transform> ()),
			t => Assert.Equal (Color.red, t.GetComponent<Image> ().color));
		// With timeScale 0 the clock stays put for five, so it follows scaled time. The scale must
		// be set back to 1 for the rest of the test.
		Time.timeScale = 0;
		Deng (5);
		Assert.Equal ("0:30", ShiJian);
		Time.timeScale = 1;
		Deng (30);
		Assert.Equal ("0:00", ShiJian);
		// At 0:00 the score screen is not up yet. It appears one second later with life set to 0.
		Assert.False (m.ScoreInterface.gameObject.activeSelf);
		Deng (1);
		Assert.True (m.ScoreInterface.gameObject.activeSelf);
		Assert.Equal (0, manager.life);
	}

	[Fact]
	public void YouXiJieShu ()
	{
		Kai ();
		KaiJu (7);
		m.FenshuText.SetZi ("80");
		Deng (0.5f);
		manager.life = 0;
		// With life 0, OnFail ends the game. The screen shows 80 as both current and best score at
		// level 7, and bestscore is saved as 80.
		m.OnFail ();
		Deng (0.02f);
		Assert.True (m.ScoreInterface.gameObject.activeSelf);
		Assert.Equal ("80", Zi (m.CurScore));
		Assert.Equal ("80", Zi (m.BestScore));
		Assert.Equal ("7", Zi (m.GuanKa));
		Assert.Equal (80, PlayerPrefs.GetInt ("bestscore"));
		Assert.True (m.YinXiaoJieSuan.isPlaying);
		Assert.False (m.YinXiaoBeijingGame.isPlaying);
		Assert.True (Ti.isKinematic);
		Assert.All (DiRen (), d => Assert.True (d.GetComponent<DaozeiXinxi> ().pause));
		Vector3 wei = m.me.transform.position;
		Deng (1);
		Assert.Equal (wei, m.me.transform.position);
		// 结算后倒计时停住，到时间也不再结算一次
		string shijian = ShiJian;
		// 362 steps of 0.5 cover 181, more than the 2:59 on the clock.
		for (int i = 0; i < 362; i++) {
			Deng (0.5f);
			Assert.False (m.YinXiaoJieSuan.isPlaying);
		}
		Assert.Equal (shijian, ShiJian);
	}

	[Fact]
	public void ZuiGaoFenZhiShengBuJiang ()
	{
		Kai ();
		PlayerPrefs.SetInt ("bestscore", 120);
		// The best score read below depends on the stored 120 lasting through this second Kai.
		Kai (qingKong: false);
		KaiJu ();
		m.FenshuText.SetZi ("80");
		manager.life = 0;
		m.OnFail ();
		Deng (0.02f);
		Assert.Equal ("80", Zi (m.CurScore));
		Assert.Equal ("120", Zi (m.BestScore));
		Assert.Equal (120, PlayerPrefs.GetInt ("bestscore"));
		m.OnRestartButton ();
		m.FenshuText.SetZi ("150");
		manager.life = 0;
		// A lower score leaves best at 120. After a restart the higher 150 is saved by the time
		// OnFail returns, with no wait.
		m.OnFail ();
		Assert.Equal (150, PlayerPrefs.GetInt ("bestscore"));
	}

	[Fact]
	public void MeiShuZi ()
	{
		Kai ();
		m.GuanKaText.SetZi ("305");
		// Only the last of two back-to-back SetZi calls shows after one step. The shorter "7" that
		// follows leaves no digits of the ten-digit value behind.
		m.GuanKaText.SetZi ("1234567890");
		Deng (0.02f);
		Assert.Equal ("1234567890", Zi (m.GuanKaText));
		Assert.Equal ("1234567890", m.GuanKaText.text);
		m.GuanKaText.SetZi ("7");
		Deng (0.02f);
		Assert.Equal ("7", Zi (m.GuanKaText));
	}

	[Fact]
	public void XuanZhuanTeXiao ()
	{
		Kai ();
		KaiJu ();
		m.TeXiaoGuiHun.SetActive (true);
		Deng (0.02f);
		Vector3 qi = m.TeXiaoGuiHun.transform.eulerAngles;
		Transform baozha = m.qiqiuBaoZha;
		float z = baozha.localEulerAngles.z;
		Deng (1);
		// Over one second TeXiaoGuiHun turns 100 degrees about y and qiqiuBaoZha 180 about z. Both
		// are compared modulo 360 to one decimal.
		Assert.Equal ((qi.y + 100) % 360, m.TeXiaoGuiHun.transform.eulerAngles.y, 1);
		Assert.Equal ((z + 180) % 360, baozha.localEulerAngles.z, 1);
	}

	[Fact]
	public void RiZhi ()
	{
		Kai ();
		StringWriter shuchu = new StringWriter ();
		Console.SetOut (shuchu);
		Debug.Log ("first");
		Ming ("manager OnFildButton");
		Deng (0.02f);
		Deng (0.02f);
		// Standard output is restored before the check so later output goes to the console again.
		// The captured text must be exactly two lines, with carriage returns dropped.
		Console.SetOut (new StreamWriter (Console.OpenStandardOutput ()) { AutoFlush = true });
		Assert.Equal ("[log] Log: first\n[log] Error: 返回开始界面\n", shuchu.ToString ().Replace ("\r", ""));
	}

	[Fact]
	public void ShuangJianBiao ()
	{
		MultiKeyDictionary<string, int, string> biao = new MultiKeyDictionary<string, int, string> ();
		Assert.False (biao.ContainsKey ("a", 1));
		Assert.Empty (biao);
		// Indexing an outer key creates its inner table, while ContainsKey leaves the table empty.
		biao ["a"] [1] = "x";
		Assert.True (biao.ContainsKey ("a", 1));
		Assert.False (biao.ContainsKey ("a", 2));
		Assert.Empty (biao ["b"]);
		// Reading biao ["b"] adds an empty entry too, so Count, which counts outer keys, is 2.
		Assert.Equal (2, biao.Count);
	}
}
