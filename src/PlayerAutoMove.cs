/*
 * Walks a character forward and turns it at marker volumes. Entering a trigger named Trigger1 to
 * Trigger6 disables that marker, clears the lower-numbered stage flags and sets its own, so Update
 * follows one stage at a time. Within a stage, forward motion stops while RotatePlayer turns the
 * object named Player toward the next marker, and it resumes once a yaw threshold is reached.
 * isRotationComplete then stays true until the next trigger. Each frame, gravity is added and the
 * result is moved through the CharacterController fetched in Start.
 */
using System;
using UnityEngine;
[Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerAutoMove : MonoBehaviour
{
    /// <summary>
    /// Only its y changes, by Physics.gravity.y times deltaTime each frame.
    /// </summary>
    Vector3 velocity;
    public int speed = 1;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;
    Vector2 moveDirection = Vector2.zero;
    bool isFirstTrigger;
    bool isSecondTrigger;
    bool isThirdTrigger;
    bool isFourthTrigger;
    bool isFifthTrigger;
    bool isSixthTrigger;
    bool isRotationComplete;
    CharacterController character;
    Quaternion initialCameraRotation;
    Quaternion changeCameraRotation;
    
	public virtual void Start () {
	    character = (CharacterController)GetComponent(typeof(CharacterController));
	}
	
	public virtual void Update () {
	    Vector3 moveDirection = Vector3.zero;
	    // All flags are false only until the first marker is entered, because every trigger sets a
	    // flag and none clears the sixth.
	    if (isFirstTrigger == false && isSecondTrigger == false && isThirdTrigger == false && isFourthTrigger == false && isFifthTrigger == false && isSixthTrigger == false)
	    {
	        moveDirection = transform.TransformDirection(Vector3.forward);
	    }
	    else
	    {
	        if (isFirstTrigger == true)
	        {
	            // Turns toward Trigger2 until yaw reaches 260 degrees; eulerAngles.y lies in [0,
	            // 360), so any yaw from 260 up to 360 passes.
	            if (GameObject.Find("Player").transform.eulerAngles.y >= 260 || isRotationComplete == true)
	            {
	                isRotationComplete = true;
	            }
	            else
	            {
	                RotatePlayer("Trigger2");
	            }
	            if (isRotationComplete == true)
	            {
	                moveDirection = transform.TransformDirection(Vector3.forward);
	            }
	        }
	        else
	        {
	          if (isSecondTrigger == true)
	          {
	            if (GameObject.Find("Player").transform.eulerAngles.y >= 352 || isRotationComplete == true)
	            {
	                isRotationComplete = true;
	            }
	            else
	            {
	                RotatePlayer("Trigger3");
	            }
	            if (isRotationComplete == true)
	            {
	                moveDirection = transform.TransformDirection(Vector3.forward);
	            }
	          }
	          else
	          {
	            if (isThirdTrigger == true)
	            {
	                // Yaw is truncated, so only a frame whose yaw lies in [278, 279) ends this
	                // turn; 278.9 counts, 279.0 does not.
	                int wholeYaw = (int)(GameObject.Find("Player").transform.eulerAngles.y);
	                if (wholeYaw == 278 || isRotationComplete == true)
	                {
	                    isRotationComplete = true;
	                }
	                else
	                {
	                    RotatePlayer("Trigger4");
	                }
	                if (isRotationComplete == true)
	                {
	                    moveDirection = transform.TransformDirection(Vector3.forward);
	                }
	            }
	            else
	            {
	               if (isFourthTrigger == true)
	               {
	                 if (GameObject.Find("Player").transform.eulerAngles.y >= 352 || isRotationComplete == true)
	                 {
	                    isRotationComplete = true;
	                 }
	                 else
	                 {
	                    RotatePlayer("Trigger5");
	                 }
	                 if (isRotationComplete == true)
	                 {
	                    moveDirection = transform.TransformDirection(Vector3.forward);
	                 }
	               }
	               else
	               {
	                 if (isFifthTrigger == true)
	                 {
	                    // Same exact-match rule as the third stage, here for yaws in [85, 86).
	                    int wholeYaw = (int)(GameObject.Find("Player").transform.eulerAngles.y);
	                    if (wholeYaw == 85 || isRotationComplete == true)
	                    {
	                        isRotationComplete = true;
	                    }
	                    else
	                    {
	                        RotatePlayer("Trigger6");
	                    }
	                    if (isRotationComplete == true)
	                    {
	                        moveDirection = transform.TransformDirection(Vector3.forward);
	                    }
	                 }
	                 else
	                 {
	                   if (isSixthTrigger == true)
	                   {
	                     if (GameObject.Find("Player").transform.eulerAngles.y >= 174 || isRotationComplete == true)
	                     {
	                        isRotationComplete = true;
	                     }
	                     else
	                     {
	                        RotatePlayer("Trigger7");
	                     }
	                     if (isRotationComplete == true)
	                     {
	                        moveDirection = transform.TransformDirection(Vector3.forward);
	                     }
	                   }
	                 }
	               } 
	            }
	          }
	        }
	    }
	    
	    // Dropping y and normalizing makes the walk direction one unit long, or zero while
	    // turning, before velocity and gravity are added.
	    moveDirection.y = 0;
	    moveDirection.Normalize();
	    velocity.y = velocity.y + Physics.gravity.y * Time.deltaTime;
	    moveDirection = moveDirection + velocity;
	    // Worked frame: speed 1, deltaTime 0.02 and gravity -9.81 give velocity.y of -0.1962 after
	    // the first frame, so the move is forward times 0.02 plus a y of (-0.1962 - 9.81) * 0.02,
	    // about -0.2.
	    moveDirection = moveDirection + Physics.gravity;
	    moveDirection = moveDirection * (Time.deltaTime * speed);
	    character.Move(moveDirection);
	}
	
	/// <summary>
	/// Each marker is deactivated on entry, so it fires only once; only lower-numbered flags are
	/// cleared, not higher ones.
	/// </summary>
	public virtual void OnTriggerEnter (Collider collider) {
	    if (collider.gameObject.name == "Trigger1")
	    {
	        isRotationComplete = false;
	        isFirstTrigger = true;
	        collider.gameObject.SetActive(false);
	    }
	    if (collider.gameObject.name == "Trigger2")
	    {
	        isRotationComplete = false;
	        isSecondTrigger = true;
	        isFirstTrigger = false;
	        collider.gameObject.SetActive(false);
	    }
	    if (collider.gameObject.name == "Trigger3")
	    {
	        isRotationComplete = false;
	        isSecondTrigger = false;
	        isFirstTrigger = false;
	        isThirdTrigger = true;
	        collider.gameObject.SetActive(false);
	    }
	    if (collider.gameObject.name == "Trigger4")
	    {
	        isRotationComplete = false;
	        isSecondTrigger = false;
	        isFirstTrigger = false;
	        isThirdTrigger = false;
	        isFourthTrigger = true;
	        collider.gameObject.SetActive(false);
	    }
	    if (collider.gameObject.name == "Trigger5")
	    {
	        isRotationComplete = false;
	        isSecondTrigger = false;
	        isFirstTrigger = false;
	        isThirdTrigger = false;
	        isFourthTrigger = false;
	        isFifthTrigger = true;
	        collider.gameObject.SetActive(false);
	    }
	    if (collider.gameObject.name == "Trigger6")
	    {
	        isRotationComplete = false;
	        isSecondTrigger = false;
	        isFirstTrigger = false;
	        isThirdTrigger = false;
	        isFourthTrigger = false;
	        isFifthTrigger = false;
	        isSixthTrigger = true;
	        collider.gameObject.SetActive(false);
	    }
	}
	
	public virtual void RotatePlayer (string trigger) {
	    // The target is the direction from Player to the named marker, later reduced to its y
	    // angle alone.
	    Quaternion newCameraRotation = Quaternion.LookRotation(GameObject.Find(trigger).transform.position - GameObject.Find("Player").transform.position, Vector3.up);
     
	    // Pitch and roll are dropped; the object named Player is turned, while forward motion uses
	    // this component's own transform.
	    initialCameraRotation = Quaternion.Euler(0,GameObject.Find("Player").transform.eulerAngles.y,0);
	    changeCameraRotation = Quaternion.Euler(0,newCameraRotation.eulerAngles.y,0);
     
	    // Slerp covers only deltaTime*2 of the remaining angle each frame, about 3.3 percent at 60
	    // frames per second, so yaw approaches the target gradually and the stage thresholds
	    // decide when turning ends.
	    GameObject.Find("Player").transform.rotation = Quaternion.Slerp(initialCameraRotation, changeCameraRotation,Time.deltaTime * 2.0f);
	}
	
	public virtual void OnActiveTrigger (int index) {
	}
}
