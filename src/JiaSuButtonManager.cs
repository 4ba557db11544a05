/*
 * Drives a boost button with an energy bar: pressing shrinks the button, tells manager to boost
 * and starts a coroutine that drains 5 energy every 0.1 s. Releasing, or draining below zero, ends
 * the boost and restores the button size, while FixedUpdate refills 0.25 per physics step when not
 * boosting and copies energy to the bar fill.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class JiaSuButtonManager : MonoBehaviour {

	public static JiaSuButtonManager inst;

	public Image Jindu;//能量条
	public float JiaSuNengLiang = 100;//最大能量

	//------------------------------------------------------

	bool IsJiaSuIng = false;//是否是加速状态

	void Start () {
		inst = this;
	}
	

	
	public void OnBtnIn()


	{
		// Only exactly zero blocks a press, and the drain clamps energy to 0, so an emptied bar
		// refuses presses until it refills.
		if (JiaSuNengLiang == 0)

			return;
		
		IsJiaSuIng = true;
		
		StartCoroutine("DelNengLiang");
		
		manager.inst.JiaSuButtonIn();

		suoxiao();
	}

	IEnumerator DelNengLiang()

	{
		
		while (true)

		{
			
			
			yield return new WaitForSeconds (0.1f);//每0.1秒减去能量
			
			JiaSuNengLiang -= 5;
			
			


			// From 100, energy reaches exactly 0 after 20 ticks without ending, and the 21st tick
			// drops it below zero, so a full bar boosts about 2.1 s.
			if (JiaSuNengLiang <0)

			{


				JiaSuNengLiang = 0;

				IsJiaSuIng = false;
				
				manager.inst.JiaSuButtonOut();

				fangda();
				
				break;

				
				
			}
			
		}
		
	}

	
	public void OnBtnOut()


	{
	
		StopCoroutine ("DelNengLiang");//停止协同
		
		IsJiaSuIng = false;
		
		manager.inst.JiaSuButtonOut();

		fangda();

	}

    public void fangda()

	{
		transform.localScale = new Vector3 (1,1,1);

	}

	public void suoxiao()

	{
		transform.localScale = new Vector3 (0.8f,0.8f,0.8f);
		
	}
	void FixedUpdate () {
		

		
		if (!IsJiaSuIng && JiaSuNengLiang < 100)//不处于加速状态，没加满
		{
			
			JiaSuNengLiang += 0.25f;//自动加能量
			
			Jindu.fillAmount = JiaSuNengLiang/100;
		}
		
		else if(IsJiaSuIng)//处于加速状态就



		{
			
			Jindu.fillAmount = JiaSuNengLiang/100;
			
		}
		
	}

}
