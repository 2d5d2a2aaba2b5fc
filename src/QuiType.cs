/// <summary>
/// Serializable kinds of UI element, from buttons and sliders to scroll views; None is 0.
/// </summary>
[System.Serializable]
public enum QuiType
{
	None = 0,
	Button,
	RepeatButton,
	Text,
	Image,
	VerticalSlider,
	HorizontalSlider,
	EditBox,
	BeginGroup,
	EndGroup,
	ProgressBar,
	AnimTexture,
	Box,
	Toggle,
    ProgressBarBtype,
	ScrollViewBegin,
	ScrollViewEnd,
	PopUPWindow,
	LeaderBoardTemplate,
    TextField,
}
