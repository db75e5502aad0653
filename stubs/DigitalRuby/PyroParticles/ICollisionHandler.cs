// Replacement for the missing part of the Digital Ruby fire asset: the collision handler interface
// that FireCollisionForwardScript hands collisions to.
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public interface ICollisionHandler
    {
        void HandleCollision(GameObject obj, Collision collision);
    }
}
