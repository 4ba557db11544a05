using UnityEngine;

using UnityEngine.UI;

public class PosSizeSwitch : MonoBehaviour {

	public Vector3 EngPos;
	public Vector2 EngSize;

	public Vector3 ZhPos;
	public Vector2 ZhSize;

	// Use this for initialization
	void Start () {
		// Needs a RectTransform. Position and size are set once, in the parent's local space.
		if( VersionManager.isEnglish ){
			transform.localPosition = EngPos;
			gameObject.GetComponent<RectTransform>().sizeDelta = EngSize;
		}else{
			transform.localPosition = ZhPos;
			gameObject.GetComponent<RectTransform>().sizeDelta = ZhSize;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
