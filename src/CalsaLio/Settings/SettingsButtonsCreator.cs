/*
 * On Awake, creates an instance of every listed button prefab as a child of this object, in list
 * order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Settings
{
    public class SettingsButtonsCreator : MonoBehaviour
    {
        [SerializeField] private List<Transform> buttonsPrefabs;

        private void Awake()
        {
            foreach (var prefab in buttonsPrefabs)
                Instantiate(prefab, transform);
        }
    }
}
