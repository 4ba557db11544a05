using UnityEngine;

// 代替场景里鸟的飞行动画：鸟出现的8秒里朝它面向的方向飞过屏幕
public class NiaoFeiXing : MonoBehaviour
{
	public float sudu = 175;

	void Update ()
	{
		float fangxiang = transform.localEulerAngles.y == 180 ? 1 : -1;
		transform.localPosition = transform.localPosition + new Vector3 (fangxiang * sudu * Time.deltaTime, 0, 0);
	}
}
