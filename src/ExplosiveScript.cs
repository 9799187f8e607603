using UnityEngine;
[System.Serializable]
public class ExplosiveScript : MonoBehaviour {

    public bool isTriggered;
    public float radius = 300;
    public float power = 3000000;
    public GameObject explosionIns;
    

    public void OnTriggerEnter( Collider other)
    {
        // Any collider entering the trigger arms it, not only the player.
        isTriggered = true;
    }

	public void FixedUpdate () {
	

        // The blast runs on the next physics step after triggering.
        if (isTriggered)
        {
            // Turn the cube invisible

            GetComponent<Renderer>().enabled = false;
            
            // Search for the affected objects
            
            Vector3 explosionPos = transform.position;                                              // Get the position of the explosion, effectively the position of the explosive barrel

            // Every rigidbody within 300 units gets a force of 3,000,000 with upward modifier 10.
            Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);            // Colliders of the objects being affected by the explosion
            foreach (Collider hitCollider in colliders)                                               // Searching for the affected objects
                if (hitCollider && hitCollider.rigidbody)
            {
                hitCollider.rigidbody.AddExplosionForce(power, explosionPos, radius, 10f);    // Apply explosion force to the affected object
            } 

            /*
             * Create explosion particle
             * */

            Instantiate(explosionIns, transform.position, transform.rotation);

            // Played at a point, so that deactivating the barrel below does not cut the sound off
            AudioSource.PlayClipAtPoint(audio.clip, transform.position);
            // Deactivating the object makes the blast happen once.
            gameObject.active = false;

            // Hide the explosive barrel                      
        }
	}

    

    public void Main()
    {
    }
}
