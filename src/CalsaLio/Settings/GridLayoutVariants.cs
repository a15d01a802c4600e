/*
 * Changes the GridLayoutGroup's padding, cell size and spacing to match how many children are
 * active. On each frame where the transform reports a change, the active child count is checked
 * against each variant's index list. The first variant that matches is used, or the default
 * variant if none match. The layout is applied again only when the count differs from the last
 * count applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Settings
{
    [RequireComponent(typeof(GridLayoutGroup))]
    public class GridLayoutVariants : MonoBehaviour
    {
        [Serializable]
        internal class GridLayoutVariant
        {
            [Tooltip("Splited by ; or , or / or space")]
            [SerializeField] private string indexes;
            [SerializeField] protected RectOffset padding = new RectOffset();
            [SerializeField] protected Vector2 cellSize = new Vector2(100, 100);
            [SerializeField] protected Vector2 spacing = Vector2.zero;

            public bool ContainsIndex(int index)
            {
                // Tokens are compared as exact text. For example, "2;3, 5" splits into "2", "3",
                // "" and "5", so counts 2, 3 and 5 match, while "02" would not match 2.
                string[] tokens = indexes.Split(';', ',', '/', ' ');
                return tokens.Any(x => x.Equals(index.ToString()));
            }

            public void Apply(GridLayoutGroup gridLayoutGroup)
            {
                // RectOffset is a class, so the grid and this variant end up sharing one padding
                // instance.
                gridLayoutGroup.padding = padding;
                gridLayoutGroup.cellSize = cellSize;
                gridLayoutGroup.spacing = spacing;
            }
        }

        [SerializeField] private GridLayoutVariant defaultVariant;
        [SerializeField] private List<GridLayoutVariant> variants;

        private int lastChildrenCount;
        private GridLayoutGroup grid;

        /// <summary>
        /// Caches the component on first use; RequireComponent makes sure one exists.
        /// </summary>
        private GridLayoutGroup Grid => grid != null ? grid : grid = GetComponent<GridLayoutGroup>();

        private void Update()
        {
            if (transform.hasChanged)
                TryApplyVariant();
        }

        private void TryApplyVariant()
        {
            int activeChildrenCount = transform.Cast<Transform>().Count(x => x.gameObject.activeInHierarchy);
            // Variants are searched in list order, so the earliest variant that lists the count
            // wins.
            GridLayoutVariant variant = variants.FirstOrDefault(x => x.ContainsIndex(activeChildrenCount));
            if (variant == null)
                variant = defaultVariant;

            // lastChildrenCount starts at 0, so if the first check finds zero active children, no
            // variant is applied.
            if (activeChildrenCount != lastChildrenCount)
            {
                variant.Apply(Grid);
                lastChildrenCount = activeChildrenCount;
            }
        }
    }
}
