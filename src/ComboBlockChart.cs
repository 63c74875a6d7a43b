/*
 * Groups several block sub-charts that share one set of block locations and draws them either side
 * by side or stacked. The constructor gives each sub-chart its own hatch brush and the shared
 * block width. Width, alignment, roundoff and per-chart brushes set here are pushed down to every
 * sub-chart. Block locations go to dimension 0 of all sub-charts at once, and heights go to
 * dimension 1 of each. The running heights need InitChartData before they are read or added to,
 * and Paint zeroes them after each pass.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SimpleCharting {
    public class ComboBlockChart : ComboChart {
        
        /// <summary>
        /// Parallel makes GetComboBlockWidth span all blocks and lets the alignment and type
        /// setters give each sub-chart its own offset.
        /// </summary>
        protected ComboBlockChartType comboBlockType;             
        protected BlockHorizontalAlignment horizontalAlignment;
        protected float[] cumulatedHeights;                       // used for ComboBlockChartType.Overlaid only
        protected float validRoundoff;

        /// <summary>
        /// Starting width handed to every sub-chart in the constructor; the BlockWidth setter keeps
        /// it at 2 or more.
        /// </summary>
        protected int blockWidth = 12;
        
        internal ComboBlockChart(int numberOfCharts):base(numberOfCharts) {
            Color[] colors = {Color.Blue, Color.Red, Color.Green, 
                              Color.Cyan, Color.Magenta, Color.Orange, 
                              Color.DarkSeaGreen, Color.DeepSkyBlue, Color.Purple, 
                              Color.DarkSlateBlue, Color.DarkViolet, Color.DarkBlue,
                              Color.DarkGreen, Color.DarkCyan};
            
            HatchStyle[] hatches = { HatchStyle.WideUpwardDiagonal,
                                   HatchStyle.WideDownwardDiagonal,
                                   HatchStyle.HorizontalBrick,
                                   HatchStyle.DottedGrid,
                                   HatchStyle.DashedVertical,
                                   HatchStyle.DottedDiamond,
                                   HatchStyle.Weave,
                                   HatchStyle.SmallGrid,
                                   HatchStyle.Sphere,
                                   HatchStyle.DashedHorizontal
                                 };

            for(int i = 0; i<numberOfCharts; i++) {
                int foreIndex, backIndex, hatchIndex;
                // Foreground is seven places ahead of background in the 14-color list, so the two
                // never match; for i = 0 that is DeepSkyBlue on Blue with WideUpwardDiagonal.
                // Colors repeat every 14 charts and hatches every 10, so a full color-and-hatch
                // pairing recurs only after 70 charts.
                Math.DivRem(i + 7, colors.Length, out foreIndex);
                Math.DivRem(i, colors.Length, out backIndex);
                Math.DivRem(i, hatches.Length, out hatchIndex);
                singleCharts[i] = new BlockChart(this);
                ((BlockChart)singleCharts[i]).BlockBrush = new HatchBrush(hatches[hatchIndex], colors[foreIndex], colors[backIndex]);
                ((BlockChart)singleCharts[i]).BlockWidth = blockWidth;
            }
        }

        internal override void InitChartData(int dataNumber) {
            base.InitChartData(dataNumber);
            // One slot per data index, all starting at zero; a new array replaces any heights from
            // an earlier initialization.
            cumulatedHeights = new  float[dataNumber];                
            for(int i = 0; i<cumulatedHeights.Length; i++) {
                cumulatedHeights[i] = 0.0f;
            }
        }

        /// <summary>
        /// In Parallel mode the group spans one block per sub-chart, so three charts at width 12
        /// give 36. Other modes return a single block width because the blocks share one slot.
        /// </summary>
        internal int GetComboBlockWidth() {
            if (comboBlockType == ComboBlockChartType.Parallel)
                return blockWidth * singleCharts.Length;
            else
                return blockWidth;
        }

        internal float GetCumulatedHeight(int dataIndex) {
            if (cumulatedHeights == null)
                throw new SChartException("Please call InitChartData first");

            // Only indexes at or past the end are rejected with SChartException here.
            if (dataIndex >= cumulatedHeights.Length)
                throw new SChartException("Invalid Augument");

            return cumulatedHeights[dataIndex];
        }

        internal void AddCumulatedHeight(int dataIndex, float addedHeight) {
            if (cumulatedHeights == null)
                throw new SChartException("Please call InitChartData first");

            if (dataIndex >= cumulatedHeights.Length)
                throw new SChartException("Invalid Augument");

            // In other modes the index is still validated but nothing is added, so
            // GetCumulatedHeight stays at zero.
            if (comboBlockType == ComboBlockChartType.Overlaid)
                cumulatedHeights[dataIndex] += addedHeight;
        }

        public BlockHorizontalAlignment HorizontalAlignment {
            get {
                return horizontalAlignment;
            } 
            set {
                horizontalAlignment = value;
                for(int i = 0; i<singleCharts.Length; i++) {
                     ((BlockChart)singleCharts[i]).HorizontalAlignment = horizontalAlignment;
                    // Offsets are assigned only in Parallel mode, and in other modes each
                    // sub-chart keeps the offset it had. Center uses integer division, so four
                    // charts give (4-1)/2 = 1 and offsets -1, 0, 1, 2, while Right gives 0, -1,
                    // -2.
                    if (comboBlockType == ComboBlockChartType.Parallel) { 
                        if (horizontalAlignment == BlockHorizontalAlignment.Left) {
                           ((BlockChart)singleCharts[i]).HorizontalOffset = i;
                        } else if (horizontalAlignment == BlockHorizontalAlignment.Center) {
                           ((BlockChart)singleCharts[i]).HorizontalOffset = i - (singleCharts.Length-1)/2;
                        } else if (horizontalAlignment == BlockHorizontalAlignment.Right) {
                           ((BlockChart)singleCharts[i]).HorizontalOffset = (-1)*i;
                        } 
                    }
                }
            }
        }

        public ComboBlockChartType ComboBlockType {
            get {
                return comboBlockType;
            }
            set {
                comboBlockType = value;
                // Switching to Parallel recomputes offsets from the current alignment, so the two
                // setters may be called in either order. Switching away leaves the offsets as they
                // were.
                if (comboBlockType == ComboBlockChartType.Parallel) {
                    for(int i = 0; i<singleCharts.Length; i++) {
                        if (horizontalAlignment == BlockHorizontalAlignment.Left) {
                            ((BlockChart)singleCharts[i]).HorizontalOffset = i;
                        } else if (horizontalAlignment == BlockHorizontalAlignment.Center) {
                            ((BlockChart)singleCharts[i]).HorizontalOffset = i - (singleCharts.Length-1)/2;
                        } else if (horizontalAlignment == BlockHorizontalAlignment.Right) {
                            ((BlockChart)singleCharts[i]).HorizontalOffset = (-1)*i;
                        } 
                    }
                }

            }
        }

        public int BlockWidth {
            set {
                // A width of 0 or less becomes 2, and the clamped value, not the requested one,
                // goes to every sub-chart.
                if (value < 2 ) {
                    blockWidth = 2;
                } else {
                    blockWidth = value;
                }
                for(int i = 0; i<singleCharts.Length; i++) {
                     ((BlockChart)singleCharts[i]).BlockWidth = blockWidth;
                }
            }
            get {
                return blockWidth;
            }
        }

        public void SetBlockBrush(int chartIndex, Brush blockBrush) {
            ((BlockChart)singleCharts[chartIndex]).BlockBrush = blockBrush;
        }

        public Brush GetBlockBrush(int chartIndex) {
            return ((BlockChart)singleCharts[chartIndex]).BlockBrush;
        }
        
        public void SetBlockLocationData(int dataIndex, double val) {
            // Every sub-chart gets the same location for this data index, which lines up blocks
            // from different charts at one position.
            for(int i = 0; i<singleCharts.Length; i++) {
                singleCharts[i].SetData(0, dataIndex, val);
            }
        }

        public void SetBlockHeightData(int[] dataIndex, double[] val) {
            if ( dataIndex.Length != val.Length)
                throw new SChartException("Invalid Augument");
            
            // Exactly one index and one height per sub-chart is required. Entry i goes to
            // sub-chart i, so one call may update different data indexes in different sub-charts.
            if ( dataIndex.Length != singleCharts.Length)
                throw new SChartException("Invalid Augument");

            for(int i = 0; i<singleCharts.Length; i++) {
                singleCharts[i].SetData(1, dataIndex[i], val[i]);
            }
        }

        public float ValidRoundoff {
            get {
                return validRoundoff;
            }
            set {
                validRoundoff = value;
                for(int i = 0; i<singleCharts.Length; i++) {
                    ((BlockChart)singleCharts[i]).ValidRoundoff = validRoundoff;
                }
            }
        }

        protected internal override void Paint(Graphics dc, Rectangle drawRectangle) {
            base.Paint(dc, drawRectangle);
            // The base painting always runs, but sub-charts are drawn only when ready and in two
            // dimensions.
            if (readyToPaint == true && coordinateSystem.Dimension == 2) {
                for(int i = 0; i<singleCharts.Length; i++) {
                   ((BlockChart)singleCharts[i]).Paint(dc, drawRectangle);
                }
                // Cleared after each pass so heights added during one paint do not carry into the
                // next.
                for(int i = 0; i<cumulatedHeights.Length; i++) {
                    cumulatedHeights[i] = 0;
                }
            }
        }
    }
}
