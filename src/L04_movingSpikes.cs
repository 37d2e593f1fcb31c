/*
 * Copies animSpeed onto the Animator's playback speed every frame, so Inspector changes take
 * effect while playing.
 */
using UnityEngine;

public class L04_movingSpikes : MonoBehaviour {

	# region PUBLIC_VARIABLES
		public float animSpeed;
	# endregion
	
	# region PRIVATE_VARIABLES
 		private Animator anim;
 	# endregion
	
	void Start () 
	{
		anim = GetComponent<Animator>();

	}
	
	void Update () 
	{
		anim.speed = animSpeed;
	}
}
