using UnityEngine;
using UnityEngine.UI;

// 场景：建出脚本用到的物体、组件和子物体（空白图片，以字段命名），像场景那样设好公开字段
public static class ChangJing
{
	static Sprite[] shuzi;

	static GameObject Wu (string name, Transform parent, float x, float y, float w = 100, float h = 100, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent);
		go.transform.localPosition = new Vector3 (x, y, 0);
		((RectTransform)go.transform).sizeDelta = new Vector2 (w, h);
		go.SetActive (active);
		return go;
	}

	static Image Tu (GameObject go, string sprite)
	{
		Image image = go.AddComponent<Image> ();
		image.sprite = new Sprite (sprite);
		return image;
	}

	static GameObject TuWu (string name, Transform parent, float x, float y, float w = 100, float h = 100, bool active = true)
	{
		GameObject go = Wu (name, parent, x, y, w, h, active);
		Tu (go, name);
		return go;
	}

	static MeiShuTextManager Zi (string name, Transform parent, float x, float y, string text = "0")
	{
		MeiShuTextManager zi = Wu (name, parent, x, y).AddComponent<MeiShuTextManager> ();
		zi.images = shuzi;
		zi.text = text;
		return zi;
	}

	static void Dong (GameObject go, string qian)
	{
		DongHua dh = go.AddComponent<DongHua> ();
		dh.sp1 = Tu (go, qian + ".sp1").sprite;
		dh.sp2 = new Sprite (qian + ".sp2");
		dh.sp3 = new Sprite (qian + ".sp3");
		dh.sp4 = new Sprite (qian + ".sp4");
		dh.sp5 = new Sprite (qian + ".sp5");
		dh.sp6 = new Sprite (qian + ".sp6");
	}

	// 敌人模板：刚体、碰撞盒、信息、边界反弹；子物体0是气球数，然后是n个气球，最后是带动画的身体
	static GameObject Daozei (int n, Transform parent)
	{
		GameObject go = Wu ("Daozei" + n, parent, 0, 0, 100, 100, false);
		go.AddComponent<Rigidbody2D> ();
		go.AddComponent<BoxCollider2D> ();
		go.AddComponent<DaozeiXinxi> ().leixing = n;
		go.AddComponent<xiangshangpengzhuang> ();
		Wu ("QiqiuShu", go.transform, 0, 60).AddComponent<Text> ().text = n.ToString ();
		for (int i = 1; i <= n; i++)
			TuWu ("qiqiu" + i, go.transform, (i - 2) * 30, 90, 40, 50);
		Dong (Wu ("DaozeiTu", go.transform, 0, 0), "daozei");
		return go;
	}

	public static void Jian (VersionManager.CurVersion ver)
	{
		Engine.Reset ();
		shuzi = new Sprite[10];
		for (int i = 0; i < 10; i++)
			shuzi [i] = new Sprite (i.ToString ());

		Transform canvas = Wu ("Canvas", null, 0, 0, 1280, 720).transform;
		GameObject guanli = Wu ("manager", canvas, 0, 0);
		guanli.AddComponent<VersionManager> ().Ver = ver;
		guanli.AddComponent<LevelManager> ();
		guanli.AddComponent<FenBianLv> ();
		manager m = guanli.AddComponent<manager> ();
		NextlevelInterface nli = guanli.AddComponent<NextlevelInterface> ();
		GameObject reporter = Wu ("Reporter", canvas, 0, 0);
		reporter.AddComponent<Reporter> ();
		reporter.AddComponent<ReporterGUI> ();

		Transform yinxiao = Wu ("YinXiao", canvas, 0, 0).transform;
		AudioSource Sheng (string name, bool loop = false)
		{
			AudioSource a = Wu (name, yinxiao, 0, 0).AddComponent<AudioSource> ();
			a.loop = loop;
			return a;
		}
		m.YinXiaoBeijingManHua = Sheng ("YinXiaoBeijingManHua", true);
		m.YinXiaoBeijingMain = Sheng ("YinXiaoBeijingMain", true);
		m.YinXiaoBeijingGame = Sheng ("YinXiaoBeijingGame", true);
		m.YinXiaoJieSuan = Sheng ("YinXiaoJieSuan");
		m.YinXiaoLuoShui = Sheng ("YinXiaoLuoShui");
		m.YinXiaoBaoZha = Sheng ("YinXiaoBaoZha");
		m.YinXiaoDianJi = Sheng ("YinXiaoDianJi");

		m.background = Wu ("background", canvas, 640, 360, 1280, 720);
		for (int i = 0; i < 22; i++)
			TuWu ("beijing" + i, m.background.transform, 0, 0, 1280, 720, i < 2);

		// 主菜单
		m.MainMemuZu = Wu ("MainMemuZu", canvas, 640, 360).transform;
		GameObject biaoti = Wu ("Biaoti", m.MainMemuZu, 0, 0);
		ImageSwitch qiehuan = biaoti.AddComponent<ImageSwitch> ();
		qiehuan.EngSprite = new Sprite ("Biaoti.EngSprite");
		qiehuan.ZhSprite = new Sprite ("Biaoti.ZhSprite");
		biaoti.AddComponent<Image> ();
		PosSizeSwitch weizhi = biaoti.AddComponent<PosSizeSwitch> ();
		weizhi.EngPos = new Vector3 (0, 150, 0);
		weizhi.EngSize = new Vector2 (640, 160);
		weizhi.ZhPos = new Vector3 (0, 170, 0);
		weizhi.ZhSize = new Vector2 (480, 200);
		m.YinCangObject1 = biaoti;
		m.YinCangObject2 = Wu ("AnNiuZu", m.MainMemuZu, 0, -120);
		TuWu ("KaiShiAnNiu", m.YinCangObject2.transform, 0, 60, 240, 80);
		m.SoundButton = TuWu ("SoundButton", m.YinCangObject2.transform, -200, -60, 80, 80).transform;
		m.YindaoButton = TuWu ("YindaoButton", m.YinCangObject2.transform, 0, -60, 80, 80).transform;
		TuWu ("TuiChuAnNiu", m.YinCangObject2.transform, 200, -60, 80, 80);
		m.ENGKaiQiYinXiaoSprite = new Sprite ("ENGKaiQiYinXiaoSprite");
		m.ENGGuanBiYinXiaoSprite = new Sprite ("ENGGuanBiYinXiaoSprite");
		m.ZHKaiQiYinXiaoSprite = new Sprite ("ZHKaiQiYinXiaoSprite");
		m.ZHGuanBiYinXiaoSprite = new Sprite ("ZHGuanBiYinXiaoSprite");

		// 游戏
		m.GameZu = Wu ("GameZu", canvas, 0, 0, 1280, 720).transform;
		Transform bianjie = Wu ("Bianjie", m.GameZu, 0, 0).transform;
		m.ZuoKuang = Wu ("zuo", bianjie, 0, 360, 1, 2000);
		m.YouKuang = Wu ("you", bianjie, 1280, 360, 1, 2000);
		m.ShangKuang = Wu ("shang", bianjie, 640, 720, 3000, 1);
		m.XiaKuang = Wu ("xia", bianjie, 640, -70, 3000, 1);
		foreach (GameObject kuang in new[] { m.ZuoKuang, m.YouKuang, m.ShangKuang, m.XiaKuang })
			kuang.AddComponent<BoxCollider2D> ();
		GameObject qiang = TuWu ("qiang", m.GameZu, 640, 330, 240, 30);
		qiang.AddComponent<BoxCollider2D> ();
		m.PaoPaoZu = Wu ("PaoPaoZu", m.GameZu, 0, 60);
		m.cavans = m.DaozeiFenzu = Wu ("DaozeiFenzu", m.GameZu, 0, 720);

		m.me = Wu ("wanjia", Wu ("WanjiaZu", m.GameZu, 640, 360).transform, 0, 200, 80, 100);
		Rigidbody2D gangti = m.me.AddComponent<Rigidbody2D> ();
		gangti.gravityScale = 11.17f;
		BoxCollider2D he = m.me.AddComponent<BoxCollider2D> ();
		CapsuleCollider2D jiaonang = m.me.AddComponent<CapsuleCollider2D> ();
		Player player = m.me.AddComponent<Player> ();
		player.zhengchang = new Sprite ("zhengchang");
		player.ku = new Sprite ("ku");
		m.me.AddComponent<pengzhuang> ();
		Wu ("QiqiuShu", m.me.transform, 0, 70).AddComponent<Text> ().text = "3";
		for (int i = 1; i <= 3; i++)
			TuWu ("qiqiu" + i, m.me.transform, (i - 2) * 30, 100, 40, 50);
		Dong (Wu ("WanjiaTu", m.me.transform, 0, 0), "wanjia");
		// 玩家由代码左右穿屏，所以不被左右边挡住；碰撞盒也不踩墙，只有胶囊站在墙上
		foreach (Collider2D col in new Collider2D[] { he, jiaonang })
			foreach (GameObject kuang in new[] { m.ZuoKuang, m.YouKuang })
				Physics2D.IgnoreCollision (col, kuang.GetComponent<BoxCollider2D> ());
		Physics2D.IgnoreCollision (he, qiang.GetComponent<BoxCollider2D> ());
		m.WanJiaZhanli = new Sprite ("WanJiaZhanli");
		m.WanJiaFly = new Sprite ("WanJiaFly");
		m.DaoZeiKu = new Sprite ("DaoZeiKu");

		GameObject niao = TuWu ("niao", Wu ("NiaoZu", m.GameZu, 640, 360).transform, 693, 0, 80, 60, false);
		m.niaoGameobject = niao;
		m.NiaoCollider = niao.AddComponent<CircleCollider2D> ();
		m.NiaoCollider.isTrigger = true;
		niao.AddComponent<NiaoFeiXing> ();

		m.yu = Wu ("yu", m.GameZu, 0, 0, 150, 500, false);
		GameObject yuTou = Wu ("YuTou", m.yu.transform, 0, 0, 150, 500);
		yuTou.AddComponent<BoxCollider2D> ();
		Yumanager yumanager = yuTou.AddComponent<Yumanager> ();
		yumanager.image = Tu (yuTou, "Zhengchang");
		yumanager.Zhengchang = yumanager.image.sprite;
		yumanager.Chi = new Sprite ("Chi");
		m.FakeFish = TuWu ("FakeFish", m.GameZu, 640, 20, 150, 60);

		Transform moban = Wu ("MoBan", m.GameZu, 0, 0).transform;
		m.daozei1 = Daozei (1, moban);
		m.daozei2 = Daozei (2, moban);
		m.daozei3 = Daozei (3, moban);
		m.paopaoMoban = Wu ("paopaoMoban", moban, 0, 0, 60, 60, false);
		m.paopaoMoban.AddComponent<Rigidbody2D> ().gravityScale = -1;
		TuWu ("paopao", m.paopaoMoban.transform, 0, 0, 60, 60).AddComponent<CircleCollider2D> ().isTrigger = true;
		// 提示模板在屏幕外，复制出来的再放到位置上
		m.JiaFenMoBan = Wu ("JiaFenMoBan", moban, -2000, 0).transform;
		Transform jiafen = Wu ("JiaFen", m.JiaFenMoBan, 0, 0).transform;
		Zi ("JiaFenShuzi", jiafen, 0, 0);
		TuWu ("JiaHao", jiafen, -40, 0, 30, 30);
		m.qiqiuBaoZha = TuWu ("qiqiuBaoZha", moban, -2000, 0, 60, 60).transform;
		m.qiqiuBaoZha.gameObject.AddComponent<TexiaoXuanZhuan> ().speed = 180;
		m.tishiZu = Wu ("tishiZu", m.GameZu, 0, 0).transform;
		m.TeXiaoShuiHua = TuWu ("TeXiaoShuiHua", m.GameZu, 0, 0, 120, 80, false);
		m.TeXiaoGuiHun = TuWu ("TeXiaoGuiHun", m.GameZu, 0, 0, 80, 100, false);
		m.TeXiaoGuiHun.AddComponent<Rotate> ();

		m.GuanKaText = Zi ("GuanKaText", m.GameZu, 100, 690, "1");
		m.FenshuText = Zi ("FenshuText", m.GameZu, 640, 690);
		m.LevelImage = Zi ("LevelImage", m.GameZu, 1180, 690, "9");
		m.FenZhong = Zi ("FenZhong", m.GameZu, 580, 640, "3");
		m.timeBianseZu1 = m.FenZhong.transform;
		m.timeBianseObject = TuWu ("MaoHao", m.GameZu, 620, 640, 20, 40);
		m.MiaoShu = Zi ("MiaoShu", m.GameZu, 680, 640, "00");
		m.timeBianseZu2 = m.MiaoShu.transform;
		m.LianJiGameObject = Wu ("LianJi", m.GameZu, 1100, 500);
		TuWu ("LianJiZi", m.LianJiGameObject.transform, 0, 40, 120, 40);
		m.LianjiMeiShuZi = Zi ("LianjiShuzi", m.LianJiGameObject.transform, 0, 0);
		m.LianjiPos = Wu ("LianjiPos", m.GameZu, 1100, 450).transform;
		m.JiaYaoGanPic = TuWu ("JiaYaoGanPic", m.GameZu, 150, 150, 200, 200);
		m.Jindu = TuWu ("Jindu", m.GameZu, 1150, 260, 120, 20).GetComponent<Image> ();
		GameObject jiasu = TuWu ("JiaSuButton", m.GameZu, 1150, 150, 120, 120);
		jiasu.AddComponent<JiaSuButtonManager> ().Jindu = m.Jindu;

		nli.NextLevel = Wu ("NextLevel", Wu ("NextLevelZu", m.GameZu, 640, 360).transform, 0, 0, 600, 400, false);
		Tu (nli.NextLevel, "NextLevel");
		TuWu ("NextLevelZi", nli.NextLevel.transform, 0, 100, 400, 80);
		TuWu ("NextLevelDi", nli.NextLevel.transform, 0, 0, 100, 100);
		Zi ("NextLevelShuzi", nli.NextLevel.transform, 0, 0);
		m.NextLevelAnimationZheDang = TuWu ("ZheDang", m.GameZu, 640, 360, 1280, 720, false);

		m.PauseInfterface = TuWu ("PauseInfterface", m.GameZu, 640, 360, 600, 400, false).transform;
		TuWu ("JiXuAnNiu", m.PauseInfterface, -100, -100, 160, 60);
		TuWu ("FanHuiAnNiu", m.PauseInfterface, 100, -100, 160, 60);
		m.ScoreInterface = TuWu ("ScoreInterface", m.GameZu, 640, 360, 600, 400, false).transform;
		m.CurScore = Zi ("CurScore", m.ScoreInterface, 0, 100);
		m.BestScore = Zi ("BestScore", m.ScoreInterface, 0, 20);
		m.GuanKa = Zi ("GuanKa", m.ScoreInterface, 0, -60);
		TuWu ("ChongXinAnNiu", m.ScoreInterface, -100, -150, 160, 60);
		TuWu ("FanHuiCaiDanAnNiu", m.ScoreInterface, 100, -150, 160, 60);

		// 菜单和游戏之上
		m.QuerenTuichuInterface = TuWu ("QuerenTuichuInterface", canvas, 640, 360, 500, 300).transform;
		TuWu ("QueRenAnNiu", m.QuerenTuichuInterface, -100, -80, 160, 60);
		TuWu ("QuXiaoAnNiu", m.QuerenTuichuInterface, 100, -80, 160, 60);

		m.ManHuaObjct = Wu ("ManHua", canvas, 640, 360, 1280, 720, false);
		ManHuamanager manhua = m.ManHuaObjct.AddComponent<ManHuamanager> ();
		manhua.manhua1 = TuWu ("manhua1", m.ManHuaObjct.transform, -320, 180, 640, 360);
		manhua.manhua2 = TuWu ("manhua2", m.ManHuaObjct.transform, 320, 180, 640, 360);
		manhua.manhua3 = TuWu ("manhua3", m.ManHuaObjct.transform, -320, -180, 640, 360);
		manhua.manhua4 = TuWu ("manhua4", m.ManHuaObjct.transform, 320, -180, 640, 360);

		GameObject yindao = Wu ("YinDao", canvas, 640, 360);
		m.yindao = yindao.AddComponent<YinDaoManager> ();
		m.yindao.yindaoGameobject = Wu ("YinDaoTu", yindao.transform, 0, 0, 1280, 720);
		m.yindao.yindaoGameobject.AddComponent<Image> ();
		foreach (string yu in new[] { "Eng", "Zh" })
			for (int i = 1; i <= 4; i++)
				typeof (YinDaoManager).GetField (yu + "yindao" + i).SetValue (m.yindao, new Sprite (yu + "yindao" + i));
		m.shou = TuWu ("shou", canvas, 900, 200, 80, 80);

		Engine.LoadScene ();
	}
}
