/*
 * Logs every joystick button from 0 to 19 that went down this frame, one print per button, to show
 * how a gamepad's buttons are numbered.
 */
using UnityEngine;

public class TEST_gamepadInput : MonoBehaviour {

	void Update () {
		
		// GetKeyDown is true only on the frame the button goes down, so holding a button prints
		// once. The JoystickButtonN codes read that button on any connected joystick.
		if(Input.GetKeyDown(KeyCode.JoystickButton0) 	){
			print("button  00");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton1) 	){
			print("button  01");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton2) 	){
			print("button  02");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton3) 	){
			print("button  03");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton4) 	){
			print("button  04");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton5) 	){
			print("button  05");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton6) 	){
			print("button  06");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton7) 	){
			print("button  07");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton8) 	){
			print("button  08");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton9) 	){
			print("button  09");
		}
	
		// Each check is independent, so pressing several buttons in one frame prints one line per
		// button, in ascending order.
		if(Input.GetKeyDown(KeyCode.JoystickButton10) 	){
			print("button  10");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton11) 	){
			print("button  11");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton12) 	){
			print("button  12");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton13) 	){
			print("button  13");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton14) 	){
			print("button  14");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton15) 	){
			print("button  15");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton16) 	){
			print("button  16");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton17) 	){
			print("button  17");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton18) 	){
			print("button  18");
		}
		if(Input.GetKeyDown(KeyCode.JoystickButton19) 	){
			print("button  19");
		}

	}
}
