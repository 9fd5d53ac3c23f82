/*
 * Moves a character across the ground plane from the left joystick and turns it about Y from the
 * right one. Start fills in any joystick left unset. Each physics step, FixedUpdate shifts the
 * position directly and turns by the amount that joyStickInput derives from the right stick.
 */
using UnityEngine;

public class MoveAround : MonoBehaviour
{
  public Joystick joyStickLeft;
  public Joystick joyStickRight;
  Animation person;
  public float rotationSpeed = .5f;
  
  void Start () {
    person = GetComponent<Animation>();
    
    // Searches by tag only when the inspector left the field empty, so a tagged object must then
    // exist.
    if(joyStickLeft == null)
    {
       GameObject obj = GameObject.FindGameObjectWithTag("LeftJoystick");
       joyStickLeft = obj.GetComponent<Joystick>();
    }
    
    if(joyStickRight == null)
    {
       GameObject obj = GameObject.FindGameObjectWithTag("RightJoystick");
       joyStickRight = obj.GetComponent<Joystick>();
    }
  }
  
  void FixedUpdate () 
  {   
    Vector3 position = transform.position;
    float deltaX = 0;
    float deltaZ = 0;
    // Any nonzero deflection moves a fixed 0.1 units on that axis per step, whatever its size.
    if(joyStickLeft.position.x < 0)
    {
      deltaX -= .1f;
      animation.Play ("Take 001");
    }      

    if(joyStickLeft.position.x > 0) {
      deltaX += .1f;
      animation.Play ("Take 001");
    }
    
    if(joyStickLeft.position.y < 0)
      deltaZ -= .1f; 

    if(joyStickLeft.position.y > 0) {
      animation.Play ("Take 001");
      deltaZ += .1f;
    }
    
    position.x = position.x + deltaX;
    position.z = position.z + deltaZ;


    
    transform.position = position;
    
    float rot = joyStickInput(joyStickRight);
    
    transform.Rotate (new Vector3(0, rot * rotationSpeed, 0)); 
    
  }
  
  private float joyStickInput(Joystick jstick)
  {
    // Keeps the larger axis with its sign: (0.3, -0.8) gives -0.8, and a tie uses y.
    Vector2 deflection = new Vector2(Mathf.Abs(jstick.position.x), Mathf.Abs(jstick.position.y));
    int xsign = jstick.position.x > 0 ? 1 : -1;
    int ysign = jstick.position.y > 0 ? 1 : -1;
    
    return deflection.x > deflection.y ? deflection.x * xsign : deflection.y * ysign;
  }
  
}
