/*
 * Supplies axis scaling strategies that set an axis's start, end, label count, mark count and
 * label format from a data minimum and maximum. The default strategy hands both values to the axis
 * unchanged. The smart one rounds the ends out to a power of ten. The wide variant pads narrow
 * ranges first and then uses the smart one. Each static property returns a new instance on every
 * access.
 */
using System;

namespace   SimpleCharting {

    public class ScalingAlgorithmType {

        public ScalingAlgorithmType() {}

        public static IAxisScalingAlgorithm DEFAULT_ALGORITHM {
            get { return new DefaultAxisScalingAlgorithm(); }
        }


        public static IAxisScalingAlgorithm SMART_ALGORITHM{
            get { return new SmartAxisScalingAlgorithm(); }
        }

        public static IAxisScalingAlgorithm SMART_WIDE_ALGORITHM {
            get { return new SmartWideAxisScalingAlgorithm(); }
        }
    }

    public class DefaultAxisScalingAlgorithm : IAxisScalingAlgorithm {

        internal DefaultAxisScalingAlgorithm() {}

        /// <summary>
        /// Passes the values straight to the axis's AutoSet methods; no rounding is done here.
        /// </summary>
        public void ApplyScalingAlgorithm(double minValue, double maxValue, Axis axis) {
            axis.AutoSetStartValue( minValue); 
            axis.AutoSetEndValue( maxValue); 
        }
    }

    public class SmartAxisScalingAlgorithm : IAxisScalingAlgorithm {

        internal SmartAxisScalingAlgorithm() {}

        public virtual void ApplyScalingAlgorithm(double minValue, double maxValue, Axis axis) {

            // For a very small spread the range is widened outward by 20% of each end. This only
            // helps when the values are away from zero. With both at 0 the range stays 0 to 0.
            if ( (maxValue - minValue) < 0.01 ) {
                axis.StartValue = minValue - Math.Abs(minValue) * 0.2;
                axis.EndValue = maxValue + Math.Abs(maxValue) * 0.2;
                axis.LabelNumber = 4;
                axis.MarkNumber = 4;
                if (axis.EndValue - axis.StartValue < 0.1) {
                    axis.LabelTextFormat = "#.00";
                } else {
                    axis.LabelTextFormat = "#.0";
                }
                return;
            }
  
            // The spread's power of ten becomes the label step. Min 3 and max 47 give log10 44 ≈
            // 1.64, cycleN 1, a step of 10, an axis from 0 to 50 and 5 labels.
            float lg = (float)Math.Log10(maxValue - minValue);
            int cycleN;

            // For non-negative logs the int cast already floors, but negative logs need
            // Math.Floor: a spread of 0.05 gives -1.30 and cycleN -2.
            if (lg >= 0.0) {
                cycleN = (int) lg;
            } else {
                cycleN = (int) Math.Floor(lg);
            }

            double cycle = Math.Pow(10, cycleN);
            
            const double LIMIT_IN_CYCLE = 0.01;
            
            if (cycle < LIMIT_IN_CYCLE) {
                cycle = LIMIT_IN_CYCLE;
            }
            
            axis.StartValue = Math.Floor(minValue / cycle) * cycle;
            axis.EndValue = Math.Ceiling(maxValue / cycle) * cycle;
            int labelNumber = (int)((axis.EndValue - axis.StartValue)/cycle);
            // Fewer than four steps are doubled so the axis has enough labels: 0 to 250 rounds to
            // 0 to 300 with step 100, giving 3 labels and then 6.
            if ((labelNumber < 4) && (cycle > LIMIT_IN_CYCLE)) {
                labelNumber *= 2;
            }
            
            axis.LabelNumber = labelNumber;
            axis.MarkNumber = axis.LabelNumber;

            // Each power of ten below one adds a decimal digit, so cycleN -2 gives "#.000".
            if (cycleN >= 0) {
                axis.LabelTextFormat =  "#.0";
            } else {
                string format = "#.";
                for (int i = 0 ; i < (-cycleN+1); i++) {
                    format = format + "0";
                }
                
                axis.LabelTextFormat =  format;
            }
        }
    }

    public class SmartWideAxisScalingAlgorithm : SmartAxisScalingAlgorithm {

        internal SmartWideAxisScalingAlgorithm() {}

        public override void ApplyScalingAlgorithm(double minValue, double maxValue, Axis axis) {

            double absMaxValue = Math.Max(Math.Abs(minValue), Math.Abs(maxValue));
            // Ranges narrower than 5% of the larger absolute end are widened by that amount both
            // ways. 100 to 102 becomes 94.9 to 107.1, which the smart step rounds to 90 to 110
            // with 2 labels doubled to 4. With both ends at zero nothing is added.
            if ((maxValue - minValue) < absMaxValue *0.05) {
                maxValue = maxValue + absMaxValue * 0.05;
                minValue = minValue - absMaxValue * 0.05;
            }

            base.ApplyScalingAlgorithm(minValue, maxValue, axis);
        }
    }
}
