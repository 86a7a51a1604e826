/*
 * Moves a point part of the way toward a target, with the fraction chosen by the distance between
 * them. LerpTowards checks the arrays, gets the fraction from ComputeWeight, and updates current
 * in place, returning that same array.
 */
using System;

namespace Configuration
{
  public class InterpolationMath
  {
    private const float FarWeight = 0.333f;

    private const float LowThreshold = 0.001f;

    private const float NearWeight = 0.6f;

    private const float HighThreshold = 0.3f;

    private InterpolationMath()
    {
    }

    public static float[] LerpTowards(float minDistance, float maxDistance, float[] target, float[] current)
    {
      // Null or mismatched arrays give an empty array, and current is left untouched.
      if (target == null || current == null)
      {
        return new float[0];
      }
      if (target.Length != current.Length)
      {
        return new float[0];
      }
      // The weight is 0 for arrays that do not have three elements, so such arrays come back
      // unchanged.
      float weight = InterpolationMath.ComputeWeight(minDistance, maxDistance, target, current);
      for (int i = 0; i < target.Length; i++)
      {
        current[i] += weight * (target[i] - current[i]);
      }
      return current;
    }

    /// <summary>
    /// For example, current (0,0,0) and target (3,4,0) are a distance of 5 apart; with a min of 1
    /// and a max of 10 the weight is 0.6, so current becomes (1.8,2.4,0). A distance below the min
    /// gives 0, and a distance at or above the max gives 0.333.
    /// </summary>
    private static float ComputeWeight(float minDistance, float maxDistance, float[] target, float[] current)
    {
      if (current.Length != 3 || target.Length != 3)
      {
        return 0f;
      }
      float targetX = target[0];
      float targetY = target[1];
      float targetZ = target[2];
      float currentX = current[0];
      float currentY = current[1];
      float currentZ = current[2];
      float distance = (float)Math.Sqrt((double)(float)(Math.Pow((double)(currentX - targetX), 2.0) + Math.Pow((double)(currentY - targetY), 2.0) + Math.Pow((double)(currentZ - targetZ), 2.0)));
      if (distance < minDistance)
      {
        return 0f;
      }
      if (distance >= minDistance && distance < maxDistance)
      {
        return 0.6f;
      }
      return 0.333f;
    }
  }
}
