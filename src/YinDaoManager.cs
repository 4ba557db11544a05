/*
 * Runs a four-page tutorial overlay. BoFangYinDao shows the first page only when the PlayerPrefs
 * key "yindao" is absent, then pauses time, sets YinDaoIng and moves manager's objects into place.
 * Each Onclick advances the image, picking English or Chinese sprites from
 * VersionManager.isEnglish. The click after page four saves the key, hides the overlay, restores
 * time and starts manager's time limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class YinDaoManager : MonoBehaviour

{


    public GameObject yindaoGameobject;
    public Sprite Engyindao1;
    public Sprite Engyindao2;
    public Sprite Engyindao3;
    public Sprite Engyindao4;
    public Sprite Zhyindao1;
    public Sprite Zhyindao2;
    public Sprite Zhyindao3;
    public Sprite Zhyindao4;


    /// <summary>
    /// Static flag, true while the tutorial is showing, readable by other scripts.
    /// </summary>
    public static bool YinDaoIng = false;

    /// <summary>
    /// Page currently shown, 1 to 4; Onclick reads it to choose the next step.
    /// </summary>
    private int curYindao = 1;

    private void Start()
    {
        // Hidden until BoFangYinDao decides whether the tutorial is needed.
        yindaoGameobject.SetActive(false);
    }


    public void BoFangYinDao()
    {
        if (!PlayerPrefs.HasKey("yindao"))
        {
            yindaoGameobject.SetActive(true);
            if (VersionManager.isEnglish)
            {
                yindaoGameobject.GetComponent<Image>().sprite = Engyindao1;
            }
            else
            {
                yindaoGameobject.GetComponent<Image>().sprite = Zhyindao1;
            }
            // Resets the page so a replay starts from page one.
            curYindao = 1;
            YinDaoIng = true;
            manager.inst.me.transform.localPosition = new Vector3(0, 160, 0);
            manager.inst.cavans.transform.GetChild(0).localPosition = new Vector3(950, -165, 0);
            manager.lastset = true;
            // A time scale of zero stops time-scaled updates until the last Onclick restores it to
            // 1.
            Time.timeScale = 0;
        }
    }

    public void Onclick()
    {
        switch (curYindao)
        {
            case 1:
                if (VersionManager.isEnglish)
                {
                    yindaoGameobject.GetComponent<Image>().sprite = Engyindao2;
                }
                else
                {
                    yindaoGameobject.GetComponent<Image>().sprite = Zhyindao2;
                }

                curYindao = 2;

                break;
            case 2:
                if (VersionManager.isEnglish)
                {
                    yindaoGameobject.GetComponent<Image>().sprite = Engyindao3;
                }
                else
                {
                    yindaoGameobject.GetComponent<Image>().sprite = Zhyindao3;
                }

                curYindao = 3;

                break; 
            case 3:
                if (VersionManager.isEnglish)
                {
                    yindaoGameobject.GetComponent<Image>().sprite = Engyindao4;
                }
                else
                {
                    yindaoGameobject.GetComponent<Image>().sprite = Zhyindao4;
                }

                curYindao = 4;
                break;
            // The fourth click ends the tutorial; any stored value is enough, since BoFangYinDao
            // only checks HasKey.
            case 4:
                PlayerPrefs.SetInt("yindao", 0);                               //新手引导

                yindaoGameobject.SetActive(false);

                manager.inst.shou.SetActive(false);
                Time.timeScale = 1;
                YinDaoIng = false;

                manager.inst.StartTimeLimt();
                break;
        }

      
    }

  

    // Update is called once per frame
    void Update()
    {

    }
}
