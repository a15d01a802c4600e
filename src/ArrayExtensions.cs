using UnityEngine;

public static class ArrayExtensions
{
    public static T GetRandomElement<T>(this T[] array)
    {
        // Range's upper bound is exclusive for ints; an empty array throws.
        return array[Random.Range(0, array.Length)];
    }
}
