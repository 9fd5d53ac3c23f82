// Stand-ins for the car kit's scripts that the game uses: VehicleControl (its speed, torque,
// shift power and hand brake) and PoliceLights, of which no member is called.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	[System.Serializable]
	public class CarSetting
	{
		public float shiftPower = 150;
	}

	public CarSetting carSetting = new CarSetting();
	public float speed;
	public float curTorque;
	public bool brake;

	public void BrakeCar() => brake = !brake;
}

public class PoliceLights : MonoBehaviour { }
