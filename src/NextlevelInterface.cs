/*
 * Shows the next-level panel: after 0.5 s it writes manager.NLICurLevel into the panel's third
 * child as digit images, places the panel 500 units up and slides it to the centre over 1 s with
 * iTween. When the slide ends it waits 1.5 s, destroys the PaoPaoZu children, hides the panel and
 * its cover, and restarts with the stored level, score and lives.
 */
using UnityEngine;
using System.Collections;

public class NextlevelInterface : MonoBehaviour {

	public static NextlevelInterface inst;


	public GameObject NextLevel;//下关结算面板
									
									
	void Start () {

		inst = this;

	}
	
	public void display() {

		StartCoroutine(waitSongTime());
	}


	IEnumerator waitSongTime() {
		yield return new WaitForSeconds(0.5f);

		NextLevel.transform.GetChild (2).GetComponent<MeiShuTextManager> ().SetZi (manager.NLICurLevel.ToString ());

		NextLevel.transform.localPosition = new Vector3 (0, 500, 0);

		NextLevel.SetActive (true);


		// oncompletetarget sends OnNextLevelComplete to this object rather than to the moved
		// panel.
		iTween.MoveTo (NextLevel, iTween.Hash ("position", new Vector3 (0, 0, 0), "islocal", true, "time", 1, "oncomplete", "OnNextLevelComplete", "oncompletetarget", this.gameObject));

	}

	void OnNextLevelComplete()
	{
		StartCoroutine(Guanbi ());
	}

	
	IEnumerator Guanbi()  {

		yield return new WaitForSeconds(1.5f);

		destroy_ (manager.inst.PaoPaoZu.transform);
		NextLevel.SetActive (false);
		manager.inst.NextLevelAnimationZheDang.gameObject.SetActive(false);
		manager.inst.InitGame (manager.NLICurLevel,manager.NLIFenShu,manager.NLILife);
		
		
	}

	void destroy_(Transform t)
	{
		for(int i = t.childCount-1;i >=  0; i --   ){
			
			Destroy (t.GetChild(i).gameObject);
			
		}
		
		
	}
	
	
	IEnumerator DengDai()  {
		
		yield return new WaitForSeconds(1.5f);
		
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
