using UnityEngine;

public class CameraController : MonoBehaviour {


    public float m_cameraSpeed = 2f;
    public float m_zoomSpeed = 5f;
	void Start () {
        // Asks Unity to aim for 60 frames per second when this camera starts.
        Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update () {
        float deltaTime = Time.deltaTime;
        var pos = gameObject.transform.position;
        // yLimit carries the new height into the horizontal branch, so a diagonal press keeps both
        // moves. W wins over S and A wins over D. Example: y 3.9, speed 2, frame 0.1 s gives
        // min(4.1, 4) = 4.
        float yLimit = pos.y;
        float xLimit = pos.x;

        if (Input.GetKey(KeyCode.W)) {
            yLimit = Mathf.Min(yLimit + deltaTime * m_cameraSpeed, 4f);
            gameObject.transform.position = new Vector3(pos.x, yLimit, pos.z);
        } else if (Input.GetKey(KeyCode.S)) {
            yLimit = Mathf.Max(yLimit - deltaTime * m_cameraSpeed, -1f);
            gameObject.transform.position = new Vector3(pos.x, yLimit, pos.z);
        }
        if (Input.GetKey(KeyCode.A)) {
            xLimit = Mathf.Max(pos.x - deltaTime * m_cameraSpeed, -15f);
            gameObject.transform.position = new Vector3(xLimit, yLimit, pos.z);
        } else if (Input.GetKey(KeyCode.D)) {
            xLimit = Mathf.Min(pos.x + deltaTime * m_cameraSpeed, 15f);
            gameObject.transform.position = new Vector3(xLimit, yLimit, pos.z);
        }


        if (Input.GetKey(KeyCode.I))
        {
            gameObject.GetComponent<Camera>().orthographicSize -= Time.deltaTime * m_zoomSpeed;
        }else if (Input.GetKey(KeyCode.O))
        {
            gameObject.GetComponent<Camera>().orthographicSize += Time.deltaTime * m_zoomSpeed;
        }
}
}
