/*
 * Handles the player's contacts in a 2D level. Landing more than 50 units above an object named
 * with "Daozei" lowers the count shown in that object's child-0 Text and hides one numbered child.
 * Being landed on by one, or touching "niao", does the same to the player. A side contact pushes
 * the two apart instead. Each hit on another object adds 10 points and restarts a five-second
 * combo window through the static curLianJi. When every child of DaozeiFenzu has IsAddForce false,
 * the level ends and the score, life and level are handed to NextlevelInterface.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pengzhuang : MonoBehaviour
{
    /// <summary>
    /// Set to realtimeSinceStartup when the combo display starts. FixedUpdate measures its fade
    /// from this value.
    /// </summary>
    private float lasttime;
    /// <summary>
    /// True for 0.1 s after touching "shang", set and cleared by addForce. While it is true,
    /// FixedUpdate keeps pushing the body down.
    /// </summary>
    private bool addforce;

    private bool IsLianjiIng = false;

    private void Start()
    {
        
    }

    private void Update()
    {

    }

    private void FixedUpdate()
    {
        if (addforce)
        {
            // The 11000 downward force is applied on every physics step while the flag is set.
            // This comes on top of the single push given in OnCollisionEnter2D.
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, -1, 0) * 11000, ForceMode2D.Force);
        }
        if (IsLianjiIng)
        {

            // Alpha falls linearly from 1 to 0 over five seconds. For example, 2.5 s after
            // lasttime, t = 1 - 2.5/5 = 0.5. caidaole clears IsLianjiIng after its five-second
            // wait, which ends the fade.
            float dt = Time.realtimeSinceStartup - lasttime;
            float t = dt / 5;
            t = 1 - t;
            // Only direct children that carry an Image are faded. Other children are skipped.
            foreach (Transform ta in manager.inst.LianJiGameObject.transform)
            {
                Image im = ta.GetComponent<Image>();
                if (im)
                {
                    Color c = im.color;
                    c.a = t;
                    im.color = c;
                }
            }
            foreach (Transform ta in manager.inst.LianjiMeiShuZi.transform)
            {
                Image im = ta.GetComponent<Image>();
                if (im)
                {
                    Color c = im.color;
                    c.a = t;
                    im.color = c;
                }
            }
        }
    }

    IEnumerator addForce()
    {
        addforce = true;
        yield return new WaitForSeconds(0.1f);
        addforce = false;
    }

    /// <summary>
    /// Static, so every instance shares it. It counts hits on other objects until a caidaole run
    /// finishes its wait uninterrupted, or LianJiWait runs.
    /// </summary>
    static public int curLianJi = 0;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "paopao")
        {
            // Touching "paopao" shows "10" at its position, adds 10 to the score and destroys it.
            StartCoroutine(DisplayJiaFen(collision.gameObject.transform.position, "10"));
            int fenshu = GetFenshu();
            fenshu += 10;
            SetFenshu(fenshu);
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name == "niao")
        {
            // "niao" costs the player the same as being landed on. Restarting NiaoYanChi by name
            // restarts its one-second window.
            WanJiaBeicai(collision.gameObject);
            StopCoroutine("NiaoYanChi");
            StartCoroutine("NiaoYanChi");
        }
    }
    IEnumerator NiaoYanChi()
    {
        // The collider stays off for one second, so the same contact cannot cost the player again
        // straight away.
        manager.inst.NiaoCollider.enabled = false;
        yield return new WaitForSeconds(1);
        manager.inst.NiaoCollider.enabled = true;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "shang")
        {
            int speed = 11000;
            StartCoroutine(addForce());
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, -1, 0) * speed, ForceMode2D.Force);
        }
        if (collision.gameObject.name == "xia")
        {
            // firstDiao stops WanJiaDie and OnFail from running more than once.
            if (manager.firstDiao)
            {
                manager.firstDiao = false;
                gameObject.GetComponent<Player>().isAddForce = false;
                manager.inst.WanJiaDie(transform.position);
                manager.inst.OnFail();
            }
        }

        if (collision.gameObject.name.Contains("qiang"))
        {
            // Only landing on top of a "qiang" stops the player and records it as curQiang.
            // Contact from below does nothing here.
            if (gameObject.transform.position.y > collision.gameObject.transform.position.y)
            {
                manager.inst.me.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                manager.inst.curQiang = collision.gameObject;
            }
        }

        if (collision.gameObject.name.Contains("Daozei"))
        {
            if (gameObject.transform.position.y > collision.gameObject.transform.position.y)
            {
                // A vertical gap over 50 counts as landing on top. For example, player y 300 and
                // enemy y 240 give a gap of 60. A smaller gap is treated as a side bump.
                if (gameObject.transform.position.y - collision.gameObject.transform.position.y > 50)
                {
                    int i = int.Parse(collision.gameObject.transform.GetChild(0).GetComponent<Text>().text);
                    // With more than one left, a single one is removed. At one, KillDaozei takes
                    // the last and also disables the enemy.
                    if (i > 1)
                    {
                        jian_shao_qi_qiu(collision.gameObject, gameObject, i);
                    }
                    else
                    {
                        KillDaozei(collision.gameObject, gameObject);
                    }
                }
                else
                {
                    zou_you_peng_zhuang(gameObject, collision.gameObject);
                }
            }
            else
            {
                //玩家要被撞
                if (collision.gameObject.transform.position.y - gameObject.transform.position.y > 50)
                {
                    WanJiaBeicai(collision.gameObject);

                }
                else
                {
                    zou_you_peng_zhuang(gameObject, collision.gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Does nothing while manager.IsWanJiaWuDi is set. Otherwise it removes one from the player's
    /// count. On the last one it also zeroes velocity, freezes X, turns off every CapsuleCollider2D
    /// and sets gravityScale 20, so the player drops. It then swaps the child-4 DongHua sprites to
    /// Player.ku.
    /// </summary>
    private void WanJiaBeicai(GameObject collision)
    {
        if (manager.IsWanJiaWuDi) return;
        //敌人踢玩家
        int i = int.Parse(gameObject.transform.GetChild(0).GetComponent<Text>().text);
        if (i > 1)
        {
            // The loser here is this object, so jian_shao_qi_qiu adds no points or combo.
            jian_shao_qi_qiu(gameObject, collision, i);
        }
        else
        {
            jian_shao_qi_qiu(gameObject, collision, i);
            gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX;
            gameObject.GetComponent<Player>().isAddForce = false;
            CapsuleCollider2D[] col = gameObject.GetComponents<CapsuleCollider2D>();
            foreach (CapsuleCollider2D co in col)
            {
                co.enabled = false;
            }
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 20;
            DongHua dh = gameObject.transform.GetChild(4).GetComponent<DongHua>();
            dh.sp1 = gameObject.GetComponent<Player>().ku;
            dh.sp2 = gameObject.GetComponent<Player>().ku;
        }
    }

    /// <summary>
    /// Both velocities are zeroed first, so the 10000 sideways pushes decide the result. The object
    /// with the larger x goes right, the other goes left.
    /// </summary>
    private void zou_you_peng_zhuang(GameObject go1, GameObject go2)
    {
        //左右碰撞
        go1.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        go2.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        if (go1.transform.position.x > go2.transform.position.x)
        {
            go2.GetComponent<Rigidbody2D>().AddForce(Vector3.left * 10000, ForceMode2D.Force);
            go1.GetComponent<Rigidbody2D>().AddForce(Vector3.right * 10000, ForceMode2D.Force);
        }
        else
        {
            go1.GetComponent<Rigidbody2D>().AddForce(Vector3.left * 10000, ForceMode2D.Force);
            go2.GetComponent<Rigidbody2D>().AddForce(Vector3.right * 10000, ForceMode2D.Force);
        }
    }

    private void caidao()
    {
        // Stopping before starting means an unfinished caidaole never reaches its reset. curLianJi
        // therefore keeps growing while hits land less than five seconds apart.
        StopCoroutine("caidaole");
        StartCoroutine("caidaole");
    }

    /// <summary>
    /// The type comes from DaozeiXinxi, or 3 when there is none, as on the player. i becomes the
    /// new count, and show picks which child 1 to 3 to hide. For type 3, 3→2 hides child 1, 2→1
    /// hides child 2, and 1→0 hides child 3. Any combination not listed leaves show at 1.
    /// </summary>
    private void jian_shao_qi_qiu(GameObject loser, GameObject winner, int i)
    {
        int leixing;
        DaozeiXinxi dxinxi = loser.GetComponent<DaozeiXinxi>();
        if (dxinxi)
        {
            leixing = dxinxi.leixing;
        }
        else
        {
            leixing = 3;
        }
        i--;
        int show = 1;
        switch (leixing)
        {
            case 3:
                switch (i)
                {
                    case 2:
                        show = 1;
                        break;
                    case 1:
                        show = 2;
                        break;
                    case 0:
                        show = 3;
                        break;
                }
                break;
            case 2:
                switch (i)
                {
                    case 1:
                        show = 1;
                        break;
                    case 0:
                        show = 2;
                        break;
                }
                break;
            case 1:
                show = 1;
                break;
        }

        loser.transform.GetChild(0).GetComponent<Text>().text = i.ToString();
        loser.transform.GetChild(show).gameObject.SetActive(false);
        manager.inst.PlayYinXiaoBaoZha();
        StartCoroutine(QiQiuBaoZha(loser.transform.GetChild(show)));
        // Points and the combo apply only when the loser is another object, not this one.
        if (loser != gameObject)
        {
            StartCoroutine(DisplayJiaFen(loser.transform.GetChild(show).position, "10"));
            int fenshu = GetFenshu();
            fenshu += 10;
            SetFenshu(fenshu);
            caidao();
        }



        // Without a Rigidbody2D on the winner, the count and visuals still change but no knockback
        // is applied.
        if (!winner.GetComponent<Rigidbody2D>())
        {
            return;
        }
        // Zeroing both velocities before the impulses makes the knockback the same size each time.
        // The winner is pushed up and the loser down, then they are pushed apart horizontally by
        // their x order.
        winner.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        loser.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        winner.GetComponent<Rigidbody2D>().AddForce(Vector3.up * 10000, ForceMode2D.Force);
        loser.GetComponent<Rigidbody2D>().AddForce(Vector3.down * 10000, ForceMode2D.Force);
        if (winner.transform.position.x > loser.transform.position.x)
        {
            winner.GetComponent<Rigidbody2D>().AddForce(Vector3.right * 10000, ForceMode2D.Force);
            loser.GetComponent<Rigidbody2D>().AddForce(Vector3.left * 10000, ForceMode2D.Force);
        }
        else
        {
            loser.GetComponent<Rigidbody2D>().AddForce(Vector3.right * 10000, ForceMode2D.Force);
            winner.GetComponent<Rigidbody2D>().AddForce(Vector3.left * 10000, ForceMode2D.Force);
        }
    }

    /// <summary>
    /// A bonus applies from the second hit in a window and equals curLianJi*10. For example, the
    /// third quick hit adds 30 on top of the 10 from jian_shao_qi_qiu. The bonus is shown 40 units
    /// left of LianjiPos.
    /// </summary>
    IEnumerator caidaole()
    {
        
        curLianJi++;
        
        if (curLianJi >= 2)
        {
            
            int jiajia = curLianJi * 10;
            Vector3 v3 = new Vector3(manager.inst.LianjiPos.position.x - 40, manager.inst.LianjiPos.position.y, manager.inst.LianjiPos.position.z);
            StartCoroutine(DisplayJiaFen(v3, jiajia.ToString()));

            int fenshu = GetFenshu();
            fenshu += jiajia;

            SetFenshu(fenshu);

            manager.inst.LianJiGameObject.SetActive(true);
            IsLianjiIng = true;
            // Resetting lasttime makes the fade start again from full alpha on each qualifying
            // hit.
            lasttime = Time.realtimeSinceStartup;

            manager.inst.LianjiMeiShuZi.SetZi(curLianJi.ToString());

        }
        // This line is reached again only if caidao does not restart the coroutine within five
        // seconds. When it is reached, the display is hidden and the count resets.
        yield return new WaitForSeconds(5);


        IsLianjiIng = false;
        manager.inst.LianJiGameObject.SetActive(false);
        curLianJi = 0;
    }

    /// <summary>
    /// Expects the template to hold digit Images under child 0/0, which carries MeiShuTextManager,
    /// and an Image at child 0/1. All of these are tinted red, and the clone is destroyed after one
    /// second.
    /// </summary>
    IEnumerator DisplayJiaFen(Vector3 position, string fenshu)
    {
        GameObject go = Instantiate(manager.inst.JiaFenMoBan.gameObject, manager.inst.tishiZu);
        go.transform.position = position;
        var meiShuText = go.transform.GetChild(0).GetChild(0).GetComponent<MeiShuTextManager>();
        meiShuText.SetZi(fenshu);
        Color TiaoSe = Color.red;
        go.transform.GetChild(0).GetChild(1).GetComponent<Image>().color = TiaoSe;
        int shuziCount = go.transform.GetChild(0).GetChild(0).childCount;
        for (int i = 0; i < shuziCount; i++)
        {
            go.transform.GetChild(0).GetChild(0).GetChild(i).GetComponent<Image>().color = TiaoSe;
        }
        yield return new WaitForSeconds(1);
        Destroy(go);
    }

    IEnumerator QiQiuBaoZha(Transform t)
    {
        // A burst effect is cloned at the hidden child's position and removed after 0.4 s.
        GameObject go = Instantiate(manager.inst.qiqiuBaoZha.gameObject, manager.inst.tishiZu);
        go.transform.position = t.position;
        yield return new WaitForSeconds(0.4f);
        Destroy(go);
    }

    /// <summary>
    /// A shorter 0.5 s reset of the combo display, used when the level ends.
    /// </summary>
    IEnumerator LianJiWait()
    {
        
        yield return new WaitForSeconds(0.5f);
        
        manager.inst.LianJiGameObject.SetActive(false);
        curLianJi = 0;
    }

    private void KillDaozei(GameObject loser, GameObject winner)
    {
        int qiqiuShu = int.Parse(loser.transform.GetChild(0).GetComponent<Text>().text);
        // The full count is passed, so jian_shao_qi_qiu takes it down to 0 and hides the last
        // child.
        jian_shao_qi_qiu(loser, winner, qiqiuShu);

        loser.GetComponent<DaozeiXinxi>().IsAddForce = false;
        loser.GetComponent<BoxCollider2D>().enabled = false;
        loser.GetComponent<Rigidbody2D>().gravityScale = 20;
        loser.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        // The DongHua on the last child gets its sp3/sp4 sprites as the falling look.
        int zuihoudonghua = loser.transform.childCount - 1;
        DongHua dh = loser.transform.GetChild(zuihoudonghua).GetComponent<DongHua>();
        dh.sp1 = dh.sp3;
        dh.sp2 = dh.sp4;

        int allDaozei = 0;
        int count = manager.inst.DaozeiFenzu.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            // Each child of DaozeiFenzu must carry DaozeiXinxi. Those with IsAddForce false count
            // as defeated.
            bool IsAdd = manager.inst.DaozeiFenzu.transform.GetChild(i).GetComponent<DaozeiXinxi>().IsAddForce;
            if (IsAdd == false)
            {
                allDaozei++;
            }
        }

        // The level ends only when every enemy in the group is defeated. An empty group also
        // satisfies the check.
        if (count == allDaozei)
        {
            manager.inst.StopPlayer();
            CapsuleCollider2D[] col = gameObject.GetComponents<CapsuleCollider2D>();
            foreach (CapsuleCollider2D co in col)
            {
                co.enabled = false;
            }
            manager.inst.NextLevelAnimationZheDang.gameObject.SetActive(true);
            // The player's remaining count, read from its child-0 Text, becomes the life carried
            // to the next level.
            int curlife = Convert.ToInt32(manager.inst.me.transform.GetChild(0).GetComponent<Text>().text);
            LevelManager.CurLevel += 1;

           
            StartCoroutine(LianJiWait());

            manager.NLICurLevel = LevelManager.CurLevel;
            int score = 0;
            // The last enemy's type picks the LevelManager bonus. Any type outside 1–3 adds 0.
            switch (loser.GetComponent<DaozeiXinxi>().leixing)
            {
                case 1:
                    score = LevelManager.DaozeiDefen1;
                    break;
                case 2:
                    score = LevelManager.DaozeiDefen2;
                    break;
                case 3:
                    score = LevelManager.DaozeiDefen3;
                    break;
            }
            score += GetFenshu();
     

            // These static fields carry the results to NextlevelInterface.display.
            manager.NLIFenShu = score;
            manager.NLILife = curlife;
            
            manager.inst.stopTimeLimit();
            NextlevelInterface.inst.display();
        }
    }

    private int GetFenshu()
    {
        // The score exists only as the displayed text, and Convert.ToInt32 throws on text that is
        // not a whole number.
        return Convert.ToInt32(manager.inst.FenshuText.text);
    }

    private void SetFenshu(int fenshu)
    {

        manager.inst.FenshuText.SetZi(fenshu.ToString());
    }
}
