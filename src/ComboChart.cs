/*
 * Base for charts made of several sub-charts. It holds the sub-chart array, which subclasses fill,
 * and passes initialization, ready state and data on to each entry. Value ranges are the minimum
 * and maximum over all sub-charts, and hit testing reports the first sub-chart that claims the
 * point. InitChartData must run after the coordinate system is set and before ranges or SetData
 * are used.
 */
using System.Drawing;

namespace SimpleCharting {
    public abstract class ComboChart : AbstractChart {    

        protected SingleChart[] singleCharts;
        protected int dataNumber;
        
        internal ComboChart(int numberOfCharts) {
            // Zero or negative counts are rejected; the array starts with null entries for the
            // subclass constructor to fill.
            if (numberOfCharts <= 0 )
                throw new SChartException("Invalid number of charts");
            singleCharts = new SingleChart[numberOfCharts];
        }

        public SingleChart[] GetSingleChartList() {
            return singleCharts;
        }

        internal override void InitChartData(int dataNumber) {
            if (coordinateSystem == null)
                throw new SChartException("Coordinate System not set");

            // Each sub-chart receives the shared coordinate system before its own data arrays are
            // sized.
            for(int i = 0; i<singleCharts.Length; i++) {
                singleCharts[i].CoordinateSystem = coordinateSystem;
                singleCharts[i].InitChartData(dataNumber);
            }
            this.dataNumber = dataNumber;
            chartInitialized = true;
        }

        internal override double GetMinimumValue(int dimensionIndex) {
            if (chartInitialized == false) {
                throw new SChartException("InitChartData not called");
            }

            // Starts from 1.0e20 and keeps the smallest sub-chart minimum. If every sub-chart
            // minimum is above 1.0e20, that starting value is returned.
            double min = 1.0e20;
            for(int i = 0; i<singleCharts.Length; i++) {
                if (min > singleCharts[i].GetMinimumValue(dimensionIndex)) {
                    min = singleCharts[i].GetMinimumValue(dimensionIndex);
                }
            }
            return min;
        }

        internal override double GetMaximumValue(int dimensionIndex) {
            if (chartInitialized == false) {
                throw new SChartException("InitChartData not called");
            }

            // Mirror of the minimum: starts at -1.0e20 and keeps the largest sub-chart maximum.
            double max = -1.0e20;
            for(int i = 0; i<singleCharts.Length; i++) {
                if (max < singleCharts[i].GetMaximumValue(dimensionIndex)) {
                    max = singleCharts[i].GetMaximumValue(dimensionIndex);
                }
            }
            return max;
        }
        
        public override bool ReadyToPaint {
            set {
                readyToPaint = value;
                for(int i = 0; i<singleCharts.Length; i++) {
                    singleCharts[i].ReadyToPaint = readyToPaint;
                }
            }
            get {
                return readyToPaint;
            }
        }

        public void SetData(int chartIndex, int dimensionIndex, int dataIndex, double val) {
            if (chartInitialized == false) {
                throw new SChartException("Please call InitChartData first");
            }
            // Only indexes past the end and unfilled slots are caught here; further checks are
            // left to the sub-chart.
            if (chartIndex >= singleCharts.Length) {
                throw new SChartException("Invalid chart index");
            }
            if (singleCharts[chartIndex] == null) {
                throw new SChartException("Individual chart is not created");
            }
            singleCharts[chartIndex].SetData(dimensionIndex, dataIndex, val);
        }

        public void SetLegendText(int chartIndex, string legendText) {
           singleCharts[chartIndex].LegendText = legendText;
        }

        public override bool ClosedToDataPoints(Point point, int radius, ref int chartIndex, ref int dataIndex) {
            int sub = -1;
            if (singleCharts != null) {
                for(int i = 0; i<singleCharts.Length; i++) {
                    // sub takes the sub-chart's own chart index and is then ignored. The caller
                    // gets this array's position and the data index from the first sub-chart that
                    // reports a hit, and later sub-charts are not tested.
                    if (singleCharts[i].ClosedToDataPoints(point, radius, ref sub, ref dataIndex)) {
                        chartIndex = i;
                        return true;                    
                    }
                }
            }
            return false;
        }
    }
}
