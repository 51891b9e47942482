/*
 * Spawner for EMP alarm objects. SetMezType stores the count and stats. On each FixedUpdate, Spawn
 * tries one random point and places a pooled StageGimmick_MezObject there unless another
 * Mez-tagged collider lies within 4 units. A rejected point is simply retried on the next physics
 * step until spawnNumber objects exist.
 */
using UnityEngine;


/// <summary>
/// 스테이지 기믹 - EMP 비상벨 (버프)
/// </summary>
public class StageGimmick_Mez : MonoBehaviour {

  public float mezTime;
  public float mezTimeKeep;

  public float hp;
  public float maxHp;
  public float power;  
	public float armorPower;
  public int spawnNumber;

	public Vector3 spawnPoint;
	public string spawnPointName;
	public float zoneSize;
  public float spGet;

	/// <summary>
	/// Number of objects spawned so far; nothing here resets it.
	/// </summary>
	int i = 0;

	public void SetMezType (int currentSpawnNumber, float currentHp, float currentMezTime , float currentPower, float currentArmorPower, float currentSpGet)
	{
    spawnNumber = currentSpawnNumber;

    // Rolls a time between 0.7 and 2 times the base; a base of 5 gives 3.5 to 10. Spawned objects
    // receive the unrolled base and roll their own time.
    mezTime = Random.Range(currentMezTime * 0.7f, currentMezTime * 2);
    mezTimeKeep = currentMezTime;

		hp = currentHp;
		maxHp = currentHp;
		power = currentPower;
		armorPower = currentArmorPower;
    spGet = currentSpGet;
	}


	void FixedUpdate()
	{
		Spawn ();
	}

	void Spawn ()
	{
		if(i < spawnNumber) {

			// Each axis is drawn from -11 to 11 but outside -2.5 to 2.5, so points land in the
			// four corner regions away from both axes.
			spawnPoint = new Vector3(GetRandomHaveNotPlayerRound(11.0f, 2.5f),0, GetRandomHaveNotPlayerRound(11.0f, 2.5f));

			Collider[] hitColliders = Physics.OverlapSphere(spawnPoint, 4.0f);      
      
      bool tagCheck = false;

			foreach(var hitCollider in hitColliders) 
			{                     	
				// Hacked objects are retagged Untagged, so they no longer block a spawn here.
				if(hitCollider.CompareTag("Mez")){ tagCheck = true; }

			}


			if(tagCheck == false)
			{
				Transform spawnObject = PoolBoss.SpawnInPool("StageGimmick_MezObject_01_Prefab", spawnPoint, Quaternion.Euler (0, Random.Range (0, 160),0));
				StageGimmick_MezObject spawnObjectScript = spawnObject.GetComponent <StageGimmick_MezObject> (); 
				spawnObjectScript.SetMezType (hp, power, mezTimeKeep, spGet);
  
				i++;
			}
		}
	}

	/// <summary>
	/// Rejection sampling: it redraws until the absolute value exceeds exRange, so 1.3 is redrawn
	/// and 7.2 is returned. exRange must be below range or the loop never ends.
	/// </summary>
	private float GetRandomHaveNotPlayerRound(float range, float exRange)
	{ 
		float coordinate = Random.Range( -range, range);

		for(; Mathf.Abs(coordinate) <= exRange; coordinate = Random.Range(-range, range))
		{
		} 
      	
		return coordinate;
  }


}
