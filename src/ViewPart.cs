/// <summary>
/// What the gaze rests on: a body zone, a menu entry or nothing.
/// </summary>
public enum ViewPart
{
	None,
	HeadView,
	BosomView,
	WaistView,
	LegView,
	FootView,
	Dance0View,
	Dance1View,
	HelpView,
	HelpCloseView,
	ExitView,
	ExitYesView,
	ExitNoView,
}
