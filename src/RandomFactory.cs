/*
 * Picks random elements, using extension methods on arrays and sequences and a prefab holder that
 * returns one prefab by index or at random.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public static class RandomExtensions {
    public static T Rnd<T>(this T[] items) {
        return items[Random.Range(0, items.Length)];
    }
    public static T Rnd<T>(this IEnumerable<T> items) {
        return items.ToList()[Random.Range(0, items.Count())];
    }
}

public class RandomFactory
{
	public GameObject[] Objects;

	public GameObject Get(int i)
	{
		if (i >= 0 && i < this.Objects.Length) {
			return this.Objects[i];
		}
		return null;
	}

	public GameObject GetRandom()
	{
		// Integer Random.Range excludes its upper bound, so the index is valid for any non-empty
		// array.
		return this.Get(Random.Range(0, this.Objects.Length));
	}
}
