/*
 * Banner ad sizes, each member holding its pixel dimensions in a Description attribute.
 */
using UnityEngine;

public enum TapjoyDisplayAdSize
{
	[System.ComponentModel.DescriptionAttribute("320x50")]
	SIZE_320X50,

	[System.ComponentModel.DescriptionAttribute("640x100")]
	SIZE_640X100,

	[System.ComponentModel.DescriptionAttribute("768x90")]
	SIZE_768X90
}
