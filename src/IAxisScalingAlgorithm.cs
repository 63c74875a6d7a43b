namespace SimpleCharting
{
	/// <summary>
	/// This interface is used to scale the axis. The axis will call applyScalingAlgorithm when converting a double-type value to the actual pixel-type point.
	/// In the method called, the actual scaling task should be performed.
	/// </summary>
	public interface IAxisScalingAlgorithm
	{
		/// <summary>
		/// Called with the data range; the implementation sets the axis scaling from minValue and
		/// maxValue before values are converted to pixels.
		/// </summary>
		void ApplyScalingAlgorithm(double minValue, double maxValue, Axis axis);
	}
}
