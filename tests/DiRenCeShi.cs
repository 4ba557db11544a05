/*
 * Drives the game and checks enemy behaviour: the enemy layout each level builds, wrapping at the
 * screen edges and floating on the water, stomping balloons off with combo scoring, side bounces,
 * points for a defeated enemy that reaches the water or leaves the screen, the bubble it leaves
 * behind, and the level-clear sequence. Each test calls Kai, then starts play through the
 * start-button command or KaiJu before reading DiRen(). Stomps go through Cai.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// 敌人：每关的敌人、踩气球、连击、落水和出界计分、泡泡、过关
public class DiRenCeShi : CeShi
{
	/// <summary>
	/// Reads the Text on the first child. The tests treat it as the balloon count, and
	/// MeiGuanDeDiRen checks it against childCount minus two.
	/// </summary>
	static string Shu (Transform diren) => diren.GetChild (0).GetComponent<Text> ().text;

	// 玩家从上面踩这个敌人
	void Cai (Transform diren)
	{
		// Fang runs twice with a wait after each. The first call goes to (640, 600), the second 80
		// units above the enemy's position as read after that first wait.
		Fang (new Vector3 (640, 600, 0));
		Deng (0.02f);
		Fang (diren.position + new Vector3 (0, 80, 0));
		Deng (0.02f);
	}

	[Fact]
	public void MeiGuanDeDiRen ()
	{
		Kai ();
		Ming ("manager OnStartGameButton");
		m.InitGame (5, 0, 3);
		// The first three entries are skipped and the rest must hold counts 1, 1, 2, 3. After Deng
		// (1) only four enemies remain.
		Assert.Equal (new[] { "1", "1", "2", "3" }, DiRen ().Skip (3).Select (Shu));
		foreach (Transform d in DiRen ().Skip (3)) {
			// An enemy has its balloon count plus two children, e.g. count 3 gives 5 children.
			Assert.Equal (int.Parse (Shu (d)) + 2, d.childCount);
			Assert.InRange (d.localPosition.x, 50, 1229);
			Assert.InRange (d.localPosition.y, -609, -470);
		}
		Vector3[] qi = DiRen ().Skip (3).Select (d => d.position).ToArray ();
		Deng (1);
		Assert.Equal (4, DiRen ().Count);
		foreach (Transform d in DiRen ()) {
			DaozeiXinxi xinxi = d.GetComponent<DaozeiXinxi> ();
			// An enemy with positive x speed must have y rotation 0, otherwise 180. Each must also
			// have moved off its start point and stay at or above y = 154.5 (-70.5 + 225).
			Assert.Equal (xinxi.vFangxiang.x > 0 ? 0 : 180, d.localEulerAngles.y);
			Assert.DoesNotContain (d.position, qi);
			Assert.True (d.position.y >= -70.5f + 225);
		}
	}

	[Fact]
	public void GuanKaBiao ()
	{
		Kai ();
		Ming ("manager OnStartGameButton");
		// The counts per level are joined into one string. Level 27 repeats the layout of level
		// 20.
		foreach (var (guan, shu) in new[] { (3, "1112"), (10, "33333"), (20, "12233333"), (27, "12233333") }) {
			m.InitGame (guan, 0, 3);
			Deng (0.02f);
			Assert.Equal (shu, string.Concat (DiRen ().Select (Shu)));
			// Background child Math.Min (level, 20) + 1 must be active, e.g. level 3 → child 4.
			// Above level 20 that check is waived, but in every case exactly three children are
			// active.
			Assert.True (m.background.transform.GetChild (Math.Min (guan, 20) + 1).gameObject.activeSelf || guan > 20);
			Assert.Equal (3, m.background.transform.Cast<Transform> ().Count (t => t.gameObject.activeSelf));
		}
	}

	[Fact]
	public void DiRenChuanPingHeBaoChiZaiShuiShang ()
	{
		Kai ();
		Ming ("manager OnStartGameButton", "wait 0.1");
		Transform d = DiRen () [0];
		d.position = new Vector3 (20, 400, 0);
		d.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-200, 0);
		Deng (0.02f);
		// Moving left from x = 20, the enemy wraps in one step to 1160 (1280 - 100 - 20).
		Assert.Equal (1280 - 100 - 20, d.localPosition.x, 0);
		d.position = new Vector3 (640, 700, 0);
		d.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		Deng (0.04f);
		// Released at y = 700 it falls faster than 200 within 0.04. Released at y = 50 it is
		// lifted to between 154.5 and 157.6 and moves up faster than 100.
		Assert.True (d.GetComponent<Rigidbody2D> ().velocity.y < -200);
		d.position = new Vector3 (640, 50, 0);
		d.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		Deng (0.02f);
		Assert.InRange (d.position.y, -70.5f + 225, -70.5f + 225 + 3.1f);
		Assert.True (d.GetComponent<Rigidbody2D> ().velocity.y > 100);
	}

	[Fact]
	public void CaiDiaoQiQiuHeLianJi ()
	{
		Kai ();
		KaiJu (4);
		Transform d = DiRen () [2];
		Cai (d);
		// Enemy 2 on level 4 has two balloons. One stomp leaves "1", hides child 1 and scores 10,
		// with a popup showing 10 and no combo display yet.
		Assert.Equal ("1", Shu (d));
		Assert.False (d.GetChild (1).gameObject.activeSelf);
		Assert.Equal ("10", m.FenshuText.text);
		Assert.True (m.YinXiaoBaoZha.isPlaying);
		Assert.Contains (m.tishiZu.Cast<Transform> (), t => t.name == "JiaFenMoBan(Clone)" && Zi (t.GetChild (0).GetChild (0).GetComponent<MeiShuTextManager> ()) == "10");
		Assert.Contains (m.tishiZu.Cast<Transform> (), t => t.name == "qiqiuBaoZha(Clone)");
		Assert.False (m.LianJiGameObject.activeSelf);
		Deng (1);
		Cai (DiRen () [3]);
		// A stomp inside the combo window adds 30 (10 → 40) and shows combo 2. The next adds 40 (→
		// 80) with combo 3, and 5.1 later curLianJi is back to 0.
		Assert.Equal ("40", m.FenshuText.text);
		Assert.True (m.LianJiGameObject.activeSelf);
		Assert.Equal ("2", Zi (m.LianjiMeiShuZi));
		Deng (2.5f);
		Assert.InRange (m.LianJiGameObject.transform.GetChild (0).GetComponent<Image> ().color.a, 0.4f, 0.6f);
		Cai (DiRen () [3]);
		Assert.Equal ("80", m.FenshuText.text);
		Assert.Equal ("3", Zi (m.LianjiMeiShuZi));
		Deng (5.1f);
		Assert.False (m.LianJiGameObject.activeSelf);
		Assert.Equal (0, pengzhuang.curLianJi);
	}

	[Fact]
	public void QiQiuDiaoDeShunXu ()
	{
		Kai ();
		KaiJu (5);
		Transform san = DiRen () [3];
		for (int i = 1; i <= 3; i++) {
			Cai (san);
			// Enemy 3 on level 5 has three balloons. Stomp i hides child i in the order 1, 2, 3,
			// and IsAddForce turns off only with the third.
			Assert.False (san.GetChild (i).gameObject.activeSelf);
			Assert.Equal (i == 3, !san.GetComponent<DaozeiXinxi> ().IsAddForce);
			// isKinematic keeps the enemy where Cai will find it on the next pass.
			san.GetComponent<Rigidbody2D> ().isKinematic = true;
			Deng (5.1f);
		}
		Transform er = DiRen () [2];
		Cai (er);
		// A two-balloon enemy loses child 1 first and keeps child 2.
		Assert.False (er.GetChild (1).gameObject.activeSelf);
		Assert.True (er.GetChild (2).gameObject.activeSelf);
	}

	[Fact]
	public void CeMianPengZhuangTanKai ()
	{
		Kai ();
		KaiJu ();
		Transform d = DiRen () [0];
		d.GetComponent<Rigidbody2D> ().isKinematic = false;
		d.GetComponent<DaozeiXinxi> ().pause = false;
		d.GetComponent<DaozeiXinxi> ().IsAddForce = false;
		d.GetComponent<Rigidbody2D> ().gravityScale = 0;
		Fang (new Vector3 (600, 400, 0));
		d.position = new Vector3 (670, 420, 0);
		Deng (0.04f);
		// Fang at (600, 400) and the enemy at (670, 420), with gravity and forces off, meet side
		// on. Neither loses a balloon, and they bounce apart faster than 150 each way.
		Assert.Equal ("1", Shu (d));
		Assert.True (d.GetComponent<Rigidbody2D> ().velocity.x > 150);
		Assert.True (Ti.velocity.x < -150);
		Assert.Equal ("3", m.me.transform.GetChild (0).GetComponent<Text> ().text);
	}

	[Fact]
	public void DaDiaoDeDiRenLuoShuiJiFen ()
	{
		Kai ();
		KaiJu (5);
		Transform d = DiRen () [3];
		// Setting the count to 1 makes a single stomp pop the last balloon, which turns off forces
		// and the collider and scores 10.
		d.GetChild (0).GetComponent<Text> ().text = "1";
		Cai (d);
		Assert.False (d.GetComponent<DaozeiXinxi> ().IsAddForce);
		Assert.False (d.GetComponent<BoxCollider2D> ().enabled);
		Assert.Equal ("10", m.FenshuText.text);
		d.GetComponent<Rigidbody2D> ().isKinematic = false;
		// Each falling frame must show within 12 steps of 0.02, first sp3 and then sp4.
		foreach (string zhen in new[] { "daozei.sp3", "daozei.sp4" })
			Assert.Contains (Enumerable.Range (0, 12), i => {
				Deng (0.02f);
				return Tu (d.GetChild (4).gameObject) == zhen;
			});
		// Steps until firstchuli clears, at most 200 times. Reaching the water then adds 30 (10 →
		// 40) with a splash and a sound.
		for (int i = 0; i < 200 && d.GetComponent<DaozeiXinxi> ().firstchuli; i++)
			Deng (0.02f);
		Assert.True (m.TeXiaoShuiHua.activeSelf);
		Assert.True (m.YinXiaoLuoShui.isPlaying);
		Assert.Equal ("40", m.FenshuText.text);
		Deng (0.02f);
		Transform paopao = m.PaoPaoZu.transform.GetChild (0);
		// The bubble starts at the enemy's x and rises above y = 60 in 2 without adding points.
		// Touching its child adds 10 (→ 50) and empties it, and 8 later the bubble group is empty.
		Assert.Equal (d.position.x, paopao.position.x, 0);
		Deng (2);
		Assert.True (paopao.position.y > 60);
		Assert.Equal ("40", m.FenshuText.text);
		Fang (paopao.GetChild (0).position);
		Deng (0.04f);
		Assert.Equal ("50", m.FenshuText.text);
		Assert.Equal (0, paopao.childCount);
		Deng (8);
		Assert.Equal (0, m.PaoPaoZu.transform.childCount);
	}

	[Fact]
	public void DaDiaoDeDiRenChuJieJiFen ()
	{
		Kai ();
		KaiJu (2);
		Transform d = DiRen () [0];
		d.GetComponent<DaozeiXinxi> ().IsAddForce = false;
		d.position = new Vector3 (-90, 400, 0);
		Deng (0.02f);
		// A defeated enemy at x = -90 scores 10 at once and leaves a bubble at x = 10 (-90 + 100).
		// The unchanged score after Deng (1) shows it counts only once.
		Assert.Equal ("10", m.FenshuText.text);
		Assert.False (d.GetComponent<DaozeiXinxi> ().firstchuli);
		Assert.Equal (-90 + 100, m.PaoPaoZu.transform.GetChild (0).position.x, 0);
		Deng (1);
		Assert.Equal ("10", m.FenshuText.text);
	}

	[Fact]
	public void GuoGuan ()
	{
		Kai ();
		KaiJu ();
		m.me.transform.GetChild (0).GetComponent<Text> ().text = "2";
		Ming ("manager OnPauseButton", "manager OnPauseButtonJixu");
		foreach (Transform d in DiRen ()) {
			Cai (d);
			Deng (0.1f);
		}
		// Stomping every enemy shows the overlay, makes the player kinematic and sets CurLevel to
		// 2.
		Assert.True (m.NextLevelAnimationZheDang.activeSelf);
		Assert.True (Ti.isKinematic);
		Assert.Equal (2, LevelManager.CurLevel);
		NextlevelInterface nli = m.GetComponent<NextlevelInterface> ();
		// The next-level panel shows 2 at 0.5 between y 300 and 500. It reaches the origin by 1.5,
		// is still shown at 2.9 and is hidden at 3.1.
		Deng (0.5f);
		Assert.True (nli.NextLevel.activeSelf);
		Assert.Equal ("2", Zi (nli.NextLevel.transform.GetChild (2).GetComponent<MeiShuTextManager> ()));
		Assert.InRange (nli.NextLevel.transform.localPosition.y, 300, 500);
		Deng (1);
		Assert.Equal (Vector3.zero, nli.NextLevel.transform.localPosition);
		Deng (1.4f);
		Assert.True (nli.NextLevel.activeSelf);
		Deng (0.2f);
		Assert.False (nli.NextLevel.activeSelf);
		Assert.False (m.NextLevelAnimationZheDang.activeSelf);
		Assert.Equal ("2", Zi (m.GuanKaText));
		// Level 2 keeps the score of 90 and the player's two balloons. It starts with four
		// enemies, background child 3 in place of 2, no bubbles and the player free to move.
		Assert.Equal ("90", m.FenshuText.text);
		Assert.Equal ("2", m.me.transform.GetChild (0).GetComponent<Text> ().text);
		Assert.Equal (4, DiRen ().Count);
		Assert.True (m.background.transform.GetChild (3).gameObject.activeSelf);
		Assert.False (m.background.transform.GetChild (2).gameObject.activeSelf);
		Assert.Equal (0, m.PaoPaoZu.transform.childCount);
		Assert.False (Ti.isKinematic);
	}
}
