using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public class FireCollisionForwardScript : MonoBehaviour
    {
        // the collision handler you implement
        public ICollisionHandler CollisionHandler;

        /// <summary>
        /// Called when the particle system collides with something
        /// </summary>
        /// <param name="col">Collision</param>
        public void OnCollisionEnter(Collision col)
        {
            // CollisionHandler must be assigned before any collision, or this call throws. Passing
            // this object lets one handler serve many forwarders.
            CollisionHandler.HandleCollision(gameObject, col);
        }
    }

}
