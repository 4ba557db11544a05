using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// 两帧动画：在本物体的Image上轮流显示sp1和sp2；sp3到sp6存放别的帧，由脚本复制过来
public class DongHua : MonoBehaviour {

	public Sprite sp1;
	public Sprite sp2;
	public Sprite sp3;
	public Sprite sp4;
	public Sprite sp5;
	public Sprite sp6;
	public float jiange = 0.22f;//每帧显示的秒数

	void OnEnable () {
		StartCoroutine (BoFang ());
	}

	IEnumerator BoFang () {
		Image image = GetComponent<Image> ();
		while (true) {
			image.sprite = sp1;
			yield return new WaitForSeconds (jiange);
			image.sprite = sp2;
			yield return new WaitForSeconds (jiange);
		}
	}
}
