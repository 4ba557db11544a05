/*
 * Turns a joystick direction into a velocity stored in manager.v and turns manager.inst.me to face
 * the horizontal direction; ending the move sets the velocity to zero.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public Sprite zhengchang;
	public Sprite ku;

	public bool isAddForce=true;//是否添加阻力



	//开始移动
	public void JoyStickControlMove(Vector2 direction){


		float h = 0;



		if (direction.x > 0) {
			h=2;

			manager.inst.me.transform.localEulerAngles=new Vector3(0,180,0);
		}
		
		if (direction.x < 0) {
			h=-2;
			manager.inst.me.transform.localEulerAngles=new Vector3(0,0,0);
		}
		
		if (direction.x == 0) {
			h=0;
		}

		float v = 0;
		
		// y above 0.4 gives 3, any negative y gives -1, and y from 0 to 0.4 stays 0, so (0.5, 0.2)
		// yields (2, 0, 0).
		if (direction.y > 0.4) {
			v=3;
		}
		
		if (direction.y < 0) {
			v=-1;
		}
	
		if (direction.y == 0) {
			v=0;
		}
		
		Vector3 movement = new Vector3 (h, v, 0);

		manager.v = movement; //正常速度
	}

	//移动结束
	public void OnMoveEnd(){
	
		manager.v = Vector3.zero; //正常速度
	}
}
