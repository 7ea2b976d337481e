/*
 * Declares two byte-backed enums, one of four corner anchors for labels and one of three operation
 * modes.
 */
namespace CodeStage.AdvancedFPSCounter.Labels
{
	public enum LabelAnchor : byte
	{
		UpperLeft,
		UpperRight,
		LowerLeft,
		LowerRight
	}
}
namespace CodeStage.AdvancedFPSCounter
{
	public enum AFPSCounterOperationMode : byte
	{
		Disabled,
		Background,
		Normal
	}
}
