/*
 * Spawns random bonus blocks while the game runs. Each cycle waits for GameManager's game state,
 * then rolls a 50% chance. On success it picks a point inside BonusSpawnBound at least 1.5 units
 * from the Character, loads one of six bonus prefabs from Resources, and parents it under itself
 * so Reset can clear them. The cycle then waits 8 seconds whether or not a bonus spawned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BonusGenerator : MonoBehaviour
{
	public enum BonusType
	{
		LEVELUP,
		BOMB,
		COIN,
		DOUBLESHOOT,
		LASER,
		TIME
	}

	public static BonusGenerator instance;
	private float secondsToWaitToStartNextBonusSpawn = 8;
	private float bonusSpawnProbability = 50;
	private float minimiumDistanceFromPlayer = 1.5f;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		StartCoroutine(GenerateBonuses());
	}

	// Update is called once per frame
	void Update()
	{
	}

	IEnumerator GenerateBonuses()
	{
		while (true)
		{
			// Polling each frame pauses spawning outside the game state without ending the
			// coroutine.
			while (GameManager.instance.gameState != GameManager.GameState.game)
			{
				yield return new WaitForEndOfFrame();
			}

			if (HaveToSpawnBonus())
			{
				GameObject bonusGameObject = null;

				Vector3 newPosition = new Vector3();
				newPosition.x = UnityEngine.Random.Range(BonusSpawnBound.instance.LeftSideXCoord(), BonusSpawnBound.instance.RightSideXCoord());
				newPosition.y = UnityEngine.Random.Range(BonusSpawnBound.instance.TopSideYCoord(), BonusSpawnBound.instance.BottomSideYCoord());

				float distanceBetweenPositions = Vector2.Distance(newPosition, Character.instance.transform.position);
				// Points are redrawn until they lie at least minimiumDistanceFromPlayer from the
				// Character's current position, so a bonus does not appear on top of it.
				while (distanceBetweenPositions < minimiumDistanceFromPlayer)
				{
					newPosition.x = UnityEngine.Random.Range(BonusSpawnBound.instance.LeftSideXCoord(), BonusSpawnBound.instance.RightSideXCoord());
					newPosition.y = UnityEngine.Random.Range(BonusSpawnBound.instance.TopSideYCoord(), BonusSpawnBound.instance.BottomSideYCoord());

					distanceBetweenPositions = Vector2.Distance(newPosition, Character.instance.transform.position);
				}
				BonusType type = GetRandomBonusToSpawn();


				if (type == BonusType.LEVELUP)
				{
					bonusGameObject = Instantiate(Resources.Load("LevelUpBonus")) as GameObject;
				}

				if (type == BonusType.BOMB)
				{
					bonusGameObject = Instantiate(Resources.Load("BombBonus")) as GameObject;
				}

				if (type == BonusType.COIN)
				{
					bonusGameObject = Instantiate(Resources.Load("CoinBonus")) as GameObject;
				}

				if (type == BonusType.DOUBLESHOOT)
				{
					bonusGameObject = Instantiate(Resources.Load("DoubleShootBonus")) as GameObject;
				}

				if (type == BonusType.TIME)
				{
					bonusGameObject = Instantiate(Resources.Load("TimeBonus")) as GameObject;
				}

				if (type == BonusType.LASER)
				{
					bonusGameObject = Instantiate(Resources.Load("LaserBonus")) as GameObject;
				}

				if (bonusGameObject != null)
				{
					bonusGameObject.transform.position = newPosition;
				}
				bonusGameObject.transform.SetParent(this.transform);
			}
			yield return new WaitForSeconds(secondsToWaitToStartNextBonusSpawn);
		}
	}

	bool HaveToSpawnBonus()
	{
		// Integer Range excludes 100 and yields 0..99, so values 0..49 pass: a 50 in 100 chance.
		int randomNumber = UnityEngine.Random.Range(0, 100);
		if (randomNumber < bonusSpawnProbability)
		{
			return true;
		}
		return false;
	}

	public BonusType GetRandomBonusToSpawn()
	{
		// Yields 0..5, one value per enum member, each equally likely; no value from this range
		// reaches the final return.
		int randomNumber = UnityEngine.Random.Range(0, 6);

		switch (randomNumber)
		{
			case 0:
				return BonusType.LEVELUP;
			case 1:
				return BonusType.BOMB;
			case 2:
				return BonusType.COIN;
			case 3:
				return BonusType.DOUBLESHOOT;
			case 4:
				return BonusType.LASER;
			case 5:
				return BonusType.TIME;
		}

		return BonusType.LEVELUP;
	}

	public void Reset()
	{
		// Destroy takes effect after the current frame, so childCount and the indices stay fixed
		// while the loop walks every child.
		for (int i = 0; i < this.transform.childCount; i++)
		{
			Destroy(this.transform.GetChild(i).gameObject);
		}
	}
}
