using UnityEngine;
using System.Collections;

// 盗贼信息：敌人自己的数据，以及它自己选的飞行方向
public class DaozeiXinxi : MonoBehaviour {

	public int leixing;//气球数，也决定得分
	public bool IsAddForce = true;//还在飞，被打下后为false
	public bool pause = false;//游戏结束时停下
	public bool firstchuli = true;//落水或出界只计分一次
	public Vector2 vFangxiang;//飞行方向，manager每个物理帧按它推

	void OnEnable () {
		StartCoroutine (HuanFangxiang ());
	}

	//随机选方向：向左或向右，向上或向下，过一会儿再选
	IEnumerator HuanFangxiang () {
		while (true) {
			vFangxiang = new Vector2 (Random.value > 0.5f ? 1 : -1, Random.Range (-0.2f, 0.2f));
			yield return new WaitForSeconds (Random.Range (2f, 4f));
		}
	}
}
