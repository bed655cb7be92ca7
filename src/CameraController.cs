using UnityEngine;

public class CameraController : MonoBehaviour
{
	private float panSpeed = 20f;
	public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 0.5f;        // The rate of change of the orthographic size in orthographic mode.

	private Vector3 oldPos;
	/// <summary>
	/// ButtonTest reads this flag so that a drag does not count as a tile click.
	/// </summary>
	public static bool bDragging;
	public GameObject mainCamera;
	private Vector3 panOrigin;
	public bool zooming;

	// Use this for initialization
	void Start ()
	{
		// An orthographic size of 10 shows 20 world units vertically.
		this.GetComponent<Camera> ().orthographicSize = 10;
		transform.position = new Vector3 (-1.8f, -1.0f, -10.0f);
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
