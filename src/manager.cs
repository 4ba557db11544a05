/*
 * Runs the game from one scene object: menus, sound settings, level setup, per-physics-step
 * movement of the player and of the daozei clones under cavans, scoring, lives and the countdown.
 * InitGame builds a level by choosing a background, spawning daozei from LevelManager.LevelData
 * and resetting the player through initPlayer. FixedUpdate then applies impulses, clamps speeds,
 * wraps objects across the side bounds and tests for falls below XiaKuang; those falls score for
 * daozei and call OnFail for the player. OnFail spends a life and respawns, or at zero lives
 * freezes everything and shows the score screen with the stored best score. Shared state sits in
 * statics such as inst, life, v and firstDiao, and the current score exists only as the text of
 * FenshuText.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class manager : MonoBehaviour
{
    /// <summary>
    /// The player object. The code here relies on its child order: child 0 holds a Text used as its
    /// label, child 4 and the last child hold Images, and the last child also carries DongHua.
    /// </summary>
    public GameObject me;
    /// <summary>
    /// Templates cloned by instanceDaozei, one for each QiuNum value 1, 2 and 3; InitGame keeps
    /// them inactive.
    /// </summary>
    public GameObject daozei1;
    public GameObject daozei2;
    public GameObject daozei3;
    /// <summary>
    /// Parent of every spawned daozei. FixedUpdate and stopdaozei read DaozeiXinxi and Rigidbody2D
    /// from each child without null checks, so a child lacking either would throw.
    /// </summary>
    public GameObject cavans;
    /// <summary>
    /// Assigned in Start, so it is null before this object's Start has run.
    /// </summary>
    public static manager inst;
    /// <summary>
    /// The four bounds. InitPosition places them, the side ones drive the screen wrap, and
    /// XiaKuang's world y is the reference for every water-line and fall test.
    /// </summary>
    public GameObject ZuoKuang;
    public GameObject YouKuang;
    public GameObject ShangKuang;
    public GameObject XiaKuang;
    public GameObject background;
    public GameObject DaozeiFenzu;
    public Transform SoundButton;
    public Transform YindaoButton;

    public Transform PauseInfterface;
    public Transform ScoreInterface;

    public Transform MainMemuZu;
    public Transform GameZu;

    public MeiShuTextManager CurScore;
    public MeiShuTextManager BestScore;
    public MeiShuTextManager GuanKa;
    public MeiShuTextManager FenshuText;
    public MeiShuTextManager GuanKaText;

    public Transform QuerenTuichuInterface;
    public Transform qiqiuBaoZha;
    public Sprite ENGKaiQiYinXiaoSprite;
    public Sprite ENGGuanBiYinXiaoSprite;
    public Sprite ZHKaiQiYinXiaoSprite;
    public Sprite ZHGuanBiYinXiaoSprite;

    public Transform JiaFenMoBan;

    public Sprite DaoZeiKu;
    public Sprite WanJiaZhanli;
    public Sprite WanJiaFly;
    /// <summary>
    /// Set by Shan when the one-second flash ends; the next Update clears invulnerability, restores
    /// full alpha and sets it back to false.
    /// </summary>
    public static bool lastset = false;
    public AudioSource YinXiaoBeijingManHua;
    public AudioSource YinXiaoBeijingMain;
    public AudioSource YinXiaoBeijingGame;
    public AudioSource YinXiaoJieSuan;
    public AudioSource YinXiaoLuoShui;
    public AudioSource YinXiaoBaoZha;
    public AudioSource YinXiaoDianJi;
    /// <summary>
    /// Sound setting loaded by initYinXiao from the PlayerPrefs key "isyinxiaokaiqi"; every play
    /// helper checks it before playing.
    /// </summary>
    public static bool isYinXiaoOpen;

    public GameObject NextLevelAnimationZheDang;

    public GameObject YinCangObject1;
    public GameObject YinCangObject2;
    public Transform tishiZu;

    /// <summary>
    /// Lives left beyond the current one. InitGame sets 9 at level 1, and OnFail ends the game only
    /// when a fail arrives at 0, so level 1 allows ten falls.
    /// </summary>
    public static int life ;
    public MeiShuTextManager LevelImage;
    public GameObject yu;
    public GameObject TeXiaoShuiHua;
    public GameObject TeXiaoGuiHun;
    public YinDaoManager yindao;
    public Image Jindu;
    public MeiShuTextManager FenZhong;
    public MeiShuTextManager MiaoShu;
    public GameObject paopaoMoban;
    public GameObject PaoPaoZu;
    public GameObject niaoGameobject;
    public GameObject ManHuaObjct;
    public Transform LianjiPos;
    public MeiShuTextManager LianjiMeiShuZi;
    public GameObject LianJiGameObject;
    public GameObject shou;
    public Transform timeBianseZu1;
    public Transform timeBianseZu2;
    public GameObject timeBianseObject;
    /// <summary>
    /// Multiplier on the player's impulse in FixedUpdate: 1 normally, 3 while the speed button is
    /// held.
    /// </summary>
    private float speedMe;
    public GameObject JiaYaoGanPic;
    public GameObject FakeFish;
    public CircleCollider2D NiaoCollider;
    /// <summary>
    /// Per-axis velocity limits applied on each fixed step, the first to the player and the second
    /// to each daozei.
    /// </summary>
    public float maxSpeedWanJia = 260;
    public float maxSpeedGuai = 260;
    /// <summary>
    /// Held state of the four arrow buttons, which JianTouYiDong combines into one direction.
    /// </summary>
    bool is_zjt_down = false;
    bool is_yjt_down = false;
    bool is_sjt_down = false;
    bool is_xjt_down = false;
    /// <summary>
    /// True during the one-second Shan flash; while it holds, Update blinks the player and sets
    /// IsWanJiaWuDi. shanshuoYinCang is the current blink phase.
    /// </summary>
    bool shanshuo = false;
    bool shanshuoYinCang = false;
    /// <summary>
    /// Track how many fixed steps the player has spent near the water, which drives the FakeFish
    /// sequence in FixedUpdate.
    /// </summary>
    bool isfakefish =false;
    int fakefishFrame = 0;
    public static int NLICurLevel ;
    public static int NLIFenShu ;
    public static int NLILife ;
    /// <summary>
    /// Guard so the deep-fall OnFail fires once per life; initPlayer sets it back to true.
    /// </summary>
    public static bool firstDiao = true;
    public static bool IsWanJiaWuDi = false;
    /// <summary>
    /// Direction of the player's impulse, read in FixedUpdate as v * 5 * speedMe while
    /// Player.isAddForce is true. The daozei loop there declares its own local v, which hides this
    /// field only inside that loop.
    /// </summary>
    public static Vector3 v = Vector3.zero;

    public void zjt_down()
    {
        is_zjt_down = true;
        JianTouYiDong();
    }

    public void zjt_up()
    {
        is_zjt_down = false;
        JianTouYiDong();
    }

    public void yjt_down()
    {
        is_yjt_down = true;
        JianTouYiDong();
    }

    public void yjt_up()
    {
        is_yjt_down = false;
        JianTouYiDong();
    }

    public void sjt_down()
    {
        is_sjt_down = true;
        JianTouYiDong();
    }

    public void sjt_up()
    {
        is_sjt_down = false;
        JianTouYiDong();
    }

    public void xjt_down()
    {
        is_xjt_down = true;
        JianTouYiDong();
    }

    public void xjt_up()
    {
        is_xjt_down = false;
        JianTouYiDong();
    }

    // While an arrow is held the player moves that way, as a joystick direction would; all released stops him.
    void JianTouYiDong()
    {
        // Opposite arrows cancel out. Right plus up gives (1, 1); left plus right gives an x of 0,
        // and with nothing else held the vector is zero and OnMoveEnd runs.
        Vector2 fangxiang = new Vector2((is_yjt_down ? 1 : 0) - (is_zjt_down ? 1 : 0), (is_sjt_down ? 1 : 0) - (is_xjt_down ? 1 : 0));
        if (fangxiang == Vector2.zero)
            me.GetComponent<Player>().OnMoveEnd();
        else
            me.GetComponent<Player>().JoyStickControlMove(fangxiang);
    }

    /// <summary>
    /// Timing of the Niao coroutine in seconds: the first wait is 30, then niaoGameobject is shown
    /// for 8 and hidden for 10, repeating.
    /// </summary>
    private float KaiShiDengDai = 30;
    private float DongHuaTime = 8;
    private float WaitNextDongHua = 10;

    /// <summary>
    /// The object the player may be standing on; FixedUpdate skips its standing test while this is
    /// null, and InitGame clears it.
    /// </summary>
    public GameObject curQiang;
    private Vector2 curFangXiang =  Vector3.left;

   
    /// <summary>
    /// Spawns a bubble under PaoPaoZu at the given x but at PaoPaoZu's own y and z, so every bubble
    /// starts at the same height. Each one is destroyed 10 seconds later.
    /// </summary>
    public void Addpaopao(Vector3 pos)
    {
        GameObject go = Instantiate(paopaoMoban);
        go.transform.parent = PaoPaoZu.transform;
        go.transform.position = new Vector3(pos.x, PaoPaoZu.transform.position.y, PaoPaoZu.transform.position.z);
        go.SetActive(true);

        StartCoroutine(DestroyPaoPao(go, 10));
    }

    IEnumerator DestroyPaoPao(GameObject go, float timeSecond)
    {
        yield return new WaitForSeconds(timeSecond);
        // Skips Destroy when the bubble was already destroyed elsewhere, since a destroyed Unity
        // object tests false.
        if (go)
        {
            Destroy(go);
        }
    }

    /// <summary>
    /// Hide JiaYaoGanPic while the joystick button is in and show it again when it is out.
    /// </summary>
    public void OnJiaYaoGanButtonIn()
    {
        JiaYaoGanPic.SetActive(false);
    }

    public void OnJiaYaoGanButtonOut()
    {
        JiaYaoGanPic.SetActive(true);
    }

    public  void SetLifeImage(int num)
    {
        LevelImage.SetZi(num.ToString());
    }

    private void initYinXiao()
    {
        // Any stored value other than 0 counts as on. With no key stored, sound defaults to on and
        // 1 is written so that later reads find the key.
        if (PlayerPrefs.HasKey("isyinxiaokaiqi"))
        {
            int yincangInt = PlayerPrefs.GetInt("isyinxiaokaiqi");

            if (yincangInt == 0)
            {
                isYinXiaoOpen = false;
            }
            else
            {
                isYinXiaoOpen = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("isyinxiaokaiqi", 1);
            isYinXiaoOpen = true;
        }
        setBeijingYinXiao();
    }

    /// <summary>
    /// Plays or stops only the main-menu track. The game track has its own helper, and callers stop
    /// the other track themselves; Play restarts the clip from its beginning.
    /// </summary>
    void setBeijingYinXiao()
    {
        if (isYinXiaoOpen == true)
        {
            YinXiaoBeijingMain.Play();
        }
        else
        {
            YinXiaoBeijingMain.Stop();
        }
    }
    void setBeijingYinXiaoGame()
    {
        if (isYinXiaoOpen == true)
        {
            YinXiaoBeijingGame.Play();
        }
        else
        {
            YinXiaoBeijingGame.Stop();
        }
    }

    void Start()
    {
        // Other objects reach this instance through inst, which is only set here.
        inst = this;
        initYinXiao();

        LianJiGameObject.SetActive(false);
        shou.SetActive(false);
        FakeFish.SetActive(false);

        // The sound button sprite depends on both the language and the setting; OnSoundButton
        // repeats the same choice after a toggle.
        if (VersionManager.isEnglish)
        {
            SoundButton.GetComponent<Image>().sprite = isYinXiaoOpen ? ENGKaiQiYinXiaoSprite : ENGGuanBiYinXiaoSprite;
        }
        else
        {
            SoundButton.GetComponent<Image>().sprite = isYinXiaoOpen ? ZHKaiQiYinXiaoSprite : ZHGuanBiYinXiaoSprite;
        }
        ManHuaObjct.SetActive(false);
        // Only the player's BoxCollider2D is exempted from XiaKuang's collider. The capsule
        // colliders that initPlayer enables are not covered by this call.
        Physics2D.IgnoreCollision(me.GetComponent<BoxCollider2D>(), XiaKuang.GetComponent<BoxCollider2D>());

        InitPosition();

        QuerenTuichuInterface.gameObject.SetActive(false);


        InitMainMemu();
       

    }

    public void InitPosition()
    {
        // Places the bounds in local units of their parent: the sides half a unit outside 0 and
        // 1280, the top at 720.5 and the bottom at -70.5.
        ZuoKuang .transform.localPosition = new Vector3(-0.5f, ZuoKuang.transform.localPosition.y, ZuoKuang.transform.localPosition.z);
        YouKuang.transform.localPosition = new Vector3(1280.5f, YouKuang.transform.localPosition.y, YouKuang.transform.localPosition.z);
        ShangKuang.transform.localPosition = new Vector3(ShangKuang.transform.localPosition.x, 720.5f, ShangKuang.transform.localPosition.z);
        XiaKuang.transform.localPosition = new Vector3(XiaKuang.transform.localPosition.x, -70.5f, XiaKuang.transform.localPosition.z);
    }

    void PlayYinXiaoDianJi()
    {
        if(isYinXiaoOpen)
        {
            YinXiaoDianJi.Play();
        }
       
    }

    public void OnRestartButton()
    {
        PlayYinXiaoDianJi();
        
        // Restarts at level 1 with score 0. The 3 only becomes the player's label text in
        // initPlayer; InitGame resets the life counter to 9 because the level is 1.
        InitGame(1, 0, 3);
    }

    /// <summary>
    /// Returns from the score screen: starts the menu music if sound is on and stops the game
    /// track.
    /// </summary>
    public void OnBackMemuButton()
    {
        setBeijingYinXiao();
        YinXiaoBeijingGame.Stop();
        PlayYinXiaoDianJi();
        InitMainMemu();
    }

    void LoadTu(int level)
    {
        // Levels above 20 reuse a random background. The int Random.Range excludes its maximum, so
        // the level becomes 1 to 19. The increment then maps level n to child n + 1, so level 1
        // shows child 2 and level 20 shows child 21. The loop never hides children 0 and 1.
        if(level>20)
        {
             level = UnityEngine.Random.Range(1, 20);
        }

        level++;
        for (int i = 2; i < background.transform.childCount; i++)
        {
            Transform bgs = background.transform.GetChild(i);
            bgs.gameObject.SetActive(false);
        }

        background.transform.GetChild(level).gameObject.SetActive(true);
    }

    public void OnFail()
    {
        // Spends a life and respawns. initPlayer(3, 1) passes level 1, so every player child is
        // switched on again, and it resets firstDiao so the next fall counts.
        if (life > 0)
        {
            life--;
            SetLifeImage(life);
            initPlayer(3,1);
        }
        else
        {
           // Game over. Both coroutines were started by name, which string-based StopCoroutine
           // requires; then the daozei and the player are frozen.
           StopCoroutine("Niao");
           stopTimeLimit();
            YinXiaoBeijingGame.Stop();
            stopdaozei();
            StopPlayer();
            // The best score is kept under the PlayerPrefs key "bestscore". With 120 stored and a
            // current 80, the screen shows 80 and 120 and 120 stays stored. Without the key, the
            // current score becomes the best.
            if (PlayerPrefs.HasKey("bestscore"))
            {
                int curBestScore = PlayerPrefs.GetInt("bestscore");
                int curScore = Convert.ToInt32(FenshuText.text);
                int nextbestScore = Math.Max(curBestScore, curScore);
                CurScore.SetZi(curScore.ToString());
                BestScore.SetZi(nextbestScore.ToString());
                PlayerPrefs.SetInt("bestscore", nextbestScore);
            }
            else
            {
                int curscore = Convert.ToInt32(FenshuText.text);
                CurScore.SetZi(curscore.ToString());
                BestScore.SetZi(curscore.ToString());
                PlayerPrefs.SetInt("bestscore", curscore);
            }
         
            // Copies the level number currently shown on GuanKaText onto the score screen.
            GuanKa.SetZi(GuanKaText.text);




          
            ScoreInterface.gameObject.SetActive(true);

            YinXiaoJieSuan.Play();
        }
     
    }

    public void OnPauseButton()
    {
        PlayYinXiaoDianJi();
        PauseInfterface.gameObject.SetActive(true);
        // With timeScale at 0, FixedUpdate stops and every WaitForSeconds coroutine waits, so the
        // countdown and the Niao cycle halt. Update still runs.
        Time.timeScale = 0;
    }

    public void OnPauseButtonJixu()
    {
        PlayYinXiaoDianJi();
        Time.timeScale = 1;
        PauseInfterface.gameObject.SetActive(false);
    }

    /// <summary>
    /// Leaves a running game for the menu. It stops the countdown and the Niao cycle, but it does
    /// not freeze the daozei or the player, which stay under the hidden GameZu.
    /// </summary>
    public void OnPauseButtonFanhui()
    {
        PlayYinXiaoDianJi();
        setBeijingYinXiao();
        YinXiaoBeijingGame.Stop();
        // timeScale must go back to 1 here, or the menu and the next game would stay frozen.
        Time.timeScale = 1;
        stopTimeLimit();
        StopCoroutine("Niao");
        
            InitMainMemu();
    }

    public void OnYindaoButton()
    {
        YindaoButton.gameObject.SetActive(false);
    }




    public void PlayYinXiaoBaoZha()
    {
        if(isYinXiaoOpen)
        {
            YinXiaoBaoZha.Play();
        }
       
    }

    public void PlayYinXiaoLuoShui()
    {
        if(isYinXiaoOpen)
        {
            YinXiaoLuoShui.Play();
        }
       
    }


    public void OnStartGameButton()
    {

        // With the "yindao" key present, a level-1 game starts at once and BoFangYinDao runs.
        // Without the key, ManHuaObjct is shown and no game is started here.
        if (PlayerPrefs.HasKey("yindao"))
        {
            ManHuaObjct.SetActive(false);
            inst.InitGame(1, 0, 3);

            inst.yindao.BoFangYinDao();
        }
        else
        {
            ManHuaObjct.SetActive(true);
        }
        PlayYinXiaoDianJi();
        YinXiaoBeijingMain.Stop();
    
    }

    /// <summary>
    /// Shows the quit confirmation and hides the two YinCang objects; OnCanelQueRenTuiChu shows
    /// them again.
    /// </summary>
    public void OnExitButton()
    {
        YinCangObject1.SetActive(false);
        YinCangObject2.SetActive(false);
        QuerenTuichuInterface.gameObject.SetActive(true);
        PlayYinXiaoDianJi();
    }

    public void OnQuerenTuiChu()
    {
        PlayYinXiaoDianJi();
        Debug.LogError("exit");
        // Application.Quit is ignored in the Unity editor, so there only the log line appears.
        Application.Quit();
    }

    public void OnCanelQueRenTuiChu()
    {
        YinCangObject1.SetActive(true);
        YinCangObject2.SetActive(true);
        PlayYinXiaoDianJi();
        QuerenTuichuInterface.gameObject.SetActive(false);
    }

    public void OnSoundButton()
    {
        // The new state is saved as 1 or 0 under the key initYinXiao reads. The click sound plays
        // after the toggle, so it is heard only when sound was just turned on. setBeijingYinXiao
        // affects only the menu track, even when the toggle is pressed in a game.
        isYinXiaoOpen = !isYinXiaoOpen;

        int shuju = 0;
        if(isYinXiaoOpen)
        {
            shuju = 1;
        }
        else
        {
            shuju = 0;
        }
        PlayerPrefs.SetInt("isyinxiaokaiqi", shuju);


        if (VersionManager.isEnglish)
        {
            SoundButton.GetComponent<Image>().sprite = isYinXiaoOpen ? ENGKaiQiYinXiaoSprite : ENGGuanBiYinXiaoSprite;
        }
        else
        {
            SoundButton.GetComponent<Image>().sprite = isYinXiaoOpen ? ZHKaiQiYinXiaoSprite : ZHGuanBiYinXiaoSprite;
        }
        setBeijingYinXiao();

        PlayYinXiaoDianJi();
    }

    public void InitMainMemu()
    {      
         // Only swaps the two groups; objects under GameZu keep their state while hidden.
         GameZu.gameObject.SetActive(false);
         MainMemuZu.gameObject.SetActive(true);
    }

    public void OnNexLevelButton()
    {
    }

    public void OnFildButton()
    {
        Debug.LogError("返回开始界面");
    }



    /// <summary>
    /// One second of scaled time. Update does the blinking while shanshuo is true, and lastset
    /// hands the cleanup to the next Update.
    /// </summary>
    IEnumerator Shan()
    {
        shanshuo = true;
        yield return new WaitForSeconds(1);
        shanshuo = false;
        lastset = true;
    }

    public void StartTimeLimt()
    {
        // Stopping first keeps a restart from running two countdowns at once. Both calls use the
        // string name, so the stop finds the running one.
        StopCoroutine("timeLimit");
        StartCoroutine("timeLimit");
    }

    public void stopTimeLimit()
    {
        StopCoroutine("timeLimit");
    }

    void ResetNiao()
    {
        // The bird starts at x 693 unrotated, or at x -703 turned 180 degrees about y so that it
        // faces the other way. Its y falls in -145 to 124, because int Range excludes the maximum.
        bool isLeftOrRight = UnityEngine.Random.value > 0.5f;
        float posY = UnityEngine.Random.Range(-145, 125);
        if (isLeftOrRight)
        {
            niaoGameobject.transform.localPosition = new Vector3(693, posY, 0);
            niaoGameobject.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
            niaoGameobject.transform.localPosition = new Vector3(-703, posY, 0);
            niaoGameobject.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        niaoGameobject.SetActive(true);
    }

    IEnumerator Niao()
    {

        // Runs until stopped by name in OnFail, in OnPauseButtonFanhui or by InitGame at level 3
        // or above. After the first wait, each cycle lasts 18 seconds.
        yield return  new WaitForSeconds(KaiShiDengDai);

        ResetNiao();
        while (true)
      
        {
            yield return new WaitForSeconds(DongHuaTime);
            niaoGameobject.SetActive(false);

            yield return new WaitForSeconds(WaitNextDongHua);
            ResetNiao();
        }


    }


    public void InitGame(int levelNum,int Score,int MeScore)
    {
       
        curQiang = null;

        
        // The game track starts at once, but the countdown starts only when the "yindao" key
        // exists.
        setBeijingYinXiaoGame();
        if (PlayerPrefs.HasKey("yindao"))
        {
            StartTimeLimt();
        }
        // Only level 1 resets the lives to 9; later levels keep the static life as it is.
        if (levelNum == 1)
        {
            life = 9;
            SetLifeImage(life);
        }

        niaoGameobject.SetActive(false);
        // The Niao cycle runs from level 3 up. Restarting it here also restarts its 30-second
        // first wait.
        if (levelNum >= 3)
        {
            StopCoroutine("Niao");
            StartCoroutine("Niao");
        }
        GameZu.gameObject.SetActive(true);

        LoadTu(levelNum);



        MainMemuZu.gameObject.SetActive(false);

        LevelManager.CurLevel = levelNum;
        GuanKaText.SetZi(levelNum.ToString());
        FenshuText.SetZi(Score.ToString());
        PauseInfterface.gameObject.SetActive(false);
        ScoreInterface.gameObject.SetActive(false);
      
        daozei1.gameObject.SetActive(false);
        daozei2.gameObject.SetActive(false);
        daozei3.gameObject.SetActive(false);

        // Clears every child of DaozeiFenzu; Destroy takes effect at the end of the frame.
        List<Transform> daozeiList = DaozeiFenzu.transform.Cast<Transform>().ToList();
        foreach (Transform child in daozeiList)
        {


            Destroy(child.gameObject);
        }

        LevelManager.Level curLevelData;
        // Uses CurLevel minus 1 as the key, capped at 19: level 3 reads key 2, and level 25 reads
        // key 19.
        int curLevelNum = LevelManager.CurLevel-1;
        if (curLevelNum > 19)
        {
            curLevelNum = 19;
        }
        // initData fills keys 0 to 19, so the clamped key is always found; a missing key would
        // leave null and the lines below would throw.
        LevelManager.LevelData.TryGetValue(curLevelNum, out curLevelData);

    
        // Each call spawns that level's count of daozei for one QiuNum value.
        instanceDaozei(1, curLevelData.daozei_1qiu_num);
        instanceDaozei(2, curLevelData.daozei_2qiu_num);
        instanceDaozei(3, curLevelData.daozei_3qiu_num);

        // MeScore only reaches the player's label. The life counter is handled above.
        initPlayer(MeScore, levelNum);

        speedMe = 1;
    }

    /// <summary>
    /// The parameter life hides the static field of the same name, so this method only writes it
    /// into the label. It is called for the first spawn and for every respawn from OnFail.
    /// </summary>
    public void initPlayer(int life, int levelNum)
    {
        Yumanager.ischi = false;
        // JiaSuButtonManager.inst can be null, in which case the energy refill is skipped.
        if(JiaSuButtonManager.inst)
        {
            JiaSuButtonManager.inst.JiaSuNengLiang = 99;
        }
       

        me.SetActive(true);
        // Every spawn and respawn starts the one-second flash, during which Update sets
        // IsWanJiaWuDi.
        StartCoroutine(Shan());

        if (levelNum == 1)
        {
            // Children from index 1 on are switched back on only when levelNum is 1; child 0, the
            // label, is left as it is.
            for (int i = 1; i < me.transform.childCount; i++)
            {
                me.transform.GetChild(i).gameObject.SetActive(true);
            }
        }

        

        me.transform.localPosition = new Vector3(0, 200, me.transform.localPosition.z);
        me.transform.GetChild(0).GetComponent<Text>().text = life.ToString();
        me.transform.localEulerAngles = new Vector3(0, 0, 0);

        var allMeCpt = me.GetComponents<CapsuleCollider2D>();
        foreach (var thisObj in allMeCpt)
        {
            thisObj.enabled = true;
        }
        // Restores falling physics with gravity 11.17, a dynamic body and frozen rotation.
        // isAddForce is set too, because FixedUpdate applies v only while it is true.
        me.GetComponent<Rigidbody2D>().gravityScale = 11.17f;
        me.GetComponent<Player>().isAddForce = true;
        me.transform.GetChild(4).GetComponent<Image>().sprite = me.GetComponent<Player>().zhengchang;
        me.GetComponent<Rigidbody2D>().isKinematic = false;
        me.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        me.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;

        DongHua curDongHua = me.transform.GetChild(me.transform.childCount - 1).GetComponent<DongHua>();
        curDongHua.sp1 = curDongHua.sp3;
        curDongHua.sp2 = curDongHua.sp3;
        // Resets the one-shot flags so the next fall can trigger WanJiaDie and OnFail once each.
        firstDiao = true;
        firstLuoShui = true;
    }

    public void JiaSuButtonIn()
    {
        speedMe = 3;
    }

    public void JiaSuButtonOut()
    {
        speedMe = 1;
    }

    /// <summary>
    /// Any QiuNum other than 1 to 3 falls back to daozei1. Each clone gets an x of 50 to 1229.
    /// leixing and the label are set to QiuNum, which the scoring uses to pick the matching
    /// LevelManager points. Clones are activated explicitly because InitGame has already made the
    /// templates inactive.
    /// </summary>
    void instanceDaozei(int QiuNum, int DaozeiNum)
    {
        GameObject daozeiMoban = daozei1;
        switch (QiuNum)
        {
            case 1:
                daozeiMoban = daozei1;
                break;
            case 2:
                daozeiMoban = daozei2;
                break;
            case 3:
                daozeiMoban = daozei3;
                break;
        }
        for (int i = 0; i < DaozeiNum; i++)
        {
            Vector3 vp = new Vector3(UnityEngine.Random.Range(50, 1230),
                UnityEngine.Random.Range(-470, -610), 0);

            GameObject go = Instantiate(daozeiMoban, Vector3.zero, Quaternion.identity);
            go.transform.SetParent(cavans.transform);
            go.transform.localPosition = vp;
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            go.GetComponent<DaozeiXinxi>().leixing = QiuNum;
            go.transform.GetChild(0).GetComponent<Text>().text = QiuNum.ToString();
            go.SetActive(true);
        }
    }

    IEnumerator timeLimit()
    {
        // Counts 180 down to 0 inclusive, which is 181 ticks one second apart. The digits turn red
        // from 30 on, and OnFail arrives about 181 seconds after the start.
        int TimeLimitSecond = 180;

        for (int i = TimeLimitSecond; i >= 0; i--)
        {
            Color ts = Color.white;
            if (i <= 30)
            {
                ts = Color.red;
            }
            else
            {
                ts = Color.white;
            }


            // i = 125 gives Minutes 2 and Seconds 5, shown as 2 and 05.
            TimeSpan timeSpan = new TimeSpan(0, 0, i);

            FenZhong.SetZi(timeSpan.Minutes.ToString());
            if (timeSpan.Seconds.ToString().Length == 1)
            {
                MiaoShu.SetZi("0" + timeSpan.Seconds.ToString());
            }
            else
            {
                MiaoShu.SetZi(timeSpan.Seconds.ToString());
            }

            timeBianseObject.GetComponent<Image>().color = ts;

            foreach (Transform ImageChild in timeBianseZu1)
            {
                ImageChild.GetComponent<Image>().color = ts;
            }
            
            
            foreach (Transform ImageChild in timeBianseZu2)
            {
                ImageChild.GetComponent<Image>().color = ts;
            }



            yield return new WaitForSeconds(1);
        }

        // A timeout ends the game whatever lives remain, since OnFail then sees life 0.
        life = 0;

        OnFail();

    }

    void FixedUpdate()
    {
        // Clamping and damping run only while the player's first CapsuleCollider2D is enabled. A
        // velocity of (300, -400) is clamped to (260, -260), then damped to (247, -247).
        Vector2 velPlayer = me.GetComponent<Rigidbody2D>().velocity;
        if (me.GetComponent<CapsuleCollider2D>().enabled)
        {
            // 限制下落速度
            velPlayer = new Vector3(
            Mathf.Clamp(velPlayer.x, -maxSpeedWanJia, maxSpeedWanJia),
            Mathf.Clamp(velPlayer.y, -maxSpeedWanJia, maxSpeedWanJia));

            me.GetComponent<Rigidbody2D>().velocity = velPlayer;

            me.GetComponent<Rigidbody2D>().velocity *= 0.95f;
        }


        // On each step, every cavans child is handled one of two ways. A child with IsAddForce set
        // that is not paused is moved. Any other child is checked for a side exit or a sink and
        // scored at most once.
        for (int i = 0; i < cavans.transform.childCount; i++)
        {
            Transform curTran = cavans.transform.GetChild(i);

            if (curTran.GetComponent<DaozeiXinxi>().IsAddForce)
            {
                if (!curTran.GetComponent<DaozeiXinxi>().pause)
                {
                    Vector2 v = curTran.GetComponent<DaozeiXinxi>().vFangxiang;
                    // Applies an impulse of vFangxiang * 5 on each fixed step. The facing flips
                    // with the sign of x, and an x of exactly 0 keeps the current facing.
                    curTran.GetComponent<Rigidbody2D>().AddForce(v * 5, ForceMode2D.Impulse);
                    if (v.x > 0)
                    {
                        curTran.localEulerAngles = new Vector3(0, 0, 0);
                    }

                    if (v.x < 0)
                    {
                        curTran.localEulerAngles = new Vector3(0, 180, 0);
                    }
                    BianJianChuLi(curTran.gameObject);


                    // A daozei still under force cannot sink below XiaKuang + 225. It is snapped
                    // back to that line and kicked up and left with 150 each.
                    if (curTran.position.y < XiaKuang.transform.position.y + 225)
                    {
                        curTran.position = new Vector3(curTran.position.x, XiaKuang.transform.position.y + 225, curTran.position.z);

                        curTran.GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150f, ForceMode2D.Impulse);
                        curTran.GetComponent<Rigidbody2D>().AddForce(Vector3.left * 150f, ForceMode2D.Impulse);
                    }
                }

            }
            else
            {
                // Leaving past a side bound scores through DaoZeiXOut, and sinking below XiaKuang
                // + 150 scores here. Clearing firstchuli stops a second score from either path.
                DaoZeiBianJianChuLi(curTran.gameObject);

                if (curTran.GetComponent<DaozeiXinxi>().firstchuli)
                {
                    if (curTran.position.y < XiaKuang.transform.position.y + 150f)
                    {
                        DaoZeiDie(curTran.position);
                        PlayYinXiaoLuoShui();
                        // cfen becomes the new total, not the gain. With a score of 40 and a type
                        // worth d points, the total is 40 + d, and Jiafen shows d.
                        int cfen = 0;

                        switch (curTran.GetComponent<DaozeiXinxi>().leixing)
                        {
                            case 1:
                                cfen = LevelManager.DaozeiDefen1;
                                break;
                            case 2:
                                cfen = LevelManager.DaozeiDefen2;
                                break;
                            case 3:
                                cfen = LevelManager.DaozeiDefen3;
                                break;
                        }
                        cfen += GetFenshu();

                        Jiafen(cfen, curTran.position);
                        Addpaopao(curTran.position);
                        curTran.GetComponent<DaozeiXinxi>().firstchuli = false;
                    }
                }

            }




            // This clamp applies to every daozei, paused ones included.
            Vector2 velDaozei = curTran.GetComponent<Rigidbody2D>().velocity;
            velDaozei = new Vector3(
            Mathf.Clamp(velDaozei.x, -maxSpeedGuai, maxSpeedGuai),
            Mathf.Clamp(velDaozei.y, -maxSpeedGuai, maxSpeedGuai));

            curTran.GetComponent<Rigidbody2D>().velocity = velDaozei;
        }


     

        if (me.GetComponent<Player>().isAddForce)
        {
            // With v = (1, 0) and the speed button held, the impulse is 15 to the right on each
            // fixed step. Any upward v switches the last child's image to WanJiaFly.
            me.GetComponent<Rigidbody2D>().AddForce(v * 5 * speedMe, ForceMode2D.Impulse);

            if (v.y>0) {
                me.transform.GetChild(me.transform.childCount-1).GetComponent<Image>().sprite = WanJiaFly;
            }
            if (curQiang != null)
            {
                // With a curQiang height of 40 and a player height of 60, juli is 20 + 30 + 10 =
                // 60. The player counts as on top when its left and right edges lie inside
                // curQiang's edges and its y is above curQiang's y by less than juli + 50 = 110.
                var curQiangHeight = curQiang.GetComponent<RectTransform>().sizeDelta.y / 2;
                var meHeight = me.GetComponent<RectTransform>().sizeDelta.y / 2;
                float juli = curQiangHeight + meHeight+10;
                bool isShangmian = me.transform.position.y > curQiang.transform.position.y ;
                bool isQiangshangmian =  curQiang.transform.position.y + juli + 50 > me.transform.position.y;

                bool isChangkuan = me.transform.position.x - me.GetComponent<RectTransform>().sizeDelta.x / 2 > curQiang.transform.position.x - curQiang.GetComponent<RectTransform>().sizeDelta.x / 2;
                bool isChangguan  =  me.transform.position.x + me.GetComponent<RectTransform>().sizeDelta.x / 2 < curQiang.transform.position.x + curQiang.GetComponent<RectTransform>().sizeDelta.x / 2;
                    
                if (isChangkuan&&isChangguan && isShangmian && isQiangshangmian)
                {

                    DongHua curDongHua = me.transform.GetChild(me.transform.childCount - 1).GetComponent<DongHua>();
                    // With no horizontal input, velocity gets an extra 0.94 damping. Below 14 in
                    // absolute x speed the frames become sp4, otherwise sp3. Horizontal input
                    // alternates sp5 and sp6, and any upward velocity overrides both with sp3.
                    if (v.x == 0)
                    {
                        me.GetComponent<Rigidbody2D>().velocity *= 0.94f;
                        if (me.GetComponent<Rigidbody2D>().velocity.x > -14 && me.GetComponent<Rigidbody2D>().velocity.x < 14)
                        {
                            curDongHua.sp1 = curDongHua.sp4;
                            curDongHua.sp2 = curDongHua.sp4;
                        }
                        else
                        {
                            curDongHua.sp1 = curDongHua.sp3;
                            curDongHua.sp2 = curDongHua.sp3;
                        }
                    }
                    else
                    {
                        curDongHua.sp1 = curDongHua.sp5;
                        curDongHua.sp2 = curDongHua.sp6;
                    }

                    if (me.GetComponent<Rigidbody2D>().velocity.y > 0)
                    {

                        curDongHua.sp1 = curDongHua.sp3;
                        curDongHua.sp2 = curDongHua.sp3;
                    }
                }
                else
                {
                    DongHua curDongHua = me.transform.GetChild(me.transform.childCount - 1).GetComponent<DongHua>();
                    curDongHua.sp1 = curDongHua.sp3;
                    curDongHua.sp2 = curDongHua.sp3;
                }
            }
        }
        else
        {
            // Once the player is no longer under force, the first pass below XiaKuang + 150 plays
            // WanJiaDie, once per life.
            if (me.transform.position.y < XiaKuang.transform.position.y + 150f)
            {
                if (firstLuoShui)
                {
                    firstLuoShui = false;
                    WanJiaDie(me.transform.position);
                }
            }
        }

         if (me.GetComponent<CapsuleCollider2D>().enabled)
        {
            // Counts fixed steps while the collider is enabled and the player is below XiaKuang +
            // 250. On steps 1 to 59 FakeFish follows the player's x. Step 60 calls YuChuLai if the
            // collider is still active, and later steps hide FakeFish. Rising back above the line
            // resets the count; at a 0.02 s fixed step, 60 steps take 1.2 s.
            if (me.transform.position.y < XiaKuang.transform.position.y + 250f)
            {
            
                {
                    isfakefish = true;
                                    fakefishFrame++;
                
                    if (fakefishFrame <= 59)
                    {
                        FakeFish.SetActive(true);
                        FakeFish.transform.position = new Vector3(me.transform.position.x, FakeFish.transform.position.y, FakeFish.transform.position.z);
                    }
                
                    if (fakefishFrame == 60)
                    {
                        if (me.GetComponent<CapsuleCollider2D>().isActiveAndEnabled)
                        {
                            YuChuLai(me.transform.position);
                        }
                    }
                
                    if (fakefishFrame > 60)
                    {
                        FakeFish.SetActive(false);
                    }
                }

            }
            else {
                if(isfakefish) {
                    isfakefish = false;
                    FakeFish.SetActive(false);
                    fakefishFrame = 0;
                }
            }
            
           
        }  if (me.transform.position.y < XiaKuang.transform.position.y - 150f)
            {
                // This test does not depend on the collider check above it. The first step with
                // the player more than 150 below XiaKuang plays the splash and calls OnFail once;
                // the respawn in OnFail resets firstDiao.
                if (firstDiao)
                {
                    PlayYinXiaoLuoShui();
                    firstDiao = false;
                    OnFail();
                }

            }


            // The side wrap runs on every fixed step, after the fall tests.
            BianJianChuLi(me);
        
    }

    public void YuChuLai(Vector3 pos)
    {
        // Places the fish 100 to the right of the given x and 20 above XiaKuang.
        yu.transform.position = new Vector3(pos.x + 100, XiaKuang.transform.position.y + 20, pos.z) ;
        yu.SetActive(true);
    }

    void Update()
    {




        // shanshuoFrame counts 0 to 5, so alpha flips on every sixth Update. While
        // YinDaoManager.YinDaoIng is true there is no blinking and IsWanJiaWuDi is not set.
        if (shanshuo && !YinDaoManager.YinDaoIng)
        {
            IsWanJiaWuDi = true;
            if (shanshuoFrame<5)
            {
                shanshuoFrame++;
            }
            else
            {
                shanshuoFrame = 0;
                shanshuoYinCang = !shanshuoYinCang;


                foreach (Transform ImageChild in me.transform)
                {
                    Image curImage = ImageChild.GetComponent<Image>();
                    if (curImage)
                    {
                        Color thisYanSe = curImage.color;
                        if (shanshuoYinCang)
                        {
                            thisYanSe.a = 0;
                        }
                        else
                        {
                            thisYanSe.a = 1;
                        }
                        curImage.color = thisYanSe;
                    }
                }
            }


        }
        // Runs once after Shan ends: invulnerability is cleared and each direct child Image of the
        // player gets full alpha again, even if the flash left it hidden.
        if (lastset)
        {
            lastset = false;
            IsWanJiaWuDi = false;
            foreach (Transform ImageChild in me.transform)
            {
                Image curImage = ImageChild.GetComponent<Image>();
                if (curImage)
                {
                    Color thisYanSe = curImage.color;
                    thisYanSe.a =1;
                    curImage.color = thisYanSe;
                }
               
            }
        }

    }

    /// <summary>
    /// Update counter between blink toggles.
    /// </summary>
    int shanshuoFrame = 0;

    /// <summary>
    /// Scores a side exit with the same formula as the water scoring: type points plus the current
    /// score give the new total. The popup appears at the given position rather than at the water
    /// line, and firstchuli is cleared so the daozei scores once.
    /// </summary>
    void DaoZeiXOut(Transform curDaoZei, Vector3 v)
    {
        int CurFen = 0;
        switch (curDaoZei.GetComponent<DaozeiXinxi>().leixing)
        {
            case 1:
                CurFen = LevelManager.DaozeiDefen1;
                break;
            case 2:
                CurFen = LevelManager.DaozeiDefen2;
                break;
            case 3:
                CurFen = LevelManager.DaozeiDefen3;
                break;


        }
        CurFen += GetFenshu();
        DaoZeiJiafen(CurFen, v);
        Addpaopao(v);
        curDaoZei.GetComponent<DaozeiXinxi>().firstchuli = false;
    }



    public void DaoZeiBianJianChuLi(GameObject daozei)
    {

        if (!daozei.GetComponent<DaozeiXinxi>().firstchuli)
        {

            return;
        }

        // With a width of 100 and the left bound at x 0, the test becomes x - 50 < -100, that is x
        // < -50, so the whole sprite is past the bound. The popup position is moved inward: 100 to
        // the right here and 85 to the left on the right side.
        var curDaoZeiWidth = daozei.GetComponent<RectTransform>().sizeDelta.x;

        if (daozei.transform.position.x - curDaoZeiWidth / 2 < ZuoKuang.transform.position.x - curDaoZeiWidth)
        {
            Vector3 os = new Vector3(daozei.transform.position.x + 100, daozei.transform.position.y,
                                    daozei.transform.position.z);
            DaoZeiXOut(daozei.transform, os);
        }


        if (daozei.transform.position.x + curDaoZeiWidth / 2 > YouKuang.transform.position.x + curDaoZeiWidth)
        {
            Vector3 os = new Vector3(daozei.transform.position.x - 85, daozei.transform.position.y,
                                     daozei.transform.position.z);
            DaoZeiXOut(daozei.transform, os);
        }

      
    }

    /// <summary>
    /// One-shot guard for WanJiaDie in FixedUpdate, reset by initPlayer.
    /// </summary>
    bool firstLuoShui = true;

    public void BianJianChuLi(GameObject me)
    {
        // Wraps only an object fully past a side bound, and places it so that one unit overlaps
        // the opposite bound. With width 80 and the right bound at 1280, a left exit puts x at
        // 1319, whose left edge 1279 is still inside, so the right-side test does not throw it
        // back.
        var curMeWidth = me.GetComponent<RectTransform>().sizeDelta.x;

        if (me.transform.position.x - curMeWidth / 2 < ZuoKuang.transform.position.x)
        {
            if (! (me.transform.position.x + curMeWidth / 2 > ZuoKuang.transform.position.x))
            {
          
                var curx = YouKuang.transform.position.x + curMeWidth / 2-1;

                // Velocity is read before the move and written back after it, so the wrap keeps
                // speed and direction.
                Vector2 v1 = me.GetComponent<Rigidbody2D>().velocity;
                me.transform.position = new Vector3(curx, me.transform.position.y, me.transform.position.z);

                me.GetComponent<Rigidbody2D>().velocity = v1;
            }
         
        }


        if (me.transform.position.x + curMeWidth / 2 > YouKuang.transform.position.x)
        {
            if (! (me.transform.position.x - curMeWidth / 2 < YouKuang.transform.position.x))
            {
                
                var curx = ZuoKuang.transform.position.x - curMeWidth / 2 + 1;
           
                Vector2 v1 = me.GetComponent<Rigidbody2D>().velocity;
                me.transform.position = new Vector3(curx, me.transform.position.y, me.transform.position.z);
               
                me.GetComponent<Rigidbody2D>().velocity = v1;
            }
          
        }
    }

    /// <summary>
    /// Setting pause takes each daozei out of the force branch of FixedUpdate, and zero velocity
    /// plus a kinematic body holds it in place.
    /// </summary>
    public void stopdaozei()
    {
        for (int i = 0; i < cavans.transform.childCount; i++)
        {
            Transform curTran = cavans.transform.GetChild(i);
            curTran.GetComponent<DaozeiXinxi>().pause = true;
            curTran.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            curTran.GetComponent<Rigidbody2D>().isKinematic = true;

        }
    }

    /// <summary>
    /// initPlayer sets isKinematic back to false on the next spawn.
    /// </summary>
    public void StopPlayer()
    {

        me.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        me.GetComponent<Rigidbody2D>().isKinematic = true;

    }

    /// <summary>
    /// fen is the new total. The popup shows the gain, fen minus the current score, at the given
    /// position, and the total is then stored.
    /// </summary>
    void DaoZeiJiafen(int fen, Vector3 t)
    {
        int curF = fen - GetFenshu();
        StartCoroutine(DisplayJiaFen(t, curF.ToString()));
        SetFenshu(fen);
    }

    /// <summary>
    /// Same as DaoZeiJiafen, but the popup is raised to XiaKuang + 200, whatever the y of t.
    /// </summary>
    void Jiafen(int fen,Vector3 t)
    {
        Vector3 to = new Vector3(t.x,XiaKuang.transform.position.y + 200, t.z);
        int curF = fen - GetFenshu();
        StartCoroutine(DisplayJiaFen(to, curF.ToString()));
        SetFenshu(fen);
    }

    public void WanJiaDie(Vector3 pos)
    {
        PlayYinXiaoLuoShui();
        // The splash sound plays before this check, so it is heard even after the score screen is
        // up; only the visual effect is suppressed.
        if (ScoreInterface.gameObject.activeSelf)
        {
            return;
        }
       
        


        StartCoroutine(DisplayTeXiaoWanJiaDie(new Vector3(pos.x,XiaKuang.transform.position.y + 140,pos.z)));
    }

    public void DaoZeiDie(Vector3 pos)
    {
        if (ScoreInterface.gameObject.activeSelf)
        {
            return;
        }

        StartCoroutine(DisplayDaozeiDie(new Vector3(pos.x, XiaKuang.transform.position.y + 140, pos.z)));
    }

    /// <summary>
    /// TeXiaoShuiHua is one shared object. Overlapping calls move it to the latest position, and
    /// the first coroutine to finish hides it.
    /// </summary>
    private IEnumerator DisplayDaozeiDie(Vector3 pos)
    {
        TeXiaoShuiHua.transform.position = pos;
        TeXiaoShuiHua.SetActive(true);

        yield return new WaitForSeconds(1);

        TeXiaoShuiHua.SetActive(false);
    }

    private IEnumerator DisplayTeXiaoWanJiaDie(Vector3 pos)
    {

        // The ghost effect sits 50 above the splash, and both are hidden after one second.
        TeXiaoGuiHun.transform.position = new Vector3(pos.x, pos.y + 50, pos.z);
        TeXiaoShuiHua.transform.position = pos;
        TeXiaoShuiHua.SetActive(true);
        TeXiaoGuiHun.SetActive(true);

        yield return new WaitForSeconds(1);

        TeXiaoGuiHun.SetActive(false);
        TeXiaoShuiHua.SetActive(false);
    }

    IEnumerator DisplayJiaFen(Vector3 position, string fenshu)
    {
        // The template must hold child(0).child(0) with a MeiShuTextManager whose children are one
        // Image per digit, and child(0).child(1) with an Image. All of them turn red, and the copy
        // is destroyed after one second.
        GameObject go = GameObject.Instantiate(manager.inst.JiaFenMoBan.gameObject,
            manager.inst.tishiZu);
        
        go.transform.position = position;  
        MeiShuTextManager meiShuText = go.transform.GetChild(0).GetChild(0).GetComponent<MeiShuTextManager>();
      
        meiShuText.SetZi(fenshu);
        Color TiaoSe = Color.red;
        go.transform.GetChild(0).GetChild(1).GetComponent<Image>().color = TiaoSe;
        var shuziCount = go.transform.GetChild(0).GetChild(0).childCount;
        for (int i = 0; i < shuziCount; i++)
        {
            go.transform.GetChild(0).GetChild(0).GetChild(i).GetComponent<Image>().color = TiaoSe;   
        }

        yield return new WaitForSeconds(1);
        Destroy(go);
    }

    int GetFenshu()
    {
        // The score exists only as FenshuText's text, so Convert.ToInt32 throws a FormatException
        // if that text is not a number.
        return Convert.ToInt32(manager.inst.FenshuText.text);
    }

    void SetFenshu(int fenshu)
    {
        manager.inst.FenshuText.SetZi(fenshu.ToString());
    }

}
