/*
 * Shows a digit string as a row of image children, one 50 by 50 sprite per character taken from
 * images by the digit's value, after destroying the previous children.
 */
using UnityEngine;
using UnityEngine.UI;

public class MeiShuTextManager : MonoBehaviour {

	public string text;
	public Sprite[] images;

	//设置显示的文字
	public void SetZi(string numText)
	{

		text = numText;
		destroy_ ();
		
		for (int i = 0, l = numText.Length; i < l; i++) {
			
			GameObject go = new GameObject ();
			go.name = i.ToString ();
			go.transform.SetParent (transform);		
			Image im = go.AddComponent<Image> ();
			
			string s = numText.Substring (i, 1);
			
			// int.Parse throws on any non-digit character, and images needs an entry for each
			// digit used, so "7" needs at least eight sprites.
			int num = int.Parse (s);
			
			im.sprite = images [num];
			
			im.rectTransform.sizeDelta = new Vector2 (50, 50);
			
			
			
			
		}
	}

	//销毁指定的对象
	void destroy_()
	{
		for(int i = transform.childCount - 1;i >=  0; i --   ){
			
			Destroy (transform.GetChild(i).gameObject);
			
		}
	}

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
