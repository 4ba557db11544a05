/*
 * Checks the player: joystick flight and facing, the speed cap and damping, wrapping at the sides
 * and the ceiling, standing on a wall, direction keys and the boost button with its energy. It
 * also covers losing balloons to stomps, falling into the water, lives and respawn, and the fish
 * and bird. Shen names the image on the player's fifth child through Tu, and CaiWanJia drops the
 * first enemy onto the player's head.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// 玩家：飞行、方向键、加速、被打、命数、鱼和鸟
public class WanJiaCeShi : CeShi
{
	string Shen => Tu (m.me.transform.GetChild (4).gameObject);

	[Fact]
	public void FeiXing ()
	{
		Kai ();
		KaiJu ();
		Vector3 qi = m.me.transform.position;
		Ming ("wanjia JoyStickControlMove 1 1", "wait 0.5");
		Assert.True (m.me.transform.position.x > qi.x + 30 && m.me.transform.position.y > qi.y + 20);
		// The player's facing is the reverse of the enemies': y rotation 180 when moving right and
		// 0 when moving left.
		Assert.Equal (180, m.me.transform.localEulerAngles.y);
		Assert.Contains (Enumerable.Range (0, 12).Select (i => { Deng (0.02f); return Shen; }), s => s == "WanJiaFly");
		Ming ("wanjia JoyStickControlMove -1 0", "wait 0.1");
		Assert.Equal (0, m.me.transform.localEulerAngles.y);
		Ming ("wanjia OnMoveEnd", "wait 0.5");
		Assert.Equal ("wanjia.sp3", Shen);
		Assert.Equal (Vector3.zero, manager.v);
	}

	[Fact]
	public void SuDuXianZhiHeZuNi ()
	{
		Kai ();
		KaiJu ();
		Ti.velocity = new Vector2 (1000, -1000);
		Deng (0.02f);
		// Each axis is capped at 260 and scaled by 0.95, then gravity adds 9.81 × 11.17 × 0.02 ≈
		// 2.19. In one step x ends at 247 and y near -249.19.
		Assert.Equal (260 * 0.95f, Ti.velocity.x, 2);
		Assert.Equal (-260 * 0.95f - 9.81f * 11.17f * 0.02f, Ti.velocity.y, 2);
	}

	[Fact]
	public void ZuoYouChuanPingHeDingBianXiaTui ()
	{
		Kai ();
		KaiJu ();
		Fang (new Vector3 (1325, 500, 0));
		Ti.velocity = new Vector2 (300, 0);
		Deng (0.1f);
		// Past the right edge at 1325 the player wraps to between -45 and 0. Past the left edge at
		// -35 it wraps to between 1280 and 1325.
		Assert.InRange (m.me.transform.position.x, -45, 0);
		Fang (new Vector3 (-35, 500, 0));
		Ti.velocity = new Vector2 (-300, 0);
		Deng (0.1f);
		Assert.InRange (m.me.transform.position.x, 1280, 1325);
		Fang (new Vector3 (640, 665, 0));
		Ming ("wanjia JoyStickControlMove 0 1", "wait 0.3");
		// Pushing up near the top stops at 670.6 (720.5 - 50 + 0.1) and the player starts moving
		// down.
		Assert.True (m.me.transform.position.y <= 720.5f - 50 + 0.1f);
		Assert.True (Ti.velocity.y < 0);
	}

	[Fact]
	public void ZhanZaiQiangShang ()
	{
		Kai ();
		KaiJu ();
		Fang (new Vector3 (640, 420, 0));
		Deng (1.5f);
		// Landing on the wall named qiang leaves the player at y 395 (345 + 50) with frame sp4.
		// Walking then shows sp5 and sp6.
		Assert.Equal (345 + 50, m.me.transform.position.y, 1);
		Assert.Equal ("qiang", m.curQiang.name);
		Assert.Equal ("wanjia.sp4", Shen);
		Ming ("wanjia JoyStickControlMove 1 0");
		Assert.Contains (Enumerable.Range (0, 12).Select (i => { Deng (0.02f); return Shen; }), s => s == "wanjia.sp5");
		Assert.Contains (Enumerable.Range (0, 12).Select (i => { Deng (0.02f); return Shen; }), s => s == "wanjia.sp6");
	}

	[Fact]
	public void FangXiangJian ()
	{
		Kai ();
		KaiJu ();
		Ming ("manager yjt_down");
		// Each key sets one axis of manager.v: right 2, left -2, up 3, down -1. Releasing a key
		// sets that axis to 0 and leaves the other as it was.
		Assert.Equal (new Vector3 (2, 0, 0), manager.v);
		Ming ("manager sjt_down");
		Assert.Equal (new Vector3 (2, 3, 0), manager.v);
		Ming ("manager yjt_up", "manager zjt_down", "manager sjt_up");
		Assert.Equal (new Vector3 (-2, 0, 0), manager.v);
		float x = m.me.transform.position.x;
		Ming ("wait 0.5");
		Assert.True (m.me.transform.position.x < x - 30);
		Ming ("manager xjt_down");
		Assert.Equal (new Vector3 (-2, -1, 0), manager.v);
		Ming ("manager xjt_up", "manager zjt_up");
		Assert.Equal (Vector3.zero, manager.v);
	}

	[Fact]
	public void JiaSu ()
	{
		Kai ();
		KaiJu ();
		JiaSuButtonManager jiasu = JiaSuButtonManager.inst;
		Ming ("wanjia JoyStickControlMove 1 0");
		Ti.velocity = Vector2.zero;
		Deng (0.02f);
		// Velocity is zeroed before each step, so x measures one step's push. That is 10 normally,
		// and 30 while boosting with the button at scale 0.8.
		Assert.Equal (10, Ti.velocity.x, 2);
		Ming ("JiaSuButton OnBtnIn");
		Ti.velocity = Vector2.zero;
		Deng (0.02f);
		Assert.Equal (30, Ti.velocity.x, 2);
		Assert.Equal (0.8f, jiasu.transform.localScale.x);
		Ming ("wait 1");
		// Holding for 1 leaves energy at 50 and the fill at 0.5. Within 0.2 of release it rises to
		// 52.75 and the button returns to scale 1.
		Assert.Equal (50, jiasu.JiaSuNengLiang);
		Assert.Equal (0.5f, m.Jindu.fillAmount);
		Ming ("JiaSuButton OnBtnOut", "wait 0.2");
		Assert.Equal (1, jiasu.transform.localScale.x);
		Assert.Equal (52.75f, jiasu.JiaSuNengLiang);
		Ming ("JiaSuButton OnBtnIn", "wait 1.2");
		// Holding another 1.2 drains the energy to 0–2 and the push drops to 10 with no release.
		// OnFail refills it to 99.
		Assert.InRange (jiasu.JiaSuNengLiang, 0, 2);
		Assert.Equal (1, jiasu.transform.localScale.x);
		Ti.velocity = Vector2.zero;
		Deng (0.02f);
		Assert.Equal (10, Ti.velocity.x, 2);
		m.OnFail ();
		Assert.Equal (99, jiasu.JiaSuNengLiang);
	}

	// 踩在玩家头上的敌人
	Transform CaiWanJia (float gao = 80)
	{
		Transform diren = DiRen () [0];
		diren.position = m.me.transform.position + new Vector3 (0, gao, 0);
		Deng (0.02f);
		return diren;
	}

	[Fact]
	public void BeiCaiDiaoQiQiu ()
	{
		Kai ();
		KaiJu ();
		CaiWanJia ();
		// A stomp costs the player one balloon (3 → 2) and scores nothing. After OnFail and 0.5
		// the player is invincible, so a second stomp leaves all 3.
		Assert.Equal ("2", m.me.transform.GetChild (0).GetComponent<Text> ().text);
		Assert.False (m.me.transform.GetChild (1).gameObject.activeSelf);
		Assert.Equal ("0", m.FenshuText.text);
		Assert.True (m.YinXiaoBaoZha.isPlaying);
		m.OnFail ();
		Deng (0.5f);
		Assert.True (manager.IsWanJiaWuDi);
		CaiWanJia ();
		Assert.Equal ("3", m.me.transform.GetChild (0).GetComponent<Text> ().text);
	}

	[Fact]
	public void ZuiHouYiGeQiQiuDiaoShui ()
	{
		Kai ();
		KaiJu ();
		m.me.transform.GetChild (0).GetComponent<Text> ().text = "1";
		CaiWanJia (60);
		// Losing the last balloon turns off forces and the collider and sets gravityScale to 20.
		// The "ku" frame shows within 0.3.
		Assert.False (m.me.transform.GetChild (3).gameObject.activeSelf);
		Assert.False (m.me.GetComponent<Player> ().isAddForce);
		Assert.False (m.me.GetComponent<CapsuleCollider2D> ().enabled);
		Assert.Equal (20, Ti.gravityScale);
		Deng (0.3f);
		Assert.Equal ("ku", Shen);
		float x = m.me.transform.position.x;
		// Steps until the ghost effect shows, at most 200 times, checking that x never changes
		// during the fall.
		for (int i = 0; i < 200 && !m.TeXiaoGuiHun.activeSelf; i++) {
			Deng (0.02f);
			Assert.Equal (x, m.me.transform.position.x);
		}
		Assert.True (m.TeXiaoGuiHun.activeSelf && m.TeXiaoShuiHua.activeSelf);
		Assert.True (m.YinXiaoLuoShui.isPlaying);
		// The life display still shows 9 at the splash. It drops to 8 one second later, when the
		// player is back with 3 balloons.
		Assert.Equal ("9", Zi (m.LevelImage));
		Deng (1f);
		Assert.Equal ("8", Zi (m.LevelImage));
		Assert.Equal ("3", m.me.transform.GetChild (0).GetComponent<Text> ().text);
	}

	[Fact]
	public void MingShuHeChongSheng ()
	{
		Kai ();
		KaiJu ();
		m.me.transform.GetChild (2).gameObject.SetActive (false);
		m.OnFail ();
		// OnFail moves the player to local (0, 200) at once. One step later life is 8, the hidden
		// balloon child is back and invincibility has started.
		Assert.Equal (new Vector3 (0, 200, 0), m.me.transform.localPosition);
		Deng (0.02f);
		Assert.Equal (8, manager.life);
		Assert.Equal ("8", Zi (m.LevelImage));
		Assert.True (m.me.transform.GetChild (2).gameObject.activeSelf);
		Assert.Equal ("3", m.me.transform.GetChild (0).GetComponent<Text> ().text);
		Assert.True (manager.IsWanJiaWuDi);
		// During invincibility the body image must reach alpha 0 within 12 steps. Once it ends,
		// every Image child is back at alpha 1.
		Assert.Contains (Enumerable.Range (0, 12), i => {
			Deng (0.02f);
			return m.me.transform.GetChild (4).GetComponent<Image> ().color.a == 0;
		});
		Deng (1);
		Assert.False (manager.IsWanJiaWuDi);
		Assert.All (m.me.transform.Cast<Transform> (), t => Assert.True (!t.GetComponent<Image> () || t.GetComponent<Image> ().color.a == 1));
	}

	[Fact]
	public void ZuiHouYiMingJieShu ()
	{
		Kai ();
		KaiJu ();
		manager.life = 1;
		m.OnFail ();
		// The fail that takes life from 1 to 0 does not open the score screen. The next OnFail, at
		// 0, does.
		Assert.Equal (0, manager.life);
		Assert.False (m.ScoreInterface.gameObject.activeSelf);
		m.OnFail ();
		Assert.True (m.ScoreInterface.gameObject.activeSelf);
	}

	[Fact]
	public void YuChiWanJia ()
	{
		Kai ();
		KaiJu ();
		// For 59 steps at (300, 150) only FakeFish shows, and it sits at the player's x. On the
		// 60th step the fish appears at (400, -50.5), ischi is set and the player image goes
		// transparent.
		for (int i = 1; i < 60; i++) {
			Fang (new Vector3 (300, 150, 0));
			Deng (0.02f);
			Assert.True (m.FakeFish.activeSelf);
			Assert.False (m.yu.activeSelf);
		}
		Assert.Equal (300, m.FakeFish.transform.position.x);
		Fang (new Vector3 (300, 150, 0));
		Deng (0.02f);
		Assert.True (m.yu.activeSelf);
		Assert.Equal (new Vector3 (400, -50.5f, 0), m.yu.transform.position);
		Assert.True (Yumanager.ischi);
		Assert.Equal (0, m.me.transform.GetChild (4).GetComponent<Image> ().color.a);
		Deng (0.04f);
		Assert.False (m.FakeFish.activeSelf);
		Deng (1f);
		Assert.False (m.yu.activeSelf);
		// About a second later the fish is gone, a life is lost and the ghost effect shows.
		Assert.Equal (8, manager.life);
		Assert.True (m.TeXiaoGuiHun.activeSelf);
	}

	[Fact]
	public void NiaoDiSanGuanCaiLai ()
	{
		Kai ();
		KaiJu (2);
		// Level 2 has no bird after 31. On level 3 the bird appears between 28.8 and 29.0,
		// starting off screen with |x| > 670.
		Deng (31);
		Assert.False (m.niaoGameobject.activeSelf);
		KaiJu (3);
		Deng (28.8f);
		Assert.False (m.niaoGameobject.activeSelf);
		Deng (0.2f);
		Assert.True (m.niaoGameobject.activeSelf);
		float x = m.niaoGameobject.transform.localPosition.x;
		Assert.True (Math.Abs (x) > 670);
		Deng (3);
		Assert.InRange (m.niaoGameobject.transform.position.x, 200, 1080);
		Fang (m.niaoGameobject.transform.position);
		Deng (0.02f);
		// Touching the bird costs one balloon and turns off its collider for 1. It leaves within 4
		// more and is back within 10 after that.
		Assert.Equal ("2", m.me.transform.GetChild (0).GetComponent<Text> ().text);
		Assert.False (m.NiaoCollider.enabled);
		Deng (1);
		Assert.True (m.NiaoCollider.enabled);
		Deng (4);
		Assert.False (m.niaoGameobject.activeSelf);
		Deng (10);
		Assert.True (m.niaoGameobject.activeSelf);
	}
}
