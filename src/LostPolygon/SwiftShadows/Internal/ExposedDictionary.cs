/*
 * Dictionary subclass adding only a constructor that takes the key comparer.
 */
using System.Collections.Generic;

namespace LostPolygon.SwiftShadows.Internal {
	public class ExposedDictionary<TKey, TValue> : Dictionary<TKey, TValue> {
		public ExposedDictionary(IEqualityComparer<TKey> comparer) : base(comparer) {
		}
	}
}
