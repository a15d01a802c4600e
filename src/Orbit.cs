/*
 * Moves one orbit's enemies around a fixed centre along an OrbitPath. Start caches the transform's
 * position and rotation and spawns one enemy per offset the path yields. Each Update advances
 * every live enemy's path percent by its speed times frame time and places it at centre plus path
 * offset. Enemies leave the list through their EnemyKilled event.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Utils.MinMaxRange;
using UnityEngine;

public class Orbit : MonoBehaviour
{
	private readonly List<Enemy> _enemies = new List<Enemy>();

	/// <summary>
	/// One random starting phase shared by all enemies on this orbit, drawn again on each enable.
	/// </summary>
	private readonly MinMaxFloat _initialPercentOffsetRange = new MinMaxFloat(0.0f, 1.0f);
	/// <summary>
	/// Gives each orbit up to ten percent faster or slower motion.
	/// </summary>
	private readonly MinMaxFloat _globalSpeedMultiplierRange = new MinMaxFloat(0.9f, 1.1f);

	private int _enemyCount;
	private float _globalSpeedMultiplier;
	private float _pathPercentOffset;

	public OrbitPath OrbitPath { get; set; }
	/// <summary>
	/// At its default of zero, enemies do not move.
	/// </summary>
	public float DifficultySpeedMultiplier { get; set; }
	public bool IsBig => OrbitPath == null ? false : OrbitPath.IsBig;

	private void ForceKillEnemies()
	{
		// Loops over a copy, since OnEnemyKilled removes entries if an enemy reports its death
		// during the loop.
		foreach (var enemy in _enemies.ToArray())
			enemy.ForceKill();
	}

	public void PlanetReached()
	{
		foreach (var enemy in _enemies.ToArray())
			enemy.PlanetReached();
	}

	public void RespawnEnemies()
	{
		ForceKillEnemies();
		CreateEnemies();
	}
	
	private Transform CachedTransform { get; set; }
	private Vector2 CachedPosition { get; set; }
	private Quaternion CachedRotation { get; set; }
	
	private void Awake()
	{
		CachedTransform = transform;
	}

	private void OnEnable()
	{
		_globalSpeedMultiplier = _globalSpeedMultiplierRange.GetRandomValue();
		_pathPercentOffset = _initialPercentOffsetRange.GetRandomValue();
	}

	private void Start()
	{
		// Cached once, so enemies keep circling this point even if the orbit moves later.
		CachedPosition = CachedTransform.position;
		CachedRotation = CachedTransform.rotation;
		
		CreateEnemies();
	}

	private void Update()
	{
		if (OrbitPath == null)
			return;
		
		for (int i = 0; i < _enemies.Count; i++)
			UpdateEnemy(_enemies[i]);
	}

	private void UpdateEnemy(Enemy enemy)
	{
		if (enemy.IsKilled)
			return;
		
		// With curve 1, speed 0.5, global 1.1 and difficulty 1, this is 0.55 path units per
		// second, one lap in about 1.8 seconds.
		var speedMultiplier = OrbitPath.GetSpeedMultiplier(enemy.PathPercent) * _globalSpeedMultiplier * DifficultySpeedMultiplier;			
		enemy.PathPercent += speedMultiplier * Time.deltaTime;
		
		var positionOffset = OrbitPath.GetPositionOffset(enemy.PathPercent);
		enemy.Position = CachedPosition + positionOffset;
	}

	private void CreateEnemies()
	{
		// Each enemy starts at the shared phase plus its own group offset.
		foreach (var pathPercentOffset in OrbitPath.CalcEnemyOffsets())
			CreateEnemy().PathPercent += pathPercentOffset;
	}

	private Enemy CreateEnemy()
	{
		var enemy = Instantiate(OrbitPath._enemyPrefab, CachedPosition, CachedRotation);
		enemy.CachedTransform.SetParent(CachedTransform);
		enemy.PathPercent = _pathPercentOffset;
		enemy.EnemyKilled += OnEnemyKilled;
		
		_enemies.Add(enemy);
		return enemy;
	}

	private void OnEnemyKilled(Enemy killedEnemy)
	{
		// Unsubscribing stops a removed enemy from calling back again.
		_enemies.Remove(killedEnemy);
		killedEnemy.EnemyKilled -= OnEnemyKilled;
	}
}
