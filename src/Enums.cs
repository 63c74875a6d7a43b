/*
 * Declares the option sets the charting code chooses from: axes, chart kinds, alignment, borders,
 * legends, label orientation and markers.
 */
namespace SimpleCharting
{
	public enum AxisType {X,Y}
	public enum BlockHorizontalAlignment {Left, Center, Right};
	public enum BorderStyleType {None, Line}
	public enum ChartType {Line, Block, Stock, ComboBlock, Arrow, NoChart};
	/// <summary>
	/// Overlaid shares the value of Serial, so the two cannot be told apart at run time.
	/// </summary>
	public enum ComboBlockChartType {Serial,Parallel,Overlaid=Serial};
	public enum CoordinateSystemType {CartesianSystem, RadioSystem}
	public enum LabelTextOrientationType {Horizontal, VerticalUpward, VerticalDownward, Upward45Degree, Downward45Degree}
	public enum LegendFrameBorderStyle {None, Solid, Dot}
	public enum LegendOptionType {Hide,Left,Right,Bottom,PrintableLayout}
	/// <summary>
	/// The stock markers start at 10, after a gap following NoMarker.
	/// </summary>
	public enum MarkerStyleType {Square,Triangle,Diamond,Circle,ArrowUp,ArrowDown,NoMarker,StockMin=10,StockCur,StockMax}
}
