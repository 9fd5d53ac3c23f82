/*
 * Drives a traffic vehicle through a looping list of target transforms. Each frame, Update pushes
 * the rigidbody down, casts a 25-unit ray ahead and calls move. Move either steers and slides the
 * car toward the current target, or sets brake torque on four wheel colliders when the ray hits
 * something tagged "Collider". Entering a trigger advances the target index, wrapping to zero, and
 * activates only the new target.
 */
using UnityEngine;

public class waypoints : MonoBehaviour {

    public int waypoint;
    public Transform[] target;
    public float speed= 2f;
    public Transform [] wheelCollders;
    public Transform [] tyres;
    public float brake;
    public Quaternion rotation;
    public Transform temp;
    private RaycastHit hit;
    public Vector3 fwd;
    public Vector3 centreOfmass;


    void Start()
    {
        transform.tag = "traffic";
        rigidbody.centerOfMass = centreOfmass;
    }

    void Update()
    {
        rigidbody.AddForce(30000f * -Vector3.up);
        fwd = transform.TransformDirection(Vector3.forward);
        // temp caches the current target so move can steer toward it.
        temp = target[waypoint];
        if(Physics.Raycast(transform.position,fwd,out hit, 25))
        {
            Debug.DrawRay(transform.position, hit.point, Color.red);
            if(hit.collider.tag == "Collider")
            {
                move(false);
            }
            else
            {
                move(true);
            }
        }

        else
        {
            move(true);
        }
        
    }

    void  OnTriggerEnter (Collider other)
    {
        target[waypoint].gameObject.SetActive(false);
        waypoint ++;
        // Wraps after the last target; with three targets, index 2 advances to 3 and resets to 0.
        if(waypoint== target.Length)
        {
            waypoint = 0;
        }
        target[waypoint].gameObject.SetActive(true);
    }

    private Vector3 forRay;

    private Vector3 forward;

    void move(bool move)
    {
        if (move)
        {
            forward = transform.TransformDirection(Vector3.forward);
            rotation = Quaternion.LookRotation(temp.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
            transform.position += forward * .2f;
            foreach (Transform tyre in tyres)
            {
                tyre.Rotate(3.05f, 0, 0);
            }
        }

        else
        {
            // Brake torque scales with mass: a 1000 kg rigidbody gives 30.
            brake = rigidbody.mass * 0.03f;
            wheelCollders[0].GetComponent<WheelCollider>().brakeTorque = brake;
            wheelCollders[1].GetComponent<WheelCollider>().brakeTorque = brake;
            wheelCollders[2].GetComponent<WheelCollider>().brakeTorque = brake;
            wheelCollders[3].GetComponent<WheelCollider>().brakeTorque = brake;

        }
    }
}
