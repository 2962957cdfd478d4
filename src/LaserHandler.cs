/*
 * Runs the laser bonus for bonusesDuration seconds. It sets laserEnabled, gives the Character its
 * laser sprite and shake, shows LaserGraphicalEffect and fires raycasts from the Shooter on a
 * short timer. When the time runs out it restores the sprite, effect and flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LaserHandler : MonoBehaviour
{
	public static LaserHandler instance;
	public bool laserEnabled;

	private float fireRateo = 0.005f;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void StartLaserEffect()
	{
		// A new laser replaces a running one, so the first can't end it early by restoring sprite
		// and flag.
		StopAllCoroutines();
		Character.instance.StopShake();
		StartCoroutine(ShootLaser());
	}

	public IEnumerator ShootLaser()
	{
		laserEnabled = true;

		float durationTime = BonusHandler.instance.bonusesDuration;

		float rate = fireRateo;

		Character.instance.SetLaserBonusSprite();
		Character.instance.StartCoroutine(Character.instance.StartShakeCharacter());

		LaserGraphicalEffect.instance.Activate();
		while (durationTime > 0)
		{
			durationTime -= Time.deltaTime;
			// rate is reset to fireRateo whenever it reaches zero, so this check always passes.
			// With a 0.0167 s frame, 0.005 - 0.0167 goes negative at once, so one shot fires every
			// frame.
			if (rate > 0.0f)
			{
				rate -= Time.deltaTime;
				if (rate <= 0.0f)
				{
					rate = fireRateo;
					ShotOneLaser();
				}
			}
			yield return new WaitForEndOfFrame();
		}
		Character.instance.StopShake();

		Character.instance.SetNormalSprite();
		LaserGraphicalEffect.instance.Deactivate();
		laserEnabled = false;
	}

	void ShotOneLaser()
	{
		// The ray has no length limit and collects every hit along the Shooter's right axis, so
		// each brick in line takes damage.
		RaycastHit2D[] listHit2D = Physics2D.RaycastAll(Shooter.instance.transform.position, Shooter.instance.transform.right);
		foreach (RaycastHit2D item in listHit2D)
		{
			if (item.transform.tag == "Brick")
			{
				item.transform.GetComponent<Brick>().TakeDamage();
			}
		}
	}
}
