using UnityEngine;

public class TexiaoXuanZhuan : MonoBehaviour
{

    public float speed;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // speed is in degrees per second around z, independent of frame rate. A speed of 90 gives
        // a quarter turn each second.
        transform.Rotate(new Vector3(0, 0, speed) * Time.deltaTime);  
	}
}
