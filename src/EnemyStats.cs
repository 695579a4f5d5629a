/*
 * Builds per-wave difficulty tables for enemies at startup: Start first allocates every table with
 * InitializeArrays, then FillArrays writes hard-coded values into them, so those two calls must
 * run in that order. Regular enemies share two-dimensional tables indexed by wave row and enemy
 * column, and the column count comes from the regularEnemies array assigned in the Inspector.
 * Horton turrets, kamikazes and arados each get their own group of one-dimensional tables with one
 * entry per wave. All tables are public fields, so other components read them directly after Start
 * has run.
 */
using UnityEngine;

/// <summary>
/// Unity serializes the one-dimensional public arrays and definedWave but not the two-dimensional
/// tables, so those tables do not appear in the Inspector. InitializeArrays reallocates every table
/// in Start anyway, so at play time only regularEnemies, bosses and definedWave from the Inspector
/// affect the result.
/// </summary>
[System.Serializable]
public class EnemyStats : MonoBehaviour {
	//Assign in editor
	public GameObject[] regularEnemies;
	/// <summary>
	/// bosses is only checked for null; its length sizes nothing. regularEnemies.Length sets the
	/// column count of every two-dimensional table below.
	/// </summary>
	public GameObject[] bosses;
	//---------------------------------

	public int[] maxEnemiesOnScreen;
	/// <summary>
	/// The tables from here to volleyFire have one row per wave index and one column per entry of
	/// regularEnemies; FillArrays writes columns 0 to 3.
	/// </summary>
	public float[,] spawnRate;
	public int[,] enemyPerSpawn;
	public float[,] enemyHealth;
	public float[,] baseDamage;
	/// <summary>
	/// Stored as reciprocals. 1.0f / 3.3333333f gives about 0.3, 1.0f / 5f gives 0.2 and 1.0f / 10f
	/// gives 0.1, so a larger divisor stores a smaller value.
	/// </summary>
	public float[,] rateOfFire;
	public float[,] volleyFire;


	/// <summary>
	/// Horton turret settings, one entry per wave index. Unlike the tables above they have no
	/// per-prefab dimension, so their size depends only on definedWave.
	/// </summary>
	public int[] hortonTurretCount;
	public float[] hortonTurretHealth;
	public float[] hortonTurretDamage;
	public float[] hortonRateOfFire;
	public float[] hortonVolleyFire;
	public int[] hortonAttackStyle;

	/// <summary>
	/// Kamikaze settings use the same per-wave layout; kamikazeSpeed is the only movement value in
	/// this class.
	/// </summary>
	public int[] kamikazeSpawnCount;
	public float[] kamikazeHealth;
	public float[] kamikazeDamage;
	public float[] kamikazeSpeed;
	public int[] kamikazeAttackStyle;

	/// <summary>
	/// Arado settings keep rocket fire and bullet fire apart, each with its own damage and rate for
	/// each wave.
	/// </summary>
	public float[] aradoHealth;
	public float[] aradoRocketDamage;
	public float[] aradoRocketRateOfFire;
	public int[] aradoRocketCount;
	public float[] aradoBulletDamage;
	public float[] aradoRateOfFire;
	public int[] aradoAttackStyle;

	/// <summary>
	/// Row count for every per-wave table. FillArrays writes rows 0 to 14, so a value below 15
	/// makes those writes throw IndexOutOfRangeException, while a larger value leaves the extra
	/// rows at zero. A serialized Inspector value replaces this initializer.
	/// </summary>
	public int definedWave = 15; //change if more info is needed

	/// <summary>
	/// Allocation must come first because FillArrays indexes into arrays that InitializeArrays
	/// creates. The two-dimensional tables stay null until this runs, so readers must wait until
	/// after this component's Start.
	/// </summary>
	void Start() {
		InitializeArrays();
		FillArrays();
	}

