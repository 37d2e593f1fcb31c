/*
 * OpenDoor fires the Animator "open" trigger, then two seconds later opens miniPuzzle.
 */
using UnityEngine;

public class L06_CeilingDoor : MonoBehaviour 
{

	public Door2Controller miniPuzzle;

	Animator anim;

	void Awake () 
	{
		anim = GetComponent<Animator>();
		
	}
	

	public void OpenDoor()
	{
		anim.SetTrigger("open");
		Invoke("MovePuzzleDown", 2);

	}

	void MovePuzzleDown()
	{
		miniPuzzle.OpenDoor() ;

	}

}
