/*
 * Spawns pooled creeps on a countdown that shortens over time. While unlocked, Update lowers the
 * cooldown toward MinSpawnCooldown. Each time the countdown runs out, it takes a creep, places it
 * on a grid of RandomSteps cells around StartPos and starts its move. Finished creeps return to
 * the pool through releaseCreep. Lock pauses spawning and all creeps already moving.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnController : MonoBehaviour
{
	public float SpawnCooldownDecreaseAtSecond;
	public float StartSpawnCooldown = 1.0f;
	public float MinSpawnCooldown = 1.0f;
	public CreepPoolController CreepPool;
	public Vector3 MoveVerctor;
	public float MovingDuration;
	public Vector3 StartPos;
	public Vector3 RandomSteps = new Vector3(64f, 64f, 64f);
	public Vector3 RandomPartFrom;
	public Vector3 RandomPartTo;
	public bool IsLocked = true;
	
	public bool WithoutRepeat;
	
	private float spawnCooldown = 1.0f;
	private float currentSpawnCooldown;

	private int lastX = int.MaxValue; //prevent two irem spawning at the samy vector
	List<int> lanes;
	
	private void Awake()
	{
		Restart();
		MoveVerctor.y *= App.BaseLayoutRatio / App.LayoutRatio;
		StartPos.y *= App.BaseLayoutRatio / App.LayoutRatio;
		if (WithoutRepeat)
		{
			lanes = new List<int>();
			// Lanes are the integers from the ceiling of RandomPartFrom.x up to, but not
			// including, RandomPartTo.x; for example, 0.5 to 4 gives 1, 2, 3.
			for (int i = (int)Mathf.Ceil(this.RandomPartFrom.x); i < this.RandomPartTo.x; i++)
			{
				lanes.Add(i);
			}
		}
	}
	
	private void Update()
	{
		if (IsLocked)
		{
			return;
		}
		
		// Example: with start 1.0, decrease 0.1 and minimum 0.5, two seconds of play leave 0.8.
		// With the default minimum of 1.0 it stays at 1.0.
		spawnCooldown = Mathf.Max(spawnCooldown - SpawnCooldownDecreaseAtSecond * DravonexTime.DeltaTime, MinSpawnCooldown);
		
		currentSpawnCooldown -= DravonexTime.DeltaTime;
		
		if (currentSpawnCooldown > 0.0f)
		{
			return;
		}
		
		onSpawn();
		
		currentSpawnCooldown = spawnCooldown;
	}
	
	public void Lock(bool state)
	{
		IsLocked = state;
		
		CreepPool.ForeachTaken(creep => creep.PauseMove(state));
	}
	
	public void Restart()
	{
		spawnCooldown = StartSpawnCooldown;
		currentSpawnCooldown = 0;
		ReleaseAllCreeps();
	}
	
	public void ReleaseAllCreeps()
	{
		CreepPool.ReleaseAll();
	}
	
	private void onSpawn()
	{
		Creep creep = CreepPool.TakeSlot();
		
		generateSpawnPosition(creep);
		
		creep.StartMotion(releaseCreep, MoveVerctor, MovingDuration);
	}
	
	private void generateSpawnPosition(Creep creep)
	{
		if (WithoutRepeat)
		{
			// Indices of every lane except the previous one are collected, so two spawns in a row
			// never share a lane. lastX starts at int.MaxValue, so the first pick may use any
			// lane.
			List<int> elementsWithoutExcludedValue = new List<int>();
			for (int i = 0; i < lanes.Count; i++)
			{
				int x = lanes[i];
				if (lastX == x)
				{
					continue;
				}
				elementsWithoutExcludedValue.Add(i);
			}
			lastX = lanes[elementsWithoutExcludedValue[Random.Range(0, elementsWithoutExcludedValue.Count)]];
		}
		else
		{
			// The integer Random.Range excludes its upper bound, and here lanes may repeat.
			lastX = Random.Range((int)RandomPartFrom.x, (int)RandomPartTo.x);
		}
		
		creep.transform.localPosition = new Vector3(StartPos.x + RandomSteps.x * lastX,
		                                            StartPos.y + RandomSteps.y * Random.Range((int)RandomPartFrom.y, (int)RandomPartTo.y),
		                                            StartPos.z + RandomSteps.z * Random.Range((int)RandomPartFrom.z, (int)RandomPartTo.z));
		
		creep.XNum = lastX;
	}
	
	private void releaseCreep(Creep creep)
	{
		CreepPool.ReleaseSlot(creep);
	}
}
