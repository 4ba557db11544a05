/*
 * Plays a four-panel comic: panel 1 shows at start, and a coroutine restarted on each enable or
 * click advances one panel per second, adding panels without hiding earlier ones. With panel 4
 * shown, the next click hides the comic, starts game level 1 with score 0 and 3 lives, and plays
 * the guide.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ManHuamanager : MonoBehaviour {

	public GameObject manhua1;
	public GameObject manhua2;
	public GameObject manhua3;
	public GameObject manhua4;

	int curmanhua;

	void Start () {

		manhua1.SetActive (true);
		manhua2.SetActive (false);
		manhua3.SetActive (false);
		manhua4.SetActive (false);
		
		curmanhua = 1;
	}

	void OnEnable()
	{
		StopCoroutine ("nextManhua");
		StartCoroutine ("nextManhua");
	}

	//1秒钟之后播放下一帧图片
	IEnumerator nextManhua()
	{
		while (true) {
			yield return new WaitForSeconds (1f);
			if (curmanhua != 4)
				OnCLiCK ();
			else
				break;
		}

		manager.inst.shou.SetActive (true);
	}
	
	public void OnCLiCK()
	{
		switch (curmanhua) {
		case 1:
			manhua2.SetActive(true);
			curmanhua = 2;	
			break;
		case 2:
			manhua3.SetActive(true);
			curmanhua = 3;	
			break;
		case 3:
			manager.inst.shou.SetActive (true);
			manhua4.SetActive(true);
			curmanhua = 4;
			break;
		case 4:
			gameObject.SetActive(false);
			manager.inst.InitGame(1,0,3);

			manager.inst.yindao.BoFangYinDao();
			break;
		}

		// Restarting the timer after a click makes the next automatic advance wait a full second
		// from that click.
		if (curmanhua != 4) {
			StopCoroutine ("nextManhua");
			StartCoroutine ("nextManhua");
		}
	}

	
		// Update is called once per frame
	void Update () {
	
	}
}
