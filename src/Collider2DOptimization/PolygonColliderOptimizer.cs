using System.Collections.Generic;

using UnityEngine;

namespace Collider2DOptimization {
    [AddComponentMenu("2D Collider Optimization/ Polygon Collider Optimizer")]
    [RequireComponent(typeof(PolygonCollider2D))]
    /// <summary>
    /// Reduces the vertexes on PolygonColliders using the Douglas-Peucker algorithm on constant changes in the editor. Use this in editor
    /// </summary>
    public class PolygonColliderOptimizer : MonoBehaviour {
        /// <summary>
        /// Maximum deviation allowed when removing vertices; zero or below restores the original
        /// paths.
        /// </summary>
        public double tolerance; //tolerance for reduction - Vertex count is reduced to its smallest definition that still looks identical place a constant you can change between 0 - 1

        PolygonCollider2D coll;
        private List<List<Vector2>> originalPaths = new List<List<Vector2>>();


        private void Awake() {
            // Overrides any inspector value on every Awake.
            tolerance = .5; //set a default that works for most things as a base
            OnValidate(); //make sure tolerance is within threshold for changes
        }

        //constant changes to the editor performs this - used to configure optimization
        private void OnValidate() {
            // Original paths are captured once, on first validation, so repeated changes always
            // reduce from the unreduced shape.
            if (coll == null) {
                coll = GetComponent<PolygonCollider2D>(); //locate collider
                for (int i = 0; i < coll.pathCount; i++) {
                    //store the current polygon path for referrance
                    originalPaths.Add(new List<Vector2>(coll.GetPath(i))); //the polygon path
                }
            }


            // Path indices match the collider's, so the path count must not change after capture.
            if (tolerance <= 0) {
                for (int i = 0; i < originalPaths.Count; i++) {
                    List<Vector2> path = originalPaths[i];
                    coll.SetPath(i, path.ToArray());
                }
            }
            else {
                for (int i = 0; i < originalPaths.Count; i++) {
                    List<Vector2> path = originalPaths[i];
                    path = ShapeOptimizationHelper.DouglasPeuckerReduction(path, tolerance);
                    //apply new path to collider
                    coll.SetPath(i, path.ToArray());
                }
            }


        }


    }

}
