/*
 * Describes an orbit shape, where each unit of path percent is one full revolution. The radius is
 * a time-looped curve value plus a sine wobble along the lap. It also lists the starting path
 * offsets of enemy groups spread evenly around the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu]
public class OrbitPath : ScriptableObject
{
	private const string BigOrbitNamePattern = "Big";

	[SerializeField] public Enemy _enemyPrefab;
	[SerializeField] private float _pathOffset = 0;
	[SerializeField] private float _sinOffset = 0;
	[SerializeField] private int[] _enemyGroups = new[] { 1 };
	[SerializeField] private float _radius = 1.0f;
	[SerializeField] private float _speed = 1.0f;
	[SerializeField] private float _enemyDistance = 0.05f;
	[SerializeField] private float _sinWidth = 1.0f;
	[SerializeField] private int _sinLength = 1;
	[SerializeField] private AnimationCurve _speedCurve = AnimationCurve.Constant(0, 1, 1);
	[SerializeField] private AnimationCurve _radiusCurve = AnimationCurve.Constant(0, 1, 1);

	/// <summary>
	/// MapController splits assets into small and big paths on this test of the asset name.
	/// </summary>
	public bool IsBig => name.Contains(BigOrbitNamePattern);

	public float GetSpeedMultiplier(float pathPercent)
	{
		return _speedCurve.Evaluate(pathPercent) * _speed;
	}

	/// <summary>
	/// Rotates up counterclockwise around Z, so 0.25 points left and 1.0 is a full lap.
	/// </summary>
	public Vector2 GetPositionOffset(float pathPercent)
	{
		pathPercent += _pathOffset;
		
		var rotationPosition = Quaternion.AngleAxis(pathPercent * 360, Vector3.forward) * Vector3.up;
		// _sinLength of 3 makes the radius swing by plus or minus _sinWidth three times per lap.
		var sinOffset = Mathf.Sin(2 * Mathf.PI * _sinLength * pathPercent - _sinOffset);
		var radius = CalcRadius() + (sinOffset * _sinWidth);
		return (Vector2)rotationPosition * radius;
	}

	public float[] CalcEnemyOffsets()
	{
		return EnumerateEnemies().ToArray();
	}
	
	private float CalcRadius()
	{
		// The radius curve loops once per second; outside play mode the current millisecond stands
		// in for game time.
		var time = (Application.isPlaying) ? Time.time : (float)DateTime.Now.Millisecond / 1000;
		var playTime = time % 1;
		return _radiusCurve.Evaluate(playTime) * _radius;
	}
	
	/// <summary>
	/// Groups are centred at i divided by the group count. With groups {3, 1} and distance 0.05,
	/// offsets are -0.05, 0, 0.05 and then 0.5.
	/// </summary>
	private IEnumerable<float> EnumerateEnemies()
	{
		var groups = _enemyGroups.Length;
		
		for (int i = 0; i < groups; i++)
		{
			var groupCenter = CalcGroupCenter(i, groups);

			foreach (var enemyOffset in EnumerateGroups(groupCenter, _enemyGroups[i]))
				yield return enemyOffset;
		}
	}

	private IEnumerable<float> EnumerateGroups(float pathOffset, int enemies)
	{
		// Shifting by half the group's width centres the enemies on the group centre.
		var width = (enemies - 1) * _enemyDistance;
		pathOffset -= width / 2;
		
		for (int i = 0; i < enemies; i++)
			yield return pathOffset + i * _enemyDistance;
	}

	private float CalcGroupCenter(int groupIndex, int groupCount)
	{
		return (float)groupIndex / groupCount;
	}
}
