/*
 * Each Update stores the move axes and the mouse axes as two public vectors.
 */
using UnityEngine;

public class InputAxes : MonoBehaviour {

	public Vector2 movementValue;
	public Vector2 rotationValue;

	void Update () {
		movementValue = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		rotationValue = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
	}
}