	/// <summary>
	/// Replaces every table with a fresh zero-filled array and discards earlier contents, including
	/// serialized Inspector values.
	/// </summary>
	void InitializeArrays() {
		// Reports an unassigned prefab array in the console.
		if (regularEnemies == null || bosses == null) {
			Debug.LogError("Please fill regular enemies & bosses arrays first");
		}
		// FillArrays later assigns a new 15-element array to this field, so maxEnemiesOnScreen
		// ends up 15 long whatever definedWave is.
		maxEnemiesOnScreen = new int[definedWave];
		// Each table is definedWave by regularEnemies.Length. With 15 waves and four prefabs that
		// is 15 × 4 = 60 zeroed cells; with fewer than four prefabs, the column-3 writes in
		// FillArrays throw IndexOutOfRangeException.
		spawnRate = new float[definedWave, regularEnemies.Length];
		enemyPerSpawn = new int[definedWave, regularEnemies.Length]; 
		enemyHealth = new float[definedWave, regularEnemies.Length];
		baseDamage = new float[definedWave, regularEnemies.Length];
		rateOfFire = new float[definedWave, regularEnemies.Length];
		volleyFire = new float[definedWave, regularEnemies.Length];

		hortonTurretCount = new int[definedWave];
		hortonTurretHealth = new float[definedWave];
		hortonTurretDamage = new float[definedWave];
		hortonRateOfFire = new float[definedWave];
		hortonVolleyFire = new float[definedWave];
		hortonAttackStyle = new int[definedWave];

		kamikazeSpawnCount = new int[definedWave];
		kamikazeHealth = new float[definedWave];
		kamikazeDamage = new float[definedWave];
		kamikazeSpeed = new float[definedWave];
		kamikazeAttackStyle = new int[definedWave];

		aradoHealth = new float[definedWave];
		aradoRocketDamage = new float[definedWave];
		aradoRocketRateOfFire = new float[definedWave];
		aradoRocketCount = new int[definedWave];
		aradoBulletDamage = new float[definedWave];
		aradoRateOfFire = new float[definedWave];
		aradoAttackStyle = new int[definedWave];
	}

