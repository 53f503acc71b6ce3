using System;
using System.Windows.Forms;

namespace C1.Win.ElteRo.Util
{
	#region ** BorderStyleEnum

	public enum BorderStyleEnum
	{
		/// <summary>No border.</summary>
		None,
		/// <summary>A single-line border.</summary>
		FixedSingle,
		/// <summary>A 3D border.</summary>
		Fixed3D,
		/// <summary>Another type of 3D border.</summary>
		Light3D
	}

	#endregion
}
namespace C1.Win.ElteRo
{
	#region ** AutoAdjustEnum

	public enum AutoAdjustEnum
	{
		/// <summary>No Adjustment.</summary>
		None = 0,
		/// <summary>Adjust only ReportWidth to be the width of the widest section.</summary>
		ReportWidth = 1,
		/// <summary>Adjust only SectionHeight to be the the height of each section.</summary>
		SectionHeight = 2,
		/// <summary>Adjust both ReportWidth and SectionHeight.</summary>
		Both = 3,
	}

	#endregion

	#region ** GridUnitsEnum

	/// <summary>GridUnit type.</summary>
	public enum GridUnitsEnum
	{
		/// <summary>Auto detection.</summary>
		Auto = 0,
		/// <summary>Metric units (mm).</summary>
		Metric = 1,
		/// <summary>English units (inch).</summary>
		English = 2,
	}

	#endregion

	#region ** HitCodeEnum

	/// <summary>
	/// Hit code specifies location on screen.
	/// </summary>
	public enum HitCodeEnum
	{
		Nowhere,
		Empty,
		RulerHorz,
		RulerVert,
		EdgeRight,
		EdgeBottom,
		SectionHdr,
		SectionBox,
		SortBox,
		Section,
		Field
	}

	#endregion

	#region ** HitHandleFlags

	/// <summary>
	/// Horizontal bits are 1 to 4 and vertical bits are 8 to 32, so one value can hold one of
	/// each. Horz and Vert are masks.
	/// </summary>
	[Flags]
	public enum HitHandleFlags
	{
		None = 0,
		Left = 1,
		Center = 2,
		Right = 4,
		Horz = Left | Center | Right,
		Top = 8,
		CenterV = 16,
		Bottom = 32,
		Vert = Top | CenterV | Bottom
	}

	#endregion

	#region ** DragMode

	internal enum DragMode
	{
		Mode0,
		Mode1,
		Mode2,
		Mode3,
		Mode4,
		Mode5,
		Mode6,
		/// <summary>
		/// The ruler-selection drag that the ruler highlights.
		/// </summary>
		Mode7
	}

	#endregion

	#region ** ScrollMode

	internal enum ScrollMode
	{
		Option0,
		Option1,
		Option2
	}

	#endregion

	#region ** ShowRulerFlags

    /// <summary>
    /// Bit 1 is the horizontal ruler and bit 2 the vertical one. Both is their union, which
    /// Rebuild tests bit by bit.
    /// </summary>
    [Flags]
    public enum ShowRulerFlags
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        Both = 3
    }

    #endregion

}
namespace C1.Win
{
	#region ** ItemKind

	internal enum ItemKind
	{
		Value0, Value1, Value2, Value3, Value4, Value5, Value6, Value7
	}

	#endregion
}
