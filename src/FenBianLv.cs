/*
 * Sets a 1280 by 720 full-screen resolution once, when the component starts.
 */
using UnityEngine;

public class FenBianLv : MonoBehaviour

{

	void Start()

	{

		Screen.SetResolution(1280, 720, true);

	}



	void Update()

	{	

	}

}
