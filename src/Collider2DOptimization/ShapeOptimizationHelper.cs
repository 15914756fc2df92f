/*
 * Thins a point path by Douglas-Peucker. DouglasPeuckerReduction seeds the kept indices with both
 * ends. Reduce keeps the point of each span that lies farthest from the span's chord, when that
 * distance beats the tolerance, and then splits the span there; PerpendicularDistance measures it.
 * The indices are sorted back into path order before the points are copied.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Collider2DOptimization {
    /// <summary>
    /// Douglas-Peucker reduction of a point path; the first and last points are always kept.
    /// </summary>
    public static class ShapeOptimizationHelper {
        public static List<Vector2> DouglasPeuckerReduction(List<Vector2> points, double tolerance) {
            if (points.Count < 3)
                return new List<Vector2>(points);

            var keep = new List<int> { 0, points.Count - 1 };
            Reduce(points, 0, points.Count - 1, tolerance, keep);
            keep.Sort();
            return keep.ConvertAll(i => points[i]);
        }

        //keeps the point farthest from the segment first-last when it lies beyond tolerance, then splits there
        static void Reduce(List<Vector2> points, int first, int last, double tolerance, List<int> keep) {
            double max = 0;
            int index = 0;
            for (int i = first + 1; i < last; i++) {
                double distance = PerpendicularDistance(points[first], points[last], points[i]);
                // Strictly greater, so a tie keeps the earlier point, and a span whose inner
                // points all lie on its chord adds nothing.
                if (distance > max) {
                    max = distance;
                    index = i;
                }
            }
            // Take (0,0),(1,0.1),(2,0),(2,2),(0,2) at tolerance 0.5. Index 2 lies 2 off the chord
            // and is kept. (1,0.1) lies 0.1 from (0,0)-(2,0) and is dropped. (2,2) lies 1.41 from
            // (2,0)-(0,2) and is kept.
            if (max > tolerance) {
                keep.Add(index);
                Reduce(points, first, index, tolerance, keep);
                Reduce(points, index, last, tolerance, keep);
            }
        }

        static double PerpendicularDistance(Vector2 a, Vector2 b, Vector2 p) {
            double dx = b.x - a.x, dy = b.y - a.y;
            double length = Math.Sqrt(dx * dx + dy * dy);
            if (length == 0)
                return Math.Sqrt((p.x - a.x) * (p.x - a.x) + (p.y - a.y) * (p.y - a.y));
            return Math.Abs(dx * (a.y - p.y) - dy * (a.x - p.x)) / length;
        }
    }
}
