// Stands in for Unity's built-in components; it is not the engine. Nothing is drawn or heard: a renderer,
// emitter or audio source only holds its values, and a rigidbody only integrates its forces (no collisions).
using System;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class Rigidbody : Component
    {
        Vector3 force, torque;

        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1;

        public void AddForce(Vector3 force) { this.force += force; }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            this.torque += mode == ForceMode.Acceleration ? torque : torque / mass;
        }

        /// <summary>Velocities gain gravity and the forces over deltaTime, the body follows them, and the forces clear.</summary>
        internal void Step(float deltaTime)
        {
            velocity += (Physics.gravity + force / mass) * deltaTime;
            angularVelocity += torque * deltaTime;
            force = torque = Vector3.zero;
            transform.position += velocity * deltaTime;
            float turn = angularVelocity.magnitude * deltaTime / Mathf.Deg2Rad;
            if (turn > 0)
                transform.rotation = Quaternion.AngleAxis(turn, angularVelocity) * transform.rotation;
        }
    }

    public class Collider : Component
    {
    }

    /// <summary>What OnCollisionEnter receives: the other object.</summary>
    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public struct Bounds
    {
        public Vector3 center;
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Bounds bounds;
        public Material material = new Material();
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    public class Texture : Object
    {
    }

    public class GUIStyle
    {
    }

    public class GUIText : Component
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }
}
