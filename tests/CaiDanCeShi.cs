/*
 * Checks the menu flow end to end. Each test calls Kai from CeShi for a fresh scene with a chosen
 * version and saved settings. It then drives the game with command lines such as "wait 1" through
 * Ming, and moves time on with Deng. Assertions run on objects held by the manager m: screens
 * through activeSelf, art through Tu's sprite names, and numbers drawn in art digits through Zi.
 * The tests share static state and one PlayerPrefs file, so they rely on Kai resetting both first.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// 主菜单、漫画、引导、暂停、结算和退出
public class CaiDanCeShi : CeShi
{
	[Fact]
	public void QiDongDaoZhuCaiDan ()
	{
		// yindao: false leaves the "yindao" key unset; the tests below treat its presence, not its
		// value, as the sign that the guide was seen.
		Kai (VersionManager.CurVersion.PhoneZh, yindao: false);
		Assert.True (VersionManager.isPhone);
		Assert.False (VersionManager.isEnglish);
		Assert.Equal ((1280, 720), (Screen.width, Screen.height));
		// After DeleteAll, GetInt would give 0, so this 1 shows that start-up saved the sound
		// setting as on.
		Assert.Equal (1, PlayerPrefs.GetInt ("isyinxiaokaiqi"));
		Assert.True (m.YinXiaoBeijingMain.isPlaying);
		Assert.Equal ("ZHKaiQiYinXiaoSprite", Tu (m.SoundButton.gameObject));
		Assert.True (m.MainMemuZu.gameObject.activeSelf);
		foreach (GameObject go in new[] { m.GameZu.gameObject, m.ManHuaObjct, m.QuerenTuichuInterface.gameObject, m.LianJiGameObject, m.shou, m.FakeFish })
			Assert.False (go.activeSelf, go.name);
		Assert.Equal ("Biaoti.ZhSprite", Tu (m.YinCangObject1));
		Assert.Equal (new Vector3 (0, 170, 0), m.YinCangObject1.transform.localPosition);
		Assert.Equal (new Vector2 (480, 200), ((RectTransform)m.YinCangObject1.transform).sizeDelta);
	}

	[Fact]
	public void YingWenBanYinXiaoGuanZheQiDong ()
	{
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("isyinxiaokaiqi", 0);
		// qingKong: false keeps the sound setting of 0 written just above instead of wiping it.
		Kai (VersionManager.CurVersion.PhoneEng, qingKong: false);
		Assert.True (VersionManager.isEnglish);
		Assert.False (m.YinXiaoBeijingMain.isPlaying);
		Assert.Equal ("ENGGuanBiYinXiaoSprite", Tu (m.SoundButton.gameObject));
		Assert.Equal ("Biaoti.EngSprite", Tu (m.YinCangObject1));
		Assert.Equal (new Vector3 (0, 150, 0), m.YinCangObject1.transform.localPosition);
	}

	[Fact]
	public void DianShiBanBuGaiBiaoZhi ()
	{
		Kai (VersionManager.CurVersion.TVxxxx);
		Assert.False (VersionManager.isPhone || VersionManager.isEnglish);
		Assert.Equal ("ZHKaiQiYinXiaoSprite", Tu (m.SoundButton.gameObject));
	}

	[Fact]
	public void YinXiaoKaiGuan ()
	{
		Kai ();
		// With the default PhoneEng the sound button uses the ENG sprites; each press flips the
		// saved value, 1 to 0 and back to 1.
		Ming ("manager OnSoundButton");
		Assert.Equal (0, PlayerPrefs.GetInt ("isyinxiaokaiqi"));
		Assert.Equal ("ENGGuanBiYinXiaoSprite", Tu (m.SoundButton.gameObject));
		Assert.False (m.YinXiaoBeijingMain.isPlaying);
		Assert.False (m.YinXiaoDianJi.isPlaying);
		Ming ("manager OnSoundButton");
		Assert.Equal (1, PlayerPrefs.GetInt ("isyinxiaokaiqi"));
		Assert.Equal ("ENGKaiQiYinXiaoSprite", Tu (m.SoundButton.gameObject));
		Assert.True (m.YinXiaoBeijingMain.isPlaying);
		Assert.True (m.YinXiaoDianJi.isPlaying);
	}

	[Fact]
	public void DiYiCiKaiShiKanManHua ()
	{
		Kai (yindao: false);
		ManHuamanager manhua = m.ManHuaObjct.GetComponent<ManHuamanager> ();
		// The waits add up: manhua2 is hidden at 0.1 s and shown by 1.1 s after the start press;
		// after the click, manhua4 appears between 0.9 and 1.1 s.
		Ming ("manager OnStartGameButton", "wait 0.1");
		Assert.True (m.ManHuaObjct.activeSelf);
		Assert.False (m.GameZu.gameObject.activeSelf);
		Assert.False (manhua.manhua2.activeSelf);
		Ming ("wait 1");
		Assert.True (manhua.manhua2.activeSelf);
		Ming ("ManHua OnCLiCK");
		Assert.True (manhua.manhua3.activeSelf);
		Ming ("wait 0.9");
		Assert.False (manhua.manhua4.activeSelf);
		Ming ("wait 0.2");
		Assert.True (manhua.manhua4.activeSelf);
		Assert.True (m.shou.activeSelf);
		Ming ("ManHua OnCLiCK");
		Assert.False (m.ManHuaObjct.activeSelf);
		Assert.True (m.GameZu.gameObject.activeSelf);
		Assert.True (YinDaoManager.YinDaoIng);
	}

	[Fact]
	public void YinDao ()
	{
		Kai (yindao: false);
		// Four clicks pass the comic; the guide then holds the time scale at 0, and the clock text
		// FenZhong stays empty until the guide ends.
		Ming ("manager OnStartGameButton", "ManHua OnCLiCK", "ManHua OnCLiCK", "ManHua OnCLiCK", "ManHua OnCLiCK", "wait 0.5");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("Engyindao1", Tu (m.yindao.yindaoGameobject));
		Assert.Equal (new Vector3 (0, 160, 0), m.me.transform.localPosition);
		Assert.Equal (new Vector3 (950, -165, 0), m.cavans.transform.GetChild (0).localPosition);
		Assert.Equal ("", Zi (m.FenZhong));
		for (int i = 2; i <= 4; i++) {
			Ming ("YinDao Onclick");
			Assert.Equal ("Engyindao" + i, Tu (m.yindao.yindaoGameobject));
		}
		Assert.False (PlayerPrefs.HasKey ("yindao"));
		// The fifth click closes the guide: the key is saved and the scale goes back to 1. After 1
		// s the clock reads 2 and 59, joined as "259".
		Ming ("YinDao Onclick", "wait 1");
		Assert.False (m.yindao.yindaoGameobject.activeSelf);
		Assert.False (m.shou.activeSelf);
		Assert.True (PlayerPrefs.HasKey ("yindao"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("259", Zi (m.FenZhong) + Zi (m.MiaoShu));
	}

	[Fact]
	public void YinDaoZhongWenTu ()
	{
		Kai (VersionManager.CurVersion.PhoneZh, yindao: false);
		Ming ("manager OnStartGameButton", "ManHua OnCLiCK", "ManHua OnCLiCK", "ManHua OnCLiCK", "ManHua OnCLiCK", "wait 0.1");
		Assert.Equal ("Zhyindao1", Tu (m.yindao.yindaoGameobject));
		Ming ("YinDao Onclick");
		Assert.Equal ("Zhyindao2", Tu (m.yindao.yindaoGameobject));
	}

	[Fact]
	public void KanGuoYinDaoZhiJieKaiShi ()
	{
		Kai ();
		// With the key already set, the start press skips the comic and the guide and goes
		// straight to level 1.
		Ming ("manager OnStartGameButton", "wait 1");
		Assert.False (m.ManHuaObjct.activeSelf);
		Assert.False (m.yindao.yindaoGameobject.activeSelf);
		Assert.True (m.GameZu.gameObject.activeSelf);
		Assert.Equal ("1", Zi (m.GuanKaText));
		Assert.Equal ("259", Zi (m.FenZhong) + Zi (m.MiaoShu));
		Assert.True (m.YinXiaoBeijingGame.isPlaying);
		Assert.False (m.YinXiaoBeijingMain.isPlaying);
	}

	[Fact]
	public void YaoGanTuPian ()
	{
		Kai ();
		Ming ("manager OnStartGameButton", "manager OnJiaYaoGanButtonIn");
		Assert.False (m.JiaYaoGanPic.activeSelf);
		Ming ("manager OnJiaYaoGanButtonOut");
		Assert.True (m.JiaYaoGanPic.activeSelf);
	}

	[Fact]
	public void ZanTing ()
	{
		Kai ();
		// While paused for 3 s the clock stays at "259"; 1 s after resuming it reads "258", so
		// pause time is not counted.
		Ming ("manager OnStartGameButton", "wait 1", "manager OnPauseButton", "wait 3");
		Assert.True (m.PauseInfterface.gameObject.activeSelf);
		Assert.Equal ("259", Zi (m.FenZhong) + Zi (m.MiaoShu));
		Ming ("manager OnPauseButtonJixu", "wait 1");
		Assert.False (m.PauseInfterface.gameObject.activeSelf);
		Assert.Equal ("258", Zi (m.FenZhong) + Zi (m.MiaoShu));
		Ming ("manager OnPauseButton", "manager OnPauseButtonFanhui");
		Assert.Equal (1, Time.timeScale);
		Assert.True (m.MainMemuZu.gameObject.activeSelf);
		Assert.False (m.GameZu.gameObject.activeSelf);
		Assert.True (m.YinXiaoBeijingMain.isPlaying);
		Assert.False (m.YinXiaoBeijingGame.isPlaying);
		// 回到菜单后倒计时和鸟都停了：不再结算，下一局第一关也没有鸟
		Deng (181);
		Assert.False (PlayerPrefs.HasKey ("bestscore"));
		m.InitGame (3, 0, 3);
		Ming ("manager OnPauseButton", "manager OnPauseButtonFanhui", "manager OnStartGameButton", "wait 31");
		Assert.False (m.niaoGameobject.activeSelf);
	}

	[Fact]
	public void JieSuanHouChongLaiHeHuiCaiDan ()
	{
		Kai ();
		// KaiJu(4) starts at level 4 through InitGame; zero life and OnFail then bring up the
		// results screen.
		KaiJu (4);
		manager.life = 0;
		m.OnFail ();
		// Restart goes back to level 1 with three enemies, not to level 4.
		Ming ("manager OnRestartButton", "wait 0.1");
		Assert.False (m.ScoreInterface.gameObject.activeSelf);
		Assert.Equal ("1", Zi (m.GuanKaText));
		Assert.Equal ("9", Zi (m.LevelImage));
		Assert.Equal (3, DiRen ().Count);
		manager.life = 0;
		m.OnFail ();
		Ming ("manager OnBackMemuButton");
		Assert.True (m.MainMemuZu.gameObject.activeSelf);
		Assert.False (m.GameZu.gameObject.activeSelf);
		Assert.True (m.YinXiaoBeijingMain.isPlaying);
	}

	[Fact]
	public void TuiChu ()
	{
		Kai ();
		bool tuichu = false;
		// In the stub, Application.Quit only raises quitting, so this flag is how the test sees an
		// exit.
		Application.quitting += () => tuichu = true;
		Ming ("manager OnExitButton");
		Assert.True (m.QuerenTuichuInterface.gameObject.activeSelf);
		Assert.False (m.YinCangObject1.activeSelf || m.YinCangObject2.activeSelf);
		Ming ("manager OnCanelQueRenTuiChu");
		Assert.False (m.QuerenTuichuInterface.gameObject.activeSelf);
		Assert.True (m.YinCangObject1.activeSelf && m.YinCangObject2.activeSelf);
		Assert.False (tuichu);
		// Ming passes Console.Out to Program.ZhiXing on each call, so redirecting it first
		// captures what the exit commands write. Stdout is restored with AutoFlush before the
		// asserts.
		StringWriter shuchu = new StringWriter ();
		Console.SetOut (shuchu);
		Ming ("manager OnExitButton", "manager OnQuerenTuiChu", "wait 0.02");
		Console.SetOut (new StreamWriter (Console.OpenStandardOutput ()) { AutoFlush = true });
		Assert.True (tuichu);
		Assert.Contains ("[log] Error: exit", shuchu.ToString ());
	}

	[Fact]
	public void YinDaoAnNiuYinCangZiJi ()
	{
		Kai ();
		Ming ("manager OnYindaoButton", "manager OnNexLevelButton");
		Assert.False (m.YindaoButton.gameObject.activeSelf);
		Assert.True (m.MainMemuZu.gameObject.activeSelf);
	}
}
