using UnityEngine;

using UnityEngine.UI;

public class ImageSwitch : MonoBehaviour {

	public Sprite EngSprite;
	public Sprite ZhSprite;

	// Use this for initialization
	void Start () {
		// Needs an Image on this object. The sprite is picked once, so a later language change is
		// not reflected.
		gameObject.GetComponent<Image>().sprite = VersionManager.isEnglish ? EngSprite : ZhSprite;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
