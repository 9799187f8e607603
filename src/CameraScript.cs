/*
 * Keeps the camera trailing the object tagged Player, easing its yaw and height toward the car's
 * instead of snapping. Start places it once; LateUpdate, which runs after the car has moved that
 * frame, rebuilds the position and reads the height from the GameManager slider.
 */
using UnityEngine;
[System.Serializable]
public class CameraScript : MonoBehaviour {


	public Vector3 rotation;      
	public float distance;     
	public GameObject playerCar;
	public float height;

	public float rotationDamping;      
	public float heightDamping;    
        
    public Vector3 rotationVector; 
    
    public float width;
	
	// Use this for initialization
	void Start () {
        distance = 36;
        height = 16;
        rotationDamping = 4f;
        heightDamping = 2;
        playerCar = GameObject.FindWithTag("Player");

        // Subtracting (0,-2,4) puts the camera 2 units above and 4 behind along world z, until
        // LateUpdate overrides this.
        transform.position = playerCar.transform.position - new Vector3(0, -2, 4);

        transform.LookAt(playerCar.transform);

    }
	
	// Update is called once per frame
	void LateUpdate () {

        float wantedRotationAngle = playerCar.transform.eulerAngles.y;
        float wantedHeight = playerCar.transform.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // The lerp factor is a per-frame fraction: damping 4 with a 0.02 s frame closes 8% of the
        // remaining gap.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = playerCar.transform.position;

        // Steps back 36 units along the smoothed yaw, then the next lines swap in the smoothed
        // height.
        transform.position -= currentRotation * Vector3.forward * distance;

        Vector3 thisVector = transform.position;
        thisVector.y = currentHeight;
        transform.position = thisVector;

        transform.LookAt(playerCar.transform);

        // Read after positioning, so a slider change applies next frame.
        height = GameObject.Find("GameManager").GetComponent<GameManagerScript>().heightValue;

    }
	
	// Update is called once per frame
	void Update () {

    }
}
