using UnityEngine;

public class CameraMove01 : MonoBehaviour {
	public float moveSpeed;
	public GameObject mainCamera;
	// Use this for initialization
	void Start () {
		transform.position = new Vector3 (0, 3, 20);
		mainCamera.transform.localPosition = new Vector3 (0f, 0f, 0f);
		mainCamera.transform.localRotation = Quaternion.Euler (15,180,0);
		moveSpeed = -10;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.A)) {
			ChangeView01 ();
		}
		if (Input.GetKeyDown (KeyCode.S)) {
			ChangeView02 ();
		}
	}

	void FixedUpdate () {

		MoveObj ();
	}
		
	void MoveObj () {
		// The physics step's time times the negative speed moves the rig back along its own z axis,
		// 10 units a second.
		float speed = Time.fixedDeltaTime * moveSpeed;
		transform.Translate (0.0f, 0.0f, speed);
	}

	/// <summary>
	/// Each view switch puts the rig back at its start point, so the drive restarts.
	/// </summary>
	void ChangeView01 () {
		transform.position = new Vector3 (0, 3, 20);
		mainCamera.transform.localPosition = new Vector3 (-8f, 2f, 0f);
		mainCamera.transform.localRotation = Quaternion.Euler (25,90,0);
		moveSpeed = -10;
	}

	/// <summary>
	/// Same setup as Start.
	/// </summary>
	void ChangeView02 () {
		transform.position = new Vector3 (0, 3, 20);
		mainCamera.transform.localPosition = new Vector3 (0f, 0f, 0f);
		mainCamera.transform.localRotation = Quaternion.Euler (15,180,0);
		moveSpeed = -10;
	}

}
