// A small working stand-in for the Standard Assets MouseLook: it turns its object about the vertical axis by the mouse.
using UnityEngine;

public class MouseLook : MonoBehaviour {
	public float sensitivityX = 15;

	void Update () {
		transform.rotation = Quaternion.AngleAxis(Input.GetAxis("Mouse X") * sensitivityX, Vector3.up) * transform.rotation;
	}
}
