/*
 * Teleports objects that collide with this platform to a linked target platform. An object named
 * "robot" is moved exactly onto the target's position and plays an animation on teleportObject.
 * Objects tagged Crate or Lightbulb land at the target's position plus crateOffset. Each case
 * plays the same sound from this object's audio source.
 */
using System;
using UnityEngine;

[Serializable]
public class teleporterPlatformScript : MonoBehaviour
{
		public float platColorBlend = 1f;
		public Color platColorOne = new Color(1f, 0.5f, 0);
		public Color platColorTwo = new Color(1f, 1f, 0);
		public ParticleSystem PSteleDisappear;
		public ParticleSystem PSteleAppear;
		public Vector3 crateOffset = new Vector3(0, 0, 0);
		public AudioClip teleportRoboAudio;

		public void Start()
		{
				renderer.material.color = platColorOne;
		}

		public GameObject teleportObject;
		public GameObject targetTeleportPlatform;

		public void FixedUpdate()
		{
		}

		public void OnCollisionEnter(Collision spaceship)
		{
				if (spaceship.gameObject.name == "robot") {
						audio.PlayOneShot(teleportRoboAudio, 0.35F);
						teleportObject.animation.Play("RoboTransform1");
						// The robot gets no offset, unlike crates and lightbulbs.
						spaceship.transform.position = targetTeleportPlatform.transform.position;
				}
				
				if (spaceship.gameObject.tag == "Crate") {
						audio.PlayOneShot(teleportRoboAudio, 0.35F);
						// crateOffset defaults to zero, so unless it is set, the crate lands
						// exactly on the target's pivot.
						spaceship.transform.position = (targetTeleportPlatform.transform.position + crateOffset);
				}
				
				if (spaceship.gameObject.tag == "Lightbulb") {
						audio.PlayOneShot(teleportRoboAudio, 0.35F);
						spaceship.transform.position = (targetTeleportPlatform.transform.position + crateOffset);
				}
		}
}
