/*
 * Caches the bounds of the Renderer on each collider's GameObject the first time that collider is
 * looked up, keyed by instance ID. Cached bounds stay as first read until Clear empties the map.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using LostPolygon.SwiftShadows.Internal;

namespace LostPolygon.SwiftShadows {
	public class ColliderToRendererBoundsCache {
		private sealed class ColliderEqualityComparer: IEqualityComparer<Collider> {
			public bool Equals(Collider x, Collider y) {
				return x.GetInstanceID() == y.GetInstanceID();
			}

			public int GetHashCode(Collider obj) {
				return 0;
			}
		}

		private readonly ExposedDictionary<Collider, Bounds> _map = new ExposedDictionary<Collider, Bounds>(new ColliderEqualityComparer());

		public bool GetRendererBoundsFromCollider(Collider collider, out Bounds bounds) {
			if (!_map.TryGetValue(collider, out bounds)) {
				Renderer renderer = collider.GetComponent<Renderer>();
				// With no renderer, nothing is cached, so the next call for this collider searches
				// again.
				if (renderer == null)
					return false;

				bounds = renderer.bounds;
				_map.Add(collider, bounds);
			}

			return true;
		}

		public void Clear() {
			_map.Clear();
		}
	}
}
