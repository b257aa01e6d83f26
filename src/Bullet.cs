/*
 * Moves a projectile along its local up axis at a speed read from PlayerPrefs, and plays or stops
 * its sound based on a saved sound counter. When it enters a "Ball" trigger it spawns a particle
 * tinted with the ball's colour, destroys itself and passes scaled damage to the ball's
 * BallScript. Contact with any of the three boundary tags only destroys it. The static
 * isBulletTriggered flag is shared by every bullet.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    float bulletspeed;
    public static bool isBulletTriggered;
    // Start is called before the first frame update
    void Start()
    {
        // The collider is added at runtime and marked as a trigger so contacts arrive through
        // OnTriggerEnter2D instead of physics collisions.
        gameObject.AddComponent<PolygonCollider2D>();
        this.gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
        bulletspeed = PlayerPrefs.GetFloat("bulletspeed");
        Debug.Log("soundcounter: " + PlayerPrefs.GetInt("SoundCounter"));
        // Only a stored value of 0 plays the sound; any other value stops it.
        if (PlayerPrefs.GetInt("SoundCounter") == 0)
            gameObject.GetComponent<AudioSource>().Play();
        else
            gameObject.GetComponent<AudioSource>().Stop();
    }

    void Update()
    {
        // Translate works in local space, so the bullet travels along its own rotation; deltaTime
        // makes bulletspeed a rate in units per second.
        transform.Translate(new Vector3(0, 1, 0) * bulletspeed * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Ball")
        {
            GameObject particle = (GameObject)Resources.Load("Prefabs/bullet_Particle", typeof(GameObject));
            particle = Instantiate(particle, collision.gameObject.transform.position, Quaternion.identity);
            particle.GetComponent<ParticleSystem>().startColor = collision.gameObject.GetComponent<SpriteRenderer>().color;

            Debug.Log("bullet triggered");
            isBulletTriggered = true;
            BallScript gameObjScript = collision.gameObject.GetComponent<BallScript>();
            // Destroy is deferred until the end of the frame, so the damage code below still runs.
            Destroy(gameObject);

            int damageCapacity = PlayerPrefs.GetInt("BulletDamageCapacity");
            Debug.Log("ball damage capacity: "+ damageCapacity);
            // Example: a capacity of 2 with morebulletcount 1 gives 2 × (1 + 1) = 4.
            damageCapacity = damageCapacity * (PlayerPrefs.GetInt("morebulletcount")+1);
            if (collision.gameObject.name != "BallAdon(Clone)")
            {
                Debug.Log("its not adon");
                int count = gameObjScript.ReduceBallHardness(damageCapacity, collision.gameObject, gameObjScript.weight, gameObjScript.BallHardness, gameObjScript.BallPersistHardness);
                // A count of 0 skips the colour change.
                if (count != 0)
                    gameObjScript.ChangeBallColor(count);
            }
            else
            {
                Debug.Log("its  adon");
                gameObjScript.ReduceBallAdonHardness(damageCapacity, collision.gameObject, gameObjScript.weight, gameObjScript.BallHardness, gameObjScript.BallPersistHardness);
            }
        }
        else if (collision.gameObject.tag == "TopBoundry")
        {
            Destroy(gameObject);
        }
        else if (collision.gameObject.tag == "LeftBoundry")
        {
            Destroy(gameObject);
        }
        else if (collision.gameObject.tag == "RightBoundry")
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Any trigger exit clears the shared flag, whichever bullet set it.
        isBulletTriggered = false;
    }

}