	/// <summary>
	/// Writes fixed values row by row, one row per wave index from 0 to 14 and, in the
	/// two-dimensional tables, columns 0 to 3. Every cell of that 15 × 4 block is written in each
	/// table, so none keeps its zero default.
	/// </summary>
	void FillArrays() {
		//1. Max amount of enemies on screen by level
		maxEnemiesOnScreen = new int[] { 1, 2, 3, 4, 5, 6, 7, 7, 7, 8, 8, 8, 8, 9, 10 };   

		//2. Seconds spawn rate by level & enemy type
		spawnRate [0, 0] = 6f; spawnRate [0, 1] = -1f; spawnRate [0, 2] = -1f; spawnRate [0, 3] = -1f;
		// -1 appears in exactly the cells where enemyPerSpawn, enemyHealth, baseDamage, rateOfFire
		// and volleyFire are all zero, so it marks a type with no stats at that wave. For example,
		// column 3 first gets a rate of 6 at row 6, the same row where its enemyPerSpawn becomes
		// 1. Column 0 falls from 6 to 4.5 to 3 seconds at rows 3 and 6.
		spawnRate [1, 0] = 6f; spawnRate [1, 1] = -1f; spawnRate [1, 2] = -1f; spawnRate [1, 3] = -1f;
		spawnRate [2, 0] = 6f; spawnRate [2, 1] = -1f; spawnRate [2, 2] = -1f; spawnRate [2, 3] = -1f;
		spawnRate [3, 0] = 4.5f; spawnRate [3, 1] = 6f; spawnRate [3, 2] = -1f; spawnRate [3, 3] = -1f;
		spawnRate [4, 0] = 4.5f; spawnRate [4, 1] = 6f; spawnRate [4, 2] = -1f; spawnRate [4, 3] = -1f;
		spawnRate [5, 0] = 4.5f; spawnRate [5, 1] = 6f; spawnRate [5, 2] = -1f; spawnRate [5, 3] = -1f;
		spawnRate [6, 0] = 3f; spawnRate [6, 1] = 4.5f; spawnRate [6, 2] = -1f; spawnRate [6, 3] = 6f;
		spawnRate [7, 0] = 3f; spawnRate [7, 1] = 4.5f; spawnRate [7, 2] = -1f; spawnRate [7, 3] = 6f;
		spawnRate [8, 0] = 3f; spawnRate [8, 1] = 4.5f; spawnRate [8, 2] = -1f; spawnRate [8, 3] = 6f;
		spawnRate [9, 0] = 3f; spawnRate [9, 1] = 4.5f; spawnRate [9, 2] = 6f; spawnRate [9, 3] = 6f;
		spawnRate [10, 0] = 3f; spawnRate [10, 1] = 4.5f; spawnRate [10, 2] = 4.5f; spawnRate [10, 3] = 6f;
		spawnRate [11, 0] = 3f; spawnRate [11, 1] = 4.5f; spawnRate [11, 2] = 3f; spawnRate [11, 3] = 6f;
		spawnRate [12, 0] = 3f; spawnRate [12, 1] = 3f; spawnRate [12, 2] = 3f; spawnRate [12, 3] = 6f;
		spawnRate [13, 0] = 3f; spawnRate [13, 1] = 3f; spawnRate [13, 2] = 3f; spawnRate [13, 3] = 6f;
		spawnRate [14, 0] = 3f; spawnRate [14, 1] = 3f; spawnRate [14, 2] = 3f; spawnRate [14, 3] = 6f;

		//3. Enemies per spawn by level & enemy type
		enemyPerSpawn [0, 0] = 1; enemyPerSpawn [0, 1] = 0; enemyPerSpawn [0, 2] = 0; enemyPerSpawn [0, 3] = 0;
		// Column 0 ramps 1, 2, 3 over rows 0 to 2 and then holds at 3, column 1 does the same over
		// rows 3 to 5, and column 2 runs 1, 1, 1, 1, 2, 3 from row 9, reaching 3 only at row 14.
		enemyPerSpawn [1, 0] = 2; enemyPerSpawn [1, 1] = 0; enemyPerSpawn [1, 2] = 0; enemyPerSpawn [1, 3] = 0;
		enemyPerSpawn [2, 0] = 3; enemyPerSpawn [2, 1] = 0; enemyPerSpawn [2, 2] = 0; enemyPerSpawn [2, 3] = 0;
		enemyPerSpawn [3, 0] = 3; enemyPerSpawn [3, 1] = 1; enemyPerSpawn [3, 2] = 0; enemyPerSpawn [3, 3] = 0;
		enemyPerSpawn [4, 0] = 3; enemyPerSpawn [4, 1] = 2; enemyPerSpawn [4, 2] = 0; enemyPerSpawn [4, 3] = 0;
		enemyPerSpawn [5, 0] = 3; enemyPerSpawn [5, 1] = 3; enemyPerSpawn [5, 2] = 0; enemyPerSpawn [5, 3] = 0;
		enemyPerSpawn [6, 0] = 3; enemyPerSpawn [6, 1] = 3; enemyPerSpawn [6, 2] = 0; enemyPerSpawn [6, 3] = 1;
		enemyPerSpawn [7, 0] = 3; enemyPerSpawn [7, 1] = 3; enemyPerSpawn [7, 2] = 0; enemyPerSpawn [7, 3] = 1;
		enemyPerSpawn [8, 0] = 3; enemyPerSpawn [8, 1] = 3; enemyPerSpawn [8, 2] = 0; enemyPerSpawn [8, 3] = 1;
		enemyPerSpawn [9, 0] = 3; enemyPerSpawn [9, 1] = 3; enemyPerSpawn [9, 2] = 1; enemyPerSpawn [9, 3] = 1;
		enemyPerSpawn [10, 0] = 3; enemyPerSpawn [10, 1] = 3; enemyPerSpawn [10, 2] = 1; enemyPerSpawn [10, 3] = 1;
		enemyPerSpawn [11, 0] = 3; enemyPerSpawn [11, 1] = 3; enemyPerSpawn [11, 2] = 1; enemyPerSpawn [11, 3] = 1;
		enemyPerSpawn [12, 0] = 3; enemyPerSpawn [12, 1] = 3; enemyPerSpawn [12, 2] = 1; enemyPerSpawn [12, 3] = 1;
		enemyPerSpawn [13, 0] = 3; enemyPerSpawn [13, 1] = 3; enemyPerSpawn [13, 2] = 2; enemyPerSpawn [13, 3] = 1;
		enemyPerSpawn [14, 0] = 3; enemyPerSpawn [14, 1] = 3; enemyPerSpawn [14, 2] = 3; enemyPerSpawn [14, 3] = 1;

		//4. Enemy health by level & enemy type
		enemyHealth [0, 0] = 12f; enemyHealth [0, 1] = 0f; enemyHealth [0, 2] = 0f; enemyHealth [0, 3] = 0f;
		// Column 3 rises 24, 32, 48 over rows 6 to 8 and then holds 48, the highest regular-enemy
		// health here. Column 0 steps from 12 to 18 at row 3, and column 1 does the same at row
		// 10.
		enemyHealth [1, 0] = 12f; enemyHealth [1, 1] = 0f; enemyHealth [1, 2] = 0f; enemyHealth [1, 3] = 0f;
		enemyHealth [2, 0] = 12f; enemyHealth [2, 1] = 0f; enemyHealth [2, 2] = 0f; enemyHealth [2, 3] = 0f;
		enemyHealth [3, 0] = 18f; enemyHealth [3, 1] = 12f; enemyHealth [3, 2] = 0f; enemyHealth [3, 3] = 0f;
		enemyHealth [4, 0] = 18f; enemyHealth [4, 1] = 12f; enemyHealth [4, 2] = 0f; enemyHealth [4, 3] = 0f;
		enemyHealth [5, 0] = 18f; enemyHealth [5, 1] = 12f; enemyHealth [5, 2] = 0f; enemyHealth [5, 3] = 0f;
		enemyHealth [6, 0] = 18f; enemyHealth [6, 1] = 12f; enemyHealth [6, 2] = 0f; enemyHealth [6, 3] = 24f;
		enemyHealth [7, 0] = 18f; enemyHealth [7, 1] = 12f; enemyHealth [7, 2] = 0f; enemyHealth [7, 3] = 32f;
		enemyHealth [8, 0] = 18f; enemyHealth [8, 1] = 12f; enemyHealth [8, 2] = 0f; enemyHealth [8, 3] = 48f;
		enemyHealth [9, 0] = 18f; enemyHealth [9, 1] = 12f; enemyHealth [9, 2] = 12f; enemyHealth [9, 3] = 48f;
		enemyHealth [10, 0] = 18f; enemyHealth [10, 1] = 18f; enemyHealth [10, 2] = 12f; enemyHealth [10, 3] = 48f;
		enemyHealth [11, 0] = 18f; enemyHealth [11, 1] = 18f; enemyHealth [11, 2] = 12f; enemyHealth [11, 3] = 48f;
		enemyHealth [12, 0] = 18f; enemyHealth [12, 1] = 18f; enemyHealth [12, 2] = 12f; enemyHealth [12, 3] = 48f;
		enemyHealth [13, 0] = 18f; enemyHealth [13, 1] = 18f; enemyHealth [13, 2] = 12f; enemyHealth [13, 3] = 48f;
		enemyHealth [14, 0] = 18f; enemyHealth [14, 1] = 18f; enemyHealth [14, 2] = 12f; enemyHealth [14, 3] = 48f;

		//5. Damage per shot by level & enemy type
		baseDamage [0, 0] = 3f; baseDamage [0, 1] = 0f; baseDamage [0, 2] = 0f; baseDamage [0, 3] = 0f;
		// Damage per shot uses only 3, 4.5 and 6 outside the zero cells. Column 0 doubles from 3
		// to 6 at row 12, column 1 rises to 4.5 at row 9, and column 3 goes 3, 4.5, 6 over rows 6
		// to 8.
		baseDamage [1, 0] = 3f; baseDamage [1, 1] = 0f; baseDamage [1, 2] = 0f; baseDamage [1, 3] = 0f;
		baseDamage [2, 0] = 3f; baseDamage [2, 1] = 0f; baseDamage [2, 2] = 0f; baseDamage [2, 3] = 0f;
		baseDamage [3, 0] = 3f; baseDamage [3, 1] = 3f; baseDamage [3, 2] = 0f; baseDamage [3, 3] = 0f;
		baseDamage [4, 0] = 3f; baseDamage [4, 1] = 3f; baseDamage [4, 2] = 0f; baseDamage [4, 3] = 0f;
		baseDamage [5, 0] = 3f; baseDamage [5, 1] = 3f; baseDamage [5, 2] = 0f; baseDamage [5, 3] = 0f;
		baseDamage [6, 0] = 3f; baseDamage [6, 1] = 3f; baseDamage [6, 2] = 0f; baseDamage [6, 3] = 3f;
		baseDamage [7, 0] = 3f; baseDamage [7, 1] = 3f; baseDamage [7, 2] = 0f; baseDamage [7, 3] = 4.5f;
		baseDamage [8, 0] = 3f; baseDamage [8, 1] = 3f; baseDamage [8, 2] = 0f; baseDamage [8, 3] = 6f;
		baseDamage [9, 0] = 3f; baseDamage [9, 1] = 4.5f; baseDamage [9, 2] = 3f; baseDamage [9, 3] = 6f;
		baseDamage [10, 0] = 3f; baseDamage [10, 1] = 4.5f; baseDamage [10, 2] = 3f; baseDamage [10, 3] = 6f;
		baseDamage [11, 0] = 3f; baseDamage [11, 1] = 4.5f; baseDamage [11, 2] = 3f; baseDamage [11, 3] = 6f;
		baseDamage [12, 0] = 6f; baseDamage [12, 1] = 4.5f; baseDamage [12, 2] = 3f; baseDamage [12, 3] = 6f;
		baseDamage [13, 0] = 6f; baseDamage [13, 1] = 4.5f; baseDamage [13, 2] = 3f; baseDamage [13, 3] = 6f;
		baseDamage [14, 0] = 6f; baseDamage [14, 1] = 4.5f; baseDamage [14, 2] = 3f; baseDamage [14, 3] = 6f;

		//6. Rate of fire by level & enemy type
		rateOfFire [0, 0] = 1.0f / 3.3333333f; rateOfFire [0, 1] = 0f; rateOfFire [0, 2] = 0f; rateOfFire [0, 3] = 0f;
		// Columns 0 and 1 drop from about 0.3 to 0.2 at row 6. Column 3 stays near 0.3 from its
		// first nonzero row, and column 2 holds 0.1 from row 9.
		rateOfFire [1, 0] = 1.0f / 3.3333333f; rateOfFire [1, 1] = 0f; rateOfFire [1, 2] = 0f; rateOfFire [1, 3] = 0f;
		rateOfFire [2, 0] = 1.0f / 3.3333333f; rateOfFire [2, 1] = 0f; rateOfFire [2, 2] = 0f; rateOfFire [2, 3] = 0f;
		rateOfFire [3, 0] = 1.0f / 3.3333333f; rateOfFire [3, 1] = 1.0f / 3.3333333f; rateOfFire [3, 2] = 0f; rateOfFire [3, 3] = 0f;
		rateOfFire [4, 0] = 1.0f / 3.3333333f; rateOfFire [4, 1] = 1.0f / 3.3333333f; rateOfFire [4, 2] = 0f; rateOfFire [4, 3] = 0f;
		rateOfFire [5, 0] = 1.0f / 3.3333333f; rateOfFire [5, 1] = 1.0f / 3.3333333f; rateOfFire [5, 2] = 0f; rateOfFire [5, 3] = 0f;
		rateOfFire [6, 0] = 1.0f / 5f; rateOfFire [6, 1] = 1.0f / 5f; rateOfFire [6, 2] = 0f; rateOfFire [6, 3] = 1.0f / 3.3333333f;
		rateOfFire [7, 0] = 1.0f / 5f; rateOfFire [7, 1] = 1.0f / 5f; rateOfFire [7, 2] = 0f; rateOfFire [7, 3] = 1.0f / 3.3333333f;
		rateOfFire [8, 0] = 1.0f / 5f; rateOfFire [8, 1] = 1.0f / 5f; rateOfFire [8, 2] = 0f; rateOfFire [8, 3] = 1.0f / 3.3333333f;
		rateOfFire [9, 0] = 1.0f / 5f; rateOfFire [9, 1] = 1.0f / 5f; rateOfFire [9, 2] = 1.0f / 10f; rateOfFire [9, 3] = 1.0f / 3.3333333f;
		rateOfFire [10, 0] = 1.0f / 5f; rateOfFire [10, 1] = 1.0f / 5f; rateOfFire [10, 2] = 1.0f / 10f; rateOfFire [10, 3] = 1.0f / 3.3333333f;
		rateOfFire [11, 0] = 1.0f / 5f; rateOfFire [11, 1] = 1.0f / 5f; rateOfFire [11, 2] = 1.0f / 10f; rateOfFire [11, 3] = 1.0f / 3.3333333f;
		rateOfFire [12, 0] = 1.0f / 5f; rateOfFire [12, 1] = 1.0f / 5f; rateOfFire [12, 2] = 1.0f / 10f; rateOfFire [12, 3] = 1.0f / 3.3333333f;
		rateOfFire [13, 0] = 1.0f / 5f; rateOfFire [13, 1] = 1.0f / 5f; rateOfFire [13, 2] = 1.0f / 10f; rateOfFire [13, 3] = 1.0f / 3.3333333f;
		rateOfFire [14, 0] = 1.0f / 5f; rateOfFire [14, 1] = 1.0f / 5f; rateOfFire [14, 2] = 1.0f / 10f; rateOfFire [14, 3] = 1.0f / 3.3333333f;

		//7. Volley Fire by level & enemy type
		volleyFire [0, 0] = 2.5f; volleyFire [0, 1] = 0f; volleyFire [0, 2] = 0f; volleyFire [0, 3] = 0f;
		// Column 0 drops from 2.5 to 2 at row 9, and column 1 keeps 2.5 throughout. Column 2
		// starts at 2.5 on row 9 and steps to 2, then 1.5 by row 11. Column 3 goes 2.5, 2, 1.5 at
		// rows 6, 9 and 12.
		volleyFire [1, 0] = 2.5f; volleyFire [1, 1] = 0f; volleyFire [1, 2] = 0f; volleyFire [1, 3] = 0f;
		volleyFire [2, 0] = 2.5f; volleyFire [2, 1] = 0f; volleyFire [2, 2] = 0f; volleyFire [2, 3] = 0f;
		volleyFire [3, 0] = 2.5f; volleyFire [3, 1] = 2.5f; volleyFire [3, 2] = 0f; volleyFire [3, 3] = 0f;
		volleyFire [4, 0] = 2.5f; volleyFire [4, 1] = 2.5f; volleyFire [4, 2] = 0f; volleyFire [4, 3] = 0f;
		volleyFire [5, 0] = 2.5f; volleyFire [5, 1] = 2.5f; volleyFire [5, 2] = 0f; volleyFire [5, 3] = 0f;
		volleyFire [6, 0] = 2.5f; volleyFire [6, 1] = 2.5f; volleyFire [6, 2] = 0f; volleyFire [6, 3] = 2.5f;
		volleyFire [7, 0] = 2.5f; volleyFire [7, 1] = 2.5f; volleyFire [7, 2] = 0f; volleyFire [7, 3] = 2.5f;
		volleyFire [8, 0] = 2.5f; volleyFire [8, 1] = 2.5f; volleyFire [8, 2] = 0f; volleyFire [8, 3] = 2.5f;
		volleyFire [9, 0] = 2f; volleyFire [9, 1] = 2.5f; volleyFire [9, 2] = 2.5f; volleyFire [9, 3] = 2f;
		volleyFire [10, 0] = 2f; volleyFire [10, 1] = 2.5f; volleyFire [10, 2] = 2f; volleyFire [10, 3] = 2f;
		volleyFire [11, 0] = 2f; volleyFire [11, 1] = 2.5f; volleyFire [11, 2] = 1.5f; volleyFire [11, 3] = 2f;
		volleyFire [12, 0] = 2f; volleyFire [12, 1] = 2.5f; volleyFire [12, 2] = 1.5f; volleyFire [12, 3] = 1.5f;
		volleyFire [13, 0] = 2f; volleyFire [13, 1] = 2.5f; volleyFire [13, 2] = 1.5f; volleyFire [13, 3] = 1.5f;
		volleyFire [14, 0] = 2f; volleyFire [14, 1] = 2.5f; volleyFire [14, 2] = 1.5f; volleyFire [14, 3] = 1.5f;

		// Each line sets all six horton values for one wave index, and integer literals such as
		// 100 widen to float. Turret count goes from 2 to 4 at row 6, and health goes 100, 200,
		// 300 at rows 0, 3 and 9. The rate drops from about 0.3 to 0.2 at row 3 and to 0.1 at row
		// 12, alongside volley values 2, 1.5 and 1.0. Attack style codes run 1, 2, 1, 3, 2 across
		// rows 0, 3, 6, 9 and 12, so a code can recur.
		hortonTurretCount [0] = 2; hortonTurretHealth [0] = 100; hortonTurretDamage [0] = 3; hortonRateOfFire [0] = 1.0f / 3.3333333f; hortonVolleyFire [0] = 2; hortonAttackStyle [0] = 1;
		hortonTurretCount [1] = 2; hortonTurretHealth [1] = 100; hortonTurretDamage [1] = 3; hortonRateOfFire [1] = 1.0f / 3.3333333f; hortonVolleyFire [1] = 2; hortonAttackStyle [1] = 1;
		hortonTurretCount [2] = 2; hortonTurretHealth [2] = 100; hortonTurretDamage [2] = 3; hortonRateOfFire [2] = 1.0f / 3.3333333f; hortonVolleyFire [2] = 2; hortonAttackStyle [2] = 1;
		hortonTurretCount [3] = 2; hortonTurretHealth [3] = 200; hortonTurretDamage [3] = 3; hortonRateOfFire [3] = 1.0f / 5; hortonVolleyFire [3] = 1.5f; hortonAttackStyle [3] = 2;
		hortonTurretCount [4] = 2; hortonTurretHealth [4] = 200; hortonTurretDamage [4] = 3; hortonRateOfFire [4] = 1.0f / 5; hortonVolleyFire [4] = 1.5f; hortonAttackStyle [4] = 2;
		hortonTurretCount [5] = 2; hortonTurretHealth [5] = 200; hortonTurretDamage [5] = 3; hortonRateOfFire [5] = 1.0f / 5; hortonVolleyFire [5] = 1.5f; hortonAttackStyle [5] = 2;
		hortonTurretCount [6] = 4; hortonTurretHealth [6] = 200; hortonTurretDamage [6] = 4.5f; hortonRateOfFire [6] = 1.0f / 5; hortonVolleyFire [6] = 1.5f; hortonAttackStyle [6] = 1;
		hortonTurretCount [7] = 4; hortonTurretHealth [7] = 200; hortonTurretDamage [7] = 4.5f; hortonRateOfFire [7] = 1.0f / 5; hortonVolleyFire [7] = 1.5f; hortonAttackStyle [7] = 1;
		hortonTurretCount [8] = 4; hortonTurretHealth [8] = 200; hortonTurretDamage [8] = 4.5f; hortonRateOfFire [8] = 1.0f / 5; hortonVolleyFire [8] = 1.5f; hortonAttackStyle [8] = 1;
		hortonTurretCount [9] = 4; hortonTurretHealth [9] = 300; hortonTurretDamage [9] = 6; hortonRateOfFire [9] = 1.0f / 5; hortonVolleyFire [9] = 1.5f; hortonAttackStyle [9] = 3;
		hortonTurretCount [10] = 4; hortonTurretHealth [10] = 300; hortonTurretDamage [10] = 6; hortonRateOfFire [10] = 1.0f / 5; hortonVolleyFire [10] = 1.5f; hortonAttackStyle [10] = 3;
		hortonTurretCount [11] = 4; hortonTurretHealth [11] = 300; hortonTurretDamage [11] = 6; hortonRateOfFire [11] = 1.0f / 5; hortonVolleyFire [11] = 1.5f; hortonAttackStyle [11] = 3;
		hortonTurretCount [12] = 4; hortonTurretHealth [12] = 300; hortonTurretDamage [12] = 6; hortonRateOfFire [12] = 1.0f / 10; hortonVolleyFire [12] = 1.0f; hortonAttackStyle [12] = 2;
		hortonTurretCount [13] = 4; hortonTurretHealth [13] = 300; hortonTurretDamage [13] = 6; hortonRateOfFire [13] = 1.0f / 10; hortonVolleyFire [13] = 1.0f; hortonAttackStyle [13] = 2;
		hortonTurretCount [14] = 4; hortonTurretHealth [14] = 300; hortonTurretDamage [14] = 6; hortonRateOfFire [14] = 1.0f / 10; hortonVolleyFire [14] = 1.0f; hortonAttackStyle [14] = 2;

		// Each kamikaze value changes only at rows 3, 6, 9 or 12. Spawn count rises by 5 per step
		// from 20 to 40, damage goes 7.5, 12.5, 17.5, health 24, 32, 48 and speed 20, 25, 30.
		// Attack style codes run 2, 3, 1, 4, 0, using each of 0 to 4 once.
		kamikazeSpawnCount [0] = 20; kamikazeHealth [0] = 24; kamikazeDamage [0] = 7.5f; kamikazeSpeed [0] = 20; kamikazeAttackStyle [0] = 2;
		kamikazeSpawnCount [1] = 20; kamikazeHealth [1] = 24; kamikazeDamage [1] = 7.5f; kamikazeSpeed [1] = 20; kamikazeAttackStyle [1] = 2;
		kamikazeSpawnCount [2] = 20; kamikazeHealth [2] = 24; kamikazeDamage [2] = 7.5f; kamikazeSpeed [2] = 20; kamikazeAttackStyle [2] = 2;
		kamikazeSpawnCount [3] = 25; kamikazeHealth [3] = 24; kamikazeDamage [3] = 12.5f; kamikazeSpeed [3] = 20; kamikazeAttackStyle [3] = 3;
		kamikazeSpawnCount [4] = 25; kamikazeHealth [4] = 24; kamikazeDamage [4] = 12.5f; kamikazeSpeed [4] = 20; kamikazeAttackStyle [4] = 3;
		kamikazeSpawnCount [5] = 25; kamikazeHealth [5] = 24; kamikazeDamage [5] = 12.5f; kamikazeSpeed [5] = 20; kamikazeAttackStyle [5] = 3;
		kamikazeSpawnCount [6] = 30; kamikazeHealth [6] = 24; kamikazeDamage [6] = 12.5f; kamikazeSpeed [6] = 20; kamikazeAttackStyle [6] = 1;
		kamikazeSpawnCount [7] = 30; kamikazeHealth [7] = 24; kamikazeDamage [7] = 12.5f; kamikazeSpeed [7] = 20; kamikazeAttackStyle [7] = 1;
		kamikazeSpawnCount [8] = 30; kamikazeHealth [8] = 24; kamikazeDamage [8] = 12.5f; kamikazeSpeed [8] = 20; kamikazeAttackStyle [8] = 1;
		kamikazeSpawnCount [9] = 35; kamikazeHealth [9] = 32; kamikazeDamage [9] = 17.5f; kamikazeSpeed [9] = 25; kamikazeAttackStyle [9] = 4;
		kamikazeSpawnCount [10] = 35; kamikazeHealth [10] = 32; kamikazeDamage [10] = 17.5f; kamikazeSpeed [10] = 25; kamikazeAttackStyle [10] = 4;
		kamikazeSpawnCount [11] = 35; kamikazeHealth [11] = 32; kamikazeDamage [11] = 17.5f; kamikazeSpeed [11] = 25; kamikazeAttackStyle [11] = 4;
		kamikazeSpawnCount [12] = 40; kamikazeHealth [12] = 48; kamikazeDamage [12] = 17.5f; kamikazeSpeed [12] = 30; kamikazeAttackStyle [12] = 0;
		kamikazeSpawnCount [13] = 40; kamikazeHealth [13] = 48; kamikazeDamage [13] = 17.5f; kamikazeSpeed [13] = 30; kamikazeAttackStyle [13] = 0;
		kamikazeSpawnCount [14] = 40; kamikazeHealth [14] = 48; kamikazeDamage [14] = 17.5f; kamikazeSpeed [14] = 30; kamikazeAttackStyle [14] = 0;

		// Rocket count rises by 2 per step (1, 3, 5, 7, 9 at rows 0, 3, 6, 9 and 12), and health
		// doubles from 400 to 800 at row 3, then holds 1200 from row 6. aradoRateOfFire breaks the
		// three-row pattern: it is 1.5, then 0.75 from row 6, then 1.0f / 4f = 0.25 from row 10.
		// It is the only arado value that differs between rows 9 and 10.
		aradoHealth [0] = 400; aradoRocketDamage [0] = 20; aradoRocketRateOfFire [0] = 1; aradoRocketCount [0] = 1; aradoBulletDamage [0] = 3; aradoRateOfFire [0] = 1.5f; aradoAttackStyle [0] = 0;
		aradoHealth [1] = 400; aradoRocketDamage [1] = 20; aradoRocketRateOfFire [1] = 1; aradoRocketCount [1] = 1; aradoBulletDamage [1] = 3; aradoRateOfFire [1] = 1.5f; aradoAttackStyle [1] = 0;
		aradoHealth [2] = 400; aradoRocketDamage [2] = 20; aradoRocketRateOfFire [2] = 1; aradoRocketCount [2] = 1; aradoBulletDamage [2] = 3; aradoRateOfFire [2] = 1.5f; aradoAttackStyle [2] = 0;
		aradoHealth [3] = 800; aradoRocketDamage [3] = 30; aradoRocketRateOfFire [3] = 1; aradoRocketCount [3] = 3; aradoBulletDamage [3] = 4.5f; aradoRateOfFire [3] = 1.5f; aradoAttackStyle [3] = 1;
		aradoHealth [4] = 800; aradoRocketDamage [4] = 30; aradoRocketRateOfFire [4] = 1; aradoRocketCount [4] = 3; aradoBulletDamage [4] = 4.5f; aradoRateOfFire [4] = 1.5f; aradoAttackStyle [4] = 1;
		aradoHealth [5] = 800; aradoRocketDamage [5] = 30; aradoRocketRateOfFire [5] = 1; aradoRocketCount [5] = 3; aradoBulletDamage [5] = 4.5f; aradoRateOfFire [5] = 1.5f; aradoAttackStyle [5] = 1;
		aradoHealth [6] = 1200; aradoRocketDamage [6] = 30; aradoRocketRateOfFire [6] = 0.75f; aradoRocketCount [6] = 5; aradoBulletDamage [6] = 4.5f; aradoRateOfFire [6] = 0.75f; aradoAttackStyle [6] = 2;
		aradoHealth [7] = 1200; aradoRocketDamage [7] = 30; aradoRocketRateOfFire [7] = 0.75f; aradoRocketCount [7] = 5; aradoBulletDamage [7] = 4.5f; aradoRateOfFire [7] = 0.75f; aradoAttackStyle [7] = 2;
		aradoHealth [8] = 1200; aradoRocketDamage [8] = 30; aradoRocketRateOfFire [8] = 0.75f; aradoRocketCount [8] = 5; aradoBulletDamage [8] = 4.5f; aradoRateOfFire [8] = 0.75f; aradoAttackStyle [8] = 2;
		aradoHealth [9] = 1200; aradoRocketDamage [9] = 40; aradoRocketRateOfFire [9] = 0.75f; aradoRocketCount [9] = 7; aradoBulletDamage [9] = 6; aradoRateOfFire [9] = 0.75f; aradoAttackStyle [9] = 3;
		aradoHealth [10] = 1200; aradoRocketDamage [10] = 40; aradoRocketRateOfFire [10] = 0.75f; aradoRocketCount [10] = 7; aradoBulletDamage [10] = 6; aradoRateOfFire [10] = 1.0f / 4f; aradoAttackStyle [10] = 3;
		aradoHealth [11] = 1200; aradoRocketDamage [11] = 40; aradoRocketRateOfFire [11] = 0.75f; aradoRocketCount [11] = 7; aradoBulletDamage [11] = 6; aradoRateOfFire [11] = 1.0f / 4f; aradoAttackStyle [11] = 3;
		aradoHealth [12] = 1200; aradoRocketDamage [12] = 40; aradoRocketRateOfFire [12] = 0.5f; aradoRocketCount [12] = 9; aradoBulletDamage [12] = 6; aradoRateOfFire [12] = 1.0f / 4f; aradoAttackStyle [12] = 4;
		aradoHealth [13] = 1200; aradoRocketDamage [13] = 40; aradoRocketRateOfFire [13] = 0.5f; aradoRocketCount [13] = 9; aradoBulletDamage [13] = 6; aradoRateOfFire [13] = 1.0f / 4f; aradoAttackStyle [13] = 4;
		aradoHealth [14] = 1200; aradoRocketDamage [14] = 40; aradoRocketRateOfFire [14] = 0.5f; aradoRocketCount [14] = 9; aradoBulletDamage [14] = 6; aradoRateOfFire [14] = 1.0f / 4f; aradoAttackStyle [14] = 4;
	}
}
