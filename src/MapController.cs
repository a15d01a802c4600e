/*
 * Builds the chain of planet slots the player travels along, keeping reached slots on a stack and
 * upcoming slots in a queue. Awake loads orbit path assets from folders numbered 0 to 9 and from
 * custom folders, splitting each into small and big paths. It then creates three slots and
 * advances once, leaving one reached slot and three ahead. Each MoveSlots call appends one new
 * slot and moves the queue head onto the reached stack. CreateSlotAtEnd advances the galaxy and
 * planet counters that decide checkpoints, orbits and shields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.MinMaxRange;
using UnityEngine;
using UnityEngine.Events;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public class MapController : MonoBehaviour
{
	/// <summary>
	/// Raised at the end of each MoveSlots, after the new current slot has been pushed.
	/// </summary>
	public event UnityAction PlanetReached = () => {};
	
	[SerializeField] private Slot _normalSlotPrefab;
	[SerializeField] private Slot _checkpointSlotPrefab;
	/// <summary>
	/// Horizontal gap to the previous slot, multiplied by the random sign so each slot lands left
	/// or right of it.
	/// </summary>
	[SerializeField] private MinMaxFloat xOffset = new MinMaxFloat(1, 2);
	/// <summary>
	/// Added without a sign, so with the default range each slot sits above the previous one.
	/// </summary>
	[SerializeField] private MinMaxFloat yOffset = new MinMaxFloat(1, 2);

	/// <summary>
	/// Only the sign of this draw is used; Mathf.Sign gives 1 for zero.
	/// </summary>
	private static readonly MinMaxFloat SignRandomizer = new MinMaxFloat(-1, 1);
	private static readonly MinMaxFloat ShieldRandomizer = new MinMaxFloat(0, 1);

	/// <summary>
	/// The top of the stack is the current slot.
	/// </summary>
	private readonly Stack<Slot> _reachedSlots = new Stack<Slot>();
	private readonly Queue<Slot> _unreachedSlots = new Queue<Slot>();

	/// <summary>
	/// These counters describe the slot CreateSlotAtEnd builds next, not where the player is.
	/// </summary>
	private int _galaxyIndex;
	private int _planetIndex;

	private OrbitPath[] _allOrbits;
	/// <summary>
	/// Flattened over all numbered folders and used as the fallback when a galaxy's own folder has
	/// no paths.
	/// </summary>
	private OrbitPath[] _allSmallOrbits;
	private OrbitPath[] _allBigOrbits;
	/// <summary>
	/// Indexed by folder number; the small and big entries stay null for a folder with no assets.
	/// </summary>
	private OrbitPath[][] _orbits;
	private OrbitPath[][] _smallOrbits;
	private OrbitPath[][] _bigOrbits;
	private OrbitPath _shieldOrbit;
	
	/// <summary>
	/// Counts orbit-bearing, non-final planets since the last shield and gates TrySpawnShield.
	/// </summary>
	private int _planetsWithoutShield;
	private int _shieldsInCurrentGalaxy;
	/// <summary>
	/// Chosen one slot ahead: it offsets the next slot and is also stored on the current one as
	/// NextPlanetSign.
	/// </summary>
	private float _nextSign;
	
	/// <summary>
	/// Filled with Dictionary.Add, so a repeated folder name throws.
	/// </summary>
	private readonly Dictionary<string, OrbitPath[]> _customSmallOrbitFolders = new Dictionary<string, OrbitPath[]>();
	private readonly Dictionary<string, OrbitPath[]> _customBigOrbitFolders = new Dictionary<string, OrbitPath[]>();
	
	private Transform _reachedSlotsParent;
	private Transform _unreachedSlotsParent;

	public static MapController Ref { get; private set; }

	/// <summary>
	/// Null when the queue is empty; a Queue enumerates from its head.
	/// </summary>
	public Slot NextSlot => _unreachedSlots.FirstOrDefault();
	/// <summary>
	/// A Stack enumerates from its top, so this is the most recently reached slot.
	/// </summary>
	public Slot CurrentSlot => _reachedSlots.FirstOrDefault();
	
	/// <summary>
	/// Needs a current slot; with none this throws.
	/// </summary>
	public int CurrentGalaxyPlanetCount => GalaxiesConfig.Ref.GetConfig(CurrentSlot.GalaxyIndex).PlanetCount;
	
	
	/// <summary>
	/// Appending first keeps the queue length unchanged. Clearing the reached slots at a checkpoint
	/// leaves that checkpoint as the stack's only entry, which RebuildFromCheckpoint keeps as its
	/// base.
	/// </summary>
	public void MoveSlots()
	{
		CreateSlotAtEnd();

		if (NextSlot.IsCheckpoint)
		{
			foreach (var reachedSlot in _reachedSlots.ToArray())
				Destroy(reachedSlot.gameObject);
			
			_reachedSlots.Clear();
		}

		var slot = _unreachedSlots.Dequeue();
		_reachedSlots.Push(slot);
		slot.transform.SetParent(_reachedSlotsParent);
		PlanetReached();	
	}

	/// <summary>
	/// Trace: reached C, A, B (B on top), unreached X, Y. B then A go onto the temporary stack and
	/// come off as A, B, giving X, Y, A, B. Rotating two entries yields A, B, X, Y, so the player
	/// replays from the slot after the base.
	/// </summary>
	public void RebuildFromCheckpoint()
	{
		var unreachedSlotsCount = _unreachedSlots.Count;
		var currentPlayerSlots = new Stack<Slot>();
		
		while (_reachedSlots.Count > 1)
		{
			currentPlayerSlots.Push(_reachedSlots.Pop());
		}

		while (currentPlayerSlots.Count > 0)
		{
			var currentPlayerSlot = currentPlayerSlots.Pop();
			currentPlayerSlot.CachedTransform.SetParent(_unreachedSlotsParent);
			currentPlayerSlot.RespawnAll();
			_unreachedSlots.Enqueue(currentPlayerSlot);
		}
			
		for (int i = 0; i < unreachedSlotsCount; i++)
		{
			_unreachedSlots.Enqueue(_unreachedSlots.Dequeue());
		}		
	}

	/// <summary>
	/// Orbit lists and containers must exist before the first CreateSlotAtEnd, which reads them.
	/// </summary>
	private void Awake()
	{
		Ref = this;
		
		_orbits = new OrbitPath[10][];
		_smallOrbits = new OrbitPath[10][];
		_bigOrbits = new OrbitPath[10][];

		var allOrbitsList = new List<OrbitPath>();
		var allSmallOrbitsList = new List<OrbitPath>();
		var allBigOrbitsList = new List<OrbitPath>();
		
		for (int i = 0; i < 10; i++)
		{
			_orbits[i] = Resources.LoadAll<OrbitPath>("Paths\\" + i);

			if (_orbits[i] == null || _orbits[i].Length == 0)
				continue;
			
			_smallOrbits[i] = _orbits[i].Where(a => !a.IsBig).ToArray();
			_bigOrbits[i] = _orbits[i].Where(a => a.IsBig).ToArray();
			
			allOrbitsList.AddRange(_orbits[i]);
			allSmallOrbitsList.AddRange(_smallOrbits[i]);
			allBigOrbitsList.AddRange(_bigOrbits[i]);
		}

		foreach (var name in GalaxiesConfig.Ref.CustomFolderNames)
		{
			if (name.IsNullOrEmpty()) continue;
			
			var orbits = Resources.LoadAll<OrbitPath>("Paths\\" + name);
			
			_customSmallOrbitFolders.Add(name, orbits.Where(a => !a.IsBig).ToArray());
			_customBigOrbitFolders.Add(name, orbits.Where(a => a.IsBig).ToArray());	
		}
		
		_allOrbits = allOrbitsList.ToArray();
		_allSmallOrbits = allSmallOrbitsList.ToArray();
		_allBigOrbits = allBigOrbitsList.ToArray();
		
		_shieldOrbit = Resources.Load<OrbitPath>("Shield");
		
		_reachedSlotsParent = CreateContainer("Reached slots");
		_unreachedSlotsParent = CreateContainer("Unreached slots");
		
		// The first slot is forced to the origin, so this sign only affects the second slot.
		RandomizeNextSign();
		CreateSlotAtEnd();
		CreateSlotAtEnd();
		CreateSlotAtEnd();
		
		// Moves the first slot onto the reached stack so CurrentSlot is set from the start.
		MoveSlots();
	}

	private void CreateSlotAtEnd()
	{
		var position = new Vector3(_nextSign * xOffset.GetRandomValue(), yOffset.GetRandomValue(), 0);

		if (_reachedSlots.Count == 0 && _unreachedSlots.Count == 0)
			position = Vector3.zero;

		// Positions are relative to the last queued slot, chaining offsets along the path.
		if (_unreachedSlots.Count > 0)
			position += _unreachedSlots.Last().Position;

		var galaxyConfig = GalaxiesConfig.Ref.GetConfig(_galaxyIndex);
		// Planet 0 of every galaxy after the first uses the checkpoint prefab.
		var isCheckpoint = _planetIndex == 0 && _galaxyIndex > 0;
		var prefab = (!isCheckpoint) ? _normalSlotPrefab : _checkpointSlotPrefab;
		var slot = Instantiate(prefab, position, Quaternion.identity, _unreachedSlotsParent);
		slot.name = $"Planet ({_galaxyIndex}:{_planetIndex})";
		slot.GalaxyIndex = _galaxyIndex;
		slot.PlanetIndex = _planetIndex;
		
		_unreachedSlots.Enqueue(slot);
		
		RandomizeNextSign();
		slot.NextPlanetSign = _nextSign >= 0;

		if (slot.IsCheckpoint)
		{
			slot.name += " Checkpoint";
			_shieldsInCurrentGalaxy = 0;
		}
		else if (_galaxyIndex > 0 || _planetIndex > 1)
		{
			var includeEarlier = galaxyConfig.IncludeEarlier;
			var randomOrbit = !galaxyConfig.IsFixedOrder;
			// The last planet, at index PlanetCount, gets an extra big orbit and never a shield.
			var isPlanetMax = _planetIndex == galaxyConfig.PlanetCount;

			var prefabs = ChoosePathPrefabs(_smallOrbits, _galaxyIndex, _allSmallOrbits, includeEarlier);
			TryConcatCustomFolder(ref prefabs, galaxyConfig.CustomFolder, false);
			
			CreateOrbit(slot, prefabs, randomOrbit);

			if (isPlanetMax)
			{
				prefabs = ChoosePathPrefabs(_bigOrbits, _galaxyIndex, _allBigOrbits, includeEarlier);
				TryConcatCustomFolder(ref prefabs, galaxyConfig.CustomFolder, true);
				
				CreateOrbit(slot, prefabs, true);
			}
			else if (TrySpawnShield(slot))
			{
				_planetsWithoutShield = 0;
			}
			else
			{
				_planetsWithoutShield++;
			}
		}

		// With PlanetCount 3, indexes run 0 to 3; after 3 the index wraps to 0 and the galaxy
		// index rises.
		_planetIndex++;
		
		if (_planetIndex > galaxyConfig.PlanetCount)
		{
			_planetIndex = 0;
			_galaxyIndex++;
		}
	}

	/// <summary>
	/// Checks run in order: a player who already has a shield, the per-galaxy cap, the minimum gap,
	/// then a chance roll. With Min 2, Max 5 and chance 0.3, three planets since the last shield
	/// spawn one only on a draw below 0.3; at five it always spawns.
	/// </summary>
	private bool TrySpawnShield(Slot slot)
	{
		if (Player.Ref && Player.Ref.ShieldCount > 0)
			return false;
		
		if (_shieldsInCurrentGalaxy >= ShieldConfig.Ref.MaxShieldsPerGalaxy)
			return false;
		
		if (_planetsWithoutShield < ShieldConfig.Ref.MinPlanetsWithoutShield)
			return false;
		
		if (_planetsWithoutShield < ShieldConfig.Ref.MaxPlanetsWithoutShield && ShieldRandomizer.GetRandomValue() >= ShieldConfig.Ref.ShieldChance)
			return false;
		
		slot.CreateOrbit(_shieldOrbit);
		_shieldsInCurrentGalaxy++;
		return true;
	}

	/// <summary>
	/// Appends the named custom folder's paths; returns false and leaves the array as it is for a
	/// blank or unknown name.
	/// </summary>
	private bool TryConcatCustomFolder(ref OrbitPath[] orbits, string folderName, bool isBig)
	{
		if (folderName.IsNullOrEmpty())
			return false;
		
		var dict = (!isBig) ? _customSmallOrbitFolders : _customBigOrbitFolders;
		
		if (dict.TryGetValue(folderName, out var customOrbits))
		{
			orbits = orbits.Concat(customOrbits).ToArray();
			return true;
		}

		return false;
	}
	
	private Transform CreateContainer(string containerName)
	{
		var result = new GameObject(containerName).transform;
		result.SetParent(transform);
		result.localPosition = Vector3.zero;
		
		return result;
	}

	/// <summary>
	/// Yields the paths of every folder below the current index, skipping null entries.
	/// </summary>
	private IEnumerable<OrbitPath> GetEarlierPaths(int currentGalaxyIndex, bool isBig)
	{
		var orbits = (!isBig) ? _smallOrbits : _bigOrbits;
		
		for (int i = 0; i < currentGalaxyIndex; i++)
		{
			if (i >= orbits.Length)
				break;
			
			// An earlier empty folder left its entry null and adds no paths.
			if (orbits[i] == null)
				continue;
			
			foreach (var orbit in orbits[i])
				yield return orbit;
		}
	}

	/// <summary>
	/// Falls back to the flattened list when this galaxy's folder is missing or empty. Comparing by
	/// reference with _bigOrbits tells GetEarlierPaths which set to read.
	/// </summary>
	private OrbitPath[] ChoosePathPrefabs(OrbitPath[][] orbitPrefabs,
		int index,
		OrbitPath[] backupPrefabs,
		bool includeEarlier)
	{
		if (orbitPrefabs == null || index >= orbitPrefabs.Length || index < 0 || orbitPrefabs[index] == null || orbitPrefabs[index].Length == 0)
		{
			return backupPrefabs;
		}

		return (!includeEarlier) ? orbitPrefabs[index] : orbitPrefabs[index].Concat(GetEarlierPaths(index, orbitPrefabs == _bigOrbits)).ToArray();
	}

	/// <summary>
	/// Fixed order uses PlanetIndex minus one modulo the path count: planet 4 with 3 paths uses
	/// index 0. Custom paths appended earlier lengthen this cycle.
	/// </summary>
	private Orbit CreateOrbit(Slot slot, OrbitPath[] orbitPrefabs, bool randomOrbit) 
	{
		var orbitPath = (!randomOrbit) ? orbitPrefabs[(slot.PlanetIndex - 1) % orbitPrefabs.Length] : orbitPrefabs.GetRandomElement();
		return slot.CreateOrbit(orbitPath);
	}

	private void RandomizeNextSign()
	{
		_nextSign = Mathf.Sign(SignRandomizer.GetRandomValue());
	}

	/// <summary>
	/// Draws the current-to-next link in the scene view during play.
	/// </summary>
	private void OnDrawGizmos()
	{
		if (Application.isPlaying && CurrentSlot && NextSlot)
		{
			Gizmos.color = Color.cyan;
			Gizmos.DrawLine(CurrentSlot.Position, NextSlot.Position);
		}
	}
}
