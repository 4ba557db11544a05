/*
 * On enable, shows the normal sprite, clears ischi and starts a one-second timer. Colliding with
 * the object named wanjia sets ischi, swaps to the Chi sprite and hides the player's child images.
 * When the timer ends, a set ischi fails the level, and the parent is deactivated either way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Yumanager : MonoBehaviour
{
    public Sprite Chi;
    public Sprite Zhengchang;
    public Image image;
    public static bool ischi;

    private void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.name == "wanjia")
        {
            image.sprite = Chi;
            ischi = true;
            foreach (Transform tran in manager.inst.me.transform)
            {
                Image imageBj = tran.GetComponent<Image>();
                if (imageBj)
                {
                    Color color = imageBj.color;
                    color.a = 0;
                    imageBj.color = color;
                }
            }

        }
    }

    private void OnEnable()
    {
        StartCoroutine(wait());
        image.sprite = Zhengchang;
        ischi = false;
    }

    IEnumerator wait()
    {
        // The position is captured before the wait, so WanJiaDie uses where the player was when
        // this object was enabled.
        Vector3 pos = manager.inst.me.transform.position;
        yield return new WaitForSeconds(1f);
        if (ischi)
        {
            manager.inst.OnFail();
            manager.inst.WanJiaDie(pos);
        }

        this.gameObject.transform.parent.gameObject.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
     

    }

    // Update is called once per frame
    void Update()
    {

    }
}
