/*
 * Pairs two sequences element by element, and finds the position of the first item that matches a
 * predicate.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public static class IEnumerableExtension {
	public static IEnumerable<TResult> JoinByPosition<Ta, Tb, TResult>
		(this IEnumerable<Ta> qa, IEnumerable<Tb> qb, Func<Ta, Tb, TResult> makePair) {
		// Runs lazily and stops at the shorter sequence, so lengths 3 and 5 give 3 pairs.
		using (var ia = qa.GetEnumerator ())
		using (var ib = qb.GetEnumerator ())
			while (ia.MoveNext () && ib.MoveNext ())
				yield return makePair (ia.Current, ib.Current);
	}
	/// <summary>
	/// Finds the index of.
	/// </summary>
	/// <returns>The index of.</returns>
	/// <param name="items">Items.</param>
	/// <param name="predicate">Predicate.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static int FindIndex <T> (this IEnumerable<T> items, Func<T, bool> predicate) {
		if (items == null) {
			throw new ArgumentNullException ("items");
		}
		if (predicate == null) {
			throw new ArgumentNullException ("predicate");
		}

		// The index is zero-based, so for [4, 7, 9] and x > 5 the result is 1, while no match or
		// an empty sequence gives -1.
		int retVal = 0;
		foreach (var item in items) {
			if (predicate (item)) {
				return retVal;
			}
			retVal++;
		}
		return -1;
	}
}
