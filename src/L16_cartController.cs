/*
 * Controls a mine cart that Toby can ride. StepIntoTheCart parents Toby to the cart, freezes his
 * controller and physics, and points the camera at the cart. While isPlayerInCart, Update reads
 * input to set isBreaking and to step out with Jump once nearly stopped. FixedUpdate applies
 * braking through wheel angular drag, sparks and the brake sound. StepOutOfTheCart undoes the ride
 * setup at stepOutPosition.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Rewired;

public class L16_cartController : MonoBehaviour {

	public GameObject nonControllToby;
	public Camera2DFollow mainCamera;
	public Transform stepOutPosition;
	public Rigidbody2D wheel1;
	public Rigidbody2D wheel2;
    public ParticleEmitter sparks1;
    public ParticleEmitter sparks2;
    public float brakeForce;
	public bool isBreakingAllowed;
	public MainAudioPlayer _mainAudioPlayer;
	private ControllType _GM;
	private bool isBreaking;
	/// <summary>
	/// Signed x velocity, sampled in FixedUpdate only while riding. Leftward values are negative,
	/// so they pass the &lt; 0.03 and &lt; 0.05 step-out checks.
	/// </summary>
	private float cartVelocity;
	public bool isPlayerInCart;
	public L16_brakeSoundPlayer _brakeSoundPlayer;
    public GameObject toby;
    private Transform tobySkeleton;
    private PlayerControllerTouchLayer tobyController;
    private Animator tobyAnim;
    private Rigidbody2D tobyRigidbody;

    public int playerId = 0;
    private Player player;

    void Awake () {
        // Get the Rewired Player object for this player.
        player = ReInput.players.GetPlayer(playerId);

        _GM = GameObject.Find("_GM").GetComponent<ControllType>();
		sparks1.emit = false;
		sparks2.emit = false;
        tobySkeleton = toby.transform.Find("skeleton").transform;
        tobyController = toby.GetComponent<PlayerControllerTouchLayer>();
        tobyAnim = tobySkeleton.GetComponent<Animator>();
        tobyRigidbody = toby.GetComponent<Rigidbody2D>();
    }

	void Update () {
		if (isPlayerInCart) {
			// Under touch control Update leaves isBreaking alone, so only Breaking can change it.
			if (!_GM.TouchControllEnabled) {
                if (player.GetAxisRaw("Move Horizontal") < -0.5f)
                {
                    // Left on the axis brakes only inside an L16_IsBreakingAllowed zone; any other
                    // input clears isBreaking.
                    if (isBreakingAllowed)
                    {
                        isBreaking = true;
                    }
                    else
                    {
                        isBreaking = false;
                    }
				} else {
					isBreaking = false;
				}
			}
			if (_GM.TouchControllEnabled) {
				if (player.GetButtonDown("Jump") )
                {
					// Jump steps out only below 0.03, and StepOutOfTheCart re-checks against 0.05.
					// Rewired's Jump and Unity's "JUMP" both count, in either control mode.
					if (cartVelocity < 0.03f) {
						StepOutOfTheCart ();
					}
				}
				if (Input.GetButtonDown ("JUMP")) {
					if (cartVelocity < 0.03f) {
						StepOutOfTheCart ();
					}
				}
			} else {
				if (player.GetButtonDown("Jump")) {
					if (cartVelocity < 0.03f) {
						StepOutOfTheCart ();
					}
				}
				if (Input.GetButtonDown ("JUMP")) {
					if (cartVelocity < 0.03f) {
						StepOutOfTheCart ();
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets isBreaking from outside. FixedUpdate still requires isBreakingAllowed.
	/// </summary>
	public void Breaking (bool breaking) {
		isBreaking = breaking;
	}

	void FixedUpdate () {
		if (isPlayerInCart) {
			cartVelocity = GetComponent<Rigidbody2D> ().velocity.x;

			// Above 0.5 the brake also shows sparks; at or below, drag and sound stay on but the
			// sparks stop. Example: braking at 0.3 drags the wheels with no sparks.
			if (isBreakingAllowed && isBreaking && cartVelocity > 0.5f) {
				_brakeSoundPlayer.PlaySound ();
                wheel1.angularDrag = brakeForce;
				wheel2.angularDrag = brakeForce;
                sparks1.emit = true;
                sparks2.emit = true;
            } else if (isBreakingAllowed && isBreaking && cartVelocity <= 0.5f) {
				_brakeSoundPlayer.PlaySound ();
				wheel1.angularDrag = brakeForce;
				wheel2.angularDrag = brakeForce;
                sparks1.emit = false;
                sparks2.emit = false;
            } else {
				_brakeSoundPlayer.StopSound ();
                // Zero angular drag lets the wheels spin freely.
                wheel1.angularDrag = 0;
				wheel2.angularDrag = 0;
                sparks1.emit = false;
                sparks2.emit = false;
            }
        }
	}

	public void StepIntoTheCart() {
		print ("step IN");
		_mainAudioPlayer.PlaySound (6);
        isPlayerInCart = true;
		mainCamera.target = this.transform;
		mainCamera.damping = 0.2f;
        toby.transform.parent = this.transform;
        // Fixed seat offset in the cart's local space.
        toby.transform.localPosition = new Vector2(-0.96f, 0f);
        tobyController.enabled = false;
        // Kinematic, so the rigidbody is not simulated while Toby rides as a child of the cart.
        tobyRigidbody.isKinematic = true;
        tobyAnim.SetBool("isWalkAnimAllowed", false);
        tobyAnim.SetBool("Ground", true);
        tobyAnim.SetFloat("Speed", 0.0f);
        toby.transform.rotation = this.transform.rotation;
        // Flips Toby if needed so he faces right in the cart.
        if (tobyController.facingRight == false)
        {
            tobyController.Flip();
        }
    }

	public void StepOutOfTheCart() {
		if (isPlayerInCart && cartVelocity < 0.05f) {
			print ("step OUT");
            _mainAudioPlayer.PlaySound(7);
            isPlayerInCart = false;
			// The camera returns to Toby's "cameraTobyFollowObject" child with damping 1 instead
			// of the 0.2 used while riding.
			mainCamera.target = toby.transform.Find("cameraTobyFollowObject");
			mainCamera.damping = 1f;
            toby.transform.position = stepOutPosition.position;
            // Rotation is reset because riding copied the cart's tilt onto Toby.
            toby.transform.rotation = Quaternion.identity;
            toby.transform.parent = null;
            tobyController.enabled = true;
            tobyRigidbody.isKinematic = false;
        }
	}
}
