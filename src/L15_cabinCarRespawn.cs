/*
 * After a delay, replaces the cabin car with a fresh prefab instance, first detaching the player
 * from it.
 */
using UnityEngine;

public class L15_cabinCarRespawn : MonoBehaviour
{

    public Transform toby;
    public GameObject cabinCar;
    public GameObject cabinCarPrefab;
    public Transform origin;

    private GameObject actualCabinCar;

    private void Awake()
    {
        actualCabinCar = cabinCar;
    }

    public void RespawnCabin(float delay)
    {
        Invoke("InvokedRespawn", delay);
    }

    void InvokedRespawn()
    {
        toby.Find("skeleton").GetComponent<Animator>().SetBool("isPushing", false);
        // The player is unparented and stopped before the old car is destroyed, because destroying
        // a parent also destroys its children.
        toby.parent = null;
        toby.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        if (cabinCar != null)
            Destroy(cabinCar);

        Destroy(actualCabinCar);
        actualCabinCar = Instantiate(cabinCarPrefab, origin.localPosition, Quaternion.identity) as GameObject;
        actualCabinCar.transform.parent = transform;
        // Instantiate places the object in world coordinates, so the local position is set again
        // after parenting.
        actualCabinCar.transform.localPosition = origin.localPosition;
    }
}
