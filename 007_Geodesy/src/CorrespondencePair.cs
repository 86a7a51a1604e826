/*
 * Holds one matched point: its source and target coordinates, an index, and three per-pair values
 * (weight, confidence, tolerance).
 */
namespace Geodesy {
    public class CorrespondencePair {
        
        public int Index;
        
        public double SourceX;
        
        public double SourceY;
        
        public double Weight;
        
        public double TargetX;
        
        public double TargetY;
        
        public double Confidence;
        
        public double Tolerance;
        
        /// <summary>
        /// Copies each argument into the public field of the same name with no checks, so any
        /// value, NaN included, is kept as given.
        /// </summary>
        public CorrespondencePair(int index, double sourceX, double sourceY, double weight, double targetX, double targetY, double confidence, double tolerance) {
            this.Index = index;
            this.SourceX = sourceX;
            this.SourceY = sourceY;
            this.Weight = weight;
            this.TargetX = targetX;
            this.TargetY = targetY;
            this.Confidence = confidence;
            this.Tolerance = tolerance;
        }
    }
}
