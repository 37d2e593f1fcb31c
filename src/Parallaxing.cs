/*
 * Each physics step shifts every background by the camera's movement since the last step times a
 * per-layer scale, then eases it toward that spot, which gives depth-based parallax.
 */
using UnityEngine;

public class Parallaxing : MonoBehaviour

{

     public Transform[] backgrounds;
     private float[] parallaxScales;
     public float smoothing = 1f;
     private Transform cam;
     private Vector3 previousCamPos;

     void Awake()
	{
          cam = Camera.main.transform;
     }

     void Start()
	{
          previousCamPos = cam.position;
          parallaxScales = new float[backgrounds.Length];
          for(int i=0; i<backgrounds.Length; i++)
          {
               // The scale is the negated Z. A layer at z = -2 gets 2 and moves opposite the
               // camera, while a layer at z = 5 gets -5 and moves with it.
               parallaxScales[i] = backgrounds[i].position.z*-1;
          }

     }

     void FixedUpdate()
     {
          for (int i = 0; i < backgrounds.Length; i++)
          {
               float parallax = (previousCamPos.x - cam.position.x) * parallaxScales[i];
               float backgroundTargetPosX = backgrounds[i].position.x + parallax;
               float parallaxY = (previousCamPos.y - cam.position.y) * parallaxScales[i];
               float backgroundTargetPosY = backgrounds[i].position.y + parallaxY;

               Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, backgroundTargetPosY, backgrounds[i].position.z);



               // Each step covers only the fraction smoothing × deltaTime of that step's offset;
               // for example, 1 × 0.02 gives 2%.
               backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetPos, smoothing* Time.deltaTime);
          }

         // Stored after the loop so every layer uses the same camera delta.
         previousCamPos = cam.position;
     }

}
